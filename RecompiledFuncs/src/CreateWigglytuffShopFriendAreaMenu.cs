/*
 * Allocates and initialises the Wigglytuff shop friend-area menu and publishes its pointer in a
 * global slot. Other routines read the menu through that slot, including
 * HandleWigglytuffShopFriendAreaMenuInput, sub_8021878 and CleanWigglytuffShopFriendAreaInfoMenu.
 * It takes three arguments in R0 to R2. The low bytes of R0 and R1 are stored at offsets 12 and
 * 13, and R2 becomes the selected index at offset 116. After saving windows state and computing
 * the selected entry, it fills that entry from a constant table, calls sub_8021820 to show and
 * populate the screen, and returns 1 in R0.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        public static void CreateWigglytuffShopFriendAreaMenu(RecompContext ctx) {
            // Caller's return address without the Thumb bit, used by the exit check below.
            uint savedLR = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(10, 3, 3, 0, 1);
            if (Cycles >= NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint tmp1 = ctx.R13;
            // Pushes R4, R5, R6 and LR. R8 is then pushed through R6, because Thumb push cannot
            // name high registers directly.
            Write32(tmp1 - 16, ctx.R4);
            Write32(tmp1 - 16 + 4, ctx.R5);
            Write32(tmp1 - 16 + 8, ctx.R6);
            Write32(tmp1 - 16 + 12, ctx.R14);
            Cycles -= SequentialSaving(tmp1 - 16, 4);
            ctx.R13 = tmp1 - 16;
            ctx.R6 = ctx.R8;
            uint tmp2 = ctx.R13;
            Write32(tmp2 - 4, ctx.R6);
            ctx.R13 = tmp2 - 4;
            // The R0 and R1 arguments are parked in callee-saved R4 and R5, and R2 in R8, because
            // the MemoryAlloc call would overwrite R0 to R2.
            ctx.R4 = ctx.R0;
            uint tmp3 = ctx.R1;
            uint tmp4 = 0;
            uint tmp5 = tmp3 + tmp4;
            ctx.V = (((tmp3 ^ tmp5) & (tmp4 ^ tmp5)) >> 31) != 0;
            ctx.R5 = tmp5;
            ctx.R8 = ctx.R2;
            // The shift pair keeps only the low byte of R4. R5 gets the same treatment below. For
            // R1 = 0x1FF, R5 ends as 0xFF.
            ctx.R4 = (ctx.R4 << 24);
            ctx.R4 = (uint)(int)ctx.R4 >> 24;
            ctx.R5 = (ctx.R5 << 24);
            {
                uint tmp6 = ctx.R5;
                ctx.C = ((tmp6 & 0x00800000) != 0);
                ctx.R5 = tmp6 >> 24;
            }
            ctx.R6 = 0x0203B28C;
            // MemoryAlloc is called with size 224 in R0 and 8 in R1. Offsets up to 124 + 24*index
            // + 24 must fit in these 224 bytes.
            ctx.R0 = (224 + 0u);
            {
                uint tmp7 = (0 + 8u);
                ctx.N = ((int)tmp7 < 0);
                ctx.Z = tmp7 == 0;
                ctx.R1 = tmp7;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08021793;
            Funcs.MemoryAlloc(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021792)) return;
            Cycles += 2 + ROMFetch(0, 1, 2, 4, 0);
            // The new pointer goes into the global slot before any other call, because later
            // callees find the menu through that slot.
            Write32(ctx.R6, ctx.R0);
            Write8(ctx.R0 + 12, (byte)(ctx.R4));
            ctx.R0 = Word(ctx.R6, 1748002864u);
            Write8(ctx.R0 + 13, (byte)(ctx.R5));
            // Reloads the base from the slot and passes it to ResetTouchScreenMenuInput.
            ctx.R0 = Word(ctx.R6, 4243520750u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080217A1;
            Funcs.ResetTouchScreenMenuInput(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080217A0)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080217A5;
            Funcs.sub_8021A60(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080217A4)) return;
            Cycles += 1 + ROMFetch(6, 2, 3, 0, 1);
            ctx.R0 = Word(ctx.R6, 1732339521u);
            // Stores the R2 argument as the index at offset 116. It then computes base + 124 +
            // 24*index: index 1 gives 24 + 124 = 148, stored at offset 120.
            ctx.R1 = ctx.R8;
            Write32(ctx.R0 + 116, ctx.R1);
            ctx.R1 = ctx.R1 << 1;
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 124;
            ctx.R1 = ctx.R0 + ctx.R1;
            Write32(ctx.R0 + 120, ctx.R1);
            {
                uint tmp13 = ctx.R0;
                uint tmp14 = 0x7c;
                uint tmp15 = tmp13 + tmp14;
                ctx.N = ((int)tmp15 < 0);
                ctx.Z = tmp15 == 0;
                ctx.C = tmp15 < tmp13;
                ctx.V = (((tmp13 ^ tmp15) & (tmp14 ^ tmp15)) >> 31) != 0;
                // R0 = base+124 is the argument to RestoreSavedWindows.
                ctx.R0 = tmp15;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080217BD;
            Funcs.RestoreSavedWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080217BC)) return;
            Cycles += 5 + ROMFetch(5, 1, 3, 5, 2);
            // Rereads the base and the index, because the call clobbered R0 to R3. It recomputes
            // the same 24*index offset for the entry.
            ctx.R1 = Word(ctx.R6, 5242960u);
            ctx.R2 = Word(ctx.R1 + 116, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            {
                uint tmp16 = ctx.R1;
                uint tmp17 = 0x7c;
                uint tmp18 = tmp16 + tmp17;
                ctx.N = ((int)tmp18 < 0);
                ctx.Z = tmp18 == 0;
                ctx.C = tmp18 < tmp16;
                ctx.V = (((tmp16 ^ tmp18) & (tmp17 ^ tmp18)) >> 31) != 0;
                ctx.R1 = tmp18;
            }
            // Copies 24 bytes from the constant table into the selected entry, in two 12-byte
            // bursts.
            ctx.R0 = 0x080DC4D8;
            uint tmp19 = ctx.R0;
            ctx.R2 = Read32(tmp19, 3357329436u);
            ctx.R3 = Read32(tmp19 + 4, 3357329436u);
            ctx.R4 = Read32(tmp19 + 8, 3357329436u);
            Cycles -= SequentialSaving(tmp19, 3);
            ctx.R0 = tmp19 + 12;
            uint tmp20 = ctx.R1;
            Write32(tmp20, ctx.R2);
            Write32(tmp20 + 4, ctx.R3);
            Write32(tmp20 + 8, ctx.R4);
            Cycles -= SequentialSaving(tmp20, 3);
            ctx.R1 = tmp20 + 12;
            uint tmp21 = ctx.R0;
            ctx.R2 = Read32(tmp21, 4026593280u);
            ctx.R3 = Read32(tmp21 + 4, 4026593280u);
            ctx.R4 = Read32(tmp21 + 8, 4026593280u);
            Cycles -= SequentialSaving(tmp21, 3);
            ctx.R0 = tmp21 + 12;
            uint tmp22 = ctx.R1;
            Write32(tmp22, ctx.R2);
            Write32(tmp22 + 4, ctx.R3);
            Write32(tmp22 + 8, ctx.R4);
            Cycles -= SequentialSaving(tmp22, 3);
            ctx.R1 = tmp22 + 12;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080217D9;
            // sub_8021820 runs after the entry is filled, since it shows the windows built from
            // it.
            Funcs.sub_8021820(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080217D8)) return;
            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            {
                // The return value 1 is set in R0 before the pops, which do not touch R0.
                uint tmp24 = (1 + 0u);
                ctx.N = ((int)tmp24 < 0);
                ctx.Z = tmp24 == 0;
                ctx.R0 = tmp24;
            }
            uint tmp25 = ctx.R13;
            // Pops the saved R8 first, because it was pushed last, then R4 to R6, then the return
            // address into R1.
            ctx.R3 = Read32(tmp25, 3161504880u);
            ctx.R13 = tmp25 + 4;
            ctx.R8 = ctx.R3;
            uint tmp26 = ctx.R13;
            ctx.R4 = Read32(tmp26, 1191724808u);
            ctx.R5 = Read32(tmp26 + 4, 1191724808u);
            ctx.R6 = Read32(tmp26 + 8, 1191724808u);
            Cycles -= SequentialSaving(tmp26, 3);
            ctx.R13 = tmp26 + 12;
            uint tmp27 = ctx.R13;
            ctx.R1 = Read32(tmp27, 2995565196u);
            ctx.R13 = tmp27 + 4;
            {
                uint tmp43 = ctx.R1;
                Cycles += JumpCycles(tmp43, (tmp43 & 1) != 0);
                if ((tmp43 & ~1u) != savedLR) {
                    // A target in the fixed nearby range raises JumpError. A mismatched target
                    // outside it goes through IndirectJump.
                    if ((tmp43 & ~1u) - 134354806 < 118) throw LibRecomp.Recomp.JumpError("CreateWigglytuffShopFriendAreaMenu", 134354914, tmp43);
                    LibRecomp.Recomp.IndirectJump(ctx, tmp43);
                }
            }
        }
    }
}
