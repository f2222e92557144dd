/*
 * Tears down the Wigglytuff shop friend-area menu if one exists. It checks the menu pointer held
 * in a global slot and does nothing but return when that pointer is zero. Otherwise it resets the
 * selected window entry from a constant table, hides the windows, frees the allocation and zeroes
 * the slot. The emulated registers R4 and R5 are saved on the emulated stack and restored on every
 * path. Cycle counts are charged as it goes.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        public static void CleanWigglytuffShopFriendAreaInfoMenu(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. At exit the popped return
            // value is compared with it to decide between a plain C# return and an indirect jump.
            uint savedLR = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint tmp1 = ctx.R13;
            // Pushes R4, R5 and LR into 12 bytes below SP. SequentialSaving refunds cycles for the
            // burst access, so the three writes are not charged as separate accesses.
            Write32(tmp1 - 12, ctx.R4);
            Write32(tmp1 - 12 + 4, ctx.R5);
            Write32(tmp1 - 12 + 8, ctx.R14);
            Cycles -= SequentialSaving(tmp1 - 12, 3);
            ctx.R13 = tmp1 - 12;
            // R4 keeps the global slot's address for the whole function, because it must survive
            // the calls below. R0 to R3 do not survive those calls.
            ctx.R4 = 0x0203B28C;
            ctx.R2 = Word(ctx.R4, 3491221527u);
            {
                // Compares the menu pointer with zero. Z set means no menu is allocated, so the
                // teardown is skipped and only the register restore and return run.
                uint tmp2 = ctx.R2;
                uint tmp3 = (0 + 0u);
                uint tmp4 = tmp2 - tmp3;
                ctx.N = ((int)tmp4 < 0);
                ctx.Z = tmp4 == 0;
                ctx.C = tmp2 >= tmp3;
                ctx.V = (((tmp2 ^ tmp3) & (tmp2 ^ tmp4)) >> 31) != 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + ROMFetch(5, 1, 3, 4, 2);
                // Loads the selected index from offset 116. The next three lines multiply it by
                // 24: for index 2, (2<<1)+2 = 6 and 6<<3 = 48.
                ctx.R0 = Word(ctx.R2 + 116, 403249161u);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                {
                    uint tmp5 = ctx.R1;
                    uint tmp6 = 0x7c;
                    // Adds 124, so the entry sits at base + 124 + 24*index. Index 2 gives base +
                    // 172.
                    uint tmp7 = tmp5 + tmp6;
                    ctx.N = ((int)tmp7 < 0);
                    ctx.Z = tmp7 == 0;
                    ctx.C = tmp7 < tmp5;
                    ctx.V = (((tmp5 ^ tmp7) & (tmp6 ^ tmp7)) >> 31) != 0;
                    ctx.R1 = tmp7;
                }
                // Copies 24 bytes from this constant table into the entry, as two 12-byte
                // load/store bursts. This resets the entry before the windows are shown again.
                ctx.R0 = 0x080DC4BC;
                uint tmp8 = ctx.R0;
                ctx.R2 = Read32(tmp8, 3358378028u);
                ctx.R3 = Read32(tmp8 + 4, 3358378028u);
                ctx.R5 = Read32(tmp8 + 8, 3358378028u);
                Cycles -= SequentialSaving(tmp8, 3);
                ctx.R0 = tmp8 + 12;
                uint tmp9 = ctx.R1;
                Write32(tmp9, ctx.R2);
                Write32(tmp9 + 4, ctx.R3);
                Write32(tmp9 + 8, ctx.R5);
                Cycles -= SequentialSaving(tmp9, 3);
                ctx.R1 = tmp9 + 12;
                uint tmp10 = ctx.R0;
                ctx.R2 = Read32(tmp10, 4158912483u);
                ctx.R3 = Read32(tmp10 + 4, 4158912483u);
                ctx.R5 = Read32(tmp10 + 8, 4158912483u);
                Cycles -= SequentialSaving(tmp10, 3);
                ctx.R0 = tmp10 + 12;
                uint tmp11 = ctx.R1;
                Write32(tmp11, ctx.R2);
                Write32(tmp11 + 4, ctx.R3);
                Write32(tmp11 + 8, ctx.R5);
                Cycles -= SequentialSaving(tmp11, 3);
                ctx.R1 = tmp11 + 12;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // LR is set to the return address with the Thumb bit. After the call, if an unwind
                // is in progress and cannot resume here, the function returns at once, leaving the
                // emulated stack as it is.
                ctx.R14 = 0x08021855;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021854)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // Reloads the menu pointer through R4, because the call may have clobbered R0. It
                // then calls ShowWindows with R0 = base+124, R1 = 1 and R2 = 1.
                ctx.R0 = Word(ctx.R4, 553722113u);
                {
                    uint tmp13 = ctx.R0;
                    uint tmp14 = 0x7c;
                    uint tmp15 = tmp13 + tmp14;
                    ctx.C = tmp15 < tmp13;
                    ctx.V = (((tmp13 ^ tmp15) & (tmp14 ^ tmp15)) >> 31) != 0;
                    ctx.R0 = tmp15;
                }
                ctx.R1 = (1 + 0u);
                {
                    uint tmp16 = (1 + 0u);
                    ctx.N = ((int)tmp16 < 0);
                    ctx.Z = tmp16 == 0;
                    ctx.R2 = tmp16;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08021861;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021860)) return;
                Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                // Passes the menu base itself to MemoryFree, so nothing at that address may be
                // used afterwards.
                ctx.R0 = Word(ctx.R4, 4257480131u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08021867;
                Funcs.MemoryFree(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08021866)) return;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    uint tmp24 = 0u;
                    ctx.N = ((int)tmp24 < 0);
                    ctx.Z = tmp24 == 0;
                    ctx.R0 = tmp24;
                }
                // Stores zero in the global slot. A repeat call then takes the early-out branch
                // and does not free the block twice.
                Write32(ctx.R4, ctx.R0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint tmp30 = ctx.R13;
            // Pops R4 and R5, then pops the saved LR into R0 for the return below.
            ctx.R4 = Read32(tmp30, 1191200512u);
            ctx.R5 = Read32(tmp30 + 4, 1191200512u);
            Cycles -= SequentialSaving(tmp30, 2);
            ctx.R13 = tmp30 + 8;
            uint tmp31 = ctx.R13;
            ctx.R0 = Read32(tmp31, 2995565196u);
            ctx.R13 = tmp31 + 4;
            {
                uint tmp44 = ctx.R0;
                Cycles += JumpCycles(tmp44, (tmp44 & 1) != 0);
                // A match with savedLR simply returns. A target within the fixed nearby range
                // raises JumpError naming this function. Any other target is dispatched through
                // IndirectJump.
                if ((tmp44 & ~1u) != savedLR) {
                    if ((tmp44 & ~1u) - 134354994 < 70) throw LibRecomp.Recomp.JumpError("CleanWigglytuffShopFriendAreaInfoMenu", 134355054, tmp44);
                    LibRecomp.Recomp.IndirectJump(ctx, tmp44);
                }
            }
        }
    }
}
