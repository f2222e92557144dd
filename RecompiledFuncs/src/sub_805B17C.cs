/*
 * These routines work on an emulated register context (ctx) and a stack in guest memory. Each one
 * adds cycle costs to Scheduler.Cycles and runs pending events once the count reaches
 * Scheduler.NextEvent. Each saves registers and the link value below R13, then calls other Funcs
 * routines with arguments in R0–R3. sub_805B17C also passes a fifth argument in a stack slot. At
 * the end each routine pops the saved link value and returns to its C# caller when it matches the
 * address captured on entry; otherwise it dispatches through Recomp.IndirectJump. sub_805B17C and
 * HandleColorChange choose between two call paths and return 0 or 1 in R0, while the three move
 * actions forward their arguments to one routine and always return 1.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Takes four arguments in R0–R3 and keeps them in R4, R5, R7 and R8 across its calls.
            /// It returns 1 in R0 when HandleDamagingMove returns nonzero, and 0 otherwise.
            /// </summary>
            public static void sub_805B17C(RecompContext ctx) {
                // Captured before any call overwrites R14, with bit 0 cleared so the comparison at
                // the end ignores that bit.
                uint returnAddress = ctx.R14 & ~1u;
                // The entry cost is added before the check, so the check counts it. HandleEvents
                // runs whenever the running total has reached NextEvent.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint var_r13_u32;
                var_r13_u32 = ctx.R13;
                // 0x14 bytes is five 4-byte words, holding R4, R5, R6, R7 and R14 in ascending
                // address order.
                uint frame = var_r13_u32 - 0x14;
                Write32(frame, ctx.R4);
                Write32(frame + 0x4, ctx.R5);
                Write32(frame + 0x8, ctx.R6);
                Write32(frame + 0xC, ctx.R7);
                Write32(frame + 0x10, ctx.R14);
                // The five stores count as one sequential burst, so CPUTiming returns a saving
                // that is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = var_r13_u32 - 0x14;
                // R8 and R9 are copied into R6 and R7 and pushed from there, because those two
                // were already saved. R8 ends up at the lower address and R9 above it, and the
                // epilogue restores them in that order.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint var_r13_u32_2;
                var_r13_u32_2 = ctx.R13;
                uint highFrame = var_r13_u32_2 - 0x8;
                Write32(highFrame, ctx.R6);
                Write32(highFrame + 0x4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highFrame, 2);
                ctx.R13 = var_r13_u32_2 - 0x8;
                ctx.R13 = ctx.R13 - 4;
                // The incoming arguments move into preserved registers (R0→R4, R1→R5, R2→R7,
                // R3→R8) so they survive every call below.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R7 = ctx.R2;
                ctx.R8 = ctx.R3;
                ctx.R0 = 0;
                ctx.R9 = ctx.R0;
                // Halfword at offset 2 of the record R7 points to. Its value picks the R6 value
                // passed later to SqueezedStatusTarget.
                ctx.R1 = Loads.Halfword(ctx.R7 + 0x2, 1115767425u);
                ctx.R0 = 291;
                {
                    uint _minuend = ctx.R1;
                    uint _subtrahend = ctx.R0;
                    // Only Z is computed. The signed cast does not change whether the two values
                    // are equal.
                    ctx.Z = (uint)((int)_minuend - (int)_subtrahend) == 0;
                }
                // Worked values of R6: halfword 69 gives 117, 125 gives 126, 291 gives 316 via the
                // else branch, and any other value gives 241.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = 117;
                    {
                        uint _minuend = ctx.R1;
                        uint _subtrahend = 69;
                        ctx.Z = (uint)((int)_minuend - (int)_subtrahend) == 0;
                    }
                    // On 69 the preloaded 117 is kept.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Any value other than 69 starts at 241 and is overwritten only when it is
                        // 125.
                        ctx.R6 = 241;
                        {
                            uint _minuend = ctx.R1;
                            uint _subtrahend = 125;
                            ctx.Z = (uint)((int)_minuend - (int)_subtrahend) == 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R6 = 126;
                        }
                    }
                } else {
                    // The 291 path first calls SendThawedMessage with R0 and R1 set to the first
                    // two original arguments.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    {
                        // Adding 0 copies R5 into R1 and sets flags. C and V always come out
                        // false, because the sum equals the first addend.
                        uint _addend1 = ctx.R5;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = (_sum == 0);
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the guest return point for the callee. The resume check below uses
                    // the same value with bit 0 clear.
                    ctx.R14 = 134590883u;
                    Funcs.SendThawedMessage(ctx);
                    // If the callee left the context unwinding and execution cannot resume here,
                    // the method returns at once and skips its epilogue, so nothing saved on the
                    // stack is restored.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590882u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = 158;
                    // 158 shifted left by one gives 316.
                    ctx.R6 = ctx.R6 << 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches join here to call HandleDamagingMove.
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                ctx.R3 = 128;
                // 128 shifted left by one puts 256 in R3 as the fourth argument.
                ctx.R3 = ctx.R3 << 1;
                ctx.R1 = ctx.R8;
                // The fourth original argument (R8) goes into the reserved slot at R13.
                // HandleDamagingMove thus receives R0=R4, R1=R5, R2=R7, R3=256 and a fifth value
                // on the stack.
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                {
                    uint _addend1 = ctx.R7;
                    uint _addend2 = 0;
                    uint _sum = _addend1 + _addend2;
                    ctx.N = (int)_sum < 0;
                    ctx.Z = (_sum == 0);
                    ctx.C = _sum < _addend1;
                    ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                    ctx.R2 = _sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134590925u;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590924u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares the returned R0 with 0. All four flags are set, but only Z decides
                    // the branch.
                    uint _minuend = ctx.R0;
                    uint _subtrahend = 0;
                    uint _difference = _minuend - _subtrahend;
                    ctx.N = (int)_difference < 0;
                    ctx.Z = (_difference == 0);
                    ctx.C = _minuend >= _subtrahend;
                    ctx.V = (int)((_minuend ^ _subtrahend) & (_minuend ^ _difference)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A nonzero result sets R9 to 1, so the method returns 1 whatever the two
                    // later calls return.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R0 = 1;
                    ctx.R9 = ctx.R0;
                    ctx.R0 = 135220744u;
                    ctx.R1 = 0;
                    // A signed halfword read from a fixed address, with R1 = 0 as the index,
                    // becomes the third argument to sub_805727C.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472456233u);
                    ctx.R0 = ctx.R4;
                    {
                        uint _addend1 = ctx.R5;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = (_sum == 0);
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134590947u;
                    Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590946u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte, so Z is set exactly when that
                    // byte is zero. For example, a result of 0x100 counts as zero and skips the
                    // next call.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _minuend = ctx.R0;
                        uint _subtrahend = 0;
                        uint _difference = _minuend - _subtrahend;
                        ctx.N = (int)_difference < 0;
                        ctx.Z = (_difference == 0);
                        ctx.C = _minuend >= _subtrahend;
                        ctx.V = (int)((_minuend ^ _subtrahend) & (_minuend ^ _difference)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R5;
                        {
                            // SqueezedStatusTarget receives R0=R4, R1=R5, R2 = the R6 value chosen
                            // from the halfword, and R3=0.
                            uint _addend1 = ctx.R6;
                            uint _addend2 = 0;
                            uint _sum = _addend1 + _addend2;
                            ctx.C = _sum < _addend1;
                            ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                            ctx.R2 = _sum;
                        }
                        {
                            // Loads 0 into R3 and sets only N and Z, leaving C and V from the add
                            // above.
                            uint _temp = 0;
                            ctx.N = (int)_temp < 0;
                            ctx.Z = (_temp == 0);
                            ctx.R3 = _temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134590965u;
                        Funcs.SqueezedStatusTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590964u)) {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The result is copied into R0 before R9 is restored from the stack.
                ctx.R0 = ctx.R9;
                // Releases the argument slot, so R13 points at the saved R8 and R9 pair.
                ctx.R13 = ctx.R13 + 4;
                uint var_r13_u32_4;
                var_r13_u32_4 = ctx.R13;
                // The saved R8 and R9 pass through R3 and R4. R4 is then reloaded with its own
                // saved value by the next pop.
                ctx.R3 = Read32(var_r13_u32_4, 1184974497u);
                ctx.R4 = Read32(var_r13_u32_4 + 0x4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_u32_4, 2);
                ctx.R13 = var_r13_u32_4 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint var_r13_u32_5;
                var_r13_u32_5 = ctx.R13;
                // Restores R4–R7 from the first frame pushed on entry.
                ctx.R4 = Read32(var_r13_u32_5, 1191724808u);
                ctx.R5 = Read32(var_r13_u32_5 + 0x4, 1191724808u);
                ctx.R6 = Read32(var_r13_u32_5 + 0x8, 1191724808u);
                ctx.R7 = Read32(var_r13_u32_5 + 0xC, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_u32_5, 4);
                ctx.R13 = var_r13_u32_5 + 16;
                uint var_r13_u32_6;
                var_r13_u32_6 = ctx.R13;
                // The saved link value is popped into R1, not R14, so R1 does not keep any value
                // across the return.
                ctx.R1 = Read32(var_r13_u32_6, 1309167112u);
                ctx.R13 = var_r13_u32_6 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry return address means a plain C# return.
                if ((target & ~1u) != returnAddress) {
                    // The unsigned subtraction wraps targets below the base to huge values, so one
                    // compare tests base ≤ target < base+138. A target in that window raises
                    // JumpError.
                    if ((target & ~1u) - 134590846u < 138u) {
                        throw Recomp.JumpError("sub_805B17C", 134590978u, target);
                    }
                    // Any other target is handed to Recomp.IndirectJump with the current context.
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Keeps R0 in R7 and R1 in R5. Returns 0 in R0 when the low byte of AbilityIsActive's
            /// result is nonzero, and 1 otherwise.
            /// </summary>
            public static void HandleColorChange(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 4, 4, 4, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint var_r13_u32;
                var_r13_u32 = ctx.R13;
                uint frame = var_r13_u32 - 0x14;
                Write32(frame, ctx.R4);
                Write32(frame + 0x4, ctx.R5);
                Write32(frame + 0x8, ctx.R6);
                Write32(frame + 0xC, ctx.R7);
                Write32(frame + 0x10, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = var_r13_u32 - 0x14;
                ctx.R7 = ctx.R0;
                ctx.R5 = ctx.R1;
                // R4 is a word read from offset 0x70 of the R5 record. The zero branch writes
                // bytes at R4+92, R4+93 and R4+246.
                ctx.R4 = Loads.Word(ctx.R5 + 0x70, 1209485335u);
                ctx.R1 = 135222812u;
                ctx.R0 = 33797144u;
                // Loads a word from a fixed address. The signed halfword 14862 bytes past it
                // becomes an offset added to the R1 base.
                ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                ctx.R2 = 14862;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 2013689862u);
                ctx.R0 = ctx.R0 + ctx.R1;
                // R6 is the byte at base plus that signed offset; an offset of -1, for example,
                // reads the byte just before the base.
                ctx.R6 = Read8(ctx.R0, 556081445u);
                {
                    uint _addend1 = ctx.R5;
                    uint _addend2 = 0;
                    uint _sum = _addend1 + _addend2;
                    ctx.C = _sum < _addend1;
                    ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                    // R0=R5 and R1=37 are the two arguments for AbilityIsActive.
                    ctx.R0 = _sum;
                }
                {
                    uint _temp = 37;
                    ctx.N = (int)_temp < 0;
                    ctx.Z = (_temp == 0);
                    ctx.R1 = _temp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134590707u;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590706u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // Zero-extends the low byte of the result: 0x1FF becomes 0xFF, and 0x100 becomes
                // 0.
                ctx.R1 = ctx.R0 >> 24;
                {
                    uint _minuend = ctx.R1;
                    uint _subtrahend = 0;
                    ctx.Z = (uint)((int)_minuend - (int)_subtrahend) == 0;
                }
                // A nonzero byte takes the message-only path and returns 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135268088u;
                    // R2 is a word loaded from a fixed address. The message call also receives
                    // R0=R7 and R1=R5.
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    {
                        uint _addend1 = ctx.R5;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = (_sum == 0);
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134590809u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590808u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint _temp = 0;
                        ctx.N = (int)_temp < 0;
                        ctx.Z = (_temp == 0);
                        // Return value 0 for this path.
                        ctx.R0 = _temp;
                    }
                } else {
                    // Reached only when the low byte is zero, so R1 is 0 throughout the byte
                    // writes below.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 4, 3, 1, 0);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 92;
                    // Stores the looked-up byte R6 at R4+92.
                    Write8(ctx.R0, (byte)ctx.R6);
                    ctx.R0 = ctx.R0 + 1;
                    // Stores R1, which is 0 on this path, at R4+93.
                    Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 246;
                    ctx.R0 = 1;
                    // Stores 1 at R4+246.
                    Write8(ctx.R1, (byte)ctx.R0);
                    // SubstitutePlaceholderStringTags receives a fixed address in R0, R1=R5 and
                    // R2=0.
                    ctx.R0 = 33742824u;
                    {
                        uint _addend1 = ctx.R5;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    {
                        uint _temp = 0;
                        ctx.N = (int)_temp < 0;
                        ctx.Z = (_temp == 0);
                        ctx.R2 = _temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134590743u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590742u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _addend1 = ctx.R6;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = (_sum == 0);
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        // R6, the byte read before the AbilityIsActive call, is the argument to
                        // GetUnformattedTypeString.
                        ctx.R0 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134590749u;
                    Funcs.GetUnformattedTypeString(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590748u)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    {
                        uint _addend1 = ctx.R0;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = (_sum == 0);
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        // The returned R0 becomes R1 for strcpy, and R0 is set to a fixed address.
                        ctx.R1 = _sum;
                    }
                    ctx.R0 = 33742424u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134590757u;
                    Funcs.strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590756u)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135260936u;
                    // A different fixed word is loaded into R2 for the second message call, again
                    // with R0=R7 and R1=R5.
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    {
                        uint _addend1 = ctx.R5;
                        uint _addend2 = 0;
                        uint _sum = _addend1 + _addend2;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = (_sum == 0);
                        ctx.C = _sum < _addend1;
                        ctx.V = (int)((_addend1 ^ _sum) & (_addend2 ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134590769u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590768u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _temp = 1;
                        ctx.N = (int)_temp < 0;
                        ctx.Z = (_temp == 0);
                        // Return value 1 for this path.
                        ctx.R0 = _temp;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Pops R4–R7, then pops the saved link value into R1.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint var_r13_u32_4;
                var_r13_u32_4 = ctx.R13;
                ctx.R4 = Read32(var_r13_u32_4, 1191724808u);
                ctx.R5 = Read32(var_r13_u32_4 + 0x4, 1191724808u);
                ctx.R6 = Read32(var_r13_u32_4 + 0x8, 1191724808u);
                ctx.R7 = Read32(var_r13_u32_4 + 0xC, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13_u32_4, 4);
                ctx.R13 = var_r13_u32_4 + 16;
                uint var_r13_u32_5;
                var_r13_u32_5 = ctx.R13;
                ctx.R1 = Read32(var_r13_u32_5, 116918008u);
                ctx.R13 = var_r13_u32_5 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    // Same window test as in sub_805B17C, here 146 bytes wide from its base.
                    if ((target & ~1u) - 134590674u < 146u) {
                        throw Recomp.JumpError("HandleColorChange", 134590814u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Pushes only R14. R0 and R1 pass through unchanged to BoostOffensiveStat, with R2 = a
            /// word loaded from a fixed address and R3 = 2. It returns 1 whatever the callee
            /// returns.
            /// </summary>
            public static void TailGlowMoveAction(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint var_r13_u32;
                var_r13_u32 = ctx.R13;
                Write32(var_r13_u32 - 0x4, ctx.R14);
                ctx.R13 = var_r13_u32 - 0x4;
                ctx.R2 = 135293520u;
                ctx.R2 = Loads.Word(ctx.R2, 4028362779u);
                {
                    uint _temp = 2;
                    ctx.N = (int)_temp < 0;
                    ctx.Z = (_temp == 0);
                    ctx.R3 = _temp;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134590833u;
                Funcs.BoostOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590832u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    // R0 is set to 1 after the call, so the callee's result is discarded.
                    uint _temp = 1;
                    ctx.N = (int)_temp < 0;
                    ctx.Z = (_temp == 0);
                    ctx.R0 = _temp;
                }
                uint var_r13_u32_2;
                var_r13_u32_2 = ctx.R13;
                // The popped link value goes into R1 and is checked against the entry return
                // address.
                ctx.R1 = Read32(var_r13_u32_2, 0u);
                ctx.R13 = var_r13_u32_2 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    // Targets inside the 22-byte window raise JumpError, and other mismatches go
                    // to IndirectJump.
                    if ((target & ~1u) - 134590822u < 22u) {
                        throw Recomp.JumpError("TailGlowMoveAction", 134590836u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// R0–R3 are forwarded unchanged to WrapTarget. Only R14 is saved, and R0 is set to 1
            /// on return.
            /// </summary>
            public static void WrapMoveAction(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint var_r13_u32;
                var_r13_u32 = ctx.R13;
                Write32(var_r13_u32 - 0x4, ctx.R14);
                ctx.R13 = var_r13_u32 - 0x4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134591003u;
                Funcs.WrapTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591002u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    // 1 in R0 regardless of what WrapTarget left there.
                    uint _temp = 1;
                    ctx.N = (int)_temp < 0;
                    ctx.Z = (_temp == 0);
                    ctx.R0 = _temp;
                }
                uint var_r13_u32_2;
                var_r13_u32_2 = ctx.R13;
                ctx.R1 = Read32(var_r13_u32_2, 3044062576u);
                ctx.R13 = var_r13_u32_2 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    // The rejected window here is 10 bytes wide.
                    if ((target & ~1u) - 134590998u < 10u) {
                        throw Recomp.JumpError("WrapMoveAction", 134591006u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// R0–R3 are forwarded unchanged to PerishSongTarget. Only R14 is saved, and R0 is set
            /// to 1 on return.
            /// </summary>
            public static void PerishSongMoveAction(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint var_r13_u32;
                var_r13_u32 = ctx.R13;
                Write32(var_r13_u32 - 0x4, ctx.R14);
                ctx.R13 = var_r13_u32 - 0x4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134590991u;
                Funcs.PerishSongTarget(ctx);
                // Leaves without popping R14 when unwinding cannot resume here.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134590990u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                {
                    // 1 in R0 regardless of what PerishSongTarget left there.
                    uint _temp = 1;
                    ctx.N = (int)_temp < 0;
                    ctx.Z = (_temp == 0);
                    ctx.R0 = _temp;
                }
                uint var_r13_u32_2;
                var_r13_u32_2 = ctx.R13;
                ctx.R1 = Read32(var_r13_u32_2, 3036722432u);
                ctx.R13 = var_r13_u32_2 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress) {
                    // The rejected window here is 10 bytes wide; targets outside it that still
                    // differ from the return address go to IndirectJump.
                    if ((target & ~1u) - 134590986u < 10u) {
                        throw Recomp.JumpError("PerishSongMoveAction", 134590994u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

        }
    }
}
