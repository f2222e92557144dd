namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// R0 arrives as a pointer kept in R5; it is passed to SetMessageArgument_2, and its
        /// halfword at +0xC is used in the second list query. R1 is not changed before the first
        /// GetNumAvailableIQSkills call, so the caller's R1 is passed straight through to it.
        /// </summary>
        public static void DisplayMsgIfNewIqSkillLearned(RecompContext ctx) {
            // The caller's R14 with bit 0 cleared is kept so the final indirect jump can tell a
            // plain return from a jump somewhere else.
            uint savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);

            // The same check appears at each loop head, so long scans still let pending events
            // run.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            {
                // The five words are written upward from SP-20, lowest register at the lowest
                // address, and SP is lowered only after the stores; the exit pops read them back
                // in the same order.
                uint _originalSp = ctx.R13;
                uint _pushTarget = _originalSp - 5 * 4;
                Memory.Write32(_pushTarget, ctx.R4);
                Memory.Write32(_pushTarget + 0x4u, ctx.R5);
                Memory.Write32(_pushTarget + 0x8u, ctx.R6);
                Memory.Write32(_pushTarget + 0xCu, ctx.R7);
                Memory.Write32(_pushTarget + 0x10u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTarget, 5);
                ctx.R13 = _originalSp - 0x14u;
            }

            // R8 and R9 are copied into R6 and R7 and pushed from there; at exit they come back
            // through R3 and R4 before the low registers are popped.
            ctx.R7 = ctx.R9; // mov
            ctx.R6 = ctx.R8; // mov
            {
                uint _originalSp = ctx.R13;
                uint _pushTarget = _originalSp - 2 * 4;
                Memory.Write32(_pushTarget, ctx.R6);
                Memory.Write32(_pushTarget + 0x4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTarget, 2);
                ctx.R13 = _originalSp - 0x8u;
            }

            // A 0x30-byte frame holds the two lists: the first at SP, the second starting 0x18
            // bytes above it.
            ctx.R13 = ctx.R13 - 0x30u;

            {
                // Adding zero copies R0 into R5; with a zero addend C and V always end false,
                // while N and Z follow the value (R0 = 0x80000000 gives N = 1, Z = 0).
                uint reg_s = ctx.R0;
                uint reg_m = 0u;
                uint reg_n = unchecked(reg_s + reg_m);
                ctx.N = (int) reg_n < 0;
                ctx.Z = reg_n == 0u;
                ctx.C = (reg_n < reg_s);
                ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                ctx.R5 = reg_n; // add
            }

            // First query: R0 points at the list at SP. R14 = 134653947 is odd, and the resume
            // check below uses 134653946, the same address with bit 0 cleared.
            ctx.R0 = ctx.R13; // mov
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134653947u;
            Funcs.GetNumAvailableIQSkills(ctx);

            // During an unwind the method returns at once unless Recomp.TryResumeAt accepts the
            // address just after this call, so the unwind carries on to callers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134653946u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // R9 keeps the first call's result as the length of the first list. R4 = SP+0x18 is
            // the second buffer; R4 is one of the registers this method saves, which is why it is
            // used to carry the base across the call.
            ctx.R9 = ctx.R0;
            ctx.R4 = ctx.R13 + 0x18u; // add
            ctx.R0 = 0xCu;
            // The second query's R1 is the halfword at R5+0xC, read through Loads.SignedHalfword.
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 0xF024F024u);

            {
                uint reg_s = ctx.R4;
                uint reg_m = 0u;
                uint reg_n = unchecked(reg_s + reg_m);
                ctx.N = (int) reg_n < 0;
                ctx.Z = reg_n == 0u;
                ctx.C = (reg_n < reg_s);
                ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                ctx.R0 = reg_n; // add
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134653961u;
            Funcs.GetNumAvailableIQSkills(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134653960u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R6 keeps the second call's result as the length of the second list.
            ctx.R6 = ctx.R0;
            // SetMessageArgument_2 gets the constant in R0, the incoming pointer in R1 and zero in
            // R2; the move of zero leaves N = 0, Z = 1.
            ctx.R0 = 0x202DF98u;

            {
                uint reg_s = ctx.R5;
                uint reg_m = 0u;
                uint reg_n = unchecked(reg_s + reg_m);
                ctx.C = (reg_n < reg_s);
                ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                ctx.R1 = reg_n; // add
            }

            {
                uint reg_s = 0u;
                ctx.N = (int) reg_s < 0;
                ctx.Z = reg_s == 0u;
                ctx.R2 = reg_s; // mov
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134653973u;
            Funcs.SetMessageArgument_2(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134653972u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R2 is the current id, starting at 1. The second list base moves to R8 so that R4 is
            // free to carry the next id.
            ctx.R2 = 1u;
            ctx.R8 = ctx.R4;
            // Each pass handles one id: search both lists, compare the results, maybe show a
            // message, then advance.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R3 and R5 are the found flags for the first and second list, and R1 is the scan
                // index. R4 = id + 1 is kept in a saved register because R2 may be changed by the
                // calls in the message branch; it is reloaded from R4 at L6.
                ctx.R3 = 0u;
                ctx.R5 = 0u;
                ctx.R1 = 0u;
                ctx.R4 = ctx.R2 + 1u; // add
                {
                    // 0 minus R9 with N == V is the signed "0 >= R9" test, so a zero or negative
                    // first length skips the scan and R3 stays 0.
                    uint reg_s = ctx.R3;
                    uint reg_m = ctx.R9;
                    uint reg_n = unchecked(reg_s - reg_m);
                    ctx.N = (int) reg_n < 0;
                    ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The scan starts by reading index 0 at SP directly, entering the loop body at
                    // its read step L1.
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                    // L0 advances the index and stops once R1 >= R9 (signed); otherwise it reads
                    // the byte at SP+R1. R7 serves as scratch, since its caller value is already
                    // on the stack.
                    L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R1 + 1u; // add
                    {
                        uint reg_s = ctx.R1;
                        uint reg_m = ctx.R9;
                        uint reg_n = unchecked(reg_s - reg_m);
                        ctx.N = (int) reg_n < 0;
                        ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = ctx.R13;
                    ctx.R0 = ctx.R7 + ctx.R1; // add
                    L1:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Only Z from the byte-minus-id compare is used. Example: R9 = 3, bytes 4, 7,
                    // 2 and id 7: index 0 misses, index 1 matches, so R3 = 1 and the scan ends.
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD1F7D1F7u);
                    {
                        uint reg_s = ctx.R0;
                        uint reg_n = unchecked(reg_s - ctx.R2); // cmp
                        ctx.Z = reg_n == 0u;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = 1u;
                }

                // L2 runs the same search over the second list, with length R6 and base R8,
                // setting R5 = 1 on a match; a zero or negative R6 leaves R5 at 0.
                L2:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = 0u;
                {
                    uint reg_s = ctx.R1;
                    uint reg_m = ctx.R6;
                    uint reg_n = unchecked(reg_s - reg_m);
                    ctx.N = (int) reg_n < 0;
                    ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                // The first byte of the second list is read here, before the jump into the compare
                // at L4; later indexes are read after L3's bound check.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R7 = ctx.R8;
                ctx.R0 = Memory.Read8(ctx.R7, 0x31013101u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                L3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R1 + 1u; // add
                {
                    uint reg_s = ctx.R1;
                    uint reg_m = ctx.R6;
                    uint reg_n = unchecked(reg_s - reg_m);
                    ctx.N = (int) reg_n < 0;
                    ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                ctx.R7 = ctx.R8;
                ctx.R0 = ctx.R7 + ctx.R1; // add
                ctx.R0 = Memory.Read8(ctx.R0, 0xD1F7D1F7u);
                L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint reg_s = ctx.R0;
                    uint reg_n = unchecked(reg_s - ctx.R2); // cmp
                    ctx.Z = reg_n == 0u;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 1u;

                L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // R3 - R5 is zero when the id is in both lists or in neither, and then no
                    // message is shown. Example: R3 = 1, R5 = 0 gives a nonzero result, so the
                    // message branch runs.
                    uint reg_s = ctx.R3;
                    uint reg_m = ctx.R5;
                    uint reg_n = unchecked(reg_s - reg_m);
                    ctx.Z = reg_n == 0u;
                    ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left then right by 24 keeps the low 8 bits of the id, and C takes bit
                // 23 of the shifted value. Ids here are at most 23, so they pass unchanged (23
                // stays 23).
                ctx.R0 = unchecked(ctx.R2 << 24);
                {
                    uint reg_s = ctx.R0;
                    uint reg_n = unchecked(reg_s >> 24);
                    ctx.N = (int) reg_n < 0;
                    ctx.Z = reg_n == 0u;
                    ctx.C = (reg_s & 0x800000u) != 0u;
                    ctx.R0 = reg_n; // lsr
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654057u;
                // GetIQSkillName gets the id in R0, and its R0 result becomes the strcpy source in
                // R1, copied to the fixed destination in R0.
                Funcs.GetIQSkillName(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654056u)) {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                {
                    uint reg_s = ctx.R0;
                    uint reg_m = 0u;
                    uint reg_n = unchecked(reg_s + reg_m);
                    ctx.N = (int) reg_n < 0;
                    ctx.Z = reg_n == 0u;
                    ctx.C = (reg_n < reg_s);
                    ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                    ctx.R1 = reg_n; // add
                }
                ctx.R0 = 0x202DE58u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654065u;
                Funcs.strcpy(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654064u)) {
                    return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // The word at the constant address goes in R1 and zero in R0 for
                // DisplayDungeonLoggableMessageTrue_Async; an unwind through this call also ends
                // the method.
                ctx.R0 = 0x80FEAC4u;
                ctx.R1 = Loads.Word(ctx.R0, 0xF7E7F7E7u);
                {
                    uint reg_s = 0u;
                    ctx.N = (int) reg_s < 0;
                    ctx.Z = reg_s == 0u;
                    ctx.R0 = reg_s; // mov
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654075u;
                Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654074u)) {
                    return;
                }

                L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // L6 takes the next id from R4 and compares it with 0x17. The loop exits only when
                // R2 > 23 (signed, not equal), so ids 1 through 23 are handled. Example: after id
                // 23, R2 = 24 and 24 - 23 = 1 gives Z = 0, N = V = 0, so it breaks.
                ctx.R2 = ctx.R4;
                {
                    uint reg_s = ctx.R2;
                    uint reg_n = unchecked(reg_s - 0x17u); // cmp
                    ctx.N = (int) reg_n < 0;
                    ctx.Z = reg_n == 0u;
                    ctx.C = reg_s >= 0x17u;
                    ctx.V = (int) ((reg_s ^ 0x17u) & (reg_s ^ reg_n)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // The 0x30-byte frame is released first. The two words pushed from R6 and R7 are then
            // read into R3 and R4 and moved back to R8 and R9, before R4 to R7 themselves are
            // popped.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 0x30u; // add
            {
                uint _originalSp = ctx.R13;
                uint _popTarget = _originalSp;
                ctx.R3 = Memory.Read32(_popTarget, 0x46A146A1u);
                ctx.R4 = Memory.Read32(_popTarget + 0x4u, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_popTarget, 2);
                ctx.R13 = _originalSp + 0x8u;
            }

            ctx.R8 = ctx.R3; // mov
            ctx.R9 = ctx.R4; // mov
            {
                uint _originalSp = ctx.R13;
                uint _popTarget = _originalSp;
                ctx.R4 = Memory.Read32(_popTarget, 0x47004700u);
                ctx.R5 = Memory.Read32(_popTarget + 0x4u, 0x47004700u);
                ctx.R6 = Memory.Read32(_popTarget + 0x8u, 0x47004700u);
                ctx.R7 = Memory.Read32(_popTarget + 0xCu, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_popTarget, 4);
                ctx.R13 = _originalSp + 0x10u;
            }

            {
                // The saved R14 word is popped into R0, not into a program counter, so the jump
                // below can inspect it.
                uint _originalSp = ctx.R13;
                uint _popTarget = _originalSp;
                ctx.R0 = Memory.Read32(_popTarget, 0u);
                ctx.R13 = _originalSp + 0x4u;
            }
            {
                // JumpCycles is charged with bit 0 of the target. A target equal to
                // savedReturnAddress just returns to the C# caller. A target inside 134653930 to
                // 134654103, the span holding every return address set in this method, throws
                // Recomp.JumpError naming the method and 134654092. Any other target goes to
                // Recomp.IndirectJump.
                uint _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
                if ((_target & ~1u) != savedReturnAddress) {
                    if ((_target & ~1u) >= 134653930u && (_target & ~1u) < 134654104u) {
                        throw Recomp.JumpError("DisplayMsgIfNewIqSkillLearned", (134654092u), _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }

        /// <summary>
        /// R0 is a pointer kept in R4. The low byte of R1 ends in R7 and decides the final
        /// sub_806CE68 call. The low byte of R2 ends in R1, which is what AIMovement receives as
        /// R1.
        /// </summary>
        public static void sub_806A898(RecompContext ctx) {
            uint savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            {
                uint _originalSp = ctx.R13;
                uint _pushTarget = _originalSp - 5 * 4;
                Memory.Write32(_pushTarget, ctx.R4);
                Memory.Write32(_pushTarget + 0x4u, ctx.R5);
                Memory.Write32(_pushTarget + 0x8u, ctx.R6);
                Memory.Write32(_pushTarget + 0xCu, ctx.R7);
                Memory.Write32(_pushTarget + 0x10u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushTarget, 5);
                ctx.R13 = _originalSp - 0x14u;
            }

            // Each left-then-right shift by 24 keeps only bits 0 to 7, so R1 = 0x1234 gives R7 =
            // 0x34. R1 is rebuilt from R2 only after R7 has taken the old value.
            ctx.R4 = ctx.R0; // mov
            ctx.R1 = unchecked(ctx.R1 << 24);
            ctx.R7 = unchecked(ctx.R1 >> 24);
            ctx.R2 = unchecked(ctx.R2 << 24);
            ctx.R1 = unchecked(ctx.R2 >> 24);
            // R5 is the structure address read from R4+0x70, and its byte at +7 chooses between
            // the two ways of filling the pair at +0x16C.
            ctx.R5 = Loads.Word(ctx.R4 + 0x70u, 0x28002800u);
            ctx.R0 = Memory.Read8(ctx.R5 + 7, 0xD00AD00Au);
            {
                uint reg_s = ctx.R0;
                ctx.Z = reg_s == 0u;
            }
            // A zero byte leads to the AIMovement call below; a nonzero byte copies halfwords from
            // R4 and skips AIMovement.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                // 0xB6 << 1 = 0x16C and +2 gives 0x16E. The halfword at R4+4 goes to R5+0x16C, and
                // the halfword at R4+6 plus one goes to R5+0x16E. For example, 9 stores 10, while
                // 0xFFFF plus one is truncated by the 16-bit write to 0.
                ctx.R1 = Loads.Halfword(ctx.R4 + 4, 0x00520052u);
                ctx.R2 = 0xB6u;
                ctx.R2 = unchecked(ctx.R2 << 1);
                ctx.R0 = ctx.R5 + ctx.R2; // add
                Memory.Write16(ctx.R0, (ushort) ctx.R1);
                ctx.R0 = Loads.Halfword(ctx.R4 + 6, 0x32023202u);
                ctx.R0 = ctx.R0 + 1u; // add
                ctx.R2 = ctx.R2 + 2u; // add
                ctx.R1 = ctx.R5 + ctx.R2; // add
                Memory.Write16(ctx.R1, (ushort) ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                // AIMovement receives R4 in R0, and R1 still holds the low byte of the third
                // argument.
                uint reg_s = ctx.R4;
                uint reg_m = 0u;
                uint reg_n = unchecked(reg_s + reg_m);
                ctx.N = (int) reg_n < 0;
                ctx.Z = reg_n == 0u;
                ctx.C = (reg_n < reg_s);
                ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                ctx.R0 = reg_n; // add
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654153u;
            Funcs.AIMovement(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654152u)) {
                return;
            }

            // Both paths meet at L0. R6 = R5+0x16C is kept for the direction call, and the word
            // read there covers both halfwords, so a stored pair of zeros ends the method at L1.
            L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 0xB6u;
            ctx.R0 = unchecked(ctx.R0 << 1);
            ctx.R6 = ctx.R5 + ctx.R0; // add
            ctx.R0 = Loads.Word(ctx.R6, 0xD01CD01Cu);
            {
                uint reg_s = ctx.R0;
                uint reg_m = 0u;
                uint reg_n = unchecked(reg_s - reg_m);
                ctx.N = (int) reg_n < 0;
                ctx.Z = reg_n == 0u;
                ctx.C = reg_s >= reg_m;
                ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                {
                    uint reg_s = ctx.R4;
                    uint reg_m = 0u;
                    uint reg_n = unchecked(reg_s + reg_m);
                    ctx.C = (reg_n < reg_s);
                    ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                    ctx.R0 = reg_n; // add
                }
                // CheckVariousStatuses2 gets R4 and 1, and only the low byte of its result counts:
                // shifting left 24 turns 0x100 into 0, which is treated as false.
                ctx.R1 = 1u;
                {
                    uint reg_n = ctx.R1;
                    ctx.N = (int) reg_n < 0;
                    ctx.Z = reg_n == 0u;
                    ctx.R1 = reg_n; // mov
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654173u;
                Funcs.CheckVariousStatuses2(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654172u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = unchecked(ctx.R0 << 24);
                {
                    uint reg_n = ctx.R0;
                    ctx.Z = reg_n == 0u;
                    ctx.R0 = reg_n; // mov
                }
                // A zero low byte goes straight to the direction step. Otherwise
                // CheckVariousStatuses(R4) runs, and a nonzero low byte from it jumps to L1,
                // skipping the direction step.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    {
                        uint reg_s = ctx.R4;
                        uint reg_m = 0u;
                        uint reg_n = unchecked(reg_s + reg_m);
                        ctx.N = (int) reg_n < 0;
                        ctx.Z = reg_n == 0u;
                        ctx.C = (reg_n < reg_s);
                        ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                        ctx.R0 = reg_n; // add
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134654185u;
                    Funcs.CheckVariousStatuses(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654184u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = unchecked(ctx.R0 << 24);
                    {
                        uint reg_s = ctx.R0;
                        uint reg_n = unchecked(reg_s - 0x0u); // cmp
                        ctx.N = (int) reg_n < 0;
                        ctx.Z = reg_n == 0u;
                        ctx.C = reg_s >= 0x0u;
                        ctx.V = (int) ((reg_s ^ 0x0u) & (reg_s ^ reg_n)) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                {
                    // GetDirectionTowardsPosition gets R4+4 in R0 and the pair address R6 in R1.
                    // Its full result is kept in R2 for sub_806CE68.
                    uint reg_s = ctx.R4;
                    uint reg_m = 0x4u;
                    uint reg_n = unchecked(reg_s + reg_m);
                    ctx.C = (reg_n < reg_s);
                    ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                    ctx.R0 = reg_n; // add
                }
                {
                    uint reg_s = ctx.R6;
                    uint reg_m = 0u;
                    uint reg_n = unchecked(reg_s + reg_m);
                    ctx.N = (int) reg_n < 0;
                    ctx.Z = reg_n == 0u;
                    ctx.C = (reg_n < reg_s);
                    ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                    ctx.R1 = reg_n; // add
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654199u;
                Funcs.GetDirectionTowardsPosition(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654198u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R2 = ctx.R0;
                ctx.R1 = 0x7u;
                // Only the low three bits are stored as a byte at R5+0x46, so a result of 0x0A
                // stores 2.
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 0x46u; // add
                Memory.Write8(ctx.R1, (byte) ctx.R0);
                {
                    // A zero low byte of the second argument ends the method here. Otherwise
                    // sub_806CE68 gets R4 and the unmasked direction result.
                    uint reg_s = ctx.R7;
                    uint reg_m = 0u;
                    uint reg_n = unchecked(reg_s - reg_m);
                    ctx.N = (int) reg_n < 0;
                    ctx.Z = reg_n == 0u;
                    ctx.C = reg_s >= reg_m;
                    ctx.V = (int) ((reg_s ^ reg_m) & (reg_s ^ reg_n)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                    {
                        uint reg_m = ctx.R4;
                        ctx.R0 = reg_m; // mov
                    }
                    {
                        uint reg_s = ctx.R2;
                        uint reg_m = 0u;
                        uint reg_n = unchecked(reg_s + reg_m);
                        ctx.N = (int) reg_n < 0;
                        ctx.Z = reg_n == 0u;
                        ctx.C = (reg_n < reg_s);
                        ctx.V = (int) ((reg_s ^ reg_n) & (reg_m ^ reg_n)) < 0;

                        ctx.R1 = reg_n; // add
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134654223u;
                    Funcs.sub_806CE68(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654222u)) {
                        return;
                    }
                }
            }
            // L1 is the single exit. This method sets up no frame beyond the five pushed words, so
            // it pops R4 to R7 and then the saved R14 into R0.
            L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _originalSp = ctx.R13;
                uint _popTarget = _originalSp;
                ctx.R4 = Memory.Read32(_popTarget, 0x47004700u);
                ctx.R5 = Memory.Read32(_popTarget + 0x4u, 0x47004700u);
                ctx.R6 = Memory.Read32(_popTarget + 0x8u, 0x47004700u);
                ctx.R7 = Memory.Read32(_popTarget + 0xCu, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_popTarget, 4);
                ctx.R13 = _originalSp + 0x10u;
            }

            {
                uint _originalSp = ctx.R13;
                uint _popTarget = _originalSp;
                ctx.R0 = Memory.Read32(_popTarget, 0xB5F0B5F0u);
                ctx.R13 = _originalSp + 0x4u;
            }
            {
                // Same exit rule as above: a return address match returns. Targets from 134654106
                // to 134654227, which hold every return address set in this method, throw with
                // 134654226. All others go through Recomp.IndirectJump.
                uint _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
                if ((_target & ~1u) != savedReturnAddress) {
                    if ((_target & ~1u) >= 134654106u && (_target & ~1u) < 134654228u) {
                        throw Recomp.JumpError("sub_806A898", (134654226u), _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
