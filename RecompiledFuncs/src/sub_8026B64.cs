/*
 * Runs a Thumb routine against the shared register context. It saves r4 and the link register,
 * then calls sub_801A6E8. If the result is at most 4, it uses it to index a table of code
 * addresses and dispatches to one of four targets named in the switch. Two targets call
 * sub_801A8AC and copy two table bytes into the record whose address is stored in the word at
 * gMain. One target calls sub_801A928, and one does nothing. Every call is followed by an unwind
 * check, and cycle costs are added to Scheduler.Cycles in instruction order before the final pop
 * decides how to return.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8026B64(LibRecomp.RecompContext ctx) {
            // The expected return address is the incoming link register with bit 0 cleared,
            // because that bit only marks Thumb state. The pop at the end compares against this
            // value.
            uint sub_8026B64_return = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events run as soon as the accumulated cycles reach NextEvent,
            // before any register or memory work of this routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // push {r4, lr}
            Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 - 8), 2);
            // r4 goes to SP-8 and the link register to SP-4, which matches push order. The stack
            // pointer moves only after both writes, so both offsets are taken from the old SP.
            Memory.Write32((ctx.R13 - 8) + 0x0, ctx.R4);
            Memory.Write32((ctx.R13 - 8) + 0x4, ctx.R14);
            ctx.R13 -= 8;
            // movs r0, #0x1
            ctx.R0 = 1;
            // movs updates only N and Z. C and V keep whatever values they had before.
            ctx.N = ctx.R0 >> 31 != 0;
            ctx.Z = ctx.R0 == 0;
            // bl 0x801a6e8
            ctx.R14 = 0x8026B6C | 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Funcs.sub_801A6E8(ctx);
            // If a callee started unwinding and execution cannot resume at this return address,
            // the method returns at once. That skips the remaining steps, including the stack pop,
            // so the pushed words stay on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026B6C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r0, #0x4
            {
                var tmp = ctx.R0 - 0x4;
                ctx.N = tmp >> 31 != 0;
                ctx.Z = tmp == 0;
                // For a compare, C means no borrow, i.e. r0 >= 4 unsigned. V is set when the
                // operands differ in sign and the result's sign differs from r0.
                ctx.C = (uint)ctx.R0 >= (uint)0x4;
                ctx.V = (((ctx.R0 ^ 0x4) & (ctx.R0 ^ tmp)) >> 31) != 0;
            }
            // bhi 0x8026bf6
            if ((!ctx.Z && ctx.C)) {
                // The branch is taken only when C is set and Z is clear, meaning r0 > 4 unsigned.
                // For example, r0 = 7 skips straight to the epilogue, while r0 = 4 falls through
                // to the table lookup.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // lsl r0, #2
                ctx.R0 = ctx.R0 << 2;
                // ldr r1, =sActiveOrderReference
                // add r0, r0, r1
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2));
                // r1 holds the table base, so each 4-byte entry sits at 0x8026B80 + index*4. For
                // example, r0 = 2 becomes 8 after the shift and selects the word at 0x8026B88.
                ctx.R1 = 0x8026B80;
                {
                    var reg0 = ctx.R0;
                    var reg1 = ctx.R1;
                    var tmp = reg0 + reg1;
                    ctx.N = tmp >> 31 != 0;
                    ctx.Z = tmp == 0;
                    // For an add, carry is set when the 32-bit sum wraps, which shows up as the
                    // result being smaller than the first operand.
                    ctx.C = (uint)tmp < (uint)reg0;
                    ctx.V = ((((reg0 ^ tmp) & (reg1 ^ tmp))) >> 31) != 0;
                    ctx.R0 = tmp;
                }
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mov pc, r0
                {
                    var jump_target = ctx.R0;
                    // The loaded entry may carry the Thumb bit, so it is cleared before matching.
                    // Any value not listed reaches the default case and throws instead of jumping.
                    switch (jump_target & ~1u) {
                        case 0x8026B94:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // bl 0x801a8ac
                            ctx.R14 = 0x8026B98 | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Funcs.sub_801A8AC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026B98)) return;
                            // ldr r4, =gMain
                            // ldr r2, [r4]
                            // str r0, [r2, #0xC]
                            Scheduler.Cycles += (9 + CPUTiming.ROMFetch(6, 2, 3, 9, 3));
                            ctx.R4 = 0x203B2B8;
                            // r2 becomes the word stored at the address in r4. The result of
                            // sub_801A8AC is then written at offset 0xC of the record r2 points
                            // to.
                            ctx.R2 = Loads.Word(ctx.R4, 0x4B094B09);
                            Memory.Write32((ctx.R2 + 0xC), ctx.R0);
                            // ldr r3, =gPartyMenu
                            // ldr r1, [r3]
                            ctx.R3 = 0x203B460;
                            // r1 is the word at gPartyMenu's address. Adding r0*4 treats it as an
                            // array of 4-byte entries indexed by the sub_801A8AC result, and byte
                            // 2 of the selected entry goes to offset 0x10 of the record.
                            ctx.R1 = Loads.Word(ctx.R3, 0x18091809);
                            // lsl r0, #2
                            ctx.R0 = ctx.R0 << 2;
                            // add r1, r1, r0
                            {
                                var reg0 = ctx.R1;
                                var reg1 = ctx.R0;
                                var tmp = reg0 + reg1;
                                ctx.R1 = (uint)tmp;
                            }
                            // ldrb r0, [r1, #0x2]
                            ctx.R0 = Memory.Read8((ctx.R1 + 0x2), 0x68226822);
                            // strb r0, [r2, #0x10]
                            Memory.Write8((ctx.R2 + 0x10), (byte)ctx.R0);
                            // ldr r2, [r4, #0x4]
                            ctx.R2 = Loads.Word(ctx.R4, 0x68D068D0);
                            ctx.R1 = Loads.Word(ctx.R3, 0x800080);
                            // ldr r0, [r2, #0xC]
                            ctx.R0 = Loads.Word((ctx.R2 + 0xC), 0x18091809);
                            // lsl r0, #2
                            ctx.R0 = ctx.R0 << 2;
                            // adds r1, r1, r0
                            {
                                var reg0 = ctx.R1;
                                var reg1 = ctx.R0;
                                var tmp = reg0 + reg1;
                                // Only C and V are updated for this adds. N and Z keep the values
                                // left by the earlier movs.
                                ctx.C = (uint)tmp < (uint)reg0;
                                ctx.V = ((((reg0 ^ tmp) & (reg1 ^ tmp))) >> 31) != 0;
                                ctx.R1 = (uint)tmp;
                            }
                            // ldrb r0, [r1, #0x1]
                            ctx.R0 = Memory.Read8((ctx.R1 + 0x1), 0x20142014);
                            // strb r0, [r2, #0x11]
                            Memory.Write8((ctx.R2 + 0x11), (byte)ctx.R0);
                            // movs r0, #0x14
                            ctx.R0 = 0x14;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            // bl 0x80ba0a0
                            ctx.R14 = 0x8026BBE | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // This handler ends by passing 0x14 in r0 to SetPartyListMenuState.
                            Funcs.SetPartyListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026BBE)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8026BC8:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // bl 0x801a8ac
                            ctx.R14 = 0x8026BCC | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Funcs.sub_801A8AC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026BCC)) return;
                            // ldr r4, =gMain
                            // ldr r2, [r4]
                            // str r0, [r2, #0xC]
                            Scheduler.Cycles += (9 + CPUTiming.ROMFetch(6, 2, 3, 9, 3));
                            ctx.R4 = 0x203B2B8;
                            // This handler does the same two byte copies as the 0x8026B94 target.
                            // It then calls sub_8099690 with r0 = 0 and afterwards passes 0x15 to
                            // SetPartyListMenuState.
                            ctx.R2 = Loads.Word(ctx.R4, 0x4B0B4B0B);
                            Memory.Write32((ctx.R2 + 0xC), ctx.R0);
                            // ldr r3, =gPartyMenu
                            // ldr r1, [r3]
                            ctx.R3 = 0x203B460;
                            ctx.R1 = Loads.Word(ctx.R3, 0x18091809);
                            // lsl r0, #2
                            ctx.R0 = ctx.R0 << 2;
                            // add r1, r1, r0
                            {
                                var reg0 = ctx.R1;
                                var reg1 = ctx.R0;
                                var tmp = reg0 + reg1;
                                ctx.R1 = (uint)tmp;
                            }
                            // ldrb r0, [r1, #0x2]
                            ctx.R0 = Memory.Read8((ctx.R1 + 0x2), 0x68226822);
                            // strb r0, [r2, #0x10]
                            Memory.Write8((ctx.R2 + 0x10), (byte)ctx.R0);
                            // ldr r2, [r4, #0x4]
                            ctx.R2 = Loads.Word(ctx.R4, 0x68D068D0);
                            ctx.R1 = Loads.Word(ctx.R3, 0x800080);
                            // ldr r0, [r2, #0xC]
                            ctx.R0 = Loads.Word((ctx.R2 + 0xC), 0x18091809);
                            // lsl r0, #2
                            ctx.R0 = ctx.R0 << 2;
                            // adds r1, r1, r0
                            {
                                var reg0 = ctx.R1;
                                var reg1 = ctx.R0;
                                var tmp = reg0 + reg1;
                                ctx.C = (uint)tmp < (uint)reg0;
                                ctx.V = ((((reg0 ^ tmp) & (reg1 ^ tmp))) >> 31) != 0;
                                ctx.R1 = (uint)tmp;
                            }
                            // ldrb r0, [r1, #0x1]
                            ctx.R0 = Memory.Read8((ctx.R1 + 0x1), 0x20002000);
                            // strb r0, [r2, #0x11]
                            Memory.Write8((ctx.R2 + 0x11), (byte)ctx.R0);
                            // movs r0, #0x0
                            ctx.R0 = 0x0;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            // bl 0x8099690
                            ctx.R14 = 0x8026BF2 | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The call to sub_8099690 receives r0 = 0, set just above. Its result
                            // is overwritten when 0x15 is loaded into r0 for the next call.
                            Funcs.sub_8099690(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026BF2)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // movs r0, #0x15
                            ctx.R0 = 0x15;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            // bl 0x80ba0a0
                            ctx.R14 = 0x8026BF8 | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Funcs.SetPartyListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026BF8)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x8026C04:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // bl 0x801a928
                            ctx.R14 = 0x8026C08 | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // This handler skips the byte copies. It calls sub_801A928 and then
                            // passes 2 to SetPartyListMenuState.
                            Funcs.sub_801A928(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026C08)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // movs r0, #0x2
                            ctx.R0 = 0x2;
                            ctx.N = ctx.R0 >> 31 != 0;
                            ctx.Z = ctx.R0 == 0;
                            // bl 0x80ba0a0
                            ctx.R14 = 0x8026C0E | 1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Funcs.SetPartyListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026C0E)) return;
                            break;
                        // 0x8026C0E is the epilogue's own address, which is also the return
                        // address used by the 0x8026C04 handler's last call. Selecting it through
                        // the table goes straight to the pop with no further work.
                        case 0x8026C0E:
                            break;
                        default:
                            throw Recomp.SwitchError("sub_8026B64", 0x8026B78, jump_target);
                    }
                }
            }
            // All paths, including the r0 > 4 branch, meet here to add the epilogue cost before
            // restoring registers.
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            // pop {r4}
            // pop {r0}
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0xB570B570);
            ctx.R13 += 4;
            {
                var return_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (return_target & 1u) != 0);
                // pop {pc}
                if ((return_target & ~1u) != sub_8026B64_return) {
                    // The unsigned subtraction makes addresses below 0x8026B64 wrap to large
                    // values. Only targets from 0x8026B64 up to 0x8026C11 therefore throw. For
                    // example, 0x8026B00 gives 0xFFFFFF9C and goes to IndirectJump.
                    if ((return_target & ~1u) - 0x8026B64 < 0xAE)
                        throw Recomp.JumpError("sub_8026B64", 0x8026C12, return_target);
                    Recomp.IndirectJump(ctx, return_target);
                }
            }
        }
    }
}
