/*
 * Computes a yes/no result in R0 for the value passed in R1 by running a Thumb routine on the
 * shared RecompContext registers, emulated memory and the global Cycles counter, one commented
 * instruction at a time. EntityIsValid and SubstitutePlaceholderStringTags run first. Then the
 * code tries SafeguardIsActive (only when the R2 byte is non-zero), IqSkillIsEnabled with 17,
 * AbilityIsActive with 54 and then 73, and HasHeldItem with 21. The first test that succeeds
 * selects a word address whose contents go to TryDisplayDungeonLoggableMessage3_Async, unless the
 * R3 byte is zero, in which case no message is shown. On a normal exit R0 is 0 only when every
 * test fails; otherwise it is 1. The saved LR is then popped and either returned to or jumped to
 * indirectly.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// R0 is parked in R6 and R1 in R4 so both survive the calls below, because R4-R7 are
            /// saved on entry and restored at the pop. R2 and R3 are each cut to their low byte by
            /// shifting left then right by 24; for example R2 = 0x00001F01 becomes 0x01. Those
            /// bytes go into R7, which gates the SafeguardIsActive check, and R5, which gates every
            /// message.
            /// </summary>
            public static void CannotSleep(RecompContext ctx) {
                // Bit 0 is cleared so the comparison at the bx exit matches the popped return
                // address whether or not that address carries the Thumb bit.
                uint temp_lr = ctx.R14 & 0xFFFFFFFE; // back up LR
                // push {r4-r7,lr}
                Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                // Pending scheduler events are handled as soon as the cycle count reaches
                // NextEvent, before the push writes to memory.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint temp_r13 = ctx.R13;
                // The stack grows downward: five words are stored upward from SP-20, with R4 at
                // the lowest address and the unmasked R14 at the highest. The pop at the end
                // therefore reads R4-R7 first and the saved LR last.
                uint addr = temp_r13 - 20;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R7);
                Write32(addr + 16, ctx.R14);
                // The sequential-access saving for the five consecutive stores is credited back to
                // Cycles.
                Cycles -= CPUTiming.SequentialSaving(addr, 5);
                // SP is lowered by the full 20 bytes only after all stores are done, which matches
                // the single push instruction.
                ctx.R13 = temp_r13 - 20;
                // mov r6,r0
                ctx.R6 = ctx.R0;
                // mov r4,r1
                ctx.R4 = ctx.R1;
                // lsl r2,r2,#0x18
                ctx.R2 = (ctx.R2 << 24);
                // lsr r7,r2,#0x18
                ctx.R7 = (ctx.R2 >> 24);
                // lsl r3,r3,#0x18
                ctx.R3 = (ctx.R3 << 24);
                // lsr r5,r3,#0x18
                ctx.R5 = (ctx.R3 >> 24);
                // add r0,r1,#0x0
                {
                    // Adding 0 copies the R1 argument into R0 for EntityIsValid. With a zero right
                    // operand, C and V always come out false, while N and Z follow the copied
                    // value.
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.N = (int)(temp_result) < 0;
                    ctx.Z = temp_result == 0;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R0 = temp_result;
                }
                // bl EntityIsValid
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address 134700304 with bit 0 set, and TryResumeAt is given
                // the even form. If an unwind is in progress and cannot resume here, the method
                // returns at once, without restoring R4-R7 or SP. The same pattern follows every
                // call below.
                ctx.R14 = 134700305;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700304)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0,r0,#0x18
                ctx.R0 = (ctx.R0 << 24);
                // cmp r0,#0x0
                {
                    // Only the low byte of the returned value counts. Shifting left by 24 turns
                    // 0x00000100 into 0, which is taken as false, and turns 0x01 into 0x01000000.
                    // N is left untouched because the branch reads only Z.
                    uint val_lhs = ctx.R0;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    // A zero low byte from EntityIsValid returns 1 straight away, skipping the
                    // placeholder substitution and all the later tests.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_true;
                }
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // ldr r0,=0x0202DF98
                ctx.R0 = 0x0202DF98;
                // add r1,r4,#0x0
                {
                    // Only C and V are set here, because the mov that follows writes N and Z
                    // before anything reads them.
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R1 = temp_result;
                }
                // mov r2,#0x0
                {
                    uint val = 0;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R2 = val;
                }
                // bl SubstitutePlaceholderStringTags
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The arguments are R0 = 0x0202DF98, R1 = the R1 argument and R2 = 0. Whatever
                // this call returns in R0 is discarded, since both branches below overwrite R0
                // before reading it.
                ctx.R14 = 134700321;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700320)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r7,#0x0
                ctx.Z = ctx.R7 == 0;
                // beq
                if (ctx.Z) {
                    // When the R7 byte is zero, SafeguardIsActive is skipped entirely and control
                    // goes straight to the IQ skill test.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_iq_skill;
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // mov r0,r6
                ctx.R0 = ctx.R6;
                // mov r1,r4
                ctx.R1 = ctx.R4;
                // add r2,r5,#0x0
                {
                    // SafeguardIsActive receives the saved R0 argument in R0, the R1 argument in
                    // R1 and the R5 message byte in R2.
                    uint val_lhs = ctx.R5;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.N = (int)(temp_result) < 0;
                    ctx.Z = temp_result == 0;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R2 = temp_result;
                }
                // bl SafeguardIsActive
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700335;
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700334)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0,r0,#0x18
                ctx.R0 = (ctx.R0 << 24);
                // cmp r0,#0x0
                {
                    uint val_lhs = ctx.R0;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // bne
                if (!ctx.Z) {
                    // A non-zero SafeguardIsActive result returns 1 with no message. The later
                    // tests, by contrast, check R5 before deciding whether to show one.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_true;
                }
            // Reached either after a zero SafeguardIsActive result or when the R7 byte is zero.
            L_iq_skill:
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0,r4,#0x0
                {
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R0 = temp_result;
                }
                // mov r1,#0x11
                {
                    // 17 is passed to IqSkillIsEnabled in R1, with the R1 argument in R0.
                    uint val = 17;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                // bl IqSkillIsEnabled
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700349;
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700348)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0,r0,#0x18
                ctx.R0 = (ctx.R0 << 24);
                // cmp r0,#0x0
                ctx.Z = ctx.R0 == 0;
                // beq
                if (ctx.Z) {
                    // A zero low byte from IqSkillIsEnabled moves on to the first AbilityIsActive
                    // test.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ability_54;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r5,#0x0
                {
                    // If R5 is zero, the test has succeeded but no message is wanted, so the
                    // method returns 1 without calling the display routine.
                    uint val_lhs = ctx.R5;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_true;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // ldr r0,=0x080FCD54
                ctx.R0 = 0x080FCD54;
                // b
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each test that succeeds jumps to L_message with its own address in R0:
                // 0x080FCD54 here, 0x080FCD58 for ability 54, 0x080FCD88 for ability 73, and
                // 0x080FD548 for the held-item test.
                goto L_message;
            // Reached when the IQ skill test gives a zero low byte. Here AbilityIsActive is tried
            // with 54, and L_ability_73 then tries it with 73.
            L_ability_54:
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0,r4,#0x0
                {
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R0 = temp_result;
                }
                // mov r1,#0x36
                {
                    uint val = 54;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                // bl AbilityIsActive
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700381;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700380)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0,r0,#0x18
                ctx.R0 = (ctx.R0 << 24);
                // cmp r0,#0x0
                ctx.Z = ctx.R0 == 0;
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // A zero result for 54 falls back to trying 73 below.
                    goto L_ability_73;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r5,#0x0
                {
                    uint val_lhs = ctx.R5;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_true;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // ldr r0,=0x080FCD58
                ctx.R0 = 0x080FCD58;
                // b
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_message;
            L_ability_73:
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0,r4,#0x0
                {
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R0 = temp_result;
                }
                // mov r1,#0x49
                {
                    uint val = 73;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                // bl AbilityIsActive
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700409;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700408)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0,r0,#0x18
                ctx.R0 = (ctx.R0 << 24);
                // cmp r0,#0x0
                ctx.Z = ctx.R0 == 0;
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // A zero result for 73 leaves HasHeldItem as the last test.
                    goto L_held_item;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r5,#0x0
                {
                    uint val_lhs = ctx.R5;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_true;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // ldr r0,=0x080FCD88
                ctx.R0 = 0x080FCD88;
                // b
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_message;
            // HasHeldItem with 21 is the final test. A zero result here is the only path to
            // L_return_false, so a normal exit gives 0 only after every earlier test has failed or
            // been skipped.
            L_held_item:
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0,r4,#0x0
                {
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R0 = temp_result;
                }
                // mov r1,#0x15
                {
                    uint val = 21;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                // bl HasHeldItem
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700437;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700436)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0,r0,#0x18
                ctx.R0 = (ctx.R0 << 24);
                // cmp r0,#0x0
                {
                    uint val_lhs = ctx.R0;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_false;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r5,#0x0
                {
                    uint val_lhs = ctx.R5;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs - val_rhs;
                    ctx.Z = temp_result == 0;
                    ctx.C = val_lhs >= val_rhs;
                    ctx.V = (int)((val_lhs ^ val_rhs) & (val_lhs ^ temp_result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_return_true;
                }
                // No branch follows, so execution falls into L_message with 0x080FD548 already in
                // R0.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // ldr r0,=0x080FD548
                ctx.R0 = 0x080FD548;
            // All four message paths meet here. The word stored at the address in R0 is loaded
            // into R2, then R0 and R1 are set back to the saved R0 argument and the R1 argument
            // before the display call.
            L_message:
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // ldr r2,[r0]
                ctx.R2 = Loads.Word(ctx.R0, 471931937);
                // add r0,r6,#0x0
                ctx.R0 = ctx.R6;
                // add r1,r4,#0x0
                {
                    uint val_lhs = ctx.R4;
                    uint val_rhs = 0;
                    uint temp_result = val_lhs + val_rhs;
                    ctx.N = (int)(temp_result) < 0;
                    ctx.Z = temp_result == 0;
                    ctx.C = temp_result < val_lhs;
                    ctx.V = (int)((val_lhs ^ temp_result) & (val_rhs ^ temp_result)) < 0;
                    ctx.R1 = temp_result;
                }
                // bl TryDisplayDungeonLoggableMessage3_Async
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Unless an unwind stops here, control falls straight into L_return_true after the
                // display call, so showing a message still returns 1.
                ctx.R14 = 134700459;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700458)) return;
            // The invalid-entity case and every successful test land here and return 1. The b over
            // L_return_false keeps R0 from being reset to 0.
            L_return_true:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,#0x1
                {
                    uint val = 1;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                }
                // b
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_pop;
            L_return_false:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0,#0x0
                {
                    uint val = 0;
                    ctx.N = (int)(val) < 0;
                    ctx.Z = val == 0;
                    ctx.R0 = val;
                }
            // Together the two pops release 16 + 4 = 20 bytes, bringing SP back to its value on
            // entry.
            L_pop:
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4-r7}
                uint temp_r13_2 = ctx.R13;
                // R4-R7 are restored from the four lowest saved words, undoing the moves made at
                // the start so the caller sees its own values again.
                uint addr_1 = temp_r13_2;
                ctx.R4 = Read32(addr_1, 1191724808);
                ctx.R5 = Read32(addr_1 + 4, 1191724808);
                ctx.R6 = Read32(addr_1 + 8, 1191724808);
                ctx.R7 = Read32(addr_1 + 12, 1191724808);
                Cycles -= CPUTiming.SequentialSaving(addr_1, 4);
                ctx.R13 = temp_r13_2 + 16;
                // pop {r1}
                uint temp_r13_3 = ctx.R13;
                // The saved LR word is popped into R1 rather than into PC, so the return goes
                // through the bx handling below. R1 is therefore not preserved for the caller.
                uint addr_2 = temp_r13_3;
                ctx.R1 = Read32(addr_2, 3052451312);
                ctx.R13 = temp_r13_3 + 4;
                // bx r1
                uint target = ctx.R1;
                // The jump cost is charged with a flag telling whether bit 0 of the target is set.
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // In the normal case the popped address equals the LR saved on entry, ignoring bit
                // 0, and returning hands control back to the C# caller.
                if ((target & 0xFFFFFFFE) == temp_lr) {
                    return;
                } else if ((target & 0xFFFFFFFE) >= 134700286 && (target & 0xFFFFFFFE) - 134700286 < 190) {
                    throw Recomp.JumpError("CannotSleep", 0x08075DBA, target);
                } else {
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
