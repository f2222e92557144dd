/*
 * Emulates four Thumb routines against a shared RecompContext register file, the global Memory and
 * the Scheduler cycle counter. One decodes 58 single-bit flags from a bit stream into a byte
 * array, one opens a data file and stores three pointers taken from it in fixed words, one picks a
 * color index from two flag bits, and one fills a stack copy of a move before buffering its name.
 * Each method mirrors its stack frame in emulated memory and calls other routines through Funcs
 * with R14 holding a Thumb return address. It adds fetch and access cycles as it runs and calls
 * Recomp.HandleEvents once Scheduler.Cycles reaches Scheduler.NextEvent. Every method ends by
 * popping a return address: a match with the entry R14 returns normally, a target inside the
 * method's own code throws JumpError, and anything else goes through Recomp.IndirectJump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Reads one flag per saved friend area from a bit stream.
        public static void ReadSavedFriendAreas(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared, kept so the final pop can
            // tell a plain return from a jump elsewhere.
            uint savedReturn = ctx.R14 & 0xFFFFFFFE;
            // push {r4-r7, lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Registers are stored at descending addresses below the old stack pointer, lowest
                // register lowest, so the pops at the end read them back in the same order.
                uint addr = ctx.R13;
                Memory.Write32(addr - 20, ctx.R4);
                Memory.Write32(addr - 16, ctx.R5);
                Memory.Write32(addr - 12, ctx.R6);
                Memory.Write32(addr - 8, ctx.R7);
                Memory.Write32(addr - 4, ctx.R14);
                // Five back-to-back word writes cost less than five separate ones, so the saving
                // is taken off the cycles already charged.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
                ctx.R13 = addr - 20;
            }
            // sub sp, #0x14
            ctx.R13 -= 0x14;
            // adds r3, r0, #0
            ctx.R3 = ctx.R0;
            // adds r2, r1, #0
            ctx.R2 = ctx.R1;
            // add r0, sp, #0
            ctx.R0 = ctx.R13;
            // adds r1, r3, #0
            {
                // The caller's R0 (the stream source) becomes R1, its R1 moves to R2, and R0
                // points at the 20-byte frame that holds the bit reader state.
                uint d = ctx.R3; uint e = 0; uint r = (uint)(d + e); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < d; ctx.V = (int)((d ^ r) & (e ^ r)) < 0; ctx.R1 = r;
            }
            // 0x08092800: bl InitBitReader
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set to mark Thumb code: 0x08092804 | 1 = 0x08092805.
            ctx.R14 = 0x08092805;
            Funcs.InitBitReader(ctx);
            // While an unwind is in progress, execution continues here only if TryResumeAt accepts
            // this address; otherwise this method returns too and leaves the unwind to its caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092804)) return;
            // movs r4, #0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
            // R4 is the flag index, R6 holds the constant 1 used both as the mask and as the byte
            // stored for a set flag, and R5 holds the address of the word that points at the
            // destination array.
            ctx.R4 = 0;
            // add r7, sp, #0x10
            ctx.R7 = ctx.R13 + 0x10;
            // movs r6, #1
            ctx.R6 = 1;
            // ldr r5, =0x0203B468
            ctx.R5 = 0x0203B468;
        // Runs once for each index R4 from 0 to 0x39 inclusive, which is 58 iterations; the event
        // check at the top lets pending events run between reads.
        loop_start:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // add r0, sp, #0
            ctx.R0 = ctx.R13;
            // adds r1, r7, #0
            {
                // ReadBits gets the reader state in R0, the scratch word at SP+0x10 as its output
                // in R1 and a count of one bit in R2.
                uint d = ctx.R7; uint e = 0; uint r = (uint)(d + e); ctx.C = r < d; ctx.V = (int)((d ^ r) & (e ^ r)) < 0; ctx.R1 = r;
            }
            // movs r2, #1
            {
                uint t = 1; ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R2 = t;
            }
            // 0x08092812: bl ReadBits
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08092817;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092816)) return;
            // ldr r1, [sp, #0x10]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Only bit 0 of the word ReadBits wrote is kept by the mask that follows, so any
            // higher bits left there do not affect the stored flag.
            ctx.R1 = Loads.Word(ctx.R13 + 0x10, 687876352u);
            // ands r1, r6
            ctx.R1 = ctx.R1 & ctx.R6;
            ctx.Z = ctx.R1 == 0;
            // A set bit stores 1 at array[R4]; otherwise the masked value, which is 0, is stored,
            // so each byte ends up exactly 0 or 1.
            if (!ctx.Z)
            {
                // ldr r0, [r5, #0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                // The array base is fetched again from 0x0203B468 on every iteration, so the array
                // pointer is not cached in a register.
                ctx.R0 = Loads.Word(ctx.R5, 1879470086u);
                // adds r0, r0, r4
                ctx.R0 = ctx.R0 + ctx.R4;
                // strb r6, [r0]
                Memory.Write8(ctx.R0, (byte)ctx.R6);
                // b after_cond
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto after_cond;
            }
            // beq taken
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // ldr r0, [r5, #0]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            // Reached only when the bit was clear, so R1 is 0 and writes a zero byte at the same
            // array[R4] slot.
            ctx.R0 = Loads.Word(ctx.R5, 1879142401u);
            // adds r0, r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // strb r1, [r0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
        after_cond:
            // adds r4, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
            // cmp r4, #0x39
            {
                // Signed compare for the ble below: with R4 = 0x39 the result is zero and the loop
                // repeats once more; at R4 = 0x3A the result is positive and the loop exits.
                uint d = ctx.R4; uint e = 0x39; uint r = d - e; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = d >= e; ctx.V = (int)((d ^ e) & (d ^ r)) < 0;
            }
            // ble loop_start
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop_start;
            }
            // add r0, sp, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // FinishBitSerializer takes the same reader state that InitBitReader set up.
            ctx.R0 = ctx.R13;
            // 0x0809283A: bl FinishBitSerializer
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809283F;
            Funcs.FinishBitSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809283E)) return;
            // ldr r0, [sp, #8]
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // The result is the word at SP+8 inside the reader state, read after finishing, and R0
            // carries it back to the caller.
            ctx.R0 = Loads.Word(ctx.R13 + 0x8, 3169893616u);
            // add sp, #0x14
            ctx.R13 = ctx.R13 + 0x14;
            // pop {r4-r7}
            // pop {r1}
            {
                uint addr = ctx.R13;
                // The frame is released first, so SP again points at the saved R4 to R7 and then
                // at the saved return address.
                ctx.R4 = Memory.Read32(addr, 1191724808u);
                ctx.R5 = Memory.Read32(addr + 4, 1191724808u);
                ctx.R6 = Memory.Read32(addr + 8, 1191724808u);
                ctx.R7 = Memory.Read32(addr + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
                // bx r1

                uint addr2 = ctx.R13;
                // The return address pops into R1 rather than PC, so R0 keeps the result.
                ctx.R1 = Memory.Read32(addr2, 3036722432u);
                ctx.R13 = addr2 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Bit 0 is masked off both sides so a Thumb-marked target still matches the saved
                // return.
                if ((target & ~1u) != savedReturn)
                {
                    // The unsigned subtraction wraps for targets below the method start, so a
                    // single compare tests whether the target lies inside this method's own 0x52
                    // bytes.
                    if ((target & ~1u) - 0x080927F6u < 0x52u) throw Recomp.JumpError("ReadSavedFriendAreas", 0x08092846u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        // Opens the move parameter file and stores its data pointers.
        public static void LoadWazaParameters(RecompContext ctx)
        {
            uint savedReturn = ctx.R14 & 0xFFFFFFFE;
            // push {lr}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint addr = ctx.R13;
                Memory.Write32(addr - 4, ctx.R14);
                ctx.R13 = addr - 4;
            }
            // ldr r0, =0x081098D0
            ctx.R0 = 0x081098D0;
            // ldr r1, =0x08300500
            ctx.R1 = 0x08300500;
            // 0x0809284E: bl OpenFileAndGetFileDataPtr
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08092853;
            // R0 and R1 are fixed constant addresses passed as the two arguments; the returned R0
            // is the value used below.
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08092852)) return;
            // ldr r1, =0x02038C64
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 3, 1, 9, 1);
            // The call's result goes into the first of three adjacent words. The word at result+4
            // is then read as a pointer, and the two words it points at are copied into the next
            // two.
            ctx.R1 = 0x02038C64;
            // str r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // ldr r1, =0x02038C68
            ctx.R1 = 0x02038C68;
            // ldr r2, [r0, #4]
            ctx.R2 = Loads.Word(ctx.R0 + 4, 1611161608u);
            // ldr r0, [r2, #0]
            ctx.R0 = Loads.Word(ctx.R2, 1225148678u);
            // str r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // ldr r1, =0x02038C6C
            ctx.R1 = 0x02038C6C;
            // ldr r0, [r2, #4]
            ctx.R0 = Loads.Word(ctx.R2 + 4, 3154230273u);
            // str r0, [r1, #0]
            Memory.Write32(ctx.R1, ctx.R0);
            // pop {r0}
            // bx r0
            {
                uint addr = ctx.R13;
                // The return address pops into R0, so no value is left in R0 for the caller.
                ctx.R0 = Memory.Read32(addr, 2563807440u);
                ctx.R13 = addr + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != savedReturn)
                {
                    if ((target & ~1u) - 0x0809284Au < 0x32u) throw Recomp.JumpError("LoadWazaParameters", 0x08092866u, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        // Returns a color index for a move from its flag bytes.
        public static void GetColorForMove(RecompContext ctx)
        {
            uint savedReturn = ctx.R14 & 0xFFFFFFFE;
            // push {lr}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint addr = ctx.R13;
                Memory.Write32(addr - 4, ctx.R14);
                ctx.R13 = addr - 4;
            }
            // adds r2, r0, #0
            ctx.R2 = ctx.R0;
            // ldrb r1, [r2, #0]
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            // movs r0, #0x20
            ctx.R0 = 0x20;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                // A compare against zero: Z is set exactly when bit 0x20 of the first byte was
                // clear.
                uint d = ctx.R0; uint e = 0; uint r = d - e; ctx.Z = r == 0; ctx.C = d >= e; ctx.V = (int)((d ^ e) & (d ^ r)) < 0;
            }
            // With bit 0x20 set the second byte is never read; for example a first byte of 0x21
            // goes straight to the 0x32 result.
            if (ctx.Z) goto fallthrough_0;
            // bne set_color
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            goto set_color;
        fallthrough_0:
            // ldrb r1, [r2, #1]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Only reached when bit 0x20 was clear; bit 0 of the second byte decides between the
            // two results.
            ctx.R1 = Memory.Read8(ctx.R2 + 1, 1074282504u);
            // movs r0, #1
            ctx.R0 = 1;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint d = ctx.R0; uint e = 0; uint r = d - e; ctx.Z = r == 0; ctx.C = d >= e; ctx.V = (int)((d ^ e) & (d ^ r)) < 0;
            }
            // Example: first byte 0x01 and second byte 0x02 leave both tested bits clear, so the
            // result is 0x34.
            if (ctx.Z)
            {
                // beq else_0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto else_0;
            }
        set_color:
            // movs r0, #0x32
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The color returned when either tested bit is set; the N and Z update mirrors the
            // flag-setting move.
            ctx.R0 = 0x32;
            {
                uint t = ctx.R0; ctx.N = (int)t < 0; ctx.Z = t == 0;
            }
            // b after_cond
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            goto after_cond;
        else_0:
            // movs r0, #0x34
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The color returned when neither bit is set.
            ctx.R0 = 0x34;
            {
                uint t = ctx.R0; ctx.N = (int)t < 0; ctx.Z = t == 0;
            }
        after_cond:
            // pop {r1}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint addr = ctx.R13;
                // Popping into R1 leaves the chosen color in R0 as the return value.
                ctx.R1 = Memory.Read32(addr, 0u);
                ctx.R13 = addr + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != savedReturn)
                {
                    if ((target & ~1u) - 0x0809287Eu < 0x20u) throw Recomp.JumpError("GetColorForMove", 0x0809289Cu, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }

        // Prepares a default move on the stack and buffers its name.
        public static void BufferDefaultMoveName(RecompContext ctx)
        {
            uint savedReturn = ctx.R14 & 0xFFFFFFFE;
            // push {r4, r5, lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint addr = ctx.R13;
                Memory.Write32(addr - 12, ctx.R4);
                Memory.Write32(addr - 8, ctx.R5);
                Memory.Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
                // R4 and R5 are saved because they hold the caller's R0 and R2 across the two
                // calls below.
                ctx.R13 = addr - 12;
            }
            // sub sp, #8
            ctx.R13 -= 8;
            // adds r4, r0, #0
            ctx.R4 = ctx.R0;
            // adds r5, r2, #0
            {
                // R1 is not touched, so CopyAndResetMove receives the caller's R1 unchanged
                // together with R0 pointing at the 8-byte stack area.
                uint d = ctx.R2; uint e = 0; uint r = (uint)(d + e); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < d; ctx.V = (int)((d ^ r) & (e ^ r)) < 0; ctx.R5 = r;
            }
            // add r0, sp, #0
            ctx.R0 = ctx.R13;
            // 0x080928AA: bl CopyAndResetMove
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080928AF;
            // Fills the 8 bytes at SP, which BufferMoveName then reads as its move argument.
            Funcs.CopyAndResetMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080928AE)) return;
            // adds r0, r4, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The caller's first and third arguments are restored around the stack move, so
            // BufferMoveName gets (original R0, SP, original R2).
            ctx.R0 = ctx.R4;
            // add r1, sp, #0
            ctx.R1 = ctx.R13;
            // adds r2, r5, #0
            {
                uint d = ctx.R5; uint e = 0; uint r = (uint)(d + e); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < d; ctx.V = (int)((d ^ r) & (e ^ r)) < 0; ctx.R2 = r;
            }
            // 0x080928B4: bl BufferMoveName
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080928B9;
            Funcs.BufferMoveName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080928B8)) return;
            // add sp, #8
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The 8-byte move area is released only after BufferMoveName has finished with it.
            ctx.R13 = ctx.R13 + 8;
            // pop {r4, r5}
            // pop {r0}
            {
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = addr + 8;
                // bx r0

                uint addr2 = ctx.R13;
                ctx.R0 = Memory.Read32(addr2, 3052451312u);
                ctx.R13 = addr2 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != savedReturn)
                {
                    // Same self-range test as the other methods, here over this method's 0x1E
                    // bytes starting at 0x080928A2.
                    if ((target & ~1u) - 0x080928A2u < 0x1Eu) throw Recomp.JumpError("BufferDefaultMoveName", 0x080928BEu, target);
                    Recomp.IndirectJump(ctx, target);
                }
                return;
            }
        }
    }
}
