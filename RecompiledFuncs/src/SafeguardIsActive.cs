/*
 * Three routines run here against a shared RecompContext register set, guest Memory and the global
 * Scheduler cycle counter, and each returns 0 or 1 in R0. Each one follows the same steps. It
 * charges cycles and services due events, then pushes callee-saved registers and the return
 * address onto the stack at R13. Next it branches on fields reached through a pointer stored at
 * offset 112 of a structure passed in R1 or R0. Finally it pops the saved values and returns.
 * Before each call to another routine R14 is set, and after the call Recomp.IsUnwinding is
 * checked, so the routine can abandon its remaining work.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        
        public static partial class Original {
            /// <summary>
            /// Returns 1 in R0 when the byte at offset 196 of the block pointed to by offset 112 of
            /// the R1 structure equals 2, and returns 0 otherwise. When the result is 1 and the low
            /// byte of R2 is nonzero, it also prepares and shows a message with the first two
            /// arguments.
            /// </summary>
            public static void SafeguardIsActive(RecompContext ctx) {
                restart: {
                    // Entry return address with bit 0 cleared; the epilogue compares the popped
                    // return address against it to choose between a plain C# return and an
                    // indirect jump.
                    uint _lr = ctx.R14 & ~1u;
                    // The prologue cost is added before the event check, so NextEvent is compared
                    // against a counter that already includes this entry.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Pushes R4, R5 and R14 at ascending addresses below R13. The epilogue reads
                    // R4 and R5 from sp and sp+4 and the return address from sp+8, so this layout
                    // and the pop offsets must stay in step.
                    uint _sp = ctx.R13;
                    _sp -= 12;
                    Memory.Write32(_sp, ctx.R4);
                    Memory.Write32(_sp + 4, ctx.R5);
                    Memory.Write32(_sp + 8, ctx.R14);
                    // The three-word store is charged first and then reduced by SequentialSaving
                    // for three words starting at _sp.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
                    ctx.R13 = _sp; // PUSH
                    // Both arguments move into callee-saved R5 and R4 so they survive the two
                    // calls below.
                    ctx.R5 = ctx.R0;
                    ctx.R4 = ctx.R1;
                    // The shift left and then right by 24 keeps only the low byte of the third
                    // argument. For example, 511 becomes 255 and 256 becomes 0, so a flag of 256
                    // counts as zero.
                    ctx.R2 = ctx.R2 << 24;
                    ctx.R2 = ctx.R2 >> 24;
                    // Follows the pointer at offset 112 of the R1 structure, then reads the byte
                    // at offset 196 of its target.
                    ctx.R0 = Loads.Word((ctx.R4 + 112), 2013296640);
                    ctx.R0 = (ctx.R0 + 196);
                    ctx.R0 = Memory.Read8((ctx.R0), 3507605777);
                    {
                        // Compares with 2; only Z decides the branch that follows.
                        uint _tmp1 = ctx.R0;
                        {
                            uint _tmp3 = 2;
                            uint _tmp2 = _tmp1 - _tmp3;
                            ctx.Z = _tmp2 == 0;
                            ctx.C = _tmp1 >= _tmp3;
                            ctx.V = (int)((_tmp1 ^ _tmp3) & (_tmp1 ^ _tmp2)) < 0;
                        }
                    };
                    // Byte equals 2: this path always ends by returning 1, and the message calls
                    // run only when the masked flag is nonzero.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _tmp5 = ctx.R2;
                {
                    uint _tmp7 = 0;
                    uint _tmp6 = _tmp5 - _tmp7;
                    ctx.Z = _tmp6 == 0;
                    ctx.C = _tmp5 >= _tmp7;
                    ctx.V = (int)((_tmp5 ^ _tmp7) & (_tmp5 ^ _tmp6)) < 0;
                }
            };
                        if (!ctx.Z) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                            // The first argument is a fixed constant and R2 is zero. R1 still
                            // holds the original second argument because nothing has written R1
                            // since entry.
                            ctx.R0 = 33742744;
                            {
                                uint _tmp9 = 0;
                                uint _tmp8 = _tmp9;
                                ctx.N = (int)(_tmp8) < 0;
                                ctx.Z = _tmp8 == 0;
                                ctx.R2 = _tmp9;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 is set one above the address later given to TryResumeAt, so the
                            // two values differ only in bit 0, which the epilogue masks off.
                            ctx.R14 = 134682377;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            // If an unwind is under way and TryResumeAt does not accept this call
                            // site, the method returns at once, without its epilogue, and leaves
                            // its pushed words on the guest stack.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682376)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            // Loads a word from a fixed address into R2, then passes the saved
                            // first argument in R0 and the saved second argument in R1.
                            ctx.R0 = 135250684;
                            ctx.R2 = Loads.Word(ctx.R0, 471931937);
                            ctx.R0 = ctx.R5;
                            {
                                uint _tmp11 = ctx.R4;
                                uint _tmp12 = 0;
                                uint _tmp10 = _tmp11 + _tmp12;
                                ctx.N = (int)(_tmp10) < 0;
                                ctx.Z = _tmp10 == 0;
                                ctx.C = _tmp10 < _tmp11;
                                ctx.V = (int)((_tmp11 ^ _tmp10) & (_tmp12 ^ _tmp10)) < 0;
                                ctx.R1 = _tmp10;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134682389;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682388)) {
                                return;
                            }
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Both outcomes of the flag test meet here and set the result to 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _tmp14 = 1;
                ctx.N = (int)(_tmp14) < 0;
                ctx.Z = _tmp14 == 0;
                ctx.R0 = _tmp14;
            };
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    } else {
                        // Byte is not 2: the result is 0 and no message is shown.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint _tmp15 = 0;
                ctx.N = (int)(_tmp15) < 0;
                ctx.Z = _tmp15 == 0;
                ctx.R0 = _tmp15;
            }                    }
                    {
                        // Restores R4 and R5, then pops the saved R14 into R1, so R1 no longer
                        // holds its entry value after return.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                        _sp = ctx.R13;
                        ctx.R4 = Memory.Read32(_sp, 1191724808);
                        ctx.R5 = Memory.Read32(_sp + 4, 1191724808);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                        ctx.R13 = _sp + 8; // POP
                        _sp = ctx.R13;
                        ctx.R1 = Memory.Read32(_sp, 3044062576);
                        ctx.R13 = _sp + 4; // POP
                        uint _tmp16 = ctx.R1;
                        // The jump cost depends on bit 0 of the popped target.
                        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp16, (_tmp16 & 1u) != 0);
                        // A target matching the entry return address is a plain C# return.
                        // Otherwise, a single unsigned subtraction tests whether the target lies
                        // in this routine's own span, because values below the lower bound wrap to
                        // huge numbers. The span is 134682406 - 134682346 + 2 = 62, and such a
                        // target throws JumpError; any other target goes through IndirectJump.
                        if ((_tmp16 & ~1u) != _lr) {
                            if ((_tmp16 & ~1u) - (134682346u) < (134682406u - 134682346u + 2)) {
                                throw Recomp.JumpError(nameof(SafeguardIsActive), 134682406u, _tmp16);
                            }
                            Recomp.IndirectJump(ctx, _tmp16);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns 1 in R0 when the byte at offset 196 of the block pointed to by offset 112 of
            /// the R1 structure equals 14, or when AbilityIsActive gives a nonzero low byte for R1
            /// with 15 or with 24; otherwise it returns 0. On a 1 result a message is shown only
            /// when the low byte of R2 is nonzero. The byte-14 case and the ability case read their
            /// message word from different addresses.
            /// </summary>
            public static void IsProtectedFromStatDrops(RecompContext ctx) {
                restart: {
                    uint _lr = ctx.R14 & ~1u;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Pushes four words: R4, R5, R6 and R14. The epilogue restores three registers
                    // and then reads the return address at sp+12.
                    uint _sp = ctx.R13;
                    _sp -= 16;
                    Memory.Write32(_sp, ctx.R4);
                    Memory.Write32(_sp + 4, ctx.R5);
                    Memory.Write32(_sp + 8, ctx.R6);
                    Memory.Write32(_sp + 12, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                    ctx.R13 = _sp; // PUSH
                    // R6, R4 and R5 keep the first argument, the second argument and the masked
                    // third argument across every call below.
                    ctx.R6 = ctx.R0;
                    ctx.R4 = ctx.R1;
                    // Keeps the low byte of the flag; 300 becomes 44, and 256 becomes 0, which is
                    // treated as no message.
                    ctx.R2 = ctx.R2 << 24;
                    ctx.R2 = ctx.R2 >> 24;
                    ctx.R5 = ctx.R2;
                    ctx.R0 = Loads.Word((ctx.R4 + 112), 2013296640);
                    ctx.R0 = (ctx.R0 + 196);
                    ctx.R0 = Memory.Read8((ctx.R0), 3507278092);
                    {
                        // Compares with 14; only Z is consulted.
                        uint _tmp2 = ctx.R0;
                        uint _tmp1 = _tmp2 - 14;
                        ctx.Z = _tmp1 == 0;
                    };
                    // Byte equals 14: a zero flag jumps to L1 and returns 1 silently; otherwise it
                    // substitutes tags and joins the shared display step at L0.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // Tests R2, which still equals the masked flag copied into R5.
                            uint _tmp4 = ctx.R2;
                            {
                                uint _tmp6 = 0;
                                uint _tmp5 = _tmp4 - _tmp6;
                                ctx.Z = _tmp5 == 0;
                                ctx.C = _tmp4 >= _tmp6;
                                ctx.V = (int)((_tmp4 ^ _tmp6) & (_tmp4 ^ _tmp5)) < 0;
                            }
                        };
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        ctx.R0 = 33742744;
                        {
                            uint _tmp8 = 0;
                            uint _tmp7 = _tmp8;
                            ctx.N = (int)(_tmp7) < 0;
                            ctx.Z = _tmp7 == 0;
                            ctx.R2 = _tmp8;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134682443;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682442)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        // Word address read at L0 for the byte-14 case; the ability case sets its
                        // own address before reaching L0.
                        ctx.R0 = 135250716;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    // Byte is not 14: asks AbilityIsActive with the saved second argument in R0
                    // and 15 in R1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint _tmp10 = ctx.R4;
                        uint _tmp11 = 0;
                        uint _tmp9 = _tmp10 + _tmp11;
                        ctx.C = _tmp9 < _tmp10;
                        ctx.V = (int)((_tmp10 ^ _tmp9) & (_tmp11 ^ _tmp9)) < 0;
                        ctx.R0 = _tmp9;
                    }
                    {
                        uint _tmp45 = 15;
                        ctx.N = (int)(_tmp45) < 0;
                        ctx.Z = _tmp45 == 0;
                        ctx.R1 = _tmp45;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134682465;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682464)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts: a return of 256 shifts to 0 and is
                    // treated as false.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _tmp12 = ctx.R0;
                        ctx.Z = _tmp12 == 0;
                    };
                    // First check false: tries again with 24, and if that also yields a zero low
                    // byte, returns 0 through L2.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint _tmp16 = ctx.R4;
                            uint _tmp17 = 0;
                            uint _tmp15 = _tmp16 + _tmp17;
                            ctx.C = _tmp15 < _tmp16;
                            ctx.V = (int)((_tmp16 ^ _tmp15) & (_tmp17 ^ _tmp15)) < 0;
                            ctx.R0 = _tmp15;
                        }
                        {
                            uint _tmp46 = 24;
                            ctx.N = (int)(_tmp46) < 0;
                            ctx.Z = _tmp46 == 0;
                            ctx.R1 = _tmp46;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134682479;
                        Funcs.AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682478)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _tmp18 = ctx.R0;
                            {
                                uint _tmp20 = 0;
                                uint _tmp19 = _tmp18 - _tmp20;
                                ctx.Z = _tmp19 == 0;
                                ctx.C = _tmp18 >= _tmp20;
                                ctx.V = (int)((_tmp18 ^ _tmp20) & (_tmp18 ^ _tmp19)) < 0;
                            }
                        };
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Reached when either ability check is nonzero; a zero flag in R5 goes to L1
                    // and returns 1 with no message.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _tmp30 = ctx.R5;
                        {
                            uint _tmp32 = 0;
                            uint _tmp31 = _tmp30 - _tmp32;
                            ctx.Z = _tmp31 == 0;
                            ctx.C = _tmp30 >= _tmp32;
                            ctx.V = (int)((_tmp30 ^ _tmp32) & (_tmp30 ^ _tmp31)) < 0;
                        }
                    };
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // R1 is reloaded from R4 here, whereas the byte-14 path reaches its call with
                    // R1 untouched since entry.
                    ctx.R0 = 33742744;
                    {
                        uint _tmp34 = ctx.R4;
                        uint _tmp35 = 0;
                        uint _tmp33 = _tmp34 + _tmp35;
                        ctx.C = _tmp33 < _tmp34;
                        ctx.V = (int)((_tmp34 ^ _tmp33) & (_tmp35 ^ _tmp33)) < 0;
                        ctx.R1 = _tmp33;
                    }
                    {
                        uint _tmp37 = 0;
                        uint _tmp36 = _tmp37;
                        ctx.N = (int)(_tmp36) < 0;
                        ctx.Z = _tmp36 == 0;
                        ctx.R2 = _tmp37;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134682499;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682498)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    // Word address read at L0 for the ability case.
                    ctx.R0 = 135253756;
                    // Shared display step: the word at the address in R0 becomes R2, and the saved
                    // first and second arguments go in R0 and R1. It then falls through into L1.
                    L0: {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R0, 471931937);
                        ctx.R0 = ctx.R6;
                        {
                            uint _tmp39 = ctx.R4;
                            uint _tmp40 = 0;
                            uint _tmp38 = _tmp39 + _tmp40;
                            ctx.N = (int)(_tmp38) < 0;
                            ctx.Z = _tmp38 == 0;
                            ctx.C = _tmp38 < _tmp39;
                            ctx.V = (int)((_tmp39 ^ _tmp38) & (_tmp40 ^ _tmp38)) < 0;
                            ctx.R1 = _tmp38;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134682511;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682510)) {
                            return;
                        }
                    }
                    // Sets result 1 for every path that passed a check, then skips L2 and goes to
                    // the epilogue.
                    L1: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _tmp42 = 1;
                ctx.N = (int)(_tmp42) < 0;
                ctx.Z = _tmp42 == 0;
                ctx.R0 = _tmp42;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        } L2: {
            // Sets result 0, reached only when the byte is not 14 and both AbilityIsActive calls
            // returned a zero low byte.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint _tmp43 = 0;
                ctx.N = (int)(_tmp43) < 0;
                ctx.Z = _tmp43 == 0;
                ctx.R0 = _tmp43;
            }
        }
        L3: {
            // Restores R4, R5 and R6, then pops the saved R14 into R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            _sp = ctx.R13;
            ctx.R4 = Memory.Read32(_sp, 1191724808);
            ctx.R5 = Memory.Read32(_sp + 4, 1191724808);
            ctx.R6 = Memory.Read32(_sp + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            ctx.R13 = _sp + 12; // POP
            _sp = ctx.R13;
            ctx.R1 = Memory.Read32(_sp, 3052451312);
            ctx.R13 = _sp + 4; // POP
            uint _tmp44 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_tmp44, (_tmp44 & 1u) != 0);
            // Same return dispatch as above; here the self span is 134682530 - 134682410 + 2 =
            // 122.
            if ((_tmp44 & ~1u) != _lr) {
                if ((_tmp44 & ~1u) - (134682410u) < (134682530u - 134682410u + 2)) {
                    throw Recomp.JumpError(nameof(IsProtectedFromStatDrops), 134682530u, _tmp44);
                }
                Recomp.IndirectJump(ctx, _tmp44);
            }
        }
                }
            }

            /// <summary>
            /// Returns 1 in R0 when a matching entry is found in a four-entry table, else 0. The
            /// word at offset 112 of the R0 structure points to a block, and the block's byte at
            /// offset 168 must be 1, 3 or 5 for the scan to run. An 8-byte entry matches when bit 0
            /// of its first byte is set and bit 2 is set unless the block's offset-7 byte is
            /// nonzero. It also needs sub_805744C to return a nonzero low byte, a nonzero byte at
            /// entry offset 4, and a halfword at offset 2 equal to R1's low 16 bits.
            /// </summary>
            public static void sub_80717A4(RecompContext ctx) {
                restart: {
                    uint _lr = ctx.R14 & ~1u;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Pushes R4 to R7 and R14, then R8 and R9 through R6 and R7 in a second push.
                    // The epilogue pops in reverse order: R8 and R9 first, then R4 to R7, then the
                    // return address.
                    uint _sp = ctx.R13;
                    _sp -= 20;
                    Memory.Write32(_sp, ctx.R4);
                    Memory.Write32(_sp + 4, ctx.R5);
                    Memory.Write32(_sp + 8, ctx.R6);
                    Memory.Write32(_sp + 12, ctx.R7);
                    Memory.Write32(_sp + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
                    ctx.R13 = _sp; // PUSH
                    ctx.R7 = ctx.R9;
                    ctx.R6 = ctx.R8;
            {
                _sp = ctx.R13;
                _sp -= 8;
                Memory.Write32(_sp, ctx.R6);
                Memory.Write32(_sp + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = _sp; // PUSH
            }
                    // R8 keeps the structure argument and R9 keeps the low 16 bits of R1 for the
                    // whole scan; for example, 70000 becomes 4464.
                    ctx.R8 = ctx.R0;
                    ctx.R1 = ctx.R1 << 16;
                    ctx.R1 = ctx.R1 >> 16;
                    ctx.R9 = ctx.R1;
                    // R6 holds the block pointer for the whole method; the mode byte, the offset-7
                    // byte and every entry address are taken relative to it.
                    ctx.R6 = Loads.Word((ctx.R0 + 112), 816328872);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = (ctx.R0 + 168);
                    ctx.R0 = Memory.Read8((ctx.R0), 3490107398);
                    {
                        // Mode byte 1, 5 or 3 leads to the scan at L1; any other value reaches L3
                        // and returns 0.
                        uint _tmp1 = ctx.R0;
                        uint _tmp2 = 1;
                        uint _tmp0 = _tmp1 - _tmp2;
                        ctx.Z = _tmp0 == 0;
                    };
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _tmp4 = ctx.R0;
                uint _tmp5 = 5;
                uint _tmp3 = _tmp4 - _tmp5;
                ctx.Z = _tmp3 == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _tmp7 = ctx.R0;
                uint _tmp8 = 3;
                uint _tmp6 = _tmp7 - _tmp8;
                ctx.Z = _tmp6 == 0;
                ctx.C = _tmp7 >= _tmp8;
                ctx.V = (int)((_tmp7 ^ _tmp8) & (_tmp7 ^ _tmp6)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L0: {
            // A matching entry was found: the result is 1 after an event check.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint _tmp9 = 1;
                ctx.N = (int)(_tmp9) < 0;
                ctx.Z = _tmp9 == 0;
                ctx.R0 = _tmp9;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L4;
        }
        L1: {
            // R0 is 140 doubled, which is 280, so the first entry starts 280 bytes into the block.
            // R4 and R5 both start there and advance together, and R7 counts entries from 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R7 = 0;
            ctx.R0 = 140;
            ctx.R0 = (uint)((ctx.R0 + ctx.R0));
            ctx.R4 = (ctx.R6 + ctx.R0);
            ctx.R5 = ctx.R4;
        }
        L5: {
            // Each pass charges cycles and may service scheduler events, so events can run between
            // entries.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Bit 0 of the entry's first byte must be set, otherwise L2 skips the entry.
            ctx.R1 = Memory.Read8((ctx.R4), 1074282504);
            ctx.R0 = 1;
            ctx.R0 = (ctx.R0 & ctx.R1);
            {
                uint _tmp10 = ctx.R0;
                ctx.Z = _tmp10 == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // When the block's byte at offset 7 is zero, the entry's first byte must also have bit
            // 2 (value 4) set; a nonzero byte waives that test.
            ctx.R0 = Memory.Read8((ctx.R6 + 7), 3506688259);
            {
                uint _tmp11 = ctx.R0;
                ctx.Z = _tmp11 == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 4;
                ctx.R0 = (ctx.R0 & ctx.R1);
                {
                    uint _tmp14 = ctx.R0;
                    ctx.Z = _tmp14 == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Calls sub_805744C with the structure argument, the entry address from R5 and the
            // constant 1; only the low byte of its result is tested.
            ctx.R0 = ctx.R8;
            {
                uint _tmp16 = ctx.R5;
                uint _tmp17 = 0;
                uint _tmp15 = _tmp16 + _tmp17;
                ctx.C = _tmp15 < _tmp16;
                ctx.V = (int)((_tmp16 ^ _tmp15) & (_tmp17 ^ _tmp15)) < 0;
                ctx.R1 = _tmp15;
            }
            {
                uint _tmp29 = 1;
                ctx.N = (int)(_tmp29) < 0;
                ctx.Z = _tmp29 == 0;
                ctx.R2 = _tmp29;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134682619;
            Funcs.sub_805744C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134682618)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _tmp18 = ctx.R0;
                ctx.Z = _tmp18 == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero byte at entry offset 4 skips the entry.
            ctx.R0 = Memory.Read8((ctx.R4 + 4), 3489845250);
            {
                uint _tmp19 = ctx.R0;
                ctx.Z = _tmp19 == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The halfword at entry offset 2 is compared with R9; equality returns 1 through L0,
            // and any other value moves on to the next entry.
            ctx.R0 = Loads.Halfword((ctx.R4 + 2), 3504263390);
            {
                uint _tmp20 = ctx.R0;
                uint _tmp21 = ctx.R9;
                uint _tmp22 = _tmp20 - _tmp21;
                ctx.Z = _tmp22 == 0;
                ctx.C = _tmp20 >= _tmp21;
                ctx.V = (int)((_tmp20 ^ _tmp21) & (_tmp20 ^ _tmp22)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
        }
        L2: {
                        // Advances both pointers by 8 and increments the counter, then loops while
                        // R7 is signed less than or equal to 3. After entries 0, 1 and 2 the
                        // counter becomes 1, 2 and 3 and the loop continues; after entry 3 it
                        // becomes 4 and falls into L3. So exactly four entries are examined, at
                        // block offsets 280, 288, 296 and 304.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = (ctx.R4 + 8);
                        ctx.R5 = (ctx.R5 + 8);
            {
                uint _tmp23 = ctx.R7;
                _tmp23++;
                ctx.R7 = _tmp23;
            }
            {
                uint _tmp24 = ctx.R7;
                uint _tmp26 = 3;
                uint _tmp25 = _tmp24 - _tmp26;
                ctx.N = (int)(_tmp25) < 0;
                ctx.Z = _tmp25 == 0;
                ctx.C = _tmp24 >= _tmp26;
                ctx.V = (int)((_tmp24 ^ _tmp26) & (_tmp24 ^ _tmp25)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L5;
            }
        }
        L3: {
            // Result 0 when the mode byte rules out the scan or no entry matched.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                uint _tmp27 = 0;
                ctx.N = (int)(_tmp27) < 0;
                ctx.Z = _tmp27 == 0;
                ctx.R0 = _tmp27;
            }
        }
        L4: {
        // Pops the two words of the second push into R3 and R4 and copies them to R8 and R9,
        // before R4 is reloaded from the next four words. R3 is left holding the restored R8
        // value.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
        _sp = ctx.R13;
        ctx.R3 = Memory.Read32(_sp, 1184974497);
        ctx.R4 = Memory.Read32(_sp + 4, 1184974497);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
        ctx.R13 = _sp + 8; // POP
        ctx.R8 = ctx.R3;
        ctx.R9 = ctx.R4;
        _sp = ctx.R13;
        ctx.R4 = Memory.Read32(_sp, 1191724808);
        ctx.R5 = Memory.Read32(_sp + 4, 1191724808);
        ctx.R6 = Memory.Read32(_sp + 8, 1191724808);
        ctx.R7 = Memory.Read32(_sp + 12, 1191724808);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
        ctx.R13 = _sp + 16; // POP
        _sp = ctx.R13;
        // The saved R14 is popped into R1, so R1 does not keep its entry value.
        ctx.R1 = Memory.Read32(_sp, 3039868208);
        ctx.R13 = _sp + 4; // POP
        uint _tmp28 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_tmp28, (_tmp28 & 1u) != 0);
        // Same return dispatch as the other methods; here the self span is 134682658 - 134682534 +
        // 2 = 126.
        if ((_tmp28 & ~1u) != _lr) {
            if ((_tmp28 & ~1u) - (134682534u) < (134682658u - 134682534u + 2)) {
                throw Recomp.JumpError(nameof(sub_80717A4), 134682658u, _tmp28);
            }
            Recomp.IndirectJump(ctx, _tmp28);
        }
        }
                }
            }
        }
    }
}
