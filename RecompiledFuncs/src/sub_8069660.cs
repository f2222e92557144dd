/*
 * Three routines that run guest CPU code on a RecompContext, keeping the guest stack, registers
 * and flags in step with the emulated machine and charging Cycles as they go. Each one takes a
 * structure pointer in R0 and reads a byte at offset 70 of the block that the word at R0+112
 * points to. It calls a checker (sub_8070F80, CanAttackInDirection or sub_80705F0) and the low
 * byte of that result decides whether GetTile's record is inspected. GetTile gets coordinates
 * built from the structure's halfwords at +4 and +6 plus a signed pair taken from a
 * four-byte-per-entry table at a fixed address, indexed by that byte. Each routine leaves its
 * answer in R0, restores R4 and R5, then pops the saved return address and either returns to its
 * C# caller or dispatches an indirect jump.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Returns in R0 the word at offset 16 of the GetTile record when sub_8070F80's low
            /// result byte is nonzero, and 0 otherwise.
            /// </summary>
            public static void sub_8069660(RecompContext ctx)
            {
                // Entry return address with bit 0 cleared, compared at the end to tell a plain
                // return from a jump elsewhere.
                uint _r14 = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(3, 1, 3, 0, 2);
                // Scheduler events are serviced only here at entry; cycles added later in the body
                // are not checked again within this method.
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint _sp = ctx.R13;
                // Pushes R4, R5 and R14 as a descending block with R4 at the lowest address;
                // SequentialSaving subtracts cycles for the back-to-back stores.
                Write32(_sp - 12, ctx.R4); Write32(_sp - 8, ctx.R5); Write32(_sp - 4, ctx.R14); Cycles -= SequentialSaving(_sp - 12, 3);
                ctx.R13 = _sp - 12;
                // R4 holds the incoming pointer for the whole method, because R0 is overwritten by
                // each call.
                ctx.R4 = ctx.R0;
                ctx.R0 = Loads.Word((ctx.R4 + 112), 893793606);
                // R5 becomes the address of the index byte, reused after the call to index the
                // offset table.
                ctx.R5 = ctx.R0;
                ctx.R5 = ctx.R5 + 70;
                // R1 is the index byte, passed as the second argument to sub_8070F80.
                ctx.R1 = Read8(ctx.R5, 4027052039);
                {
                    // Adding 0 copies R4 into R0 as the first argument, setting N and Z from it
                    // and clearing C and V.
                    uint d = ctx.R4;
                    uint s = 0;
                    uint d_res = d + s;
                    ctx.N = ((int)(d_res) < 0);
                    ctx.Z = (d_res == 0);
                    ctx.C = d_res < d;
                    ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                    ctx.R0 = d_res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649459u;
                Funcs.sub_8070F80(ctx);
                // If the callee left the context unwinding and resuming inside this method fails,
                // return at once with the frame still on the guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134649458u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the callee's low result byte counts: for example 0x100 shifted left by 24
                // becomes 0 and takes the zero path.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint d = ctx.R0;
                    uint s = 0;
                    uint d_res = d - s;
                    ctx.Z = (d_res == 0);
                    ctx.C = d >= s;
                    ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                }
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 6 + ROMFetch(7, 1, 4, 2, 4);
                    ctx.R1 = 4;
                    // R0 starts as the signed halfword at R4+4; the table's first signed halfword
                    // is added to it below.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 2016049194);
                    ctx.R1 = 135218248u;
                    ctx.R2 = Read8(ctx.R5, 408033362);
                    // Table entries are four bytes, so index 3 addresses base+12; the signed
                    // halfwords at +0 and +2 of the entry are offsets added to R4+4 and R4+6.
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R2 = ctx.R2 + ctx.R1;
                    ctx.R3 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R3 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1590845138);
                    ctx.R3 = 2;
                    ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4158650335);
                    {
                        // R1 = signed halfword at R4+6 plus the entry's second halfword, the
                        // second GetTile argument.
                        uint d = ctx.R1;
                        uint s = ctx.R2;
                        uint d_res = d + s;
                        ctx.N = ((int)(d_res) < 0);
                        ctx.Z = (d_res == 0);
                        ctx.C = d_res < d;
                        ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                        ctx.R1 = d_res;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134649501u;
                    // GetTile takes the two summed values in R0 and R1; the word at offset 16 of
                    // the record it returns becomes this method's result.
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134649500u)) return;
                    Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R0 + 16, 3154295810);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Zero low byte: R0 = 0 with N cleared and Z set, while C and V keep the
                        // values the compare left.
                        uint d = 0;
                        ctx.N = ((int)(d) < 0);
                        ctx.Z = (d == 0);
                        ctx.R0 = d;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint _sp_47 = ctx.R13;
                // Restores R4 and R5 from the frame pushed at entry.
                ctx.R4 = Read32(_sp_47, 1191724808); ctx.R5 = Read32(_sp_47 + 4, 1191724808); Cycles -= SequentialSaving(_sp_47, 2); ctx.R13 = _sp_47 + 8;
                uint _sp_49 = ctx.R13;
                // The saved R14 is popped into R1, so R1 does not survive the return.
                ctx.R1 = Read32(_sp_49, 1145586760); ctx.R13 = _sp_49 + 4;
                uint _jt_target_47 = ctx.R1;
                Cycles += JumpCycles(_jt_target_47, (_jt_target_47 & 1) != 0);
                // A target equal to the entry return address is where the C# caller already
                // resumes, so the method just returns.
                if ((_jt_target_47 & ~1u) != _r14)
                {
                    // A target inside the range tested here raises JumpError; any other target
                    // goes to Recomp.IndirectJump.
                    if ((_jt_target_47 & ~1u) >= 134649442u && (_jt_target_47 & ~1u) < 134649512u) throw Recomp.JumpError("sub_8069660", 134649506u, _jt_target_47);
                    Recomp.IndirectJump(ctx, _jt_target_47);
                }
            }

            /// <summary>
            /// Same frame and first steps as sub_8069660 with CanAttackInDirection as the check. R0
            /// returns the word at offset 16 of the GetTile record only when that word is nonzero
            /// and the word it points to equals 1, and 0 otherwise.
            /// </summary>
            public static void sub_80696A8(RecompContext ctx)
            {
                uint _r14 = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(3, 1, 3, 0, 2);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint _sp = ctx.R13;
                Write32(_sp - 12, ctx.R4); Write32(_sp - 8, ctx.R5); Write32(_sp - 4, ctx.R14); Cycles -= SequentialSaving(_sp - 12, 3);
                ctx.R13 = _sp - 12;
                ctx.R4 = ctx.R0;
                ctx.R0 = Loads.Word((ctx.R4 + 112), 893793606);
                ctx.R5 = ctx.R0;
                ctx.R5 = ctx.R5 + 70;
                ctx.R1 = Read8(ctx.R5, 4027052039);
                {
                    uint d = ctx.R4;
                    uint s = 0;
                    uint d_res = d + s;
                    ctx.N = ((int)(d_res) < 0);
                    ctx.Z = (d_res == 0);
                    ctx.C = d_res < d;
                    ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                    ctx.R0 = d_res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649531u;
                Funcs.CanAttackInDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134649530u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The low result byte decides the path, as in sub_8069660.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint d = ctx.R0;
                    uint s = 0;
                    uint d_res = d - s;
                    ctx.Z = (d_res == 0);
                    ctx.C = d >= s;
                    ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                }
                // matched is set only on the path that leaves the pointer in R0; every other path
                // falls through to the shared zeroing below.
                bool matched = false;
                // A zero low byte skips the tile lookup and ends with R0 = 0.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 6 + ROMFetch(7, 1, 4, 2, 4);
                    ctx.R1 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 2016049194);
                    ctx.R1 = 135218248u;
                    ctx.R2 = Read8(ctx.R5, 408033362);
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R2 = ctx.R2 + ctx.R1;
                    ctx.R3 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R3 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1590845138);
                    ctx.R3 = 2;
                    ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4158650335);
                    {
                        uint d = ctx.R1;
                        uint s = ctx.R2;
                        uint d_res = d + s;
                        ctx.N = ((int)(d_res) < 0);
                        ctx.Z = (d_res == 0);
                        ctx.C = d_res < d;
                        ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                        ctx.R1 = d_res;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134649569u;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134649568u)) return;
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // R1 = word at offset 16 of the tile record; a value of 0 ends with a result
                    // of 0 and is never dereferenced.
                    ctx.R1 = Loads.Word(ctx.R0 + 16, 3490107398);
                    {
                        uint d = ctx.R1;
                        uint s = 0;
                        uint d_res = d - s;
                        ctx.Z = (d_res == 0);
                        ctx.C = d >= s;
                        ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                    }
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // Reads the first word of the object R1 points to; only 1 passes, so 0 or
                        // 2, for example, give a result of 0.
                        ctx.R0 = Loads.Word(ctx.R1, 3506688259);
                        {
                            uint d = ctx.R0;
                            uint s = 1;
                            uint d_res = d - s;
                            ctx.Z = (d_res == 0);
                            ctx.C = d >= s;
                            ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                        }
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                // Returns the pointer itself, moving R1 into R0 with flags set as
                                // for an add of 0.
                                uint d = ctx.R1;
                                uint s = 0;
                                uint d_res = d + s;
                                ctx.N = ((int)(d_res) < 0);
                                ctx.Z = (d_res == 0);
                                ctx.C = d_res < d;
                                ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                                ctx.R0 = d_res;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            matched = true;
                        }
                    }
                }
                if (!matched)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    {
                        // Shared failure result: R0 = 0 with N cleared and Z set.
                        uint d = 0;
                        ctx.N = ((int)(d) < 0);
                        ctx.Z = (d == 0);
                        ctx.R0 = d;
                    }
                }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint _sp_51 = ctx.R13;
                ctx.R4 = Read32(_sp_51, 1191724808); ctx.R5 = Read32(_sp_51 + 4, 1191724808); Cycles -= SequentialSaving(_sp_51, 2); ctx.R13 = _sp_51 + 8;
                uint _sp_53 = ctx.R13;
                ctx.R1 = Read32(_sp_53, 3039868208); ctx.R13 = _sp_53 + 4;
                uint _jt_target_51 = ctx.R1;
                Cycles += JumpCycles(_jt_target_51, (_jt_target_51 & 1) != 0);
                if ((_jt_target_51 & ~1u) != _r14)
                {
                    // A target inside this tested range raises JumpError; any other target goes
                    // through IndirectJump.
                    if ((_jt_target_51 & ~1u) >= 134649514u && (_jt_target_51 & ~1u) < 134649596u) throw Recomp.JumpError("sub_80696A8", 134649594u, _jt_target_51);
                    Recomp.IndirectJump(ctx, _jt_target_51);
                }
            }

            /// <summary>
            /// Builds a packed position in a stack slot, passes its halves to GetTile, then calls
            /// sub_80705F0 with R4 and the slot's address. It returns the offset-16 pointer under
            /// the same checks as sub_80696A8, but only when sub_80705F0's low result byte is zero.
            /// </summary>
            public static void sub_80696FC(RecompContext ctx)
            {
                uint _r14 = ctx.R14 & ~1u;
                Cycles += 12 + ROMFetch(14, 6, 10, 5, 7);
                if (Cycles >= NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint _sp = ctx.R13;
                Write32(_sp - 12, ctx.R4); Write32(_sp - 8, ctx.R5); Write32(_sp - 4, ctx.R14); Cycles -= SequentialSaving(_sp - 12, 3);
                ctx.R13 = _sp - 12;
                // Reserves one extra guest word below the saved registers for the packed position;
                // it is released before the registers are popped.
                ctx.R13 = ctx.R13 - 4;
                ctx.R4 = ctx.R0;
                ctx.R3 = Loads.Word((ctx.R4 + 112), 860238662);
                // R5 holds the table base here and is replaced by the GetTile result later.
                ctx.R5 = 135218248u;
                ctx.R3 = ctx.R3 + 70;
                ctx.R0 = Read8(ctx.R3, 423631168);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R5;
                // These halfword loads are unsigned; the shift pair cuts the sum to 16 bits, so
                // 0xFFFF + 2 = 0x10001 keeps 0x0001.
                ctx.R0 = Loads.Halfword(ctx.R0, 406853696);
                ctx.R1 = Loads.Halfword(ctx.R4 + 4, 67109888);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 4294901760u;
                // Keeps the upper half of the slot's current word and merges in the new low half;
                // the word is stored before the upper half is built.
                ctx.R2 = Loads.Word(ctx.R13, 1124221698);
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = Read8(ctx.R3, 423631168);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R5;
                // Second halfword of the same table entry, added to the structure's halfword at
                // +6.
                ctx.R0 = Loads.Halfword(ctx.R0 + 2, 406853696);
                ctx.R1 = Loads.Halfword(ctx.R4 + 6, 67109888);
                {
                    uint d = ctx.R0;
                    uint s = ctx.R1;
                    uint d_res = d + s;
                    // Only V is updated by this add; any bits above 16 are lost when the sum is
                    // shifted into the upper half.
                    ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                    ctx.R0 = d_res;
                }
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 65535u;
                // Keeps the low half written above and sets the upper half, so a low half of
                // 0x0001 and a sum of 0x0003 give 0x00030001.
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R2 = 0;
                // R0 = the low half, sign-extended from the slot.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4158650335);
                {
                    // Shifting right arithmetically by 16 sign-extends the upper half into R1, and
                    // C takes bit 15, the last bit shifted out.
                    uint d = (uint)((int)ctx.R1 >> 16);
                    ctx.N = ((int)(d) < 0);
                    ctx.Z = (d == 0);
                    ctx.C = (ctx.R1 & 0x8000) != 0;
                    ctx.R1 = d;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649669u;
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134649668u)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R5 keeps the GetTile result for the checks after sub_80705F0, since that call
                // overwrites R0.
                ctx.R5 = ctx.R0;
                {
                    uint d = ctx.R4;
                    uint s = 0;
                    uint d_res = d + s;
                    ctx.N = ((int)(d_res) < 0);
                    ctx.Z = (d_res == 0);
                    ctx.C = d_res < d;
                    ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                    ctx.R0 = d_res;
                }
                // R0 = R4 and R1 = address of the packed-position slot are the arguments to
                // sub_80705F0.
                ctx.R1 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649679u;
                Funcs.sub_80705F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134649678u)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint d = ctx.R0;
                    uint s = 0;
                    uint d_res = d - s;
                    ctx.Z = (d_res == 0);
                    ctx.C = d >= s;
                    ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                }
                bool matched = false;
                // Here a nonzero low byte leads straight to a result of 0, the reverse of the
                // other two methods.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Word at offset 16 of the GetTile record saved in R5; it is checked for 0
                    // before being dereferenced.
                    ctx.R1 = Loads.Word(ctx.R5 + 16, 3490369546);
                    {
                        uint d = ctx.R1;
                        uint s = 0;
                        uint d_res = d - s;
                        ctx.Z = (d_res == 0);
                        ctx.C = d >= s;
                        ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                    }
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // Only a first word equal to 1 lets the pointer be returned.
                        ctx.R0 = Loads.Word(ctx.R1, 3506950407);
                        {
                            uint d = ctx.R0;
                            uint s = 1;
                            uint d_res = d - s;
                            ctx.Z = (d_res == 0);
                            ctx.C = d >= s;
                            ctx.V = ((((d ^ s) & (d ^ d_res)) & 0x80000000) != 0);
                        }
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint d = ctx.R1;
                                uint s = 0;
                                uint d_res = d + s;
                                ctx.N = ((int)(d_res) < 0);
                                ctx.Z = (d_res == 0);
                                ctx.C = d_res < d;
                                ctx.V = ((((d ^ d_res) & (s ^ d_res)) & 0x80000000) != 0);
                                ctx.R0 = d_res;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            matched = true;
                        }
                    }
                }
                if (!matched)
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint d = 0;
                        ctx.N = ((int)(d) < 0);
                        ctx.Z = (d == 0);
                        ctx.R0 = d;
                    }
                }
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Releases the packed-position slot so that the pops below read the saved R4, R5
                // and return address.
                ctx.R13 = ctx.R13 + 4;
                uint _sp_55 = ctx.R13;
                ctx.R4 = Read32(_sp_55, 1191724808); ctx.R5 = Read32(_sp_55 + 4, 1191724808); Cycles -= SequentialSaving(_sp_55, 2); ctx.R13 = _sp_55 + 8;
                uint _sp_57 = ctx.R13;
                ctx.R1 = Read32(_sp_57, 0); ctx.R13 = _sp_57 + 4;
                uint _jt_target_55 = ctx.R1;
                Cycles += JumpCycles(_jt_target_55, (_jt_target_55 & 1) != 0);
                if ((_jt_target_55 & ~1u) != _r14)
                {
                    // A target inside this tested range raises JumpError; any other target goes
                    // through IndirectJump.
                    if ((_jt_target_55 & ~1u) >= 134649598u && (_jt_target_55 & ~1u) < 134649722u) throw Recomp.JumpError("sub_80696FC", 134649720u, _jt_target_55);
                    Recomp.IndirectJump(ctx, _jt_target_55);
                }
            }
        }
    }

}
