/*
 * Two routines walk a table of 20 entity pointers and drive per-entity game steps, working on a
 * RecompContext whose registers and N, Z, C, V flags are shared with every callee. The table
 * starts at offset 0x135cc of the structure whose address is stored in the word at 0x203b418. Both
 * routines run the pass only when the byte at offset 0xe of that structure is nonzero, and they
 * clear that byte first. Both abandon the rest of the pass as soon as IsFloorOver reports true.
 * sub_8044454_Async handles each valid entity whose flag halfword has bit 15 set, then swaps that
 * bit for bit 14. sub_80444F4_Async runs a shorter set of calls for every entity except the
 * leader, and only when its argument is the leader.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

using static CPUTiming;
using static Loads;
using static Recomp;
using static Scheduler;

public static partial class Funcs
{
    public static partial class Original
    {
        #pragma warning disable CS0164
        // .global sub_8044454
        // sub_8044454:
        public static void sub_8044454_Async(RecompContext ctx)
        {
            // Takes no register arguments and keeps R4, R5 and R6 across the call. R4 holds the
            // current entity, R5 the pointer read from entity+0x70 and R6 the slot counter.
            // local_ret is the caller's return address with the Thumb bit cleared. The final bx
            // compares against it to choose between a plain return and IndirectJump.
            var local_ret = ctx.R14 & ~1u;
            // Charges the entry cost to Cycles. HandleEvents runs once the running total reaches
            // NextEvent, and the same check is repeated at the head of each loop pass.
            Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // 	push {r4-r6, lr}
            {
                // Stores R4, R5, R6 and R14 in ascending order at R13-16 before moving R13. The
                // epilogue reads them back from the same four words.
                var addr = ctx.R13 - 16;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R14);
                // The four stores are consecutive words, so SequentialSaving is taken off the
                // charge.
                Cycles -= SequentialSaving(addr, 4);
                ctx.R13 -= 16;
            }
            // 	ldr r0, =0x203b418
            ctx.R0 = 33797144; // =0x203b418
            // 	ldr r1, [r0]
            ctx.R1 = Word(ctx.R0, 671098880u);
            // 	ldrb r0, [r1, #0xe]
            ctx.R0 = Memory.Read8(ctx.R1 + 0xe, 3493908544u);
            // 	cmp r0, #0
            {
                // Comparing with zero always leaves C true and V false. Only Z is used by the
                // branch below: it is set when the byte at offset 0xe is zero.
                var cmp0 = ctx.R0;
                var cmp1 = 0u;
                var cmpResult = cmp0 - cmp1;
                ctx.N = (int)(cmpResult) < 0;
                ctx.Z = cmpResult == 0;
                ctx.C = cmp0 >= cmp1; // No borrow occurs
                ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
            }
            // 	beq
            if (ctx.Z)
            {
                // A zero byte means no pass this time. Control falls straight to the epilogue and
                // the stack is unwound unchanged.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The byte at offset 0xe is cleared before the loop starts. A later call repeats
                // the pass only if something sets the byte again. R6 starts the slot counter at 0.
                Cycles += ROMFetch(1, 1, 1, 0, 0);
                // 	movs r0, #0
                ctx.R0 = 0;
                // 	strb r0, [r1, #0xe]
                Memory.Write8(ctx.R1 + 0xe, (byte)ctx.R0);
                // 	movs r6, #0
                ctx.R6 = 0;
                // Runs once per slot with R6 going from 0 to 19, so 20 pointers are visited. The
                // loop is left early only through the IsFloorOver break.
                while (true)
                {
                    Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // The table base is reloaded from 0x203b418 on every pass rather than kept in
                    // a register, so any new value stored there by the callees below is picked up.
                    // For R6 = 3, R1 becomes 12, and the pointer is read from base + 79308 + 12.
                    ctx.R0 = 33797144; // =0x203b418
                    // 	ldr r0, [r0]
                    ctx.R0 = Word(ctx.R0, 1243564575u);
                    // 	lsls r1, r6, #2
                    ctx.R1 = (uint)(ctx.R6 << 2);
                    // 	ldr r2, =0x135cc
                    ctx.R2 = 79308;
                    // 	adds r0, r0, r2
                    ctx.R0 = ctx.R2 + ctx.R0;
                    // 	adds r0, r0, r1
                    ctx.R0 = ctx.R1 + ctx.R0;
                    // 	ldr r4, [r0]
                    ctx.R4 = Word(ctx.R0, 4026593280u);
                    // 	adds r0, r4, #0
                    {
                        // The entity pointer is copied into R0 as the argument. Adding zero always
                        // yields C false and V false, while N and Z follow R4.
                        var add0 = ctx.R4;
                        var add1 = 0u;
                        var addResult = add0 + add1;
                        ctx.N = (int)(addResult) < 0;
                        ctx.Z = addResult == 0;
                        ctx.C = addResult < add0;
                        ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                        ctx.R0 = addResult;
                    }
                    // 	bl EntityIsValid
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the resume address plus one, which marks Thumb state. The same
                    // resume address is passed to TryResumeAt below.
                    ctx.R14 = 134497403;
                    Funcs.EntityIsValid(ctx);
                    // If an unwind is in progress when the callee returns, TryResumeAt is offered
                    // this call's resume point. When it returns false, the method exits at once,
                    // skipping the remaining steps and the stack restore.
                    if (IsUnwinding && !TryResumeAt(134497402))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 	lsls r0, r0, #24
                    ctx.R0 = ctx.R0 << 24;
                    // Shifting left by 24 keeps only the low byte of the result, so a return of
                    // 0x100 counts as false and 0x01 as true. Only Z is computed because the
                    // branch reads only Z, and a compare rewrites all four flags before any other
                    // flag is read.
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        // An invalid entity costs only the branch. Control goes on to the counter
                        // step.
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // R5 receives the pointer stored at entity+0x70. Because R5 is one of the
                        // saved registers, it still holds that pointer after the calls below, and
                        // the flag halfword it points to is written back at the end.
                        Cycles += 2 + ROMFetch(5, 0, 1, 1, 1);
                        // 	ldr r5, [r4, #0x70]
                        ctx.R5 = Word(ctx.R4 + 112, 578822784u);
                        // 	ldrh r0, [r5]
                        ctx.R0 = Halfword(ctx.R5, 34734610u);
                        // 	movs r2, #0x80, lsl #8
                        ctx.R2 = 128;
                        // 128 shifted left by 8 gives 0x8000, so only bit 15 of the halfword
                        // survives the AND.
                        ctx.R2 = ctx.R2 << 8;
                        ctx.R1 = ctx.R2;
                        // 	ands r0, r1
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // 	cmp r0, #0
                        {
                            // Z is set when bit 15 of the halfword is clear. C comes out true and
                            // V false.
                            var cmp0 = ctx.R0;
                            var cmp1 = 0u;
                            var cmpResult = cmp0 - cmp1;
                            ctx.N = (int)(cmpResult) < 0;
                            ctx.Z = cmpResult == 0;
                            ctx.C = cmp0 >= cmp1; // No borrow occurs
                            ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                        }
                        if (ctx.Z)
                        {
                            // Bit 15 clear means this entity is skipped for the pass.
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // 	bl IsFloorOver
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134497429;
                            // IsFloorOver is called with whatever R0 still holds, the masked
                            // halfword. Only the low byte of its result is tested.
                            Funcs.IsFloorOver(ctx);
                            if (IsUnwinding && !TryResumeAt(134497428))
                                return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // 	lsls r0, r0, #24
                            ctx.R0 = ctx.R0 << 24;
                            // 	cmp r0, #0
                            {
                                var cmp0 = ctx.R0;
                                var cmp1 = 0u;
                                var cmpResult = cmp0 - cmp1;
                                ctx.N = (int)(cmpResult) < 0;
                                ctx.Z = cmpResult == 0;
                                ctx.C = cmp0 >= cmp1; // No borrow occurs
                                ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                            }
                            // A true low byte breaks out of the while loop. The remaining slots
                            // are not visited and control goes straight to the epilogue.
                            if (!ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // 	adds r0, r4, #0
                            {
                                // R0 is reloaded with the entity for TickStatusAndHealthRegen,
                                // because IsFloorOver has replaced it.
                                var add0 = ctx.R4;
                                var add1 = 0u;
                                var addResult = add0 + add1;
                                ctx.N = (int)(addResult) < 0;
                                ctx.Z = addResult == 0;
                                ctx.C = addResult < add0;
                                ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                ctx.R0 = addResult;
                            }
                            // 	bl TickStatusAndHealthRegen
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134497441;
                            // TickStatusAndHealthRegen receives the entity in R0. R4, R5 and R6
                            // are relied on to be unchanged afterwards.
                            Funcs.TickStatusAndHealthRegen(ctx);
                            if (IsUnwinding && !TryResumeAt(134497440))
                                return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // 	adds r0, r4, #0
                            {
                                var add0 = ctx.R4;
                                var add1 = 0u;
                                var addResult = add0 + add1;
                                ctx.N = (int)(addResult) < 0;
                                ctx.Z = addResult == 0;
                                ctx.C = addResult < add0;
                                ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                ctx.R0 = addResult;
                            }
                            // 	bl EntityIsValid
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134497447;
                            // Validity is tested again after the tick. If it now reports false,
                            // evolution, AI, the action and the flag-halfword update are all
                            // skipped for this slot.
                            Funcs.EntityIsValid(ctx);
                            if (IsUnwinding && !TryResumeAt(134497446))
                                return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // 	lsls r0, r0, #24
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // 	adds r0, r4, #0
                                {
                                    var add0 = ctx.R4;
                                    var add1 = 0u;
                                    var addResult = add0 + add1;
                                    ctx.N = (int)(addResult) < 0;
                                    ctx.Z = addResult == 0;
                                    ctx.C = addResult < add0;
                                    ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                    ctx.R0 = addResult;
                                }
                                // 	bl EnemyEvolution
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134497459;
                                // EnemyEvolution is given the entity in R0 before the AI runs.
                                Funcs.EnemyEvolution(ctx);
                                if (IsUnwinding && !TryResumeAt(134497458))
                                    return;
                                Cycles += ROMFetch(4, 0, 0, 0, 0);
                                // 	adds r0, r4, #0
                                {
                                    // N and Z are not computed here because the movs that follows
                                    // sets them.
                                    var add0 = ctx.R4;
                                    var add1 = 0u;
                                    var addResult = add0 + add1;
                                    ctx.C = addResult < add0;
                                    ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                    ctx.R0 = addResult;
                                }
                                // 	movs r1, #0
                                ctx.N = false;
                                // A move of zero leaves N false and Z true, and supplies 0 as
                                // RunMonsterAI's second argument in R1.
                                ctx.Z = true;
                                ctx.R1 = 0;
                                // 	bl RunMonsterAI
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134497467;
                                // RunMonsterAI receives the entity in R0 and 0 in R1.
                                Funcs.RunMonsterAI(ctx);
                                if (IsUnwinding && !TryResumeAt(134497466))
                                    return;
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // 	adds r0, r4, #0
                                {
                                    var add0 = ctx.R4;
                                    var add1 = 0u;
                                    var addResult = add0 + add1;
                                    ctx.N = (int)(addResult) < 0;
                                    ctx.Z = addResult == 0;
                                    ctx.C = addResult < add0;
                                    ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                    ctx.R0 = addResult;
                                }
                                // 	bl ExecuteEntityDungeonAction
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134497473;
                                // ExecuteEntityDungeonAction_Async receives the entity in R0.
                                // Control resumes here only if it returns or if TryResumeAt
                                // accepts this resume point.
                                Funcs.ExecuteEntityDungeonAction_Async(ctx);
                                if (IsUnwinding && !TryResumeAt(134497472))
                                    return;
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                // 	bl sub_8086AC0
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134497477;
                                // No argument is set up before this call, so sub_8086AC0 sees
                                // whatever registers the previous call left.
                                Funcs.sub_8086AC0(ctx);
                                if (IsUnwinding && !TryResumeAt(134497476))
                                    return;
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // 	movs r0, #0
                                ctx.N = false;
                                ctx.Z = true;
                                // A move of zero leaves N false and Z true. It passes 0 in R0 to
                                // TryForcedLoss_Async.
                                ctx.R0 = 0;
                                // 	bl TryForcedLoss
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134497483;
                                Funcs.TryForcedLoss_Async(ctx);
                                if (IsUnwinding && !TryResumeAt(134497482))
                                    return;
                                Cycles += 2 + ROMFetch(6, 2, 1, 1, 1);
                                // 	ldrh r0, [r5]
                                ctx.R0 = Halfword(ctx.R5, 470883345u);
                                // 	ldr r2, =0x7fff
                                ctx.R2 = 32767;
                                // The halfword is read again from R5, so it reflects any change
                                // made by the calls above. R1 = 0x7fff clears bit 15.
                                ctx.R1 = ctx.R2;
                                // 	ands r0, r1
                                ctx.R0 = ctx.R0 & ctx.R1;
                                // 	movs r2, #0x80, lsl #7
                                ctx.R2 = 128;
                                // 128 shifted left by 7 gives 0x4000, which sets bit 14. For
                                // example, a halfword of 0x8123 becomes 0x0123 after the AND and
                                // 0x4123 after the OR before it is stored back.
                                ctx.R2 = ctx.R2 << 7;
                                ctx.R1 = ctx.R2;
                                // 	orrs r0, r1
                                ctx.R0 = ctx.R0 | ctx.R1;
                                // 	strh r0, [r5]
                                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                            }
                        }
                    }
                    // Every slot reaches this point unless IsFloorOver ended the pass or an unwind
                    // returned.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 	adds r6, #1
                    ctx.R6 = ctx.R6 + 1;
                    // 	cmp r6, #0x13
                    {
                        // The exit test is the opposite of ble: the loop breaks when R6 - 19 is
                        // neither zero nor negative. After R6 rises to 19, Z is set and the loop
                        // goes on. After it rises to 20, the result is 1, Z is false and N equals
                        // V, so the loop ends.
                        var cmp0 = ctx.R6;
                        var cmp1 = 19u;
                        var cmpResult = cmp0 - cmp1;
                        ctx.N = (int)(cmpResult) < 0;
                        ctx.Z = cmpResult == 0;
                        ctx.C = cmp0 >= cmp1; // No borrow occurs
                        ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                    }
                    // 	ble
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    // This is the cost of the backward branch, charged only when the loop
                    // continues.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The epilogue is reached when the byte at 0xe was zero, after slot 19, or through the
            // IsFloorOver break.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // 	pop {r4-r6}
            {
                // R4, R5 and R6 are restored from the first three saved words. R13 moves past them
                // before the saved R14 is read.
                var addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
                Cycles -= SequentialSaving(addr, 3);
                ctx.R13 += 12;
            }
            // 	pop {r0}
            {
                // The saved R14 is popped into R0, so R0 holds the return address rather than any
                // value from the callees.
                ctx.R0 = Memory.Read32(ctx.R13, 3021517848u);
                ctx.R13 += 4;
            }
            // 	bx r0
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                // A target equal to local_ret is a normal return and needs no further action. Bit
                // 0 is masked off both sides because it only selects Thumb state.
                if ((target & ~1u) != local_ret)
                {
                    // The unsigned subtraction wraps addresses below 134497366 to large values.
                    // Only targets from 134497366 through 134497523 make this test true and throw
                    // JumpError.
                    if ((target & ~1u) - 134497366u < 158u)
                        throw JumpError("sub_8044454_Async", 134497510u, target);
                    // Any other target is handed to IndirectJump with the current context.
                    IndirectJump(ctx, target);
                }
            }
        }

        // .global sub_80444F4
        // sub_80444F4:
        public static void sub_80444F4_Async(RecompContext ctx)
        {
            // Takes an entity pointer in R0 and keeps R4, R5 and R6 across the call. R6 holds the
            // argument, R5 the slot counter and R4 the current entity. local_ret is the caller's
            // return address with the Thumb bit cleared, used by the closing bx to tell a plain
            // return from an indirect jump.
            var local_ret = ctx.R14 & ~1u;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // 	push {r4-r6, lr}
            {
                // Saves R4, R5, R6 and R14 in ascending order at R13-16. The epilogue restores
                // them in the same layout.
                var addr = ctx.R13 - 16;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R14);
                Cycles -= SequentialSaving(addr, 4);
                ctx.R13 -= 16;
            }
            // 	adds r6, r0, #0
            {
                // The argument is moved to R6 before GetLeader runs, because the call replaces R0
                // with the leader.
                var add0 = ctx.R0;
                var add1 = 0u;
                var addResult = add0 + add1;
                ctx.N = (int)(addResult) < 0;
                ctx.Z = addResult == 0;
                ctx.C = addResult < add0;
                ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                ctx.R6 = addResult;
            }
            // 	bl GetLeader
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134497533;
            // GetLeader's result in R0 is compared against the saved argument right after the
            // call.
            Funcs.GetLeader(ctx);
            if (IsUnwinding && !TryResumeAt(134497532))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // 	cmp r6, r0
            {
                // Z is set only when the argument is the same pointer GetLeader returned.
                var cmp0 = ctx.R6;
                var cmp1 = ctx.R0;
                var cmpResult = cmp0 - cmp1;
                ctx.N = (int)(cmpResult) < 0;
                ctx.Z = cmpResult == 0;
                ctx.C = cmp0 >= cmp1; // No borrow occurs
                ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
            }
            // 	bne
            if (!ctx.Z)
            {
                // For any entity other than the leader, nothing is done and the method goes
                // straight to the epilogue.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // This is the same gate as the other routine: the pass runs only if the byte at
                // offset 0xe of the structure behind 0x203b418 is nonzero.
                Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                // 	ldr r0, =0x203b418
                ctx.R0 = 33797144; // =0x203b418
                // 	ldr r1, [r0]
                ctx.R1 = Word(ctx.R0, 671098880u);
                // 	ldrb r0, [r1, #0xe]
                ctx.R0 = Memory.Read8(ctx.R1 + 0xe, 3492663341u);
                // 	cmp r0, #0
                {
                    var cmp0 = ctx.R0;
                    var cmp1 = 0u;
                    var cmpResult = cmp0 - cmp1;
                    ctx.N = (int)(cmpResult) < 0;
                    ctx.Z = cmpResult == 0;
                    ctx.C = cmp0 >= cmp1; // No borrow occurs
                    ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                }
                if (ctx.Z)
                {
                    // A zero byte ends the method without touching the table.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // The byte is cleared before the loop, and R5 starts the slot counter at 0.
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    // 	movs r0, #0
                    ctx.R0 = 0;
                    // 	strb r0, [r1, #0xe]
                    Memory.Write8(ctx.R1 + 0xe, (byte)ctx.R0);
                    // 	movs r5, #0
                    ctx.R5 = 0;
                    // Visits slots 0 through 19 with the same exit test as the other routine. The
                    // loop can end early through the IsFloorOver break.
                    while (true)
                    {
                        Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        // The table base is reloaded from 0x203b418 on each pass, so the slot
                        // address for R5 = 2 is base + 79308 + 8.
                        ctx.R0 = 33797144; // =0x203b418
                        // 	ldr r0, [r0]
                        ctx.R0 = Word(ctx.R0, 1242974742u);
                        // 	lsls r1, r5, #2
                        ctx.R1 = ctx.R5 << 2;
                        // 	ldr r2, =0x135cc
                        ctx.R2 = 79308;
                        // 	adds r0, r0, r2
                        ctx.R0 = ctx.R0 + ctx.R2;
                        // 	adds r0, r0, r1
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // 	ldr r4, [r0]
                        ctx.R4 = Word(ctx.R0, 4026593280u);
                        // 	adds r0, r4, #0
                        {
                            // The entity is copied into R0 for EntityIsValid. C and V come out
                            // false.
                            var add0 = ctx.R4;
                            var add1 = 0u;
                            var addResult = add0 + add1;
                            ctx.N = (int)(addResult) < 0;
                            ctx.Z = addResult == 0;
                            ctx.C = addResult < add0;
                            ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                            ctx.R0 = addResult;
                        }
                        // 	bl EntityIsValid
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134497573;
                        Funcs.EntityIsValid(ctx);
                        // On an unwind that TryResumeAt does not accept, the method returns here
                        // without restoring the stack.
                        if (IsUnwinding && !TryResumeAt(134497572))
                            return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // 	lsls r0, r0, #24
                        ctx.R0 = ctx.R0 << 24;
                        // Only the low byte of the validity result decides. Only Z is computed
                        // because it alone is read before the next full compare.
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // 	cmp r6, r4
                            ctx.Z = ctx.R6 - ctx.R4 == 0;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Unlike the other routine, the pointer from entity+0x70 is loaded
                                // into R0, and the halfword it points to is only read and never
                                // written back.
                                Cycles += 2 + ROMFetch(5, 0, 1, 1, 1);
                                // 	ldr r0, [r4, #0x70]
                                ctx.R0 = Word(ctx.R4 + 112, 578822784u);
                                // 	ldrh r0, [r0]
                                ctx.R0 = Halfword(ctx.R0, 34734610u);
                                // 	movs r2, #0x80, lsl #8
                                ctx.R2 = 128;
                                // 0x8000 selects bit 15 of the halfword.
                                ctx.R2 = ctx.R2 << 8;
                                ctx.R1 = ctx.R2;
                                // 	ands r0, r1
                                ctx.R0 = ctx.R0 & ctx.R1;
                                // 	cmp r0, #0
                                {
                                    // Z set means bit 15 is clear and the entity is skipped.
                                    var cmp0 = ctx.R0;
                                    var cmp1 = 0u;
                                    var cmpResult = cmp0 - cmp1;
                                    ctx.N = (int)(cmpResult) < 0;
                                    ctx.Z = cmpResult == 0;
                                    ctx.C = cmp0 >= cmp1; // No borrow occurs
                                    ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                                }
                                if (ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    // 	bl IsFloorOver
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134497603;
                                    // IsFloorOver receives the masked halfword left in R0.
                                    Funcs.IsFloorOver(ctx);
                                    if (IsUnwinding && !TryResumeAt(134497602))
                                        return;
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    // 	lsls r0, r0, #24
                                    ctx.R0 = ctx.R0 << 24;
                                    // 	cmp r0, #0
                                    {
                                        var cmp0 = ctx.R0;
                                        var cmp1 = 0u;
                                        var cmpResult = cmp0 - cmp1;
                                        ctx.N = (int)(cmpResult) < 0;
                                        ctx.Z = cmpResult == 0;
                                        ctx.C = cmp0 >= cmp1; // No borrow occurs
                                        ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                                    }
                                    // A true low byte leaves the loop at once, skipping all
                                    // remaining slots.
                                    if (!ctx.Z)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                                    // 	adds r0, r4, #0
                                    {
                                        // N and Z are not computed because the movs after this
                                        // sets them.
                                        var add0 = ctx.R4;
                                        var add1 = 0u;
                                        var addResult = add0 + add1;
                                        ctx.C = addResult < add0;
                                        ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                        ctx.R0 = addResult;
                                    }
                                    // 	movs r1, #0
                                    ctx.N = false;
                                    // N becomes false and Z true. R1 = 0 is RunMonsterAI's second
                                    // argument, as in the other routine.
                                    ctx.Z = true;
                                    ctx.R1 = 0;
                                    // 	bl RunMonsterAI
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134497617;
                                    // RunMonsterAI receives the entity in R0 and 0 in R1. There is
                                    // no status tick, second validity test or evolution step in
                                    // this routine.
                                    Funcs.RunMonsterAI(ctx);
                                    if (IsUnwinding && !TryResumeAt(134497616))
                                        return;
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    // 	adds r0, r4, #0
                                    {
                                        var add0 = ctx.R4;
                                        var add1 = 0u;
                                        var addResult = add0 + add1;
                                        ctx.N = (int)(addResult) < 0;
                                        ctx.Z = addResult == 0;
                                        ctx.C = addResult < add0;
                                        ctx.V = (int)((add0 ^ addResult) & (add1 ^ addResult)) < 0;
                                        ctx.R0 = addResult;
                                    }
                                    // 	bl ExecuteEntityDungeonAction
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134497623;
                                    // ExecuteEntityDungeonAction_Async receives the entity
                                    // reloaded into R0.
                                    Funcs.ExecuteEntityDungeonAction_Async(ctx);
                                    if (IsUnwinding && !TryResumeAt(134497622))
                                        return;
                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    // 	bl sub_8086AC0
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134497627;
                                    // sub_8086AC0 is called with no argument prepared here.
                                    Funcs.sub_8086AC0(ctx);
                                    if (IsUnwinding && !TryResumeAt(134497626))
                                        return;
                                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                                    // 	movs r0, #0
                                    ctx.N = false;
                                    ctx.Z = true;
                                    // Passes 0 in R0 to TryForcedLoss_Async. After it returns, no
                                    // flag halfword is updated before the counter step.
                                    ctx.R0 = 0;
                                    // 	bl TryForcedLoss
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134497633;
                                    Funcs.TryForcedLoss_Async(ctx);
                                    if (IsUnwinding && !TryResumeAt(134497632))
                                        return;
                                }
                            }
                        }
                        // Every slot reaches the counter step unless the pass broke out or an
                        // unwind returned.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // 	adds r5, #1
                        ctx.R5 = ctx.R5 + 1;
                        // 	cmp r5, #0x13
                        {
                            // The loop stops once R5 reaches 20, since 20 - 19 leaves Z false and
                            // N equal to V.
                            var cmp0 = ctx.R5;
                            var cmp1 = 19u;
                            var cmpResult = cmp0 - cmp1;
                            ctx.N = (int)(cmpResult) < 0;
                            ctx.Z = cmpResult == 0;
                            ctx.C = cmp0 >= cmp1; // No borrow occurs
                            ctx.V = (int)((cmp0 ^ cmp1) & (cmp0 ^ cmpResult)) < 0;
                        }
                        // 	ble
                        if (!ctx.Z && ctx.N == ctx.V)
                            break;
                        // This is the backward-branch cost, charged only when another slot
                        // follows.
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The epilogue is reached for a non-leader argument, a zero gate byte, the end of the
            // table or an IsFloorOver break.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // 	pop {r4-r6}
            {
                // Restores R4, R5 and R6 from the three lowest saved words.
                var addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
                Cycles -= SequentialSaving(addr, 3);
                ctx.R13 += 12;
            }
            // 	pop {r0}
            {
                // The saved R14 is popped into R0, which becomes the branch target.
                ctx.R0 = Memory.Read32(ctx.R13, 3021517848u);
                ctx.R13 += 4;
            }
            // 	bx r0
            {
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                // A target matching local_ret, ignoring bit 0, is an ordinary return.
                if ((target & ~1u) != local_ret)
                {
                    // Targets from 134497526 through 134497651 throw JumpError. Lower addresses
                    // wrap around in the unsigned subtraction and fail this test. Any target that
                    // passes the check without throwing goes to IndirectJump.
                    if ((target & ~1u) - 134497526u < 126u)
                        throw JumpError("sub_80444F4_Async", 134497642u, target);
                    IndirectJump(ctx, target);
                }
            }
        }
        #pragma warning restore CS0164
    }
}
