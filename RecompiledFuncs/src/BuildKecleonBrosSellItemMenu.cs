namespace RecompiledFuncs;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        public static void BuildKecleonBrosSellItemMenu(RecompContext ctx) {
            // Return address for sibling call optimization
            var __return_address = ctx.R14 & ~1u;
            // push {r4-r7,r14}
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                var savedSP = ctx.R13;
                var sp = savedSP - 20u;
                AGBModern.Memory.Write32(sp, ctx.R4);
                AGBModern.Memory.Write32(sp + 4u, ctx.R5);
                AGBModern.Memory.Write32(sp + 8u, ctx.R6);
                AGBModern.Memory.Write32(sp + 12u, ctx.R7);
                AGBModern.Memory.Write32(sp + 16u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
                // R13 is moved only after all five stores, so the 20-byte frame is written below
                // the old stack pointer first.
                ctx.R13 = savedSP - 20u;
            }
            // ldr r4, =0x0203b210
            ctx.R4 = 33796624u;
            // ldr r0, [r4]
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            // add r0, #0x74
            {
                var lhs = ctx.R0;
                var rhs = 116u;
                var sum = lhs + rhs;
                ctx.C = sum < lhs;
                // V is set when both operands share a sign and the sum's sign differs, for example
                // 0x7FFFFFFF + 0x74.
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // mov r1, #0
            ctx.R1 = 0u;
            // mov r2, #0x10
            ctx.N = false;
            // The flag-setting mov of 16 gives a positive nonzero result, so N and Z are both
            // cleared.
            ctx.Z = false;
            ctx.R2 = 16u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // mov r14, r15
            ctx.R14 = 134321777u;
            // bl MemoryFill16
            Funcs.MemoryFill16(ctx);
            // R14 was given the Thumb return address 134321777 with bit 0 set. The resume check
            // uses the same address with bit 0 cleared.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134321776u)) return;
            // Runs in place of a branch. It relies on R4 still holding 0x0203b210 after
            // MemoryFill16 returns, because it reloads the base through R4.
            FillSellItemMenuEntries(ctx);
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4-r7}
            {
                var sp = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(sp + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                // The 16 bytes freed here plus the 4 bytes below balance the 20 pushed at entry.
                ctx.R13 = sp + 16u;
            }
            // pop {r0}
            {
                // This reads the word stored from R14 at push time, so the bx target is the
                // caller's return address unless that stack slot was overwritten.
                var sp = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(sp, 1208502280u);
                ctx.R13 = sp + 4u;
            }
            // bx r0
            var target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Returning to the address captured at entry is done as a plain C# return. Any other
            // target is handed to IndirectJump.
            if ((target & ~1u) != __return_address) {
                // The unsigned subtraction wraps for targets below 134321762, so only targets in
                // [134321762, 134321920) throw. That range is this routine's own code, and a jump
                // into it cannot be resumed mid-function.
                if ((target & ~1u) - 134321762u < 158u) {
                    throw Recomp.JumpError("BuildKecleonBrosSellItemMenu", 134321918u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Expects R4 to hold 0x0203b210, the address of the menu base pointer. Writes two 8-byte
        /// entries at base+0x34 and base+0x3C, then 0 and 1 at base+0x44 and base+0x48. Then picks
        /// the highlighted value at base+0x2C.
        /// </summary>
        private static void FillSellItemMenuEntries(RecompContext ctx) {
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 5, 6, 5, 3);
            // ldr r3, [r4]
            ctx.R3 = Loads.Word(ctx.R4, 1209419798u);
            // mov r2, #0
            ctx.R2 = 0u;
            // ldr r0, =0x080d4984
            ctx.R0 = 135088516u;
            // ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 537075715u);
            // str r0, [r3, #0x34]
            AGBModern.Memory.Write32(ctx.R3 + 52u, ctx.R0);
            // mov r0, #3
            ctx.R0 = 3u;
            // str r0, [r3, #0x38]
            AGBModern.Memory.Write32(ctx.R3 + 56u, ctx.R0);
            // mov r1, #1
            ctx.R1 = 1u;
            // ldr r0, =0x080d4970
            ctx.R0 = 135088496u;
            // ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 537337863u);
            // str r0, [r3, #0x3c]
            AGBModern.Memory.Write32(ctx.R3 + 60u, ctx.R0);
            // mov r0, #7
            ctx.R0 = 7u;
            // str r0, [r3, #0x40]
            AGBModern.Memory.Write32(ctx.R3 + 64u, ctx.R0);
            // mov r6, #2
            ctx.R6 = 2u;
            // str r2, [r3, #0x44]
            AGBModern.Memory.Write32(ctx.R3 + 68u, ctx.R2);
            // str r1, [r3, #0x48]
            AGBModern.Memory.Write32(ctx.R3 + 72u, ctx.R1);
            // mov r5, #0
            ctx.R5 = 0u;
            // mov r12, r3
            ctx.R12 = ctx.R3;
            // add r3, #0x38
            ctx.R3 = ctx.R3 + 56u;
            // mov r2, r12
            ctx.R2 = ctx.R12;
            // add r2, #0x74
            ctx.R2 = ctx.R2 + 116u;
            // Keeps the current highlight if base+0x2C already equals the value of an entry whose
            // flag halfword is zero. R2 steps through the flags 2 bytes at a time and R3 steps
            // through the entry values 8 bytes at a time.
            while (true) {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Pending events are handled on every pass, so the loop never runs past a
                // scheduled event.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // ldrh r0, [r2]
                ctx.R0 = Loads.Halfword(ctx.R2, 3506753796u);
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0u;
                // A nonzero flag halfword means this entry is skipped without comparing its value.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // ldr r1, [r3]
                    ctx.R1 = Loads.Word(ctx.R3, 1794665208u);
                    // mov r7, r12
                    ctx.R7 = ctx.R12;
                    // ldr r0, [r7, #0x2c]
                    ctx.R0 = Loads.Word(ctx.R7 + 44u, 3492270119u);
                    // cmp r1, r0
                    {
                        var lhs = ctx.R1;
                        var rhs = ctx.R0;
                        var diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    }
                    // The current highlight names a usable entry, so the method returns and
                    // base+0x2C stays as it is.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // add r3, #8
                ctx.R3 = ctx.R3 + 8u;
                // add r2, #2
                ctx.R2 = ctx.R2 + 2u;
                // add r5, #1
                ctx.R5 = ctx.R5 + 1u;
                // cmp r5, r6
                {
                    var lhs = ctx.R5;
                    var rhs = ctx.R6;
                    var diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // N == V is a signed >= test. The loop ends once R5 reaches 2, so both entries
                // have been checked.
                if (ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r5, #0
            ctx.R5 = 0u;
            // cmp r5, r6
            {
                // R6 is still 2 from before the loop, so 0 >= 2 is false and the bge that follows
                // always falls through here.
                var lhs = ctx.R5;
                var rhs = ctx.R6;
                var diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }
            // bge
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            // ldr r1, [r4]
            ctx.R1 = Loads.Word(ctx.R4, 812920948u);
            // mov r0, r1
            ctx.R0 = ctx.R1;
            // add r0, #0x74
            ctx.R0 = ctx.R0 + 116u;
            // ldrh r0, [r0, #2]
            ctx.R0 = Loads.Halfword(ctx.R0, 3507015944u);
            // cmp r0, #0
            {
                var lhs = ctx.R0;
                var rhs = 0u;
                var diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            }
            // bne
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // The first entry is usable, so its value word at base+0x38 becomes the highlight.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // ldr r0, [r1, #0x38]
                ctx.R0 = Loads.Word(ctx.R1 + 56u, 3759595542u);
                // str r0, [r1, #0x2c]
                AGBModern.Memory.Write32(ctx.R1 + 44u, ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return;
            }
            // Scans the remaining entries for the first one whose flag halfword is zero. If R5
            // reaches 2 without a hit, the method returns and base+0x2C keeps its old value.
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // add r5, #1
                ctx.R5 = ctx.R5 + 1u;
                // cmp r5, r6
                {
                    var lhs = ctx.R5;
                    var rhs = ctx.R6;
                    var diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                }
                // bge
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // ldr r2, [r4]
                ctx.R2 = Loads.Word(ctx.R4, 470883345u);
                // lsl r0, r5, #1
                ctx.R0 = ctx.R5 << 1;
                // mov r1, r2
                ctx.R1 = ctx.R2;
                // add r1, #0x74
                ctx.R1 = ctx.R1 + 116u;
                // add r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // ldrh r0, [r1, #4]
                ctx.R0 = Loads.Halfword(ctx.R1, 3522482676u);
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R2 still holds the base loaded in the last loop pass. The entry value is found at
            // base+0x38 + 8*R5, so R5 = 1 reads base+0x40, where 7 was stored above.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
            // lsl r0, r5, #3
            ctx.R0 = ctx.R5 << 3;
            // mov r1, r2
            ctx.R1 = ctx.R2;
            // add r1, #0x38
            ctx.R1 = ctx.R1 + 56u;
            // add r1, r1, r0
            {
                var lhs = ctx.R1;
                var rhs = ctx.R0;
                var sum = lhs + rhs;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < lhs;
                ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
                ctx.R1 = sum;
            }
            // ldr r0, [r1]
            ctx.R0 = Loads.Word(ctx.R1, 3169893616u);
            // str r0, [r2, #0x2c]
            AGBModern.Memory.Write32(ctx.R2 + 44u, ctx.R0);
        }

        /// <summary>
        /// Leaf routine with no stack frame. It fills the same two-entry layout with values 5 and
        /// 6, writes 0 and 1 after them, and returns through R14 without choosing a highlight.
        /// </summary>
        public static void BuildKecleonBrosYesNoMenu(RecompContext ctx) {
            // Return address for sibling call optimization
            var __return_address = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 5, 5, 7, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // ldr r0, =0x0203b210
            ctx.R0 = 33796624u;
            // ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, 1208502280u);
            // mov r3, #0
            ctx.R3 = 0u;
            // ldr r0, =0x080d4920
            ctx.R0 = 135088416u;
            // ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 537206789u);
            // str r0, [r1, #0x34]
            AGBModern.Memory.Write32(ctx.R1 + 52u, ctx.R0);
            // mov r0, #5
            ctx.R0 = 5u;
            // str r0, [r1, #0x38]
            AGBModern.Memory.Write32(ctx.R1 + 56u, ctx.R0);
            // mov r2, #1
            ctx.R2 = 1u;
            // ldr r0, =0x080d4928
            ctx.R0 = 135088424u;
            // ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 537272326u);
            // str r0, [r1, #0x3c]
            AGBModern.Memory.Write32(ctx.R1 + 60u, ctx.R0);
            // mov r0, #6
            ctx.N = false;
            // Moving 6 gives a positive nonzero result, so N and Z are cleared.
            ctx.Z = false;
            ctx.R0 = 6u;
            // str r0, [r1, #0x40]
            AGBModern.Memory.Write32(ctx.R1 + 64u, ctx.R0);
            // str r3, [r1, #0x44]
            AGBModern.Memory.Write32(ctx.R1 + 68u, ctx.R3);
            // str r2, [r1, #0x48]
            AGBModern.Memory.Write32(ctx.R1 + 72u, ctx.R2);
            // bx r14
            var target = ctx.R14;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != __return_address) {
                // Only targets in [134321922, 134321968) count as a jump back into this routine
                // and throw.
                if ((target & ~1u) - 134321922u < 46u) {
                    throw Recomp.JumpError("BuildKecleonBrosYesNoMenu", 134321952u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
