/*
 * Sets up a shop menu and returns 1, or returns 0 without allocating anything when
 * CountKecleonShopItems reports no items. When there are items, it allocates a 160-byte block and
 * stores its pointer at the word 33796628 for later use. It records the argument at +52 and a
 * pointer to a 24-byte slot at 60 + argument*24 at +56. It then fills that slot from a constant
 * table and passes parts of the block to the window and menu routines. Each call can clobber
 * R0–R3, so the block pointer is read back from 33796628 after each one. The argument is kept in
 * R6 throughout.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8019E40(RecompContext ctx) {
            // Bit 0 is cleared from R14 so the epilogue can compare the popped target with the
            // caller's return address.
            uint __return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 into the 16 bytes below R13 (R4 at +0, R14 at +12). The
            // epilogue restores them from the same order.
            uint stackTemp_1 = ctx.R13;
            uint stackFrame_1 = (uint)(stackTemp_1 - 16);
            stackTemp_1 = (uint)(stackFrame_1 + 0);
            Memory.Write32(stackTemp_1, ctx.R4);
            stackTemp_1 = (uint)(stackFrame_1 + 4);
            Memory.Write32(stackTemp_1, ctx.R5);
            stackTemp_1 = (uint)(stackFrame_1 + 8);
            Memory.Write32(stackTemp_1, ctx.R6);
            stackTemp_1 = (uint)(stackFrame_1 + 12);
            Memory.Write32(stackTemp_1, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackFrame_1, 4);
            ctx.R13 = (uint)(ctx.R13 - 16);
            // The argument is copied into R6, which keeps its value across calls. It later becomes
            // the slot index, the value stored at +52 and the fourth argument to
            // CreateMenuOnWindow.
            uint tmp_0_offset = ctx.R0;
            uint tmp_1_offset = (uint)0;
            uint tmp_2_offset = (uint)(tmp_0_offset + tmp_1_offset);
            ctx.N = (int)tmp_2_offset < 0;
            ctx.Z = tmp_2_offset == 0;
            ctx.C = tmp_2_offset < tmp_0_offset;
            ctx.V = (int)(((tmp_0_offset ^ tmp_2_offset) & (tmp_1_offset ^ tmp_2_offset))) < 0;
            ctx.R6 = tmp_2_offset;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134323785;
            // CountKecleonShopItems is called only to test for an empty shop here. Its count is
            // fetched again later for CreateMenuOnWindow.
            Funcs.CountKecleonShopItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323784)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmp_3_left = ctx.R0;
            uint tmp_4_right = (uint)0;
            uint result_0 = (uint)(tmp_3_left - tmp_4_right);
            ctx.Z = result_0 == 0;
            ctx.C = tmp_3_left >= tmp_4_right;
            ctx.V = (int)(((tmp_3_left ^ tmp_4_right) & (tmp_3_left ^ result_0))) < 0;
            // A zero count skips all setup and returns 0 in R0. The block is not allocated and the
            // word at 33796628 is left unchanged.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint result_4 = (uint)0;
                ctx.N = (int)result_4 < 0;
                ctx.Z = result_4 == 0;
                ctx.R0 = result_4;
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R5 holds the address of the word that keeps the block pointer. Because R5 is
                // preserved across calls, every later step reloads the pointer from there.
                ctx.R5 = 33796628;
                // Requests a 160-byte block, passing 8 as the second argument. The new pointer
                // comes back in R0.
                ctx.R0 = (uint)160 & 0xFFFFFFFF;
                uint result_2 = (uint)8;
                ctx.N = (int)result_2 < 0;
                ctx.Z = result_2 == 0;
                ctx.R1 = result_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323799;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323798)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 1, 0);
                // The pointer is saved at 33796628 before anything else. The argument goes into
                // +52.
                Memory.Write32(ctx.R5, ctx.R0);
                Memory.Write32((uint)(ctx.R0 + 52), ctx.R6);
                // Computes the slot address as block + 60 + argument*24, using (arg*2 + arg) << 3,
                // and stores it at +56. An argument of 1 gives block+84. An argument of 3 gives
                // block+132, whose 24 bytes end at +155, just below the word at +156.
                ctx.R1 = (uint)(ctx.R6 << 1) & 0xFFFFFFFF;
                uint tmp_5_offset = ctx.R1;
                uint tmp_6_offset = ctx.R6;
                uint tmp_7_offset = (uint)(tmp_5_offset + tmp_6_offset);
                ctx.N = (int)tmp_7_offset < 0;
                ctx.Z = tmp_7_offset == 0;
                ctx.C = tmp_7_offset < tmp_5_offset;
                ctx.V = (int)(((tmp_5_offset ^ tmp_7_offset) & (tmp_6_offset ^ tmp_7_offset))) < 0;
                ctx.R1 = tmp_7_offset;
                ctx.R1 = (uint)(ctx.R1 << 3) & 0xFFFFFFFF;
                uint tmp_8_offset = ctx.R1;
                uint tmp_9_offset = (uint)60;
                uint tmp_10_offset = (uint)(tmp_8_offset + tmp_9_offset);
                ctx.C = tmp_10_offset < tmp_8_offset;
                ctx.V = (int)(((tmp_8_offset ^ tmp_10_offset) & (tmp_9_offset ^ tmp_10_offset))) < 0;
                ctx.R1 = tmp_10_offset;
                uint tmp_11_offset = ctx.R0;
                uint tmp_12_offset = ctx.R1;
                uint tmp_13_offset = (uint)(tmp_11_offset + tmp_12_offset);
                ctx.C = tmp_13_offset < tmp_11_offset;
                ctx.V = (int)(((tmp_11_offset ^ tmp_13_offset) & (tmp_12_offset ^ tmp_13_offset))) < 0;
                ctx.R1 = tmp_13_offset;
                Memory.Write32((uint)(ctx.R0 + 56), ctx.R1);
                // RestoreSavedWindows receives block+60, the start of the region that holds the
                // slots.
                uint tmp_14_offset = ctx.R0;
                uint tmp_15_offset = (uint)60;
                uint tmp_16_offset = (uint)(tmp_14_offset + tmp_15_offset);
                ctx.N = (int)tmp_16_offset < 0;
                ctx.Z = tmp_16_offset == 0;
                ctx.C = tmp_16_offset < tmp_14_offset;
                ctx.V = (int)(((tmp_14_offset ^ tmp_16_offset) & (tmp_15_offset ^ tmp_16_offset))) < 0;
                ctx.R0 = tmp_16_offset;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323821;
                Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323820)) {
                    return;
                }
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 7, 2);
                // The slot address is recomputed from the argument saved at +52 rather than from
                // R6. Both hold the same value, and the result matches the pointer stored at +56.
                ctx.R1 = Loads.Word(ctx.R5, 5242960);
                ctx.R2 = Loads.Word((uint)(ctx.R1 + 52), 411048064);
                ctx.R0 = (uint)(ctx.R2 << 1) & 0xFFFFFFFF;
                uint tmp_17_offset = ctx.R0;
                uint tmp_18_offset = ctx.R2;
                uint tmp_19_offset = (uint)(tmp_17_offset + tmp_18_offset);
                ctx.N = (int)tmp_19_offset < 0;
                ctx.Z = tmp_19_offset == 0;
                ctx.C = tmp_19_offset < tmp_17_offset;
                ctx.V = (int)(((tmp_17_offset ^ tmp_19_offset) & (tmp_18_offset ^ tmp_19_offset))) < 0;
                ctx.R0 = tmp_19_offset;
                ctx.R0 = (uint)(ctx.R0 << 3) & 0xFFFFFFFF;
                uint tmp_20_offset = ctx.R1;
                uint tmp_21_offset = ctx.R0;
                uint tmp_22_offset = (uint)(tmp_20_offset + tmp_21_offset);
                ctx.C = tmp_22_offset < tmp_20_offset;
                ctx.V = (int)(((tmp_20_offset ^ tmp_22_offset) & (tmp_21_offset ^ tmp_22_offset))) < 0;
                ctx.R1 = tmp_22_offset;
                uint tmp_23_offset = ctx.R1;
                uint tmp_24_offset = (uint)60;
                uint tmp_25_offset = (uint)(tmp_23_offset + tmp_24_offset);
                ctx.C = tmp_25_offset < tmp_23_offset;
                ctx.V = (int)(((tmp_23_offset ^ tmp_25_offset) & (tmp_24_offset ^ tmp_25_offset))) < 0;
                ctx.R1 = tmp_25_offset;
                // Copies 24 bytes, as two runs of three words, from the table at 135117004 into
                // the slot. After each run, R0 and R1 advance by 12, in the manner of a
                // load-multiple and store-multiple with writeback.
                ctx.R0 = 135117004;
                uint src_0 = ctx.R0;
                uint tmp_26_offset = ctx.R0;
                ctx.R2 = Memory.Read32((uint)tmp_26_offset, 3357329436);
                ctx.R3 = Memory.Read32((uint)(tmp_26_offset + 4), 3357329436);
                ctx.R4 = Memory.Read32((uint)(tmp_26_offset + 8), 3357329436);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src_0, 3);
                ctx.R0 = (uint)(src_0 + 12);
                uint dest_0 = ctx.R1;
                uint tmp_27_offset = ctx.R1;
                Memory.Write32((uint)tmp_27_offset, ctx.R2);
                Memory.Write32((uint)(tmp_27_offset + 4), ctx.R3);
                Memory.Write32((uint)(tmp_27_offset + 8), ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dest_0, 3);
                ctx.R1 = (uint)(dest_0 + 12);
                uint src_1 = ctx.R0;
                uint tmp_28_offset = ctx.R0;
                ctx.R2 = Memory.Read32((uint)tmp_28_offset, 1747478568);
                ctx.R3 = Memory.Read32((uint)(tmp_28_offset + 4), 1747478568);
                ctx.R4 = Memory.Read32((uint)(tmp_28_offset + 8), 1747478568);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(src_1, 3);
                ctx.R0 = (uint)(src_1 + 12);
                uint dest_1 = ctx.R1;
                uint tmp_29_offset = ctx.R1;
                Memory.Write32((uint)tmp_29_offset, ctx.R2);
                Memory.Write32((uint)(tmp_29_offset + 4), ctx.R3);
                Memory.Write32((uint)(tmp_29_offset + 8), ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(dest_1, 3);
                ctx.R1 = (uint)(dest_1 + 12);
                // Reads the slot pointer back from +56 and writes block+156 into the slot's word
                // at +20. The same block+156 is then passed in R0 to ResetUnusedInputStruct.
                ctx.R0 = Loads.Word(ctx.R5, 815542428);
                ctx.R1 = Loads.Word((uint)(ctx.R0 + 56), 1632133448);
                uint tmp_30_offset = ctx.R0;
                uint tmp_31_offset = (uint)156;
                uint tmp_32_offset = (uint)(tmp_30_offset + tmp_31_offset);
                ctx.N = (int)tmp_32_offset < 0;
                ctx.Z = tmp_32_offset == 0;
                ctx.C = tmp_32_offset < tmp_30_offset;
                ctx.V = (int)(((tmp_30_offset ^ tmp_32_offset) & (tmp_31_offset ^ tmp_32_offset))) < 0;
                ctx.R0 = tmp_32_offset;
                Memory.Write32((uint)(ctx.R1 + 20), ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323857;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323856)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // ShowWindows is called with block+60, 1 and 1.
                ctx.R0 = Loads.Word(ctx.R5, 553722113);
                uint tmp_33_offset = ctx.R0;
                uint tmp_34_offset = (uint)60;
                uint tmp_35_offset = (uint)(tmp_33_offset + tmp_34_offset);
                ctx.C = tmp_35_offset < tmp_33_offset;
                ctx.V = (int)(((tmp_33_offset ^ tmp_35_offset) & (tmp_34_offset ^ tmp_35_offset))) < 0;
                ctx.R0 = tmp_35_offset;
                ctx.R1 = (uint)1 & 0xFFFFFFFF;
                uint tmp_36_offset = (uint)1;
                uint result_1 = (uint)tmp_36_offset;
                ctx.N = (int)result_1 < 0;
                ctx.Z = result_1 == 0;
                ctx.R2 = result_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323869;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323868)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The block pointer is loaded into R4 before the call because R4 survives it. The
                // pointer is then needed as the first argument after the count comes back.
                ctx.R4 = Loads.Word(ctx.R5, 4240047289);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323875;
                Funcs.CountKecleonShopItems(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323874)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Calls CreateMenuOnWindow with the block pointer, the item count just returned,
                // 10, and the original argument.
                uint tmp_37_offset = ctx.R0;
                uint tmp_38_offset = (uint)0;
                uint tmp_39_offset = (uint)(tmp_37_offset + tmp_38_offset);
                ctx.N = (int)tmp_39_offset < 0;
                ctx.Z = tmp_39_offset == 0;
                ctx.C = tmp_39_offset < tmp_37_offset;
                ctx.V = (int)(((tmp_37_offset ^ tmp_39_offset) & (tmp_38_offset ^ tmp_39_offset))) < 0;
                ctx.R1 = tmp_39_offset;
                uint tmp_40_offset = ctx.R4;
                uint tmp_41_offset = (uint)0;
                uint tmp_42_offset = (uint)(tmp_40_offset + tmp_41_offset);
                ctx.N = (int)tmp_42_offset < 0;
                ctx.Z = tmp_42_offset == 0;
                ctx.C = tmp_42_offset < tmp_40_offset;
                ctx.V = (int)(((tmp_40_offset ^ tmp_42_offset) & (tmp_41_offset ^ tmp_42_offset))) < 0;
                ctx.R0 = tmp_42_offset;
                ctx.R2 = (uint)10 & 0xFFFFFFFF;
                uint tmp_43_offset = ctx.R6;
                uint tmp_44_offset = (uint)0;
                uint tmp_45_offset = (uint)(tmp_43_offset + tmp_44_offset);
                ctx.N = (int)tmp_45_offset < 0;
                ctx.Z = tmp_45_offset == 0;
                ctx.C = tmp_45_offset < tmp_43_offset;
                ctx.V = (int)(((tmp_43_offset ^ tmp_45_offset) & (tmp_44_offset ^ tmp_45_offset))) < 0;
                ctx.R3 = tmp_45_offset;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323887;
                Funcs.CreateMenuOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323886)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 3, 1);
                // Copies the halfword at 33796632 into the block's halfword at +24, then passes
                // the block pointer in R0 to MenuUpdatePagesData.
                ctx.R0 = Loads.Word(ctx.R5, 2282326025);
                ctx.R1 = 33796632;
                ctx.R1 = Loads.Halfword(ctx.R1, 4160354297);
                Memory.Write16((uint)(ctx.R0 + 24), (ushort)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323899;
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323898)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323903;
                // sub_801A064 and then sub_801A0D8 run with no new arguments loaded here. They see
                // whatever registers the previous call left.
                Funcs.sub_801A064(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323902)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134323907;
                Funcs.sub_801A0D8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134323906)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Returns 1 in R0 to signal that the menu was set up, in contrast to the 0 from
                // the empty path.
                uint result_3 = (uint)1;
                ctx.N = (int)result_3 < 0;
                ctx.Z = result_3 == 0;
                ctx.R0 = result_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4, R5 and R6 from the frame and releases 12 bytes. The saved R14 is popped
            // into R1 so that R0 still holds the return value.
            uint stackFrame_2 = ctx.R13;
            uint stackTemp_2 = stackFrame_2;
            ctx.R4 = Memory.Read32(stackTemp_2, 1191724808);
            stackTemp_2 = (uint)(stackFrame_2 + 4);
            ctx.R5 = Memory.Read32(stackTemp_2, 1191724808);
            stackTemp_2 = (uint)(stackFrame_2 + 8);
            ctx.R6 = Memory.Read32(stackTemp_2, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackFrame_2, 3);
            ctx.R13 = (uint)(ctx.R13 + 12);
            uint stackFrame_3 = ctx.R13;
            uint stackTemp_3 = stackFrame_3;
            ctx.R1 = Memory.Read32(stackTemp_3, 3036722432);
            ctx.R13 = (uint)(stackFrame_3 + 4);
            // A target equal to __return_address simply returns. A target inside the 154 bytes
            // from 134323778 throws JumpError. Any other target goes through IndirectJump.
            uint targetAddress_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress_1, (targetAddress_1 & 1) != 0);
            if ((targetAddress_1 & 0xFFFFFFFE) != __return_address) {
                if ((targetAddress_1 & 0xFFFFFFFE) - 134323778 < 154)
                    throw Recomp.JumpError("sub_8019E40", 134323930, targetAddress_1);
                Recomp.IndirectJump(ctx, targetAddress_1);
            }
        }
    }
}
