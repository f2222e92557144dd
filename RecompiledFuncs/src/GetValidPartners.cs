/*
 * Recompiled ARM routines that share one RecompContext register file, emulated Memory and a cycle
 * Scheduler. Each routine charges fetch cycles, services pending events once Cycles reaches
 * NextEvent, and ends by comparing its return target with the entry R14, so a normal return simply
 * falls out of the C# method. After each call, a Recomp that is unwinding and cannot resume at the
 * return point makes the caller return at once. GetValidPartners runs ten table entries through
 * GetPokemonType and appends to a halfword list each entry whose nonzero result bytes match
 * neither reference byte, returning the count in R0. sub_803D0D8 and sub_803D0E4 read and write
 * one shared byte, and sub_803D0F0 and sub_803D100 map a byte through fixed tables. sub_803D110
 * maps R2 source bytes through sub_803D0F0, feeds them to the bit-writer calls and copies the
 * packed buffer to R1, with LeaveSub803D110 as its shared exit.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 how many of the ten table entries were appended. R8 holds that count
        /// during the loop and is saved and restored around it, so the caller's R8 survives the
        /// call.
        /// </summary>
        public static void GetValidPartners(RecompContext ctx) {
            // Bit 0 of the link register is dropped so the final comparison matches the popped
            // target whatever its low bit is.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 4, 1, 2);
            // Pending scheduler events are serviced before the body runs once the cycle count has
            // reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Pushes R4-R7 and R14 as a 20-byte frame with the lowest register at the lowest
            // address, the same order the epilogue pops them in.
            uint frame = sp - 20u;
            Memory.Write32(frame +  0u, ctx.R4);
            Memory.Write32(frame +  4u, ctx.R5);
            Memory.Write32(frame +  8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Cycles is reduced by CPUTiming.SequentialSaving for the five consecutive words just
            // written at frame.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20u;
            // R8 is pushed through R7 as a separate word below the frame. The 8 bytes reserved
            // next hold the reference bytes at sp[0..1] and the current entry's bytes at sp[4..5].
            ctx.R7 = ctx.R8;
            sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R7);
            ctx.R13 = sp - 4u;
            ctx.R13 = ctx.R13 - 8u;
            // R8 starts at zero and counts appended entries. It also serves as the write index
            // into the output list.
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            // R4 keeps a fixed address whose word is a pointer. The signed halfword at that
            // pointer is the reference value passed to GetPokemonType.
            ctx.R4 = 33797124u;
            ctx.R0 = Loads.Word(ctx.R4, 1581276736u);
            // R1 = 0 selects the first of the two results. The N and Z updates mirror a
            // flag-setting move.
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4031836240u);
            ctx.R1 = 0;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the return address with bit 0 set, as a branch-with-link would leave
            // it.
            ctx.R14 = 134467659u; // bl GetPokemonType
            Funcs.GetPokemonType(ctx);
            // If an unwind is in progress and cannot resume at this return point, the method exits
            // immediately without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467658u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R1 = ctx.R13;
            // Only the low byte of the first result is kept, at sp[0].
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4, 1585471104u);
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4031836240u);
            // R1 = 1 selects the second result, which is stored at sp[1].
            ctx.R1 = 1;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467675u; // bl GetPokemonType
            Funcs.GetPokemonType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467674u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R1 = ctx.R13;
            Memory.Write8(ctx.R1 + 1u, (byte)ctx.R0);
            // R7 is the loop index. R6 points at the candidate's two result bytes at sp+4, and R5
            // points at the reference bytes at sp.
            ctx.R7 = 0;
            ctx.R6 = ctx.R13 + 4u;
            ctx.R5 = ctx.R13;
            // Runs for R7 = 0 through 9: the exit test after the increment is a signed
            // greater-than 9, so ten entries are examined.
            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Entry R7 is the signed halfword at table base + 2*R7; for example, R7 = 3 reads
                // base + 6. R4 keeps the entry across both GetPokemonType calls and the append.
                ctx.R0 = 135217764u;
                ctx.R1 = ctx.R7 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = 0;
                ctx.R4 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 553656576u);
                ctx.R0 = ctx.R4;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134467703u; // bl GetPokemonType
                Funcs.GetPokemonType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467702u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 1;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134467713u; // bl GetPokemonType
                Funcs.GetPokemonType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467712u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                ctx.R2 = ctx.R0;
                Memory.Write8(ctx.R6 + 1u, (byte)ctx.R2);
                // R1 is the candidate's first byte. A zero byte is never compared, so it cannot
                // match a zero reference byte.
                ctx.R1 = Memory.Read8(ctx.R6, 3490041861u);
                // Set when either nonzero candidate byte equals sp[0] or sp[1]. A set flag skips
                // the append.
                bool sharesType = false;
                ctx.Z = ctx.R1 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5, 3491090453u);
                    ctx.Z = ctx.R1 == ctx.R0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        sharesType = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R5 + 1u, 3490893842u);
                        ctx.Z = ctx.R1 == ctx.R0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            sharesType = true;
                        }
                    }
                }
                // Reached only when the first byte found no match. The second byte is recovered
                // from R2 by shifting left and then right by 24, keeping only its low 8 bits.
                if (!sharesType)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2 << 24;
                    ctx.R1 = ctx.R0 >> 24;
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R2 = Memory.Read8(ctx.R5, 3490435083u);
                        ctx.Z = ctx.R1 == ctx.R2;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            sharesType = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R5 + 1u, 3490238472u);
                            ctx.Z = ctx.R1 == ctx.R0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                sharesType = true;
                            }
                        }
                    }
                }
                // The list starts 2 bytes past the pointer stored at the fixed address, so entry k
                // lands at pointer + 2 + 2k. For example, with three entries already appended, the
                // new one is written at pointer + 8.
                if (!sharesType)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    ctx.R0 = 33797124u;
                    ctx.R0 = Loads.Word(ctx.R0, 5308497u);
                    ctx.R2 = ctx.R8;
                    ctx.R1 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + 2u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write16(ctx.R0, (ushort)ctx.R4);
                    ctx.R0 = 1;
                    // Only appended entries advance the count; skipped entries leave R8 unchanged.
                    ctx.R8 = ctx.R8 + ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R7 = ctx.R7 + 1u;
                // Signed flags for R7 - 9 are rebuilt so the exit condition reads as !Z && N == V,
                // which is signed R7 > 9.
                ctx.N = (int)(ctx.R7 - 9u) < 0; ctx.Z = ctx.R7 == 9u; ctx.C = ctx.R7 >= 9u;
                ctx.V = (int)((ctx.R7 ^ 9u) & (ctx.R7 ^ (ctx.R7 - 9u))) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The count becomes the return value before the 8 scratch bytes are released.
            ctx.R0 = ctx.R8;
            ctx.R13 = ctx.R13 + 8u;
            sp = ctx.R13;
            // The saved R8 is popped through R3 and restored, then R4-R7 are popped in the order
            // they were pushed.
            ctx.R3 = Memory.Read32(sp, 3169893616u);
            ctx.R13 = sp + 4u;
            ctx.R8 = ctx.R3;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp +  0u, 1191724808u);
            ctx.R5 = Memory.Read32(sp +  4u, 1191724808u);
            ctx.R6 = Memory.Read32(sp +  8u, 1191724808u);
            ctx.R7 = Memory.Read32(sp + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;
            sp = ctx.R13;
            // The pushed R14 is popped into R1 and becomes the jump target.
            ctx.R1 = Memory.Read32(sp, 3020207108u);
            ctx.R13 = sp + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address just returns to the C# caller. A target
            // inside the range tested next raises JumpError, and any other target is dispatched
            // through Recomp.IndirectJump.
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 134467634u < 166u)
                {
                    throw Recomp.JumpError("GetValidPartners", 134467790u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Loads the byte at a fixed address into R0 and returns. sub_803D0E4 writes the same
        /// address, so the pair act as getter and setter for one shared byte.
        /// </summary>
        public static void sub_803D0D8(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 33797128u;
            ctx.R0 = Memory.Read8(ctx.R0, 0u);
            // With no stack frame, the return target is R14 itself, checked the same way as in
            // GetValidPartners.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 134467802u < 10u)
                {
                    throw Recomp.JumpError("sub_803D0D8", 134467804u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Stores the low byte of R0 at the address read by sub_803D0D8. R0 keeps its full value on
        /// return.
        /// </summary>
        public static void sub_803D0E4(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R1 = 33797128u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 134467814u < 10u)
                {
                    throw Recomp.JumpError("sub_803D0E4", 134467816u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Maps the low byte of R0 through a byte table at a fixed base and returns the table byte
        /// in R0. For example, R0 = 0x1234 keeps 0x34 and reads base + 0x34.
        /// </summary>
        public static void sub_803D0F0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 135217904u;
            uint sum = ctx.R0 + ctx.R1;
            // The flags mirror an ARM add of the two registers; the lookup itself does not use
            // them.
            ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Memory.Read8(ctx.R0, 1123042032u);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 134467826u < 14u)
                {
                    throw Recomp.JumpError("sub_803D0F0", 134467834u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same lookup as sub_803D0F0 but against a different table base, again indexed 0 to 255.
        /// </summary>
        public static void sub_803D100(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 135217872u;
            uint sum = ctx.R0 + ctx.R1;
            ctx.N = (int)sum < 0; ctx.Z = sum == 0; ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Memory.Read8(ctx.R0, 1120944848u);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 134467842u < 14u)
                {
                    throw Recomp.JumpError("sub_803D100", 134467850u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Takes a source pointer in R0, a destination in R1 and a count in R2. Returns 0 in R0 if
        /// any mapped byte is 0xFF; otherwise it packs the mapped bytes, copies the packed buffer
        /// to the destination and returns 1.
        /// </summary>
        public static void sub_803D110(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            uint frame = sp - 20u;
            Memory.Write32(frame +  0u, ctx.R4);
            Memory.Write32(frame +  4u, ctx.R5);
            Memory.Write32(frame +  8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20u;
            // R8 and R9 are pushed through R6 and R7 below the first frame because they later hold
            // the packed length and the destination, and LeaveSub803D110 restores them.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            sp = ctx.R13;
            frame = sp - 8u;
            Memory.Write32(frame + 0u, ctx.R6);
            Memory.Write32(frame + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            // Reserves 108 bytes: the structure passed as R0 to the bit-writer calls at sp, the
            // mapped bytes from sp+16 and the packed buffer at sp+72.
            ctx.R13 = ctx.R13 - 108u;
            // R6 walks the source, R9 keeps the destination across the calls and R5 holds the
            // count.
            ctx.R6 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R5 = ctx.R2;
            // Clears sp+105 down to sp+72 one byte per pass. The loop ends after the write at
            // sp+72, when R0 drops below R2, so 34 bytes are zeroed.
            ctx.R7 = ctx.R13 + 72u;
            ctx.R2 = ctx.R7;
            ctx.R1 = 0;
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + 105u;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = ctx.R0 - 1u;
                ctx.N = (int)(ctx.R0 - ctx.R2) < 0;
                ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ (ctx.R0 - ctx.R2))) < 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 0;
            // A count of zero or less, by signed compare, skips the mapping loop entirely.
            ctx.N = (int)(ctx.R4 - ctx.R5) < 0; ctx.Z = ctx.R4 == ctx.R5; ctx.C = ctx.R4 >= ctx.R5;
            ctx.V = (int)((ctx.R4 ^ ctx.R5) & (ctx.R4 ^ (ctx.R4 - ctx.R5))) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Each source byte is read at R6 and mapped through sub_803D0F0.
                    ctx.R0 = Memory.Read8(ctx.R6, 4292476889u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134467903u; // bl sub_803D0F0
                    sub_803D0F0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467902u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R1 = ctx.R13 + 16u;
                    ctx.R1 = ctx.R1 + ctx.R4;
                    // The mapped byte is stored at sp+16+R4 before the 0xFF test, so it is kept
                    // even on the failing pass.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.R1 = 0xFF;
                    ctx.Z = ctx.R0 == ctx.R1; ctx.C = ctx.R0 >= ctx.R1;
                    ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0;
                    // A mapped value of 0xFF aborts the whole routine: R0 = 0 and the shared
                    // epilogue pops both frames and returns.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        LeaveSub803D110(ctx, returnAddress);
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 1u;
                    ctx.R4 = ctx.R4 + 1u;
                    ctx.N = (int)(ctx.R4 - ctx.R5) < 0; ctx.Z = ctx.R4 == ctx.R5; ctx.C = ctx.R4 >= ctx.R5;
                    ctx.V = (int)((ctx.R4 ^ ctx.R5) & (ctx.R4 ^ (ctx.R4 - ctx.R5))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R8 = (5*R5 + 5) / 8 as a signed division. For R5 = 3, the sum is 20 and R8 = 2.
            ctx.R0 = ctx.R5 << 2;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R2 = ctx.R0 + 5u;
            ctx.N = (int)ctx.R2 < 0; ctx.V = false;
            // The +7 bias is added only when the sum is negative, so the arithmetic shift below
            // rounds toward zero instead of down.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 7u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R2 = (uint)((int)ctx.R2 >> 3);
            ctx.R8 = ctx.R2;
            // InitBitWriter receives the structure at sp in R0 and the cleared buffer at sp+72 in
            // R1.
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R7;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467953u; // bl InitBitWriter
            Funcs.InitBitWriter(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467952u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 0;
            ctx.N = (int)(ctx.R4 - ctx.R5) < 0; ctx.Z = ctx.R4 == ctx.R5; ctx.C = ctx.R4 >= ctx.R5;
            ctx.V = (int)((ctx.R4 ^ ctx.R5) & (ctx.R4 ^ (ctx.R4 - ctx.R5))) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Each pass hands WriteBits the structure at sp, the address of mapped byte R4 and
                // R2 = 5.
                ctx.R6 = ctx.R13 + 16u;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    uint sum = ctx.R6 + ctx.R4;
                    ctx.C = sum < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ sum) & (ctx.R4 ^ sum)) < 0;
                    ctx.R1 = sum;
                    ctx.R0 = ctx.R13;
                    ctx.R2 = 5;
                    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134467971u; // bl WriteBits
                    Funcs.WriteBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467970u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    ctx.N = (int)(ctx.R4 - ctx.R5) < 0; ctx.Z = ctx.R4 == ctx.R5; ctx.C = ctx.R4 >= ctx.R5;
                    ctx.V = (int)((ctx.R4 ^ ctx.R5) & (ctx.R4 ^ (ctx.R4 - ctx.R5))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // FinishBitSerializer is called on the same structure once every mapped byte has been
            // passed to WriteBits.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467983u; // bl FinishBitSerializer
            Funcs.FinishBitSerializer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467982u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // MemoryCopy8 copies R8 bytes from the packed buffer at sp+72 to the destination kept
            // in R9.
            ctx.R0 = ctx.R9;
            ctx.R1 = ctx.R7;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
            ctx.R2 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134467993u; // bl MemoryCopy8
            Funcs.MemoryCopy8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134467992u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Success returns 1 through the same epilogue as the 0xFF exit.
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            LeaveSub803D110(ctx, returnAddress);
        }

        /// <summary>
        /// Shared exit for both outcomes of sub_803D110. It must run with R13 exactly as
        /// sub_803D110 left it, because it releases 108 bytes, pops R8 and R9 through R3 and R4,
        /// pops R4-R7 and then pops the return target. R0 passes through unchanged.
        /// </summary>
        private static void LeaveSub803D110(RecompContext ctx, uint returnAddress) {
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 108u;
            uint sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp + 0u, 1184974497u);
            ctx.R4 = Memory.Read32(sp + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp +  0u, 1191724808u);
            ctx.R5 = Memory.Read32(sp +  4u, 1191724808u);
            ctx.R6 = Memory.Read32(sp +  8u, 1191724808u);
            ctx.R7 = Memory.Read32(sp + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;
            sp = ctx.R13;
            ctx.R1 = Memory.Read32(sp, 3052451312u);
            ctx.R13 = sp + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Same return-target check as the other routines, with errors reported under the
            // sub_803D110 name.
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 134467858u < 150u)
                {
                    throw Recomp.JumpError("sub_803D110", 134468006u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
