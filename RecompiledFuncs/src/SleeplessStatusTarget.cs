/*
 * Sets status bytes in the structure whose address is stored at offset 112 of the second argument,
 * but only when EntityIsValid returns a nonzero low byte. If the byte at offset 168 already holds
 * 2, it only shows the message whose word is at 0x080FB43C. Otherwise it stores 2 at offset 168
 * and CalculateStatusTurns' result plus one at offset 169, fills offsets 356 and 357 with 0xFF,
 * calls two helpers, and shows one or two messages, the first only when the byte had been 1, 3 or
 * 5. Every path past EntityIsValid ends with UpdateStatusIconFlags, and after each call the
 * unwinding check runs before anything else.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its arguments in R0 and R1 and its return address in R14; R4 to R7 and R13 are
        /// restored before it returns.
        /// </summary>
        public static void SleeplessStatusTarget(RecompContext ctx) {
            // The return address with bit 0 cleared; the epilogue compares the popped return
            // address with it to decide whether a plain C# return is enough.
            uint function_start = ctx.R14 & ~1u;
            // Charges the fetch cost and runs pending scheduled events once the cycle count
            // reaches the next event time, before any register or memory is changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4 to R7 and the link register into 20 bytes below the stack pointer, lowest
            // register at the lowest address, in the order the epilogue pops them.
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            Memory.Write32(sp + 12, ctx.R7);
            Memory.Write32(sp + 16, ctx.R14);
            // Subtracts the saving that SequentialSaving computes for five consecutive words
            // starting at sp.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            
            // The first argument stays in R6 and the second in R4 for the rest of the body; R7
            // starts at 0 and becomes 1 only for byte values 1, 3 or 5.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R7 = 0;
            // Copies R4 into R0 as an add of zero so the flags update: N and Z follow the value, C
            // and V always come out false. The same pattern recurs before each later call.
            uint tmp0 = ctx.R4;
            uint tmp1 = 0;
            uint tmp2 = tmp0 + tmp1;
            ctx.N = (tmp2 & 0x80000000) != 0;
            ctx.Z = tmp2 == 0;
            ctx.C = tmp2 < tmp0;
            ctx.V = ((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) >> 31 == 1;
            ctx.R0 = tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address just past the call with bit 0 set; the label after the call is
            // that address with bit 0 cleared, which TryResumeAt is given.
            ctx.R14 = 0x08075FDB;
            Funcs.EntityIsValid(ctx);
_08075FDA:
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075FDA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Keeps only the low byte of the result by shifting it to the top: for example
            // 0x00000100 becomes 0, counts as false, and only the epilogue runs.
            ctx.R0 = ctx.R0 << 24;
            uint val = ctx.R0;
            uint tmp = 0;
            uint result = val - tmp;
            ctx.N = (result & 0x80000000) != 0;
            ctx.Z = result == 0;
            ctx.C = val >= tmp;
            ctx.V = ((val ^ tmp) & (val ^ result)) >> 31 == 1;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // R5 holds the structure address from offset 112 of the second argument and is
                // used for every later field access.
                ctx.R5 = Loads.Word(ctx.R4 + 112, 0x30A830A8);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 168;
                // Reads the byte at offset 168; values 1, 5 and 3 fall through to set R7 to 1, any
                // other value jumps past that assignment.
                ctx.R0 = Memory.Read8(ctx.R0, 0xD003D003);
                uint tmp3 = ctx.R0 - 1;
                ctx.Z = tmp3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp4 = ctx.R0 - 5;
                    ctx.Z = tmp4 == 0;

                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp5 = ctx.R0 - 3;
                        ctx.Z = tmp5 == 0;

                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto _08075FF6;
                        }
                    }
                }
                
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = 1;

_08075FF6:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // Calls SubstitutePlaceholderStringTags with a fixed address in R0, the second
                // argument in R1 and zero in R2.
                ctx.R0 = 0x0202DF98;
                uint tmp6 = ctx.R4;
                uint tmp7 = 0;
                uint tmp8 = tmp6 + tmp7;
                ctx.C = tmp8 < tmp6;
                ctx.V = ((tmp6 ^ tmp8) & (tmp7 ^ tmp8)) >> 31 == 1;
                ctx.R1 = tmp8;
                uint tmp9 = 0;
                ctx.N = ((int)tmp9) < 0;
                ctx.Z = tmp9 == 0;
                ctx.R2 = tmp9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08076001;
                Funcs.SubstitutePlaceholderStringTags(ctx);
_08076000:
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076000)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 168;
                // Reads offset 168 again; if it equals 2, the update block is skipped and only the
                // message from the word at 0x080FB43C is shown before UpdateStatusIconFlags.
                ctx.R0 = Memory.Read8(ctx.R1, 0xD034D034);
                uint tmp10 = ctx.R0 - 2;
                ctx.Z = tmp10 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                    ctx.R0 = 2;
                    // Stores 2 at offset 168, so a later call on the same structure takes the
                    // already-2 path.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // CalculateStatusTurns gets the second argument in R0, a fixed address in R1
                    // and zero in R2.
                    ctx.R1 = 0x080F4E7C;
                    uint tmp11 = ctx.R4;
                    uint tmp12 = 0;
                    uint tmp13 = tmp11 + tmp12;
                    ctx.C = tmp13 < tmp11;
                    ctx.V = ((tmp11 ^ tmp13) & (tmp12 ^ tmp13)) >> 31 == 1;
                    ctx.R0 = tmp13;
                    uint tmp14 = 0;
                    ctx.N = ((int)tmp14) < 0;
                    ctx.Z = tmp14 == 0;
                    ctx.R2 = tmp14;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08076019;
                    Funcs.CalculateStatusTurns(ctx);
_08076018:
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076018)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 4, 3, 1, 0);
                    // The returned value plus one is stored as a byte at offset 169; a return of 3
                    // stores 4, and a return of 255 wraps to 0 when cast.
                    ctx.R0 = ctx.R0 + 1;
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 169;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // Writes 0xFF at offset 357, then reuses R0 = 255 + 101 = 356 as the next
                    // offset and stores 0 − 1 there, whose low byte is also 0xFF.
                    ctx.R0 = 357;
                    ctx.R1 = ctx.R5 + ctx.R0;
                    ctx.R0 = 255;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R0 + 101;
                    ctx.R1 = ctx.R5 + ctx.R0;
                    ctx.R0 = 1;
                    ctx.R0 = 0 - ctx.R0;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    uint tmp15 = ctx.R4;
                    uint tmp16 = 0;
                    uint tmp17 = tmp15 + tmp16;
                    ctx.N = (tmp17 & 0x80000000) != 0;
                    ctx.Z = tmp17 == 0;
                    ctx.C = tmp17 < tmp15;
                    ctx.V = ((tmp15 ^ tmp17) & (tmp16 ^ tmp17)) >> 31 == 1;
                    ctx.R0 = tmp17;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08076039;
                    Funcs.sub_8041EE8(ctx);
_08076038:
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076038)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint tmp18 = ctx.R4;
                    uint tmp19 = 0;
                    uint tmp20 = tmp18 + tmp19;
                    ctx.C = tmp20 < tmp18;
                    ctx.V = ((tmp18 ^ tmp20) & (tmp19 ^ tmp20)) >> 31 == 1;
                    ctx.R0 = tmp20;
                    uint tmp21 = 8;
                    ctx.N = ((int)tmp21) < 0;
                    ctx.Z = tmp21 == 0;
                    // sub_806CE68 is called with the second argument in R0 and 8 in R1, just as
                    // sub_8041EE8 got the second argument in R0.
                    ctx.R1 = tmp21;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08076041;
                    Funcs.sub_806CE68(ctx);
_08076040:
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076040)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R7 was set before SubstitutePlaceholderStringTags; only when the byte first
                    // read was 1, 3 or 5 is the extra message from the word at 0x080FB41C shown
                    // ahead of the common one.
                    uint tmp22 = ctx.R7;
                    ctx.Z = tmp22 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x080FB41C;
                        // Loads the word at the fixed address into R2;
                        // TryDisplayDungeonLoggableMessage3_Async then gets the first argument in
                        // R0 and the second in R1.
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                        ctx.R0 = ctx.R6;
                        uint tmp23 = ctx.R4;
                        uint tmp24 = 0;
                        uint tmp25 = tmp23 + tmp24;
                        ctx.N = (tmp25 & 0x80000000) != 0;
                        ctx.Z = tmp25 == 0;
                        ctx.C = tmp25 < tmp23;
                        ctx.V = ((tmp23 ^ tmp25) & (tmp24 ^ tmp25)) >> 31 == 1;
                        ctx.R1 = tmp25;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08076051;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
_08076050:
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076050)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // Shown on every path where the byte was not already 2.
                    ctx.R0 = 0x080FB458;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R6;
                    uint tmp26 = ctx.R4;
                    uint tmp27 = 0;
                    uint tmp28 = tmp26 + tmp27;
                    ctx.N = (tmp28 & 0x80000000) != 0;
                    ctx.Z = tmp28 == 0;
                    ctx.C = tmp28 < tmp26;
                    ctx.V = ((tmp26 ^ tmp28) & (tmp27 ^ tmp28)) >> 31 == 1;
                    ctx.R1 = tmp28;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807605D;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
_0807605C:
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807605C)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Skips the already-2 message and joins the shared UpdateStatusIconFlags call.
                    goto _08076080;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FB43C;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                ctx.R0 = ctx.R6;
                uint tmp29 = ctx.R4;
                uint tmp30 = 0;
                uint tmp31 = tmp29 + tmp30;
                ctx.N = (tmp31 & 0x80000000) != 0;
                ctx.Z = tmp31 == 0;
                ctx.C = tmp31 < tmp29;
                ctx.V = ((tmp29 ^ tmp31) & (tmp30 ^ tmp31)) >> 31 == 1;
                ctx.R1 = tmp31;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08076081;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                // This unwinding check comes before the label because its resume address equals
                // _08076080, which the goto above also reaches.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076080)) {
                    return;
                }

_08076080:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp32 = ctx.R4;
                uint tmp33 = 0;
                uint tmp34 = tmp32 + tmp33;
                ctx.N = (tmp34 & 0x80000000) != 0;
                ctx.Z = tmp34 == 0;
                ctx.C = tmp34 < tmp32;
                ctx.V = ((tmp32 ^ tmp34) & (tmp33 ^ tmp34)) >> 31 == 1;
                ctx.R0 = tmp34;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08076087;
                // Every path past EntityIsValid ends by calling UpdateStatusIconFlags with the
                // second argument.
                Funcs.UpdateStatusIconFlags(ctx);
_08076086:
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076086)) {
                    return;
                }
            }

            // Pops R4 to R7, then pops the saved link register into R0 and uses it as the return
            // target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_1 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_1, 0x47004700);
            ctx.R5 = Memory.Read32(sp_1 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(sp_1 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(sp_1 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 4);
            ctx.R13 = sp_1 + 16;
            uint sp_2 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_2, 0xB43CB43C);
            ctx.R13 = sp_2 + 4;
            uint tmp35 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp35, (tmp35 & 1) != 0);
            // A popped address equal to the one recorded on entry means a plain return. Unsigned
            // subtraction sends addresses below 0x08075FCE to large values, so only 0x08075FCE up
            // to 193 bytes past it raises JumpError, e.g. 0x08076000 gives 50. Anything else goes
            // through IndirectJump.
            if ((tmp35 & ~1u) != function_start) {
                if ((tmp35 & ~1u) - 0x08075FCE < 194) {
                    throw Recomp.JumpError("SleeplessStatusTarget", 0x0807608A, tmp35);
                }
                Recomp.IndirectJump(ctx, tmp35);
            }
        }
    }
}
