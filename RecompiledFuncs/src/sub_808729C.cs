/*
 * Two routines run Thumb code on a RecompContext. Each one keeps registers, flags and the stack in
 * ctx and memory, adds ROM-fetch cycles to Scheduler.Cycles, and handles due events on entry.
 * sub_808729C gets a leader value and an entity from behavior 8, then makes several setup calls.
 * What follows depends on the low byte of sub_8086AE4(0x91): it either runs HandleFaint_Async, or
 * runs LevelUpTarget, SetFacingDirection and a call through r6. It then calls sub_8085860 and
 * fills two name buffers. HandleZapdosBossFaint sets a cutscene flag and a byte only for one
 * narrow pair of byte arguments. Both return by popping the saved link register into r0 and
 * comparing it with the entry return address.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The leader result stays in r5 and the entity in r4 across calls, because r4-r6 are
        /// callee-saved. r0 carries each call's first argument and its result, so the order of
        /// register moves between calls matters.
        /// </summary>
        public static void sub_808729C(RecompContext ctx) { // 808729C
            // This is the caller's link register with the Thumb bit cleared. The epilogue compares
            // the popped return address with it to choose between a plain C# return and an
            // indirect jump.
            uint _original_entry_address = ctx.R14 & ~1u;
            // The entry cost is charged before the event check, so a call that crosses
            // Scheduler.NextEvent handles events before any register is saved.
            Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { // push {r4-r6,r14}
                // Push on a full-descending stack: four words go below the old r13, lowest
                // register at the lowest address. r13 is lowered by 16 only after all the writes.
                uint _sp = ctx.R13;
                Memory.Write32((_sp-16u), ctx.R4); // str r4, [r13, -#16]!
                Memory.Write32((_sp-12u), ctx.R5); // str r5, [r13, #4]
                Memory.Write32((_sp-8u), ctx.R6); // str r6, [r13, #8]
                Memory.Write32((_sp-4u), ctx.R14); // str r14, [r13, #12]
                // Gives back cycles for the writes after the first, since the four stores form one
                // sequential burst.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_sp-16u),4);
                ctx.R13 = _sp-16u;
            }
            // Reserves one extra word. It later holds the stack argument for LevelUpTarget and is
            // released just before the registers are popped.
            ctx.R13 = ctx.R13 - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // R14 gets the return address with the Thumb bit set.
            ctx.R14 = 134771365u; Funcs.CutsceneGetLeader(ctx); // bl CutsceneGetLeader
            // If an unwind is in progress and execution cannot resume at this return point (the
            // same address without bit 0), the method returns at once so the unwind keeps going.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771364u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            { // add r5, r0, 0x0
                uint _1 = ctx.R0;
                uint _2 = 0u;
                // Adding zero just copies r0. C and V always come out clear, since no carry or
                // overflow is possible, and N and Z are left as they were.
                uint _3 = _1 + _2;
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R5 = _3;
            }
            { // mov r0, 0x8
                uint _1 = 8u;
                ctx.N = ((int)_1 < 0);
                ctx.Z = (_1 == 0);
                ctx.R0 = _1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771373u; Funcs.GetEntityFromMonsterBehavior(ctx); // bl GetEntityFromMonsterBehavior
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771372u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            { // add r4, r0, 0x0
                uint _1 = ctx.R0;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                // Unlike the earlier copy, this one also sets N and Z from the entity value.
                ctx.N = ((int)_3 < 0);
                ctx.Z = (_3 == 0);
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R4 = _3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771379u; Funcs.sub_80854D4(ctx); // bl sub_80854D4
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771378u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            { // mov r0, 0x4
                uint _1 = 4u;
                ctx.N = ((int)_1 < 0);
                ctx.Z = (_1 == 0);
                ctx.R0 = _1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771385u; Funcs.sub_8085930(ctx); // bl sub_8085930
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771384u)) return;
            Scheduler.Cycles += 1+CPUTiming.ROMFetch(3,1,1,0,1);
            // r6 is loaded with a constant that is later called through _call_via_r6. It is also
            // passed to sub_80855E4, and it survives the calls in between because r6 is
            // callee-saved.
            ctx.R6 = 134769213u; // ldr r6, [pc, 900]
            { // add r0, r6, 0x0
                uint _1 = ctx.R6;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                ctx.N = ((int)_3 < 0);
                ctx.Z = (_3 == 0);
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R0 = _3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771393u; Funcs.sub_80855E4(ctx); // bl sub_80855E4
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771392u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            { // mov r0, 0x91
                uint _1 = 145u;
                ctx.N = ((int)_1 < 0);
                ctx.Z = (_1 == 0);
                ctx.R0 = _1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771399u; Funcs.sub_8086AE4(ctx); // bl sub_8086AE4
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771398u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            { // lsl r0, r0, 0x18
                // Shifting left and then right by 24 keeps only the low byte of the sub_8086AE4
                // result. For example, 0x1FF becomes 0xFF and 0x100 becomes 0.
                ctx.R0 = ctx.R0 << 24;
            }
            { // lsr r1, r0, 0x18
                ctx.R1 = ctx.R0 >> 24;
            }
            { // cmp r1, 0
                ctx.Z = (ctx.R1 == 0);
            }
            // A zero byte falls through to the LevelUpTarget path. A nonzero byte takes the
            // HandleFaint_Async path and then jumps to the shared tail.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6,0,0,0,0);
                ctx.R1 = 135u; // movs r1, 0x87
                // 0x87 shifted left by 2 gives 540 as the second argument; the entity is the first
                // and r2 is zero.
                ctx.R1 = ctx.R1 << 2;
                { // add r0, r4, 0x0
                    uint _1 = ctx.R4;
                    uint _2 = 0u;
                    uint _3 = _1 + _2;
                    ctx.C = _3 < _1;
                    ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                    ctx.R0 = _3;
                }
                { // movs r2, 0x0
                    uint _1 = 0u;
                    ctx.N = ((int)_1 < 0);
                    ctx.Z = (_1 == 0);
                    ctx.R2 = _1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 134771419u; Funcs.HandleFaint_Async(ctx); // bl HandleFaint_Async
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771418u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto LAB_8087ACE;
            }
            // Reached only when the byte was zero, so r1 still holds 0 here.
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(5,1,2,1,2);
            ctx.R0 = 135223244u; // ldr r0, [pc, #0x358]
            ctx.R3 = 0u; // mov r3, 0
            // The offset in r3 is zero, so this reads the signed halfword at the constant address
            // in r0 and sign-extends it into r2. For example, 0xFFFF becomes 0xFFFFFFFF.
            ctx.R2 = Loads.SignedHalfword((ctx.R0+ctx.R3), 471866400u); // ldrsh r2, [r0, r3]
            // Stores r1, which is zero on this path, into the reserved stack word. Under the ARM
            // calling convention that word is LevelUpTarget's fifth argument, next to r0 = r1 =
            // entity, r2 = halfword and r3 = 0.
            Memory.Write32((ctx.R13),ctx.R1); // str r1, [r13]
            { // add r0, r4, 0x0
                ctx.R0 = ctx.R4;
            }
            { // add r1, r4, 0x0
                uint _1 = ctx.R4;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R1 = _3;
            }
            { // movs r3, 0x0
                uint _1 = 0u;
                ctx.N = ((int)_1 < 0);
                ctx.Z = (_1 == 0);
                ctx.R3 = _1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771443u; Funcs.LevelUpTarget(ctx); // bl LevelUpTarget
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771442u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            { // add r0, r4, 0x0
                uint _1 = ctx.R4;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R0 = _3;
            }
            { // movs r1, 0x0
                uint _1 = 0u;
                ctx.N = ((int)_1 < 0);
                ctx.Z = (_1 == 0);
                ctx.R1 = _1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // The entity's facing direction is set with argument 0.
            ctx.R14 = 134771451u; Funcs.SetFacingDirection(ctx); // bl SetFacingDirection
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771450u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            { // add r0, r4, 0x0
                uint _1 = ctx.R4;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                ctx.N = ((int)_3 < 0);
                ctx.Z = (_3 == 0);
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R0 = _3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // With r0 set to the entity, _call_via_r6 calls the target held in r6 since the
            // earlier constant load.
            ctx.R14 = 134771457u; Funcs._call_via_r6(ctx); // bl _call_via_r6
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771456u)) return;
            // Both branches meet here. r5 still holds the CutsceneGetLeader result, which is read
            // as a structure with signed halfwords at offsets 4 and 6.
            LAB_8087ACE:
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(3,0,2,0,2);
            ctx.R1 = 4u; // movs r1, 0x4
            ctx.R0 = Loads.SignedHalfword((ctx.R5+ctx.R1), 1588158121u); // ldrsh r0, [r5, r1]
            ctx.R2 = 6u; // movs r2, 0x6
            ctx.R1 = Loads.SignedHalfword((ctx.R5+ctx.R2), 4160681982u); // ldrsh r1, [r5, r2]
            { // sub r1, r1, 0x3
                uint _1 = ctx.R1;
                uint _2 = 3u;
                uint _3 = _1 - _2;
                ctx.N = ((int)_3 < 0);
                ctx.Z = (_3 == 0);
                ctx.C = _1 >= _2;
                ctx.V = ((int)((_1 ^ _2) & (_1 ^ _3)) < 0);
                ctx.R1 = _3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771471u; Funcs.sub_8085860(ctx); // bl sub_8085860
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771470u)) return;
            Scheduler.Cycles += 1+CPUTiming.ROMFetch(5,1,1,0,1);
            // r4 now takes a constant buffer address, because the entity is no longer needed after
            // this point.
            ctx.R4 = 33742904u; // ldr r4, [pc, #0x350]
            { // movs r1, 0x96
                // 150 shifted left by 1 gives 300, the second argument to the first name copy.
                ctx.R1 = 150u;
                ctx.R1 = ctx.R1 << 1;
            }
            { // add r0, r4, 0x0
                uint _1 = ctx.R4;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                ctx.N = ((int)_3 < 0);
                ctx.Z = (_3 == 0);
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R0 = _3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771483u; Funcs.CopyMonsterNameToBuffer(ctx); // bl CopyMonsterNameToBuffer
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771482u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5,0,0,0,0);
            { // add r4, r4, 0x50
                // The second name copy targets 80 bytes past the first buffer, with 0x91 (145) as
                // its second argument.
                ctx.R4 = ctx.R4 + 80u;
            }
            { // add r0, r4, 0x0
                uint _1 = ctx.R4;
                uint _2 = 0u;
                uint _3 = _1 + _2;
                ctx.C = _3 < _1;
                ctx.V = ((int)((_1 ^ _3) & (_2 ^ _3)) < 0);
                ctx.R0 = _3;
            }
            { // mov r1, 0x91
                uint _1 = 145u;
                ctx.N = ((int)_1 < 0);
                ctx.Z = (_1 == 0);
                ctx.R1 = _1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134771493u; Funcs.CopyMonsterNameToBuffer(ctx); // bl CopyMonsterNameToBuffer
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771492u)) return;
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(1,0,1,1,1);
            // Drops the reserved argument word before restoring r4-r6, undoing the prologue in
            // reverse order.
            ctx.R13 = ctx.R13+4;
            { // pop {r4-r6}
                uint _sp = ctx.R13;
                ctx.R4 = Memory.Read32((_sp), 1191200512u); // ldr r4, [r13, #0]
                ctx.R5 = Memory.Read32((_sp+4), 1191200512u); // ldr r5, [r13, #4]
                ctx.R6 = Memory.Read32((_sp+8), 1191200512u); // ldr r6, [r13, #8]
                // Gives back cycles for the three sequential reads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_sp),3);
                ctx.R13 = _sp+12;
            }
            { // pop {r0}
                uint _sp = ctx.R13;
                // The saved link register is popped into r0 rather than the program counter, so
                // the return target is handled in C# below.
                ctx.R0 = Memory.Read32((_sp), 1473009612u); // ldr r0, [r13, #0]
                ctx.R13 = _sp+4;
            }
            // The jump cost takes the Thumb state from bit 0 of the target.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0,((ctx.R0&1) != 0));
            // Returning to the address the caller passed just ends the C# method; any other target
            // is dispatched.
            if ((ctx.R0&~1u) != _original_entry_address) {
                // The unsigned subtraction makes this a range test. A target within the 150 bytes
                // starting at 134771358 (134771400 gives 42) lands inside this function and raises
                // JumpError. Lower addresses wrap to large values and go to IndirectJump.
                if ((((ctx.R0&~1u)-134771358u) < 150)) throw Recomp.JumpError("sub_808729C",134771498u,ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Takes bytes in r0 and r1. It acts only when the r1 byte is 7, 8 or 9 and the r0 byte is
        /// 8; otherwise it just returns.
        /// </summary>
        public static void HandleZapdosBossFaint(RecompContext ctx) {
            uint _original_entry_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8,1,1,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { // push {r14}
                uint _sp = ctx.R13;
                Memory.Write32((_sp-4u), ctx.R14); // str r14, [r13, -#4]!
                ctx.R13 = _sp-4u;
            }
            { // lsl r0, r0, 0x18
                // Together with the right shift, this keeps only the low byte of r0.
                ctx.R0 = ctx.R0 << 24;
            }
            { // lsr r0, r0, 0x18
                ctx.R0 = ctx.R0 >> 24;
            }
            { // lsl r1, r1, 0x18
                // The shift-add-shift sequence computes (low byte of r1 + 0xF9) mod 256, which is
                // the byte minus 7 with wraparound. So 8 gives 1, 6 gives 255, and 0x107 gives 0
                // because bits above the low byte are shifted out.
                ctx.R1 = ctx.R1 << 24;
            }
            { // movs r2, 0xF9
                ctx.R2 = 249u;
                ctx.R2 = ctx.R2 << 24;
            }
            { // add r1, r1, r2
                ctx.R1 = ctx.R1 + ctx.R2;
            }
            { // lsr r1, r1, 0x18
                ctx.R1 = ctx.R1 >> 24;
            }
            { // cmp r1, 0x2
                uint _1 = ctx.R1;
                uint _2 = 2u;
                uint _3 = _1 - _2;
                ctx.N = ((int)_3 < 0);
                ctx.Z = (_3 == 0);
                ctx.C = _1 >= _2;
                ctx.V = ((int)((_1 ^ _2) & (_1 ^ _3)) < 0);
            }
            // C set with Z clear means the unsigned result is above 2, so bytes outside 7..9 go
            // straight to the return.
            if (ctx.C && !(ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                { // cmp r0, 0x8
                    uint _1 = ctx.R0;
                    uint _2 = 8u;
                    uint _3 = _1 - _2;
                    ctx.N = ((int)_3 < 0);
                    ctx.Z = (_3 == 0);
                    ctx.C = _1 >= _2;
                    ctx.V = ((int)((_1 ^ _2) & (_1 ^ _3)) < 0);
                }
                // Any r0 byte other than 8 also skips the flag work.
                if (!(ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    { // movs r0, 0x5
                        uint _1 = 5u;
                        ctx.N = ((int)_1 < 0);
                        ctx.Z = (_1 == 0);
                        ctx.R0 = _1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    // SetTempCutsceneFlag is called with 5.
                    ctx.R14 = 134771539u; Funcs.SetTempCutsceneFlag(ctx); // bl SetTempCutsceneFlag
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134771538u)) return;
                    Scheduler.Cycles += 2+CPUTiming.ROMFetch(1,2,1,1,1);
                    ctx.R0 = 33797144u; // ldr r0, [pc, 928]
                    // Reads a pointer from the word at a constant address. The following store
                    // writes byte 1 at that pointer plus 2.
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u); // ldr r1, [r0, 0]
                    { // movs r0, 0x1
                        uint _1 = 1u;
                        ctx.N = ((int)_1 < 0);
                        ctx.Z = (_1 == 0);
                        ctx.R0 = _1;
                    }
                    Memory.Write8((ctx.R1+2),(byte)(ctx.R0)); // strb r0, [r1, 0x2]
                }
            }
            // The skip paths and the flag path all meet here before returning.
            Scheduler.Cycles += 1+CPUTiming.ROMFetch(0,0,1,0,1);
            { // pop {r0}
                uint _sp = ctx.R13;
                ctx.R0 = Memory.Read32((_sp), 0u); // ldr r0, [r13, #0]
                ctx.R13 = _sp+4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0,((ctx.R0&1) != 0));
            if ((ctx.R0&~1u) != _original_entry_address) {
                // Same return handling as the other routine, except the range checked is the 46
                // bytes starting at 134771510.
                if ((((ctx.R0&~1u)-134771510u) < 46)) throw Recomp.JumpError("HandleZapdosBossFaint",134771548u,ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
}
