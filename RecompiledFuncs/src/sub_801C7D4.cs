/*
 * Two Thumb routines, reproduced as C# that works on the registers and flags in RecompContext and
 * on emulated Memory. Each loads a structure pointer from the word at the fixed address 0x203B240.
 * Under a guard, each increments the word at offset 0x20, first calling sub_8013F84 when bit 3 of
 * that word is set. Each then passes pointer+0x88 and the word at offset 0x24 to sub_8012A64 and
 * dispatches on the R0 result: 1 and 2 lead to PlayMenuSoundEffect and SetIQSkillInfoMenuState
 * calls, and any other value calls nothing. The two differ in the guard on the increment and in
 * how result 1 uses the words at offsets 8 and 0xC. Cycle costs are added to Scheduler.Cycles
 * along each path, pending events are serviced only at entry, and every call site returns early if
 * the runtime is unwinding and cannot resume there.
 */
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // static void sub_801C7D4()
            public static void sub_801C7D4(RecompContext ctx) {
                // Entry LR with bit 0, the Thumb state bit, cleared. The closing bx compares its
                // popped target against this value to choose between a plain C# return and
                // IndirectJump.
                uint savedR14 = ctx.R14 & ~1u;
                
                // 801c7d4: push {r4, lr}
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
                // Events are serviced only here, after the push has been charged. The cycle
                // additions further down this method are not checked against NextEvent inside it.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Emulates push {r4, lr}: R4 goes to SP-8 and LR to SP-4, so the lower register
                // sits at the lower address. SP drops by 8 only after both writes, which is the
                // layout the pops at the end read back.
                uint addr_801c7d4 = ctx.R13;
                Memory.Write32(addr_801c7d4 - 8, ctx.R4);
                Memory.Write32(addr_801c7d4 - 4 + 0, ctx.R14);
                // After the full push cost was added above, the total is reduced by what
                // CPUTiming.SequentialSaving returns for the two consecutive words stored from
                // SP-8.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_801c7d4 - 8, 2);
                // R4 is callee-saved under the ARM calling convention, which is why it is pushed.
                // It holds 0x203B240 across every call below, while R0–R3 may be clobbered by the
                // callees.
                ctx.R13 = addr_801c7d4 - 8;
                
                // 801c7d6: ldr r0, =0x203b240
                ctx.R0 = 0x203B240u;
                
                // 801c7d8: ldr r2, [r0]
                ctx.R2 = Loads.Word(ctx.R0, 0x1C041C04u);
                
                // 801c7da: ldr r1, [r2, #0xc]
                ctx.R1 = Loads.Word(ctx.R2 + 0xC, 0x29002900u);
                
                // 801c7dc: mov r4, r0
                ctx.R4 = ctx.R0;
                
                // 801c7de: cmp r1, #0x0
                uint tmp = ctx.R1;
                uint tmp2;
                // Only Z is produced for this compare because the beq that follows reads nothing
                // else.
                ctx.Z = (tmp == 0);
                
                // 801c7e0: beq 0x801c7f8
                if (ctx.Z) {
                    // Word at offset 0xC is zero: the whole counter block is skipped and control
                    // goes straight to the merge point at 801c7f8.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Word at offset 0xC is nonzero. The cost of the fall-through instructions is
                    // charged in one lump before they run.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                    // 801c7e2: ldr r0, [r2, #0x20]
                    ctx.R0 = Loads.Word(ctx.R2 + 0x20, 0x40084008u);
                    
                    // 801c7e4: mov r1, #0x8
                    ctx.R1 = 0x8;
                    
                    // 801c7e6: and r0, r1
                    ctx.R0 &= ctx.R1;
                    
                    // 801c7e8: cmp r0, #0x0
                    tmp = ctx.R0;
                    tmp2 = 0x0;
                    // With a zero second operand, C always comes out set and V always clear
                    // (tmp^tmp is zero), so only Z decides the beq below.
                    uint cmpResult = tmp - tmp2;
                    ctx.N = (int)cmpResult < 0;
                    ctx.Z = (cmpResult == 0);
                    ctx.C = tmp >= tmp2;
                    ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult)) < 0;
                    
                    // 801c7ea: beq 0x801c7f0
                    if (ctx.Z) {
                        // Bit 3 (mask 8) of the word at offset 0x20 is clear, so sub_8013F84 is
                        // not called.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c7ec: bl 0x8013f84
                        ctx.R14 = 0x801c7f1;
                        // R14 was set to the address after the bl with bit 0 set, marking Thumb
                        // state, just as the bl instruction would.
                        Funcs.sub_8013F84(ctx);
                        // While unwinding, TryResumeAt gets the even return address. This method
                        // returns at once unless TryResumeAt reports that execution resumes here.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c7f0)) {
                            return;
                        }
                    }
                    
                    // 801c7f0: ldr r1, [r4]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    // The structure pointer is reread through R4 on both paths, because R2 may not
                    // survive sub_8013F84. The word at offset 0x20 is then incremented with
                    // unsigned wrap-around, so 0xFFFFFFFF would become 0.
                    ctx.R1 = Loads.Word(ctx.R4, 0x30013001u);
                    
                    // 801c7f2: ldr r0, [r1, #0x20]
                    ctx.R0 = Loads.Word(ctx.R1 + 0x20, 0x62086208u);
                    
                    // 801c7f4: add r0, #0x1
                    ctx.R0 += 0x1;
                    
                    // 801c7f6: str r0, [r1, #0x20]
                    Memory.Write32(ctx.R1 + 0x20, ctx.R0);
                }
                
                // 801c7f8: ldr r1, [r4]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                // Merge point of both paths. The pointer is read again so that the arguments for
                // sub_8012A64 come from the current structure: R0 = pointer + 0x88 and R1 = word
                // at offset 0x24.
                ctx.R1 = Loads.Word(ctx.R4, 0x30883088u);
                
                // 801c7fa: mov r0, r1
                ctx.R0 = ctx.R1;
                
                // 801c7fc: add r0, #0x88
                tmp = ctx.R0;
                tmp2 = 0x88;
                uint result = tmp + tmp2;
                ctx.N = (int)result < 0;
                ctx.Z = (result == 0);
                // C marks unsigned wrap of the sum; for example, pointer 0xFFFFFF80 + 0x88 gives
                // 0x8 with C set. V is set when both operands share a sign bit that the result
                // lacks.
                ctx.C = (result < tmp);
                ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
                ctx.R0 = result;
                
                // 801c7fe: ldr r1, [r1, #0x24]
                ctx.R1 = Loads.Word(ctx.R1 + 0x24, 0xF930F930u);
                // Charge for the bl is added before the call is made.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                // 801c800: bl 0x8012a64
                ctx.R14 = 0x801c805;
                Funcs.sub_8012A64(ctx);
                // On return, R0 holds the value that selects among three outcomes: exactly 1,
                // exactly 2, or anything else.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c804)) {
                    return;
                }

                // 801c804: cmp r0, #0x1
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R0;
                tmp2 = 0x1;
                uint cmpResult2 = tmp - tmp2;
                // Only Z matters, because the next branch is a beq on equality with 1.
                ctx.Z = (cmpResult2 == 0);
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult2)) < 0;

                // 801c806: beq 0x801c814
                if (ctx.Z) {
                    // Result 1: taken-branch costs for the beq, then PlayMenuSoundEffect with R0 =
                    // 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    // 801c814: mov r0, #0x0
                    uint value = 0x0;
                    ctx.N = (int)value < 0;
                    ctx.Z = (value == 0);
                    ctx.R0 = value;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // 801c816: bl PlayMenuSoundEffect
                    ctx.R14 = 0x801c81b;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c81a)) {
                        return;
                    }

                    // 801c81a: ldr r1, [r4]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // The pointer is reread after the sound call. The word at offset 0xC then
                    // chooses the menu state: zero gives SetIQSkillInfoMenuState(3), while nonzero
                    // first clears the word at offset 8 and then passes 1.
                    ctx.R1 = Loads.Word(ctx.R4, 0x28002800u);

                    // 801c81c: ldr r0, [r1, #0xc]
                    ctx.R0 = Loads.Word(ctx.R1 + 0xC, 0xD005D005u);
                    
                    // 801c81e: cmp r0, #0x0
                    uint tmp3 = ctx.R0;
                    uint tmp4 = 0x0;
                    uint cmpResult4 = tmp3 - tmp4;
                    // Comparing with zero leaves C set and V clear, so Z alone drives the beq.
                    ctx.Z = (cmpResult4 == 0);
                    ctx.C = tmp3 >= tmp4;
                    ctx.V = (int)((tmp3 ^ tmp4) & (tmp3 ^ cmpResult4)) < 0;
                    
                    // 801c820: beq 0x801c82e
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        
                        // 801c82e: mov r0, #0x3
                        value = 0x3;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        // R0 = 3 is the argument for SetIQSkillInfoMenuState on the zero path.
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        
                        // 801c830: bl SetIQSkillInfoMenuState
                        ctx.R14 = 0x801c835;
                        Funcs.SetIQSkillInfoMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c834)) {
                            return;
                        }

                        // 801c834: b 0x801c842
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The b to 801c842 is only charged here; in C# control simply leaves the
                        // if blocks and reaches the shared pop.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Nonzero offset-0xC path: the word at offset 8 is stored as 0 through R1,
                        // the pointer read at 801c81a, before R0 becomes the argument 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);

                        // 801c822: mov r0, #0x0
                        ctx.R0 = 0x0;
                        
                        // 801c824: str r0, [r1, #0x8]
                        Memory.Write32(ctx.R1 + 0x8, ctx.R0);

                        // 801c826: mov r0, #0x1
                        value = 0x1;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c828: bl SetIQSkillInfoMenuState
                        ctx.R14 = 0x801c82d;
                        Funcs.SetIQSkillInfoMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c82c)) {
                            return;
                        }

                        // 801c82c: b 0x801c842
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Same as the other branch: the b is charged and control falls through to
                        // the common epilogue.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else {
                    // Result other than 1: charge for the untaken beq, then the test against 2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // 801c808: cmp r0, #0x2
                    tmp = ctx.R0;
                    tmp2 = 0x2;
                    uint cmpResult3 = tmp - tmp2;
                    ctx.N = (int)cmpResult3 < 0;
                    // The test is pure equality, so results such as 0, 3 or 0xFFFFFFFF all take
                    // the else branch below.
                    ctx.Z = (cmpResult3 == 0);
                    ctx.C = tmp >= tmp2;
                    ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult3)) < 0;
                    
                    // 801c80a: beq 0x801c836
                    if (ctx.Z) {
                        // Result 2: PlayMenuSoundEffect(1), then SetIQSkillInfoMenuState(2), with
                        // no structure read in between.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        
                        // 801c836: mov r0, #0x1
                        uint value = 0x1;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c838: bl PlayMenuSoundEffect
                        ctx.R14 = 0x801c83d;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c83c)) {
                            return;
                        }
                        // Costs of the instructions after the sound call are charged before R0 is
                        // set to 2.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // 801c83c: mov r0, #0x2
                        value = 0x2;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c83e: bl SetIQSkillInfoMenuState
                        ctx.R14 = 0x801c843;
                        Funcs.SetIQSkillInfoMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c842)) {
                            return;
                        }
                    }
                    else {
                        // 801c80c: b 0x801c842
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Any other result: nothing is called, and only the branch to the epilogue
                        // is charged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // 801c842: pop {r4}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4} restores R4 from SP, undoing the push. The next pop loads the saved LR
                // into R0, replacing whatever the last call left there.
                uint savedR13_1 = ctx.R13;
                ctx.R4 = Memory.Read32(savedR13_1, 0x47004700u);
                ctx.R13 = savedR13_1 + 4;

                // 801c844: pop {r0}
                uint savedR13_2 = ctx.R13;
                ctx.R0 = Memory.Read32(savedR13_2, 0xB510B510u);
                ctx.R13 = savedR13_2 + 4;

                // 801c846: bx r0
                uint jumpTmp = ctx.R0;
                // JumpCycles receives the target and whether its Thumb bit is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTmp, (jumpTmp & 1) != 0);
                // When the popped LR, masked, equals the entry LR, this method just returns to its
                // C# caller. For example, entry LR 0x8012345 gives savedR14 0x8012344, and popping
                // 0x8012345 matches. A mismatch that lands inside this routine's own body, from
                // just past the push to its end, throws JumpError; any other target is handed to
                // IndirectJump.
                if ((jumpTmp & ~1u) != savedR14) {
                    if ((jumpTmp & ~1u) >= 0x801c7d6 && (jumpTmp & ~1u) < 0x801c848) {
                        throw Recomp.JumpError("sub_801C7D4", 0x801c846, jumpTmp);
                    } else {
                        Recomp.IndirectJump(ctx, jumpTmp);
                    }
                }
            }

            // static void sub_801C848()
            public static void sub_801C848(RecompContext ctx) {
                // Same entry handling as sub_801C7D4: LR with the Thumb bit cleared is kept for
                // the return check.
                uint savedR14 = ctx.R14 & ~1u;
                
                // 801c848: push {r4, lr}
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
                // As in the other routine, events are checked only once, at entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Same push {r4, lr} layout: R4 at SP-8, LR at SP-4, then SP moves down by 8.
                uint addr_801c848 = ctx.R13;
                Memory.Write32(addr_801c848 - 8, ctx.R4);
                Memory.Write32(addr_801c848 - 4 + 0, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_801c848 - 8, 2);
                // R4 will carry 0x203B240 across the calls, so the structure pointer can be reread
                // after each one.
                ctx.R13 = addr_801c848 - 8;
                
                // 801c84a: ldr r0, =0x203b240
                ctx.R0 = 0x203B240u;
                
                // 801c84c: ldr r3, [r0]
                ctx.R3 = Loads.Word(ctx.R0, 0x39013901u);
                
                // 801c84e: ldr r1, [r3, #0xc]
                ctx.R1 = Loads.Word(ctx.R3 + 0xC, 0x689A689Au);
                
                // 801c850: sub r1, r1, #0x1
                ctx.R1 -= 0x1;
                
                // 801c852: ldr r2, [r3, #0x8]
                ctx.R2 = Loads.Word(ctx.R3 + 0x8, 0x428A428Au);
                
                // 801c854: mov r4, r0
                ctx.R4 = ctx.R0;
                
                // 801c856: cmp r2, r1
                uint tmp = ctx.R2;
                // Signed compare of the word at offset 8 against the word at offset 0xC minus 1.
                // Only N and V are computed because bge reads only them.
                uint tmp2 = ctx.R1;
                uint cmpResult = tmp - tmp2;
                ctx.N = (int)cmpResult < 0;
                // Example: offset 8 = 3 and offset 0xC = 5 give R1 = 4; 3−4 = 0xFFFFFFFF, so N=1
                // and V=0 and the block runs. If offset 0xC is 0, R1 wraps to 0xFFFFFFFF (−1
                // signed); then offset 8 = 0 gives 1, N=V=0, and the block is skipped.
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult)) < 0;
                
                // 801c858: bge 0x801c870
                if (ctx.N == ctx.V) {
                    // bge taken: offset 8 is already at or above offset 0xC minus 1, signed, so no
                    // counter update happens.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Same bit-3 test and offset-0x20 increment as in sub_801C7D4, except the
                    // pointer is read through R3 here.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                    // 801c85a: ldr r0, [r3, #0x20]
                    ctx.R0 = Loads.Word(ctx.R3 + 0x20, 0x40084008u);
                    
                    // 801c85c: mov r1, #0x8
                    ctx.R1 = 0x8;
                    
                    // 801c85e: and r0, r1
                    ctx.R0 &= ctx.R1;
                    
                    // 801c860: cmp r0, #0x0
                    tmp = ctx.R0;
                    tmp2 = 0x0;
                    // Comparison with zero: C is set and V is clear regardless, so Z alone decides
                    // whether sub_8013F84 runs.
                    uint cmpResult2 = tmp - tmp2;
                    ctx.N = (int)cmpResult2 < 0;
                    ctx.Z = (cmpResult2 == 0);
                    ctx.C = tmp >= tmp2;
                    ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult2)) < 0;
                    
                    // 801c862: beq 0x801c868
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c864: bl 0x8013f84
                        ctx.R14 = 0x801c869;
                        Funcs.sub_8013F84(ctx);
                        // Same early return while unwinding, keyed to the return address 801c868.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c868)) {
                            return;
                        }
                    }
                    
                    // 801c868: ldr r1, [r4]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                    // The pointer is reread through R4 because R3 may not survive the call; the
                    // word at offset 0x20 is then incremented with wrap-around.
                    ctx.R1 = Loads.Word(ctx.R4, 0x30013001u);
                    
                    // 801c86a: ldr r0, [r1, #0x20]
                    ctx.R0 = Loads.Word(ctx.R1 + 0x20, 0x62086208u);
                    
                    // 801c86c: add r0, #0x1
                    ctx.R0 += 0x1;
                    
                    // 801c86e: str r0, [r1, #0x20]
                    Memory.Write32(ctx.R1 + 0x20, ctx.R0);
                }
                
                // 801c870: ldr r1, [r4]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                // Merge point: the same sub_8012A64 setup as the first routine, R0 = pointer +
                // 0x88 and R1 = word at offset 0x24.
                ctx.R1 = Loads.Word(ctx.R4, 0x30883088u);
                
                // 801c872: mov r0, r1
                ctx.R0 = ctx.R1;
                
                // 801c874: add r0, #0x88
                tmp = ctx.R0;
                tmp2 = 0x88;
                uint result = tmp + tmp2;
                ctx.N = (int)result < 0;
                ctx.Z = (result == 0);
                // C is the unsigned carry out of pointer + 0x88; V is signed overflow of the same
                // addition.
                ctx.C = (result < tmp);
                ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
                ctx.R0 = result;
                
                // 801c876: ldr r1, [r1, #0x24]
                ctx.R1 = Loads.Word(ctx.R1 + 0x24, 0xF8F4F8F4u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                // 801c878: bl 0x8012a64
                ctx.R14 = 0x801c87d;
                Funcs.sub_8012A64(ctx);
                // Unwinding check for the sub_8012A64 call; when execution continues, R0 holds its
                // result.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c87c)) {
                    return;
                }

                // 801c87c: cmp r0, #0x1
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R0;
                tmp2 = 0x1;
                uint cmpResult3 = tmp - tmp2;
                // Equality with 1 is decided by Z alone.
                ctx.Z = (cmpResult3 == 0);
                ctx.C = tmp >= tmp2;
                ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult3)) < 0;

                // 801c87e: beq 0x801c88c
                if (ctx.Z) {
                    // Result 1: PlayMenuSoundEffect(0), then the offset-8 word is advanced.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    // 801c88c: mov r0, #0x0
                    uint value = 0x0;
                    ctx.N = (int)value < 0;
                    ctx.Z = (value == 0);
                    ctx.R0 = value;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // 801c88e: bl PlayMenuSoundEffect
                    ctx.R14 = 0x801c893;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c892)) {
                        return;
                    }

                    // 801c892: ldr r0, [r4]
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    // After the sound call, the word at offset 8 is incremented and stored back,
                    // then compared signed with the word at offset 0xC. For example, 4 with a
                    // limit of 5 becomes 5; 5−5 = 0, so bge is taken and the state is 0. Starting
                    // from 2 gives 3−5 < 0, so the state is 1.
                    ctx.R0 = Loads.Word(ctx.R4, 0x31013101u);
                    
                    // 801c894: ldr r1, [r0, #0x8]
                    ctx.R1 = Loads.Word(ctx.R0 + 0x8, 0x60816081u);
                    
                    // 801c896: add r1, #0x1
                    ctx.R1 += 0x1;
                    
                    // 801c898: str r1, [r0, #0x8]
                    Memory.Write32(ctx.R0 + 0x8, ctx.R1);
                    
                    // 801c89a: ldr r0, [r0, #0xc]
                    ctx.R0 = Loads.Word(ctx.R0 + 0xC, 0xDA03DA03u);
                    
                    // 801c89c: cmp r1, r0
                    tmp = ctx.R1;
                    uint tmp5 = ctx.R0;
                    uint cmpResult5 = tmp - tmp5;
                    // Only N and V are needed, because the following bge reads just those two
                    // flags.
                    ctx.N = (int)cmpResult5 < 0;
                    ctx.C = tmp >= tmp5;
                    ctx.V = (int)((tmp ^ tmp5) & (tmp ^ cmpResult5)) < 0;
                        
                    // 801c89e: bge 0x801c8a8
                    if (ctx.N == ctx.V) {
                        // Incremented value at or past the offset-0xC word, signed:
                        // SetIQSkillInfoMenuState receives 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // 801c8a8: mov r0, #0x0
                        value = 0x0;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c8aa: bl SetIQSkillInfoMenuState
                        ctx.R14 = 0x801c8af;
                        Funcs.SetIQSkillInfoMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c8ae)) {
                            return;
                        }
                        
                        // 801c8ae: b 0x801c8bc
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The b to 801c8bc is charged only; control reaches the shared epilogue by
                        // leaving the if blocks.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Incremented value still below the offset-0xC word, signed:
                        // SetIQSkillInfoMenuState receives 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        
                        // 801c8a0: mov r0, #0x1
                        value = 0x1;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c8a2: bl SetIQSkillInfoMenuState
                        ctx.R14 = 0x801c8a7;
                        Funcs.SetIQSkillInfoMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c8a6)) {
                            return;
                        }

                        // 801c8a6: b 0x801c8bc
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Branch to the epilogue is charged, matching the other arm.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else {
                    // Result other than 1: charge for the untaken beq, then the equality test
                    // against 2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    // 801c880: cmp r0, #0x2
                    tmp = ctx.R0;
                    tmp2 = 0x2;
                    uint cmpResult4 = tmp - tmp2;
                    ctx.N = (int)cmpResult4 < 0;
                    // As in the first routine, only an exact 2 selects the sound-and-state path;
                    // every other value goes to the else branch.
                    ctx.Z = (cmpResult4 == 0);
                    ctx.C = tmp >= tmp2;
                    ctx.V = (int)((tmp ^ tmp2) & (tmp ^ cmpResult4)) < 0;
                    
                    // 801c882: beq 0x801c8b0
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Result 2: PlayMenuSoundEffect(1), then SetIQSkillInfoMenuState(2), the
                        // same pair as in sub_801C7D4.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // 801c8b0: mov r0, #0x1
                        uint value = 0x1;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c8b2: bl PlayMenuSoundEffect
                        ctx.R14 = 0x801c8b7;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c8b6)) {
                            return;
                        }
                        // Cost of the instructions after the sound call is charged before R0
                        // becomes 2.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // 801c8b6: mov r0, #0x2
                        value = 0x2;
                        ctx.N = (int)value < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // 801c8b8: bl SetIQSkillInfoMenuState
                        ctx.R14 = 0x801c8bd;
                        Funcs.SetIQSkillInfoMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801c8bc)) {
                            return;
                        }
                    }
                    else {
                        // 801c884: b 0x801c8bc
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Results other than 1 or 2 change nothing in the structure here, and only
                        // the branch cost is added.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // 801c8bc: pop {r4}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 from SP, then the saved LR into R0, each step raising SP by 4 back to
                // its value at entry.
                uint savedR13_1 = ctx.R13;
                ctx.R4 = Memory.Read32(savedR13_1, 0x47004700u);
                ctx.R13 = savedR13_1 + 4;

                // 801c8be: pop {r0}
                uint savedR13_2 = ctx.R13;
                ctx.R0 = Memory.Read32(savedR13_2, 0x0u);
                ctx.R13 = savedR13_2 + 4;

                // 801c8c0: bx r0
                uint jumpTmp = ctx.R0;
                // Jump cost depends on the target and its Thumb bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTmp, (jumpTmp & 1) != 0);
                // A masked target equal to the entry LR ends in a plain C# return. A target
                // between 0x801c84a and 0x801c8c2 throws JumpError; any other target goes to
                // IndirectJump.
                if ((jumpTmp & ~1u) != savedR14) {
                    if ((jumpTmp & ~1u) >= 0x801c84a && (jumpTmp & ~1u) < 0x801c8c2) {
                        throw Recomp.JumpError("sub_801C848", 0x801c8c0, jumpTmp);
                    } else {
                        Recomp.IndirectJump(ctx, jumpTmp);
                    }
                }
            }
        }
    }
}
