/*
 * Emulated routines that move bytes between memory and a structure whose pointer arrives in R0.
 * ReadBytes copies R2 bytes out through a cursor kept in that structure. The Read and Write
 * helpers stage a value in a small stack slot, point R1 at it, put a byte count in R2, and call
 * ReadBytes or WriteBytes. Each routine charges Scheduler.Cycles on entry and runs
 * Recomp.HandleEvents once the total reaches Scheduler.NextEvent, with R13 used as a descending
 * stack. Routines other than FinishSerializer push R14 and later pop it as the jump target; a
 * target equal to the entry R14 returns to the C# caller, and other targets go to
 * Recomp.IndirectJump unless they fall inside the routine's own address window.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Copies R2 bytes from the cursor held in the first word of the structure at R0 into the
        /// buffer at R1. It moves that cursor forward and adds one to the word at offset 8 for each
        /// byte. Example: R2 = 3 copies three bytes, leaves the cursor 3 further on and raises the
        /// word at +8 by 3, while R2 = 0 copies nothing. On return R4 is restored, R2 is 0, and R0
        /// holds the popped return address.
        /// </summary>
        public static void ReadBytes(RecompContext ctx) {
            // Entry return address with bit 0 cleared. Reaching it again at the end means a plain
            // return to the C# caller rather than an indirect jump.
            uint ReadBytes = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Lets pending scheduled events run before the body once the cycle total reaches the
            // next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            // Pushes R4 and R14 as two consecutive words, R4 at the lower address. The pops at the
            // end read them back in that same order.
            uint var_r13 = temp_r13 - 8;
            Memory.Write32(var_r13, ctx.R4);
            Memory.Write32(var_r13 + 4, ctx.R14);
            // Credits back part of the charge for storing two consecutive words, as computed by
            // SequentialSaving.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13, 2);
            ctx.R13 = temp_r13 - 8;
            // R3 keeps the structure pointer and R4 the destination, so R0 and R1 are free as
            // scratch inside the loop.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R1;
            uint reg_r2_tmp_0 = ctx.R2;
            uint reg_r0_tmp_0 = 0;
            // Compares the count with zero and sets all four flags as a subtraction would; only Z
            // decides the branch.
            uint subr0_tmp = reg_r2_tmp_0 - reg_r0_tmp_0;
            ctx.N = ((int)(subr0_tmp) < 0);
            ctx.Z = (subr0_tmp == 0);
            ctx.C = (reg_r2_tmp_0 >= reg_r0_tmp_0);
            ctx.V = ((int)((reg_r2_tmp_0 ^ reg_r0_tmp_0) & (reg_r2_tmp_0 ^ subr0_tmp)) < 0);
            // A zero count skips the loop entirely and charges only the fetch cost of that path.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    // Each pass charges its own cost and services events at the top, so scheduled
                    // events still run during a long copy.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 4, 2, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Loads the current cursor from the structure, reads one byte there, and
                    // stores it at the destination.
                    ctx.R1 = Loads.Word(ctx.R3, 0x70207020);
                    ctx.R0 = Memory.Read8(ctx.R1, 0x31013101);
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    // The incremented cursor is written back on every pass, so the structure holds
                    // the current position whenever HandleEvents runs mid-copy.
                    ctx.R1 = ctx.R1 + 1;
                    Memory.Write32(ctx.R3, ctx.R1);
                    ctx.R4 = ctx.R4 + 1;
                    ctx.R2 = ctx.R2 - 1;
                    // The word at offset 8 of the structure rises by one per byte, so it grows by
                    // the total number of bytes copied.
                    ctx.R0 = Loads.Word(ctx.R3 + 8, 0x60986098);
                    ctx.R0 = ctx.R0 + 1;
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                    uint reg_r2_tmp_1 = ctx.R2;
                    uint reg_r0_tmp_1 = 0;
                    uint subr0_tmp_0 = reg_r2_tmp_1 - reg_r0_tmp_1;
                    ctx.N = ((int)(subr0_tmp_0) < 0);
                    ctx.Z = (subr0_tmp_0 == 0);
                    ctx.C = (reg_r2_tmp_1 >= reg_r0_tmp_1);
                    ctx.V = ((int)((reg_r2_tmp_1 ^ reg_r0_tmp_1) & (reg_r2_tmp_1 ^ subr0_tmp_0)) < 0);
                    // When the count reaches zero the loop ends; otherwise the taken-branch fetch
                    // is charged and the loop repeats.
                    if (ctx.Z) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_0 = ctx.R13;
            uint var_r13_0 = temp_r13_0;
            // Restores R4 and then pops the saved R14 into R0 as the jump target, undoing the
            // 8-byte push so R13 ends where it was on entry.
            ctx.R4 = Memory.Read32(var_r13_0, 0x47004700);
            ctx.R13 = temp_r13_0 + 4;
            uint temp_r13_1 = ctx.R13;
            uint var_r13_1 = temp_r13_1;
            ctx.R0 = Memory.Read32(var_r13_1, 0x47704770);
            ctx.R13 = temp_r13_1 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            // A target equal to the entry return address means a normal return to the C# caller,
            // which then continues its own code.
            if ((jump_target & ~1u) != ReadBytes) {
                // Unsigned subtraction turns the window test into a single compare. Targets from
                // 0x08082FE2 up to but not including 0x08083008 lie inside this routine and throw.
                // A target below the base wraps to a huge value and fails the test.
                if (((jump_target & ~1u) - 0x08082FE2) < 38) {
                    throw Recomp.JumpError("ReadBytes", 0x08083006, jump_target);
                }
                // Any other target is dispatched by Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Does nothing beyond charging one fetch and checking events. It jumps through R14 without
        /// touching any other register or memory.
        /// </summary>
        public static void FinishSerializer(RecompContext ctx) {
            uint FinishSerializer = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint jump_target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != FinishSerializer) {
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Calls WriteBytes with R2 = 8, leaving R0 and R1 as received. R14 is saved first because
        /// setting up the call overwrites it.
        /// </summary>
        public static void WriteBlame(RecompContext ctx) {
            uint WriteBlame = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            // Loads the count 8 into R2 and sets N and Z from it, as a flag-setting move does; C
            // and V are left untouched.
            uint reg_r2_tmp_0 = 8;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address just past the call with bit 0 set. Routines here compare
            // their popped target with the R14 they received, so this value is what lets the
            // callee return normally.
            ctx.R14 = 0x08083015;
            Funcs.WriteBytes(ctx);
            // If the runtime is unwinding, TryResumeAt is asked about 0x08083014, the return
            // address with bit 0 cleared. If it declines, the method returns at once without
            // popping its saved R14.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083014)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            // Pops the R14 saved on entry into R0 and jumps to it, so R0 carries no result back to
            // the caller.
            ctx.R0 = Memory.Read32(var_r13, 0xB500B500);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteBlame) {
                // Window here runs from 0x0808300E up to 0x08083018 exclusive (base plus 10).
                if (((jump_target & ~1u) - 0x0808300E) < 10) {
                    throw Recomp.JumpError("WriteBlame", 0x08083016, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Reads eight bytes through ReadBytes into a 12-byte stack buffer and writes a zero byte
        /// directly after them at offset 8. The buffer is released before return, so the lasting
        /// effects are the cursor and counter updates ReadBytes makes in the structure at R0.
        /// </summary>
        public static void ReadBlame(RecompContext ctx) {
            uint ReadBlame = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            // Reserves 12 bytes below the saved R14; R1 points at the start of the buffer, which
            // receives the eight bytes.
            ctx.R13 = ctx.R13 - 12;
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 8;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08083025;
            // ReadBytes pushes and pops its own two words, so R13 is back at the buffer when it
            // returns.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083024)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            // R1 is reloaded because ReadBytes leaves the last cursor value in R1, not the buffer
            // address.
            ctx.R1 = ctx.R13;
            uint reg_r0_tmp_1 = 0;
            ctx.N = ((int)(reg_r0_tmp_1) < 0);
            ctx.Z = (reg_r0_tmp_1 == 0);
            ctx.R0 = reg_r0_tmp_1;
            // Stores a zero byte at offset 8, right after the eight bytes just read.
            Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
            // Frees the 12-byte buffer so the next word on the stack is the saved R14.
            ctx.R13 = ctx.R13 + 12;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0xB500B500);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != ReadBlame) {
                // Window runs from 0x0808301A up to 0x08083030 exclusive.
                if (((jump_target & ~1u) - 0x0808301A) < 22) {
                    throw Recomp.JumpError("ReadBlame", 0x0808302E, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Stores the low 16 bits of R1 in a 4-byte stack slot, then calls WriteBytes with R1
        /// pointing at the slot and R2 = 2. Example: R1 = 0x12345678 stores 0x5678 and passes two
        /// bytes.
        /// </summary>
        public static void WriteU16(RecompContext ctx) {
            uint WriteU16 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            // Reserves a 4-byte slot below the saved R14 to hold the value while WriteBytes reads
            // it by address.
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            // R1 changes from the value to its address; R0 still holds the structure pointer from
            // entry.
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 2;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08083041;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083040)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the slot before popping the saved return address.
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0x00000000);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteU16) {
                // Window runs from 0x08083032 up to 0x08083046 exclusive.
                if (((jump_target & ~1u) - 0x08083032) < 20) {
                    throw Recomp.JumpError("WriteU16", 0x08083044, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Same sequence as WriteU16: the low 16 bits of R1 go to a stack slot and two bytes are
        /// passed. Sign makes no difference, since only the low half is stored.
        /// </summary>
        public static void WriteS16(RecompContext ctx) {
            uint WriteS16 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 2;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08083059;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083058)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0x00000000);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteS16) {
                // Window runs from 0x0808304A up to 0x0808305E exclusive.
                if (((jump_target & ~1u) - 0x0808304A) < 20) {
                    throw Recomp.JumpError("WriteS16", 0x0808305C, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Like WriteU16, but stores only the low 8 bits of R1 and passes a count of 1. Example: R1
        /// = 0x1FF stores 0xFF.
        /// </summary>
        public static void WriteU8(RecompContext ctx) {
            uint WriteU8 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R2 = ctx.R13;
            Memory.Write8(ctx.R2, (byte)ctx.R1);
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 1;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08083071;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083070)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0x00000000);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteU8) {
                // Window runs from 0x08083062 up to 0x08083076 exclusive.
                if (((jump_target & ~1u) - 0x08083062) < 20) {
                    throw Recomp.JumpError("WriteU8", 0x08083074, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Stores all 32 bits of R1 in the slot and passes a count of 4.
        /// </summary>
        public static void WriteU32(RecompContext ctx) {
            uint WriteU32 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 4;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08083087;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083086)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0xB500B500);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteU32) {
                // Window runs from 0x0808307A up to 0x0808308C exclusive.
                if (((jump_target & ~1u) - 0x0808307A) < 18) {
                    throw Recomp.JumpError("WriteU32", 0x0808308A, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Same steps as WriteU32 with different addresses: all four bytes of R1 are passed,
        /// whatever their sign.
        /// </summary>
        public static void WriteS32(RecompContext ctx) {
            uint WriteS32 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 4;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808309B;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808309A)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0xB500B500);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteS32) {
                // Window runs from 0x0808308E up to 0x080830A0 exclusive.
                if (((jump_target & ~1u) - 0x0808308E) < 18) {
                    throw Recomp.JumpError("WriteS32", 0x0808309E, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Also passes the full 32-bit R1 as four bytes; the value is stored as-is, with no
        /// conversion.
        /// </summary>
        public static void WriteF24_8(RecompContext ctx) {
            uint WriteF24_8 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 4;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080830AF;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080830AE)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0xB500B500);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteF24_8) {
                // Window runs from 0x080830A2 up to 0x080830B4 exclusive.
                if (((jump_target & ~1u) - 0x080830A2) < 18) {
                    throw Recomp.JumpError("WriteF24_8", 0x080830B2, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Turns the low byte of R1 into 0 or 255, stores it in a stack slot, and calls WriteBytes
        /// with a count of 1. Example: R1 = 0x01 writes 255, while R1 = 0x100 writes 0, because
        /// only bits 0 to 7 survive the shift.
        /// </summary>
        public static void WriteBool8(RecompContext ctx) {
            uint WriteBool8 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R13 = ctx.R13 - 4;
            // R0 is copied to R3 because R0 serves as the slot address before the structure
            // pointer is needed again.
            ctx.R3 = ctx.R0;
            // Shifting left by 24 discards every bit above the low byte, so the zero test below
            // sees only bits 0 to 7.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 0;
            uint reg_r1_tmp_0 = ctx.R1;
            ctx.Z = reg_r1_tmp_0 == 0;
            // The two paths charge different fetch costs; only the nonzero path replaces the
            // default 0 with 255.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 255;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ctx.R0 = ctx.R13;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            uint reg_r3_tmp_0 = ctx.R3;
            uint reg_r0_tmp_0 = 0;
            // Adding zero moves R3 back into R0 and leaves C and V clear, since adding 0 cannot
            // carry or overflow.
            uint addr0_tmp = reg_r3_tmp_0 + reg_r0_tmp_0;
            ctx.C = addr0_tmp < reg_r3_tmp_0;
            ctx.V = ((int)((reg_r3_tmp_0 ^ addr0_tmp) & (reg_r0_tmp_0 ^ addr0_tmp)) < 0);
            ctx.R0 = addr0_tmp;
            ctx.R1 = ctx.R13;
            uint reg_r2_tmp_0 = 1;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080830D3;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080830D2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            uint temp_r13_0 = ctx.R13;
            uint var_r13 = temp_r13_0;
            ctx.R0 = Memory.Read32(var_r13, 0xB530B530);
            ctx.R13 = temp_r13_0 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteBool8) {
                // Window runs from 0x080830B6 up to 0x080830D8 exclusive.
                if (((jump_target & ~1u) - 0x080830B6) < 34) {
                    throw Recomp.JumpError("WriteBool8", 0x080830D6, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
        /// <summary>
        /// Calls WriteBytes twice, each with a count of 1: first for the byte at R1, then for the
        /// byte at R1 + 2, skipping R1 + 1. Example: R1 = 0x3000 writes the bytes at 0x3000 and
        /// 0x3002.
        /// </summary>
        public static void WriteTilePos(RecompContext ctx) {
            uint WriteTilePos = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint temp_r13 = ctx.R13;
            // Pushes R4, R5 and R14 as three consecutive words. R4 and R5 carry the pointers
            // across both calls and are restored at the end.
            uint var_r13 = temp_r13 - 12;
            Memory.Write32(var_r13, ctx.R4);
            Memory.Write32(var_r13 + 4, ctx.R5);
            Memory.Write32(var_r13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13, 3);
            ctx.R13 = temp_r13 - 12;
            // R5 keeps the structure pointer and R4 the source address, so both can be supplied
            // again for the second call.
            ctx.R5 = ctx.R0;
            uint reg_r1_tmp_0 = ctx.R1;
            uint reg_r0_tmp_0 = 0;
            uint addr0_tmp = reg_r1_tmp_0 + reg_r0_tmp_0;
            ctx.C = addr0_tmp < reg_r1_tmp_0;
            ctx.V = ((int)((reg_r1_tmp_0 ^ addr0_tmp) & (reg_r0_tmp_0 ^ addr0_tmp)) < 0);
            ctx.R4 = addr0_tmp;
            uint reg_r2_tmp_0 = 1;
            ctx.N = ((int)(reg_r2_tmp_0) < 0);
            ctx.Z = (reg_r2_tmp_0 == 0);
            ctx.R2 = reg_r2_tmp_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The first call uses R0 and R1 exactly as received.
            ctx.R14 = 0x080830E5;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080830E4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Advances the source by two and rebuilds R0 and R1 from R5 and R4, rather than
            // relying on what WriteBytes leaves in them.
            ctx.R4 = ctx.R4 + 2;
            ctx.R0 = ctx.R5;
            uint reg_r4_tmp_0 = ctx.R4;
            uint reg_r0_tmp_2 = 0;
            uint addr0_tmp_0 = reg_r4_tmp_0 + reg_r0_tmp_2;
            ctx.C = addr0_tmp_0 < reg_r4_tmp_0;
            ctx.V = ((int)((reg_r4_tmp_0 ^ addr0_tmp_0) & (reg_r0_tmp_2 ^ addr0_tmp_0)) < 0);
            ctx.R1 = addr0_tmp_0;
            uint reg_r2_tmp_1 = 1;
            ctx.N = ((int)(reg_r2_tmp_1) < 0);
            ctx.Z = (reg_r2_tmp_1 == 0);
            ctx.R2 = reg_r2_tmp_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080830F1;
            Funcs.WriteBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080830F0)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_0 = ctx.R13;
            uint var_r13_0 = temp_r13_0;
            // Pops R4 and R5 back to their entry values, then pops the saved R14 into R0 as the
            // jump target.
            ctx.R4 = Memory.Read32(var_r13_0, 0x47004700);
            ctx.R5 = Memory.Read32(var_r13_0 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_0, 2);
            ctx.R13 = temp_r13_0 + 8;
            uint temp_r13_1 = ctx.R13;
            uint var_r13_1 = temp_r13_1;
            ctx.R0 = Memory.Read32(var_r13_1, 0x00000000);
            ctx.R13 = temp_r13_1 + 4;
            uint jump_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
            if ((jump_target & ~1u) != WriteTilePos) {
                // Window runs from 0x080830DA up to 0x080830F6 exclusive.
                if (((jump_target & ~1u) - 0x080830DA) < 28) {
                    throw Recomp.JumpError("WriteTilePos", 0x080830F4, jump_target);
                }
                Recomp.IndirectJump(ctx, jump_target);
            }
        }
    }
}
