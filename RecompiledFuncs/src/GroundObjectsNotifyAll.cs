using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls GroundScriptNotify for every used slot of the 16-entry ground object table,
            /// passing the sign-extended 16-bit argument in r1. Returns in r0 the OR of the low
            /// bytes of all results, so it is 0 only when every call returned 0 or no slot was
            /// used.
            /// </summary>
            public static void GroundObjectsNotifyAll(RecompContext ctx) {
                // Bit 0 is the Thumb state bit. It is cleared so the popped return address can be
                // compared by address alone.
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(7, 3, 3, 1, 1);
                // Pending scheduler events are serviced on entry and again at every loop head, so
                // a long walk still reaches event deadlines.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint rsp = ctx.R13;
                uint rspInc = rsp - 20;
                Write32(rspInc - 4 + 4, ctx.R4);
                Write32(rspInc - 4 + 8, ctx.R5);
                Write32(rspInc - 4 + 12, ctx.R6);
                Write32(rspInc - 4 + 16, ctx.R7);
                Write32(rspInc - 4 + 20, ctx.R14);
                // The five stores are consecutive, so part of their cost is credited back as
                // sequential accesses.
                Cycles -= SequentialSaving(rspInc, 5);
                ctx.R13 = rsp - 20;//push {r4-r7,lr}
                // Thumb push only takes low registers and lr, so r8 is copied into r7 and pushed
                // on its own. It must be popped and restored before r4-r7.
                ctx.R7 = ctx.R8;//mov r7, r8
                uint rspInc0 = ctx.R13;
                Write32(rspInc0 - 4, ctx.R7);
                ctx.R13 = rspInc0 - 4;//push {r7}
                ctx.R0 <<= 16;//lsl r0, r0, #0x10
                // Sign-extends the low 16 bits of r0, e.g. 0xFFFF becomes -1. The value is held in
                // r7 so it survives each call.
                ctx.R7 = (uint)((int)ctx.R0 >> 16);//asr r7, r0, #0x10
                ctx.R0 = 0x03001b88;//ldr r0, =0x3001b88
                ctx.R4 = Word(ctx.R0, 536944641u);//ldr r4,[r0]
                ctx.R5 = 0;//movs r5, 0+0
                ctx.R0 = 1;//movs r0, 0+1
                ctx.R0 = 0 - ctx.R0;//negs r0, r0
                // -1 in r8 marks an unused slot. The comparison needs a register because cmp
                // cannot take a negative immediate.
                ctx.R8 = ctx.R0;//mov r8, r0
                ctx.R6 = 1 << 7;//movs r6, #0x80
                // 0x10000 puts the loop counter in the upper halfword, starting at 1. Each pass
                // adds 0x10000, and asr #16 reads the counter back out.
                ctx.R6 <<= 9;//lsls r6, r6, #9
                while (true) {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    ctx.R1 = 0x6;//movs r1, #0x6
                    // A signed halfword of -1 at offset 6 means the slot is empty; the script call
                    // is skipped for it.
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3490172935u);//ldrsh r0, [r4, r1]
                    uint cmpLhs = ctx.R0;
                    uint cmpRhs = ctx.R8;
                    uint cmpRes = cmpLhs - cmpRhs;
                    ctx.Z = cmpRes == 0;
                    //cmp r0, r8
                    if (ctx.Z) {//beq
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;//movs r0, r4
                        ctx.R0 = ctx.R0 + 56;//adds r0, #0x38
                        uint addLhs = ctx.R7;
                        uint addRhs = 0;
                        uint addRes = addLhs + addRhs;
                        ctx.N = ((int)(addRes) < 0);
                        ctx.Z = addRes == 0;
                        ctx.C = addRes < addLhs;
                        ctx.V = ((int)((addLhs ^ addRes) & (addRhs ^ addRes)) < 0);
                        //adds r1, r7, #0x0
                        ctx.R1 = addRes;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080ac34d;//bl
                        Funcs.GroundScriptNotify(ctx);
                        // If the callee started an unwind and execution cannot resume at this
                        // call's return point, the routine stops here. The rest of the table is
                        // not walked and nothing is restored.
                        if (IsUnwinding && !TryResumeAt(0x080ac34c)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 | ctx.R0;//orrs r5, r0
                        ctx.R0 = ctx.R5 << 24;//lsls r0, r5, #0x18
                        // lsl/lsr by 24 keeps only the low byte, so r5 is always a byte-sized
                        // flag.
                        ctx.R5 = ctx.R0 >> 24;//lsrs r5, r0, #0x18
                    }
                    Cycles += ROMFetch(10, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;//mov r0, r6
                    ctx.R1 = 1 << 7;//movs r1, #0x80
                    ctx.R1 = ctx.R1 << 9;//lsls r1, r1, #9
                    ctx.R6 = ctx.R6 + ctx.R1;//adds r6, r6, r1
                    // The counter is read before it is bumped, so r0 runs 1..16 and the loop exits
                    // after the pass where it reaches 16. That gives exactly 16 entries, indices 0
                    // to 15.
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                    ctx.R1 = 226;//movs r1, #0xe2
                    ctx.R1 <<= 1;//lsls r1, r1, #1
                    // Each table entry is 452 bytes (226 << 1). The single-entry routines below
                    // compute the same offset as index * 452.
                    ctx.R4 = ctx.R4 + ctx.R1;//adds r4, r4, r1
                    uint cmpLhs0 = ctx.R0;
                    uint cmpRhs0 = 15;
                    uint cmpRes0 = cmpLhs0 - cmpRhs0;
                    ctx.N = ((int)(cmpRes0) < 0);
                    ctx.Z = cmpRes0 == 0;
                    ctx.V = ((int)((cmpLhs0 ^ cmpRhs0) & (cmpLhs0 ^ cmpRes0)) < 0);
                    //cmp r0, #0xf
                    if (!(!ctx.Z && ctx.N == ctx.V)) { //ble
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                uint addLhs0 = ctx.R5;
                uint addRhs0 = 0;
                uint addRes0 = addLhs0 + addRhs0;
                ctx.N = ((int)(addRes0) < 0);
                ctx.Z = addRes0 == 0;
                ctx.C = addRes0 < addLhs0;
                ctx.V = ((int)((addLhs0 ^ addRes0) & (addRhs0 ^ addRes0)) < 0);
                //adds r0, r5, #0x0
                ctx.R0 = addRes0;
                uint rsp0 = ctx.R13;
                ctx.R3 = Read32(rsp0, 3169893616u);
                ctx.R13 = rsp0 + 4;//pop {r3}
                // r8 is reloaded first because its saved copy sits on top of the stack, above
                // r4-r7.
                ctx.R8 = ctx.R3;//mov r8, r3
                uint rsp1 = ctx.R13;
                ctx.R4 = Read32(rsp1, 1191724808u);
                ctx.R5 = Read32(rsp1 + 4, 1191724808u);
                ctx.R6 = Read32(rsp1 + 8, 1191724808u);
                ctx.R7 = Read32(rsp1 + 12, 1191724808u);
                Cycles -= SequentialSaving(rsp1, 4);
                ctx.R13 = rsp1 + 16;//pop {r4-r7}
                uint rsp2 = ctx.R13;
                ctx.R1 = Read32(rsp2, 0u);
                ctx.R13 = rsp2 + 4;//pop {r1}
                uint jumpTarget = ctx.R1;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // The normal exit is a return to the address the caller left in lr.
                if ((jumpTarget & ~1u) == savedLr) return;
                // A popped target that is not the caller's return but lies in this fixed range
                // raises JumpError rather than being dispatched. Any other target goes through
                // IndirectJump.
                if ((jumpTarget & ~1u) - 134923042 < 86) throw JumpError(nameof(GroundObjectsNotifyAll), 134923120, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
            /// <summary>
            /// Same walk as GroundObjectsNotifyAll, but each used slot's block at offset 0x38 goes
            /// to GroundScript_Cancel. The -1 marker lives in r7, so r8 is never touched or saved.
            /// r0 returns the byte OR of the results.
            /// </summary>
            public static void GroundObjectsCancelAll(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint rsp = ctx.R13;
                uint rspInc = rsp - 20;
                Write32(rspInc - 4 + 4, ctx.R4);
                Write32(rspInc - 4 + 8, ctx.R5);
                Write32(rspInc - 4 + 12, ctx.R6);
                Write32(rspInc - 4 + 16, ctx.R7);
                Write32(rspInc - 4 + 20, ctx.R14);
                Cycles -= SequentialSaving(rspInc, 5);
                ctx.R13 = rsp - 20;//push {r4-r7,lr}
                ctx.R0 = 0x03001b88;//ldr r0, =0x3001b88
                ctx.R4 = Word(ctx.R0, 654386945u);//ldr r4,[r0]
                ctx.R5 = 0;//movs r5, 0+0
                ctx.R7 = 1;//movs r7, 0+1
                ctx.R7 = 0 - ctx.R7;//negs r7, r7
                ctx.R6 = 1 << 7;//movs r6, #0x80
                ctx.R6 <<= 9;//lsls r6, r6, #9
                while (true) {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    ctx.R1 = 0x6;//movs r1, #0x6
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3490107398u);//ldrsh r0, [r4, r1]
                    uint cmpLhs = ctx.R0;
                    uint cmpRhs = ctx.R7;
                    uint cmpRes = cmpLhs - cmpRhs;
                    ctx.Z = cmpRes == 0;
                    //cmp r0, r7
                    if (ctx.Z) {//beq
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;//movs r0, r4
                        uint addLhs = ctx.R0;
                        uint addRhs = 56;
                        uint addRes = addLhs + addRhs;
                        ctx.N = ((int)(addRes) < 0);
                        ctx.Z = addRes == 0;
                        ctx.C = addRes < addLhs;
                        ctx.V = ((int)((addLhs ^ addRes) & (addRhs ^ addRes)) < 0);
                        //adds r0, #0x38
                        ctx.R0 = addRes;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080ac399;//bl
                        Funcs.GroundScript_Cancel(ctx);
                        // An unwind that cannot resume at this call's return point leaves the walk
                        // unfinished.
                        if (IsUnwinding && !TryResumeAt(0x080ac398)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 | ctx.R0;//orrs r5, r0
                        ctx.R0 = ctx.R5 << 24;//lsls r0, r5, #0x18
                        ctx.R5 = ctx.R0 >> 24;//lsrs r5, r0, #0x18
                    }
                    Cycles += ROMFetch(10, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;//mov r0, r6
                    ctx.R1 = 1 << 7;//movs r1, #0x80
                    ctx.R1 = ctx.R1 << 9;//lsls r1, r1, #9
                    ctx.R6 = ctx.R6 + ctx.R1;//adds r6, r6, r1
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                    ctx.R1 = 226;//movs r1, #0xe2
                    ctx.R1 <<= 1;//lsls r1, r1, #1
                    ctx.R4 = ctx.R4 + ctx.R1;//adds r4, r4, r1
                    uint cmpLhs0 = ctx.R0;
                    uint cmpRhs0 = 15;
                    uint cmpRes0 = cmpLhs0 - cmpRhs0;
                    ctx.N = ((int)(cmpRes0) < 0);
                    ctx.Z = cmpRes0 == 0;
                    ctx.V = ((int)((cmpLhs0 ^ cmpRhs0) & (cmpLhs0 ^ cmpRes0)) < 0);
                    //cmp r0, #0xf
                    if (!(!ctx.Z && ctx.N == ctx.V)) { //ble
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                uint addLhs0 = ctx.R5;
                uint addRhs0 = 0;
                uint addRes0 = addLhs0 + addRhs0;
                ctx.N = ((int)(addRes0) < 0);
                ctx.Z = addRes0 == 0;
                ctx.C = addRes0 < addLhs0;
                ctx.V = ((int)((addLhs0 ^ addRes0) & (addRhs0 ^ addRes0)) < 0);
                //adds r0, r5, #0x0
                ctx.R0 = addRes0;
                uint rsp0 = ctx.R13;
                ctx.R4 = Read32(rsp0, 1191724808u);
                ctx.R5 = Read32(rsp0 + 4, 1191724808u);
                ctx.R6 = Read32(rsp0 + 8, 1191724808u);
                ctx.R7 = Read32(rsp0 + 12, 1191724808u);
                Cycles -= SequentialSaving(rsp0, 4);
                ctx.R13 = rsp0 + 16;//pop {r4-r7}
                uint rsp1 = ctx.R13;
                ctx.R1 = Read32(rsp1, 0u);
                ctx.R13 = rsp1 + 4;//pop {r1}
                uint jumpTarget = ctx.R1;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) == savedLr) return;
                if ((jumpTarget & ~1u) - 134923130 < 70) throw JumpError(nameof(GroundObjectsCancelAll), 134923192, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
            /// <summary>
            /// Returns the signed halfword at offset 6 of entry r0, or -1 when the slot is empty.
            /// There is no other output.
            /// </summary>
            public static void sub_80AC3C0(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 3 + ROMFetch(8, 1, 3, 0, 3);//80ac3c0
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 <<= 16;//lsls r0, r0, #0x10
                ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                ctx.R2 = 0x03001b88;//ldr r2, =0x3001b88
                ctx.R1 = ctx.R0 << 3;//lsls r1, r0, #0x3
                ctx.R1 = ctx.R1 - ctx.R0;//subs r1, r1, r0
                ctx.R1 = ctx.R1 << 4;//lsls r1, r1, #0x4
                ctx.R1 = ctx.R1 + ctx.R0;//adds r1, r1, r0
                // Computes ((i*8 - i)*16 + i)*4 = i*452. For index 3 this gives 1356.
                ctx.R1 = ctx.R1 << 2;//lsls r1, r1, #0x2
                ctx.R0 = Word(ctx.R2, 554049798u);//ldr r0,[r2]
                uint addLhs = ctx.R0;
                uint addRhs = ctx.R1;
                uint addRes = addLhs + addRhs;
                ctx.C = addRes < addLhs;
                ctx.V = ((int)((addLhs ^ addRes) & (addRhs ^ addRes)) < 0);
                //adds r0, r0, r1
                ctx.R0 = addRes;
                uint imm = 6;
                // movs sets N and Z from the constant 6, so both are clear on return. C and V come
                // from the address add above.
                ctx.N = ((int)(imm) < 0);
                ctx.Z = imm == 0;
                ctx.R1 = imm;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0u);//ldrsh r0, [r0, r1]
                uint jumpTarget = ctx.R14;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) == savedLr) return;
                if ((jumpTarget & ~1u) - 134923202 < 30) throw JumpError(nameof(sub_80AC3C0), 134923224, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
            /// <summary>
            /// Writes the word at entry offset 284 (142 &lt;&lt; 1) to the location in r1. Returns
            /// the halfword at offset 6.
            /// </summary>
            public static void GroundObject_GetFlags(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 4 + ROMFetch(10, 1, 4, 1, 4);//80ac3ee
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 <<= 16;//lsls r0, r0, #0x10
                ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                ctx.R3 = 0x03001b88;//ldr r3, =0x3001b88
                ctx.R2 = ctx.R0 << 3;//lsls r2, r0, #0x3
                ctx.R2 = ctx.R2 - ctx.R0;//subs r2, r2, r0
                ctx.R2 = ctx.R2 << 4;//lsls r2, r2, #0x4
                ctx.R2 = ctx.R2 + ctx.R0;//adds r2, r2, r0
                ctx.R2 = ctx.R2 << 2;//lsls r2, r2, #0x2
                ctx.R0 = Word(ctx.R3, 596517774u);//ldr r0,[r3]
                ctx.R0 = ctx.R0 + ctx.R2;//adds r0, r0, r2
                uint imm0 = 142;
                imm0 <<= 1;
                ctx.R3 = imm0;
                uint addLhs0 = ctx.R0;
                uint addRhs0 = ctx.R3;
                uint addRes0 = addLhs0 + addRhs0;
                ctx.C = addRes0 < addLhs0;
                ctx.V = ((int)((addLhs0 ^ addRes0) & (addRhs0 ^ addRes0)) < 0);
                //adds r2, r0, r3
                ctx.R2 = addRes0;
                ctx.R2 = Word(ctx.R2, 554049798u);//ldr r2,[r2]
                // r0 still holds the entry base, so the offset-6 read below uses the same entry.
                Write32(ctx.R1, ctx.R2);//str r2,[r1]
                uint imm1 = 6;
                ctx.N = ((int)(imm1) < 0);
                ctx.Z = imm1 == 0;
                ctx.R1 = imm1;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 461904776u);//ldrsh r0, [r0, r1]
                uint jumpTarget = ctx.R14;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) == savedLr) return;
                if ((jumpTarget & ~1u) - 134923234 < 38) throw JumpError(nameof(GroundObject_GetFlags), 134923266, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
            /// <summary>
            /// Fills the two words at r1 from entry offsets 12 and 16, or with zeros when the slot
            /// is empty. Returns the halfword at offset 6, which is -1 for an empty slot.
            /// </summary>
            public static void sub_80AC408(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 3 + ROMFetch(11, 2, 4, 0, 3);//80ac408
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint rsp = ctx.R13;
                Write32(rsp - 4, ctx.R14);
                ctx.R13 = rsp - 4;//push {lr}
                // The output pointer is moved to r3 because r1 is reused for the index arithmetic.
                ctx.R3 = ctx.R1;//mov r3, r1
                ctx.R0 <<= 16;//lsls r0, r0, #0x10
                ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                ctx.R2 = 0x03001b88;//ldr r2, =0x3001b88
                ctx.R1 = ctx.R0 << 3;//lsls r1, r0, #0x3
                ctx.R1 = ctx.R1 - ctx.R0;//subs r1, r1, r0
                ctx.R1 = ctx.R1 << 4;//lsls r1, r1, #0x4
                ctx.R1 = ctx.R1 + ctx.R0;//adds r1, r1, r0
                ctx.R1 = ctx.R1 << 2;//lsls r1, r1, #0x2
                ctx.R0 = Word(ctx.R2, 537272326u);//ldr r0,[r2]
                ctx.R2 = ctx.R0 + ctx.R1;//adds r2, r0, r1
                ctx.R0 = 6;//movs r0, #0x6
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);//ldrsh r1, [r2, r0]
                ctx.R0 = 1;//movs r0, #0x1
                ctx.R0 = 0 - ctx.R0;//negs r0, r0
                uint cmpLhs = ctx.R1;
                uint cmpRhs = ctx.R0;
                uint cmpRes = cmpLhs - cmpRhs;
                ctx.Z = cmpRes == 0;
                ctx.C = cmpLhs >= cmpRhs;
                ctx.V = ((int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpRes)) < 0);
                //cmp r1, r0
                if (ctx.Z) { //beq
                    Cycles += ROMFetch(1, 1, 1, 1, 0);
                    ctx.R0 = 0;//movs r0, #0x0
                    Write32(ctx.R3, ctx.R0);//str r0,[r3]
                    Write32(ctx.R3 + 4, ctx.R0);//str r0,[r3, #0x4]
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(0, 0, 0, 3, 1);
                    ctx.R0 = Word(ctx.R2 + 12, 1612210200u);//ldr r0,[r2, #0xc]
                    ctx.R1 = Word(ctx.R2 + 16, 1616470105u);//ldr r1,[r2, #0x10]
                    Write32(ctx.R3, ctx.R0);//str r0,[r3]
                    Write32(ctx.R3 + 4, ctx.R1);//str r1,[r3, #0x4]
                }
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                uint imm1 = 6;
                ctx.N = ((int)(imm1) < 0);
                ctx.Z = imm1 == 0;
                ctx.R1 = imm1;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 1191724808u);//ldrsh r0, [r2, r1]
                uint rsp0 = ctx.R13;
                ctx.R1 = Read32(rsp0, 3036722432u);
                ctx.R13 = rsp0 + 4;//pop {r1}
                uint jumpTarget = ctx.R1;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) == savedLr) return;
                if ((jumpTarget & ~1u) - 134923274 < 62) throw JumpError(nameof(sub_80AC408), 134923334, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
            /// <summary>
            /// Fills two words at r1. The first is the word at offset 292 plus the word at 20; the
            /// second is the word at 296 plus the word at 24. An empty slot gets zeros instead.
            /// Returns the halfword at offset 6.
            /// </summary>
            public static void sub_80AC448(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 3 + ROMFetch(11, 2, 4, 0, 3);//80ac448
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint rsp = ctx.R13;
                Write32(rsp - 4, ctx.R14);
                ctx.R13 = rsp - 4;//push {lr}
                ctx.R3 = ctx.R1;//mov r3, r1
                ctx.R0 <<= 16;//lsls r0, r0, #0x10
                ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                ctx.R2 = 0x03001b88;//ldr r2, =0x3001b88
                ctx.R1 = ctx.R0 << 3;//lsls r1, r0, #0x3
                ctx.R1 = ctx.R1 - ctx.R0;//subs r1, r1, r0
                ctx.R1 = ctx.R1 << 4;//lsls r1, r1, #0x4
                ctx.R1 = ctx.R1 + ctx.R0;//adds r1, r1, r0
                ctx.R1 = ctx.R1 << 2;//lsls r1, r1, #0x2
                ctx.R0 = Word(ctx.R2, 537272326u);//ldr r0,[r2]
                ctx.R2 = ctx.R0 + ctx.R1;//adds r2, r0, r1
                ctx.R0 = 6;//movs r0, #0x6
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);//ldrsh r1, [r2, r0]
                ctx.R0 = 1;//movs r0, #0x1
                ctx.R0 = 0 - ctx.R0;//negs r0, r0
                uint cmpLhs = ctx.R1;
                uint cmpRhs = ctx.R0;
                uint cmpRes = cmpLhs - cmpRhs;
                ctx.Z = cmpRes == 0;
                ctx.C = cmpLhs >= cmpRhs;
                ctx.V = ((int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpRes)) < 0);
                //cmp r1, r0
                if (ctx.Z) { //beq
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0;//movs r0, #0x0
                    Write32(ctx.R3, ctx.R0);//str r0,[r3]
                    // r0 stays 0 here on purpose: the shared store after the branch writes it as
                    // the second output word.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 4 + ROMFetch(5, 1, 3, 2, 2);
                    ctx.R1 = 146;//movs r1, #0x92
                    ctx.R1 <<= 1;//lsls r1, r1, #1
                    ctx.R0 = ctx.R2 + ctx.R1;//adds r0, r2, r1
                    ctx.R0 = Word(ctx.R0, 406853696u);//ldr r0,[r0]
                    ctx.R1 = Word(ctx.R2 + 20, 1612210200u);//ldr r1,[r2, #0x14]
                    ctx.R0 = ctx.R0 + ctx.R1;//adds r0, r0, r1
                    Write32(ctx.R3, ctx.R0);//str r0,[r3]
                    ctx.R1 = 148;//movs r1, #0x94
                    ctx.R1 <<= 1;//lsls r1, r1, #1
                    ctx.R0 = ctx.R2 + ctx.R1;//adds r0, r2, r1
                    ctx.R0 = Word(ctx.R0, 406853696u);//ldr r0,[r0]
                    ctx.R1 = Word(ctx.R2 + 24, 1616404568u);//ldr r1,[r2, #0x18]
                    uint addLhs1 = ctx.R0;
                    uint addRhs1 = ctx.R1;
                    uint addRes1 = addLhs1 + addRhs1;
                    ctx.C = addRes1 < addLhs1;
                    ctx.V = ((int)((addLhs1 ^ addRes1) & (addRhs1 ^ addRes1)) < 0);
                    //adds r0, r0, r1
                    ctx.R0 = addRes1;
                }
                Cycles += 2 + ROMFetch(0, 1, 2, 1, 1);
                // This store serves both paths. It writes the computed sum, or the 0 left in r0
                // for an empty slot.
                Write32(ctx.R3 + 4, ctx.R0);//str r0,[r3, #0x4]
                uint imm1 = 6;
                ctx.N = ((int)(imm1) < 0);
                ctx.Z = imm1 == 0;
                ctx.R1 = imm1;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 1191724808u);//ldrsh r0, [r2, r1]
                uint rsp0 = ctx.R13;
                ctx.R1 = Read32(rsp0, 3037771024u);
                ctx.R13 = rsp0 + 4;//pop {r1}
                uint jumpTarget = ctx.R1;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) == savedLr) return;
                if ((jumpTarget & ~1u) - 134923338 < 82) throw JumpError(nameof(sub_80AC448), 134923418, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
            /// <summary>
            /// Passes entry r0's address to TryMoveObjectRelative_80AC6AC, then returns that
            /// entry's halfword at offset 6.
            /// </summary>
            public static void sub_80AC49C(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(9, 2, 3, 0, 2);//80ac49c
                if (Cycles >= NextEvent) HandleEvents(ctx);
                uint rsp = ctx.R13;
                uint rspInc = rsp - 8;
                Write32(rspInc - 4 + 4, ctx.R4);
                Write32(rspInc - 4 + 8, ctx.R14);
                Cycles -= SequentialSaving(rspInc, 2);
                ctx.R13 = rsp - 8;//push {r4,lr}
                ctx.R0 <<= 16;//lsls r0, r0, #0x10
                ctx.R0 = (uint)((int)ctx.R0 >> 16);//asrs r0, r0, #0x10
                ctx.R3 = 0x03001b88;//ldr r3, =0x3001b88
                ctx.R2 = ctx.R0 << 3;//lsls r2, r0, #0x3
                ctx.R2 = ctx.R2 - ctx.R0;//subs r2, r2, r0
                ctx.R2 = ctx.R2 << 4;//lsls r2, r2, #0x4
                ctx.R2 = ctx.R2 + ctx.R0;//adds r2, r2, r0
                ctx.R2 = ctx.R2 << 2;//lsls r2, r2, #0x2
                // r4 is callee-saved, so the entry address survives the call and is reused
                // afterwards.
                ctx.R4 = Word(ctx.R3, 471866400u);//ldr r4,[r3]
                ctx.R4 = ctx.R4 + ctx.R2;//adds r4, r4, r2
                uint imm = 0;
                uint addLhs0 = ctx.R4;
                uint addRhs0 = imm;
                uint addRes0 = addLhs0 + addRhs0;
                ctx.N = ((int)(addRes0) < 0);
                ctx.Z = addRes0 == 0;
                ctx.C = addRes0 < addLhs0;
                ctx.V = ((int)((addLhs0 ^ addRes0) & (addRhs0 ^ addRes0)) < 0);
                //adds r0, r4, #0x0
                ctx.R0 = addRes0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080ac4b9;//bl
                // r1 still holds the caller's second argument, which reaches the callee unchanged.
                Funcs.TryMoveObjectRelative_80AC6AC(ctx);
                if (IsUnwinding && !TryResumeAt(0x080ac4b8)) return;
                Cycles += 3 + ROMFetch(1, 0, 1, 2, 1);
                uint imm0 = 6;
                ctx.N = ((int)(imm0) < 0);
                ctx.Z = imm0 == 0;
                ctx.R1 = imm0;
                // This read happens after the move call, so it reflects any change the callee made
                // to the slot.
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 3154295810u);//ldrsh r0, [r4, r1]
                uint rsp0 = ctx.R13;
                ctx.R4 = Read32(rsp0, 1191724808u);
                ctx.R13 = rsp0 + 4;//pop {r4}
                uint rsp1 = ctx.R13;
                ctx.R1 = Read32(rsp1, 0u);
                ctx.R13 = rsp1 + 4;//pop {r1}
                uint jumpTarget = ctx.R1;
                Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                if ((jumpTarget & ~1u) == savedLr) return;
                if ((jumpTarget & ~1u) - 134923422 < 42) throw JumpError(nameof(sub_80AC49C), 134923456, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
