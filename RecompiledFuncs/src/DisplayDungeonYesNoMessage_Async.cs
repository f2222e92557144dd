/*
 * Runs a dungeon yes/no prompt as register-level code over the ARM registers held in ctx. It saves
 * R4–R7 and the return address, reserves a 20-byte local block, runs setup calls, and fills the
 * block with portrait data when a chain of checks passes. R2 then picks the default-yes or
 * default-no dialogue box. A loop draws the string and runs frame actions until sub_80144A4
 * returns 0. Afterwards the method closes the sprite data, reloads the map palette, and returns 1
 * or 0 in R0. Every call sets R14 to a resume address and checks Recomp unwinding, and cycle costs
 * feed Scheduler.
 */
using LibRecomp;
using System.Diagnostics.CodeAnalysis;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 as a record pointer kept in R4, R1 as the message argument kept in R6, and R2
        /// as the default-choice selector kept in R7.
        /// </summary>
        public static void DisplayDungeonYesNoMessage_Async(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the final jump compares
            // against it to decide between a plain return and an indirect jump.
            uint LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // Pending scheduler events run before the body whenever the accumulated cycles have
            // reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint tmp = ctx.R13;
            // Pushes R4–R7 and R14 as five words, lowest address first, into the 20 bytes below
            // the incoming stack pointer.
            uint tmp0 = ctx.R13 - 20u;
            Memory.Write32(tmp0, ctx.R4);
            Memory.Write32(tmp0 + 4u, ctx.R5);
            Memory.Write32(tmp0 + 8u, ctx.R6);
            Memory.Write32(tmp0 + 12u, ctx.R7);
            Memory.Write32(tmp0 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp0, 5);
            ctx.R13 = tmp - 20u;
            // A second 20-byte drop reserves the local block, so R13 ends 40 bytes below its entry
            // value.
            ctx.R13 = ctx.R13 - 20u;
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            uint tmp1 = ctx.R2;
            uint tmp2 = 0u;
            // Adding 0 only copies R2 into R7 while setting C and V the way an add-immediate
            // would.
            uint tmp3 = tmp1 + tmp2;
            ctx.C = tmp3 < tmp1;
            ctx.V = (int)((tmp1 ^ tmp3) & (tmp2 ^ tmp3)) < 0;
            ctx.R7 = tmp3;
            uint tmp4 = 10u;
            ctx.N = (int)tmp4 < 0;
            ctx.Z = tmp4 == 0u;
            ctx.R0 = tmp4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each R14 value is the resume address of the following TryResumeAt with the low bit
            // set, e.g. 134556573 is 0x8052B9D for resume point 0x8052B9C.
            ctx.R14 = 134556573u;
            sub_8052740(ctx);
            // When an unwind is in progress and TryResumeAt does not accept this address, the
            // method returns at once and skips every later step, including the register restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052B9Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 2u;
            uint tmp5 = 0u;
            ctx.N = (int)tmp5 < 0;
            ctx.Z = tmp5 == 0u;
            ctx.R1 = tmp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134556581u;
            sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052BA4u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmp6 = 0u;
            ctx.N = (int)tmp6 < 0;
            ctx.Z = tmp6 == 0u;
            ctx.R0 = tmp6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134556587u;
            sub_8052210(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052BAAu)) {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 4, 1);
            ctx.R5 = 0u;
            // Zeroes the first two local words, so [sp] stays 0 unless portrait data is found, and
            // that 0 later skips CloseFile.
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4u, ctx.R5);
            ctx.R0 = 33797144u;
            // R1 becomes the word stored at address 33797144 and serves as a base pointer for the
            // two flag bytes read below.
            ctx.R1 = Loads.Word(ctx.R0, 411572360u);
            ctx.R2 = 98826u;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 3508654369u);
            uint tmp7 = ctx.R0;
            ctx.Z = tmp7 == 0u;
            // The portrait path is taken only when the byte at base+98826 is zero; any nonzero
            // value jumps straight to choosing the box with R5 still 0.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R2 becomes 98832, so the second flag byte is at base+98832 and must also be
                // zero.
                ctx.R2 = ctx.R2 + 6u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3508326684u);
                uint tmp8 = ctx.R0;
                ctx.Z = tmp8 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint tmp9 = ctx.R4;
                    uint tmp10 = 0u;
                    uint tmp11 = tmp9 - tmp10;
                    ctx.Z = tmp11 == 0u;
                    ctx.C = tmp9 >= tmp10;
                    ctx.V = (int)((tmp9 ^ tmp10) & (tmp9 ^ tmp11)) < 0;
                    // A null record pointer in R4 skips the portrait entirely.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                        uint tmp12 = 0u;
                        ctx.N = (int)tmp12 < 0;
                        ctx.Z = tmp12 == 0u;
                        ctx.R1 = tmp12;
                        // Passes the signed halfword at record offset 0 and the byte at offset 2
                        // as the two arguments.
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4030459963u);
                        ctx.R1 = Memory.Read8(ctx.R4 + 2u, 4179491101u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134556631u;
                        IsPokemonDialogueSpriteAvail(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052BD6u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte of the result, so any
                        // nonzero low byte counts as available, e.g. 0x100 tests as zero.
                        ctx.R0 = ctx.R0 << 24;
                        uint tmp13 = ctx.R0;
                        uint tmp14 = 0u;
                        uint tmp15 = tmp13 - tmp14;
                        ctx.Z = tmp15 == 0u;
                        ctx.C = tmp13 >= tmp14;
                        ctx.V = (int)((tmp13 ^ tmp14) & (tmp13 ^ tmp15)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            uint tmp16 = 0u;
                            ctx.N = (int)tmp16 < 0;
                            ctx.Z = tmp16 == 0u;
                            ctx.R2 = tmp16;
                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4176935158u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134556645u;
                            // Looks up sprite data for the same halfword identifier that passed
                            // the availability check.
                            GetDialogueSpriteDataPtr(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052BE4u)) {
                                return;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 4, 5, 0);
                            // The local block is laid out as: pointer at +0, the word at pointer+4
                            // at +4, halfwords 2 and 9 at +8 and +10, the record's offset-2 byte
                            // at +12, and zero bytes at +13 and +14.
                            Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R0 = Loads.Word(ctx.R0 + 4u, 1181304425u);
                            Memory.Write32(ctx.R13 + 4u, ctx.R0);
                            ctx.R1 = ctx.R13;
                            ctx.R2 = 0u;
                            ctx.R0 = 2u;
                            Memory.Write16(ctx.R1 + 8u, (ushort)ctx.R0);
                            ctx.R0 = 9u;
                            Memory.Write16(ctx.R1 + 10u, (ushort)ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R4 + 2u, 1181238888u);
                            Memory.Write8(ctx.R1 + 12u, (byte)ctx.R0);
                            ctx.R0 = ctx.R13;
                            Memory.Write8(ctx.R0 + 13u, (byte)ctx.R2);
                            Memory.Write8(ctx.R0 + 14u, (byte)ctx.R2);
                            // R5 now points at the filled block; otherwise it stays 0 and the box
                            // is created without portrait data.
                            ctx.R5 = ctx.R13;
                        }
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Subtracting 1 sets Z only when R7 equals 1, so R2 == 1 selects DefaultYes, while 0,
            // 2 or any other value selects DefaultNo.
            uint tmp17 = ctx.R7 - 1u;
            ctx.Z = tmp17 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 192 shifted left by 2 gives 768, passed as the third argument alongside the
                // message in R0 and the portrait block or 0 in R1.
                ctx.R2 = 192u;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R6;
                uint tmp21 = ctx.R5;
                uint tmp22 = 0u;
                uint tmp23 = tmp21 + tmp22;
                ctx.N = (int)tmp23 < 0;
                ctx.Z = tmp23 == 0u;
                ctx.C = tmp23 < tmp21;
                ctx.V = (int)((tmp21 ^ tmp23) & (tmp22 ^ tmp23)) < 0;
                ctx.R1 = tmp23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134556713u;
                CreateYesNoDialogueBoxAndPortrait_DefaultNo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C28u)) {
                    return;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R2 = 192u;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R6;
                uint tmp18 = ctx.R5;
                uint tmp19 = 0u;
                uint tmp20 = tmp18 + tmp19;
                ctx.N = (int)tmp20 < 0;
                ctx.Z = tmp20 == 0u;
                ctx.C = tmp20 < tmp18;
                ctx.V = (int)((tmp18 ^ tmp20) & (tmp19 ^ tmp20)) < 0;
                ctx.R1 = tmp20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134556691u;
                CreateYesNoDialogueBoxAndPortrait_DefaultYes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C12u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 points at the word at sp+16, which sub_80144A4 receives on every iteration and
            // which is read after the loop as the answer.
            ctx.R4 = ctx.R13 + 16u;
            // Each pass draws the dialogue string, runs frame actions with argument 9, then calls
            // sub_80144A4; events are serviced at the top of each pass so a long wait keeps the
            // scheduler running.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134556719u;
                DrawDialogueBoxString_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C2Eu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp24 = 9u;
                ctx.N = (int)tmp24 < 0;
                ctx.Z = tmp24 == 0u;
                ctx.R0 = tmp24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134556725u;
                DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C34u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint tmp25 = ctx.R4;
                uint tmp26 = 0u;
                uint tmp27 = tmp25 + tmp26;
                ctx.N = (int)tmp27 < 0;
                ctx.Z = tmp27 == 0u;
                ctx.C = tmp27 < tmp25;
                ctx.V = (int)((tmp25 ^ tmp27) & (tmp26 ^ tmp27)) < 0;
                ctx.R0 = tmp27;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134556731u;
                sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C3Au)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp28 = ctx.R0;
                uint tmp29 = 0u;
                uint tmp30 = tmp28 - tmp29;
                ctx.N = (int)tmp30 < 0;
                ctx.Z = tmp30 == 0u;
                ctx.C = tmp28 >= tmp29;
                ctx.V = (int)((tmp28 ^ tmp29) & (tmp28 ^ tmp30)) < 0;
                // The loop exits only when sub_80144A4 returns 0 in R0; any nonzero value starts
                // another frame.
                if (ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A nonzero word at [sp] means the portrait path stored a sprite data pointer, which
            // is handed to CloseFile in R0.
            ctx.R0 = Loads.Word(ctx.R13, 3489779713u);
            uint tmp31 = ctx.R0;
            uint tmp32 = 0u;
            uint tmp33 = tmp31 - tmp32;
            ctx.N = (int)tmp33 < 0;
            ctx.Z = tmp33 == 0u;
            ctx.C = tmp31 >= tmp32;
            ctx.V = (int)((tmp31 ^ tmp32) & (tmp31 ^ tmp33)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134556745u;
                CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C48u)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134556749u;
            // The palette reload and the sub_803EAF0 call with (0, 0) run on every exit path,
            // matching the earlier call with (2, 0) during setup.
            LoadDungeonMapPalette(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C4Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            uint tmp34 = 0u;
            ctx.N = (int)tmp34 < 0;
            ctx.Z = tmp34 == 0u;
            ctx.R1 = tmp34;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134556757u;
            sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052C54u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the answer word written at sp+16 during the loop.
            ctx.R0 = Loads.Word(ctx.R13 + 16u, 3489779713u);
            uint tmp35 = ctx.R0;
            uint tmp36 = 1u;
            uint tmp37 = tmp35 - tmp36;
            ctx.Z = tmp37 == 0u;
            ctx.C = tmp35 >= tmp36;
            ctx.V = (int)((tmp35 ^ tmp36) & (tmp35 ^ tmp37)) < 0;
            // Only a value of exactly 1 returns 1; e.g. 0 or 2 both return 0 in R0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint tmp39 = 1u;
                ctx.N = (int)tmp39 < 0;
                ctx.Z = tmp39 == 0u;
                ctx.R0 = tmp39;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint tmp38 = 0u;
                ctx.N = (int)tmp38 < 0;
                ctx.Z = tmp38 == 0u;
                ctx.R0 = tmp38;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Dropping the 20-byte local block first puts R13 back on the saved R4–R7, which are
            // reloaded in push order.
            ctx.R13 = ctx.R13 + 20u;
            uint tmp40 = ctx.R13;
            uint tmp41 = tmp40;
            ctx.R4 = Memory.Read32(tmp41, 1191724808u);
            ctx.R5 = Memory.Read32(tmp41 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(tmp41 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(tmp41 + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp41, 4);
            ctx.R13 = tmp40 + 16u;
            uint tmp42 = ctx.R13;
            uint tmp43 = tmp42;
            // The saved R14 is popped into R1 rather than the program counter, so the return
            // target can be checked before jumping.
            ctx.R1 = Memory.Read32(tmp43, 3052451312u);
            ctx.R13 = tmp42 + 4u;
            uint tmp44 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp44, (tmp44 & 1u) != 0u);
            // If the popped address matches the entry return address, the method simply returns to
            // its C# caller; otherwise control goes elsewhere.
            if ((tmp44 & ~1u) != LR) {
                // Targets from 0x8052B8E up to 218 bytes beyond it lie inside this method's own
                // range, which cannot be entered by an indirect jump, so they raise an error.
                if ((tmp44 & ~1u) - 0x8052B8Eu < 218u) {
                    throw Recomp.JumpError("DisplayDungeonYesNoMessage_Async", 0x8052C66u, tmp44);
                }
                // Any other mismatched target is dispatched through Recomp.IndirectJump with ctx
                // in its current state.
                Recomp.IndirectJump(ctx, tmp44);
            }
        }
        
    }
}
