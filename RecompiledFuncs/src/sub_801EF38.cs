/*
 * Runs one step of a menu. It reads a value from GetKeyPress and picks a handler through a jump
 * table held in emulated memory. Most handlers work on a record whose address is the word stored
 * at 33796720: they pass its fields to helpers such as unk_SetMoveToLastInLinkedSequence8_v2,
 * TryLinkMovesAfter or ToggleSetMove, then play menu sound effects based on what the helpers
 * return. All state lives in the emulated registers of ctx, in emulated memory, and in the global
 * Scheduler cycle counter, which every block charges and which is checked against NextEvent at
 * entry, at L7 and on each loop pass. R0 ends holding 0, 1, 2, 3 or 4, with R4 to R7 and LR pushed
 * on entry and popped at L20.
 */
namespace RecompiledFuncs;

using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801EF38(LibRecomp.RecompContext ctx) {
            // The return address with its Thumb bit cleared; at L20 the popped return target is
            // compared with it, and only a different target leads to an indirect jump or an error.
            var ret = ctx.R14 & ~1u;
            // Charges the entry block's fetch cycles, then lets pending scheduler events run once
            // the counter has reached NextEvent, before anything is pushed.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R13 is read once so all five stores use the entry stack pointer, and it is lowered
            // only after they are done.
            var temp_r13 = ctx.R13;

            var stackSource = temp_r13;
            // Pushes R4, R5, R6, R7 and LR at ascending addresses below R13, with R4 lowest,
            // matching the four-word pop of R4 to R7 and the separate LR pop at L20.
            Memory.Write32((uint)stackSource - 20, ctx.R4);
            Memory.Write32((uint)stackSource - 16, ctx.R5);
            Memory.Write32((uint)stackSource - 12, ctx.R6);
            Memory.Write32((uint)stackSource - 8, ctx.R7);
            Memory.Write32((uint)stackSource - 4, ctx.R14);
            // The five stores form one sequential run starting at the lowest pushed address, so
            // the saving for that run is taken back from the counter.
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackSource - 20u, 5);
            ctx.R13 = temp_r13 - 20;

            // Shifting left by 24 keeps only the low byte of the argument for the zero test; R0 =
            // 0x100 becomes 0 and takes the else branch, while 0x101 does not.
            ctx.R0 = (uint)(ctx.R0 << 24);
            // R7 is a flag for the rest of the function: only the TryLinkMovesAfter path sets it
            // to 1, and L16 and the test after AddMenuCursorSprite_ read it to choose between the
            // cursor refresh, L18 and L19.
            ctx.R7 = 0;
            var temp_r0 = ctx.R0;
            ctx.Z = temp_r0 == 0;

            // A zero low byte goes to the else block, which calls sub_8013660 and returns 0; any
            // other value reads a key with GetKeyPress below.
            if (ctx.Z != true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // R0 gets the word stored at 33796720, the base address used by every handler
                // below, plus 28, so sub_8013660 receives the address of offset 28 in that record.
                ctx.R0 = 33796720;
                ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R0, 4160026612);
                {
                    var old = ctx.R0;
                    var addend = 28u;
                    var result = unchecked(old + addend);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < old;
                    ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 134344525 is 0x0801EF4D, the resume address 0x0801EF4C plus the Thumb bit, so
                // the callee sees an ordinary return address.
                ctx.R14 = 134344525;
                Funcs.sub_8013660(ctx);
                // If the callee has started an unwind, execution tries to resume at the
                // instruction after the call; if it cannot resume here, the method returns at once
                // without popping its saved registers.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EF4C)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The zero-argument path ends at L19 and returns 0.
                goto L19;
            }

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33796720;
            // The same record-plus-28 address as in the other branch, this time passed to
            // GetKeyPress, whose result comes back in R0.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4159961075);
            {
                var old = ctx.R0;
                var addend = 28u;
                var result = unchecked(old + addend);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < old;
                ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344543;
            Funcs.GetKeyPress(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EF5E)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The key value is reduced by 1 and compared unsigned with 12, so only values 1 to 13
            // reach the jump table; 0 wraps to 0xFFFFFFFF and, like any value above 13, goes to
            // L16.
            ctx.R0 = unchecked(ctx.R0 - 1u);
            {
                var l = ctx.R0;
                var r = 12u;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
            }

            // Z set or C clear means R0 - 1 is at most 12, so control falls through to the table
            // lookup; the else block handles the out-of-range case.
            if (ctx.C != true || ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The index is scaled by 4 and added to the table address 134344568, and the word
            // found there is the handler address; key value 5 gives index 4 and reads the word at
            // 134344584.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134344568;
            {
                var l = ctx.R0;
                var r = ctx.R1;
                var result = unchecked(l + r);
                ctx.C = result < l;
                ctx.V = unchecked((int)((l ^ result) & (r ^ result))) < 0;
                ctx.R0 = result;
            }
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2993730160);
            var jumpTableEntry = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The Thumb bit is masked off before matching; the ten listed addresses map to labels,
            // and any other value throws SwitchError with the address of the table jump and the
            // entry that was read.
            switch (jumpTableEntry & ~1u) {
                case 0x0801EFAC: goto L0;
                case 0x0801EFB6: goto L1;
                case 0x0801EFC0: goto L2;
                case 0x0801EFCA: goto L3;
                case 0x0801EFE4: goto L4;
                case 0x0801F018: goto L6;
                case 0x0801F04C: goto L8;
                case 0x0801F074: goto L10;
                case 0x0801F0E4: goto L11;
                case 0x0801F12E: goto L16;
                default: throw LibRecomp.Recomp.SwitchError("sub_801EF38", 0x0801EF6E, jumpTableEntry);
            }
        // Handler L0 plays menu sound effect 1 and returns 2 without reading the record.
        L0:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344627;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EFB2)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L20;
        // Handler L1 plays sound effect 0 and returns 3.
        L1:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344637;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EFBC)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L20;
        // Handler L2 plays sound effect 4 and returns 4.
        L2:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344647;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EFC6)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L20;
        // L3 and L4 use the same setup. R5 keeps the address 33796720 for the reload after L5. R6
        // keeps the signed halfword at offset 52 for the comparison there. R4 holds the record
        // address plus 28, R0 gets the word at offset 16, and R1 gets a copy of R6. L3 then calls
        // unk_FindMoveEnabledForAIAfter8_v2 and jumps to L5.
        L3:
            Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 1, 3);
            ctx.R5 = 33796720;
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R5, 1581669958);
            ctx.R1 = 52;
            // The halfword at offset 52 is read sign-extended, so a stored 0xFFFF becomes
            // 0xFFFFFFFF in R6.
            ctx.R6 = LibRecomp.Loads.SignedHalfword((uint)ctx.R0 + ctx.R1, 874263580);
            ctx.R4 = ctx.R0;
            ctx.R4 = ctx.R4 + 28;
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R0 + 16, 4034130035);
            {
                // Adding 0 copies R6 into R1, sets N and Z from it, and leaves C and V false.
                var old = ctx.R6;
                var addend = 0u;
                var result = unchecked(old + addend);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < old;
                ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344671;
            Funcs.unk_FindMoveEnabledForAIAfter8_v2(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EFDE)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
        // L4 has the same setup as L3 but calls unk_FindMoveEnabledForAIBefore8_v2 and falls into
        // L5.
        L4:
            Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 1, 3);
            ctx.R5 = 33796720;
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R5, 1581669958);
            ctx.R1 = 52;
            ctx.R6 = LibRecomp.Loads.SignedHalfword((uint)ctx.R0 + ctx.R1, 874263580);
            ctx.R4 = ctx.R0;
            ctx.R4 = ctx.R4 + 28;
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R0 + 16, 4034130035);
            {
                var old = ctx.R6;
                var addend = 0u;
                var result = unchecked(old + addend);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < old;
                ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344697;
            Funcs.unk_FindMoveEnabledForAIBefore8_v2(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801EFF8)) {
                return;
            }
        // The helper's result becomes the second argument, and the record-plus-28 address in R4
        // the first, for sub_8013780.
        L5:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            {
                var old = ctx.R4;
                var addend = 0u;
                var result = unchecked(old + addend);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < old;
                ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344705;
            Funcs.sub_8013780(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F000)) {
                return;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            // The record is reloaded through R5, and its halfword at offset 52 is compared with
            // the value saved in R6 before the helper calls. Equal values go to L16 without a
            // sound; a changed value plays sound effect 3 first.
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R5, 1585471104);
            ctx.R2 = 52;
            ctx.R0 = LibRecomp.Loads.SignedHalfword((uint)ctx.R0 + ctx.R2, 3506491648);
            {
                var l = ctx.R6;
                var r = ctx.R0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }
            if (ctx.Z != true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344723;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F012)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
        // L6 acts only when the byte at offset 5 of the record is non-zero; otherwise it goes
        // straight to L16. R5 keeps the address 33796720 for the reload at L7.
        L6:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796720;
            ctx.R2 = LibRecomp.Loads.Word((uint)ctx.R0, 470096901);
            ctx.R1 = Memory.Read8((uint)ctx.R2 + 5, 687876352);
            ctx.R5 = ctx.R0;
            ctx.Z = ctx.R1 == 0;

            if (ctx.Z != true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            // R4 keeps the old signed halfword at offset 52 so L7 can tell whether the helper
            // changed it. R0 is the word at offset 16 and R1 a copy of the halfword.
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R0 = 52;
            ctx.R4 = LibRecomp.Loads.SignedHalfword((uint)ctx.R2 + ctx.R0, 471931937);
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R2 + 16, 4034195572);
            {
                var old = ctx.R4;
                var addend = 0u;
                var result = unchecked(old + addend);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < old;
                ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344755;
            Funcs.unk_SetMoveToLastInLinkedSequence8_v2(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F032)) {
                return;
            }
        // L7 is the shared tail of L6 and L8. The helper's result is stored as the new halfword at
        // offset 52, then sign-extended from 16 bits so it compares like the signed load in R4; a
        // result of 0xFFFF becomes 0xFFFFFFFF and matches a stored -1.
        L7:
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R5, 67109888);
            Memory.Write16((uint)ctx.R1 + 52, (ushort)ctx.R0);
            ctx.R0 = (uint)(ctx.R0 << 16);
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
            {
                var l = ctx.R4;
                var r = ctx.R0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            // An unchanged value plays effect 2 at L9 and a changed one plays effect 3; both paths
            // end at L18 and return 1.
            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344773;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F044)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
        // L8 mirrors L6, with the same byte-5 guard and the same halfword kept in R4, but it calls
        // unk_SetMoveToFirstInLinkedSequence8_v2 and then jumps back to L7.
        L8:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796720;
            ctx.R2 = LibRecomp.Loads.Word((uint)ctx.R0, 470096901);
            ctx.R1 = Memory.Read8((uint)ctx.R2 + 5, 687876352);
            ctx.R5 = ctx.R0;
            ctx.Z = ctx.R1 == 0;

            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R1 = 52;
            ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R1, 471931937);
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R2 + 16, 4034195572);
            {
                var old = ctx.R4;
                var addend = 0u;
                var result = unchecked(old + addend);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < old;
                ctx.V = unchecked((int)((old ^ result) & (addend ^ result))) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344805;
            Funcs.unk_SetMoveToFirstInLinkedSequence8_v2(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F064)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L7;
        // L9 handles a result equal to the old halfword: it plays sound effect 2, then L18 returns
        // 1.
        L9:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344819;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F072)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
        // L10 is guarded by the byte at offset 6 of the record; zero goes to L16.
        L10:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796720;
            ctx.R2 = LibRecomp.Loads.Word((uint)ctx.R0, 470096901);
            ctx.R1 = Memory.Read8((uint)ctx.R2 + 6, 687876352);
            ctx.R5 = ctx.R0;
            ctx.Z = ctx.R1 == 0;

            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            // Reads a word through the pointer stored at 33797216, at byte offset 152 << 2 = 608,
            // and compares it, as a signed value, with 149.
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 33797216;
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R0, 8978569);
            ctx.R1 = (uint)152;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word((uint)ctx.R0, 3709852959);
            {
                var l = ctx.R0;
                var r = (uint)149;
                var result = unchecked(l - r);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            // Signed less-or-equal: 149 or below (exactly 149 sets Z) skips sub_8093318 and
            // reaches UnlinkMovesAfter after this block; 150 or more tries sub_8093318 first.
            if (ctx.Z == true || ctx.N != ctx.V)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // sub_8093318 receives the signed halfword at offset 52 in R0 and the word at
                // offset 16 in R1, the reverse of the order used for the helpers in L3 to L8.
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                ctx.R1 = 52;
                ctx.N = unchecked((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R1, 4034195572);
                ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R2 + 16, 4181719359);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134344859;
                Funcs.sub_8093318(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F09A)) {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: zero falls through to UnlinkMovesAfter,
                // and non-zero takes the linking path.
                ctx.R0 = (uint)(ctx.R0 << 24);
                {
                    var l = ctx.R0;
                    var r = (uint)0;
                    var result = unchecked(l - r);
                    ctx.Z = result == 0;
                    ctx.C = l >= r;
                    ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
                }

                if (ctx.Z == true)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 3, 1, 2);
                    // TryLinkMovesAfter gets the same halfword and offset-16 word, reloaded
                    // through R5; its result is not examined, because R0 is overwritten with the
                    // sound number 6.
                    ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R5, 1585995400);
                    ctx.R2 = 52;
                    ctx.N = unchecked((int)ctx.R2) < 0;
                    ctx.Z = ctx.R2 == 0;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword((uint)ctx.R1 + ctx.R2, 4034195572);
                    ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R1 + 16, 4188731818);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134344877;
                    Funcs.TryLinkMovesAfter(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F0AC)) {
                        return;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 6;
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134344883;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F0B2)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // Setting R7 to 1 makes L16 skip the cursor refresh and go to L18, which
                    // returns 1.
                    ctx.R7 = 1;
                    ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R5, 671098880);
                    // The byte at offset 4 of the record is tested: non-zero ends this path at
                    // L16; zero is replaced by 1, from R7, and PlaySound is called with 166 << 1 =
                    // 332.
                    ctx.R0 = Memory.Read8((uint)ctx.R1 + 4, 3510161720);
                    {
                        var l = ctx.R0;
                        var r = (uint)0;
                        var result = unchecked(l - r);
                        ctx.Z = result == 0;
                        ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
                    }

                    if (ctx.Z != true)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L16;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    Memory.Write8((uint)ctx.R1 + 4, (byte)ctx.R7);
                    ctx.R0 = 166;
                    {
                        var old = ctx.R0;
                        var result = old << 1;
                        ctx.N = unchecked((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = (old & 0x80000000) != 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134344903;
                    Funcs.PlaySound(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F0C6)) {
                        return;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L16;
                }
            }

            // Reached when the offset-608 word is at most 149 or sub_8093318 returned a zero low
            // byte. The record is reloaded from 33796720, and UnlinkMovesAfter's result is judged
            // at L12.
            Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 1, 3, 2, 2);
            ctx.R0 = 33796720;
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R0, 1585995400);
            ctx.R2 = 52;
            ctx.N = unchecked((int)ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.R0 = LibRecomp.Loads.SignedHalfword((uint)ctx.R1 + ctx.R2, 4034195572);
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R1 + 16, 4190501317);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344927;
            Funcs.UnlinkMovesAfter(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F0DE)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L12;
        // L11 is guarded by the byte at offset 7 of the record. The byte at offset 12 then chooses
        // ToggleSetMove when non-zero, with its result judged at L12, or ToggleMoveEnabled when
        // zero, judged at L13.
        L11:
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            ctx.R0 = 33796720;
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R0, 671098880);
            ctx.R0 = Memory.Read8((uint)ctx.R1 + 7, 3491745823);
            ctx.Z = ctx.R0 == 0;

            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L16;
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8((uint)ctx.R1 + 12, 3490566157);
            {
                var l = ctx.R0;
                var r = (uint)0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L13;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 1);
            ctx.R2 = 52;
            ctx.N = unchecked((int)ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.R0 = LibRecomp.Loads.SignedHalfword((uint)ctx.R1 + ctx.R2, 4034195572);
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R1 + 16, 4193253871);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344959;
            Funcs.ToggleSetMove(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F0FE)) {
                return;
            }
        // L12 looks at the low byte of the helper's result: non-zero plays effect 6 at L14 and
        // returns 1 through L18; zero plays effect 2 and goes to L16.
        L12:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)(ctx.R0 << 24);
            {
                var l = ctx.R0;
                var r = (uint)0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            if (ctx.Z != true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L14;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344971;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F10A)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L16;
        // ToggleMoveEnabled's low byte decides the sound: non-zero falls into L14 (effect 6, then
        // L18), and zero jumps to L15 (effect 2, then L16).
        L13:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 1);
            ctx.R2 = 52;
            ctx.N = unchecked((int)ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.R0 = LibRecomp.Loads.SignedHalfword((uint)ctx.R1 + ctx.R2, 4034195572);
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R1 + 16, 4195744277);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344987;
            Funcs.ToggleMoveEnabled(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F11A)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)(ctx.R0 << 24);
            {
                var l = ctx.R0;
                var r = (uint)0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L15;
            }
        L14:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 6;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134344999;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F126)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L18;
        L15:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345007;
            Funcs.PlayMenuSoundEffect(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F12E)) {
                return;
            }
        // L16 is where out-of-range keys, failed guards and several handlers converge. With R7 set
        // it goes to L18; otherwise it rebuilds eight bytes at offset 20 of the record and calls
        // AddMenuCursorSprite_ before testing R7 again.
        L16:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var l = ctx.R7;
                var r = (uint)0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            if (ctx.Z != true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L18;
            }

            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // R3 is the index running from 0 to 7, R5 the address 33796720 reloaded on every pass,
            // and R4 the constant 1, used both as the bit-0 mask and as the value stored.
            ctx.R3 = (uint)0;
            ctx.R5 = 33796720;
            ctx.R4 = 1;
            while (true)
            {
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Entries are 8 bytes apart in the array whose address is the word at offset 16,
                // and only the first byte of each is read; for R3 = 2 the byte at that array
                // address plus 16 is read.
                ctx.R2 = LibRecomp.Loads.Word((uint)ctx.R5, 1762748689);
                ctx.R0 = (uint)(ctx.R3 << 3);
                ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R2 + 16, 2013886473);
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = Memory.Read8((uint)ctx.R1, 1074282504);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R1;
                // Bit 0 clear leaves slot 20 + R3 of the record unwritten. With bit 0 set, bit 1
                // decides the value: set stores 1 and clear stores 0, so 0x03 stores 1, 0x01
                // stores 0 and 0x02 stores nothing.
                ctx.Z = ctx.R0 == 0;

                if (ctx.Z == true)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    ctx.R1 = ctx.R0 >> 24;
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z != true)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 20;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        Memory.Write8((uint)ctx.R0, (byte)ctx.R4);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L17;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 20;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    // R1 is zero on this path, so this stores 0.
                    Memory.Write8((uint)ctx.R0, (byte)ctx.R1);
                }
            L17:
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The signed greater-than test ends the loop once R3 reaches 8, so the loop makes
                // eight passes, for indices 0 through 7.
                ctx.R3 = ctx.R3 + 1;
                {
                    var l = ctx.R3;
                    var r = (uint)7;
                    var result = unchecked(l - r);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
                }

                if (ctx.Z != true && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // AddMenuCursorSprite_ gets the record address plus 28 in R0 and, in R1, the record
            // address plus 20, where the byte array was just rebuilt.
            ctx.R1 = LibRecomp.Loads.Word((uint)ctx.R5, 807153692);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 28;
            {
                var l = ctx.R1;
                var r = (uint)20;
                var result = unchecked(l + r);
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = unchecked((uint)result) < l;
                ctx.V = unchecked((int)((l ^ result) & (r ^ result))) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345087;
            Funcs.AddMenuCursorSprite_(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F17E)) {
                return;
            }
            // R7 is tested again: zero returns 0 at L19, and non-zero falls into L18.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var l = ctx.R7;
                var r = (uint)0;
                var result = unchecked(l - r);
                ctx.Z = result == 0;
                ctx.C = l >= r;
                ctx.V = unchecked((int)((l ^ r) & (l ^ result))) < 0;
            }

            if (ctx.Z == true)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L19;
            }
        // L18 calls sub_801F280 with 1 and returns 1.
        L18:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134345097;
            Funcs.sub_801F280(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801F188)) {
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L20;
        // L19 returns 0; it is reached from the zero-argument path and after the cursor refresh.
        L19:
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = unchecked((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
        // The common epilogue; the return value is already in R0 when control arrives here.
        L20:
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp_r13_2 = ctx.R13;

            var stackSource_2 = temp_r13_2;
            // Pops R4 to R7 from the four words at R13, restoring the values pushed on entry.
            ctx.R4 = Memory.Read32((uint)stackSource_2, 1191724808);
            ctx.R5 = Memory.Read32((uint)stackSource_2 + 4, 1191724808);
            ctx.R6 = Memory.Read32((uint)stackSource_2 + 8, 1191724808);
            ctx.R7 = Memory.Read32((uint)stackSource_2 + 12, 1191724808);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackSource_2, 4);
            // With the further 4 added for LR below, R13 ends 20 bytes higher, back at its entry
            // value.
            ctx.R13 = temp_r13_2 + 16;

            // The saved LR is popped into R1 and used as the jump target.
            ctx.R1 = Memory.Read32((uint)ctx.R13, 1208109058);
            ctx.R13 = ctx.R13 + 4;
            var target = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // When the popped target equals the caller's return address, the method simply returns
            // to its C# caller.
            if ((target & ~1u) != ret) {
                // A target from 0x0801EF3A through 0x0801F193 throws JumpError; any other target
                // is handed to IndirectJump.
                if ((target & ~1u) - 0x0801EF3A < 602u) throw LibRecomp.Recomp.JumpError("sub_801EF38", 0x0801F192, target);
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
