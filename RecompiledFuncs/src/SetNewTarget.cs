/*
 * Runs three routines as register-level steps on a RecompContext, adding the cost of each step to
 * Scheduler.Cycles and handling due events on entry. SetNewTarget saves R4–R8 and the link value
 * on the stack in Memory and reads its inputs from R0–R3 and three caller stack words. It then
 * runs a chain of byte and halfword tests, calls GetTreatmentBetweenMonsters and sub_80571F0, and
 * may append R7 to a word array; R0 returns the running count. sub_8057070 returns the result of
 * GetMoveNumberOfChainedHits, or a DungeonRandRange result when that is zero, and MoveCausesPaused
 * returns 1 or 0 from four halfword compares. Each routine ends by popping the saved link value
 * and comparing it with the R14 it was entered with, jumping indirectly when they differ.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs are R0, a starting index; R1, the base of a word array; R2, whose sign-extended
        /// low four bits pick a case; R3, a value compared with R7; and the caller's stack words at
        /// SP, SP+4 and SP+8. R7 is loaded from the first stack word. When every test passes, R7 is
        /// written at R1 + index*4 and the index is incremented. R0 returns the index, unchanged if
        /// nothing was stored, and R4–R8 are restored before the return.
        /// </summary>
        public static void SetNewTarget(RecompContext ctx)
        {
            // Link value with bit 0 cleared; it is used only at the end, to tell a plain return
            // from a jump elsewhere.
            uint ra = ctx.R14 &~1u;
            // The entry cost is charged before the event check, so an event that falls due during
            // these first steps is handled before the frame is built.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 2, 4, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Five-word frame below SP: R4 at frame, R5 at +4, R6 at +8, R7 at +12 and the link
            // value at +16.
            uint frame = sp - 20;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            // Takes back the cycles that SequentialSaving reports for storing the five words one
            // after another.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20;
            // R8 is pushed through R7, which is free now that its value is in the frame; after
            // this push R13 is the entry SP minus 24.
            ctx.R7 = ctx.R8;
            sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R7); ctx.R13 = sp - 4;
            // The incoming R0, R1 and R3 move to R5, R8 and R4 so they stay available after R0–R3
            // are reused for loads and call arguments below.
            ctx.R5 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R4 = ctx.R3;
            // With R13 at entry SP minus 24, R13+24 is the caller's first stack word, +28 the
            // second and +32 the third; an entry SP of 0x1000 gives R13 = 0x0FE8 and reads at
            // 0x1000, 0x1004 and 0x1008.
            ctx.R7 = Loads.Word(ctx.R13 + 24, 68289554);
            ctx.R0 = Loads.Word(ctx.R13 + 32, 336729106);
            // A left shift and then an arithmetic right shift sign-extend the low halfword of R2:
            // 0x0000FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF, while 0x00000015 stays 0x15.
            ctx.R2 = ctx.R2 << 16;
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            // Keeps only the low byte of the third stack word (0x1234 becomes 0x34) and parks it
            // in R12 for the test further down, since R0 is reused before then.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R12 = ctx.R0;
            // R6 is the flag that decides whether R7 is stored; it is only final after sub_80571F0
            // has been consulted.
            ctx.R6 = 0; // mov
            // R1 keeps the word at R7+112 and is used as the base for the byte reads at +8 and
            // +164 below, all of which happen before any call.
            ctx.R1 = Loads.Word(ctx.R7 + 112, 2287503448);
            ctx.R3 = Loads.Word(ctx.R13 + 28, 687614204);
            // The halfword at offset 2 of the second stack word is compared with 0xfc. The routine
            // skips to the end only when it equals 0xfc and R4 equals R7; in every other case the
            // checks go on.
            ctx.R0 = Loads.Halfword(ctx.R3 + 2, 3506557185);
            uint cmp = ctx.R0 - 0xfc;
            ctx.Z = cmp == 0;
            // When skip is set, the epilogue runs at once and R0 returns R5 unchanged.
            bool skip = false;
            if (!ctx.Z)
            {
                // Each branch adds the fetch cost of the path it takes, so the taken side and the
                // fall-through side charge different amounts.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                cmp = ctx.R4 - ctx.R7;
                ctx.Z = cmp == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    skip = true;
                }
            }
            if (!skip)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A byte of 1 at R1+8 ends the routine with no store. A byte of 4 or 1 at R1+164
                // does the same.
                ctx.R0 = Memory.Read8(ctx.R1 + 8, 3495415895);
                cmp = ctx.R0 - 1;
                ctx.Z = cmp == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 164;
                    ctx.R0 = Memory.Read8(ctx.R0, 3495088210);
                    cmp = ctx.R0 - 4;
                    ctx.Z = cmp == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        cmp = ctx.R0 - 1;
                        ctx.Z = cmp == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // A nonzero low byte from the third stack word sets the flag at once,
                            // without looking at R2 or making any call.
                            ctx.R0 = ctx.R12;
                            cmp = ctx.R0;
                            ctx.Z = cmp == 0;
                            bool setTarget;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                setTarget = true;
                            }
                            else
                            {
                                // When that byte is zero, the case is R2 & 15. For example, R2 =
                                // 0xFFF5 sign-extends to 0xFFFFFFF5 and masks to 5.
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = 15u;
                                ctx.R0 = ctx.R0 & ctx.R2;
                                cmp = ctx.R0;
                                ctx.Z = cmp == 0;
                                // firstCheck stays true only for a masked value of 0 or 4. Every
                                // other value goes to the else chain, which tests 1, 2, 5, 6 and 3
                                // in turn.
                                bool firstCheck = true;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    cmp = ctx.R0 - 4;
                                    ctx.Z = cmp == 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        firstCheck = false;
                                    }
                                }
                                if (firstCheck)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    // Call arguments are R0 = R4, R1 = R7, R2 = 1 and R3 = 0.
                                    // Adding zero only copies R7, so C and V come out false;
                                    // moving zero leaves N false and Z true.
                                    ctx.R0 = ctx.R4;
                                    uint target = ctx.R7;
                                    uint zero = 0;
                                    uint sum = target + zero;
                                    ctx.C = sum < target;
                                    ctx.V = (int)((target ^ sum) & (zero ^ sum)) < 0;
                                    ctx.R1 = sum;
                                    ctx.R2 = 1;
                                    uint none = 0;
                                    ctx.N = (int)none < 0;
                                    ctx.Z = none == 0;
                                    ctx.R3 = none;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // The return address is the resume point 0x8056fdc with bit 0
                                    // set: 134574045 is 0x8056fdd.
                                    ctx.R14 = 134574045;
                                    Funcs.GetTreatmentBetweenMonsters(ctx);
                                    // If the call left the runtime unwinding and it can't resume
                                    // at the next address, this method returns at once without its
                                    // epilogue, leaving registers and R13 as they are.
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056fdc)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Only the low byte of the result counts: a result of 0x101
                                    // becomes 1 and sets the flag, and 0x100 becomes 0 and does
                                    // not.
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    cmp = ctx.R0 - 1;
                                    ctx.Z = cmp == 0;
                                    setTarget = ctx.Z;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // For a masked value of 1 the routine makes the same call, but
                                    // the flag is set when the result's low byte is zero, the
                                    // reverse of the 0/4 case.
                                    cmp = ctx.R0 - 1;
                                    ctx.Z = cmp == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R4;
                                        uint target = ctx.R7;
                                        uint zero = 0;
                                        uint sum = target + zero;
                                        ctx.C = sum < target;
                                        ctx.V = (int)((target ^ sum) & (zero ^ sum)) < 0;
                                        ctx.R1 = sum;
                                        ctx.R2 = 1;
                                        uint none = 0;
                                        ctx.N = (int)none < 0;
                                        ctx.Z = none == 0;
                                        ctx.R3 = none;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134574071;
                                        Funcs.GetTreatmentBetweenMonsters(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8056ff6)) return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Shifting left by 24 without shifting back tests only the
                                        // low byte for zero.
                                        ctx.R0 = ctx.R0 << 24;
                                        cmp = ctx.R0;
                                        ctx.Z = cmp == 0;
                                        setTarget = ctx.Z;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    else
                                    {
                                        // Each miss in this chain charges the branch cost before
                                        // the next compare, so later cases cost more cycles to
                                        // reach.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        cmp = ctx.R0 - 2;
                                        ctx.Z = cmp == 0;
                                        if (ctx.Z)
                                        {
                                            // A masked value of 2 sets the flag with no call.
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            setTarget = true;
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            cmp = ctx.R0 - 5;
                                            ctx.Z = cmp == 0;
                                            if (ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                // A masked value of 5 sets the flag only when R4
                                                // differs from R7.
                                                cmp = ctx.R4 - ctx.R7;
                                                ctx.Z = cmp == 0;
                                                setTarget = !ctx.Z;
                                                if (ctx.Z)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                cmp = ctx.R0 - 6;
                                                ctx.Z = cmp == 0;
                                                if (ctx.Z)
                                                {
                                                    // A masked value of 6 makes the same call. A nonzero
                                                    // low byte in the result clears the flag; a zero one
                                                    // falls back to the R4-differs-from-R7 test.
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R4;
                                                    uint target = ctx.R7;
                                                    uint zero = 0;
                                                    uint sum = target + zero;
                                                    ctx.C = sum < target;
                                                    ctx.V = (int)((target ^ sum) & (zero ^ sum)) < 0;
                                                    ctx.R1 = sum;
                                                    ctx.R2 = 1;
                                                    uint none = 0;
                                                    ctx.N = (int)none < 0;
                                                    ctx.Z = none == 0;
                                                    ctx.R3 = none;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 134574109;
                                                    Funcs.GetTreatmentBetweenMonsters(ctx);
                                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805701c)) return;
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R0 << 24;
                                                    cmp = ctx.R0;
                                                    ctx.Z = cmp == 0;
                                                    if (!ctx.Z)
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        setTarget = false;
                                                    }
                                                    else
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                        cmp = ctx.R4 - ctx.R7;
                                                        ctx.Z = cmp == 0;
                                                        setTarget = !ctx.Z;
                                                        if (ctx.Z)
                                                        {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else
                                                        {
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    // This is the last test: a masked value of 3 sets
                                                    // the flag, and 7 through 15 leave it clear.
                                                    cmp = ctx.R0 - 3;
                                                    ctx.Z = cmp == 0;
                                                    setTarget = ctx.Z;
                                                    if (!ctx.Z)
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A flag set here can still be cleared by the result of sub_80571F0
                            // below.
                            if (setTarget)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 1;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            // sub_80571F0 gets R0 = R7 and R1 = the second caller stack word, the
                            // same word whose halfword was tested against 0xfc. It is called
                            // whether or not the flag is set.
                            uint chosen = ctx.R7;
                            uint noOffset = 0;
                            uint arg = chosen + noOffset;
                            ctx.N = (int)arg < 0;
                            ctx.Z = arg == 0;
                            ctx.C = arg < chosen;
                            ctx.V = (int)((chosen ^ arg) & (noOffset ^ arg)) < 0;
                            ctx.R0 = arg;
                            ctx.R1 = Loads.Word(ctx.R13 + 28, 4175296733);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134574135;
                            Funcs.sub_80571F0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057036)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // A nonzero low byte in the result clears R6, which cancels the store.
                            ctx.R0 = ctx.R0 << 24;
                            cmp = ctx.R0;
                            ctx.Z = cmp == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // With R6 zero, no slot is written and R5 returns unchanged.
                            cmp = ctx.R6;
                            ctx.Z = cmp == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Signed compare of the index with 0x3f, where "greater than"
                                // skips the store. R5 = 64 gives cmp = 1 with N, Z and V false, so
                                // it skips. R5 = 63 gives Z true, so it stores into slot 63 and
                                // leaves R5 at 64.
                                uint count = ctx.R5;
                                cmp = count - 0x3f;
                                ctx.N = (int)cmp < 0;
                                ctx.Z = cmp == 0;
                                ctx.V = (int)((count ^ 0x3f) & (count ^ cmp)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                                    // The slot address is R8 + R5*4; with R5 = 3 it is R8 + 12.
                                    ctx.R0 = ctx.R5 << 2;
                                    ctx.R0 = ctx.R0 + ctx.R8;
                                    Memory.Write32(ctx.R0, ctx.R7);
                                    // Re-reads the word at R7+112, because R1 has been overwritten
                                    // since, and tests its byte at +6. The fixed word at 33797176
                                    // is looked at only when that byte is zero.
                                    ctx.R0 = Loads.Word(ctx.R7 + 112, 671098880);
                                    ctx.R0 = Memory.Read8(ctx.R0 + 6, 3506753796);
                                    cmp = ctx.R0;
                                    ctx.Z = cmp == 0;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                        ctx.R1 = 33797176;
                                        ctx.R0 = Loads.Word(ctx.R1, 3506491648);
                                        cmp = ctx.R0;
                                        ctx.Z = cmp == 0;
                                        // R7 is written to the fixed word only while that word is
                                        // zero, so the first value written there stays.
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                            Memory.Write32(ctx.R1, ctx.R7);
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // The index advances only after a store, so R5 counts the
                                    // slots filled.
                                    ctx.R5 = ctx.R5 + 1;
                                }
                            }
                        }
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // R0 = R5 is the return value; the flags are those of adding zero.
            uint found = ctx.R5;
            uint noAdd = 0;
            uint total = found + noAdd;
            ctx.N = (int)total < 0;
            ctx.Z = total == 0;
            ctx.C = total < found;
            ctx.V = (int)((found ^ total) & (noAdd ^ total)) < 0;
            ctx.R0 = total;
            // Pops run in reverse order of the pushes: R8 through R3 first, then R4–R7 as four
            // sequential words, then the saved link value into R1.
            uint top = ctx.R13;
            ctx.R3 = Memory.Read32(top, 3169893616);
            ctx.R13 = top + 4;
            ctx.R8 = ctx.R3;
            uint regs = ctx.R13;
            ctx.R4 = Memory.Read32(regs, 1191724808);
            ctx.R5 = Memory.Read32(regs + 4, 1191724808);
            ctx.R6 = Memory.Read32(regs + 8, 1191724808);
            ctx.R7 = Memory.Read32(regs + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(regs, 4);
            ctx.R13 = regs + 16;
            uint link = ctx.R13;
            ctx.R1 = Memory.Read32(link, 3023615032);
            ctx.R13 = link + 4;
            uint pc = ctx.R1;
            // The jump cost depends on the target and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
            // A popped link equal to the entry R14, ignoring bit 0, is a plain return. Otherwise a
            // target inside this routine's own address range raises JumpError, and any other
            // target is handed to Recomp.IndirectJump.
            if ((pc &~1u) != ra)
            {
                if ((pc &~1u) >= 0x08056f82 && (pc &~1u) < 0x08057070)
                    throw Recomp.JumpError("SetNewTarget", 0x805706a, pc);
                Recomp.IndirectJump(ctx, pc);
            }
        }
        /// <summary>
        /// Saves the link value, calls GetMoveNumberOfChainedHits and returns its R0. A zero result
        /// is replaced by a DungeonRandRange call made with R0 = 2 and R1 = 6; nonzero results pass
        /// through untouched.
        /// </summary>
        public static void sub_8057070(RecompContext ctx)
        {
            uint ra = ctx.R14 &~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13; Memory.Write32(sp - 4, ctx.R14); ctx.R13 = sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134574199 is 0x8057077, the resume point 0x8057076 with bit 0 set.
            ctx.R14 = 134574199;
            Funcs.GetMoveNumberOfChainedHits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057076)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Comparing with zero leaves C always true, since every unsigned value is at least 0,
            // and V always false; only Z picks the branch.
            uint hits = ctx.R0;
            uint zero = 0;
            uint diff = hits - zero;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = hits >= zero;
            ctx.V = (int)((hits ^ zero) & (hits ^ diff)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 returns whatever DungeonRandRange leaves there; no clamping is done here.
                ctx.R0 = 2;
                uint max = 6;
                ctx.N = (int)max < 0;
                ctx.Z = max == 0;
                ctx.R1 = max;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134574211;
                Funcs.DungeonRandRange(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8057082)) return;
            }
            // The link value is popped into R1, so R1 is not kept for the caller.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            ctx.R1 = Memory.Read32(top, 0);
            ctx.R13 = top + 4;
            uint pc = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
            if ((pc &~1u) != ra)
            {
                if ((pc &~1u) >= 0x08057072 && (pc &~1u) < 0x08057086)
                    throw Recomp.JumpError("sub_8057070", 0x8057084, pc);
                Recomp.IndirectJump(ctx, pc);
            }
        }
        /// <summary>
        /// Reads the halfword at R0+2 and compares it in turn with 0xee, 0xef, 0xf2 and 0x110. Any
        /// match returns 1 in R0 and no match returns 0; R1 ends up holding the popped link value.
        /// </summary>
        public static void MoveCausesPaused(RecompContext ctx)
        {
            uint ra = ctx.R14 &~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13; Memory.Write32(sp - 4, ctx.R14); ctx.R13 = sp - 4;
            // The halfword is loaded once into R1, and each compare reuses it.
            ctx.R1 = Loads.Halfword(ctx.R0 + 2, 3490304009);
            uint moveId = ctx.R1;
            uint id = 0xee;
            uint cmp = moveId - id;
            ctx.Z = cmp == 0;
            ctx.C = moveId >= id;
            ctx.V = (int)((moveId ^ id) & (moveId ^ cmp)) < 0;
            // pauses starts true so that every match falls through to setting R0 = 1; only a miss
            // on the last compare clears it.
            bool pauses = true;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                moveId = ctx.R1;
                id = 0xef;
                cmp = moveId - id;
                ctx.Z = cmp == 0;
                ctx.C = moveId >= id;
                ctx.V = (int)((moveId ^ id) & (moveId ^ cmp)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    moveId = ctx.R1;
                    id = 0xf2;
                    cmp = moveId - id;
                    ctx.Z = cmp == 0;
                    ctx.C = moveId >= id;
                    ctx.V = (int)((moveId ^ id) & (moveId ^ cmp)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Builds 0x88 << 1 = 0x110 (272) in two steps. Overwriting R0 here is
                        // harmless, since R0 is rewritten on both outcomes.
                        ctx.R0 = 0x88;
                        ctx.R0 = ctx.R0 << 1;
                        moveId = ctx.R1;
                        id = ctx.R0;
                        cmp = moveId - id;
                        ctx.Z = cmp == 0;
                        ctx.C = moveId >= id;
                        ctx.V = (int)((moveId ^ id) & (moveId ^ cmp)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // The no-match result, 0, with N false and Z true.
                            uint none = 0;
                            ctx.N = (int)none < 0;
                            ctx.Z = none == 0;
                            ctx.R0 = none;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            pauses = false;
                        }
                    }
                }
            }
            if (pauses)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint one = 1;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0;
                ctx.R0 = one;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            ctx.R1 = Memory.Read32(top, 0);
            ctx.R13 = top + 4;
            uint pc = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1) != 0);
            // Same return rule as the other routines: a match with the entry R14 is a plain
            // return, a target inside this routine's range raises JumpError, and any other target
            // goes to IndirectJump.
            if ((pc &~1u) != ra)
            {
                if ((pc &~1u) >= 0x0805708a && (pc &~1u) < 0x080570aa)
                    throw Recomp.JumpError("MoveCausesPaused", 0x80570a8, pc);
                Recomp.IndirectJump(ctx, pc);
            }
        }
    }
}
