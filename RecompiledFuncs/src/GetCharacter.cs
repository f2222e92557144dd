/*
 * Maps character codes to 12-byte table entries and parses byte strings into character codes,
 * working on the shared register context ctx and emulated memory. Each method adds cycles to
 * Scheduler.Cycles for each block it runs, runs pending events once Cycles reaches NextEvent,
 * saves registers on the ctx.R13 stack, and ends by popping an address and comparing it with the
 * ctx.R14 value seen at entry. GetNextCharFromStr reads one character in one of three forms: '~'
 * with two hex digits decoded through HexDigitValue, a two-byte code, or a single byte. It stores
 * the code as a word and returns the advanced pointer in R0. GetCharacter takes a code in R0 and
 * returns in R0 the address of its entry, found by direct indexing for codes 0xF800..0xFFFE and by
 * binary search otherwise. The four nullsub methods only return.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Original name: GetCharacter
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void GetCharacter(RecompContext ctx)
        {
            // Finds the entry for the code in R0 and returns its address in R0, preserving R4 and
            // R5. func_end keeps the caller's return address with bit 0 cleared; when the address
            // popped at the end equals it, the method returns to its C# caller instead of jumping.
            uint func_end = ctx.R14 & ~1u;
            // The entry block's cycles are charged before any register or memory change, so due
            // events run against the caller's state.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 5, 4, 4, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 into a 12-byte frame; the exit pops 8 bytes and then 4, so
            // both sizes must stay in step. Three sequential stores earn the SequentialSaving
            // discount.
            uint var_sp = (ctx.R13 - 12);
            Memory.Write32(var_sp, ctx.R4);
            Memory.Write32(var_sp + 4, ctx.R5);
            Memory.Write32(var_sp + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_sp, 3);
            ctx.R13 = (ctx.R13 - 12);
            // R3 keeps the requested code for every later comparison, since R0 is reused as
            // scratch.
            ctx.R3 = ctx.R0;
            ctx.R1 = 0x2027490;
            // A word read at a fixed address, scaled by 4, indexes the word array at 0x2027490.
            // The selected word points to a header whose first word serves as the entry count and
            // whose second word, loaded into R5, is the entry array base.
            ctx.R0 = 0x20274AC;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R0 <<= 2;
            ctx.R0 += ctx.R1;
            ctx.R2 = Loads.Word(ctx.R0, 1208829965u);
            ctx.R5 = Loads.Word(ctx.R2 + 4, 404297753u);
            // 4294903808 is 0xFFFF0800, so R1 = R3 - 0xF800 in wrapping arithmetic, and codes
            // below 0xF800 wrap to large values.
            ctx.R0 = 4294903808;
            ctx.R1 = ctx.R3 + ctx.R0;
            ctx.R0 = 2046;
            // The unsigned compare with 2046 sends codes 0xF800..0xFFFE to direct indexing and
            // every other code to the binary search.
            ctx.Z = (ctx.R1 - ctx.R0) == 0;
            ctx.C = ctx.R1 >= ctx.R0;
            if (ctx.C == true && ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Direct path: index = (high byte - 248) * 224 + (low byte - 32), and the address
                // is R5 + 12 * index. Example: 0xF921 gives (249-248)*224 + (33-32) = 225, so R1 =
                // R5 + 2700. No key comparison is made on this path.
                Scheduler.Cycles += CPUTiming.ROMFetch(17, 0, 0, 0, 0);
                ctx.R2 = 255;
                ctx.R2 = (ctx.R2 & ctx.R3);
                ctx.R1 = 255;
                ctx.R1 <<= 8;
                ctx.R1 &= ctx.R3;
                ctx.R1 = (uint)((int)ctx.R1 >> 8);
                ctx.R2 -= 32;
                ctx.R1 -= 248;
                // (R1 << 3) - R1 is R1 * 7, and the shift by 5 multiplies that by 32, giving R1 *
                // 224.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 -= ctx.R1;
                ctx.R0 <<= 5;
                ctx.R0 += ctx.R2;
                // R0 * 3 shifted left by 2 is R0 * 12, the entry size.
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 2;
                ctx.R1 += ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252208;
            }
            // Binary search over entries ordered by the halfword key at offset 4: R4 is the low
            // index and R2 the high index, starting at 0 and count - 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R4 = 0;
            ctx.R0 = Loads.Word(ctx.R2, 1117012628u);
            ctx.R2 = ctx.R0 - 1;
            // The signed test R4 >= R2 skips the loop for a count of one or less. With a count of
            // 0, R2 is -1 and index 0 is still checked at the end.
            ctx.N = ((int)(ctx.R4 - ctx.R2) < 0);
            ctx.V = (((int)((ctx.R4 ^ ctx.R2) &
                          (ctx.R4 ^ (ctx.R4 - ctx.R2)))) < 0);
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252240;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding the sign bit before the arithmetic shift at label_134252186_1 makes the
                // halving round toward zero, like signed division by 2.
                ctx.R0 = ctx.R2 >> 31;
                ctx.R0 += ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252186_1;
            }

            // Loop head. The event check here lets events run during a long search. The key at mid
            // (R1) is loaded again and compared signed with R3: key >= code moves the high bound
            // to mid, otherwise low becomes mid + 1.
            label_134252154:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 2;
            ctx.R0 += ctx.R5;
            ctx.R0 = Loads.Halfword(ctx.R0 + 4, 3657554433u);
            ctx.N = ((int)(ctx.R0 - ctx.R3) < 0);
            ctx.V = (((int)((ctx.R0 ^ ctx.R3) &
                          (ctx.R0 ^ (ctx.R0 - ctx.R3)))) < 0);
            // N == V after the subtraction means key >= R3 as signed values.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252170;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = ctx.R1 + 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_134252184;

            label_134252170:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R2 = ctx.R1;

            label_134252184:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The search stops once low >= high, and the remaining candidate at R4 is checked at
            // label_134252240.
            ctx.N = ((int)(ctx.R4 - ctx.R2) < 0);
            ctx.V = (((int)((ctx.R4 ^ ctx.R2) &
                          (ctx.R4 ^ (ctx.R4 - ctx.R2)))) < 0);
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252240;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mid = (low + high) / 2. Example: low 3 and high 8 give 11 >> 1 = 5.
            ctx.R0 = ctx.R4 + ctx.R2;
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 += ctx.R1;

            label_134252186_1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = (uint)((int)ctx.R0 >> 1);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 2;
            ctx.R0 += ctx.R5;
            ctx.R0 = Loads.Halfword(ctx.R0 + 4, 3521696232u);
            // An exact match ends the search with R4 = mid. Otherwise control returns to the loop
            // head with R1 still holding mid.
            ctx.Z = ((ctx.R0 - ctx.R3) == 0);
            if (ctx.Z != true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252154;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R1;

            label_134252240:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R4 << 1;
            ctx.R0 += ctx.R4;
            ctx.R0 <<= 2;
            ctx.R1 = ctx.R5 + ctx.R0;
            ctx.R0 = Loads.Halfword(ctx.R1 + 4, 3489714176u);
            ctx.Z = ((ctx.R0 - ctx.R3) == 0);
            if (ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R1 = 134973092;
            }

            label_134252208:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = ctx.R1 + 0;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            ctx.C = (ctx.R0 < ctx.R1);
            ctx.V = (((int)(~(ctx.R1 ^ 0) &
                          (ctx.R0 ^ 0))) < 0);
            // Restores the caller's R4 and R5 from the entry frame.
            var_sp = ctx.R13;
            ctx.R4 = Memory.Read32(var_sp, 1191724808u);
            ctx.R5 = Memory.Read32(var_sp + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_sp, 2);
            ctx.R13 = var_sp + 8;
            var_sp = ctx.R13;
            // Pops the saved return address into R1, releasing the last 4 bytes of the frame.
            ctx.R1 = Memory.Read32(var_sp, 2258929316u);
            ctx.R13 = var_sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ctx.R1 % 2 == 1);
            // A popped address equal to func_end is a normal return. One inside the fixed range
            // checked below raises JumpError, and any other goes to Recomp.IndirectJump.
            if ((ctx.R1 & ~1u) != func_end)
            {
                if ((ctx.R1 & ~1u) >= 134251910u && (ctx.R1 & ~1u) < 134252080u)
                {
                    throw Recomp.JumpError("GetCharacter", 134252074u, ctx.R1);
                }
                else
                {
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Original name: HexDigitValue
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void HexDigitValue(RecompContext ctx)
        {
            // Turns the low byte of R0 into a hex digit value in R0: '0'..'9' give 0..9, 'a'..'f'
            // give 10..15, and any other byte, 'A'..'F' included, gives 1. Only R14 is saved, so
            // R1, R2 and R3 are clobbered.
            uint func_end = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint var_sp = ctx.R13;
            Memory.Write32(var_sp - 4, ctx.R14);
            ctx.R13 = var_sp - 4;
            // Shifting left and then right by 24 keeps only the low byte, so upper bits of R0
            // never affect the result.
            ctx.R0 <<= 24;
            ctx.R1 = ctx.R0 >> 24;
            ctx.R3 = ctx.R1;
            ctx.R2 = ctx.R1;
            // The subtraction is cut to 8 bits before the unsigned compare with 9, so bytes below
            // '0' wrap above 9 and fail. Only 48..57 pass. Example: ' ' (32) gives 240.
            ctx.R2 -= 48;
            ctx.R0 = ctx.R2 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.Z = (ctx.R0 - 9) == 0;
            ctx.C = ctx.R0 >= 9;
            if (ctx.C == true && ctx.Z == false)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The digit path returns byte - 48 with flags as an add of 0 leaves them.
                uint digit = ctx.R2;
                uint no_offset = 0;
                uint digit_value = digit + no_offset;
                ctx.N = ((int)digit_value < 0);
                ctx.Z = (digit_value == 0);
                ctx.C = (digit_value < digit);
                ctx.V = (((int)(~(digit ^ no_offset) &
                              (digit ^ digit_value))) < 0);
                ctx.R0 = digit_value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252236;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R1;
            // Same wrap test for lowercase letters: (byte - 97) & 0xFF <= 5 holds only for
            // 97..102, which go to label_134252222.
            ctx.R0 -= 97;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.Z = (ctx.R0 - 5) == 0;
            ctx.C = ctx.R0 >= 5;
            ctx.V = (((int)((ctx.R0 ^ 5) &
                          (ctx.R0 ^ (ctx.R0 - 5)))) < 0);
            if (ctx.C == false || ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252222;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Bytes that are neither digits nor lowercase a..f return 1.
            ctx.R0 = 1;
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = (ctx.R0 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_134252236;

            label_134252222:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Flags come from comparing the byte with 87. 4294967209 is -87 in wrapping
            // arithmetic, so R0 = byte - 87. Example: 'c' (99) gives 12.
            ctx.R0 = ctx.R3;
            ctx.N = ((int)(ctx.R0 - 87) < 0);
            ctx.Z = ((ctx.R0 - 87) == 0);
            ctx.C = (ctx.R0 >= 87u);
            ctx.V = (((int)((ctx.R0 ^ 87) &
                          (ctx.R0 ^ (ctx.R0 - 87)))) < 0);
            ctx.R0 = ctx.R0 + 4294967209;

            label_134252236:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var_sp = ctx.R13;
            ctx.R1 = Memory.Read32(var_sp, 3044062576u);
            ctx.R13 = var_sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ctx.R1 % 2 == 1);
            if ((ctx.R1 & ~1u) != func_end)
            {
                if ((ctx.R1 & ~1u) >= 134252082u && (ctx.R1 & ~1u) < 134252128u)
                {
                    throw Recomp.JumpError("HexDigitValue", 134252126u, ctx.R1);
                }
                else
                {
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Original name: GetNextCharFromStr
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void GetNextCharFromStr(RecompContext ctx)
        {
            // Reads one character from the byte string at R0, stores its code as a 32-bit word at
            // the address in R1, and returns in R0 the pointer just past what was read. R4, R5 and
            // R6 are kept with R14 in a 16-byte frame.
            uint func_end = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint var_sp = (ctx.R13 - 16);
            Memory.Write32(var_sp, ctx.R4);
            Memory.Write32(var_sp + 4, ctx.R5);
            Memory.Write32(var_sp + 8, ctx.R6);
            Memory.Write32(var_sp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_sp, 4);
            ctx.R13 = (ctx.R13 - 16);
            // R5 holds the string pointer and R6 the output address across the calls below. The
            // first byte picks the form, and 126 ('~') selects a hex escape.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R5, 3507802388u);
            ctx.Z = (ctx.R1 - 126) == 0;
            if (ctx.Z != true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Escape path: the pointer moves past '~', and each of the next two bytes is
                // decoded by HexDigitValue.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                var_sp = ctx.R5;
                uint skip_tilde = 1;
                uint hex_ptr = var_sp + skip_tilde;
                ctx.N = ((int)hex_ptr < 0);
                ctx.Z = (hex_ptr == 0);
                ctx.C = (hex_ptr < var_sp);
                ctx.V = (((int)(~(var_sp ^ skip_tilde) &
                              (var_sp ^ hex_ptr))) < 0);
                ctx.R5 = hex_ptr;
                ctx.R0 = Memory.Read8(ctx.R5, 4292804574u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the return point with bit 0 set. HexDigitValue masks it into its
                // func_end and pops the same value, so it returns here normally. If Recomp reports
                // unwinding and TryResumeAt rejects this point, the method exits at once.
                ctx.R14 = 134252149u;
                Funcs.HexDigitValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252148u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                var_sp = ctx.R0;
                uint no_offset = 0;
                uint high_digit = var_sp + no_offset;
                ctx.N = ((int)high_digit < 0);
                ctx.Z = (high_digit == 0);
                ctx.C = (high_digit < var_sp);
                ctx.V = (((int)(~(var_sp ^ no_offset) &
                              (var_sp ^ high_digit))) < 0);
                ctx.R4 = high_digit;
                ctx.R0 = Memory.Read8(ctx.R5 + 1, 4292542426u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134252157u;
                Funcs.HexDigitValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252156u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Combines the digits as high * 16 + low. Example: "~4F" gives 4 * 16 + 15 = 79.
                ctx.R4 <<= 4;
                ctx.R4 += ctx.R0;
                // Each hex byte is stepped over only if it is nonzero, so a string ending early
                // leaves R5 on its terminating 0. That 0 byte still went through HexDigitValue and
                // counted as 1.
                ctx.R0 = Memory.Read8(ctx.R5, 3489976324u);
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R5 = ctx.R5 + 1;
                    ctx.R0 = Memory.Read8(ctx.R5, 3489714176u);
                    ctx.Z = (ctx.R0 == 0);
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // Stores the escape value as a full word, and the current R5 becomes the returned
                // position.
                Memory.Write32(ctx.R6, ctx.R4);
                var_sp = ctx.R5;
                uint no_advance = 0;
                uint end_ptr = var_sp + no_advance;
                ctx.N = ((int)end_ptr < 0);
                ctx.Z = (end_ptr == 0);
                ctx.C = (end_ptr < var_sp);
                ctx.V = (((int)(~(var_sp ^ no_advance) &
                              (var_sp ^ end_ptr))) < 0);
                ctx.R0 = end_ptr;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_134252344;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // (byte - 129) <= 3 unsigned selects bytes 129..132 for the two-byte path. 135 is
            // tested separately, and every other byte takes the single-byte path.
            ctx.R0 = ctx.R1;
            ctx.R0 -= 129;
            ctx.Z = (ctx.R0 - 3) == 0;
            ctx.C = ctx.R0 >= 3;
            if (ctx.C == false || ctx.Z == true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ((ctx.R1 - 135) == 0);
                if (ctx.Z != true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_134252278;
                }
            }
            // Two-byte code: the first byte goes to bits 8..15 and the second to bits 0..7, with
            // no check that the second byte is nonzero. Example: bytes 0x82 0x41 store 0x8241, and
            // R0 advances by 2.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R5 + 1, 1124614920u);
            ctx.R1 <<= 8;
            ctx.R0 |= ctx.R1;
            Memory.Write32(ctx.R6, ctx.R0);
            var_sp = ctx.R5;
            uint pair_len = 2;
            uint after_pair = var_sp + pair_len;
            ctx.N = ((int)after_pair < 0);
            ctx.Z = (after_pair == 0);
            ctx.C = (after_pair < var_sp);
            ctx.V = (((int)(~(var_sp ^ pair_len) &
                          (var_sp ^ after_pair))) < 0);
            ctx.R0 = after_pair;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_134252344;

            label_134252278:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Memory.Write32(ctx.R6, ctx.R1);
            var_sp = ctx.R5;
            uint single_len = 1;
            uint after_single = var_sp + single_len;
            ctx.N = ((int)after_single < 0);
            ctx.Z = (after_single == 0);
            ctx.C = (after_single < var_sp);
            ctx.V = (((int)(~(var_sp ^ single_len) &
                          (var_sp ^ after_single))) < 0);
            ctx.R0 = after_single;

            label_134252344:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var_sp = ctx.R13;
            ctx.R4 = Memory.Read32(var_sp, 1191724808u);
            ctx.R5 = Memory.Read32(var_sp + 4, 1191724808u);
            ctx.R6 = Memory.Read32(var_sp + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_sp, 3);
            ctx.R13 = var_sp + 12;
            var_sp = ctx.R13;
            ctx.R1 = Memory.Read32(var_sp, 1198540656u);
            ctx.R13 = var_sp + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ctx.R1 % 2 == 1);
            if ((ctx.R1 & ~1u) != func_end)
            {
                if ((ctx.R1 & ~1u) >= 134252130u && (ctx.R1 & ~1u) < 134252216u)
                {
                    throw Recomp.JumpError("GetNextCharFromStr", 134252214u, ctx.R1);
                }
                else
                {
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Original name: nullsub_165
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void nullsub_165(RecompContext ctx)
        {
            // Does nothing but charge one fetch and run due events. The return address is R14
            // itself, so unless event handling changes ctx.R14, the masked compare matches
            // func_end and the method just returns.
            uint func_end = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint return_addr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_addr, return_addr % 2 == 1);
            if ((return_addr & ~1u) != func_end)
            {
                Recomp.IndirectJump(ctx, return_addr);
            }
        }
        /// <summary>
        /// Original name: nullsub_166
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void nullsub_166(RecompContext ctx)
        {
            // Same behaviour as nullsub_165: one fetch, due events, then return through R14.
            uint func_end = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint return_addr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_addr, return_addr % 2 == 1);
            if ((return_addr & ~1u) != func_end)
            {
                Recomp.IndirectJump(ctx, return_addr);
            }
        }
        /// <summary>
        /// Original name: nullsub_167
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void nullsub_167(RecompContext ctx)
        {
            // Same behaviour as nullsub_165: one fetch, due events, then return through R14.
            uint func_end = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint return_addr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_addr, return_addr % 2 == 1);
            if ((return_addr & ~1u) != func_end)
            {
                Recomp.IndirectJump(ctx, return_addr);
            }
        }
        /// <summary>
        /// Original name: nullsub_168
        /// </summary>
        /// <param name="ctx">A reference to the recompiler context.</param>
        public static void nullsub_168(RecompContext ctx)
        {
            // Same behaviour as nullsub_165: one fetch, due events, then return through R14.
            uint func_end = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint return_addr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_addr, return_addr % 2 == 1);
            if ((return_addr & ~1u) != func_end)
            {
                Recomp.IndirectJump(ctx, return_addr);
            }
        }
    }
}
