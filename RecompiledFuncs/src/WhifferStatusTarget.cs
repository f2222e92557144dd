/*
 * Two routines act on a target entity through an emulated register context. Each one saves
 * registers on the emulated stack and checks the target with EntityIsValid, then calls
 * SubstitutePlaceholderStringTags. It then looks at a byte at offset 220 of a block reached
 * through the word at target+112: if the byte already holds the routine's code, it only calls
 * TryDisplayDungeonLoggableMessage3_Async; otherwise it first writes the code and a turn byte.
 * WhifferStatusTarget also stops early when SafeguardIsActive returns a nonzero byte. Every step
 * charges Scheduler.Cycles, each call is followed by an unwinding check that can leave at once,
 * and both routines end by popping a return word and either returning or calling
 * Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes a first value in R0, the target entity in R1 (checked with EntityIsValid) and
            /// a value in R2 that becomes the turn byte, and uses code 2 at offset 220.
            /// </summary>
            public static void WhifferStatusTarget(RecompContext ctx)
            {
                // The caller's return point with its low bit cleared. The epilogue compares the
                // popped return word against it to choose between a plain C# return and an
                // indirect jump.
                uint jumpReg = ctx.R14 & 0xfffffffe;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Pending scheduler events are handled once, at entry, before any state is
                // touched. Later cycle charges in this method do not check again.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words below the stack pointer, lowest address
                // first. With R13 = 0x1000 the words land at 0xFEC..0xFFC and R13 becomes 0xFEC.
                // The epilogue reads R4–R7 back from the same offsets and then the R14 word as the
                // return address, so both orders must match.
                uint t8 = ctx.R13;
                uint t9 = t8 - 20;
                Memory.Write32(t9, ctx.R4);
                Memory.Write32(t9 + 4, ctx.R5);
                Memory.Write32(t9 + 8, ctx.R6);
                Memory.Write32(t9 + 12, ctx.R7);
                Memory.Write32(t9 + 16, ctx.R14);
                // Cycle charges are reduced by the amount SequentialSaving computes for five
                // consecutive stores starting at t9.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t9, 5);
                ctx.R13 = t8 - 20;
                // The incoming R0, R1 and R2 move into R6, R4 and R7, which this method restores
                // on exit. R4 and R6 are read again after the calls below, and R7 only once, for
                // the turn byte.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R7 = ctx.R2;
                uint t0;
                uint t3;
                uint t5;
                uint t6;
                uint t7;
                uint t1;
                uint t2;
                uint t4;
                // Adding zero copies R4 into R0 as the argument to EntityIsValid and also sets
                // flags. N and Z follow the value, while C and V always come out false because
                // nothing is added.
                t0 = ctx.R4;
                t1 = 0;
                t2 = t0 + t1;
                ctx.N = (int)(t2) < 0;
                ctx.Z = t2 == 0;
                ctx.C = t2 < t0;
                ctx.V = ((t0 ^ t2) & (t1 ^ t2)) >> 31 != 0;
                ctx.R0 = t2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the point after the call. If the call ends while unwinding and
                // TryResumeAt rejects that value with its low bit cleared, this method returns at
                // once without its epilogue, leaving R13 and R4–R7 as they are.
                ctx.R14 = 134709851;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709850))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the test reads a
                // byte-sized answer. For example, 0x100 becomes 0 and counts as false, while 0x01
                // becomes 0x01000000 and counts as true.
                ctx.R0 = ctx.R0 << 24;
                t3 = ctx.R0;
                t4 = 0;
                t5 = t3 - t4;
                ctx.N = (int)(t5) < 0;
                ctx.Z = t5 == 0;
                ctx.C = t3 >= t4;
                ctx.V = ((t3 ^ t4) & (t3 ^ t5)) >> 31 != 0;
                // A zero byte from EntityIsValid skips all work and goes straight to the epilogue.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Arguments for SafeguardIsActive are the first incoming value in R0, the
                    // target in R1, and the constant 1 in R2, with flags set from it.
                    ctx.R0 = ctx.R6;
                    t6 = ctx.R4;
                    t7 = 0;
                    t8 = t6 + t7;
                    ctx.C = t8 < t6;
                    ctx.V = ((t6 ^ t8) & (t7 ^ t8)) >> 31 != 0;
                    ctx.R1 = t8;
                    t9 = 1;
                    ctx.N = (int)(t9) < 0;
                    ctx.Z = t9 == 0;
                    ctx.R2 = t9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134709867;
                    Funcs.SafeguardIsActive(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709866))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    t0 = ctx.R0;
                    t1 = 0;
                    t2 = t0 - t1;
                    ctx.N = (int)(t2) < 0;
                    ctx.Z = t2 == 0;
                    ctx.C = t0 >= t1;
                    ctx.V = ((t0 ^ t1) & (t0 ^ t2)) >> 31 != 0;
                    // A nonzero byte from SafeguardIsActive ends the method without touching the
                    // bytes at offsets 220 and 221.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // R5 takes the word at target+112, the base of the block whose bytes at
                        // offsets 220 and 221 are read and written below. R5 is read again after
                        // SubstitutePlaceholderStringTags, which gets 33742744, the target and
                        // zero in R0–R2.
                        ctx.R5 = Loads.Word(ctx.R4 + 112, 471931937);
                        ctx.R0 = 33742744;
                        t3 = ctx.R4;
                        t4 = 0;
                        t5 = t3 + t4;
                        ctx.C = t5 < t3;
                        ctx.V = ((t3 ^ t5) & (t4 ^ t5)) >> 31 != 0;
                        ctx.R1 = t5;
                        t6 = 0;
                        ctx.N = (int)(t6) < 0;
                        ctx.Z = t6 == 0;
                        ctx.R2 = t6;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134709885;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709884))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 220;
                        // The byte at R5+220 is compared with 2. Only Z is updated here, and the
                        // branch reads nothing else.
                        ctx.R0 = Memory.Read8(ctx.R1, 3491024916);
                        t7 = ctx.R0 - 2;
                        ctx.Z = t7 == 0;
                        // When the byte already equals 2, nothing is written. The word stored at
                        // 135247776 goes in R2 for TryDisplayDungeonLoggableMessage3_Async, with
                        // the first incoming value and the target in R0 and R1.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 135247776;
                            ctx.R2 = Loads.Word(ctx.R0, 471931937);
                            ctx.R0 = ctx.R6;
                            t4 = ctx.R4;
                            t5 = 0;
                            t6 = t4 + t5;
                            ctx.N = (int)(t6) < 0;
                            ctx.Z = t6 == 0;
                            ctx.C = t6 < t4;
                            ctx.V = ((t4 ^ t6) & (t5 ^ t6)) >> 31 != 0;
                            ctx.R1 = t6;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134709949;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709948))
                            {
                                return;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                            ctx.R0 = 2;
                            // R1 still holds R5+220 from the read above, so this store sets that
                            // byte to 2.
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            // The byte at R5+221 gets the incoming R2 plus one, cut to a byte. For
                            // example, R7 = 4 stores 5, and R7 = 255 stores 0.
                            ctx.R1 = ctx.R7 + 1;
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 + 221;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            t8 = ctx.R4;
                            t9 = 0;
                            t0 = t8 + t9;
                            ctx.N = (int)(t0) < 0;
                            ctx.Z = t0 == 0;
                            ctx.C = t0 < t8;
                            ctx.V = ((t8 ^ t0) & (t9 ^ t0)) >> 31 != 0;
                            ctx.R0 = t0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134709913;
                            // sub_8041CEC gets the target in R0, and R0 is reloaded right after.
                            Funcs.sub_8041CEC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709912))
                            {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 135247744;
                            // The word stored at 135247744 goes in R2 for
                            // TryDisplayDungeonLoggableMessage3_Async, with the first incoming
                            // value and the target in R0 and R1.
                            ctx.R2 = Loads.Word(ctx.R0, 471931937);
                            ctx.R0 = ctx.R6;
                            t1 = ctx.R4;
                            t2 = 0;
                            t3 = t1 + t2;
                            ctx.N = (int)(t3) < 0;
                            ctx.Z = t3 == 0;
                            ctx.C = t3 < t1;
                            ctx.V = ((t1 ^ t3) & (t2 ^ t3)) >> 31 != 0;
                            ctx.R1 = t3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134709925;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709924))
                            {
                                return;
                            }
                            // Extra cycles are charged only on the write path, before it joins the
                            // shared UpdateStatusIconFlags step. Neither charge changes a
                            // register.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t7 = ctx.R4;
                        t8 = 0;
                        t9 = t7 + t8;
                        ctx.N = (int)(t9) < 0;
                        ctx.Z = t9 == 0;
                        ctx.C = t9 < t7;
                        ctx.V = ((t7 ^ t9) & (t8 ^ t9)) >> 31 != 0;
                        ctx.R0 = t9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134709955;
                        // Both outcomes of the byte test end here, so UpdateStatusIconFlags runs
                        // for the target whether or not the bytes were written.
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709954))
                        {
                            return;
                        }
                    }
                }
                // Reads R4–R7 back from the four words at R13 and moves R13 up by 16. It then pops
                // the saved R14 word into R0 rather than R14 and moves R13 up 4 more, undoing the
                // 20 bytes pushed at entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint t0A = ctx.R13; uint t0B = t0A;
                ctx.R4 = Memory.Read32(t0B, 1191200512);
                ctx.R5 = Memory.Read32(t0B + 4, 1191200512);
                ctx.R6 = Memory.Read32(t0B + 8, 1191200512);
                ctx.R7 = Memory.Read32(t0B + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t0B, 4);
                ctx.R13 = t0A + 16;
                uint t1A = ctx.R13; uint t1B = t1A;
                ctx.R0 = Memory.Read32(t1B, 3080763296);
                ctx.R13 = t1A + 4;
                t0 = ctx.R0;
                // JumpCycles is given the target and whether its low bit is set. The bit is then
                // masked off for the comparisons.
                Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1) != 0);
                // When the popped address equals the entry-time return point, the method simply
                // returns to its C# caller. An address inside [134709838, 134709964), the range
                // holding every resume point used in this method, raises JumpError naming this
                // method. Any other address goes to Recomp.IndirectJump.
                if ((t0 & ~1) != jumpReg)
                {
                    if ((t0 & ~1) >= 134709838 && (t0 & ~1) < 134709964)
                    {
                        throw Recomp.JumpError("WhifferStatusTarget", 134709958, t0);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, t0);
                    }
                }
            }

            /// <summary>
            /// Follows the same steps as WhifferStatusTarget, but with code 3 instead of 2, no
            /// SafeguardIsActive check and no R2 argument. The turn byte comes from
            /// CalculateStatusTurns, and only R4, R5, R6 and R14 are saved.
            /// </summary>
            public static void FixedDamageStatusTarget(RecompContext ctx)
            {
                uint jumpReg = ctx.R14 & 0xfffffffe;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as four words. With R13 = 0x1000 they go to
                // 0xFF0..0xFFC and R13 becomes 0xFF0, matching the three-register pop and
                // return-word pop at the end.
                uint t0 = ctx.R13;
                uint t1 = t0 - 16;
                Memory.Write32(t1, ctx.R4);
                Memory.Write32(t1 + 4, ctx.R5);
                Memory.Write32(t1 + 8, ctx.R6);
                Memory.Write32(t1 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 4);
                ctx.R13 = t0 - 16;
                // R0 goes to R6 and the target in R1 goes to R4. Both are restored on exit and
                // read again after the calls.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                uint t2;
                uint t5;
                uint t6;
                uint t7;
                uint t8;
                uint t9;
                uint t0A;
                uint t0B;
                uint t1A;
                uint t1B;
                uint t2A;
                uint t2B;
                uint t3;
                uint t4;
                // Adding zero copies the target into R0 for EntityIsValid, and this form always
                // leaves C and V false.
                t2 = ctx.R4;
                t3 = 0;
                t4 = t2 + t3;
                ctx.N = (int)(t4) < 0;
                ctx.Z = t4 == 0;
                ctx.C = t4 < t2;
                ctx.V = ((t2 ^ t4) & (t3 ^ t4)) >> 31 != 0;
                ctx.R0 = t4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134709977;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709976))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result decides the branch, and a zero byte
                // skips straight to the epilogue.
                ctx.R0 = ctx.R0 << 24;
                t5 = ctx.R0;
                t6 = 0;
                t7 = t5 - t6;
                ctx.N = (int)(t7) < 0;
                ctx.Z = t7 == 0;
                ctx.C = t5 >= t6;
                ctx.V = ((t5 ^ t6) & (t5 ^ t7)) >> 31 != 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 is loaded from target+112 before SubstitutePlaceholderStringTags, which
                    // gets 33742744, the target and zero in R0–R2. R5 is read again afterwards to
                    // reach the bytes at offsets 220 and 221.
                    ctx.R5 = Loads.Word(ctx.R4 + 112, 471931937);
                    ctx.R0 = 33742744;
                    t8 = ctx.R4;
                    t9 = 0;
                    t0A = t8 + t9;
                    ctx.C = t0A < t8;
                    ctx.V = ((t8 ^ t0A) & (t9 ^ t0A)) >> 31 != 0;
                    ctx.R1 = t0A;
                    t0B = 0;
                    ctx.N = (int)(t0B) < 0;
                    ctx.Z = t0B == 0;
                    ctx.R2 = t0B;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134709995;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134709994))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 220;
                    ctx.R0 = Memory.Read8(ctx.R1, 3491483675);
                    // When the byte at R5+220 already equals 3, nothing is written. The word
                    // stored at 135248100 then goes in R2 for
                    // TryDisplayDungeonLoggableMessage3_Async.
                    t1A = ctx.R0 - 3;
                    ctx.Z = t1A == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135248100;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937);
                        ctx.R0 = ctx.R6;
                        t9 = ctx.R4;
                        t0A = 0;
                        t0B = t9 + t0A;
                        ctx.N = (int)(t0B) < 0;
                        ctx.Z = t0B == 0;
                        ctx.C = t0B < t9;
                        ctx.V = ((t9 ^ t0B) & (t0A ^ t0B)) >> 31 != 0;
                        ctx.R1 = t0B;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134710073;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710072))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        ctx.R0 = 3;
                        // R1 still addresses R5+220, so this store writes 3 there before the turn
                        // count is computed.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // CalculateStatusTurns is called with the target in R0, the constant
                        // 135220932 in R1 and zero in R2.
                        ctx.R1 = 135220932;
                        t1B = ctx.R4;
                        t2A = 0;
                        t2B = t1B + t2A;
                        ctx.C = t2B < t1B;
                        ctx.V = ((t1B ^ t2B) & (t2A ^ t2B)) >> 31 != 0;
                        ctx.R0 = t2B;
                        t2 = 0;
                        ctx.N = (int)(t2) < 0;
                        ctx.Z = t2 == 0;
                        ctx.R2 = t2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134710019;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710018))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // The returned count plus one is stored as a byte at R5+221. A result of 2
                        // stores 3, and 255 wraps to 0.
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 221;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        t3 = ctx.R4;
                        t4 = 0;
                        t5 = t3 + t4;
                        ctx.N = (int)(t5) < 0;
                        ctx.Z = t5 == 0;
                        ctx.C = t5 < t3;
                        ctx.V = ((t3 ^ t5) & (t4 ^ t5)) >> 31 != 0;
                        ctx.R0 = t5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134710033;
                        // nullsub_79 gets the target in R0, and R0 is reloaded right after.
                        Funcs.nullsub_79(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710032))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135248060;
                        // The word stored at 135248060 goes in R2 for
                        // TryDisplayDungeonLoggableMessage3_Async, with the first incoming value
                        // and the target in R0 and R1.
                        ctx.R2 = Loads.Word(ctx.R0, 471931937);
                        ctx.R0 = ctx.R6;
                        t6 = ctx.R4;
                        t7 = 0;
                        t8 = t6 + t7;
                        ctx.N = (int)(t8) < 0;
                        ctx.Z = t8 == 0;
                        ctx.C = t8 < t6;
                        ctx.V = ((t6 ^ t8) & (t7 ^ t8)) >> 31 != 0;
                        ctx.R1 = t8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134710045;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710044))
                        {
                            return;
                        }
                        // Extra cycles are charged only on the write path, before it joins the
                        // shared UpdateStatusIconFlags step.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    t1A = ctx.R4;
                    t1B = 0;
                    t2A = t1A + t1B;
                    ctx.N = (int)(t2A) < 0;
                    ctx.Z = t2A == 0;
                    ctx.C = t2A < t1A;
                    ctx.V = ((t1A ^ t2A) & (t1B ^ t2A)) >> 31 != 0;
                    ctx.R0 = t2A;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134710079;
                    // Runs for every target that passed EntityIsValid, after either the no-write
                    // path or the write path.
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134710078))
                    {
                        return;
                    }
                }
                // Pops R4–R6 from three words, then the saved R14 word into R0. This moves R13 up
                // by 16 in total to match the entry push.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint t2C = ctx.R13; uint t2D = t2C;
                ctx.R4 = Memory.Read32(t2D, 1191200512);
                ctx.R5 = Memory.Read32(t2D + 4, 1191200512);
                ctx.R6 = Memory.Read32(t2D + 8, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t2D, 3);
                ctx.R13 = t2C + 12;
                uint t3A = ctx.R13; uint t3B = t3A;
                ctx.R0 = Memory.Read32(t3B, 3101997284);
                ctx.R13 = t3A + 4;
                t2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t2, (t2 & 1) != 0);
                // A popped address equal to the entry-time return point means a plain C# return.
                // An address in [134709966, 134710088), which holds every resume point of this
                // method, raises JumpError, and any other address goes to Recomp.IndirectJump.
                if ((t2 & ~1) != jumpReg)
                {
                    if ((t2 & ~1) >= 134709966 && (t2 & ~1) < 134710088)
                    {
                        throw Recomp.JumpError("FixedDamageStatusTarget", 134710082, t2);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, t2);
                    }
                }
            }
        }
    }
}
