/*
 * Debug-menu routines that run on an emulated CPU context. Registers and flags live in
 * RecompContext, and memory goes through Memory and Loads. Every step adds its cost to
 * Scheduler.Cycles, and Recomp.HandleEvents runs once NextEvent is reached. UpdateDebugMenu gets a
 * menu choice, looks it up in a 12-entry table of code addresses and runs the matching action; two
 * of those actions call sub_803A3BC and sub_803A3A0 below. Each method pushes registers, calls
 * helpers with R14 set to its resume address, and ends by popping a return address that either
 * ends the C# call or goes to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns its result in R0, copied from R4. R4 starts as 0xFFDC and keeps that value
        /// unless a table case sets 0x2F–0x34 or 1. The table index is a stack word that starts at
        /// 11; sub_8013114 gets that word's address only when the low byte of sub_8012FD8's R0 is
        /// zero. Indices above 11 skip the table. A loaded entry that matches no case throws
        /// SwitchError.
        /// </summary>
        public static void UpdateDebugMenu(RecompContext ctx) {
            // The caller's resume address with bit 0 cleared, kept so the popped return address at
            // the end can be told apart from a jump elsewhere.
            uint return_func = ctx.R14 & ~(uint)0x00000001;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 4, 4, 2, 1);
            // Pending scheduler events are serviced at entry, before any register is pushed or
            // memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 at ascending addresses just below SP, like one multi-register
            // store. SequentialSaving then gives back the cycles saved by the sequential accesses.
            var temp_R13 = ctx.R13;
            var temp_r13_2 = temp_R13 - 0x0000000C;
            Memory.Write32(temp_r13_2 + 0, ctx.R4);
            Memory.Write32(temp_r13_2 + 4, ctx.R5);
            Memory.Write32(temp_r13_2 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 3);
            ctx.R13 = temp_R13 - 0x0000000C;
            // Reserves one more word at [SP] and stores 11 in it. The word is read back as the
            // table index after the optional sub_8013114 call. When that call is skipped, the
            // index is still 11, which passes the bounds check and selects the last table entry.
            ctx.R13 -= 0x00000004;
            ctx.R4 = 0x0000FFDC;
            {
                uint val = 0x0000000B;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R0 = val;
            }
            Memory.Write32(ctx.R13 + 0x00000000, ctx.R0);
            // R5 keeps the fixed address 0x0203B3EC across both calls. The word stored there is
            // the first argument to sub_8012FD8 and to sub_8013114.
            ctx.R5 = 0x0203B3EC;
            ctx.R0 = Loads.Word(ctx.R5 + 0x00000000, 0xFE91FE91);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set. If an unwind is in progress after the
            // call and cannot resume at that address, this method returns at once without running
            // its epilogue.
            ctx.R14 = 0x0803A2B7;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding &&
                !Recomp.TryResumeAt(0x0803A2B6)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The shift by 24 followed by a compare with zero tests only the low byte of the
            // returned R0. For example, 0x100 becomes 0 and counts as zero, while 0x101 does not.
            ctx.R0 = ctx.R0 << 24;
            {
                uint arg1 = ctx.R0;
                uint arg2 = 0x00000000;
                uint result = arg1 - arg2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = arg1 >= arg2;
                ctx.V = (int)((arg1 ^ arg2) & (arg1 ^ result)) < 0;
            }
            // A zero low byte leads to sub_8013114. It is called with the word at 0x0203B3EC in R0
            // and the address of the local index slot in R1.
            if (ctx.Z) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 0x00000000, 0xF7D8F7D8);
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A2C5;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A2C4)) {
                    return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the table index back from [SP]. The unsigned compare with 11 below lets only
            // 0..11 reach the table.
            ctx.R0 = Loads.Word(ctx.R13 + 0x00000000, 0xD841D841);
            {
                uint arg1 = ctx.R0;
                uint arg2 = 0x0000000B;
                uint result = arg1 - arg2;
                ctx.Z = result == 0;
                ctx.C = arg1 >= arg2;
            }
            // C set and Z clear means unsigned "higher" than 11. For example, index 12 gives 12 -
            // 11 = 1 with no borrow, so the table is skipped and R4 keeps 0xFFDC. A value that is
            // negative as a signed number is also skipped, because it is huge when read unsigned.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Multiplying the index by 4 and adding the table base gives the entry address.
                // For example, index 3 reads the word at 0x0803A2EC.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x0803A2E0;
                {
                    uint arg1 = ctx.R0;
                    uint arg2 = ctx.R1;
                    uint result = arg1 + arg2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < arg1;
                    ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Loads.Word(ctx.R0 + 0x00000000, 0xFFDCFFDC);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loaded word is a code address. Its low bit is cleared before matching, and
                // the unmasked value in R0 is what SwitchError reports.
                uint target_address = ctx.R0 & ~(uint)0x00000001;
                switch (target_address) {
                    // The six cases up to 0x0803A324 only set R4, to the consecutive values 0x2F
                    // through 0x34, which become the result.
                    case 0x0803A310: // 803A310
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0x0000002F;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x0803A314: // 803A314
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0x00000030;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x0803A318: // 803A318
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0x00000031;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x0803A31C: // 803A31C
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0x00000032;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x0803A320: // 803A320
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0x00000033;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x0803A324: // 803A324
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 0x00000034;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Runs sub_803A3BC with this method's registers as they stand, then sets the
                    // result to 1.
                    case 0x0803A328: // 803A328
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803A32D;
                        Funcs.sub_803A3BC(ctx);
                        if (Recomp.IsUnwinding &&
                            !Recomp.TryResumeAt(0x0803A32C)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Calls SetAdventureAchievement for R4 = 0, 1, …, 31, which is 32 calls, and
                    // then sets the result to 1.
                    case 0x0803A330: // 803A330
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 0x00000000;
                        do {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // Shifting left 24 and then logically right 24 passes the counter's
                            // low byte, zero-extended, as R0.
                            ctx.R0 = ctx.R4 << 24;
                            {
                                uint result = ctx.R0 >> 24;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = (ctx.R0 & 0x00800000) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0803A33B;
                            Funcs.SetAdventureAchievement(ctx);
                            if (Recomp.IsUnwinding &&
                                !Recomp.TryResumeAt(0x0803A33A)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 0x00000001;
                            {
                                uint arg1 = ctx.R4;
                                uint arg2 = 0x0000001F;
                                uint result = arg1 - arg2;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((arg1 ^ arg2) & (arg1 ^ result)) < 0;
                            }
                            // Signed greater-than: Z clear and N equal to V. At R4 = 31 the
                            // subtraction gives 0, so the loop repeats. At R4 = 32 it gives 1, so
                            // the loop ends.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } while (true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Runs sub_803A3A0, then sets the result to 1.
                    case 0x0803A344: // 803A344
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803A349;
                        Funcs.sub_803A3A0(ctx);
                        if (Recomp.IsUnwinding &&
                            !Recomp.TryResumeAt(0x0803A348)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R4 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Sets R4 to 0xFFDC. The next case, 0x0803A34E, leaves R4 untouched, and here
                    // that is also 0xFFDC because no earlier case ran.
                    case 0x0803A34C: // 803A34C
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R4 = 0x0000FFDC;
                        break;
                    case 0x0803A34E: // 803A34E
                        break;
                    default:
                        throw Recomp.SwitchError("UpdateDebugMenu", 0x0803A2D2, ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                // Copies R4 into R0 by adding zero, so the flags also reflect the result.
                uint arg1 = ctx.R4;
                uint arg2 = 0x00000000;
                uint result = arg1 + arg2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < arg1;
                ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                ctx.R0 = result;
            }
            // Releases the index word, then pops R4 and R5 and loads the saved return address into
            // R1.
            ctx.R13 = ctx.R13 + 0x00000004;
            var temp_r13_3 = ctx.R13;
            var temp_r13_4 = temp_r13_3;
            ctx.R4 = Memory.Read32(temp_r13_4 + 0, 0x47084708);
            ctx.R5 = Memory.Read32(temp_r13_4 + 4, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_4, 2);
            ctx.R13 = temp_r13_3 + 0x00000008;
            var temp_r13_5 = ctx.R13;
            ctx.R1 = Memory.Read32(temp_r13_5 + 0, 0xFFDCFFDC);
            ctx.R13 = temp_r13_5 + 0x00000004;
            uint jump_address_8;
            jump_address_8 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_8, (jump_address_8 & 0x00000001) != 0);
            // A popped address equal to return_func means a plain return to the C# caller. An
            // address inside this method's own span 0x0803A2A6–0x0803A35C raises JumpError. Any
            // other address is handed to Recomp.IndirectJump.
            if ((jump_address_8 & ~(uint)0x00000001) != return_func) {
                if ((jump_address_8 & ~(uint)0x00000001) >= 0x0803A2A6 && (jump_address_8 & ~(uint)0x00000001) < 0x0803A35C) { throw Recomp.JumpError("UpdateDebugMenu", 0x0803A356, jump_address_8); }
                Recomp.IndirectJump(ctx, jump_address_8);
            }
        }
        
        /// <summary>
        /// Calls SetMenuItems with R0 = the word at 0x0203B3EC and R1 = that word + 320. It also
        /// passes R2 = 0, R3 = 0x080E7D58, and four stack arguments: 0x080E7D70, 1, 13 and 0. It
        /// then calls sub_8035CF4 with the word reloaded from 0x0203B3EC, 0 and 1, and returns
        /// through the popped address. Only R4 and the return address are pushed.
        /// </summary>
        public static void SetDebugMenuItems(RecompContext ctx) {
            uint return_func = ctx.R14 & ~(uint)0x00000001;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 7, 7, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_R13 = ctx.R13;
            var temp_r13_6 = temp_R13 - 0x00000008;
            Memory.Write32(temp_r13_6 + 0, ctx.R4);
            Memory.Write32(temp_r13_6 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_6, 2);
            ctx.R13 = temp_R13 - 0x00000008;
            // Reserves 16 bytes at [SP]..[SP+12] for the four stack arguments of SetMenuItems.
            ctx.R13 -= 0x00000010;
            ctx.R4 = 0x0203B3EC;
            ctx.R0 = Loads.Word(ctx.R4 + 0x00000000, 0x00520052);
            ctx.R2 = 0x000000A0;
            // 0xA0 shifted left once is 0x140. For example, a stored word of 0x02001000 gives R1 =
            // 0x02001140.
            ctx.R2 = ctx.R2 << 1;
            {
                uint arg1 = ctx.R0;
                uint arg2 = ctx.R2;
                uint result = arg1 + arg2;
                ctx.C = result < arg1;
                ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                ctx.R1 = result;
            }
            ctx.R3 = 0x080E7D58;
            ctx.R2 = 0x080E7D70;
            Memory.Write32(ctx.R13 + 0x00000000, ctx.R2);
            ctx.R2 = 0x00000001;
            Memory.Write32(ctx.R13 + 0x00000004, ctx.R2);
            ctx.R2 = 0x0000000D;
            Memory.Write32(ctx.R13 + 0x00000008, ctx.R2);
            {
                uint val = 0x00000000;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R2 = val;
            }
            Memory.Write32(ctx.R13 + 0x0000000C, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A381;
            Funcs.SetMenuItems(ctx);
            if (Recomp.IsUnwinding &&
                !Recomp.TryResumeAt(0x0803A380)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The word is reloaded through R4 rather than reused from before the call. R4 still
            // holds 0x0203B3EC, because it is pushed and restored in this code's calling pattern.
            ctx.R0 = Loads.Word(ctx.R4 + 0x00000000, 0x22012201);
            ctx.R1 = 0x00000000;
            {
                uint val = 0x00000001;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R2 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A38B;
            Funcs.sub_8035CF4(ctx);
            if (Recomp.IsUnwinding &&
                !Recomp.TryResumeAt(0x0803A38A)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the argument area, pops R4, and loads the saved return address into R0 for the
            // same return-or-jump check as UpdateDebugMenu.
            ctx.R13 = ctx.R13 + 0x00000010;
            var temp_r13_7 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r13_7 + 0, 0x47004700);
            var temp_r13_8 = temp_r13_7 + 0x00000004;
            ctx.R13 = temp_r13_8;
            var temp_r13_9 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_r13_9 + 0, 0x00000000);
            ctx.R13 = temp_r13_9 + 0x00000004;
            uint jump_address_28;
            jump_address_28 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_28, (jump_address_28 & 0x00000001) != 0);
            if ((jump_address_28 & ~(uint)0x00000001) != return_func) {
                // Addresses within this method's span 0x0803A35E–0x0803A3A0 raise JumpError. Any
                // other address other than return_func goes to IndirectJump.
                if ((jump_address_28 & ~(uint)0x00000001) >= 0x0803A35E && (jump_address_28 & ~(uint)0x00000001) < 0x0803A3A0) { throw Recomp.JumpError("SetDebugMenuItems", 0x0803A390, jump_address_28); }
                Recomp.IndirectJump(ctx, jump_address_28);
            }
        }
        
        /// <summary>
        /// Calls sub_8035CC0 with R0 = the word at 0x0203B3EC + 320 and R1 = 0, then returns. For
        /// example, a stored word of 0x02001000 is passed as 0x02001140. Only R14 is pushed, so
        /// this method saves no other registers of its own.
        /// </summary>
        public static void sub_803A3A0(RecompContext ctx) {
            uint return_func = ctx.R14 & ~(uint)0x00000001;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_R13 = ctx.R13;
            // Adding 0xFFFFFFFC wraps around to SP - 4, the same slot that the next line gives SP.
            var temp_r13_10 = temp_R13 + 0xFFFFFFFC;
            Memory.Write32(temp_r13_10 + 0, ctx.R14);
            ctx.R13 = temp_R13 - 0x00000004;
            ctx.R0 = 0x0203B3EC;
            ctx.R0 = Loads.Word(ctx.R0 + 0x00000000, 0x00490049);
            ctx.R1 = 0x000000A0;
            ctx.R1 = ctx.R1 << 1;
            {
                uint arg1 = ctx.R0;
                uint arg2 = ctx.R1;
                uint result = arg1 + arg2;
                ctx.C = result < arg1;
                ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                uint val = 0x00000000;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R1 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A3B3;
            Funcs.sub_8035CC0(ctx);
            if (Recomp.IsUnwinding &&
                !Recomp.TryResumeAt(0x0803A3B2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp_r13_11 = ctx.R13;
            // Loads the pushed return address into R0. It then follows the same return-or-jump
            // rule, with 0x0803A3A2–0x0803A3BC as the span that raises JumpError.
            ctx.R0 = Memory.Read32(temp_r13_11 + 0, 0x00000000);
            ctx.R13 = temp_r13_11 + 0x00000004;
            uint jump_address_11;
            jump_address_11 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_11, (jump_address_11 & 0x00000001) != 0);
            if ((jump_address_11 & ~(uint)0x00000001) != return_func) {
                if ((jump_address_11 & ~(uint)0x00000001) >= 0x0803A3A2 && (jump_address_11 & ~(uint)0x00000001) < 0x0803A3BC) { throw Recomp.JumpError("sub_803A3A0", 0x0803A3B4, jump_address_11); }
                Recomp.IndirectJump(ctx, jump_address_11);
            }
        }
        
        /// <summary>
        /// Calls UnlockFriendArea for arguments 1..57. It then runs ids 1..300 through memset, name
        /// and string copies, CreateLevel1Pokemon and TryAddPokemonToRecruited. Finally it calls
        /// WriteSavetoPak with the address of a zeroed word and 1. R4–R7 and R8–R10 are restored
        /// before the return address is popped.
        /// </summary>
        public static void sub_803A3BC(RecompContext ctx) {
            uint return_func = ctx.R14 & ~(uint)0x00000001;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_R13 = ctx.R13;
            var temp_r13_12 = temp_R13 - 0x00000014;
            Memory.Write32(temp_r13_12 + 0, ctx.R4);
            Memory.Write32(temp_r13_12 + 4, ctx.R5);
            Memory.Write32(temp_r13_12 + 8, ctx.R6);
            Memory.Write32(temp_r13_12 + 12, ctx.R7);
            Memory.Write32(temp_r13_12 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_12, 5);
            ctx.R13 = temp_R13 - 0x00000014;
            // High registers R8–R10 are copied into R5–R7 and pushed as a second group. This lets
            // them be used as extra locals and restored at the end through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var temp_r13_13 = ctx.R13;
            var temp_r13_14 = temp_r13_13 - 0x0000000C;
            Memory.Write32(temp_r13_14 + 0, ctx.R5);
            Memory.Write32(temp_r13_14 + 4, ctx.R6);
            Memory.Write32(temp_r13_14 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_14, 3);
            ctx.R13 = temp_r13_13 - 0x0000000C;
            // Reserves a 0x84-byte frame. R4 = SP+0x60 is an 8-byte buffer, R6 = SP+0x68 is the
            // name buffer, R8 = SP+0x7C and R10 = SP+0x80 point at single words, and SP+8 is the
            // block passed to CreateLevel1Pokemon.
            ctx.R13 -= 0x00000084;
            ctx.R5 = 0x00000001;
            ctx.R4 = ctx.R13 + 0x00000060;
            ctx.R6 = ctx.R13 + 0x00000068;
            ctx.R0 = ctx.R13 + 0x0000007C;
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R13 + 0x00000080;
            ctx.R10 = ctx.R0;
            do {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Passes the low byte of the counter R5, zero-extended, as R0.
                ctx.R0 = ctx.R5 << 24;
                {
                    uint result = ctx.R0 >> 24;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (ctx.R0 & 0x00800000) != 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A3DF;
                Funcs.UnlockFriendArea(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A3DE)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 0x00000001;
                {
                    uint arg1 = ctx.R5;
                    uint arg2 = 0x00000039;
                    uint result = arg1 - arg2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((arg1 ^ arg2) & (arg1 ^ result)) < 0;
                }
                // Exits once R5 exceeds 57 (0x39). At R5 = 57 the subtraction is 0 and the loop
                // repeats; at R5 = 58 it ends. That makes 57 calls, with arguments 1..57.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R5 restarts at 0 as the id counter. R7 takes over SP+0x60 because R4 is reused for
            // the id.
            ctx.R5 = 0x00000000;
            ctx.R7 = ctx.R4;
            do {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 1, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0x00000000;
                // At the top of every pass, R9 is cleared and 0x1006 is stored in the word at
                // SP+0x7C. That word's address, R8, is a stack argument to CreateLevel1Pokemon.
                ctx.R9 = ctx.R0;
                ctx.R0 = 0x00001006;
                Memory.Write32(ctx.R13 + 0x0000007C, ctx.R0);
                // R5 is incremented before use, so the first id is 1. R4 is R5's low 16 bits,
                // sign-extended. Ids up to 300 stay positive, so R4 equals R5 throughout.
                ctx.R5 = ctx.R5 + 0x00000001;
                ctx.R4 = ctx.R5 << 16;
                ctx.R4 = (uint)((int)ctx.R4 >> 16);
                {
                    uint arg1 = ctx.R7;
                    uint arg2 = 0x00000000;
                    uint result = arg1 + arg2;
                    ctx.C = result < arg1;
                    ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                ctx.R1 = 0x00000000;
                {
                    uint val = 0x00000008;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R2 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A401;
                // Clears 8 bytes at SP+0x60 (R0 = buffer, R1 = 0, R2 = 8), then stores the
                // halfword 0x27 at its start.
                Funcs.memset(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A400)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R0 = 0x00000027;
                Memory.Write16(ctx.R7 + 0x00000000, (ushort)ctx.R0);
                ctx.R0 = ctx.R6;
                {
                    uint arg1 = ctx.R4;
                    uint arg2 = 0x00000000;
                    uint result = arg1 + arg2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < arg1;
                    ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A40D;
                // CopyMonsterNameToBuffer receives R0 = the name buffer SP+0x68 and R1 = the
                // current id.
                Funcs.CopyMonsterNameToBuffer(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A40C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint arg1 = ctx.R6;
                    uint arg2 = 0x00000000;
                    uint result = arg1 + arg2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < arg1;
                    ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A415;
                // CopyStringtoBuffer gets the same address, SP+0x68, as both R0 and R1. A byte
                // 0x40 is then written at the buffer's first position.
                Funcs.CopyStringtoBuffer(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A414)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 1, 0);
                ctx.R0 = 0x00000040;
                Memory.Write8(ctx.R6 + 0x00000000, (byte)ctx.R0);
                ctx.R0 = ctx.R8;
                // Sets the stack arguments [SP] = SP+0x7C and [SP+4] = SP+0x60. The register
                // arguments are R0 = SP+8, R1 = id, R2 = the name buffer and R3 = 0x43.
                Memory.Write32(ctx.R13 + 0x00000000, ctx.R0);
                Memory.Write32(ctx.R13 + 0x00000004, ctx.R7);
                ctx.R0 = ctx.R13 + 0x00000008;
                ctx.R1 = ctx.R4;
                {
                    uint arg1 = ctx.R6;
                    uint arg2 = 0x00000000;
                    uint result = arg1 + arg2;
                    ctx.C = result < arg1;
                    ctx.V = (int)((arg1 ^ result) & (arg2 ^ result)) < 0;
                    ctx.R2 = result;
                }
                {
                    uint val = 0x00000043;
                    ctx.N = (int)val < 0;
                    ctx.Z = val == 0;
                    ctx.R3 = val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A42B;
                Funcs.CreateLevel1Pokemon(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A42A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 0x00000008;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A431;
                // TryAddPokemonToRecruited receives SP+8, the same block that CreateLevel1Pokemon
                // was given.
                Funcs.TryAddPokemonToRecruited(ctx);
                if (Recomp.IsUnwinding &&
                    !Recomp.TryResumeAt(0x0803A430)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x0000012B;
                {
                    uint arg1 = ctx.R5;
                    uint arg2 = ctx.R0;
                    uint result = arg1 - arg2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = arg1 >= arg2;
                    ctx.V = (int)((arg1 ^ arg2) & (arg1 ^ result)) < 0;
                }
                // Signed greater-than against 299 (0x12B). The pass with R5 = 299 repeats, and the
                // pass with R5 = 300 runs and then exits, so ids 1..300 are each processed once.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            ctx.R0 = ctx.R9;
            // Stores R9 (0) in the word at SP+0x80. WriteSavetoPak then receives that word's
            // address in R0 and 1 in R1.
            Memory.Write32(ctx.R13 + 0x00000080, ctx.R0);
            ctx.R0 = ctx.R10;
            {
                uint val = 0x00000001;
                ctx.N = (int)val < 0;
                ctx.Z = val == 0;
                ctx.R1 = val;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A443;
            Funcs.WriteSavetoPak(ctx);
            if (Recomp.IsUnwinding &&
                !Recomp.TryResumeAt(0x0803A442)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the frame and pops the three saved high-register values into R3–R5, moving
            // them back to R8–R10. It then pops R4–R7 and finally the return address. The order
            // mirrors the two pushes at entry.
            ctx.R13 = ctx.R13 + 0x00000084;
            var temp_r13_15 = ctx.R13;
            ctx.R3 = Memory.Read32(temp_r13_15 + 0, 0x46A146A1);
            ctx.R4 = Memory.Read32(temp_r13_15 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(temp_r13_15 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_15, 3);
            ctx.R13 = temp_r13_15 + 0x0000000C;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var temp_r13_16 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r13_16 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(temp_r13_16 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_r13_16 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(temp_r13_16 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_16, 4);
            ctx.R13 = temp_r13_16 + 0x00000010;
            var temp_r13_17 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_r13_17 + 0, 0x00000000);
            ctx.R13 = temp_r13_17 + 0x00000004;
            uint jump_address_117;
            jump_address_117 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_address_117, (jump_address_117 & 0x00000001) != 0);
            // The popped address ends the method when it equals return_func. Addresses in
            // 0x0803A3BE–0x0803A45C raise JumpError. Anything else goes to IndirectJump.
            if ((jump_address_117 & ~(uint)0x00000001) != return_func) {
                if ((jump_address_117 & ~(uint)0x00000001) >= 0x0803A3BE && (jump_address_117 & ~(uint)0x00000001) < 0x0803A45C) { throw Recomp.JumpError("sub_803A3BC", 0x0803A450, jump_address_117); }
                Recomp.IndirectJump(ctx, jump_address_117);
            }
        }
        
    }
    
}
