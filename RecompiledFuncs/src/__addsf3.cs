/*
 * Two soft-float routines that take two raw 32-bit operands in R0 and R1 and leave a packed result
 * in R0. Each one spills both operands into its own 64-byte stack frame, has __unpack_f expand
 * each operand into a 16-byte block, and passes both blocks to _fpadd_parts with a third block for
 * output. __pack_f then repacks whatever pointer _fpadd_parts left in R0. __subsf3 follows the
 * same path but flips bit 0 of the second block's word at offset 4 before the combine. Cycles is
 * charged per fetch, and pending events run once on entry.
 */
using LibRecomp;

using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        
        public static void __addsf3(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared, kept so the final pop can
            // tell a normal return from any other jump.
            uint returnAddr = ctx.R14 & ~1u;

            Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);

            // Pending events are handled once, before any memory is touched; the calls further
            // down do their own checks.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Prologue: push {r4, lr}
            Write32(ctx.R13 - 8, ctx.R4);
            Write32(ctx.R13 - 8 + 4, ctx.R14);
            // The push writes two consecutive words, so the sequential-access saving is taken back
            // from the cycle count.
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
            ctx.R13 -= 8;

            // sub sp, #56
            ctx.R13 -= 56;

            // store r0 at [sp, #48]
            // store r1 at [sp, #52]
            Write32(ctx.R13 + 48, ctx.R0);
            // The frame is laid out as first unpacked block at sp, second at sp+16, output at
            // sp+32, raw operands at sp+48 and sp+52. For example, an entry SP of 0x03007F00
            // becomes 0x03007EF8 after the push and 0x03007EC0 after the sub, putting the raw
            // operands at 0x03007EF0 and 0x03007EF4.
            Write32(ctx.R13 + 52, ctx.R1);

            ctx.R0 = ctx.R13 + 48;
            ctx.R1 = ctx.R13;

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call __unpack_f
            ctx.R14 = 0x080B11DD;
            // R14 is the return address with the Thumb bit set, so the resume check below uses the
            // same address minus one.
            Funcs.__unpack_f(ctx);
            // If the callee is unwinding and execution cannot resume here, this routine also
            // returns at once, leaving its frame unpopped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B11DC)) { return; }

            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

            // add r0, sp, #52
            ctx.R0 = ctx.R13 + 52;
            // add r4, sp, #16
            ctx.R4 = ctx.R13 + 16;

            // adds r1, r4, #0
            {
                // Adding zero leaves result equal to a, so C and V always come out false; only N
                // and Z reflect R4, e.g. R4 = 0x03007ED0 gives N = false and Z = false.
                uint a = ctx.R4;
                uint b = 0u;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call __unpack_f
            ctx.R14 = 0x080B11E7;
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B11E6)) { return; }

            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

            // add r2, sp, #32
            ctx.R2 = ctx.R13 + 32;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // adds r1, r4, #0
            {
                uint a = ctx.R4;
                uint b = 0u;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call _fpadd_parts
            ctx.R14 = 0x080B11F1;
            // R0, R1 and R2 point to the first, second and output blocks; R4 still holds the
            // second block's address for the code after the call.
            Funcs._fpadd_parts(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B11F0)) { return; }

            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call __pack_f
            ctx.R14 = 0x080B11F5;
            // R0 is not reset here, so __pack_f packs whatever block pointer _fpadd_parts returned
            // in R0, and its R0 result survives the pop because the pop writes only R4, SP and PC.
            Funcs.__pack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B11F4)) { return; }

            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // add sp, #56
            ctx.R13 += 56;

            // pop {r4, pc}
            {
                uint addr = ctx.R13;
                ctx.R4 = Read32(addr, 0xB08EB08Eu);
                uint pcVal = Read32(addr + 4, 0xB08EB08Eu);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = addr + 8;
                Cycles += CPUTiming.JumpCycles(pcVal, true);

                // A popped PC that matches the entry R14 is a plain return; anything else is
                // treated as a jump.
                if ((pcVal & ~1u) != returnAddr) {
                    // A target inside this routine's own address range cannot be re-entered
                    // mid-body, so it is reported as an error.
                    if ((pcVal & ~1u) >= 0x080B11CEu && (pcVal & ~1u) < 0x080B11F8u) {
                        throw Recomp.JumpError(nameof(__addsf3), 0x080B11F6u, pcVal);
                    }
                    // Any other target is dispatched through the indirect-jump handler.
                    Recomp.IndirectJump(ctx, pcVal);
                }
            }
        }
        
        /// <summary>
        /// Uses the same frame layout and call order as __addsf3, with one extra step after the
        /// second unpack.
        /// </summary>
        public static void __subsf3(RecompContext ctx) {
            uint returnAddr = ctx.R14 & ~1u;

            Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);

            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Prologue: push {r4, lr}
            Write32(ctx.R13 - 8, ctx.R4);
            Write32(ctx.R13 - 8 + 4, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
            ctx.R13 -= 8;

            // sub sp, #56
            ctx.R13 -= 56;

            // store r0 at [sp, #48]
            // store r1 at [sp, #52]
            Write32(ctx.R13 + 48, ctx.R0);
            Write32(ctx.R13 + 52, ctx.R1);

            ctx.R0 = ctx.R13 + 48;
            ctx.R1 = ctx.R13;

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call __unpack_f
            ctx.R14 = 0x080B1209;
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1208)) { return; }

            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

            // add r0, sp, #52
            ctx.R0 = ctx.R13 + 52;
            // add r4, sp, #16
            ctx.R4 = ctx.R13 + 16;

            // adds r1, r4, #0
            {
                uint a = ctx.R4;
                uint b = 0u;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call __unpack_f
            ctx.R14 = 0x080B1213;
            Funcs.__unpack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1212)) { return; }

            // The following steps XOR bit 0 of the word at offset 4 in the second unpacked block
            // (R4 still points there) before _fpadd_parts runs, so this routine differs from
            // __addsf3 only in that flipped bit.
            Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);

            // ldr r0, [r4, #4]
            ctx.R0 = Loads.Word(ctx.R4 + 4, 0x40484048u);
            // mov r1, #1
            ctx.R1 = 1u;
            // eor r0, r1
            ctx.R0 = ctx.R0 ^ ctx.R1;
            // str r0, [r4, #4]
            Write32(ctx.R4 + 4, ctx.R0);

            // add r2, sp, #32
            ctx.R2 = ctx.R13 + 32;
            // mov r0, sp
            ctx.R0 = ctx.R13;
            // adds r1, r4, #0
            {
                uint a = ctx.R4;
                uint b = 0u;
                uint result = a + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call _fpadd_parts
            ctx.R14 = 0x080B1225;
            Funcs._fpadd_parts(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1224)) { return; }

            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // call __pack_f
            ctx.R14 = 0x080B1229;
            Funcs.__pack_f(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1228)) { return; }

            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            // add sp, #56
            ctx.R13 += 56;

            // pop {r4, pc}
            {
                uint addr = ctx.R13;
                ctx.R4 = Read32(addr, 0x464F464Fu);
                uint pcVal = Read32(addr + 4, 0x464F464Fu);
                Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = addr + 8;
                Cycles += CPUTiming.JumpCycles(pcVal, true);

                // The return check matches __addsf3, but the error range is this routine's own
                // addresses.
                if ((pcVal & ~1u) != returnAddr) {
                    if ((pcVal & ~1u) >= 0x080B11FAu && (pcVal & ~1u) < 0x080B122Cu) {
                        throw Recomp.JumpError(nameof(__subsf3), 0x080B122Au, pcVal);
                    }
                    Recomp.IndirectJump(ctx, pcVal);
                }
            }
        }
    }
}
