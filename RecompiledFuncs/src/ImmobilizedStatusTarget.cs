/*
 * Two routines that work on guest ARM Thumb CPU state held in a RecompContext. Each checks the
 * value passed in R1 with EntityIsValid, then reads a byte at offset 176 of the structure whose
 * address is stored at offset 112 of that value. Depending on that byte, it sets it to a new code,
 * stores a turn count from CalculateStatusTurns at offsets 184 and 185, and shows messages through
 * SubstitutePlaceholderStringTags and TryDisplayDungeonLoggableMessage3_Async; paths that get that
 * far end with UpdateStatusIconFlags. Guest R4–R7 and R14, plus R8 in the second routine, are
 * pushed to guest stack memory at entry and popped at exit, and Scheduler.Cycles is charged block
 * by block. Every guest call sets R14 to a return marker and is followed by an unwinding check
 * that can end the routine early, and the popped return address decides between a plain return and
 * Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs are guest R0, kept in R7 and used as the first message argument, and R1, kept in
        /// R5. The results are only writes to guest memory and the calls made. It ends with no
        /// status change when EntityIsValid gives a zero low byte or SafeguardIsActive gives a
        /// nonzero low byte.
        /// </summary>
        public static void ImmobilizedStatusTarget(RecompContext ctx)
        {
            // The entry return address with its low bit cleared; at the end it is compared with
            // the popped return address to tell a normal return from a jump elsewhere.
            uint varR14 = ctx.R14 & 4294967294u;
            // Prologue fetch cycles are charged first, so pending scheduler events run before any
            // guest memory is touched; this is the only event check in the method.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words below R13, lowest register at the lowest address,
            // matching the four-word pop and the one-word pop in the epilogue; R4–R7 must hold
            // their values across the calls below.
            uint temp0 = ctx.R13;
            uint temp1 = temp0 - 20u;
            Write32(temp1, ctx.R4);
            Write32(temp1 + 4u, ctx.R5);
            Write32(temp1 + 8u, ctx.R6);
            Write32(temp1 + 12u, ctx.R7);
            Write32(temp1 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1, 5);
            ctx.R13 = temp0 - 20u;
            // R7 keeps the caller's R0 and R5 keeps R1 for the whole method, because R0–R3 are
            // overwritten by every callee.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Adding zero copies R5 into R0 while setting flags like a flag-setting add: N and Z
            // come from the value, and C and V always end up false. The same pattern recurs below
            // wherever the R1 value is passed as an argument.
            uint temp2 = ctx.R5;
            uint temp3 = 0u;
            uint temp4 = temp2 + temp3;
            ctx.N = (int)(temp4) < 0;
            ctx.Z = temp4 == 0u;
            ctx.C = temp4 < temp2;
            ctx.V = (int)((temp2 ^ temp4) & (temp3 ^ temp4)) < 0;
            ctx.R0 = temp4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to one more than the TryResumeAt value below, with the low bit set, as
            // the return marker for this call.
            ctx.R14 = 134703577u;
            Funcs.EntityIsValid(ctx);
            // During an unwind the method continues only if TryResumeAt accepts this resume point;
            // otherwise it returns at once without the epilogue, leaving the saved words on the
            // guest stack and R13 lowered.
            if (IsUnwinding && !TryResumeAt(134703576u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result in the top bits, so Z is
            // set exactly when that byte is zero; a return of 256, for example, counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint temp5 = ctx.R0;
            uint temp6 = 0u;
            uint temp7 = temp5 - temp6;
            ctx.N = (int)(temp7) < 0;
            ctx.Z = temp7 == 0u;
            ctx.C = temp5 >= temp6;
            ctx.V = (int)((temp5 ^ temp6) & (temp5 ^ temp7)) < 0;
            // A zero low byte means EntityIsValid rejected the value; only cycles are charged and
            // control goes straight to the epilogue.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // SafeguardIsActive receives the caller's R0, the R1 value and 1 in R2.
                ctx.R0 = ctx.R7;
                uint temp8 = ctx.R5;
                uint temp9 = 0u;
                uint temp10 = temp8 + temp9;
                ctx.C = temp10 < temp8;
                ctx.V = (int)((temp8 ^ temp10) & (temp9 ^ temp10)) < 0;
                ctx.R1 = temp10;
                uint temp11 = 1u;
                ctx.N = (int)(temp11) < 0;
                ctx.Z = temp11 == 0u;
                ctx.R2 = temp11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134703593u;
                Funcs.SafeguardIsActive(ctx);
                if (IsUnwinding && !TryResumeAt(134703592u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp12 = ctx.R0;
                uint temp13 = 0u;
                uint temp14 = temp12 - temp13;
                ctx.N = (int)(temp14) < 0;
                ctx.Z = temp14 == 0u;
                ctx.C = temp12 >= temp13;
                ctx.V = (int)((temp12 ^ temp13) & (temp12 ^ temp14)) < 0;
                // A nonzero low byte from SafeguardIsActive skips every status change and goes to
                // the epilogue.
                if (!(ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                    // R6 becomes the word stored at offset 112 of the R1 value; the offsets 156,
                    // 176, 184 and 185 used below are all relative to R6.
                    ctx.R6 = Loads.Word(ctx.R5 + 112u, 816853168u);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 176u;
                    ctx.R1 = Read8(ctx.R0, 100664832u);
                    // The byte minus 3, truncated to 8 bits, is compared unsigned with 1, and the
                    // branch is taken when it is above 1. Bytes 3 and 4 therefore go to the else
                    // branch. Examples: 5 gives 2 (taken), 4 gives 1 (not taken), 0 wraps to 253
                    // (taken).
                    ctx.R0 = ctx.R1 - 3u;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint temp15 = ctx.R0;
                    uint temp16 = 1u;
                    uint temp17 = temp15 - temp16;
                    ctx.Z = temp17 == 0u;
                    ctx.C = temp15 >= temp16;
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The unmodified byte, still in R1, is tested for 5; only then are the
                        // extra substitution and message issued.
                        ctx.R0 = ctx.R1 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        uint temp21 = ctx.R0 - 5u;
                        ctx.Z = temp21 == 0u;
                        if (!(ctx.Z))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            // SubstitutePlaceholderStringTags gets a constant in R0, the R1 value
                            // in R1 and 0 in R2. The same arguments are used again after this
                            // branch, so on this path the substitution runs twice.
                            ctx.R0 = 33742744u;
                            uint temp22 = ctx.R5;
                            uint temp23 = 0u;
                            uint temp24 = temp22 + temp23;
                            ctx.C = temp24 < temp22;
                            ctx.V = (int)((temp22 ^ temp24) & (temp23 ^ temp24)) < 0;
                            ctx.R1 = temp24;
                            uint temp25 = 0u;
                            ctx.N = (int)(temp25) < 0;
                            ctx.Z = temp25 == 0u;
                            ctx.R2 = temp25;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134703647u;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (IsUnwinding && !TryResumeAt(134703646u))
                            {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            // R2 gets the word stored at a fixed guest address, which is passed to
                            // TryDisplayDungeonLoggableMessage3_Async along with the caller's R0
                            // in R0 and the R1 value in R1.
                            ctx.R0 = 135243844u;
                            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                            ctx.R0 = ctx.R7;
                            uint temp26 = ctx.R5;
                            uint temp27 = 0u;
                            uint temp28 = temp26 + temp27;
                            ctx.N = (int)(temp28) < 0;
                            ctx.Z = temp28 == 0u;
                            ctx.C = temp28 < temp26;
                            ctx.V = (int)((temp26 ^ temp28) & (temp27 ^ temp28)) < 0;
                            ctx.R1 = temp28;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134703659u;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(134703658u))
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Only bytes 3 and 4 reach here: sub_8076CB4 is called with the word at
                        // offset 156 of the R6 structure in R0.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R6;
                        uint temp18 = ctx.R0;
                        uint temp19 = 156u;
                        uint temp20 = temp18 + temp19;
                        ctx.N = (int)(temp20) < 0;
                        ctx.Z = temp20 == 0u;
                        ctx.C = temp20 < temp18;
                        ctx.V = (int)((temp18 ^ temp20) & (temp19 ^ temp20)) < 0;
                        ctx.R0 = temp20;
                        ctx.R0 = Loads.Word(ctx.R0, 4183161173u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134703627u;
                        Funcs.sub_8076CB4(ctx);
                        if (IsUnwinding && !TryResumeAt(134703626u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Both branches join here, so the substitution runs on every path that passed
                    // the two checks above.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 33742744u;
                    uint temp29 = ctx.R5;
                    uint temp30 = 0u;
                    uint temp31 = temp29 + temp30;
                    ctx.C = temp31 < temp29;
                    ctx.V = (int)((temp29 ^ temp31) & (temp30 ^ temp31)) < 0;
                    ctx.R1 = temp31;
                    uint temp32 = 0u;
                    ctx.N = (int)(temp32) < 0;
                    ctx.Z = temp32 == 0u;
                    ctx.R2 = temp32;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703669u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (IsUnwinding && !TryResumeAt(134703668u))
                    {
                        return;
                    }
                    // The byte at offset 176 is read again because the calls may have changed it;
                    // R1 keeps its address for the store in the else branch.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R6;
                    ctx.R1 = ctx.R1 + 176u;
                    ctx.R0 = Read8(ctx.R1, 3492073508u);
                    uint temp33 = ctx.R0 - 2u;
                    ctx.Z = temp33 == 0u;
                    // If the byte is already 2, only a message is shown and the turn data at
                    // offsets 184 and 185 is left unchanged.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135247496u;
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R7;
                        uint temp48 = ctx.R5;
                        uint temp49 = 0u;
                        uint temp50 = temp48 + temp49;
                        ctx.N = (int)(temp50) < 0;
                        ctx.Z = temp50 == 0u;
                        ctx.C = temp50 < temp48;
                        ctx.V = (int)((temp48 ^ temp50) & (temp49 ^ temp50)) < 0;
                        ctx.R1 = temp50;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134703765u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(134703764u))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 1, 0);
                        // R4 is zeroed before the calls and written to offset 185 afterwards,
                        // which relies on callees preserving R4, as this method does for its own
                        // caller.
                        ctx.R4 = 0u;
                        ctx.R0 = 2u;
                        // Sets the byte at offset 176 to 2, so a repeat call takes the
                        // message-only branch above.
                        Write8(ctx.R1, (byte)ctx.R0);
                        // CalculateStatusTurns gets the R1 value in R0, a fixed guest address in
                        // R1 and 1 in R2; its result comes back in R0.
                        ctx.R1 = 135220820u;
                        uint temp34 = ctx.R5;
                        uint temp35 = 0u;
                        uint temp36 = temp34 + temp35;
                        ctx.C = temp36 < temp34;
                        ctx.V = (int)((temp34 ^ temp36) & (temp35 ^ temp36)) < 0;
                        ctx.R0 = temp36;
                        uint temp37 = 1u;
                        ctx.N = (int)(temp37) < 0;
                        ctx.Z = temp37 == 0u;
                        ctx.R2 = temp37;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134703695u;
                        Funcs.CalculateStatusTurns(ctx);
                        if (IsUnwinding && !TryResumeAt(134703694u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                        // The turn count plus one is stored as a byte at offset 184, keeping only
                        // the low 8 bits, so a result of 3 stores 4 and a result of 255 stores 0.
                        ctx.R0 = ctx.R0 + 1u;
                        ctx.R1 = ctx.R6;
                        ctx.R1 = ctx.R1 + 184u;
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 185u;
                        Write8(ctx.R0, (byte)ctx.R4);
                        uint temp38 = ctx.R5;
                        uint temp39 = 0u;
                        uint temp40 = temp38 + temp39;
                        ctx.N = (int)(temp40) < 0;
                        ctx.Z = temp40 == 0u;
                        ctx.C = temp40 < temp38;
                        ctx.V = (int)((temp38 ^ temp40) & (temp39 ^ temp40)) < 0;
                        ctx.R0 = temp40;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134703715u;
                        // nullsub_70 receives the R1 value in R0, and its return value is not used
                        // afterwards.
                        Funcs.nullsub_70(ctx);
                        if (IsUnwinding && !TryResumeAt(134703714u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135247464u;
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R7;
                        uint temp41 = ctx.R5;
                        uint temp42 = 0u;
                        uint temp43 = temp41 + temp42;
                        ctx.N = (int)(temp43) < 0;
                        ctx.Z = temp43 == 0u;
                        ctx.C = temp43 < temp41;
                        ctx.V = (int)((temp41 ^ temp43) & (temp42 ^ temp43)) < 0;
                        ctx.R1 = temp43;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134703727u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(134703726u))
                        {
                            return;
                        }
                        // sub_806CE94 is called with the R1 value in R0 and 8 in R1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint temp44 = ctx.R5;
                        uint temp45 = 0u;
                        uint temp46 = temp44 + temp45;
                        ctx.C = temp46 < temp44;
                        ctx.V = (int)((temp44 ^ temp46) & (temp45 ^ temp46)) < 0;
                        ctx.R0 = temp46;
                        uint temp47 = 8u;
                        ctx.N = (int)(temp47) < 0;
                        ctx.Z = temp47 == 0u;
                        ctx.R1 = temp47;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134703735u;
                        Funcs.sub_806CE94(ctx);
                        if (IsUnwinding && !TryResumeAt(134703734u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Every path past both checks ends by calling UpdateStatusIconFlags with the
                    // R1 value.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint temp51 = ctx.R5;
                    uint temp52 = 0u;
                    uint temp53 = temp51 + temp52;
                    ctx.N = (int)(temp53) < 0;
                    ctx.Z = temp53 == 0u;
                    ctx.C = temp53 < temp51;
                    ctx.V = (int)((temp51 ^ temp53) & (temp52 ^ temp53)) < 0;
                    ctx.R0 = temp53;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703771u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (IsUnwinding && !TryResumeAt(134703770u))
                    {
                        return;
                    }
                }
            }
            // Epilogue: pops R4–R7 from the words pushed at entry, then pops the saved R14 into R0
            // as the return target, leaving R13 back at its entry value.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp54 = ctx.R13;
            uint temp55 = temp54;
            ctx.R4 = Read32(temp55, 1191200512u);
            ctx.R5 = Read32(temp55 + 4u, 1191200512u);
            ctx.R6 = Read32(temp55 + 8u, 1191200512u);
            ctx.R7 = Read32(temp55 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp55, 4);
            ctx.R13 = temp54 + 16u;
            uint temp56 = ctx.R13;
            uint temp57 = temp56;
            ctx.R0 = Read32(temp57, 3062412936u);
            ctx.R13 = temp56 + 4u;
            uint temp58 = ctx.R0;
            // JumpCycles is charged with the target and whether its low bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp58, (temp58 & 1u) != 0u);
            // A target equal to the entry return address is a normal return to the C# caller; any
            // other target is treated as a guest jump.
            if ((temp58 & 4294967294u) != varR14)
            {
                // Unsigned wraparound turns this into one range test. The target is checked
                // against a span of 214 values from the first constant, which holds every resume
                // point this method uses, and a target inside it raises JumpError instead of being
                // followed.
                if ((temp58 & 4294967294u) - 134703566u < 214u)
                {
                    throw JumpError("ImmobilizedStatusTarget", 134703774u, temp58);
                }
                // Targets outside that span are dispatched through Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, temp58);
            }
        }
        /// <summary>
        /// Same shape as ImmobilizedStatusTarget, but with no SafeguardIsActive check and code 5 in
        /// place of 2. The caller's R0 is kept in R8 instead of R7, and R7 holds the structure
        /// address read from offset 112 of the R1 value.
        /// </summary>
        public static void IngrainedStatusTarget(RecompContext ctx)
        {
            uint varR14 = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            uint temp0 = ctx.R13;
            uint temp1 = temp0 - 20u;
            Write32(temp1, ctx.R4);
            Write32(temp1 + 4u, ctx.R5);
            Write32(temp1 + 8u, ctx.R6);
            Write32(temp1 + 12u, ctx.R7);
            Write32(temp1 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp1, 5);
            ctx.R13 = temp0 - 20u;
            // R8 is copied through R7 and pushed as its own word below the other five, so the
            // epilogue must pop it first.
            ctx.R7 = ctx.R8;
            uint temp2 = ctx.R13;
            Write32(temp2 - 4u, ctx.R7);
            ctx.R13 = temp2 - 4u;
            // R8 keeps the caller's R0 and R5 keeps R1 across all the calls below.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            uint temp3 = ctx.R5;
            uint temp4 = 0u;
            uint temp5 = temp3 + temp4;
            ctx.N = (int)(temp5) < 0;
            ctx.Z = temp5 == 0u;
            ctx.C = temp5 < temp3;
            ctx.V = (int)((temp3 ^ temp5) & (temp4 ^ temp5)) < 0;
            ctx.R0 = temp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134703797u;
            Funcs.EntityIsValid(ctx);
            if (IsUnwinding && !TryResumeAt(134703796u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint temp6 = ctx.R0;
            uint temp7 = 0u;
            uint temp8 = temp6 - temp7;
            ctx.N = (int)(temp8) < 0;
            ctx.Z = temp8 == 0u;
            ctx.C = temp6 >= temp7;
            ctx.V = (int)((temp6 ^ temp7) & (temp6 ^ temp8)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                // R7 holds the structure address for the stores at offsets 184 and 185, and R6
                // points at its byte at offset 176.
                ctx.R1 = Loads.Word(ctx.R5 + 112u, 470686734u);
                ctx.R7 = ctx.R1;
                ctx.R6 = ctx.R1;
                ctx.R6 = ctx.R6 + 176u;
                ctx.R0 = Read8(ctx.R6, 100664832u);
                // This is the same byte-minus-3 test as in ImmobilizedStatusTarget: bytes 3 and 4
                // fall to the else branch and call sub_8076CB4, and every other byte skips it.
                ctx.R0 = ctx.R0 - 3u;
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                uint temp9 = ctx.R0;
                uint temp10 = 1u;
                uint temp11 = temp9 - temp10;
                ctx.Z = temp11 == 0u;
                ctx.C = temp9 >= temp10;
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    ctx.R0 = ctx.R1;
                    uint temp12 = ctx.R0;
                    uint temp13 = 156u;
                    uint temp14 = temp12 + temp13;
                    ctx.N = (int)(temp14) < 0;
                    ctx.Z = temp14 == 0u;
                    ctx.C = temp14 < temp12;
                    ctx.V = (int)((temp12 ^ temp14) & (temp13 ^ temp14)) < 0;
                    ctx.R0 = temp14;
                    // R0 is the word at offset 156 of the structure, passed to sub_8076CB4.
                    ctx.R0 = Loads.Word(ctx.R0, 4176410862u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703833u;
                    Funcs.sub_8076CB4(ctx);
                    if (IsUnwinding && !TryResumeAt(134703832u))
                    {
                        return;
                    }
                }
                // The substitution runs on every path that passed EntityIsValid, with the same
                // constant and R2 of 0 as in the other routine.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 33742744u;
                uint temp15 = ctx.R5;
                uint temp16 = 0u;
                uint temp17 = temp15 + temp16;
                ctx.C = temp17 < temp15;
                ctx.V = (int)((temp15 ^ temp17) & (temp16 ^ temp17)) < 0;
                ctx.R1 = temp17;
                uint temp18 = 0u;
                ctx.N = (int)(temp18) < 0;
                ctx.Z = temp18 == 0u;
                ctx.R2 = temp18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134703843u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(134703842u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at offset 176 is read again after the calls; a value of 5 means only a
                // message is shown.
                ctx.R0 = Read8(ctx.R6, 3491745823u);
                uint temp19 = ctx.R0 - 5u;
                ctx.Z = temp19 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135247552u;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R8;
                    uint temp30 = ctx.R5;
                    uint temp31 = 0u;
                    uint temp32 = temp30 + temp31;
                    ctx.N = (int)(temp32) < 0;
                    ctx.Z = temp32 == 0u;
                    ctx.C = temp32 < temp30;
                    ctx.V = (int)((temp30 ^ temp32) & (temp31 ^ temp32)) < 0;
                    ctx.R1 = temp32;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703925u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134703924u))
                    {
                        return;
                    }
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 1, 0);
                    // R4 is zeroed before the calls and stored at offset 185 afterwards, relying
                    // on callees preserving R4.
                    ctx.R4 = 0u;
                    ctx.R0 = 5u;
                    // Sets the byte at offset 176 to 5, so a repeat call takes the message-only
                    // branch.
                    Write8(ctx.R6, (byte)ctx.R0);
                    // CalculateStatusTurns gets the R1 value, a fixed guest address different from
                    // the one in the other routine, and 1.
                    ctx.R1 = 135220832u;
                    uint temp20 = ctx.R5;
                    uint temp21 = 0u;
                    uint temp22 = temp20 + temp21;
                    ctx.C = temp22 < temp20;
                    ctx.V = (int)((temp20 ^ temp22) & (temp21 ^ temp22)) < 0;
                    ctx.R0 = temp22;
                    uint temp23 = 1u;
                    ctx.N = (int)(temp23) < 0;
                    ctx.Z = temp23 == 0u;
                    ctx.R2 = temp23;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703865u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (IsUnwinding && !TryResumeAt(134703864u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                    // The result plus one goes to offset 184 as a byte, keeping only its low 8
                    // bits, and 0 goes to offset 185.
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R1 = ctx.R7;
                    ctx.R1 = ctx.R1 + 184u;
                    Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 + 185u;
                    Write8(ctx.R0, (byte)ctx.R4);
                    uint temp24 = ctx.R5;
                    uint temp25 = 0u;
                    uint temp26 = temp24 + temp25;
                    ctx.N = (int)(temp26) < 0;
                    ctx.Z = temp26 == 0u;
                    ctx.C = temp26 < temp24;
                    ctx.V = (int)((temp24 ^ temp26) & (temp25 ^ temp26)) < 0;
                    ctx.R0 = temp26;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703885u;
                    Funcs.nullsub_90(ctx);
                    if (IsUnwinding && !TryResumeAt(134703884u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135247524u;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    // The message is shown with R8, the caller's R0, and the R1 value as its first
                    // two arguments.
                    ctx.R0 = ctx.R8;
                    uint temp27 = ctx.R5;
                    uint temp28 = 0u;
                    uint temp29 = temp27 + temp28;
                    ctx.N = (int)(temp29) < 0;
                    ctx.Z = temp29 == 0u;
                    ctx.C = temp29 < temp27;
                    ctx.V = (int)((temp27 ^ temp29) & (temp28 ^ temp29)) < 0;
                    ctx.R1 = temp29;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134703897u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134703896u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint temp33 = ctx.R5;
                uint temp34 = 0u;
                uint temp35 = temp33 + temp34;
                ctx.N = (int)(temp35) < 0;
                ctx.Z = temp35 == 0u;
                ctx.C = temp35 < temp33;
                ctx.V = (int)((temp33 ^ temp35) & (temp34 ^ temp35)) < 0;
                ctx.R0 = temp35;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // UpdateStatusIconFlags runs with the R1 value on every path that passed
                // EntityIsValid.
                ctx.R14 = 134703931u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (IsUnwinding && !TryResumeAt(134703930u))
                {
                    return;
                }
            }
            // Epilogue: pops R8 first through R3, reversing the extra push, then pops R4–R7 and
            // finally the return target into R0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint temp36 = ctx.R13;
            uint temp37 = temp36;
            ctx.R3 = Read32(temp37, 3169893616u);
            ctx.R13 = temp36 + 4u;
            ctx.R8 = ctx.R3;
            uint temp38 = ctx.R13;
            uint temp39 = temp38;
            ctx.R4 = Read32(temp39, 1191200512u);
            ctx.R5 = Read32(temp39 + 4u, 1191200512u);
            ctx.R6 = Read32(temp39 + 8u, 1191200512u);
            ctx.R7 = Read32(temp39 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp39, 4);
            ctx.R13 = temp38 + 16u;
            uint temp40 = ctx.R13;
            uint temp41 = temp40;
            ctx.R0 = Read32(temp41, 3066083008u);
            ctx.R13 = temp40 + 4u;
            uint temp42 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp42, (temp42 & 1u) != 0u);
            if ((temp42 & 4294967294u) != varR14)
            {
                // Same range test over a span of 162 values that holds this method's resume
                // points; a target inside it raises JumpError.
                if ((temp42 & 4294967294u) - 134703782u < 162u)
                {
                    throw JumpError("IngrainedStatusTarget", 134703938u, temp42);
                }
                Recomp.IndirectJump(ctx, temp42);
            }
        }
    }
}
