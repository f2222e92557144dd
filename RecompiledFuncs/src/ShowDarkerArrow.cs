/*
 * Both methods build one or more 8-byte records in emulated stack memory from halfwords read
 * through a structure pointer passed in R0, and hand each record to AddSprite with R1 = 255 and R2
 * = R3 = 0. ShowDarkerArrow makes one call, while ShowLeftRightArrows makes none, one or two
 * depending on the halfwords at offsets 12, 30 and 32 of its structure. Each method pushes R4–R6
 * and R14, charges cycles to Scheduler and services due events. After each AddSprite call it
 * returns at once if Recomp is unwinding and cannot resume there. On exit the saved R14 is popped
 * into R0 and compared with the R14 seen on entry: a match is a plain return, an address inside
 * the method's own range throws a jump error, and anything else goes through Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads signed halfwords at offsets 0 and 2 of the structure R0 points to and sends one
        /// record to AddSprite; on return R0 holds the popped return address, not a computed value.
        /// </summary>
        public static void ShowDarkerArrow(RecompContext ctx) {
            // Bit 0 is cleared so the exit comparison ignores the low bit of the odd values stored
            // in R14; this value decides whether the exit is a plain C# return.
            uint _savedTargetHash = ctx.R14 & ~1u;
            // Fixed cycle charge for the straight-line body up to the call; once the scheduler's
            // next event is due, events are handled before any memory is touched.
            Scheduler.Cycles += 29 + CPUTiming.ROMFetch(63, 29, 35, 12, 18);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            // Pushes R4, R5, R6 and R14 at ascending addresses from sp-16; R4–R6 are clobbered
            // below and restored before exit, and the R14 slot is what the exit reads back as the
            // return target.
            Memory.Write32(_sp -= 16u, ctx.R4);
            Memory.Write32(_sp + 4u, ctx.R5);
            Memory.Write32(_sp + 8u, ctx.R6);
            Memory.Write32(_sp + 12u, ctx.R14);
            // The four sequential stores get one grouped cycle deduction.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            ctx.R13 = _sp;
            // Reserves an 8-byte record below the saved registers and zeroes both words, so every
            // field starts from 0 before the masked updates.
            ctx.R13 = _sp -= 8u;
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            Memory.Write32(_sp, ctx.R1);
            Memory.Write32(_sp + 4u, ctx.R2);
            // Each step below reads the low halfword of the record's first word, clears some bits,
            // merges it with the upper halfword kept by the 0xFFFF0000 mask in R4 and writes the
            // whole word back; some steps re-merge the halfword unchanged.
            ctx.R1 = _sp;
            ctx.R1 = Halfword(ctx.R1, 0x400A400Au);
            // 0xFEFF clears bit 8.
            ctx.R2 = 65279u;
            ctx.R2 &= ctx.R1;
            ctx.R4 = 4294901760u;
            ctx.R1 = Word(_sp, 0x43114311u);
            ctx.R1 &= ctx.R4;
            ctx.R1 |= ctx.R2;
            Memory.Write32(_sp, ctx.R1);
            ctx.R2 = _sp;
            ctx.R2 = Halfword(ctx.R2, 0x400B400Bu);
            ctx.R3 = ctx.R4;
            ctx.R3 &= ctx.R1;
            ctx.R3 |= ctx.R2;
            Memory.Write32(_sp, ctx.R3);
            ctx.R1 = _sp;
            ctx.R2 = Halfword(ctx.R1, 0x40114011u);
            // 0xFDFF clears bit 9.
            ctx.R1 = 65023u;
            ctx.R1 &= ctx.R2;
            ctx.R2 = ctx.R4;
            ctx.R2 &= ctx.R3;
            ctx.R2 |= ctx.R1;
            Memory.Write32(_sp, ctx.R2);
            ctx.R1 = _sp;
            ctx.R1 = Halfword(ctx.R1, 0x40134013u);
            ctx.R3 = ctx.R4;
            ctx.R3 &= ctx.R2;
            ctx.R3 |= ctx.R1;
            Memory.Write32(_sp, ctx.R3);
            // R5 = 128 << 3 = 0x400 (bit 10). It is OR-ed in after 0xF3FF in R6 clears bits 10–11,
            // so that two-bit field ends as 1.
            ctx.R5 = 128u;
            ctx.R5 <<= 3;
            ctx.R1 = _sp;
            ctx.R2 = Halfword(ctx.R1, 0x1C311C31u);
            ctx.R6 = 62463u;
            ctx.R1 = ctx.R6;
            ctx.R1 &= ctx.R2;
            ctx.R2 = ctx.R4;
            ctx.R2 &= ctx.R3;
            ctx.R2 |= ctx.R1;
            Memory.Write32(_sp, ctx.R2);
            ctx.R1 = _sp;
            ctx.R1 = Halfword(ctx.R1, 0x1C231C23u);
            ctx.R5 |= ctx.R1;
            ctx.R3 = ctx.R4;
            ctx.R3 &= ctx.R2;
            ctx.R3 |= ctx.R5;
            Memory.Write32(_sp, ctx.R3);
            ctx.R1 = _sp;
            ctx.R2 = Halfword(ctx.R1, 0x40114011u);
            // 0xEFFF, 0xDFFF and 0x3FFF in turn clear bit 12, bit 13 and bits 14–15, so the
            // halfword ends as (old & 0xFF) | 0x400.
            ctx.R1 = 61439u;
            ctx.R1 &= ctx.R2;
            ctx.R2 = ctx.R4;
            ctx.R2 &= ctx.R3;
            ctx.R2 |= ctx.R1;
            Memory.Write32(_sp, ctx.R2);
            ctx.R1 = _sp;
            ctx.R1 = Halfword(ctx.R1, 0x40134013u);
            ctx.R3 = ctx.R4;
            ctx.R3 &= ctx.R2;
            ctx.R3 |= ctx.R1;
            Memory.Write32(_sp, ctx.R3);
            ctx.R1 = _sp;
            ctx.R2 = Halfword(ctx.R1, 0x40114011u);
            ctx.R1 = 57343u;
            ctx.R1 &= ctx.R2;
            ctx.R2 = ctx.R4;
            ctx.R2 &= ctx.R3;
            ctx.R2 |= ctx.R1;
            Memory.Write32(_sp, ctx.R2);
            ctx.R1 = _sp;
            ctx.R1 = Halfword(ctx.R1, 0x40134013u);
            ctx.R3 = ctx.R4;
            ctx.R3 &= ctx.R2;
            ctx.R3 |= ctx.R1;
            Memory.Write32(_sp, ctx.R3);
            ctx.R1 = _sp;
            ctx.R2 = Halfword(ctx.R1, 0x40114011u);
            ctx.R1 = 16383u;
            ctx.R1 &= ctx.R2;
            ctx.R2 = ctx.R4;
            ctx.R2 &= ctx.R3;
            ctx.R2 |= ctx.R1;
            Memory.Write32(_sp, ctx.R2);
            ctx.R1 = _sp;
            ctx.R1 = Halfword(ctx.R1, 0x430C430Cu);
            // Final merge is done into R4 itself. When the reads return the zeros just stored, the
            // first word ends as 0x00000400.
            ctx.R4 &= ctx.R2;
            ctx.R4 |= ctx.R1;
            Memory.Write32(_sp, ctx.R4);
            // R4 now holds the record's base address for the halfword stores at offsets 2, 4 and
            // 6.
            ctx.R4 = _sp;
            ctx.R3 = 1013u;
            // Offset 4 is computed as (old & 0xFC00) | 1013, then bits 10–11 are cleared and the
            // top nibble is forced to 0xF. Since 1013 = 0x3F5 fits in bits 0–9, every old bit gets
            // overwritten and the result is always 0xF3F5.
            ctx.R2 = Halfword(ctx.R4 + 4u, 0x02090209u);
            ctx.R1 = 252u;
            ctx.R1 <<= 8;
            ctx.R1 &= ctx.R2;
            ctx.R1 |= ctx.R3;
            ctx.R1 &= ctx.R6;
            ctx.R6 = 15u;
            ctx.R2 = 240u;
            ctx.R2 <<= 8;
            ctx.R5 = 4095u;
            ctx.R1 &= ctx.R5;
            ctx.R1 |= ctx.R2;
            Memory.Write16(ctx.R4 + 4u, (ushort)ctx.R1);
            // Offset 6 keeps the old halfword with bits 0 and 1 cleared; only its low nibble
            // survives into the value stored below.
            ctx.R1 = Halfword(ctx.R4 + 6u, 0x400A400Au);
            ctx.R2 = 65534u;
            ctx.R2 &= ctx.R1;
            ctx.R1 = 65533u;
            ctx.R2 &= ctx.R1;
            ctx.R3 = 0u;
            // Offset 2 takes the signed halfword at offset 0 of the structure, cut to 9 bits, so
            // negatives wrap: -3 becomes 0x1FD (509).
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 0x40194019u);
            ctx.R3 = 511u;
            ctx.R1 &= ctx.R3;
            Memory.Write16(ctx.R4 + 2u, (ushort)ctx.R1);
            ctx.R1 = 2u;
            // R0 is overwritten by the halfword at offset 2 of its own structure, so the structure
            // pointer is gone after this point.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x40284028u);
            {
                 // Adds 1; V is set only on signed overflow, which a sign-extended halfword (at
                 // most 0x7FFF) cannot reach.
                 var a = ctx.R0;
                 var b = 1u;
                 var s = a + b;
                 ctx.V = (int)(~(a ^ b) & (a ^ s)) < 0;
                 ctx.R0 = s;
            }
            // Masks to 12 bits with 4095 in R5 and shifts left by 4, so the value fills bits 4–15.
            // C takes bit 28, which the mask has already cleared. Example: 20 becomes 21, then
            // 0x150.
            ctx.R0 &= ctx.R5;
            {
                 var r = ctx.R0 << 4;
                 ctx.C = (ctx.R0 & (1u << 28)) != 0;
                 ctx.R0 = r;
            }
            // R6 is 15 here, so the old halfword's low nibble (bits 0–1 already cleared) stays
            // beneath the shifted value in the 16-bit store.
            ctx.R2 &= ctx.R6;
            ctx.R2 |= ctx.R0;
            Memory.Write16(ctx.R4 + 6u, (ushort)ctx.R2);
            // Call arguments are R0 pointing at the stack record, R1 = 255 and R2 = R3 = 0; the
            // block also sets N false and Z true, as a move of zero does. The record lives in this
            // frame's stack space, which is released right after the call.
            ctx.R0 = ctx.R13;
            ctx.R1 = 255u;
            ctx.R2 = 0u;
            {
                 var r = 0u;
                 ctx.N = (int)r < 0;
                 ctx.Z = r == 0u;
                 ctx.R3 = r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd value, and the resume check after the call uses that value minus
            // one. If Recomp is unwinding and cannot resume there, the method returns at once
            // without restoring registers or sp.
            ctx.R14 = 134296631u /* 0x8013437 */;
            AddSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134296630u /* 0x8013436 */)) return;
            // Releases the 8-byte record, then restores R4–R6 from their slots, with a grouped
            // cycle deduction for the three sequential reads.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = _sp = ctx.R13 + 8u;
            ctx.R4 = Memory.Read32(_sp, 0x47004700u);
            ctx.R5 = Memory.Read32(_sp + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(_sp + 8u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            ctx.R13 = _sp += 12u;
            // The saved R14 is loaded into R0, not into R14, and sp moves past it, so R0 holds the
            // return target on exit.
            ctx.R0 = Memory.Read32(_sp, 0u);
            ctx.R13 = _sp + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A popped target equal to the entry R14 is a plain return. Otherwise the unsigned
            // subtraction wraps values below 0x801332E to large numbers, so one compare tests both
            // bounds. 0x8013400 gives 0xD2 (210) < 322 and throws, while 0x8013000 wraps and goes
            // to IndirectJump.
            if ((ctx.R0 & ~1u) != _savedTargetHash) {
                if ((ctx.R0 & ~1u) - 134296366u /* 0x801332E */ < 322u /* 0x142 */) throw Recomp.JumpError("ShowDarkerArrow", 134296636u /* 0x801343C */, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }


        /// <summary>
        /// Draws up to two records from a structure whose pointer arrives in R0. The pointer is
        /// kept in R6, which the method reads again after its first AddSprite call.
        /// </summary>
        public static void ShowLeftRightArrows(RecompContext ctx) {
            uint _savedTargetHash = ctx.R14 & ~1u;
            // Smaller fixed charge than ShowDarkerArrow's, because each branch below adds the
            // cycles of its own path.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp -= 16u, ctx.R4);
            Memory.Write32(_sp + 4u, ctx.R5);
            Memory.Write32(_sp + 8u, ctx.R6);
            Memory.Write32(_sp + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            ctx.R13 = _sp;
            ctx.R13 = _sp -= 8u;
            // The pointer moves to R6 before R0 and R1 are reused to zero the 8-byte stack record.
            ctx.R6 = ctx.R0;
            ctx.R0 = 0u;
            ctx.R1 = 0u;
            Memory.Write32(_sp, ctx.R0);
            Memory.Write32(_sp + 4u, ctx.R1);
            ctx.R1 = 12u;
            // Tests the signed halfword at offset 12. When it is 0 nothing is drawn, and the taken
            // branch only adds cycles before the shared exit.
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0xD100D100u);
            {
                 var a = ctx.R0;
                 var b = 0u;
                 var r = a - b;
                 ctx.N = (int)r < 0;
                 ctx.Z = r == 0;
                 ctx.C = a >= b;
                 ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = 30u;
                // The halfword at offset 30 gates the first record. When it is 0 that record is
                // skipped, but the offset-32 check still runs.
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0xD07AD07Au);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Same first-word update sequence as ShowDarkerArrow's, with R3 holding
                    // 0xFFFF0000, except nothing is OR-ed into bits 10–11. When the reads return
                    // the zeros just stored, the first word ends as 0.
                    Scheduler.Cycles += 29 + CPUTiming.ROMFetch(58, 27, 33, 11, 18);
                    ctx.R0 = _sp;
                    ctx.R0 = Halfword(ctx.R0, 0x40014001u);
                    ctx.R1 = 65279u;
                    ctx.R1 &= ctx.R0;
                    ctx.R3 = 4294901760u;
                    ctx.R0 = Word(_sp, 0x43084308u);
                    ctx.R0 &= ctx.R3;
                    ctx.R0 |= ctx.R1;
                    Memory.Write32(_sp, ctx.R0);
                    ctx.R1 = _sp;
                    ctx.R1 = Halfword(ctx.R1, 0x40024002u);
                    ctx.R2 = ctx.R3;
                    ctx.R2 &= ctx.R0;
                    ctx.R2 |= ctx.R1;
                    Memory.Write32(_sp, ctx.R2);
                    ctx.R0 = _sp;
                    ctx.R1 = Halfword(ctx.R0, 0x40084008u);
                    ctx.R0 = 65023u;
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R1);
                    ctx.R0 = _sp;
                    ctx.R0 = Halfword(ctx.R0, 0x400A400Au);
                    ctx.R2 = ctx.R3;
                    ctx.R2 &= ctx.R1;
                    ctx.R2 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R2);
                    ctx.R0 = _sp;
                    ctx.R1 = Halfword(ctx.R0, 0x1C201C20u);
                    ctx.R4 = 62463u;
                    ctx.R0 = ctx.R4;
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R1);
                    ctx.R0 = _sp;
                    ctx.R0 = Halfword(ctx.R0, 0x400A400Au);
                    ctx.R2 = ctx.R3;
                    ctx.R2 &= ctx.R1;
                    ctx.R2 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R2);
                    ctx.R0 = _sp;
                    ctx.R1 = Halfword(ctx.R0, 0x40084008u);
                    ctx.R0 = 61439u;
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R1);
                    ctx.R0 = _sp;
                    ctx.R0 = Halfword(ctx.R0, 0x400A400Au);
                    ctx.R2 = ctx.R3;
                    ctx.R2 &= ctx.R1;
                    ctx.R2 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R2);
                    ctx.R0 = _sp;
                    ctx.R1 = Halfword(ctx.R0, 0x40084008u);
                    ctx.R0 = 57343u;
                    ctx.R0 &= ctx.R1;
                    ctx.R1 = ctx.R3;
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R1);
                    ctx.R0 = _sp;
                    ctx.R0 = Halfword(ctx.R0, 0x400A400Au);
                    ctx.R2 = ctx.R3;
                    ctx.R2 &= ctx.R1;
                    ctx.R2 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R2);
                    ctx.R0 = _sp;
                    ctx.R1 = Halfword(ctx.R0, 0x40084008u);
                    ctx.R0 = 16383u;
                    ctx.R0 &= ctx.R1;
                    {
                         // Adding 0 only copies the 0xFFFF0000 mask into R1; V is recomputed and
                         // is always false.
                         var a = ctx.R3;
                         var b = 0u;
                         var s = a + b;
                         ctx.V = (int)(~(a ^ b) & (a ^ s)) < 0;
                         ctx.R1 = s;
                    }
                    ctx.R1 &= ctx.R2;
                    ctx.R1 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R1);
                    ctx.R0 = _sp;
                    ctx.R0 = Halfword(ctx.R0, 0x43034303u);
                    ctx.R3 &= ctx.R1;
                    ctx.R3 |= ctx.R0;
                    Memory.Write32(_sp, ctx.R3);
                    ctx.R3 = _sp;
                    // Same offset-4 formula as in ShowDarkerArrow, but with 1010 (0x3F2), so this
                    // halfword is always 0xF3F2.
                    ctx.R2 = 1010u;
                    ctx.R1 = Halfword(ctx.R3 + 4u, 0x02000200u);
                    ctx.R0 = 252u;
                    ctx.R0 <<= 8;
                    ctx.R0 &= ctx.R1;
                    ctx.R0 |= ctx.R2;
                    ctx.R0 &= ctx.R4;
                    ctx.R5 = 15u;
                    ctx.R1 = 240u;
                    ctx.R1 <<= 8;
                    ctx.R4 = 4095u;
                    ctx.R0 &= ctx.R4;
                    ctx.R0 |= ctx.R1;
                    Memory.Write16(ctx.R3 + 4u, (ushort)ctx.R0);
                    ctx.R0 = Halfword(ctx.R3 + 6u, 0x40014001u);
                    ctx.R1 = 65534u;
                    ctx.R1 &= ctx.R0;
                    ctx.R0 = 65533u;
                    ctx.R1 &= ctx.R0;
                    ctx.R2 = 12u;
                    // Offset 2 takes the structure's offset-12 halfword, nonzero on this path, cut
                    // to 9 bits.
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0x40104010u);
                    ctx.R2 = 511u;
                    ctx.R0 &= ctx.R2;
                    Memory.Write16(ctx.R3 + 2u, (ushort)ctx.R0);
                    ctx.R2 = 14u;
                    // Offset 6 gets the offset-14 halfword masked to 12 bits and shifted left by 4
                    // over the old low nibble; unlike ShowDarkerArrow, no 1 is added.
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0x01000100u);
                    ctx.R0 &= ctx.R4;
                    {
                         var r = ctx.R0 << 4;
                         ctx.C = (ctx.R0 & (1u << 28)) != 0;
                         ctx.R0 = r;
                    }
                    ctx.R1 &= ctx.R5;
                    ctx.R1 |= ctx.R0;
                    Memory.Write16(ctx.R3 + 6u, (ushort)ctx.R1);
                    // Same AddSprite arguments as in ShowDarkerArrow, with the same odd R14 value
                    // and resume rule.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 255u;
                    ctx.R2 = 0u;
                    {
                         var r = 0u;
                         ctx.N = (int)r < 0;
                         ctx.Z = r == 0u;
                         ctx.R3 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134296967u /* 0x8013587 */;
                    AddSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134296966u /* 0x8013586 */)) return;
                }
                // Reached whether the first record was skipped or drawn; the halfword at offset 32
                // gates the second record.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 32u;
                ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0xD04AD04Au);
                {
                     var a = ctx.R0;
                     var b = 0u;
                     var r = a - b;
                     ctx.N = (int)r < 0;
                     ctx.Z = r == 0;
                     ctx.C = a >= b;
                     ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The second record is drawn only when offset 32 differs from offset 30 plus
                    // one. With 4 at offset 30, a value of 5 at offset 32 skips it and 3 draws it.
                    ctx.R1 = ctx.R0;
                    ctx.R2 = 30u;
                    ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0x42814281u);
                    ctx.R0++;
                    {
                         var a = ctx.R1;
                         var b = ctx.R0;
                         var r = a - b;
                         ctx.N = (int)r < 0;
                         ctx.Z = r == 0;
                         ctx.C = a >= b;
                         ctx.V = (int)((a ^ b) & (a ^ r)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The record's first halfword is read once and then updated with 16-bit
                        // stores only, each written twice, so the upper halfword keeps what the
                        // first record left. The chained masks clear bits 8–15 in the same order
                        // as before, leaving old & 0x00FF.
                        Scheduler.Cycles += 16 + CPUTiming.ROMFetch(33, 20, 16, 15, 7);
                        ctx.R0 = ctx.R13;
                        ctx.R0 = Halfword(ctx.R0, 0x40014001u);
                        ctx.R1 = 65279u;
                        ctx.R1 &= ctx.R0;
                        ctx.R0 = ctx.R13;
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R0 = 65023u;
                        ctx.R0 &= ctx.R1;
                        ctx.R1 = ctx.R13;
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R4 = 62463u;
                        ctx.R0 &= ctx.R4;
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R1 = 61439u;
                        ctx.R1 &= ctx.R0;
                        ctx.R0 = ctx.R13;
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        Memory.Write16(ctx.R0, (ushort)ctx.R1);
                        ctx.R2 = 57343u;
                        ctx.R2 &= ctx.R1;
                        Memory.Write16(ctx.R0, (ushort)ctx.R2);
                        Memory.Write16(ctx.R0, (ushort)ctx.R2);
                        ctx.R0 = 16383u;
                        ctx.R0 &= ctx.R2;
                        ctx.R1 = ctx.R13;
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R3 = ctx.R13;
                        // Offset 4 uses 1011 (0x3F3), so it always ends as 0xF3F3; R4 still holds
                        // the 0xF3FF mask set during the clearing steps.
                        ctx.R2 = 1011u;
                        ctx.R1 = Halfword(ctx.R3 + 4u, 0x02000200u);
                        ctx.R0 = 252u;
                        ctx.R0 <<= 8;
                        ctx.R0 &= ctx.R1;
                        ctx.R0 |= ctx.R2;
                        ctx.R0 &= ctx.R4;
                        ctx.R5 = 15u;
                        ctx.R1 = 240u;
                        ctx.R1 <<= 8;
                        ctx.R4 = 4095u;
                        ctx.R0 &= ctx.R4;
                        ctx.R0 |= ctx.R1;
                        Memory.Write16(ctx.R3 + 4u, (ushort)ctx.R0);
                        ctx.R0 = Halfword(ctx.R3 + 6u, 0x40014001u);
                        ctx.R1 = 65534u;
                        ctx.R1 &= ctx.R0;
                        ctx.R0 = 65533u;
                        ctx.R1 &= ctx.R0;
                        ctx.R2 = 12u;
                        // Offset 2 is the offset-12 halfword plus 10, wrapped to 9 bits: 500 gives
                        // 510, while 505 gives 515 & 511 = 3.
                        ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0x4A144A14u);
                        {
                             var a = ctx.R0;
                             var b = 10u;
                             var s = a + b;
                             ctx.V = (int)(~(a ^ b) & (a ^ s)) < 0;
                             ctx.R0 = s;
                        }
                        ctx.R2 = 511u;
                        ctx.R0 &= ctx.R2;
                        Memory.Write16(ctx.R3 + 2u, (ushort)ctx.R0);
                        ctx.R2 = 14u;
                        // Offset 6 is built from offset 14 exactly as for the first record.
                        ctx.R0 = SignedHalfword(ctx.R6 + ctx.R2, 0x01000100u);
                        ctx.R0 &= ctx.R4;
                        {
                             var r = ctx.R0 << 4;
                             ctx.C = (ctx.R0 & (1u << 28)) != 0;
                             ctx.R0 = r;
                        }
                        ctx.R1 &= ctx.R5;
                        ctx.R1 |= ctx.R0;
                        Memory.Write16(ctx.R3 + 6u, (ushort)ctx.R1);
                        // Third AddSprite call site in this method, with the same arguments and
                        // resume rule.
                        ctx.R0 = ctx.R13;
                        ctx.R1 = 255u;
                        ctx.R2 = 0u;
                        {
                             var r = 0u;
                             ctx.N = (int)r < 0;
                             ctx.Z = r == 0u;
                             ctx.R3 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134297125u /* 0x8013625 */;
                        AddSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134297124u /* 0x8013624 */)) return;
                    }
                }
            }
            // Shared exit for every path: the record and the saved R4–R6 are released, and the
            // saved R14 is popped into R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = _sp = ctx.R13 + 8u;
            ctx.R4 = Memory.Read32(_sp, 0x47004700u);
            ctx.R5 = Memory.Read32(_sp + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(_sp + 8u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            ctx.R13 = _sp += 12u;
            ctx.R0 = Memory.Read32(_sp, 0xFEFFFEFFu);
            ctx.R13 = _sp + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Same exit check as ShowDarkerArrow's, over this method's range from 0x8013472 up to
            // 0x8013472 + 0x1EE.
            if ((ctx.R0 & ~1u) != _savedTargetHash) {
                if ((ctx.R0 & ~1u) - 134296690u /* 0x8013472 */ < 494u /* 0x1EE */) throw Recomp.JumpError("ShowLeftRightArrows", 134297130u /* 0x801362A */, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
