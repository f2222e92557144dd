/*
 * Each method runs a routine over a shared RecompContext register set. It charges Scheduler.Cycles
 * from CPUTiming fetch costs and runs pending events once Cycles reaches NextEvent. It pushes the
 * link register R14 (and, in sub_8042818, R4–R7) below R13, calls other Funcs with arguments in
 * R0–R2, then pops the saved address into R0 and either returns normally or hands off through
 * Recomp.IndirectJump. sub_8042818 holds the branching logic: it reduces R0 and R1 to bytes, loads
 * a pointer into R4 (falling back to GetLeader when it is zero), reads two word tables and a
 * halfword table indexed by the byte in R5, and makes at most two calls to sub_804151C. All other
 * methods only load constant arguments into R1 and R2 and call sub_804151C, and sub_8042950 then
 * also calls DungeonWaitFrames_Async. After every nested call a set Recomp.IsUnwinding aborts the
 * method unless TryResumeAt accepts the resume address, so all of them share that unwinding state.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // Original function: 0x8042818
            public static void sub_8042818(RecompContext ctx) {
                // The incoming return address with bit 0 (the Thumb state bit) cleared. It is
                // captured before nested calls overwrite R14, and the final pop is compared
                // against it to tell a normal return from a redirected one.
                uint lr_thumb = ctx.R14 & ~1u;
                // Cost of the entry instructions is charged up front, so the event check just
                // below sees it; events are checked only here, not after each call.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes five words: R4 at the lowest address up to R14 at the highest. For
                    // example, with R13 = 0x1000 the writes land at 0xFEC, 0xFF0, 0xFF4, 0xFF8 and
                    // 0xFFC, and R13 becomes 0xFEC. The epilogue reads them back in the same
                    // order.
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 5);
                    Memory.Write32(spOffset + 4 * 0, ctx.R4);
                    Memory.Write32(spOffset + 4 * 1, ctx.R5);
                    Memory.Write32(spOffset + 4 * 2, ctx.R6);
                    Memory.Write32(spOffset + 4 * 3, ctx.R7);
                    Memory.Write32(spOffset + 4 * 4, ctx.R14);
                    // The five stores are sequential, so part of the cost charged above is given
                    // back based on the stack address and the word count.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(spOffset, 5);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 5));
                }
                // Shifting left then right by 24 keeps only the low byte, zero-extended. For
                // example, R0 = 0x1234 becomes 0x34 in R5. R1 is handled the same way into R7, so
                // R5 and R7 carry the two byte arguments for the rest of the method.
                ctx.R0 <<= 24;
                ctx.R5 = (uint)(ctx.R0 >> 24);
                ctx.R1 <<= 24;
                ctx.R7 = (uint)(ctx.R1 >> 24);
                // Reads a word from the fixed address 0x0203B418 and adds 0x181F8 to it, giving an
                // address. The word stored there becomes R4, which is the first argument for every
                // later call.
                ctx.R0 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
                ctx.R1 = 0x000181F8;
                uint aeq = ctx.R0;
                uint beq = ctx.R1;
                ctx.R0 = unchecked(aeq + beq);
                // The add above wraps silently on overflow because of unchecked, so a large base
                // word yields a low address rather than an exception.
                ctx.R4 = Loads.Word(ctx.R0, 0xD102D102);
                {
                    // Compare of R4 against zero. Subtracting 0 leaves the value unchanged, so C
                    // is always set and V is always clear; only Z decides the branch below.
                    uint left = ctx.R4;
                    uint right = 0x0u;
                    uint result = unchecked(left - right);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                // A nonzero R4 is kept as loaded. A zero R4 is replaced by the R0 that GetLeader
                // returns.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the odd address just past the call site, so the callee's
                    // return check can match it against its own lr_thumb.
                    ctx.R14 = 0x8042835;
                    Funcs.GetLeader(ctx);
                    // If a callee started unwinding and this method cannot resume at the given
                    // address, return immediately. The pushed registers stay on the stack for
                    // whoever handles the unwind.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042834)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // GetLeader's result takes the place of the zero pointer, so every later call
                    // receives a nonzero-or-returned value in R4.
                    ctx.R4 = ctx.R0;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                // Halfword table lookup indexed by twice the byte in R5. For example, R5 = 3 reads
                // the halfword at 0x080F682C + 6 = 0x080F6832. The entry is compared with 0x3E5
                // below.
                ctx.R1 = 0x080F682C;
                ctx.R0 = ctx.R5 << 1;
                uint lsq = ctx.R0;
                uint rsq = ctx.R1;
                ctx.R2 = unchecked(lsq + rsq);
                ctx.R1 = Loads.Halfword(ctx.R2, 0x42814281);
                ctx.R0 = 0x000003E5;
                {
                    // Only Z is recomputed here; N, C and V keep the values left by the earlier
                    // compare of R4.
                    uint result = unchecked(ctx.R1 - ctx.R0);
                    ctx.Z = result == 0;
                }
                // An entry equal to 0x3E5 skips the call; any other value calls sub_80421C0 with
                // R0 = R4.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Adding 0 is a flag-setting copy of R4 into R0. C and V always come out
                    // clear, while N and Z follow R4.
                    uint lsr = ctx.R4;
                    uint rsr = 0x0u;
                    uint r0 = unchecked(lsr + rsr);
                    ctx.N = (int)r0 < 0;
                    ctx.Z = r0 == 0;
                    ctx.C = r0 < lsr;
                    ctx.V = (int)((lsr ^ r0) & (rsr ^ r0)) < 0;
                    ctx.R0 = r0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address for the sub_80421C0 call; resumption after an unwind is
                    // attempted at the even address 0x804284A.
                    ctx.R14 = 0x804284B;
                    Funcs.sub_80421C0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804284A)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                // Word table lookup indexed by four times the byte in R5. For example, R5 = 3
                // gives offset 12 and reads 0x080F67F8. R6 keeps that same offset so a second
                // table at 0x080F680C can be read later with the same index.
                ctx.R0 = 0x080F67EC;
                ctx.R1 = ctx.R5 << 2;
                uint lst = ctx.R1;
                uint rst = ctx.R0;
                ctx.R0 = unchecked(lst + rst);
                ctx.R5 = Loads.Word(ctx.R0, 0x2D002D00);
                ctx.R6 = ctx.R1;
                {
                    // Compare of the loaded word against zero. Because V is always clear here, N
                    // != V holds exactly when the word is negative as a signed 32-bit value.
                    uint left = ctx.R5;
                    uint right = 0x0u;
                    uint result = unchecked(left - right);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }
                // A negative table word skips all remaining calls and goes straight to the
                // epilogue.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Tests the second byte argument. A zero R7 skips IsFloorwideFixedRoom and
                        // the first sub_804151C call, leaving handled false so the fallback call
                        // runs.
                        uint left = ctx.R7;
                        uint right = 0x0u;
                        uint result = unchecked(left - right);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // Records whether the first sub_804151C call ran, so the fallback call after
                    // this block runs only when it did not.
                    bool handled = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R0 still holds the table word from the second lookup when
                        // IsFloorwideFixedRoom is called; its result in R0 is tested below.
                        ctx.R14 = 0x8042861;
                        Funcs.IsFloorwideFixedRoom(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042860)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the result matters: shifting left by 24 discards
                        // the upper bits before the zero test. A nonzero byte falls through to the
                        // fallback path.
                        ctx.R0 <<= 24;
                        {
                            uint result = ctx.R0;
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // Calls sub_804151C with R0 = R4, R1 = the word from the 0x080F67EC
                            // table, and R2 = 0. R1 is copied from R5 through a flag-setting add
                            // of 0, so C and V come out clear.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            uint lsu = ctx.R5;
                            uint rsu = 0x0u;
                            uint r1 = unchecked(lsu + rsu);
                            ctx.C = r1 < lsu;
                            ctx.V = (int)((lsu ^ r1) & (rsu ^ r1)) < 0;
                            ctx.R1 = r1;
                            {
                                // Constant 0 moved into R2 with flags set, which makes N clear and
                                // Z set.
                                uint result = 0x0u;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8042871;
                            Funcs.sub_804151C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042870)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Marks the call as done so the fallback block below is skipped.
                            handled = true;
                        }
                    }
                    // Reached when R7 is zero or when IsFloorwideFixedRoom returned a nonzero low
                    // byte. It calls sub_804151C with R0 = R4, R1 = the word at 0x080F680C plus
                    // the offset saved in R6, and R2 = 0.
                    if (!handled) {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        ctx.R0 = 0x080F680C;
                        uint lsv = ctx.R6;
                        uint rsv = ctx.R0;
                        ctx.R0 = unchecked(lsv + rsv);
                        ctx.R1 = Loads.Word(ctx.R0, 0x22002200);
                        uint lsw = ctx.R4;
                        uint rsw = 0x0u;
                        // Flag-setting copy of R4 into R0 for the first argument. C and V come out
                        // clear, and N and Z are overwritten just below by the R2 move.
                        uint r0 = unchecked(lsw + rsw);
                        ctx.C = r0 < lsw;
                        ctx.V = (int)((lsw ^ r0) & (rsw ^ r0)) < 0;
                        ctx.R0 = r0;
                        {
                            uint result = 0x0u;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.R2 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8042897;
                        Funcs.sub_804151C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042896)) {
                            return;
                        }
                    }
                }
                // Epilogue cost is charged before the pops; no event check follows it.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Restores R4–R7 from the four lowest pushed words and moves R13 past them.
                    // The saved R14 is popped separately below.
                    uint sp = ctx.R13;
                    ctx.R4 = Memory.Read32(sp + 4 * 0, 0x47004700);
                    ctx.R5 = Memory.Read32(sp + 4 * 1, 0x47004700);
                    ctx.R6 = Memory.Read32(sp + 4 * 2, 0x47004700);
                    ctx.R7 = Memory.Read32(sp + 4 * 3, 0x47004700);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                    ctx.R13 = (uint)(ctx.R13 + (4 * 4));
                }
                {
                    uint sp = ctx.R13;
                    // The saved R14 is popped into R0, so R0 leaves this method holding the return
                    // address rather than any result of the calls.
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0x680C680C);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    // A popped address that matches the incoming return address ends the method
                    // with a plain C# return. Any other address is handled as a jump.
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A redirected target inside this routine's own address range, 0x0804281A
                        // up to but not including 0x080428A0, cannot be entered from here and
                        // raises a JumpError. Targets outside that range go to
                        // Recomp.IndirectJump.
                        if ((targetAddress & ~1) >= 0x0804281A && (targetAddress & ~1) < 0x080428A0) {
                            throw Recomp.JumpError("sub_8042818", 0x804289A, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x80428a0
            public static void sub_80428A0(RecompContext ctx) {
                // The incoming return address with bit 0 cleared, saved for the check after the
                // pop.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    // Only R14 is pushed (one word), since no callee-saved registers are used in
                    // this method.
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with R1 = 0x29 and R2 = 1. R0 is not set here, so the caller's
                // R0 is passed through unchanged.
                ctx.R1 = (uint)0x29;
                {
                    // Flag-setting move of a constant into R2: with 1, N and Z both come out
                    // clear.
                    uint result = 0x1u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80428AB;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x80428AA, return at once and leave the
                // pushed R14 on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80428AA)) {
                    return;
                }
                // Pops the saved return address into R0 and compares it with lr_thumb. A mismatch
                // inside 0x080428A2–0x080428AD throws; any other mismatch is passed to
                // IndirectJump.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        if ((targetAddress & ~1) >= 0x080428A2 && (targetAddress & ~1) < 0x080428AE) {
                            throw Recomp.JumpError("sub_80428A0", 0x80428AC, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x80428b0
            public static void sub_80428B0(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the comparison after
                // the pop.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with the caller's R0, R1 = 0x1A9 and R2 = 0. sub_80428C4,
                // sub_80428D8 and sub_80428EC pass the same arguments and differ only in their
                // addresses.
                ctx.R1 = (uint)0x1A9;
                {
                    // Moving 0 into R2 with flags leaves N clear and Z set.
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80428BB;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x80428BA, return at once without popping.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80428BA)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A target that differs from the return address but falls inside
                        // 0x080428B2–0x080428C3 raises a JumpError.
                        if ((targetAddress & ~1) >= 0x080428B2 && (targetAddress & ~1) < 0x080428C4) {
                            throw Recomp.JumpError("sub_80428B0", 0x80428BC, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x80428c4
            public static void sub_80428C4(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with the caller's R0, R1 = 0x1A9 and R2 = 0. These are the
                // same arguments as sub_80428B0.
                ctx.R1 = (uint)0x1A9;
                {
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address passed to the callee is the odd 0x80428CF; resumption after
                // an unwind uses the even 0x80428CE.
                ctx.R14 = 0x80428CF;
                Funcs.sub_804151C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80428CE)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target inside this routine's range, 0x080428C6–0x080428D7,
                        // raises a JumpError; other mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x080428C6 && (targetAddress & ~1) < 0x080428D8) {
                            throw Recomp.JumpError("sub_80428C4", 0x80428D0, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x80428d8
            public static void sub_80428D8(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with the caller's R0, R1 = 0x1A9 and R2 = 0.
                ctx.R1 = (uint)0x1A9;
                {
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80428E3;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x80428E2, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80428E2)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x080428DA–0x080428EB raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x080428DA && (targetAddress & ~1) < 0x080428EC) {
                            throw Recomp.JumpError("sub_80428D8", 0x80428E4, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x80428ec
            public static void sub_80428EC(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with the caller's R0, R1 = 0x1A9 and R2 = 0.
                ctx.R1 = (uint)0x1A9;
                {
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80428F7;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x80428F6, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80428F6)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x080428EE–0x080428FF raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x080428EE && (targetAddress & ~1) < 0x08042900) {
                            throw Recomp.JumpError("sub_80428EC", 0x80428F8, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x8042900
            public static void sub_8042900(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared. The entry cost here
                // includes one extra fetch for the shift instruction.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Builds R1 with a shift: 0xD4 << 1 = 0x1A8. C takes bit 31 of the value before
                // the shift, which is 0 for this constant.
                ctx.R1 = (uint)0xD4;
                ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 <<= 1;
                {
                    // R2 = 0 for the call to sub_804151C, with the caller's R0 passed through.
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804290D;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x804290C, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804290C)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0xB500B500);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x08042902–0x0804290F raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x08042902 && (targetAddress & ~1) < 0x08042910) {
                            throw Recomp.JumpError("sub_8042900", 0x804290E, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x8042910
            public static void ShowVisualFlags(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with the caller's R0, R1 = 0x29 and R2 = 0. It differs from
                // sub_80428A0 only in passing R2 = 0 instead of 1.
                ctx.R1 = (uint)0x29;
                {
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804291B;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x804291A, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804291A)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x08042912–0x0804291D raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x08042912 && (targetAddress & ~1) < 0x0804291E) {
                            throw Recomp.JumpError("ShowVisualFlags", 0x804291C, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x8042920
            public static void sub_8042920(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // Calls sub_804151C with the caller's R0, R1 = 0x48 and R2 = 0.
                ctx.R1 = (uint)0x48;
                {
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804292B;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x804292A, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804292A)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x08042922–0x0804292D raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x08042922 && (targetAddress & ~1) < 0x0804292E) {
                            throw Recomp.JumpError("sub_8042920", 0x804292C, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x8042930
            public static void sub_8042930(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // R1 = 0xD3 << 1 = 0x1A6, and C is clear because bit 31 of 0xD3 is 0. R2 = 1 is
                // set below, and the caller's R0 is passed through.
                ctx.R1 = (uint)0xD3;
                ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 <<= 1;
                {
                    uint result = 0x1u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804293D;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x804293C, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804293C)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0xB500B500);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x08042932–0x0804293F raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x08042932 && (targetAddress & ~1) < 0x08042940) {
                            throw Recomp.JumpError("sub_8042930", 0x804293E, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x8042940
            public static void sub_8042940(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared for the final comparison.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // R1 = 0xC7 << 1 = 0x18E, and C is clear. R2 = 0 is set below, and the caller's R0
                // is passed through.
                ctx.R1 = (uint)0xC7;
                ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 <<= 1;
                {
                    uint result = 0x0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804294D;
                Funcs.sub_804151C(ctx);
                // On an unwind that cannot resume at 0x804294C, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804294C)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0xB500B500);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // A mismatched target in 0x08042942–0x0804294F raises a JumpError; other
                        // mismatches are passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x08042942 && (targetAddress & ~1) < 0x08042950) {
                            throw Recomp.JumpError("sub_8042940", 0x804294E, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }

            // Original function: 0x8042950
            public static void sub_8042950(RecompContext ctx) {
                // Saves the incoming return address with bit 0 cleared. It is compared only after
                // both nested calls have returned.
                uint lr_thumb = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint sp = ctx.R13;
                    uint spOffset = sp - (uint)(4 * 1);
                    Memory.Write32(spOffset + 4 * 0, ctx.R14);
                    ctx.R13 = (uint)(ctx.R13 - (4 * 1));
                }
                // R1 = 0xD8 << 1 = 0x1B0, and C is clear. R2 = 1 is set below for the first call,
                // with the caller's R0 passed through.
                ctx.R1 = (uint)0xD8;
                ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 <<= 1;
                {
                    uint result = 0x1u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x804295D;
                Funcs.sub_804151C(ctx);
                // An unwind here returns before the second call, so DungeonWaitFrames_Async runs
                // only after sub_804151C completes or resumes.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804295C)) {
                    return;
                }
                // Charges the two argument moves and the call setup for the second call; no event
                // check is made between the two calls.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Second call's arguments: R0 = 0xA (10) and R1 = 0x42 (66). The move into R1 also
                // sets N and Z from 0x42, so both come out clear.
                ctx.R0 = (uint)0xA;
                {
                    uint result = 0x42u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8042965;
                Funcs.DungeonWaitFrames_Async(ctx);
                // On an unwind that cannot resume at 0x8042964, return at once.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042964)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    ctx.R0 = Memory.Read32(sp + 4 * 0, 0xB500B500);
                    ctx.R13 = (uint)(ctx.R13 + 4);
                    uint targetAddress = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x01) > 0);
                    if ((targetAddress & ~1) != lr_thumb) {
                        // The range check spans 0x08042952–0x08042967, covering both call sites. A
                        // mismatched target inside it raises a JumpError; other mismatches are
                        // passed to IndirectJump.
                        if ((targetAddress & ~1) >= 0x08042952 && (targetAddress & ~1) < 0x08042968) {
                            throw Recomp.JumpError("sub_8042950", 0x8042966, targetAddress);
                        }
                        Recomp.IndirectJump(ctx, targetAddress);
                        return;
                    }
                }
            }
        }
    }
}
