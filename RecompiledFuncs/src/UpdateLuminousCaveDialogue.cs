/*
 * Runs one step of a dialogue sequence on an emulated register context. The word at the fixed
 * address 33796784 points to a structure, and the word at offset 32 of that structure is a
 * selector. A selector of 29 or less indexes a word table at 134367520, and the entry it reads
 * picks one of the labelled blocks below. Each block calls other Funcs methods with arguments
 * placed in ctx registers and stack slots, and often stores a new value at offset 36 of the same
 * structure; most of them end by opening a dialogue box. Cycles is advanced for each group of
 * instructions run so that the scheduler's NextEvent stays in step. Every path that neither throws
 * nor stops for unwinding ends at L34, which restores R4, R5 and the stack pointer and then
 * returns or jumps to the popped address.
 */
using LibRecomp;
using System;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Keeps R4 and R5 for the caller by saving them on the emulated stack and reloading them
        /// at L34. R0 to R3 and the flags are left as the last block or callee set them.
        /// </summary>
        public static void UpdateLuminousCaveDialogue(RecompContext ctx)
        {
            // The incoming return address with bit 0 cleared. At exit the popped address is
            // compared with it to tell a plain return from a jump elsewhere.
            uint entryLR = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1 );
            // Pending scheduler events are handled once, on entry, after the entry cost is
            // charged. NextEvent is not checked again in this method, even after calls.
            if (Cycles >= NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // R4, R5 and LR go into three consecutive words below the incoming stack pointer,
            // lowest address first. L34 reads them back in the same order.
            Write32(sp - 12u, ctx.R4);
            Write32(sp - 8u, ctx.R5);
            Write32(sp - 4u, ctx.R14);
            // The adjustment for the three-word store block is subtracted from Cycles, not added.
            Cycles -= CPUTiming.SequentialSaving(sp - 12u, 3);
            ctx.R13 = sp - 12u;

            // Reserves 20 more bytes for outgoing stack arguments. L10 fills five words at R13 to
            // R13+16 and L14 fills two words before their calls.
            ctx.R13 = ctx.R13 - 20u;
            ctx.R1 = 33796784u;
            // R1 holds the fixed address, so R0 becomes the structure pointer and then the
            // selector word at offset 32 of that structure.
            ctx.R0 = Loads.Word( ctx.R1, 470621197u );
            ctx.R0 = Loads.Word( ctx.R0 + 32u, 672999453u );
            // R5 keeps the fixed address for the whole method. Later blocks reload the structure
            // pointer through it instead of keeping the pointer itself, because their calls may
            // change the structure's contents.
            ctx.R5 = ctx.R1;
            // Flags are set as an unsigned and signed comparison of R0 with 29 would set them: C
            // means R0 >= 29 with no borrow, and Z means equal.
            uint cmp0 = ctx.R0 - 29u;
            ctx.N = (int)cmp0 < 0;
            ctx.Z = cmp0 == 0u;
            ctx.C = ctx.R0 >= 29u;
            // V is the signed overflow of R0 - 29. It is set when the operands differ in sign and
            // the result's sign differs from R0.
            ctx.V = (((ctx.R0 ^ 29u) & (ctx.R0 ^ cmp0)) >> 31) != 0;
            // Continues to the table only when R0 is at most 29 unsigned. For example, R0 = 29
            // sets C and Z and continues, while R0 = 30 sets C and clears Z and so leaves through
            // L34. A word that is negative as a signed value is large as an unsigned value, so it
            // also leaves.
            if (!ctx.C || ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L34;
                }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2 );
            // Scales the selector to a byte offset into the word table. Selector 3 gives offset
            // 12, so the entry is read from 134367532.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134367520u;
            uint sum = ctx.R0 + ctx.R1;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < ctx.R0;
            // V for an addition is set when both operands share a sign that the sum does not have.
            ctx.V = (((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) >> 31) != 0;
            ctx.R0 = sum;
            // R0 now holds the table entry, which is the address of the block to run.
            ctx.R0 = Loads.Word( ctx.R0, 2997924528u );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            // Bit 0 of the entry is cleared before matching, so entries that differ only in bit 0
            // select the same case.
            uint jmp0 = ctx.R0 & ~1u;
            // The case values are split into ascending address ranges, each with its own switch.
            // Within each range only the listed values match, and a value falling into a gap
            // reaches the throw below.
            if (jmp0 <= 134367960u)
            {
                switch (jmp0)
                {
                    case 134367640u: goto L0;
                    case 134367696u: goto L2;
                    case 134367720u: goto L3;
                    case 134367736u: goto L4;
                    case 134367764u: goto L5;
                    case 134367776u: goto L6;
                    case 134367790u: goto L7;
                    case 134367798u: goto L8;
                    case 134367848u: goto L11;
                    case 134367862u: goto L12;
                    case 134367892u: goto L14;
                    case 134367936u: goto L15;
                    case 134367946u: goto L16;
                    case 134367960u: goto L17;
                }
            }
            else if (jmp0 <= 134368332u)
            {
                switch (jmp0)
                {
                    case 134367976u: goto L18;
                    case 134368076u: goto L20;
                    case 134368116u: goto L21;
                    case 134368284u: goto L22;
                    case 134368300u: goto L23;
                    case 134368316u: goto L24;
                    case 134368332u: goto L25;
                }
            }
            else if (jmp0 <= 134368380u)
            {
                switch (jmp0)
                {
                    case 134368348u: goto L26;
                    case 134368364u: goto L27;
                    case 134368380u: goto L28;
                }
            }
            else if (jmp0 <= 134368412u)
            {
                switch (jmp0)
                {
                    case 134368396u: goto L29;
                    case 134368412u: goto L30;
                }
            }
            else
            {
                switch (jmp0)
                {
                    case 134368456u: goto L33;
                    case 134368500u: goto L34;
                }
            }
            // Any entry that is not one of the listed addresses throws, passing the loaded entry
            // (not the selector) from R0.
            throw Recomp.SwitchError("UpdateLuminousCaveDialogue", 134367510u, ctx.R0);
        // Calls LuminousCave_HasOnly1Member and branches on the low byte of the R0 it returns.
        L0:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            // R14 gets the resume address with bit 0 set. After the call, if unwinding is in
            // progress and TryResumeAt cannot resume at that address less one, the method returns
            // at once and skips its epilogue. Every later call uses the same pattern.
            ctx.R14 = 134367645u;
            Funcs.LuminousCave_HasOnly1Member(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367644u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0 );
            // Shifting left by 24 keeps only the low byte, so Z is set exactly when that byte is
            // zero. Bits above the low byte have no effect.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            // A zero byte stores 1 at offset 40 of the structure and a nonzero byte stores 3. Both
            // paths meet at L1 with R1 holding the structure pointer.
            if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1 );
                ctx.R0 = 33796784u;
                ctx.R1 = Loads.Word( ctx.R0, 3758481413u );
                ctx.R0 = 3u;
                ctx.N = false;
                ctx.Z = false;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L1;
                }
            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1 );
            ctx.R0 = 33796784u;
            ctx.R1 = Loads.Word( ctx.R0, 1653105288u );
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            L1:
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0 );
            Write32( ctx.R1 + 40u, ctx.R0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367677u;
            // Called after offset 40 is written, so it sees the new value.
            Funcs.sub_8024CFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367676u)) { return; }
            Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 3, 1 );
            // Arguments for L10: R0 is a fixed address, R1 is the structure pointer reloaded after
            // the call, and R2 is the word at offset 40, which is the value stored above unless
            // sub_8024CFC changed it.
            ctx.R0 = 135121460u;
            ctx.R1 = 33796784u;
            ctx.R1 = Loads.Word( ctx.R1, 3762151485u );
            ctx.R2 = Loads.Word( ctx.R1 + 40u, 0u );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L10;
        // Same tail as L0 but without the selection step, so R2 takes whatever offset 40 already
        // holds, and R0 is a different fixed address.
        L2:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367701u;
            Funcs.sub_8024CFC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367700u)) { return; }
            Cycles += 4 + CPUTiming.ROMFetch(2, 2, 1, 3, 1 );
            ctx.R0 = 135121592u;
            ctx.R1 = 33796784u;
            ctx.R1 = Loads.Word( ctx.R1, 3761365041u );
            ctx.R2 = Loads.Word( ctx.R1 + 40u, 0u );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L10;
        // Stores 1 at offset 36 and opens a dialogue through L31, where R3 becomes 261.
        L3:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 1u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135121616u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // Stores 4 at offset 36 and calls FadeInNewBGM_ with R0 = 8 and R1 = 60. It then jumps
        // straight to L32, so R3 stays 773 instead of being set to 261.
        L4:
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 4u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 8u;
            ctx.R1 = 60u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367751u;
            Funcs.FadeInNewBGM_(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367750u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1 );
            ctx.R0 = 135122268u;
            ctx.R3 = 773u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L32;
        // Calls sub_8024D48 and joins L9 with its own R0.
        L5:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367769u;
            Funcs.sub_8024D48(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367768u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1 );
            ctx.R0 = 135122320u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L9;
        // Calls sub_801A5D8 with R0 to R3 set to 2, 3, 0 and 10, then leaves. L11 makes the same
        // call but continues into L13.
        L6:
            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0 );
            ctx.R0 = 2u;
            ctx.R1 = 3u;
            ctx.R2 = 0u;
            ctx.R3 = 10u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367789u;
            Funcs.sub_801A5D8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367788u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Calls sub_801A8D0 with R0 = 1, then leaves. L12 makes the same call but falls into L13.
        L7:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0 );
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367797u;
            Funcs.sub_801A8D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367796u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Calls sub_8024DBC, sets R0 and falls into L9.
        L8:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367803u;
            Funcs.sub_8024DBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367802u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1 );
            ctx.R0 = 135122360u;
            // Shared by L5 and L8. R1 becomes the structure pointer and R2 the word at offset 44,
            // while R0 is the value set by the entering block.
            L9:
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 2, 1 );
            ctx.R1 = 33796784u;
            ctx.R1 = Loads.Word( ctx.R1, 470490123u );
            ctx.R2 = Loads.Word( ctx.R1 + 44u, 859058996u );
            // Builds the call to CreateMenuDialogueBoxAndPortrait. R0 and R2 come from the
            // entering block, R1 is 0 and R3 is pointer+52. The five stack words are pointer+116,
            // 4, 0, 0 and 5.
            L10:
            Cycles += CPUTiming.ROMFetch(5, 4, 4, 1, 0 );
            // R3 is derived from R1 before R1 is replaced by pointer+116. Swapping these steps
            // would base R3 on the wrong value.
            ctx.R3 = ctx.R1;
            ctx.R3 = ctx.R3 + 52u;
            uint sum2 = ctx.R1 + 116u;
            ctx.C = sum2 < ctx.R1;
            ctx.V = (((ctx.R1 ^ sum2) & (116u ^ sum2)) >> 31) != 0;
            ctx.R1 = sum2;
            // Stack slot 0 gets pointer+116 before R1 is reused to stage the remaining constants.
            Write32( ctx.R13, ctx.R1 );
            ctx.R1 = 4u;
            Write32( ctx.R13 + 4u, ctx.R1 );
            ctx.R1 = 0u;
            Write32( ctx.R13 + 8u, ctx.R1 );
            Write32( ctx.R13 + 12u, ctx.R1 );
            ctx.R1 = 5u;
            Write32( ctx.R13 + 16u, ctx.R1 );
            // R1 is set to 0 only after every stack slot is written, because it was the staging
            // register for them.
            ctx.R1 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367839u;
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367838u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Same call as L6, but afterwards it goes on to L13 instead of leaving.
        L11:
            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0 );
            ctx.R0 = 2u;
            ctx.R1 = 3u;
            ctx.R2 = 0u;
            ctx.R3 = 10u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367861u;
            Funcs.sub_801A5D8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367860u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L13;
        // Same call as L7, after which it falls into L13.
        L12:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0 );
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367869u;
            Funcs.sub_801A8D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367868u)) { return; }
            // Calls sub_801AEE4 with R0 set to the word at offset 20 of the structure and R1 = 1.
            // It then calls sub_801A9E0 without setting any arguments, so that call receives the
            // registers left by sub_801AEE4.
            L13:
            Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1 );
            ctx.R0 = 33796784u;
            ctx.R0 = Loads.Word( ctx.R0, 553722113u );
            ctx.R0 = Loads.Word( ctx.R0 + 20u, 4160157686u );
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367881u;
            Funcs.sub_801AEE4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367880u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367885u;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367884u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Calls sub_801A9E0 and sub_8024E30, then sub_8012D60 with R0 = pointer+132, R1 =
        // pointer+52, R2 = 0, R3 = pointer+116, and stack words holding the word at offset 48 and
        // the value 2.
        L14:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367897u;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367896u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367901u;
            Funcs.sub_8024E30(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367900u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(8, 2, 3, 2, 2 );
            ctx.R0 = 33796784u;
            // R2 holds the structure pointer while R0, R1 and R3 are derived from it. Only then is
            // R2 replaced by the word at offset 48.
            ctx.R2 = Loads.Word( ctx.R0, 813969540u );
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 132u;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 52u;
            ctx.R3 = ctx.R2;
            uint sum3 = ctx.R3 + 116u;
            ctx.C = sum3 < ctx.R3;
            ctx.V = (((ctx.R3 ^ sum3) & (116u ^ sum3)) >> 31) != 0;
            ctx.R3 = sum3;
            ctx.R2 = Loads.Word( ctx.R2 + 48u, 570565122u );
            Write32( ctx.R13, ctx.R2 );
            ctx.R2 = 2u;
            Write32( ctx.R13 + 4u, ctx.R2 );
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367931u;
            Funcs.sub_8012D60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367930u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Passes the structure pointer plus 28 in R0 to InitItemDescriptionWindow, then leaves.
        L15:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1 );
            ctx.R0 = Loads.Word( ctx.R5, 4160157686u );
            uint sum4 = ctx.R0 + 28u;
            ctx.N = (int)sum4 < 0;
            ctx.Z = sum4 == 0;
            ctx.C = sum4 < ctx.R0;
            ctx.V = (((ctx.R0 ^ sum4) & (28u ^ sum4)) >> 31) != 0;
            ctx.R0 = sum4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367945u;
            Funcs.InitItemDescriptionWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367944u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Stores 5 at offset 36 and opens a dialogue through L31.
        L16:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 5u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122396u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // Stores 10 at offset 36 and opens a dialogue through L31.
        L17:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 10u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122456u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // After calling sub_8025254, maps the halfword at offset 8 of the structure to a value
        // stored at offset 36. Bit 0 set gives 18; otherwise an exact 4 gives 24, 2 gives 23, 16
        // gives 27, 32 gives 25, 64 gives 26, 8 gives 28, and anything else gives 29.
        L18:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134367981u;
            Funcs.sub_8025254(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134367980u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 2, 1 );
            ctx.R0 = 33796784u;
            ctx.R1 = Loads.Word( ctx.R0, 536944641u );
            ctx.R2 = Loads.Halfword( ctx.R1 + 8u, 1074806800u );
            ctx.R0 = 1u;
            // Bit 0 is tested first, so a halfword of 5 yields 18 even though the value also has
            // bit 2 set.
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 18u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0 );
            // The shift pair keeps the low 16 bits of R2 for the equality tests below. R1 still
            // holds the structure pointer, which L19 needs.
            ctx.R0 = ctx.R2 << 16;
            ctx.R0 = ctx.R0 >> 16;
            uint cmp1 = ctx.R0 - 4u;
            ctx.Z = cmp1 == 0u;
            ctx.C = ctx.R0 >= 4u;
            ctx.V = (((ctx.R0 ^ 4u) & (ctx.R0 ^ cmp1)) >> 31) != 0;
            if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 24u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            uint cmp2 = ctx.R0 - 2u;
            ctx.Z = cmp2 == 0u;
            ctx.C = ctx.R0 >= 2u;
            ctx.V = (((ctx.R0 ^ 2u) & (ctx.R0 ^ cmp2)) >> 31) != 0;
            if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 23u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            uint cmp3 = ctx.R0 - 16u;
            ctx.Z = cmp3 == 0u;
            ctx.C = ctx.R0 >= 16u;
            ctx.V = (((ctx.R0 ^ 16u) & (ctx.R0 ^ cmp3)) >> 31) != 0;
            if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 27u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            uint cmp4 = ctx.R0 - 32u;
            ctx.Z = cmp4 == 0u;
            ctx.C = ctx.R0 >= 32u;
            ctx.V = (((ctx.R0 ^ 32u) & (ctx.R0 ^ cmp4)) >> 31) != 0;
            if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 25u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            uint cmp5 = ctx.R0 - 64u;
            ctx.Z = cmp5 == 0u;
            ctx.C = ctx.R0 >= 64u;
            ctx.V = (((ctx.R0 ^ 64u) & (ctx.R0 ^ cmp5)) >> 31) != 0;
            if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 26u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            uint cmp6 = ctx.R0 - 8u;
            ctx.Z = cmp6 == 0u;
            ctx.C = ctx.R0 >= 8u;
            ctx.V = (((ctx.R0 ^ 8u) & (ctx.R0 ^ cmp6)) >> 31) != 0;
            if (!ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                ctx.R0 = 28u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                goto L19;
                }
            // No test matched. For example, a halfword of 0, 6 or 128 gives 29.
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            ctx.R0 = 29u;
        // Stores the chosen value at offset 36 of the structure in R1, calls FadeOutBGM_ with R0 =
        // 60, and then opens a dialogue through L31.
        L19:
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0 );
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 60u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368067u;
            Funcs.FadeOutBGM_(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368066u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1 );
            ctx.R0 = 135122488u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // Prints a name into the buffer at 33743544, using the word at offset 12 of the structure
        // and R2 = 5. It then plays sound 511, stores 19 at offset 36 and opens a dialogue.
        L20:
            Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1 );
            ctx.R0 = 33743544u;
            ctx.R1 = Loads.Word( ctx.R5, 570761733u );
            ctx.R1 = Loads.Word( ctx.R1 + 12u, 4033409128u );
            ctx.R2 = 5u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368089u;
            Funcs.PrintColoredPokeNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368088u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1 );
            ctx.R0 = 511u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368095u;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368094u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 19u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122536u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // Looks up two species and copies their names with strcpy. The first comes from the signed
        // halfword at offset 8 of the object that offset 12 points to, and goes into the buffer at
        // 33742744. The second comes from the signed halfword at offset 10 of the structure, and
        // goes into the buffer 80 bytes further on.
        L21:
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 3, 1, 2 );
            ctx.R0 = Loads.Word( ctx.R5, 554180872u );
            ctx.R0 = Loads.Word( ctx.R0 + 12u, 1581276736u );
            ctx.R1 = 8u;
            ctx.N = false;
            ctx.Z = false;
            // The halfword is sign-extended before it is passed to GetMonSpecies.
            ctx.R0 = Loads.SignedHalfword( ctx.R0 + ctx.R1, 4278910730u );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368129u;
            Funcs.GetMonSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368128u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1 );
            ctx.R1 = ctx.R0;
            // R4 keeps the first buffer address across the calls. Adding 0 only copies it into R0
            // while setting the flags.
            ctx.R4 = 33742744u;
            uint sum5 = ctx.R4 + 0u;
            ctx.N = (int)sum5 < 0;
            ctx.Z = sum5 == 0;
            ctx.C = sum5 < ctx.R4;
            ctx.V = (((ctx.R4 ^ sum5) & (0u ^ sum5)) >> 31) != 0;
            ctx.R0 = sum5;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368139u;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368138u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2 );
            ctx.R0 = Loads.Word( ctx.R5, 1585471104u );
            ctx.R2 = 10u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = Loads.SignedHalfword( ctx.R0 + ctx.R2, 4278255360u );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368149u;
            Funcs.GetMonSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368148u)) { return; }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0 );
            ctx.R1 = ctx.R0;
            // The second name buffer starts 80 bytes after the first.
            ctx.R4 = ctx.R4 + 80u;
            uint sum6 = ctx.R4 + 0u;
            ctx.N = (int)sum6 < 0;
            ctx.Z = sum6 == 0;
            ctx.C = sum6 < ctx.R4;
            ctx.V = (((ctx.R4 ^ sum6) & (0u ^ sum6)) >> 31) != 0;
            ctx.R0 = sum6;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368159u;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368158u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1 );
            // Sets the byte at offset 0 of the structure to 1 before IncrementNumEvolved is
            // called.
            ctx.R1 = Loads.Word( ctx.R5, 1879601160u );
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            Write8( ctx.R1, (byte)ctx.R0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368169u;
            Funcs.IncrementNumEvolved(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368168u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(0, 0, 3, 1, 2 );
            // sub_808F734 receives the word at offset 12 and the halfword at offset 10 of the
            // structure. It must run before offset 12 is overwritten with the result of
            // GetLeaderMon1 below.
            ctx.R1 = Loads.Word( ctx.R5, 571089418u );
            ctx.R0 = Loads.Word( ctx.R1 + 12u, 1586060937u );
            ctx.R2 = 10u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = Loads.SignedHalfword( ctx.R1 + ctx.R2, 4257283520u );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368181u;
            Funcs.sub_808F734(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368180u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368185u;
            Funcs.nullsub_104(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368184u)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368189u;
            Funcs.GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368188u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 2, 1 );
            // The result of GetLeaderMon1 replaces the word at offset 12. Every later read of
            // offset 12 in this block, including the name copy, sees the new value.
            ctx.R1 = Loads.Word( ctx.R5, 1766353224u );
            Write32( ctx.R1 + 12u, ctx.R0 );
            // The words at offsets 20 and 24 are each passed in R0 to ClearItemSlotAt unless they
            // equal 20. The second word is reloaded through R5 because the first call may change
            // R0 and R1.
            ctx.R0 = Loads.Word( ctx.R1 + 20u, 3489779713u );
            uint sub0 = ctx.R0 - 20u;
            ctx.N = (int)sub0 < 0;
            ctx.Z = sub0 == 0;
            ctx.C = ctx.R0 >= 20u;
            ctx.V = (((ctx.R0 ^ 20u) & (ctx.R0 ^ sub0)) >> 31) != 0;
            if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 134368203u;
                Funcs.ClearItemSlotAt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368202u)) { return; }
                }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1 );
            ctx.R0 = Loads.Word( ctx.R5, 672409620u );
            ctx.R0 = Loads.Word( ctx.R0 + 24u, 3489779713u );
            uint sub1 = ctx.R0 - 20u;
            ctx.N = (int)sub1 < 0;
            ctx.Z = sub1 == 0;
            ctx.C = ctx.R0 >= 20u;
            ctx.V = (((ctx.R0 ^ 20u) & (ctx.R0 ^ sub1)) >> 31) != 0;
            if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 134368215u;
                Funcs.ClearItemSlotAt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368214u)) { return; }
                }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368219u;
            // FillInventoryGaps runs after both slot checks, whichever way each went.
            Funcs.FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368218u)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1 );
            ctx.R0 = 511u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368225u;
            // Stops sound 511, the same sound number that L20 plays, and then plays 210.
            Funcs.StopSound(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368224u)) { return; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0 );
            ctx.R0 = 210u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368231u;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368230u)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 671098880u );
            // When the byte at offset 16 is nonzero, the species name for the halfword at offset 8
            // of the object at offset 12 is copied to that object's address plus 76, with R2 = 10
            // as the bound. A zero byte skips the copy.
            ctx.R0 = Read8( ctx.R1 + 16u, 3490435083u );
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2 );
                ctx.R0 = Loads.Word( ctx.R1 + 12u, 877409356u );
                ctx.R4 = ctx.R0;
                uint sum7 = ctx.R4 + 76u;
                ctx.C = sum7 < ctx.R4;
                ctx.V = (((ctx.R4 ^ sum7) & (76u ^ sum7)) >> 31) != 0;
                ctx.R4 = sum7;
                ctx.R1 = 8u;
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = Loads.SignedHalfword( ctx.R0 + ctx.R1, 4274847436u );
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 134368253u;
                Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368252u)) { return; }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0 );
                ctx.R1 = ctx.R0;
                uint sum8 = ctx.R4 + 0u;
                ctx.C = sum8 < ctx.R4;
                ctx.V = (((ctx.R4 ^ sum8) & (0u ^ sum8)) >> 31) != 0;
                ctx.R0 = sum8;
                ctx.R2 = 10u;
                ctx.N = false;
                ctx.Z = false;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 134368263u;
                Funcs.BoundedCopyStringtoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368262u)) { return; }
                }
            // Stores 3 at offset 36 and opens a dialogue through L31.
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122608u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // L22 to L29 each store 3 at offset 36 and differ only in the R0 they pass on through L31.
        L22:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122652u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L23:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122756u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L24:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122824u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L25:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122860u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L26:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135122932u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L27:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135123028u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L28:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135123096u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        L29:
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 1648910920u );
            ctx.R0 = 3u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135123168u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L31;
        // Fades in music with R0 = 8 and R1 = 60, as L4 does. It then reads the structure pointer
        // through the fixed address directly rather than through R5, stores 21 at offset 36 and
        // falls into L31.
        L30:
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0 );
            ctx.R0 = 8u;
            ctx.R1 = 60u;
            ctx.N = false;
            ctx.Z = false;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368421u;
            Funcs.FadeInNewBGM_(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368420u)) { return; }
            Cycles += 3 + CPUTiming.ROMFetch(2, 3, 1, 2, 1 );
            ctx.R0 = 33796784u;
            ctx.R1 = Loads.Word( ctx.R0, 1648910920u );
            ctx.R0 = 21u;
            Write32( ctx.R1 + 36u, ctx.R0 );
            ctx.R0 = 135123204u;
            // Common tail for the dialogue blocks. R3 is set to 261 unless the block entered at
            // L32.
            L31:
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1 );
            ctx.R3 = 261u;
            // Clears R1 and R2 and calls CreateDialogueBoxAndPortrait with R0 from the entering
            // block and R3 set to 261, or to 773 when coming from L4.
            L32:
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0 );
            ctx.R1 = 0u;
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368441u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368440u)) { return; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0 );
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            goto L34;
        // Repeats the byte-16 check and bounded name copy from the end of L21. It then calls
        // CreateConfirmNameMenu with R0 = 0 and R1 = the word at offset 12 plus 76, which is the
        // same address the copy writes to. Afterwards it falls into L34 without a jump.
        L33:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1 );
            ctx.R1 = Loads.Word( ctx.R5, 671098880u );
            ctx.R0 = Read8( ctx.R1 + 16u, 3490435083u );
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
                {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                }
            else
                {
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2 );
                ctx.R0 = Loads.Word( ctx.R1 + 12u, 877409356u );
                ctx.R4 = ctx.R0;
                uint sum9 = ctx.R4 + 76u;
                ctx.C = sum9 < ctx.R4;
                ctx.V = (((ctx.R4 ^ sum9) & (76u ^ sum9)) >> 31) != 0;
                ctx.R4 = sum9;
                ctx.R2 = 8u;
                ctx.N = false;
                ctx.Z = false;
                // Offset 8 is added through R2 here rather than R1 as in L21, but the halfword
                // read is the same.
                ctx.R0 = Loads.SignedHalfword( ctx.R0 + ctx.R2, 4267441755u );
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 134368479u;
                Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368478u)) { return; }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0 );
                ctx.R1 = ctx.R0;
                uint sum10 = ctx.R4 + 0u;
                ctx.C = sum10 < ctx.R4;
                ctx.V = (((ctx.R4 ^ sum10) & (0u ^ sum10)) >> 31) != 0;
                ctx.R0 = sum10;
                ctx.R2 = 10u;
                ctx.N = false;
                ctx.Z = false;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
                ctx.R14 = 134368489u;
                Funcs.BoundedCopyStringtoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368488u)) { return; }
                }
            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1 );
            ctx.R0 = Loads.Word( ctx.R5, 827076940u );
            ctx.R1 = Loads.Word( ctx.R0 + 12u, 536879104u );
            uint sum11 = ctx.R1 + 76u;
            ctx.C = sum11 < ctx.R1;
            ctx.V = (((ctx.R1 ^ sum11) & (76u ^ sum11)) >> 31) != 0;
            ctx.R1 = sum11;
            ctx.R0 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0 );
            ctx.R14 = 134368501u;
            Funcs.CreateConfirmNameMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134368500u)) { return; }
        // Frees the 20-byte argument area and then reads R4, R5 and the saved return address from
        // the three slots written at entry.
        L34:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1 );
            ctx.R13 = ctx.R13 + 20u;
            uint sp2 = ctx.R13;
            uint sp3 = sp2;
            ctx.R4 = Read32( sp3, 1191200512u );
            ctx.R5 = Read32( sp3 + 4u, 1191200512u );
            // The adjustment for the two-word load block is subtracted, matching the entry side.
            Cycles -= CPUTiming.SequentialSaving(sp3, 2);
            ctx.R13 = sp2 + 8u;
            uint sp4 = ctx.R13;
            uint sp5 = sp4;
            // The saved LR is popped into R0, so on return R0 holds that address rather than any
            // block's result.
            ctx.R0 = Read32( sp5, 3037771024u );
            ctx.R13 = sp4 + 4u;
            uint value = ctx.R0;
            // Bit 0 of the popped address is passed to JumpCycles separately, as a flag.
            Cycles += CPUTiming.JumpCycles(value, (value & 1u) != 0u);
            // A popped address equal to the entry LR, with bit 0 ignored, is a plain return and
            // nothing more happens.
            if ((value & ~1u) != entryLR)
            {
                // Otherwise, a target within 1022 bytes from 134367486 throws; that range contains
                // every jump-table target above. For example, 134368500 gives 1014 and throws,
                // while targets below 134367486 wrap to large unsigned values and go to
                // IndirectJump.
                if ((value & ~1u) - 134367486u < 1022u)
                {
                    throw Recomp.JumpError("UpdateLuminousCaveDialogue", 134368506u, value);
                }
                Recomp.IndirectJump( ctx, value);
            }
        }
    }
}
