/*
 * Runs one guest routine on an emulated register context: it saves registers on the guest stack,
 * asks EntityIsValid about the incoming R1 and SafeguardIsActive about the R0/R1/R3 triple, and
 * continues only when the first returns nonzero and the second zero. It then reads a byte at
 * offset 176 of the structure whose address sits at offset 112 of the R1 structure, and uses it to
 * choose between calling sub_8076CB4, showing a message, or doing nothing. Next it either shows a
 * message because the byte is 7, or stores 7 together with a turn count and other fields. On the
 * continuing path it finishes with UpdateStatusIconFlags. Every guest call charges Cycles, sets
 * R14 and checks Recomp.IsUnwinding, and the epilogue restores registers before returning or
 * jumping through the popped address.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments arrive in R0–R3. R0 and R1 are kept in R7 and R5 across calls, R2 in R8 as a
        /// sign-extended halfword, and R3 in R4 as a byte. On exit R4–R8 and R13 are restored, and
        /// R0 holds the popped return address.
        /// </summary>
        public static void SqueezedStatusTarget(RecompContext ctx)
        {
            uint tmp;
            // The caller's return address with bit 0 cleared; the epilogue compares the popped
            // address against it to choose between a plain C# return and an indirect jump.
            uint func_addr = ctx.R14 & ~(uint)1;
            // Size of the body in halfwords; the epilogue doubles it to get the byte span starting
            // at 0x80768DE.
            const int func_size = 119;
            
            // The entry fetch cost is charged before any work, so pending scheduler events fire
            // here once Cycles has reached NextEvent.
            Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);

            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);

            // Pushes R4–R7 and R14 as a 20-byte block below R13, lowest register at the lowest
            // address; the epilogue reads the same offsets, so the two sides must stay paired.
            Write32(ctx.R13 - 20, ctx.R4);
            Write32(ctx.R13 - 20 + 4, ctx.R5);
            Write32(ctx.R13 - 20 + 8, ctx.R6);
            Write32(ctx.R13 - 20 + 12, ctx.R7);
            Write32(ctx.R13 - 20 + 16, ctx.R14);
            // Refunds the sequential-access saving for five consecutive words, so the block is
            // charged as one burst rather than five separate stores.
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20, 5);
            ctx.R13 = ctx.R13 - 20;

            // R8 is saved through R7 as a separate word below the block, so it sits at the top of
            // the stack and is the first value popped.
            ctx.R7 = ctx.R8;
            Write32(ctx.R13 - 4, ctx.R7);
            ctx.R13 = ctx.R13 - 4;
            // R7 and R5 survive the calls below, so every callee can be handed the incoming R0 and
            // R1 again.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;

            // Shifting left, then arithmetic right by 16 sign-extends the low halfword: 0x0001FFFF
            // becomes 0xFFFFFFFF (−1), and 5 stays 5. R8 keeps this value until it is written at
            // offset 180.
            ctx.R2 = ctx.R2 << 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            ctx.R8 = ctx.R2;
            // Logical shifts keep only the low byte with no sign extension, so 0x1FF becomes 0xFF;
            // R4 carries it as the third argument to SafeguardIsActive.
            ctx.R3 = ctx.R3 << 24;
            ctx.R4 = ctx.R3 >> 24;

            // Add
            {
                // Adding zero copies R5 into R0 and sets flags, with C and V always false;
                // EntityIsValid therefore receives the incoming R1 as its first argument.
                var op1 = ctx.R5;
                var op2 = 0x0u;
                {
                    var tmp32 = op1 + op2;
                    ctx.N = (int)tmp32 < 0;
                    ctx.Z = tmp32 == 0;
                    ctx.C = tmp32 < op1;
                    ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                    ctx.R0 = tmp32;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the address after the call with bit 0 set. If the runtime is unwinding and
            // TryResumeAt that address minus one fails, the method returns at once and skips the
            // rest of the body.
            ctx.R14 = 0x80768F7;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80768F6))
                return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting by 24 turns 0x100 into 0, which
            // takes the skip path just like a zero return.
            ctx.R0 = (uint)ctx.R0 << 24;

            // Cmp
            {
                var op1 = ctx.R0;
                var op2 = 0x0;
                var tmp2 = op1 - op2;
                ctx.N = ((int)(tmp2) < 0);
                ctx.Z = (tmp2 == 0);
                ctx.C = (op1 >= op2);
                ctx.V = ((int)((op1 ^ op2) & (op1 ^ tmp2)) < 0);
            }
            // A zero EntityIsValid result skips straight to the epilogue.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The argument list is rebuilt from the saved copies, because the call may have
                // changed R0–R2: R0 and R1 as they arrived, and R2 the low byte taken from R3.
                ctx.R0 = ctx.R7;
                ctx.R1 = ctx.R5;

                // Add
                {
                    var op1 = ctx.R4;
                    var op2 = 0x0u;
                    {
                        var tmp32 = op1 + op2;
                        ctx.N = (int)tmp32 < 0;
                        ctx.Z = tmp32 == 0;
                        ctx.C = tmp32 < op1;
                        ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                        ctx.R2 = tmp32;
                    }
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8076907;
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076906))
                    return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)ctx.R0 << 24;

                // Cmp
                {
                    var op1 = ctx.R0;
                    var op2 = 0x0;
                    var tmp2 = op1 - op2;
                    ctx.N = ((int)(tmp2) < 0);
                    ctx.Z = (tmp2 == 0);
                    ctx.C = (op1 >= op2);
                    ctx.V = ((int)((op1 ^ op2) & (op1 ^ tmp2)) < 0);
                }
                // A nonzero low byte from SafeguardIsActive also goes straight to the epilogue;
                // only zero continues.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                    // R6 keeps the word at offset 112 of the R1 structure for the rest of the
                    // body; the fields at 176, 180, 184, 185 and 0x9C are all relative to it.
                    ctx.R6 = Loads.Word(ctx.R5 + 112, 0x30B030B0);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 176;
                    ctx.R1 = Read8(ctx.R0, 0x6000600);
                    // Subtracting 3, keeping the low byte and comparing unsigned with 1 splits the
                    // byte in two. Values 3 and 4 give 0 or 1 and take the else branch; any other
                    // value wraps or stays above 1 (2 becomes 0xFF, 5 becomes 2) and takes this
                    // branch.
                    ctx.R0 = ctx.R1 - 3;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;

                    // Cmp
                    {
                        var op1 = ctx.R0;
                        var op2 = 0x1u;
                        var tmp2 = op1 - op2;
                        ctx.Z = (tmp2 == 0);
                        ctx.C = (op1 >= op2);
                    }
                    // This branch handles bytes other than 3 and 4, and it only does work when the
                    // byte equals 5; afterwards it joins the common path.
                    if (ctx.C && !ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1 << 24;
                        ctx.R0 = ctx.R0 >> 24;

                        // Cmp
                        {
                            var op1 = ctx.R0;
                            var op2 = 0x5u;
                            var tmp2 = op1 - op2;
                            ctx.Z = (tmp2 == 0);
                        }
                        if (!ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // For the value 5, SubstitutePlaceholderStringTags runs with
                            // R0=0x202DF98, R1 the incoming R1 and R2=0, before the message call.
                            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            ctx.R0 = 0x202DF98;

                            // Add
                            {
                                var op1 = ctx.R5;
                                var op2 = 0x0u;
                                {
                                    var tmp32 = op1 + op2;
                                    ctx.C = tmp32 < op1;
                                    ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                    ctx.R1 = tmp32;
                                }
                            }
                            // Mov
                            {
                                var tmp32 = 0x0u;
                                ctx.N = (int)tmp32 < 0;
                                ctx.Z = tmp32 == 0;
                                ctx.R2 = tmp32;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807693D;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807693C))
                                return;
                            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x80FA844;
                            // The message argument is the word read from 0x80FA844, not that
                            // address itself; R0 and R1 are reloaded from R7 and R5 because the
                            // previous call may have changed them.
                            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
                            ctx.R0 = ctx.R7;
                            ctx.R1 = ctx.R5;
                            // Add
                            {
                                var op1 = ctx.R1;
                                var op2 = 0x0u;
                                {
                                    var tmp32 = op1 + op2;
                                    ctx.N = (int)tmp32 < 0;
                                    ctx.Z = tmp32 == 0;
                                    ctx.C = tmp32 < op1;
                                    ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                    ctx.R1 = tmp32;
                                }
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8076949;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076948))
                                return;
                        }
                    }
                    else
                    {
                        // For bytes 3 and 4, the word at offset 0x9C of the R6 structure is passed
                        // to sub_8076CB4 in R0.
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R6;
                        // Add
                        {
                            var op1 = ctx.R0;
                            var op2 = 0x9Cu;
                            {
                                var tmp32 = op1 + op2;
                                ctx.N = (int)tmp32 < 0;
                                ctx.Z = tmp32 == 0;
                                ctx.C = tmp32 < op1;
                                ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                ctx.R0 = tmp32;
                            }
                        }
                        ctx.R0 = Loads.Word(ctx.R0, 0xF9C6F9C6);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076929;
                        Funcs.sub_8076CB4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076928))
                            return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // This common path is reached from both branches. It repeats the tag
                    // substitution, then re-reads offset 176 because R1 no longer holds that byte
                    // after the calls.
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 0x202DF98;

                    // Add
                    {
                        var op1 = ctx.R5;
                        var op2 = 0x0u;
                        {
                            var tmp32 = op1 + op2;
                            ctx.C = tmp32 < op1;
                            ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                            ctx.R1 = tmp32;
                        }
                    }
                    // Mov
                    {
                        var tmp32 = 0x0u;
                        ctx.N = (int)tmp32 < 0;
                        ctx.Z = tmp32 == 0;
                        ctx.R2 = tmp32;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8076953;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076952))
                        return;
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 + 176;
                    ctx.R0 = Read8(ctx.R1, 0xD027D027);

                    // Cmp
                    {
                        var op1 = ctx.R0;
                        var op2 = 0x7u;
                        var tmp2 = op1 - op2;
                        ctx.Z = (tmp2 == 0);
                    }
                    // When the byte is already 7, only the message whose pointer is read from
                    // 0x80FB64C is shown, and no fields are written.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FB64C;
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R5;
                        // Add
                        {
                            var op1 = ctx.R1;
                            var op2 = 0x0u;
                            {
                                var tmp32 = op1 + op2;
                                ctx.N = (int)tmp32 < 0;
                                ctx.Z = tmp32 == 0;
                                ctx.C = tmp32 < op1;
                                ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                ctx.R1 = tmp32;
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80769B9;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80769B8))
                            return;
                    }
                    else
                    {
                        // R1 still points at offset 176 from the re-read, so the 7 lands in that
                        // byte; R4 is cleared so that a zero byte can be written at offset 185
                        // later.
                        Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 1, 0);
                        ctx.R4 = 0x0;
                        ctx.R0 = 0x7;
                        Write8(ctx.R1, (byte)((byte)ctx.R0));
                        ctx.R1 = 0x80F4E58;
                        // Add
                        {
                            var op1 = ctx.R5;
                            var op2 = 0x0u;
                            {
                                var tmp32 = op1 + op2;
                                ctx.C = tmp32 < op1;
                                ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                ctx.R0 = tmp32;
                            }
                        }
                        // Mov
                        {
                            var tmp32 = 0x1u;
                            ctx.N = (int)tmp32 < 0;
                            ctx.Z = tmp32 == 0;
                            ctx.R2 = tmp32;
                        }
                        // CalculateStatusTurns is called with R0 the incoming R1, R1=0x80F4E58 and
                        // R2=1.
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807696D;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807696C))
                            return;
                        Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
                        // The returned count plus one is stored as a byte at offset 184, so a
                        // result of 3 stores 4, and 255 wraps to 0.
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R1 = ctx.R6;
                        ctx.R1 = ctx.R1 + 184;
                        Write8(ctx.R1, (byte)((byte)ctx.R0));
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 185;
                        Write8(ctx.R0, (byte)((byte)ctx.R4));
                        // 185 minus 5 gives offset 180, where the sign-extended halfword from R8
                        // is written as a full word (0xFFFF is stored as 0xFFFFFFFF).
                        ctx.R0 = ctx.R0 - 5;
                        ctx.R1 = ctx.R8;
                        Write32(ctx.R0, ctx.R1);
                        // Add
                        {
                            var op1 = ctx.R5;
                            var op2 = 0x0u;
                            {
                                var tmp32 = op1 + op2;
                                ctx.N = (int)tmp32 < 0;
                                ctx.Z = tmp32 == 0;
                                ctx.C = tmp32 < op1;
                                ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                ctx.R0 = tmp32;
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076987;
                        Funcs.nullsub_71(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076986))
                            return;
                        Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // Shows the message whose pointer is read from 0x80FB628, then calls
                        // sub_806CE94 with the incoming R1 and 8.
                        ctx.R0 = 0x80FB628;
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R5;
                        // Add
                        {
                            var op1 = ctx.R1;
                            var op2 = 0x0u;
                            {
                                var tmp32 = op1 + op2;
                                ctx.N = (int)tmp32 < 0;
                                ctx.Z = tmp32 == 0;
                                ctx.C = tmp32 < op1;
                                ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                ctx.R1 = tmp32;
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076993;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076992))
                            return;
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Add
                        {
                            var op1 = ctx.R5;
                            var op2 = 0x0u;
                            {
                                var tmp32 = op1 + op2;
                                ctx.C = tmp32 < op1;
                                ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                                ctx.R0 = tmp32;
                            }
                        }
                        // Mov
                        {
                            var tmp32 = 0x8u;
                            ctx.N = (int)tmp32 < 0;
                            ctx.Z = tmp32 == 0;
                            ctx.R1 = tmp32;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807699B;
                        Funcs.sub_806CE94(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807699A))
                            return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // UpdateStatusIconFlags receives the incoming R1 on every path that got past
                    // SafeguardIsActive, whichever branch was taken.
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;

                    // Add
                    {
                        var op1 = ctx.R0;
                        var op2 = 0x0u;
                        {
                            var tmp32 = op1 + op2;
                            ctx.N = (int)tmp32 < 0;
                            ctx.Z = tmp32 == 0;
                            ctx.C = tmp32 < op1;
                            ctx.V = (int)(((op1 ^ tmp32) & (op2 ^ tmp32)) & (1U << 31)) != 0;
                            ctx.R0 = tmp32;
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80769BF;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80769BE))
                        return;
                }
            }
            // The epilogue pops R8 first through R3, because it was pushed last, then R4–R7 from
            // the 20-byte block, then the saved R14 into R0.
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            ctx.R3 = Read32(ctx.R13 + 0, 0xBCF0BCF0);
            ctx.R13 = ctx.R13 + 4;
            ctx.R8 = ctx.R3;
            ctx.R4 = Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47004700);
            ctx.R6 = Read32(ctx.R13 + 8, 0x47004700);
            ctx.R7 = Read32(ctx.R13 + 12, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 4);
            ctx.R13 = ctx.R13 + 16;
            tmp = ctx.R13 + 0;
            ctx.R0 = Read32(tmp, 0xB64CB64C);
            ctx.R13 = ctx.R13 + 4;
            // If the popped address matches the entry return address, the method simply returns to
            // its C# caller.
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~(uint)1) != func_addr)
            {
                // Unsigned subtraction makes addresses below 0x80768DE wrap to large values, so
                // only targets inside the 238-byte body (119 × 2) raise JumpError. Any other
                // address goes through IndirectJump.
                if ((ctx.R0 & ~(uint)1) - 0x80768DE < func_size * 2)
                    throw Recomp.JumpError("SqueezedStatusTarget", 0x80769C6, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
