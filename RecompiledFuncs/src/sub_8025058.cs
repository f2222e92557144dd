/*
 * Runs two Thumb routines as C# methods over a shared RecompContext, keeping registers, condition
 * flags and a running Cycles count in step with each instruction. Each method saves registers on
 * the emulated stack, calls sub_801A6E8, then branches on a small integer to choose the follow-up
 * calls, most ending in UpdateLuminousCaveState with a constant code. Before each call R14 is set
 * to a Thumb return address, and after it the method returns at once if an unwind is under way and
 * cannot resume at that address. Both read a structure whose pointer is stored at 0x203B2B0, and
 * two of the paths index a word table whose base is stored at 0x203B460. Each epilogue pops the
 * return address into R0 and either returns to the C# caller or jumps indirectly.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Dispatches on the value sub_801A6E8 returns when called with R0 = 1. The values 2, 3
            /// and 4 each run their own sequence of calls and writes, and any other value goes
            /// straight to the epilogue.
            /// </summary>
            public static void sub_8025058(RecompContext ctx) {
                // Entry return address with the Thumb bit cleared, kept so the epilogue can tell a
                // plain return from one whose stacked return address differs.
                uint temp_LR = ctx.R14 & ~1u;
                // Charge the fetch cost of the first instruction, then run pending scheduler
                // events once Cycles reaches NextEvent, before any guest state changes.
                Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Push R4, R5 and LR as one 12-byte block: R4 at the lowest address and LR at
                // frame + 8, the order in which the epilogue pops them.
                uint frame = ctx.R13 - 12;
                Write32(frame, ctx.R4);
                Write32(frame + 4, ctx.R5);
                Write32(frame + 8, ctx.R14);
                // The three consecutive stores are charged as a burst, so the SequentialSaving
                // value is taken back off Cycles.
                Cycles -= SequentialSaving(frame, 3);
                ctx.R13 = frame;
                // Argument for sub_801A6E8; N and Z follow the move, as a flag-setting Thumb mov
                // does.
                ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Return address is the next instruction with bit 0 set for Thumb; TryResumeAt
                // gets the same address with bit 0 clear.
                ctx.R14 = 0x8025061;
                Funcs.sub_801A6E8(ctx);
                // If the call is unwinding and execution cannot resume here, the method stops at
                // once without running its epilogue, so the pushed registers are not restored by
                // this method.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025060)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint temp_r0_2 = ctx.R0;
                // cmp r0, #3: V is signed overflow, set when the operands differ in sign and the
                // result's sign differs from R0's. For R0 = 3 the difference is 0 and Z is set.
                uint diff_2 = temp_r0_2 - 3;
                    ctx.N = (int)diff_2 < 0;
                    ctx.Z = diff_2 == 0;
                    ctx.C = temp_r0_2 >= 3;
                    ctx.V = (int)((temp_r0_2 ^ 3) & (temp_r0_2 ^ diff_2)) < 0;
                // Z set (R0 == 3) skips the whole else and lands on the case-3 block that loads
                // 0x203B2B0.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_3 = ctx.R0;
                    uint diff_3 = temp_r0_3 - 3;
                        ctx.Z = diff_3 == 0;
                        ctx.C = temp_r0_3 >= 3;
                    // C set with Z clear means R0 is unsigned-higher than 3, so only a test for 4
                    // follows; 0xFFFFFFFF also goes there and misses. Otherwise R0 is 0, 1 or 2
                    // and is tested against 2.
                    if (ctx.C && !ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint temp_r0 = ctx.R0;
                        uint diff = temp_r0 - 2;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.C = temp_r0 >= 2;
                            ctx.V = (int)((temp_r0 ^ 2) & (temp_r0 ^ diff)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto caseTwo;
                        }
                        // No match: charge the branch cost and go to the shared epilogue.
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto epilogue;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_4 = ctx.R0;
                    uint diff_4 = temp_r0_4 - 4;
                        ctx.N = (int)diff_4 < 0;
                        ctx.Z = diff_4 == 0;
                        ctx.C = temp_r0_4 >= 4;
                        ctx.V = (int)((temp_r0_4 ^ 4) & (temp_r0_4 ^ diff_4)) < 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto caseFour;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue;
                }
                // Case 3: R5 keeps the address 0x203B2B0 and R4 the pointer stored there across
                // the calls below, relying on callees preserving R4 and R5 as the ARM calling
                // convention requires.
                Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
                ctx.R5 = 0x203B2B0;
                ctx.R4 = Loads.Word(ctx.R5, 0xFC18FC18);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802507D;
                Funcs.sub_801A8AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802507C)) {
                    return;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Word at offset 0x14 of the structure R4 points to, compared with the value
                // sub_801A8AC just returned; equality sends control to PlayMenuSoundEffect with
                // argument 2.
                ctx.R1 = Loads.Word(ctx.R4 + 0x14, 0xD012D012);
                uint temp_r1 = ctx.R1;
                uint temp_r0_5 = ctx.R0;
                uint diff_5 = temp_r1 - temp_r0_5;
                    ctx.N = (int)diff_5 < 0;
                    ctx.Z = diff_5 == 0;
                    ctx.C = temp_r1 >= temp_r0_5;
                    ctx.V = (int)((temp_r1 ^ temp_r0_5) & (temp_r1 ^ diff_5)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8025087;
                    // Called a second time; the R0 it returns becomes the index stored and looked
                    // up below.
                    Funcs.sub_801A8AC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025086)) {
                        return;
                    }
                    Cycles += 4 + ROMFetch(4, 1, 2, 4, 2);
                    // Reloads the structure pointer through R5 and writes the index to its offset
                    // 0x18.
                    ctx.R2 = Loads.Word(ctx.R5, 0x49064906);
                    Write32(ctx.R2 + 0x18, ctx.R0);
                    ctx.R1 = 0x203B460;
                    ctx.R1 = Loads.Word(ctx.R1, 0x18091809);
                    // Index scaled by 4 into the word table: for R0 = 5 the entry comes from base
                    // + 20. C and V follow the add, N and Z are left as they were, and the entry
                    // is copied to offset 0x1C of the structure.
                    ctx.R0 = ctx.R0 << 2;
                    uint temp_r1_2 = ctx.R1;
                    uint temp_r0_6 = ctx.R0;
                    ctx.R1 = temp_r1_2 + temp_r0_6;
                    ctx.C = ctx.R1 < temp_r1_2;
                    ctx.V = (int)((temp_r1_2 ^ ctx.R1) & (temp_r0_6 ^ ctx.R1)) < 0;
                    ctx.R0 = Loads.Word(ctx.R1, 0x200D200D);
                    Write32(ctx.R2 + 0x1C, ctx.R0);
                    // Code 0xD for UpdateLuminousCaveState on the path where the field and the
                    // returned value differ.
                    ctx.R0 = 0xD;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802509D;
                    Funcs.UpdateLuminousCaveState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802509C)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue;
                }
                // Reached only when the field at 0x14 equals the first sub_801A8AC result.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250AF;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250AE)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
                // Case 4: the same table lookup as case 3 but with no comparison and no write to
                // offset 0x18, followed by sub_8099690(0) and UpdateLuminousCaveState(14).
                caseFour:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250B5;
                Funcs.sub_801A8AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250B4)) {
                    return;
                }
                Cycles += 5 + ROMFetch(5, 2, 2, 4, 2);
                ctx.R1 = 0x203B2B0;
                ctx.R2 = Loads.Word(ctx.R1, 0x68096809);
                ctx.R1 = 0x203B460;
                ctx.R1 = Loads.Word(ctx.R1, 0x18091809);
                // A returned 3 reads the table entry at base + 12.
                ctx.R0 = ctx.R0 << 2;
                uint temp_r1_4 = ctx.R1;
                uint temp_r0_8 = ctx.R0;
                ctx.R1 = temp_r1_4 + temp_r0_8;
                ctx.C = ctx.R1 < temp_r1_4;
                ctx.V = (int)((temp_r1_4 ^ ctx.R1) & (temp_r0_8 ^ ctx.R1)) < 0;
                ctx.R0 = Loads.Word(ctx.R1, 0x20002000);
                Write32(ctx.R2 + 0x1C, ctx.R0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250CB;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250CA)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 14;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250D1;
                Funcs.UpdateLuminousCaveState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250D0)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
                // Case 2: sub_801A928 then UpdateLuminousCaveState(10), falling into the epilogue
                // without a branch charge.
                caseTwo:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250E1;
                Funcs.sub_801A928(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250E0)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 10;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250E7;
                Funcs.UpdateLuminousCaveState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250E6)) {
                    return;
                }
                // Restore R4 and R5 from the frame and drop those 8 bytes.
                epilogue:
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Read32(ctx.R13, 0x47004700);
                ctx.R5 = Read32(ctx.R13 + 4, 0x47004700);
                Cycles -= SequentialSaving(ctx.R13, 2);
                ctx.R13 = ctx.R13 + 8;
                // The return address is popped into R0 rather than PC, so R0 carries no result
                // back from this method.
                ctx.R0 = Read32(ctx.R13, 0xB510B510);
                ctx.R13 = ctx.R13 + 4;
                // JumpCycles charges the branch and is told whether bit 0, the Thumb state, is
                // set.
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // A match with the entry LR is a plain return to the C# caller; any other address
                // is followed.
                if ((ctx.R0 & ~1u) != temp_LR) {
                    // Unsigned subtraction makes this a single range test: targets from 0x802505A
                    // through 0x80250EB lie inside this routine and raise JumpError, while
                    // addresses below 0x802505A wrap to large values and go to IndirectJump.
                    if ((ctx.R0 & ~1u) - 0x802505A < 146) {
                        throw Recomp.JumpError("sub_8025058", 0x80250EA, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            
            /// <summary>
            /// Calls sub_801A6E8 with 0, fills a zeroed stack word through sub_8013114 only when
            /// sub_8012FD8 returns zero in its low byte, then dispatches on that word. Values 1, 2
            /// and 5 lead to UpdateLuminousCaveState with 7, 9 and 10; case 2 calls sub_8099690(0)
            /// first and case 5 calls sub_801A928 first. Other values return.
            /// </summary>
            public static void sub_80250EC(RecompContext ctx) {
                uint temp_LR = ctx.R14 & ~1u;
                Cycles += ROMFetch(1, 2, 3, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Push R4 and LR, then reserve one more word below them; after the store that
                // follows, SP points to a local set to 0.
                uint frame = ctx.R13 - 8;
                Write32(frame, ctx.R4);
                Write32(frame + 4, ctx.R14);
                Cycles -= SequentialSaving(frame, 2);
                ctx.R13 = frame;
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                // The zero matters: when sub_8012FD8's result has a nonzero low byte, nothing in
                // this method writes the slot, so the dispatch reads 0, which matches no case.
                Write32(ctx.R13, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80250F9;
                Funcs.sub_801A6E8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80250F8)) {
                    return;
                }
                Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                // R4 holds 0x203B2B0 for the rest of the method, and the argument is the pointer
                // stored there plus 132, so 0x02000000 becomes 0x02000084.
                ctx.R4 = 0x203B2B0;
                ctx.R0 = Loads.Word(ctx.R4, 0xF7EDF7ED);
                uint temp_r0_1 = ctx.R0;
                uint sum_1 = temp_r0_1 + 132;
                    ctx.N = (int)sum_1 < 0;
                    ctx.Z = sum_1 == 0;
                    ctx.C = sum_1 < temp_r0_1;
                    ctx.V = (int)((temp_r0_1 ^ sum_1) & (132 ^ sum_1)) < 0;
                ctx.R0 = sum_1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025103;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025102)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting by 24 keeps only the low byte, so Z is set exactly when the low 8 bits
                // of sub_8012FD8's result are 0; for example, 0x100 gives 0 and takes the else
                // branch.
                ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x46694669);
                    uint temp_r0_5 = ctx.R0;
                    uint sum_5 = temp_r0_5 + 132;
                        ctx.N = (int)sum_5 < 0;
                        ctx.Z = sum_5 == 0;
                        ctx.C = sum_5 < temp_r0_5;
                        ctx.V = (int)((temp_r0_5 ^ sum_5) & (132 ^ sum_5)) < 0;
                    ctx.R0 = sum_5;
                    // R1 is the address of the local slot, passed to sub_8013114 together with the
                    // same pointer plus 132.
                    ctx.R1 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8025113;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025112)) {
                        return;
                    }
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // The slot's value is also written to offset 0x30 of the structure, unless it
                    // is 1.
                    ctx.R1 = Loads.Word(ctx.R13, 0xD001D001);
                    uint diff_r1 = ctx.R1 - 1;
                        ctx.Z = diff_r1 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x98009800);
                        Write32(ctx.R0 + 0x30, ctx.R1);
                    }
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0xD00ED00E);
                uint temp_r0_6 = ctx.R0;
                uint diff_6 = temp_r0_6 - 2;
                    ctx.Z = diff_6 == 0;
                    ctx.C = temp_r0_6 >= 2;
                    ctx.V = (int)((temp_r0_6 ^ 2) & (temp_r0_6 ^ diff_6)) < 0;
                // A value of 2 goes to the block after this if/else: sub_8099690(0) then
                // UpdateLuminousCaveState(9).
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_2 = ctx.R0;
                    uint diff_2 = temp_r0_2 - 2;
                        ctx.N = (int)diff_2 < 0;
                        ctx.Z = diff_2 == 0;
                        ctx.V = (int)((temp_r0_2 ^ 2) & (temp_r0_2 ^ diff_2)) < 0;
                    // Signed greater-than test (Z clear and N equal to V). Values above 2 are
                    // tested only against 5 and the rest against 1, so 0xFFFFFFFF, which is -1,
                    // goes to the test for 1 and misses.
                    if (ctx.Z == false && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint temp_r0 = ctx.R0;
                        uint diff = temp_r0 - 1;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0;
                            ctx.C = temp_r0 >= 1;
                            ctx.V = (int)((temp_r0 ^ 1) & (temp_r0 ^ diff)) < 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto caseOne;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto epilogue;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r0_3 = ctx.R0;
                    uint diff_3 = temp_r0_3 - 5;
                        ctx.N = (int)diff_3 < 0;
                        ctx.Z = diff_3 == 0;
                        ctx.C = temp_r0_3 >= 5;
                        ctx.V = (int)((temp_r0_3 ^ 5) & (temp_r0_3 ^ diff_3)) < 0;
                    // Any value above 2 other than 5 returns without further calls.
                    if (ctx.Z == false) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto epilogue;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8025139;
                    Funcs.sub_801A928(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025138)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 10;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802513F;
                    Funcs.UpdateLuminousCaveState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802513E)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025147;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025146)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 9;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802514D;
                Funcs.UpdateLuminousCaveState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802514C)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
                // Case 1 calls only UpdateLuminousCaveState(7) and falls into the epilogue.
                caseOne:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 7;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025155;
                Funcs.UpdateLuminousCaveState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025154)) {
                    return;
                }
                epilogue:
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // Drop the local slot first, then pop R4 and the return address one word at a
                // time.
                ctx.R13 = ctx.R13 + 4;
                ctx.R4 = Read32(ctx.R13, 0x47004700);
                ctx.R13 = ctx.R13 + 4;
                ctx.R0 = Read32(ctx.R13, 0xB510B510);
                ctx.R13 = ctx.R13 + 4;
                Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != temp_LR) {
                    // The same in-routine check, here for 0x80250EE through 0x802515B.
                    if ((ctx.R0 & ~1u) - 0x80250EE < 110) {
                        throw Recomp.JumpError("sub_80250EC", 0x802515A, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
