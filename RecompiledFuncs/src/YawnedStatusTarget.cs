/*
 * Calls CannotSleep on the two incoming arguments with R2 and R3 set to 1, and does nothing more
 * when its result's low byte is nonzero. Otherwise it reads the byte at offset 168 of the
 * structure whose address is at offset 112 of the second argument. A zero byte gets 4 written
 * there and the third argument's low byte at offset 169, then nullsub_91 and sub_806CE68 run. Any
 * other value only selects the fixed address the message word is loaded from. Every path past
 * CannotSleep shows exactly one message and then calls UpdateStatusIconFlags, with R5, R4 and R6
 * holding the three arguments.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void YawnedStatusTarget(RecompContext ctx) {
            // The return address with bit 0 cleared, compared with the popped link register at the
            // end.
            uint function_start = ctx.R14 & ~1u;
            // Charges the fetch cost and runs pending scheduled events once the cycle count
            // reaches the next event time.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4, R5, R6 and the link register into 16 bytes; the epilogue pops them in the
            // same order.
            uint sp = ctx.R13;
            sp -= 16;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            Memory.Write32(sp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            
            // First, second and third arguments move to R5, R4 and R6, while R0 and R1 still hold
            // the first two for CannotSleep.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Copies R2 through an add of zero, so C and V come out false; N and Z are then set to
            // false by the constant moves that follow.
            uint tmp1 = ctx.R2;
            uint tmp2 = 0;
            uint tmp3 = tmp1 + tmp2;
            ctx.C = tmp3 < tmp1;
            ctx.V = ((tmp1 ^ tmp3) & (tmp2 ^ tmp3)) >> 31 == 1;
            ctx.R6 = tmp3;
            ctx.R2 = 1;
            ctx.N = 1 < 0;
            ctx.Z = 1 == 0;
            ctx.R3 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08075F45;
            Funcs.CannotSleep(ctx);
_08075F44:
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075F44)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of CannotSleep's result counts: nonzero skips to the epilogue,
            // while 0x00000100 shifts to 0 and enters the body.
            ctx.R0 = ctx.R0 << 24;
            uint val = ctx.R0;
            uint tmp = 0;
            uint result = val - tmp;
            ctx.N = (result & 0x80000000) != 0;
            ctx.Z = result == 0;
            ctx.C = val >= tmp;
            ctx.V = ((val ^ tmp) & (val ^ result)) >> 31 == 1;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // R2 holds the structure address from offset 112 of the second argument, and R1
                // the address of its byte at offset 168.
                ctx.R2 = Loads.Word(ctx.R4 + 112, 0x31A831A8);
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 168;
                ctx.R0 = Memory.Read8(ctx.R1, 0xD110D110);
                uint tmp4 = ctx.R0;
                ctx.Z = tmp4 == 0;
                // A zero byte takes the update path; 1, 3 and 5 pick 0x080FB418, 2 picks
                // 0x080FB3F8, 4 picks 0x080FB414, and any other value uses 0x080FB3E0.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);

                    // Stores 4 at offset 168 and the third argument's low byte at offset 169; a
                    // third argument of 0x105 stores 5.
                    ctx.R0 = 4;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 169;
                    Memory.Write8(ctx.R0, (byte)ctx.R6);
                    
                    uint tmp5 = ctx.R4;
                    uint tmp6 = 0;
                    uint tmp7 = tmp5 + tmp6;
                    ctx.N = (tmp7 & 0x80000000) != 0;
                    ctx.Z = tmp7 == 0;
                    ctx.C = tmp7 < tmp5;
                    ctx.V = ((tmp5 ^ tmp7) & (tmp6 ^ tmp7)) >> 31 == 1;
                    ctx.R0 = tmp7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // nullsub_91 and then sub_806CE68, with 8 in R1, both get the second argument
                    // in R0.
                    ctx.R14 = 0x08075F67;
                    Funcs.nullsub_91(ctx);
_08075F66:
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075F66)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint tmp8 = ctx.R4;
                    uint tmp9 = 0;
                    uint tmp10 = tmp8 + tmp9;
                    ctx.C = tmp10 < tmp8;
                    ctx.V = ((tmp8 ^ tmp10) & (tmp9 ^ tmp10)) >> 31 == 1;
                    ctx.R0 = tmp10;
                    uint tmp11 = 8;
                    ctx.N = ((int)tmp11) < 0;
                    ctx.Z = tmp11 == 0;
                    ctx.R1 = tmp11;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08075F6F;
                    Funcs.sub_806CE68(ctx);
_08075F6E:
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075F6E)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // Picks the same message address as the path for unmatched byte values, then
                    // joins the shared display code.
                    ctx.R0 = 0x080FB3E0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _08075F9E;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp12 = ctx.R0 - 1;
                ctx.Z = tmp12 == 0;

                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp13 = ctx.R0 - 3;
                    ctx.Z = tmp13 == 0;

                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp14 = ctx.R0 - 5;
                        ctx.Z = tmp14 == 0;

                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto _08075F90;
                        }
                    }
                }

                // Reached for byte values 1, 3 and 5.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080FB418;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _08075F9E;
// Reached when the byte is not 0, 1, 3 or 5.
_08075F90:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp15 = ctx.R0 - 2;
                ctx.Z = tmp15 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080FB3F8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _08075F9E;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp16 = ctx.R0 - 4;
                ctx.Z = tmp16 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _08075FB0;
                }

                // Byte value 4 falls straight into the shared display code below.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x080FB414;
// Shared display: the word at the address chosen in R0 goes to R2, with the first argument in R0
// and the second in R1.
_08075F9E:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                ctx.R0 = ctx.R5;
                uint tmp17 = ctx.R4;
                uint tmp18 = 0;
                uint tmp19 = tmp17 + tmp18;
                ctx.N = (tmp19 & 0x80000000) != 0;
                ctx.Z = tmp19 == 0;
                ctx.C = tmp19 < tmp17;
                ctx.V = ((tmp17 ^ tmp19) & (tmp18 ^ tmp19)) >> 31 == 1;
                ctx.R1 = tmp19;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08075FA9;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
_08075FA8:
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075FA8)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Jumps past the other display call so only one message is shown.
                goto _08075FBC;
// Handles byte values outside 0 to 5, loading the message word from the same address as the
// zero-byte path.
_08075FB0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FB3E0;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                ctx.R0 = ctx.R5;
                uint tmp20 = ctx.R4;
                uint tmp21 = 0;
                uint tmp22 = tmp20 + tmp21;
                ctx.N = (tmp22 & 0x80000000) != 0;
                ctx.Z = tmp22 == 0;
                ctx.C = tmp22 < tmp20;
                ctx.V = ((tmp20 ^ tmp22) & (tmp21 ^ tmp22)) >> 31 == 1;
                ctx.R1 = tmp22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08075FBD;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                // Checked before the label because the resume address equals _08075FBC, which the
                // shared path also reaches by goto.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075FBC)) {
                    return;
                }
_08075FBC:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp23 = ctx.R4;
                uint tmp24 = 0;
                uint tmp25 = tmp23 + tmp24;
                ctx.N = (tmp25 & 0x80000000) != 0;
                ctx.Z = tmp25 == 0;
                ctx.C = tmp25 < tmp23;
                ctx.V = ((tmp23 ^ tmp25) & (tmp24 ^ tmp25)) >> 31 == 1;
                ctx.R0 = tmp25;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08075FC3;
                // Every path past CannotSleep ends with UpdateStatusIconFlags on the second
                // argument.
                Funcs.UpdateStatusIconFlags(ctx);
_08075FC2:
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075FC2)) {
                    return;
                }
            }

            // Pops R4 to R6, then pops the saved link register into R0 as the return target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_1 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_1, 0x47004700);
            ctx.R5 = Memory.Read32(sp_1 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(sp_1 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 3);
            ctx.R13 = sp_1 + 12;
            uint sp_2 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_2, 0xB3E0B3E0);
            ctx.R13 = sp_2 + 4;
            uint tmp26 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp26, (tmp26 & 1) != 0);
            // A match with the entry address means a plain return. An address from 0x08075F36 up
            // to 149 bytes past it throws JumpError, e.g. 0x08075F44 gives 14. Any other address
            // goes through IndirectJump.
            if ((tmp26 & ~1u) != function_start) {
                if ((tmp26 & ~1u) - 0x08075F36 < 150) {
                    throw Recomp.JumpError("YawnedStatusTarget", 0x08075FC6, tmp26);
                }
                Recomp.IndirectJump(ctx, tmp26);
            }
        }
    }
}
