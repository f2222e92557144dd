/*
 * Two routines run guest Thumb code on the CPU state in ctx and add each step's cost to the shared
 * Cycles counter, and the scheduler handles events once Cycles reaches Scheduler.NextEvent. Both
 * read a structure pointer stored at 0x03001B5C and work on a table of 24-byte entries that starts
 * 0x398 bytes into that structure, with the entry picked by an index word at offset 0x390. When
 * the pointer is zero, sub_80233A0 only saves and restores registers. Otherwise it copies fields
 * out, fills the current entry from 0x080DC904, shows windows, frees the structure and clears the
 * pointer. sub_8023420 sets bytes and height fields in the structure and the current entry, then
 * shows windows, and after each callee an unwind check can end either routine early.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments and results pass through ctx registers: R13 is the stack pointer and R14 the
        /// return address.
        /// </summary>
        public static void sub_80233A0(RecompContext ctx) { // 0x080233A0
            // This is the return address with the Thumb bit cleared; at exit it is compared with
            // the popped target to choose between a plain return and an indirect jump.
            uint newLR = ctx.R14 & ~1U;
            // The entry cost is charged before any work, and if it reaches the next scheduled
            // event, pending events are handled first.
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4-r6,lr}
            uint dataFC = ctx.R13;
            // Four words are pushed below R13 in ascending register order, with R4 at the lowest
            // address and R14 at dataF8+12; the pop at the end reads the same layout.
            uint dataF8 = dataFC - 16;
            Write32(dataF8, ctx.R4);
            Write32(dataF8 + 4, ctx.R5);
            Write32(dataF8 + 8, ctx.R6);
            Write32(dataF8 + 12, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(dataF8, 4);
            ctx.R13 = dataFC - 16;
            // R5 keeps the address of the structure pointer through both calls below, and the
            // pointer itself is reloaded with Word each time it is needed.
            ctx.R5 = 0x03001B5C;
            ctx.R2 = Word(ctx.R5, 0xD02AD02A);
            // cmp r2,#0
            {
                uint a = ctx.R2;
                uint b = 0;
                uint r = a - b;
                ctx.N = ((int)r) < 0;
                ctx.Z = r == 0;
                // With b = 0, C is always set and V always clear, so only Z matters for the branch
                // below.
                ctx.C = a >= b;
                ctx.V = ((int)((a ^ b) & (a ^ r)) < 0);
            }
            // A zero pointer skips everything except restoring registers and returning.
            if (ctx.Z) {
                // beq
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 11 + CPUTiming.ROMFetch(15, 5, 6, 11, 5);
                ctx.R1 = 0x0203B298;
                // The word at pointer+4 is copied to 0x0203B298.
                ctx.R0 = Word(ctx.R2 + 4, 0x49174917);
                Write32(ctx.R1, ctx.R0);
                ctx.R1 = 0x0203B29C;
                ctx.R3 = 0xDD;
                // 0xDD << 2 = 0x374, so the halfword at pointer+0x374 goes to 0x0203B29C; the next
                // step moves pointer+0x37A to 0x0203B29E.
                ctx.R3 = ctx.R3 << 2;
                ctx.R0 = ctx.R2 + ctx.R3;
                ctx.R0 = Halfword(ctx.R0, 0x49154915);
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 = 0x0203B29E;
                ctx.R6 = 0x37A;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R0 = Halfword(ctx.R0, 0x21E421E4);
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 = 0xE4;
                // 0xE4 << 2 = 0x390, and the word read there is the entry index.
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R0 = Word(ctx.R0, 0x18091809);
                // (i << 1) + i, then << 3, gives 24*i; for example, index 2 gives 48, so R1 =
                // pointer+48.
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                ctx.R4 = 0xE6;
                // 0xE6 << 2 = 0x398 is the table start, so R1 ends at pointer+0x398+24*i; index 2
                // gives pointer+0x3C8. R4 keeps 0x398 for use after the first call.
                ctx.R4 = ctx.R4 << 2;
                {
                    uint a = ctx.R1;
                    uint b = ctx.R4;
                    uint r = a + b;
                    ctx.N = ((int)r) < 0;
                    ctx.Z = r == 0;
                    ctx.C = r < a;
                    ctx.V = ((int)((a ^ r) & (b ^ r)) < 0);
                    ctx.R1 = r;
                }
                // 24 bytes are copied from here into the entry as two groups of three words. R2,
                // R3 and R6 serve as scratch, and R6 is saved on entry.
                ctx.R0 = 0x080DC904;
                {
                    uint src = ctx.R0;
                    uint A = src;
                    ctx.R2 = Memory.Read32(A, 0xC84CC84C); ctx.R3 = Memory.Read32(A + 4, 0xC84CC84C); ctx.R6 = Memory.Read32(A + 8, 0xC84CC84C);
                    Cycles -= CPUTiming.SequentialSaving(A, 3);
                    // Each group advances source and destination by 12, so the second group
                    // continues where the first ended.
                    ctx.R0 = src + 12;
                }
                {
                    uint dst = ctx.R1;
                    uint A = dst;
                    Memory.Write32(A, ctx.R2); Memory.Write32(A + 4, ctx.R3); Memory.Write32(A + 8, ctx.R6);
                    Cycles -= CPUTiming.SequentialSaving(A, 3);
                    ctx.R1 = dst + 12;
                }
                {
                    uint A = ctx.R0;
                    ctx.R2 = Memory.Read32(A, 0xF7E1F7E1); ctx.R3 = Memory.Read32(A + 4, 0xF7E1F7E1); ctx.R6 = Memory.Read32(A + 8, 0xF7E1F7E1);
                    Cycles -= CPUTiming.SequentialSaving(A, 3);
                }
                ctx.R0 = ctx.R0 + 12;
                {
                    uint A = ctx.R1;
                    Memory.Write32(A, ctx.R2); Memory.Write32(A + 4, ctx.R3); Memory.Write32(A + 8, ctx.R6);
                    Cycles -= CPUTiming.SequentialSaving(A, 3);
                }
                ctx.R1 = ctx.R1 + 12;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set for Thumb, and TryResumeAt is given the same
                // address without that bit.
                ctx.R14 = 0x080233EB;

                Funcs.ResetUnusedInputStruct(ctx);
                // During an unwind, if resuming at this return address fails, the method returns
                // at once and skips the rest, including the register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080233EA)) return;
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The pointer is reloaded and 0x398 from R4 is added to it, so ShowWindows gets
                // the table start with R1 = 1 and R2 = 1.
                ctx.R0 = Word(ctx.R5, 0x21012101);
                {
                    uint a = ctx.R0;
                    uint b = ctx.R4;
                    uint r2 = a + b;
                    ctx.C = r2 < a;
                    ctx.V = ((int)((a ^ r2) & (b ^ r2)) < 0);
                    ctx.R0 = r2;
                }
                // mov r1,#1
                ctx.R1 = 1;
                {
                    // Only N and Z are set here; C and V keep their values from the add above.
                    uint r = 1;
                    ctx.N = ((int)r) < 0;
                    ctx.Z = r == 0;
                    ctx.R2 = r;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080233F7;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080233F6)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The structure pointer itself is passed to MemoryFree in R0.
                ctx.R0 = Word(ctx.R5, 0xFFF8FFF8);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080233FD;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080233FC)) return;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // movs r0,#0 ; str r0,[r5]
                {
                    uint r = 0;
                    ctx.N = ((int)r) < 0;
                    ctx.Z = r == 0;
                    ctx.R0 = r;
                }
                // The pointer at 0x03001B5C is zeroed after the free, so a later call to this
                // routine takes the zero branch.
                Write32(ctx.R5, ctx.R0);
            }
            // Both branches join here for the exit cost.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4-r6}
            uint dataD4 = ctx.R13;
            uint dataD0 = dataD4;
            {
                uint A = dataD0;
                // R4–R6 are restored from the three lowest pushed words, and the fourth word, the
                // saved R14, is popped into R0 next.
                ctx.R4 = Memory.Read32(A, 0x47004700); ctx.R5 = Memory.Read32(A + 4, 0x47004700); ctx.R6 = Memory.Read32(A + 8, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(A, 3);
            }
            ctx.R13 = dataD4 + 12;
            // pop {r0}
            uint dataE8 = ctx.R13;
            uint dataE4 = dataE8;
            ctx.R0 = Memory.Read32(dataE4, 0);
            // R13 is now back to its value on entry, 16 above the pushed block.
            ctx.R13 = dataE8 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the target is the caller's own return address, the method simply ends; any
            // other target goes to IndirectJump.
            if ((target & ~1U) != newLR) {
                // Unsigned subtraction turns this into one range test: targets from 0x080233A2 to
                // 0x0802341F, inside this routine, raise a JumpError instead of jumping.
                if ((target & ~1U) - 0x080233A2u < 0x7E) throw Recomp.JumpError("sub_80233A0", 0x08023404, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// This routine pushes R4, R5 and R14 and keeps the structure pointer's address in R4.
        /// </summary>
        public static void sub_8023420(RecompContext ctx) { // 0x08023420
            uint newLR = ctx.R14 & ~1U;
            // The cost charged up front covers the instructions up to the first call.
            Cycles += 10 + CPUTiming.ROMFetch(13, 9, 6, 9, 1);
            if (Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4,r5,lr}
            uint dataF4 = ctx.R13;
            uint dataF0 = dataF4 - 12;
            Write32(dataF0, ctx.R4);
            Write32(dataF0 + 4, ctx.R5);
            Write32(dataF0 + 8, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(dataF0, 3);
            ctx.R13 = dataF4 - 12;
            ctx.R4 = 0x03001B5C;
            ctx.R0 = Word(ctx.R4, 0x00890089);
            ctx.R1 = 254;
            ctx.R1 = ctx.R1 << 2;
            // 254 << 2 = 0x3F8, and the bytes at pointer+0x3F8 to 0x3FB become 1, 0, 12 and 0,
            // with the pointer reloaded before each store.
            ctx.R0 = ctx.R0 + ctx.R1;
            // R2 holds zero for both zero-byte stores below.
            ctx.R2 = 0;
            ctx.R1 = 1;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 0x18401840);
            ctx.R1 = 0x3F9;
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Word(ctx.R4, 0x18401840);
            // 0x3F9 + 1 = 0x3FA.
            ctx.R1 = ctx.R1 + 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 12;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 0x18401840);
            ctx.R1 = 0x3FB;
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Word(ctx.R4, 0x18801880);
            ctx.R2 = 0x376;
            {
                uint a = ctx.R0;
                uint b = ctx.R2;
                uint r2 = a + b;
                ctx.C = r2 < a;
                ctx.V = ((int)((a ^ r2) & (b ^ r2)) < 0);
                ctx.R0 = r2;
            }
            ctx.R1 = 0;
            // ldsh r0,[r0,r1]
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xF7E6F7E6);
            // movs r1,#0xC
            {
                uint r = 12;
                ctx.N = ((int)r) < 0;
                ctx.Z = r == 0;
                ctx.R1 = r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802345D;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802345C)) return;
            Cycles += 4 + CPUTiming.ROMFetch(15, 3, 6, 1, 3);
            // The callee's result plus 2 is kept in R0.
            ctx.R0 = ctx.R0 + 2;
            ctx.R3 = Word(ctx.R4, 0x00920092);
            ctx.R2 = 0xE4;
            ctx.R2 = ctx.R2 << 2;
            // R5 holds pointer+0x390, the index word, which is reread for each store.
            ctx.R5 = ctx.R3 + ctx.R2;
            ctx.R2 = Word(ctx.R5, 0x18891889);
            ctx.R1 = ctx.R2 << 1;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R3 + ctx.R1;
            ctx.R2 = 0x3A6;
            // R1 = pointer+24*i+0x3A6, which is offset 0xE inside entry i of the table at 0x398;
            // for example, index 1 gives pointer+0x3BE.
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R0 = ctx.R0 << 16;
            // Shifting left and then logically right by 16 keeps the low 16 bits, so 0x12345
            // becomes 0x2345.
            ctx.R0 = ctx.R0 >> 16;
            Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R2 = Word(ctx.R5, 0x18891889);
            ctx.R1 = ctx.R2 << 1;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 << 3;
            ctx.R3 = ctx.R3 + ctx.R1;
            ctx.R1 = 0xEA;
            // 0xEA << 2 = 0x3A8, offset 0x10 in the same entry, which receives the same halfword.
            ctx.R1 = ctx.R1 << 2;
            {
                uint a = ctx.R3;
                uint b = ctx.R1;
                uint r2 = a + b;
                ctx.N = ((int)r2) < 0;
                ctx.Z = r2 == 0;
                ctx.C = r2 < a;
                ctx.V = ((int)((a ^ r2) & (b ^ r2)) < 0);
                ctx.R3 = r2;
            }
            Write16(ctx.R3, (ushort)ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08023491;

            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023490)) return;
            Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            // As in sub_80233A0, ShowWindows gets pointer+0x398 with R1 = 1 and R2 = 1.
            ctx.R0 = Word(ctx.R4, 0x00920092);
            ctx.R2 = 0xE6;
            ctx.R2 = ctx.R2 << 2;
            {
                uint a = ctx.R0;
                uint b = ctx.R2;
                uint r2 = a + b;
                ctx.C = r2 < a;
                ctx.V = ((int)((a ^ r2) & (b ^ r2)) < 0);
                ctx.R0 = r2;
            }
            // movs r1,#1
            ctx.R1 = 1;
            {
                uint r = 1;
                ctx.N = ((int)r) < 0;
                ctx.Z = r == 0;
                ctx.R2 = r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080234A1;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080234A0)) return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4,r5}
            uint dataE8 = ctx.R13;
            uint dataE4 = dataE8;
            // R4 and R5 are restored, and the pushed R14 is then popped into R0 as the return
            // target.
            ctx.R4 = Memory.Read32(dataE4, 0x47004700);
            ctx.R5 = Memory.Read32(dataE4 + 4, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(dataE4, 2);
            ctx.R13 = dataE8 + 8;
            // pop {r0}
            uint dataFC = ctx.R13;
            uint dataF8 = dataFC;
            ctx.R0 = Memory.Read32(dataF8, 0);
            ctx.R13 = dataFC + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != newLR) {
                // Targets from 0x08023422 to 0x080234BB, inside this routine, raise a JumpError;
                // any other target goes to IndirectJump.
                if ((target & ~1U) - 0x08023422u < 0x9A) throw Recomp.JumpError("sub_8023420", 0x080234A4, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
