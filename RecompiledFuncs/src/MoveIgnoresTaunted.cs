/*
 * Runs a group of guest routines against a shared RecompContext: each method reads its arguments
 * from ctx registers and updates ctx registers, flags, stack and memory, with lookup results
 * returned in ctx.R0. Six lookup routines find a record at the word stored at 0x2038C68 plus a
 * 16-bit index times 36, and read one field of that 36-byte record. Every method first charges its
 * fetch cost to Scheduler.Cycles and lets Recomp.HandleEvents run once the count reaches
 * Scheduler.NextEvent. Two routines push registers, call other Funcs routines with ctx.R14 set to
 * a resume address, and check Recomp.IsUnwinding after each call. Every method ends by comparing
 * its jump target with the entry return address, then returns, throws Recomp.JumpError, or hands
 * off to Recomp.IndirectJump.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;

using LibRecomp;

using AGBModern;


namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Reads the halfword at ctx.R0 + 2 as a record index and returns in ctx.R0 the byte at
            /// offset 0x18 of that 36-byte record. On return, ctx.R1 still holds the index and
            /// ctx.R2 the table base.
            /// </summary>
            public static void MoveIgnoresTaunted(RecompContext ctx)
            {
                // Bit 0 of the link register only marks the instruction set, so it is cleared here
                // to let the final jump check compare plain addresses.
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                // Fetch cost is charged up front, and pending scheduler events run before any
                // guest register is changed, so an event handler sees the registers as they were
                // on entry.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                // ctx.R0 is a pointer argument; only the 16-bit field two bytes in is used as the
                // index.
                ctx.R1 = Loads.Halfword(ctx.R0 + 2, 0x68026802);
                ctx.R0 = 0x2038C68;
                // The word at 0x2038C68 is itself a pointer, the base of the record table.
                ctx.R2 = Loads.Word(ctx.R0, 0x18401840);
                // Index * 36 is built from shifts and one add: (i << 3) + i = 9i, then << 2 = 36i;
                // for i = 5 this gives 40 + 5 = 45, then 180 (0xB4).
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                uint R0_344 = ctx.R0;
                uint R2_345 = ctx.R2;
                // The add sets flags. C is the unsigned carry out, seen as the sum wrapping below
                // an operand. V is set when both operands share a sign that the sum lacks.
                uint R3_346 = R0_344 + R2_345;
                ctx.N = (int)R3_346 < 0;
                ctx.Z = R3_346 == 0u;
                ctx.C = R3_346 < R0_344;
                ctx.V = (int)((R0_344 ^ R3_346) & (R2_345 ^ R3_346)) < 0;
                ctx.R0 = R3_346;
                // Byte fields are zero-extended into ctx.R0, so the result is always 0 to 255.
                ctx.R0 = Memory.Read8(ctx.R0 + 0x18, 0x00000000);
                // The routine returns through the link register as it stood at entry; the jump
                // cost is charged from the target and its low bit.
                uint jump_target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                // A target equal to the entry return address is a normal return and just falls out
                // of the method.
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    // Unsigned subtraction makes this a single range test. A target in the 0x16
                    // addresses from 0x8092C56 gives 0 to 0x15 and throws; for example, 0x8092C60
                    // gives 0xA. A target below 0x8092C56 wraps to a huge value and is passed on.
                    if ((jump_target & 0xFFFFFFFE) - 0x8092C56 <= 0x15)
                    {
                        throw Recomp.JumpError("MoveIgnoresTaunted", 0x8092C56 + 0xE, jump_target);
                    }
                    // Any other target is handed to Recomp.IndirectJump with the current context,
                    // so execution continues at that guest address.
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Same steps as MoveIgnoresTaunted, but returns the byte at offset 0x19 of the record;
            /// sub_8092D54 uses this result as an index into a table of 4-byte entries.
            /// </summary>
            public static void GetMoveRangeID(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                // As above, the index comes from the halfword two bytes into the structure ctx.R0
                // points to, not from ctx.R0 itself.
                ctx.R1 = Loads.Halfword(ctx.R0 + 2, 0x68026802);
                ctx.R0 = 0x2038C68;
                ctx.R2 = Loads.Word(ctx.R0, 0x18401840);
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                uint R0_69 = ctx.R0;
                uint R2_70 = ctx.R2;
                uint R3_71 = R0_69 + R2_70;
                ctx.N = (int)R3_71 < 0;
                ctx.Z = R3_71 == 0u;
                ctx.C = R3_71 < R0_69;
                ctx.V = (int)((R0_69 ^ R3_71) & (R2_70 ^ R3_71)) < 0;
                ctx.R0 = R3_71;
                // Offset 0x19 is the byte directly after the one MoveIgnoresTaunted reads.
                ctx.R0 = Memory.Read8(ctx.R0 + 0x19, 0x00000000);
                uint jump_target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    // The window here runs from 0x8092C6E through 0x8092C83; a target inside it
                    // throws instead of jumping.
                    if ((jump_target & 0xFFFFFFFE) - 0x8092C6E <= 0x15)
                    {
                        throw Recomp.JumpError("GetMoveRangeID", 0x8092C6E + 0xE, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Reserves an 8-byte stack buffer and has InitPokemonMove fill it from the 16-bit
            /// value in ctx.R1. It then passes the caller's ctx.R0 and that buffer to
            /// BufferMoveName. R4 is preserved across the whole routine.
            /// </summary>
            public static void sub_8092C84(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                // R4 and the link register are pushed as a pair at sp - 8, with R4 at the lower
                // address; the amount CPUTiming.SequentialSaving returns for the two-word store is
                // then subtracted.
                var A1_355 = ctx.R13;
                var new_addr_354 = A1_355 - 8;
                Memory.Write32(new_addr_354, ctx.R4);
                Memory.Write32(new_addr_354 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(new_addr_354, 2);
                // The stack pointer is lowered twice: 8 bytes for the saved pair and 8 more for
                // the local buffer. The buffer therefore occupies sp to sp + 7, and the saved R4
                // sits at sp + 8.
                ctx.R13 = A1_355 - 8;
                ctx.R13 = ctx.R13 - 8;
                // Adding zero copies ctx.R0 into R4 so it survives the calls below; an add of 0
                // can never overflow, so V ends false.
                uint R0_356 = ctx.R0;
                uint R1_357 = 0u;
                uint R4_358 = R0_356 + R1_357;
                ctx.V = (int)((R0_356 ^ R4_358) & (R1_357 ^ R4_358)) < 0;
                ctx.R4 = R4_358;
                // Shifting left then right by 16 keeps only the low 16 bits, so 0x00010123 becomes
                // 0x0123.
                ctx.R1 = ctx.R1 << 16;
                uint R1_359 = ctx.R1 >> 16;
                ctx.N = (int)R1_359 < 0;
                ctx.Z = R1_359 == 0u;
                // For the logical shift right, the carry is the last bit shifted out, read from
                // bit 15 of the left-shifted value.
                ctx.C = (ctx.R1 & 0x8000) != 0u;
                ctx.R1 = R1_359;
                // The buffer address is the first argument, so InitPokemonMove writes into this
                // routine's stack space.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is the next instruction with bit 0 set; the resume check
                // below uses the same address with bit 0 clear.
                ctx.R14 = 0x8092C95;
                Funcs.InitPokemonMove(ctx);
                // If the callee left the context unwinding, this method continues only when
                // Recomp.TryResumeAt accepts 0x8092C94; otherwise it returns at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092C94)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The value saved from the caller's ctx.R0 becomes the first argument again, the
                // filled buffer the second and zero the third.
                uint R4_360 = ctx.R4;
                uint R1_361 = 0u;
                uint R0_362 = R4_360 + R1_361;
                ctx.C = R0_362 < R4_360;
                ctx.V = (int)((R4_360 ^ R0_362) & (R1_361 ^ R0_362)) < 0;
                ctx.R0 = R0_362;
                ctx.R1 = ctx.R13;
                uint R2_363 = 0u;
                ctx.N = (int)R2_363 < 0;
                ctx.Z = R2_363 == 0u;
                ctx.R2 = R2_363;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8092C9F;
                Funcs.BufferMoveName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092C9E)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 8-byte buffer, then pops R4 and the saved return address one word
                // at a time; the return address lands in ctx.R0 as the jump target.
                ctx.R13 = ctx.R13 + 8;
                var CV5_364 = ctx.R13;
                var A32_365 = CV5_364;
                ctx.R4 = Memory.Read32(A32_365, 0x47004700);
                ctx.R13 = CV5_364 + 4;
                var CV5_366 = ctx.R13;
                var A32_367 = CV5_366;
                ctx.R0 = Memory.Read32(A32_367, 0x00000000);
                ctx.R13 = CV5_366 + 4;
                uint jump_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    // The window checked here is 0x8092C86 through 0x8092CA5.
                    if ((jump_target & 0xFFFFFFFE) - 0x8092C86 <= 0x1F)
                    {
                        throw Recomp.JumpError("sub_8092C84", 0x8092C86 + 0x1E, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Takes the index directly in ctx.R0 rather than through a pointer, and returns the
            /// 32-bit word at offset 0x20 of the 36-byte record.
            /// </summary>
            public static void GetMoveUseText(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                // Masks the argument to 16 bits, so only the low halfword of ctx.R0 selects the
                // record.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 0x2038C68;
                ctx.R2 = Loads.Word(ctx.R1, 0x18091809);
                // Same 36-byte stride as above, but computed in ctx.R1 so ctx.R0 keeps the index
                // until the load replaces it.
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                uint R1_68 = ctx.R1;
                uint R2_69 = ctx.R2;
                uint R3_70 = R1_68 + R2_69;
                ctx.N = (int)R3_70 < 0;
                ctx.Z = R3_70 == 0u;
                ctx.C = R3_70 < R1_68;
                ctx.V = (int)((R1_68 ^ R3_70) & (R2_69 ^ R3_70)) < 0;
                ctx.R1 = R3_70;
                // Offset 0x20 plus 4 bytes ends exactly at 36, so this word is the last field of
                // the record.
                ctx.R0 = Loads.Word(ctx.R1 + 0x20, 0x8C688C68);
                uint jump_target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    // Window 0x8092CAA through 0x8092CBF; a target there throws.
                    if ((jump_target & 0xFFFFFFFE) - 0x8092CAA <= 0x15)
                    {
                        throw Recomp.JumpError("GetMoveUseText", 0x8092CAA + 0x10, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Same as GetMoveUseText, except that it returns the byte at offset 0x14 of the
            /// record.
            /// </summary>
            public static void IsReflectedByMagicCoat(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 0x2038C68;
                ctx.R2 = Loads.Word(ctx.R1, 0x18091809);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                uint R1_92 = ctx.R1;
                uint R2_93 = ctx.R2;
                uint R3_94 = R1_92 + R2_93;
                ctx.N = (int)R3_94 < 0;
                ctx.Z = R3_94 == 0u;
                ctx.C = R3_94 < R1_92;
                ctx.V = (int)((R1_92 ^ R3_94) & (R2_93 ^ R3_94)) < 0;
                ctx.R1 = R3_94;
                // The byte is at 0x14; CanBeSnatched and FailsWhileMuzzled read the two bytes
                // after it, 0x15 and 0x16.
                ctx.R0 = Memory.Read8(ctx.R1 + 0x14, 0x8C688C68);
                uint jump_target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    if ((jump_target & 0xFFFFFFFE) - 0x8092CC2 <= 0x15)
                    {
                        throw Recomp.JumpError("IsReflectedByMagicCoat", 0x8092CC2 + 0x10, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Returns the byte at offset 0x15 of the record selected by the 16-bit index in
            /// ctx.R0.
            /// </summary>
            public static void CanBeSnatched(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 0x2038C68;
                ctx.R2 = Loads.Word(ctx.R1, 0x18091809);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                uint R1_110 = ctx.R1;
                uint R2_111 = ctx.R2;
                uint R3_112 = R1_110 + R2_111;
                ctx.N = (int)R3_112 < 0;
                ctx.Z = R3_112 == 0u;
                ctx.C = R3_112 < R1_110;
                ctx.V = (int)((R1_110 ^ R3_112) & (R2_111 ^ R3_112)) < 0;
                ctx.R1 = R3_112;
                ctx.R0 = Memory.Read8(ctx.R1 + 0x15, 0x8C688C68);
                uint jump_target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    if ((jump_target & 0xFFFFFFFE) - 0x8092CDA <= 0x15)
                    {
                        throw Recomp.JumpError("CanBeSnatched", 0x8092CDA + 0x10, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Returns the byte at offset 0x16 of the record selected by the 16-bit index in
            /// ctx.R0.
            /// </summary>
            public static void FailsWhileMuzzled(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 0x2038C68;
                ctx.R2 = Loads.Word(ctx.R1, 0x18091809);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 2;
                uint R1_128 = ctx.R1;
                uint R2_129 = ctx.R2;
                uint R3_130 = R1_128 + R2_129;
                ctx.N = (int)R3_130 < 0;
                ctx.Z = R3_130 == 0u;
                ctx.C = R3_130 < R1_128;
                ctx.V = (int)((R1_128 ^ R3_130) & (R2_129 ^ R3_130)) < 0;
                ctx.R1 = R3_130;
                ctx.R0 = Memory.Read8(ctx.R1 + 0x16, 0x8C688C68);
                uint jump_target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    if ((jump_target & 0xFFFFFFFE) - 0x8092CF2 <= 0x15)
                    {
                        throw Recomp.JumpError("FailsWhileMuzzled", 0x8092CF2 + 0x10, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Returns 1 in ctx.R0 when the halfword at ctx.R0 + 2 equals one of eleven fixed
            /// values, and 0 otherwise. It tests them in order and stops at the first match.
            /// </summary>
            public static void IsSoundMove(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                // Only the link register is pushed; the final return pops it into ctx.R1 rather
                // than reusing ctx.R14.
                ctx.R13 -= 4;
                Memory.Write32(ctx.R13, ctx.R14);
                // The pointer is kept in ctx.R2 because ctx.R0 is overwritten by some of the
                // comparison constants below.
                ctx.R2 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R2 + 2, 0xD01CD01C);
                uint R1_437 = ctx.R1;
                // Each comparison is a subtraction whose result is discarded: Z is set on
                // equality, C when the value is at least the constant, and V on signed overflow of
                // the difference.
                uint R3_438 = 217u;
                uint R12_439 = R1_437 - R3_438;
                ctx.Z = R12_439 == 0u;
                ctx.C = R1_437 >= R3_438;
                ctx.V = (int)((R1_437 ^ R3_438) & (R1_437 ^ R12_439)) < 0;
                // matched carries the outcome of the previous test, and once it is true every
                // later block is skipped. A taken match charges a different fetch cost than
                // falling through.
                bool matched = ctx.Z;
                if (matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // 284 is not a literal here; it is formed as 142 << 1 in ctx.R0, which is why
                    // ctx.R0 rather than ctx.R3 holds this constant.
                    ctx.R0 = 142u;
                    ctx.R0 = ctx.R0 << 1;
                    var R1_443 = ctx.R1;
                    var R0_444 = ctx.R0;
                    var R12_445 = R1_443 - R0_444;
                    ctx.Z = R12_445 == 0u;
                    ctx.C = R1_443 >= R0_444;
                    ctx.V = (int)((R1_443 ^ R0_444) & (R1_443 ^ R12_445)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_448 = ctx.R1;
                    var R3_449 = 83u;
                    var R12_450 = R1_448 - R3_449;
                    ctx.Z = R12_450 == 0u;
                    ctx.C = R1_448 >= R3_449;
                    ctx.V = (int)((R1_448 ^ R3_449) & (R1_448 ^ R12_450)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_452 = ctx.R1;
                    var R3_453 = 34u;
                    var R12_454 = R1_452 - R3_453;
                    ctx.Z = R12_454 == 0u;
                    ctx.C = R1_452 >= R3_453;
                    ctx.V = (int)((R1_452 ^ R3_453) & (R1_452 ^ R12_454)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_456 = ctx.R1;
                    var R3_457 = 84u;
                    var R12_458 = R1_456 - R3_457;
                    ctx.Z = R12_458 == 0u;
                    ctx.C = R1_456 >= R3_457;
                    ctx.V = (int)((R1_456 ^ R3_457) & (R1_456 ^ R12_458)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_460 = ctx.R1;
                    var R3_461 = 171u;
                    var R12_462 = R1_460 - R3_461;
                    ctx.Z = R12_462 == 0u;
                    ctx.C = R1_460 >= R3_461;
                    ctx.V = (int)((R1_460 ^ R3_461) & (R1_460 ^ R12_462)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // 293 is loaded into ctx.R0 whole, and this step carries a larger cycle charge
                    // than its neighbours.
                    ctx.R0 = 293u;
                    var R1_465 = ctx.R1;
                    var R0_466 = ctx.R0;
                    var R12_467 = R1_465 - R0_466;
                    ctx.Z = R12_467 == 0u;
                    ctx.C = R1_465 >= R0_466;
                    ctx.V = (int)((R1_465 ^ R0_466) & (R1_465 ^ R12_467)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_470 = ctx.R1;
                    var R3_471 = 27u;
                    var R12_472 = R1_470 - R3_471;
                    ctx.Z = R12_472 == 0u;
                    ctx.C = R1_470 >= R3_471;
                    ctx.V = (int)((R1_470 ^ R3_471) & (R1_470 ^ R12_472)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_474 = ctx.R1;
                    var R3_475 = 241u;
                    var R12_476 = R1_474 - R3_475;
                    ctx.Z = R12_476 == 0u;
                    ctx.C = R1_474 >= R3_475;
                    ctx.V = (int)((R1_474 ^ R3_475) & (R1_474 ^ R12_476)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R1_478 = ctx.R1;
                    var R3_479 = 25u;
                    var R12_480 = R1_478 - R3_479;
                    ctx.Z = R12_480 == 0u;
                    ctx.C = R1_478 >= R3_479;
                    ctx.V = (int)((R1_478 ^ R3_479) & (R1_478 ^ R12_480)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!matched)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The last test reloads the same halfword into ctx.R0 and compares that copy
                    // with 26 instead of using ctx.R1.
                    ctx.R0 = Loads.Halfword(ctx.R2 + 2, 0xD004D004);
                    var R1_482 = ctx.R0;
                    var R3_483 = 26u;
                    var R12_484 = R1_482 - R3_483;
                    ctx.Z = R12_484 == 0u;
                    ctx.C = R1_482 >= R3_483;
                    ctx.V = (int)((R1_482 ^ R3_483) & (R1_482 ^ R12_484)) < 0;
                    matched = ctx.Z;
                    if (matched)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // For example, a value of 84 fails against 217, 284, 83 and 34, matches on the
                // fifth test, skips the rest and returns 1. A value of 100 falls through all
                // eleven tests and returns 0.
                if (matched)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    var R12_346 = 1u;
                    ctx.N = (int)R12_346 < 0;
                    ctx.Z = R12_346 == 0u;
                    ctx.R0 = R12_346;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var R12_487 = 0u;
                    ctx.N = (int)R12_487 < 0;
                    ctx.Z = R12_487 == 0u;
                    ctx.R0 = R12_487;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the saved return address into ctx.R1, restoring ctx.R13 to its entry value.
                var CV3_347 = ctx.R13;
                var A32_348 = CV3_347;
                ctx.R1 = Memory.Read32(A32_348, 0x00000000);
                ctx.R13 = CV3_347 + 4;
                uint jump_target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    // Window 0x8092D0A through 0x8092D51.
                    if ((jump_target & 0xFFFFFFFE) - 0x8092D0A <= 0x47)
                    {
                        throw Recomp.JumpError("IsSoundMove", 0x8092D0A + 0x46, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
            /// <summary>
            /// Formats into the buffer at ctx.R0. The byte GetMoveRangeID returns for the pointer
            /// in ctx.R1 picks a word from the 4-byte table at 0x810CC0C. sprintfStatic is then
            /// called with the buffer, the address 0x810992C and that word.
            /// </summary>
            public static void sub_8092D54(RecompContext ctx)
            {
                uint return_address = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    { Recomp.HandleEvents(ctx); }
                }
                // Pushes R4, R5, R6 and the link register as one block of four words, the lowest
                // register at the lowest address.
                var A1_487 = ctx.R13;
                var new_addr_486 = A1_487 - 16;
                Memory.Write32(new_addr_486, ctx.R4);
                Memory.Write32(new_addr_486 + 4, ctx.R5);
                Memory.Write32(new_addr_486 + 8, ctx.R6);
                Memory.Write32(new_addr_486 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(new_addr_486, 4);
                ctx.R13 = A1_487 - 16;
                // The destination pointer moves to R6 so it survives GetMoveRangeID, which
                // overwrites ctx.R0 with its result.
                ctx.R6 = ctx.R0;
                // Adding zero copies the caller's ctx.R1 into ctx.R0 as GetMoveRangeID's pointer
                // argument and sets N and Z from it.
                uint R0_488 = ctx.R1;
                uint R1_489 = 0u;
                uint R0_490 = R0_488 + R1_489;
                ctx.N = (int)R0_490 < 0;
                ctx.Z = R0_490 == 0u;
                ctx.C = R0_490 < R0_488;
                ctx.V = (int)((R0_488 ^ R0_490) & (R1_489 ^ R0_490)) < 0;
                ctx.R0 = R0_490;
                // Both addresses sit in registers this routine saved and restores, so they stay in
                // place across the call.
                ctx.R5 = 0x810992C;
                ctx.R4 = 0x810CC0C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8092D63;
                Funcs.GetMoveRangeID(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092D62)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // The returned byte is scaled by 4 to index words: a result of 3 reads the word at
                // 0x810CC0C + 12 = 0x810CC18.
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
                // Arguments for sprintfStatic are ctx.R0 as destination, ctx.R1 as the address
                // from R5, and ctx.R2 as the word just loaded.
                ctx.R0 = ctx.R6;
                uint R5_491 = ctx.R5;
                uint R3_492 = 0u;
                uint R1_493 = R5_491 + R3_492;
                ctx.N = (int)R1_493 < 0;
                ctx.Z = R1_493 == 0u;
                ctx.C = R1_493 < R5_491;
                ctx.V = (int)((R5_491 ^ R1_493) & (R3_492 ^ R1_493)) < 0;
                ctx.R1 = R1_493;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8092D71;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8092D70)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 to R6 from the stack block, with the sequential discount for three
                // words. It then pops the saved return address into ctx.R0 and jumps there.
                var CV11_495 = ctx.R13;
                var A32_496 = CV11_495;
                ctx.R4 = Memory.Read32(A32_496, 0x47004700);
                ctx.R5 = Memory.Read32(A32_496 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(A32_496 + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(A32_496, 3);
                ctx.R13 = CV11_495 + 12;
                var CV11_501 = ctx.R13;
                var A32_502 = CV11_501;
                ctx.R0 = Memory.Read32(A32_502, 0x00000000);
                ctx.R13 = CV11_501 + 4;
                uint jump_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
                if ((jump_target & 0xFFFFFFFE) != return_address)
                {
                    // Window 0x8092D56 through 0x8092D7F; a target inside it throws.
                    if ((jump_target & 0xFFFFFFFE) - 0x8092D56 <= 0x29)
                    {
                        throw Recomp.JumpError("sub_8092D54", 0x8092D56 + 0x1E, jump_target);
                    }
                    Recomp.IndirectJump(ctx, jump_target);
                }
            }
        }
    }
}
