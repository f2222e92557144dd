/*
 * Runs one routine over two structure pointers passed in R0 and R1, using the shared ctx register
 * file, the emulated memory and the scheduler's cycle counter. It first calls AbilityIsActive with
 * R1 = 14 on each pointer in turn. If either call returns a nonzero low byte, it calls
 * SubstitutePlaceholderStringTags and TryDisplayDungeonLoggableMessage3_Async. Otherwise it
 * exchanges the halfword pairs at offsets 4 and 6 of the two structures through sub_80694C0, then
 * runs the same chain of follow-up calls for each pointer that EntityIsValid accepts. Every callee
 * reads its arguments from ctx.R0–R3, so each call is preceded by register setup in Thumb calling
 * order, and every call site checks for unwinding.
 */
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // 0x0807E256
        public static void HandleSwitcherOrb(RecompContext ctx)
        {
            // Snapshot of the caller's return address with the Thumb bit cleared; the epilogue
            // compares the popped return address against it to decide between a plain C# return
            // and an indirect jump.
            uint pcRun = ctx.R14 & unchecked((uint)~1);
            // Cycle cost of the entry instructions is added before the event check, so a pending
            // scheduler event that falls due here is serviced before any memory is touched; this
            // is the only HandleEvents check in the method.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Emulates push {r4-r7, lr}: five words go to the 20 bytes just below the current
            // stack pointer, lowest register at the lowest address, matching the order the
            // epilogue pops them.
            uint _pm_sp307 = ctx.R13;
            uint _pm_addr307 = unchecked(_pm_sp307 - 20);
            AGBModern.Memory.Write32(_pm_addr307 + 0, ctx.R4);
            AGBModern.Memory.Write32(_pm_addr307 + 4, ctx.R5);
            AGBModern.Memory.Write32(_pm_addr307 + 8, ctx.R6);
            AGBModern.Memory.Write32(_pm_addr307 + 12, ctx.R7);
            AGBModern.Memory.Write32(_pm_addr307 + 16, ctx.R14);
            // The store cost was already counted inside the fetch figure; this subtracts the
            // saving that sequential accesses to the same region give for the five words.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_pm_addr307, 5);
            // R13 is lowered only after the stores, which used an address computed from the old
            // value, so the pushed words and the final stack pointer agree.
            ctx.R13 = unchecked(ctx.R13 - 20); // push {r4, r5, r6, r7, lr}
            // Reserves 8 bytes of scratch: sp+0 and sp+4 each hold one packed halfword pair on the
            // exchange path, and are released by the add before the pops.
            ctx.R13 = unchecked(ctx.R13 - 8); // sub_r13_8
            // R6 and R7 keep the two incoming pointers for the whole method because they are
            // callee-saved and survive every call below, while R0–R3 are overwritten by each
            // callee.
            ctx.R6 = ctx.R0; // mov r6, r0
            uint tmp91 = ctx.R1;
            uint _roimm92 = 0;
            uint _op93 = tmp91 + _roimm92;
            ctx.C = _op93 < tmp91;
            ctx.V = (int)(((tmp91 ^ _op93) & (_roimm92 ^ _op93))) < 0;
            // Adding zero is a plain copy of R1 into R7; the computed carry and overflow are
            // always false because the sum equals the operand.
            ctx.R7 = _op93; // adds_imm_check r7, r1, #0
            uint _op94 = 14;
            ctx.N = (int)_op94 < 0;
            ctx.Z = _op94 == 0;
            // R0 still holds the first incoming pointer here, so the first call is
            // AbilityIsActive(first, 14).
            ctx.R1 = _op94; // movs_imm r1, #14
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set marks a Thumb-state return; the unwind check below
            // passes the same address with bit 0 cleared.
            ctx.R14 = 134734435U; // 0x0807E263
            Funcs.AbilityIsActive(ctx); // bl AbilityIsActive
            // If a callee started an unwind and the resume point cannot be taken here, the method
            // returns at once without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734434)) return; // bl AbilityIsActive (unwind resume)
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when
            // that byte is zero; for example a return of 0x100 becomes 0 and counts as false.
            ctx.R0 = ctx.R0 << 24;
            uint _op95 = ctx.R0;
            ctx.Z = _op95 == 0;
            // True selects the message path; it stays false only when both AbilityIsActive checks
            // return a zero low byte.
            bool blockedByAbility;
            // A zero result for the first pointer leads to the same check on the second pointer; a
            // nonzero result jumps straight to the message setup below.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint tmp99 = ctx.R7;
                uint _roimm100 = 0;
                uint _op101 = tmp99 + _roimm100;
                ctx.C = _op101 < tmp99;
                ctx.V = (int)(((tmp99 ^ _op101) & (_roimm100 ^ _op101))) < 0;
                // Second check: AbilityIsActive(second, 14), with the pointer taken from R7
                // because R0 was overwritten by the first call's result.
                ctx.R0 = _op101; // adds_imm_check r0, r7, #0
                uint _op102 = 14;
                ctx.N = (int)_op102 < 0;
                ctx.Z = _op102 == 0;
                ctx.R1 = _op102; // movs_imm r1, #14
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734461U; // 0x0807E27D
                Funcs.AbilityIsActive(ctx); // bl AbilityIsActive
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734460)) return; // bl AbilityIsActive (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _op103 = ctx.R0;
                uint tmp104 = 0;
                uint _op105 = _op103 - tmp104;
                ctx.Z = _op105 == 0;
                ctx.V = (int)(((_op103 ^ tmp104) & (_op103 ^ _op105))) < 0;
                // Both checks came back zero, so control falls to the exchange path.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    blockedByAbility = false;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // The second pointer triggered the message: R0 gets the fixed address
                    // 0x0202DF98 and R1 the pointer that passed the check.
                    ctx.R0 = 33742744U; // 0x0202DF98
                    uint tmp106 = ctx.R7;
                    uint _roimm107 = 0;
                    uint _op108 = tmp106 + _roimm107;
                    ctx.C = _op108 < tmp106;
                    ctx.V = (int)(((tmp106 ^ _op108) & (_roimm107 ^ _op108))) < 0;
                    ctx.R1 = _op108; // adds_imm_check r1, r7, #0
                    blockedByAbility = true;
                }
            }
            else
            {
                // The first pointer triggered the message, so the second AbilityIsActive call is
                // skipped and R1 gets the first pointer from R6.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 33742744U; // 0x0202DF98
                uint tmp96 = ctx.R6;
                uint _roimm97 = 0;
                uint _op98 = tmp96 + _roimm97;
                ctx.C = _op98 < tmp96;
                ctx.V = (int)(((tmp96 ^ _op98) & (_roimm97 ^ _op98))) < 0;
                ctx.R1 = _op98; // adds_imm_check r1, r6, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                blockedByAbility = true;
            }
            // At this point R0 = 0x0202DF98 and R1 = whichever pointer passed the check; R2 is set
            // just below to complete the argument list.
            if (blockedByAbility)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _op109 = 0;
                ctx.N = (int)_op109 < 0;
                ctx.Z = _op109 == 0;
                ctx.R2 = _op109; // movs_imm r2, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734477U; // 0x0807E28D
                // Called with R0 = 0x0202DF98, R1 = the pointer that passed the check, R2 = 0.
                Funcs.SubstitutePlaceholderStringTags(ctx); // bl SubstitutePlaceholderStringTags
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734476)) return; // bl SubstitutePlaceholderStringTags (unwind resume)
                
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135252672U; // 0x080FCAC0
                // The word stored at 0x080FCAC0 becomes the third argument of the next call.
                ctx.R2 = Loads.Word(ctx.R0, 473504825u); // ldr r2, [r0]
                // R0 and R1 are both pointers in their incoming order, whichever one triggered the
                // path.
                ctx.R0 = ctx.R6;
                uint tmp110 = ctx.R7;
                uint _roimm111 = 0;
                uint _op112 = tmp110 + _roimm111;
                ctx.N = (int)_op112 < 0;
                ctx.Z = _op112 == 0;
                ctx.C = _op112 < tmp110;
                ctx.V = (int)(((tmp110 ^ _op112) & (_roimm111 ^ _op112))) < 0;
                ctx.R1 = _op112; // adds_imm_check r1, r7, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734489U; // 0x0807E299
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); // bl TryDisplayDungeonLoggableMessage3_Async
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734488)) return; // bl TryDisplayDungeonLoggableMessage3_Async (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Exchange path, taken only when neither pointer passed the AbilityIsActive check.
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 5, 1, 3);
                // The halfwords at offsets 4 and 6 of the first structure are packed into one word
                // with offset 4 in the low half; for example 0x0005 at +4 and 0x0003 at +6 give
                // 0x00030005.
                ctx.R1 = Loads.Halfword(ctx.R6 + 6u, 2293270704u); // ldrh r1, [r6, #6]
                ctx.R1 = ctx.R1 << 16;
                ctx.R0 = Loads.Halfword(ctx.R6 + 4u, 2415955968u); // ldrh r0, [r6, #4]
                ctx.R0 = ctx.R0 | ctx.R1;
                // The packed first pair goes to sp+0 before anything is moved, so it keeps the
                // values from before the exchange.
                AGBModern.Memory.Write32(ctx.R13, ctx.R0); // str r0, [r13]
                // Same packing for the second structure, stored at sp+4; the carry of the shift
                // comes from bit 16 of the zero-extended halfword, so it is always clear.
                ctx.R1 = Loads.Halfword(ctx.R7 + 6u, 2293795000u); // ldrh r1, [r7, #6]
                uint _shift_t113 = ctx.R1 << 16;
                ctx.C = (ctx.R1 & 0x10000) != 0; // lsls r1, r1, #16
                ctx.R1 = _shift_t113;
                ctx.R0 = Loads.Halfword(ctx.R7 + 4u, 2416021505u); // ldrh r0, [r7, #4]
                uint _op114 = ctx.R0 | ctx.R1;
                ctx.N = (int)_op114 < 0;
                ctx.Z = _op114 == 0;
                ctx.R0 = _op114; // orrs r0, r1
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0); // str r0, [r13, #4]
                // R5 keeps the address of the first snapshot across the calls below, since R0 is
                // overwritten by each callee.
                ctx.R5 = ctx.R13;
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734529U; // 0x0807E2C1
                // Called once with R0 pointing at each snapshot, sp+0 here and sp+4 next; nothing
                // after reads its result, since R0 is reloaded.
                Funcs.nullsub_93(ctx); // bl nullsub_93
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734528)) return; // bl nullsub_93 (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R4 keeps the address of the second snapshot because it is callee-saved and is
                // read after the next call.
                ctx.R4 = ctx.R13 + 4;
                uint tmp115 = ctx.R4;
                uint _roimm116 = 0;
                uint _op117 = tmp115 + _roimm116;
                ctx.N = (int)_op117 < 0;
                ctx.Z = _op117 == 0;
                ctx.C = _op117 < tmp115;
                ctx.V = (int)(((tmp115 ^ _op117) & (_roimm116 ^ _op117))) < 0;
                ctx.R0 = _op117; // adds_imm_check r0, r4, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734537U; // 0x0807E2C9
                Funcs.nullsub_93(ctx); // bl nullsub_93
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734536)) return; // bl nullsub_93 (unwind resume)
                
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = 0;
                // Signed halfword loads at offsets 0 and 2 of the snapshot return the fields from
                // offsets 4 and 6, sign-extended; 0x00030005 yields R1 = 5 and R2 = 3, and 0xFFFF
                // would yield -1.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1579310626u); // ldrsh r1, [r4, r0]
                ctx.R0 = 2;
                ctx.R2 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 587277057u); // ldrsh r2, [r4, r0]
                uint tmp118 = ctx.R6;
                uint _roimm119 = 0;
                uint _op120 = tmp118 + _roimm119;
                ctx.C = _op120 < tmp118;
                ctx.V = (int)(((tmp118 ^ _op120) & (_roimm119 ^ _op120))) < 0;
                ctx.R0 = _op120; // adds_imm_check r0, r6, #0
                uint _op121 = 1;
                ctx.N = (int)_op121 < 0;
                ctx.Z = _op121 == 0;
                // The call is sub_80694C0(first, second's +4 value, second's +6 value, 1).
                ctx.R3 = _op121; // movs_imm r3, #1
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734553U; // 0x0807E2D9
                Funcs.sub_80694C0(ctx); // bl sub_80694C0
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734552)) return; // bl sub_80694C0 (unwind resume)
                
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                // The second call reads the sp+0 snapshot taken before the first call, so the
                // second structure receives the first structure's values from before the exchange
                // even though sub_80694C0 has since run on the first one.
                ctx.R0 = ctx.R13; // mov r0, r13
                ctx.R2 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1579834922u); // ldrsh r1, [r0, r2]
                ctx.R0 = 2;
                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 587277057u); // ldrsh r2, [r5, r0]
                uint tmp122 = ctx.R7;
                uint _roimm123 = 0;
                uint _op124 = tmp122 + _roimm123;
                ctx.C = _op124 < tmp122;
                ctx.V = (int)(((tmp122 ^ _op124) & (_roimm123 ^ _op124))) < 0;
                ctx.R0 = _op124; // adds_imm_check r0, r7, #0
                uint _op125 = 1;
                ctx.N = (int)_op125 < 0;
                ctx.Z = _op125 == 0;
                // The call is sub_80694C0(second, first's +4 value, first's +6 value, 1),
                // completing the exchange.
                ctx.R3 = _op125; // movs_imm r3, #1
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734571U; // 0x0807E2EB
                Funcs.sub_80694C0(ctx); // bl sub_80694C0
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734570)) return; // bl sub_80694C0 (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint tmp126 = ctx.R6;
                uint _roimm127 = 0;
                uint _op128 = tmp126 + _roimm127;
                ctx.C = _op128 < tmp126;
                ctx.V = (int)(((tmp126 ^ _op128) & (_roimm127 ^ _op128))) < 0;
                // UpdateEntityPixelPos runs on each pointer with R1 = 0, first then second, after
                // both calls to sub_80694C0.
                ctx.R0 = _op128; // adds_imm_check r0, r6, #0
                uint _op129 = 0;
                ctx.N = (int)_op129 < 0;
                ctx.Z = _op129 == 0;
                ctx.R1 = _op129; // movs_imm r1, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734579U; // 0x0807E2F3
                Funcs.UpdateEntityPixelPos(ctx); // bl UpdateEntityPixelPos
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734578)) return; // bl UpdateEntityPixelPos (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint tmp130 = ctx.R7;
                uint _roimm131 = 0;
                uint _op132 = tmp130 + _roimm131;
                ctx.C = _op132 < tmp130;
                ctx.V = (int)(((tmp130 ^ _op132) & (_roimm131 ^ _op132))) < 0;
                ctx.R0 = _op132; // adds_imm_check r0, r7, #0
                uint _op133 = 0;
                ctx.N = (int)_op133 < 0;
                ctx.Z = _op133 == 0;
                ctx.R1 = _op133; // movs_imm r1, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734587U; // 0x0807E2FB
                Funcs.UpdateEntityPixelPos(ctx); // bl UpdateEntityPixelPos
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734586)) return; // bl UpdateEntityPixelPos (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp134 = ctx.R6;
                uint _roimm135 = 0;
                uint _op136 = tmp134 + _roimm135;
                ctx.N = (int)_op136 < 0;
                ctx.Z = _op136 == 0;
                ctx.C = _op136 < tmp134;
                ctx.V = (int)(((tmp134 ^ _op136) & (_roimm135 ^ _op136))) < 0;
                ctx.R0 = _op136; // adds_imm_check r0, r6, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734593U; // 0x0807E301
                // The follow-up chain for the first pointer runs only when EntityIsValid returns a
                // nonzero low byte, tested with the same shift-by-24 test as above.
                Funcs.EntityIsValid(ctx); // bl EntityIsValid
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734592)) return; // bl EntityIsValid (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _op137 = ctx.R0;
                ctx.Z = _op137 == 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Two-step read: the pointer stored at offset 112 of the first structure is
                    // followed, and the byte at offset 7 of its target decides whether
                    // DiscoverMinimap and sub_807EC28 run.
                    ctx.R0 = Loads.Word(ctx.R6 + 112u, 671098880u); // ldr r0, [r6, #112]
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 7u, 3490041861u); // ldrb r0, [r0, #7]
                    uint _op138 = ctx.R0;
                    ctx.Z = _op138 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint tmp139 = ctx.R6;
                        uint _roimm140 = 4;
                        uint _op141 = tmp139 + _roimm140;
                        ctx.N = (int)_op141 < 0;
                        ctx.Z = _op141 == 0;
                        ctx.C = _op141 < tmp139;
                        ctx.V = (int)(((tmp139 ^ _op141) & (_roimm140 ^ _op141))) < 0;
                        // DiscoverMinimap receives the address of offset 4 in the structure, where
                        // the packed halfword pair was read from.
                        ctx.R0 = _op141; // adds_imm_check r0, r6, #4
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134734613U; // 0x0807E315
                        Funcs.DiscoverMinimap(ctx); // bl DiscoverMinimap
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734612)) return; // bl DiscoverMinimap (unwind resume)
                        
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _op142 = 0;
                        ctx.N = (int)_op142 < 0;
                        ctx.Z = _op142 == 0;
                        // sub_807EC28 is called with R0 = 0 and runs only after DiscoverMinimap in
                        // this branch.
                        ctx.R0 = _op142; // movs_imm r0, #0
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134734619U; // 0x0807E31B
                        Funcs.sub_807EC28(ctx); // bl sub_807EC28
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734618)) return; // bl sub_807EC28 (unwind resume)
                        
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp143 = ctx.R6;
                    uint _roimm144 = 0;
                    uint _op145 = tmp143 + _roimm144;
                    ctx.N = (int)_op145 < 0;
                    ctx.Z = _op145 == 0;
                    ctx.C = _op145 < tmp143;
                    ctx.V = (int)(((tmp143 ^ _op145) & (_roimm144 ^ _op145))) < 0;
                    // sub_806A5B8 runs for every pointer that EntityIsValid accepted, whether or
                    // not the byte at offset 7 was zero.
                    ctx.R0 = _op145; // adds_imm_check r0, r6, #0
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134734625U; // 0x0807E321
                    Funcs.sub_806A5B8(ctx); // bl sub_806A5B8
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734624)) return; // bl sub_806A5B8 (unwind resume)
                    
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    // Follows the pointer stored at 0x0203B418 and reads the byte at offset 0x3A08
                    // (14856) of its target; that byte becomes R1 for the next call.
                    ctx.R0 = 33797144U; // 0x0203B418
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u); // ldr r0, [r0]
                    ctx.R1 = 14856; // 0x00003A08
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 4160223223u); // ldrb r1, [r0]
                    uint tmp146 = ctx.R6;
                    uint _roimm147 = 0;
                    uint _op148 = tmp146 + _roimm147;
                    ctx.N = (int)_op148 < 0;
                    ctx.Z = _op148 == 0;
                    ctx.C = _op148 < tmp146;
                    ctx.V = (int)(((tmp146 ^ _op148) & (_roimm147 ^ _op148))) < 0;
                    ctx.R0 = _op148; // adds_imm_check r0, r6, #0
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134734641U; // 0x0807E331
                    // TryTriggerMonsterHouseWithMsg_Async(first, that byte) ends the first
                    // pointer's chain.
                    Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx); // bl TryTriggerMonsterHouseWithMsg_Async
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734640)) return; // bl TryTriggerMonsterHouseWithMsg_Async (unwind resume)
                    
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same chain for the second pointer from R7; it runs whether or not the first
                // pointer's chain ran.
                uint tmp148 = ctx.R7;
                uint _roimm149 = 0;
                uint _op150 = tmp148 + _roimm149;
                ctx.N = (int)_op150 < 0;
                ctx.Z = _op150 == 0;
                ctx.C = _op150 < tmp148;
                ctx.V = (int)(((tmp148 ^ _op150) & (_roimm149 ^ _op150))) < 0;
                ctx.R0 = _op150; // adds_imm_check r0, r7, #0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134734647U; // 0x0807E337
                Funcs.EntityIsValid(ctx); // bl EntityIsValid
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734646)) return; // bl EntityIsValid (unwind resume)
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _op151 = ctx.R0;
                uint tmp152 = 0;
                uint _op153 = _op151 - tmp152;
                ctx.N = (int)_op153 < 0;
                ctx.Z = _op153 == 0;
                ctx.C = _op151 >= tmp152;
                ctx.V = (int)(((_op151 ^ tmp152) & (_op151 ^ _op153))) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Same two-step read as for the first pointer: the byte at offset 7 of the
                    // target of the pointer at offset 112.
                    ctx.R0 = Loads.Word(ctx.R7 + 112u, 671098880u); // ldr r0, [r7, #112]
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 7u, 3490041861u); // ldrb r0, [r0, #7]
                    uint _op154 = ctx.R0;
                    ctx.Z = _op154 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint tmp155 = ctx.R7;
                        uint _roimm156 = 4;
                        uint _op157 = tmp155 + _roimm156;
                        ctx.N = (int)_op157 < 0;
                        ctx.Z = _op157 == 0;
                        ctx.C = _op157 < tmp155;
                        ctx.V = (int)(((tmp155 ^ _op157) & (_roimm156 ^ _op157))) < 0;
                        // DiscoverMinimap gets the address of offset 4 of the second structure.
                        ctx.R0 = _op157; // adds_imm_check r0, r7, #4
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134734667U; // 0x0807E34B
                        Funcs.DiscoverMinimap(ctx); // bl DiscoverMinimap
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734666)) return; // bl DiscoverMinimap (unwind resume)
                        
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _op158 = 0;
                        ctx.N = (int)_op158 < 0;
                        ctx.Z = _op158 == 0;
                        ctx.R0 = _op158; // movs_imm r0, #0
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134734673U; // 0x0807E351
                        Funcs.sub_807EC28(ctx); // bl sub_807EC28
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734672)) return; // bl sub_807EC28 (unwind resume)
                        
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint tmp159 = ctx.R7;
                    uint _roimm160 = 0;
                    uint _op161 = tmp159 + _roimm160;
                    ctx.N = (int)_op161 < 0;
                    ctx.Z = _op161 == 0;
                    ctx.C = _op161 < tmp159;
                    ctx.V = (int)(((tmp159 ^ _op161) & (_roimm160 ^ _op161))) < 0;
                    // sub_806A5B8 runs for the second pointer once EntityIsValid has accepted it.
                    ctx.R0 = _op161; // adds_imm_check r0, r7, #0
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134734679U; // 0x0807E357
                    Funcs.sub_806A5B8(ctx); // bl sub_806A5B8
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734678)) return; // bl sub_806A5B8 (unwind resume)
                    
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    ctx.R0 = 33797144U; // 0x0203B418
                    ctx.R0 = Loads.Word(ctx.R0, 411048064u); // ldr r0, [r0]
                    // R2 holds the offset here instead of R1; R1 is then loaded with the byte, so
                    // the call receives the same argument layout as for the first pointer.
                    ctx.R2 = 14856; // 0x00003A08
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 4160223223u); // ldrb r1, [r0]
                    uint tmp162 = ctx.R7;
                    uint _roimm163 = 0;
                    uint _op164 = tmp162 + _roimm163;
                    ctx.N = (int)_op164 < 0;
                    ctx.Z = _op164 == 0;
                    ctx.C = _op164 < tmp162;
                    ctx.V = (int)(((tmp162 ^ _op164) & (_roimm163 ^ _op164))) < 0;
                    ctx.R0 = _op164; // adds_imm_check r0, r7, #0
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134734695U; // 0x0807E367
                    Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx); // bl TryTriggerMonsterHouseWithMsg_Async
                    // TryTriggerMonsterHouseWithMsg_Async(second, byte) ends the second pointer's
                    // chain.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134734694)) return; // bl TryTriggerMonsterHouseWithMsg_Async (unwind resume)
                    
                }
            }
            // Epilogue shared by both paths: the 8 scratch bytes are released first so R13 points
            // at the saved R4.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8; // add_spimm_r13 #8
            uint _pm_sp308 = ctx.R13;
            uint _pm_addr308 = _pm_sp308;
            // Restores R4–R7 from the four words stored at entry, lowest address first, matching
            // the push order.
            ctx.R4 = AGBModern.Memory.Read32(_pm_addr308 + 0, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_pm_addr308 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_pm_addr308 + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(_pm_addr308 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_pm_addr308, 4);
            // Skips the four restored words; the saved return address is now at the top of the
            // stack.
            ctx.R13 = ctx.R13 + 16;
            uint _pm_sp309 = ctx.R13;
            uint _pm_addr309 = _pm_sp309;
            // Emulates pop {r0}: the saved return address is loaded into R0 rather than PC, so R0
            // does not carry a result back to the caller.
            ctx.R0 = AGBModern.Memory.Read32(_pm_addr309, 0u);
            ctx.R13 = _pm_sp309 + 4;
            uint _caller_loc310 = ctx.R0;
            // Jump cost depends on the target and on bit 0, which selects Thumb or ARM state.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_caller_loc310, (_caller_loc310 & 1) != 0);
            // When the popped address matches the entry return address, the C# method simply
            // returns to its caller; any other target must be dispatched.
            if ((_caller_loc310 & ~1u) != pcRun)
            {
                // Rejects any target inside this routine's own 290-byte range starting at
                // 0x0807E256; the unsigned subtraction wraps for lower addresses, so one compare
                // checks both bounds. For example, 0x0807E266 gives 16 and throws, while
                // 0x0807E200 wraps to a huge value and passes.
                if (((_caller_loc310 & ~1u) - 134734422u) < 290u) throw LibRecomp.Recomp.JumpError("HandleSwitcherOrb", 134734700, _caller_loc310);
                // Any other target goes to IndirectJump, which continues execution at that address
                // with the current ctx.
                LibRecomp.Recomp.IndirectJump(ctx, _caller_loc310); // pop {r0}; bx r0 (tail call)
            }
        }
    }
}
