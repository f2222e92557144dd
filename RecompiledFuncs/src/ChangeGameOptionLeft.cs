/*
 * Implements two option-changing routines and two stub routines that run on an emulated ARM
 * register set held in RecompContext, charging each step to Scheduler.Cycles. ChangeGameOptionLeft
 * and ChangeGameOptionRight both take an option index in R0 and ignore indices above 5. For a
 * valid index they load a handler address from a word table and switch on it. Four handlers flip a
 * byte between zero and one, and two step a byte through 0, 1 and 2, downward in Left and upward
 * in Right. Both routines push R14 on the emulated stack at entry and pop it as the return target
 * at the end. UnknownDungeonOption and UnknownOthersOption only set R0 to zero and return through
 * R14.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;


namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original 
    {
        /// <summary>
        /// Toggles or steps down the byte setting chosen by R0. The caller must supply a usable
        /// stack pointer in R13 with room for one word below it, and the return address in R14. R0
        /// holds the popped return address on exit, not a result.
        /// </summary>
        public static void ChangeGameOptionLeft(RecompContext ctx)
        {
            // Captured before anything else so the final return can be checked against it. Bit 0
            // is cleared because it only marks the instruction set, so the same address with or
            // without bit 0 counts as equal.
            uint expected_game_option_left_return_addr = ctx.R14 & ~1u;
            // The entry cost is charged first. Pending scheduler events are handled only here,
            // once per call, when the accumulated cycles have reached NextEvent. The rest of the
            // routine adds cycles without checking again.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R14 to the word just below the stack pointer. With R13 = 1000, the link value
            // goes to 996 and R13 becomes 996. The pop at the end reads it back and restores R13.
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // compare the option index with 5
            {
                uint a = ctx.R0;
                uint b = 5u;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // Carry set with zero clear is the unsigned higher-than test, so only R0 > 5 skips the
            // table. For R0 = 7, 7 - 5 = 2 with carry set, so it skips. R0 = 5 gives zero and is
            // handled. R0 = uint.MaxValue, a negative index, is huge unsigned and is skipped too.
            // Skipped indices change nothing and go straight to the return.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is four bytes, so the index is scaled by 4 and added to the
                // table base. Index 3 reads the word at 134634144 + 12 = 134634156, and indices 0
                // to 5 reach six entries.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134634144u;
                ctx.R0 = ctx.R0 + ctx.R1;
                // The loaded word is treated as a code address and matched below. Which handler
                // runs therefore depends on what the table holds, not directly on the index.
                ctx.R0 = Loads.Word(ctx.R0, 1520458400u);
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 is masked off before matching, so entries with or without the
                // instruction-set bit reach the same case. jumpTarget keeps the unmasked word for
                // the error report.
                switch (jumpTarget & ~1u)
                {
                    // Toggles the byte at offset 0 from 33747688. R1 starts at 0 and becomes 1
                    // only when the byte read is zero, so 0 becomes 1 and any nonzero value, such
                    // as 1 or 7, becomes 0.
                    case 134634168u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        // R1 is cleared before the read so that the nonzero path can leave it as
                        // the value to store.
                        ctx.R0 = Memory.Read8(ctx.R2, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        // Z comes from comparing the byte with zero. The two branches differ only
                        // in cycle cost and in whether R1 is replaced.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        // Only the low byte of R1 is stored, and here it is always 0 or 1.
                        Memory.Write8(ctx.R2, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Same toggle as the case above, applied to the byte at offset 1.
                    case 134634188u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 1, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2 + 1, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Same toggle, applied to the byte at offset 2.
                    case 134634208u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 2, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2 + 2, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Same toggle, applied to the byte at offset 3.
                    case 134634228u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 3, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2 + 3, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134634248u:
                    {
                        // Steps the byte at offset 4 downward through 2, 1, 0 and back to 2. A
                        // nonzero value is decremented, and zero wraps to 2. A value above 2, such
                        // as 5, just becomes 4, so it moves down toward the range over several
                        // calls.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = 33747688u;
                        // This case keeps the base address in R1 rather than R2, so R1 is not a
                        // 0/1 flag here.
                        ctx.R0 = Memory.Read8(ctx.R1 + 4, 3506819333u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        // Only Z decides the branch. This compare leaves N as it was.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = 1u;
                                uint result = a - b;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = a >= b;
                                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                                ctx.R0 = result;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            uint value = 2u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                        // The result is cut to a byte. A decremented nonzero byte is at most 254,
                        // and the wrap value is 2, so nothing is lost by the cast.
                        Memory.Write8(ctx.R1 + 4, (byte)(ctx.R0));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134634274u:
                    {
                        // Same downward cycle as the offset-4 case, for the byte at offset 8. No
                        // case in this routine touches offsets 5 to 7.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = 33747688u;
                        ctx.R0 = Memory.Read8(ctx.R1 + 8, 3506753796u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = 1u;
                                uint result = a - b;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = a >= b;
                                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                                ctx.R0 = result;
                            }
                        }
                        else
                        {
                            // Cycle charges are split around the assignment differently from the
                            // offset-4 case, but the stored value follows the same rule.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint value = 2u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        // Stores the low byte of R0 at offset 8: either 2, or the byte read minus
                        // one.
                        Memory.Write8(ctx.R1 + 8, (byte)(ctx.R0));
                        break;
                    }
                    default:
                        // Reached when the table word matches none of the six handler addresses.
                        // It throws instead of jumping, passing the routine name, an address and
                        // the unmasked word.
                        throw Recomp.SwitchError("ChangeGameOptionLeft", 134634138u, jumpTarget);
                }
            }
            // Pops the saved link value into R0 rather than R14 and releases the stack word,
            // returning R13 to its value at entry.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSp = ctx.R13;
            ctx.R0 = Memory.Read32(returnSp, 3036722432u);
            ctx.R13 = returnSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the popped address equals the R14 captured at entry, the C# method simply
            // returns to its caller, which is the normal path. Any other target goes through the
            // checks below.
            if ((target & ~1u) != expected_game_option_left_return_addr)
            {
                // Unsigned subtraction turns the range test into one comparison. A target of
                // 134634200 gives 74, which is below 174, so it throws. A target below 134634126
                // wraps to a value near uint.MaxValue and is not caught here.
                if ((target & ~1u) - 134634126u < 174u)
                {
                    throw Recomp.JumpError("ChangeGameOptionLeft", 134634298u, target);
                }
                // Any other mismatched target is handed to IndirectJump unmasked, bit 0 included.
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same structure as ChangeGameOptionLeft, with its own table base and handler addresses:
        /// the same index check, stack use, toggles and return check. The difference is that the
        /// two three-state settings step upward instead of downward.
        /// </summary>
        public static void ChangeGameOptionRight(RecompContext ctx)
        {
            uint expected_game_option_right_return_addr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // compare the option index with 5
            {
                uint a = ctx.R0;
                uint b = 5u;
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R0 << 2;
                // Table base for this routine. Index 5 reads the word at 134634320 + 20 =
                // 134634340.
                ctx.R1 = 134634320u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 1531992912u);
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (jumpTarget & ~1u)
                {
                    // The four toggle cases behave exactly as in ChangeGameOptionLeft, so both
                    // routines produce the same new value for these bytes.
                    case 134634344u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134634364u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 1, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2 + 1, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134634384u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 2, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2 + 2, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134634404u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 33747688u;
                        ctx.R1 = 0u;
                        ctx.R0 = Memory.Read8(ctx.R2 + 3, 3506491648u);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint result = a - b;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint value = 1u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R1 = value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        Memory.Write8(ctx.R2 + 3, (byte)(ctx.R1));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Steps the byte at offset 4 upward through 0, 1, 2 and back to 0. Exactly 2
                    // wraps to 0, and any other value is incremented.
                    case 134634424u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = 33747688u;
                        ctx.R0 = Memory.Read8(ctx.R1 + 4, 3506819333u);
                        {
                            // Only equality with 2 matters for the branch. The carry and overflow
                            // from this compare are not tested.
                            uint a = ctx.R0;
                            uint b = 2u;
                            uint result = a - b;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = 1u;
                                // A byte above 2 has no upper stop before the cast: 3 becomes 4,
                                // and 255 becomes 256, which the byte cast in Write8 stores as 0.
                                uint result = a + b;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < a;
                                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                                ctx.R0 = result;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                            // The wrap value stored when the byte was exactly 2.
                            uint value = 0u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                        Memory.Write8(ctx.R1 + 4, (byte)(ctx.R0));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Same upward cycle as the offset-4 case, for the byte at offset 8.
                    case 134634450u:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = 33747688u;
                        ctx.R0 = Memory.Read8(ctx.R1 + 8, 3506753796u);
                        {
                            uint a = ctx.R0;
                            uint b = 2u;
                            uint result = a - b;
                            ctx.Z = result == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = 1u;
                                uint result = a + b;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = result < a;
                                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                                ctx.R0 = result;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint value = 0u;
                            ctx.N = (int)value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8(ctx.R1 + 8, (byte)(ctx.R0));
                        break;
                    }
                    default:
                        // Same failure path as in ChangeGameOptionLeft, reporting this routine's
                        // name and address.
                        throw Recomp.SwitchError("ChangeGameOptionRight", 134634314u, jumpTarget);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSp = ctx.R13;
            // Same pop and stack release as the other routine, leaving the return address in R0.
            ctx.R0 = Memory.Read32(returnSp, 536879104u);
            ctx.R13 = returnSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != expected_game_option_right_return_addr)
            {
                // The guarded window starts at 134634302 and is 174 bytes wide, so mismatched
                // targets from 134634302 up to 134634475 throw instead of being dispatched.
                if ((target & ~1u) - 134634302u < 174u)
                {
                    throw Recomp.JumpError("ChangeGameOptionRight", 134634474u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear, without touching memory or the stack. Because
        /// nothing is pushed, the return target is R14 itself.
        /// </summary>
        public static void UnknownDungeonOption(RecompContext ctx)
        {
            uint expected_unknown_dungeon_option_return_addr = ctx.R14 & ~1u;
            // Charges the cost and services due events before setting R0, as the larger routines
            // do at entry.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint value = 0u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != expected_unknown_dungeon_option_return_addr)
            {
                // Only a two-byte window from 134634478 is guarded. Since bit 0 is masked off and
                // 134634478 is even, a mismatched target of 134634478 or 134634479 throws.
                if ((target & ~1u) - 134634478u < 2u)
                {
                    throw Recomp.JumpError("UnknownDungeonOption", 134634478u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same behaviour as UnknownDungeonOption, differing only in the name and the start of the
        /// guarded window used by its return check.
        /// </summary>
        public static void UnknownOthersOption(RecompContext ctx)
        {
            uint expected_unknown_others_option_return_addr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                uint value = 0u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != expected_unknown_others_option_return_addr)
            {
                // The window covers 134634482 and the next byte, so a mismatched return to
                // 134634482 or 134634483 raises JumpError; any other mismatch goes to
                // IndirectJump.
                if ((target & ~1u) - 134634482u < 2u)
                {
                    throw Recomp.JumpError("UnknownOthersOption", 134634482u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

    }
}
