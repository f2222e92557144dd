/*
 * Emulates two guest routines against a shared register context, memory bus and cycle scheduler.
 * ReadItem clears a four-byte record at R1 and fills its first three bytes with three one-byte
 * ReadBytes calls from the source in R0. ReadDungeonTraps calls ReadBlame once, then loops 64
 * times over an eight-byte stack buffer. Each pass reads a trap's two bytes, a flag and a tile
 * position, and for each record whose first byte is not 0xFF it looks up the tile, spawns a trap
 * and links the two. Every call sets R14 to an odd return address first, and returns at once if an
 * unwind is running and cannot resume there.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the source in R0 and a four-byte destination in R1, kept in R5 and R4 across the
        /// calls, which is why their old values are pushed first and restored at the end.
        /// </summary>
        public static unsafe void ReadItem(RecompContext ctx) {
            // The low bit is cleared so the popped target can be compared with this address at
            // exit.
            var returnAddress = ctx.R14 & ~0x1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0x0, 0x0);
            // Pending scheduler events run before any guest work once the fetch cycles reach
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, lr}
            var pushAddr = ctx.R13 - 12;
            Memory.Write32(pushAddr, ctx.R4);
            Memory.Write32(pushAddr + 4, ctx.R5);
            Memory.Write32(pushAddr + 8, ctx.R14);
            // Stores after the first in a burst cost less, so the amount SequentialSaving returns
            // is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 3);
            ctx.R13 = pushAddr;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = 0u;
            // Zeroes all four destination bytes; the three reads below fill bytes 0 to 2, so byte
            // 3 stays zero.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R0 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            // Each ReadBytes call gets the source in R0, the target address in R1 and a count of
            // one in R2.
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
            // The odd value is the guest return address with the low bit set; TryResumeAt below
            // takes the same address with that bit cleared.
            ctx.R14 = 0x080820BB;
            Funcs.ReadBytes(ctx);
            // If an unwind is running and cannot stop at this call site, the method returns
            // without running the rest or its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080820BA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0x0, 0x0, 0x0);
            ctx.R1 = ctx.R4 + 1u;
            ctx.R0 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x080820C5;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080820C4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0x0, 0x0, 0x0);
            // R4 itself moves to the third byte. For example, a destination of 0x03001000 makes
            // the reads hit 0x03001000, 0x03001001 and 0x03001002.
            ctx.R4 = ctx.R4 + 2u;
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x080820D1;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080820D0)) return;
            // pop {r4, r5, pc}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var poppedAddr = ctx.R13;
            ctx.R4 = Memory.Read32(poppedAddr, 0x47004700);
            ctx.R5 = Memory.Read32(poppedAddr + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(poppedAddr, 2);
            ctx.R13 = poppedAddr + 8;
            // The saved return address is loaded into R0, so R0 holds that address, not a read
            // result, when the routine ends.
            ctx.R0 = Memory.Read32(ctx.R13, 0x0u);
            ctx.R13 += 4;
            var savedTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(savedTarget, (savedTarget & 1) != 0u);
            // A target equal to the caller's return address simply returns from this method; any
            // other target is handled below.
            if ((savedTarget & ~0x1u) != returnAddress) {
                // Unsigned wraparound lets one test cover 0x080820AA up to but not including
                // 0x080820D6. A target below the start wraps to a huge value and goes to
                // IndirectJump.
                if ((savedTarget & ~0x1u) - 0x080820AA < 0x2c) {
                    throw Recomp.JumpError("ReadItem", 0x080820D4, savedTarget);
                } else {
                    Recomp.IndirectJump(ctx, savedTarget);
                }
            }
        }

        /// <summary>
        /// Takes the source in R0 and keeps it in R5 for every read. R8 to R10 hold loop state, so
        /// their old values are saved by copying them into R5 to R7 and pushing those.
        /// </summary>
        public static unsafe void ReadDungeonTraps(RecompContext ctx) {
            var returnAddress = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 4, 0x0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, r7, lr}
            var pushAddr = ctx.R13 - 20;
            Memory.Write32(pushAddr, ctx.R4);
            Memory.Write32(pushAddr + 4, ctx.R5);
            Memory.Write32(pushAddr + 8, ctx.R6);
            Memory.Write32(pushAddr + 12, ctx.R7);
            Memory.Write32(pushAddr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushAddr, 5);
            ctx.R13 = pushAddr;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            var highPushAddr = ctx.R13 - 12;
            Memory.Write32(highPushAddr, ctx.R5);
            Memory.Write32(highPushAddr + 4, ctx.R6);
            Memory.Write32(highPushAddr + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushAddr, 3);
            ctx.R13 = highPushAddr;
            // Reserves an eight-byte buffer. Bytes 0 and 1 hold the trap's two bytes, and offsets
            // 4 and 6 hold the tile position halfwords.
            ctx.R13 -= 8;
            ctx.R5 = ctx.R0;
            ctx.N = (ctx.R5 & 0x80000000) != 0;
            ctx.Z = (ctx.R5 == 0u);
            ctx.C = false;
            ctx.V = false;
            // ReadBlame gets the source in R0 and this constant in R1.
            ctx.R1 = 0x081071E0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x080820ED;
            Funcs.ReadBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080820EC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0x0, 0x0, 0x0);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 + ctx.R13;
            // R9, R8 and R7 keep pointers to buffer bytes 1, 4 and 0, since the low registers are
            // overwritten by each call.
            ctx.R9 = ctx.R0;
            ctx.R1 = ctx.R13 + 4u;
            ctx.R8 = ctx.R1;
            ctx.R7 = ctx.R13;
            ctx.R2 = 63u;
            // R10 counts down from 63 and the loop breaks once it goes negative, so the body runs
            // 64 times: 63, 62 and so on to 0, and then -1 ends it.
            ctx.R10 = ctx.R2;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0x0, 0x0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 6u;
                // Byte 0 is preset to 6 and byte 1 to 0 before the reads aimed at those same
                // bytes.
                Memory.Write8(ctx.R7, (byte)ctx.R0);
                ctx.R0 = 0u;
                ctx.R3 = ctx.R13;
                Memory.Write8(ctx.R3 + 1u, (byte)ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R13;
                ctx.R2 = 1u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x08082111;
                Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082110)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R13;
                var nextByteAddr = ctx.R1 + 1u;
                // Flags follow an add. C is set only on unsigned wraparound; for example, an R1 of
                // 0xFFFFFFFF gives 0 with C set.
                ctx.C = nextByteAddr < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ nextByteAddr) & (1u ^ nextByteAddr)) < 0;
                ctx.R1 = nextByteAddr;
                ctx.R2 = 1u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x0808211D;
                Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808211C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R5;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = (ctx.R0 == 0u);
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x08082123;
                Funcs.ReadBool8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082122)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R0 << 24;
                // Shifting left and then right by 24 keeps only the low byte of ReadBool8's
                // result, so 0x00000101 becomes 0x01. R6 keeps this byte for the linking step
                // below.
                ctx.R6 = ctx.R0 >> 24;
                ctx.R0 = ctx.R5;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = (ctx.R0 == 0u);
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R13 + 4u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x0808212F;
                // ReadTilePos writes to buffer offset 4, which later supplies the two signed
                // halfwords for GetTileMut.
                Funcs.ReadTilePos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808212E)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0x0, 1);
                ctx.R0 = Memory.Read8(ctx.R7, 0xD013D013);
                // cmp r0, #0xff
                var trapDiff = ctx.R0 - 255u;
                ctx.Z = (trapDiff == 0u);
                ctx.C = ctx.R0 >= 255u;
                ctx.V = (int)((ctx.R0 ^ 255u) & (ctx.R0 ^ trapDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 3, 0x0, 2);
                    ctx.R1 = ctx.R8;
                    ctx.R2 = 0u;
                    // GetTileMut gets the sign-extended halfword at offset 4 in R0 and the one at
                    // offset 6 in R1, so negative coordinates stay negative.
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x22062206);
                    ctx.R3 = ctx.R13;
                    ctx.R2 = 6u;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 0xFA26FA26);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x08082145;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082144)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0x0, 2);
                    ctx.R4 = ctx.R0;
                    ctx.N = (ctx.R4 & 0x80000000) != 0;
                    ctx.Z = (ctx.R4 == 0u);
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = Memory.Read8(ctx.R7, 0x781A781A);
                    ctx.R3 = ctx.R9;
                    ctx.R2 = Memory.Read8(ctx.R3, 0xF7C3F7C3);
                    ctx.R1 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x08082153;
                    // SpawnTrap gets byte 0 in R0, the position pointer in R1 and byte 1 in R2. R4
                    // still holds the tile returned by GetTileMut.
                    Funcs.SpawnTrap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082152)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0x0, 0x0, 0x0);
                    // A zero result from SpawnTrap leaves the tile untouched.
                    ctx.Z = (ctx.R0 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 1, 0x0, 0x0);
                        // The trap pointer is stored at offset 20 of the tile, and the kept flag
                        // byte is written at offset 32 of the trap.
                        Memory.Write32(ctx.R4 + 20u, ctx.R0);
                        ctx.R0 = ctx.R0 + 32u;
                        Memory.Write8(ctx.R0, (byte)ctx.R6);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0x0, 0x0, 0x0);
                ctx.R0 = 1u;
                // Zero minus one wraps to 0xFFFFFFFF, so adding it subtracts one from R10.
                ctx.R0 = 0u - ctx.R0;
                ctx.R10 = ctx.R10 + ctx.R0;
                ctx.R1 = ctx.R10;
                // cmp r1, #0x0
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = (ctx.R1 == 0u);
                // Comparing with zero never borrows, so C is set and V is clear, and N != V
                // reduces to R10 being negative.
                ctx.C = true;
                ctx.V = false;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0x0, 0x0, 0x0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the eight-byte buffer before the saved registers are popped.
            ctx.R13 += 8;
            // pop {r3, r4, r5}
            var highPopAddr = ctx.R13;
            ctx.R3 = Memory.Read32(highPopAddr, 0x46A146A1);
            ctx.R4 = Memory.Read32(highPopAddr + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(highPopAddr + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopAddr, 3);
            ctx.R13 = highPopAddr + 12;
            // The high registers are restored through R3 to R5 in the same order they were pushed
            // from R5 to R7.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            var poppedAddr = ctx.R13;
            ctx.R4 = Memory.Read32(poppedAddr, 0x47004700);
            ctx.R5 = Memory.Read32(poppedAddr + 4, 0x47004700);
            ctx.R6 = Memory.Read32(poppedAddr + 8, 0x47004700);
            ctx.R7 = Memory.Read32(poppedAddr + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(poppedAddr, 4);
            ctx.R13 = poppedAddr + 16;
            // As in ReadItem, the return target ends up in R0 and is checked against the caller's
            // return address.
            ctx.R0 = Memory.Read32(ctx.R13, 0x71E071E0);
            ctx.R13 += 4;
            var savedTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(savedTarget, (savedTarget & 1) != 0u);
            if ((savedTarget & ~0x1u) != returnAddress) {
                // The unsigned test spans 0x080820DA up to 0x0808217C, which covers every
                // call-site address used above.
                if ((savedTarget & ~0x1u) - 0x080820DA < 0xa2) {
                    throw Recomp.JumpError("ReadDungeonTraps", 0x08082176, savedTarget);
                } else {
                    Recomp.IndirectJump(ctx, savedTarget);
                }
            }
        }

    }
}
