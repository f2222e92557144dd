/*
 * Decides whether the object whose address arrives in R0 may step in the direction given in R1,
 * and returns 1 or 0 in R0. All work goes through the emulated CPU registers and flags in
 * RecompContext, with Cycles charged along the way. First it probes a neighbouring tile: the tile
 * is found by adding a per-direction delta from a ROM table to the object's stored halfword pair.
 * That tile is rejected if a flag bit is set, or if a nonzero word at its offset 16 has a
 * GetEntityType other than 1. An index in R5 then picks one byte of the object's current tile,
 * which is masked with a per-direction byte. R5 starts from GetCrossableTerrain and may be
 * replaced by 2 or 3 through the IQ-skill checks, the held-item check and the byte-at-offset-228
 * check, which are all skipped when IsCurrentFixedRoomBossFight is true.
 */
using System;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// R4 holds the object for the whole routine and R6 holds the direction. R14 must hold
            /// the return address, because the final pop is checked against it.
            /// </summary>
            public static void sub_8070F80(RecompContext ctx)
            {
                uint cfl = 0;
                // The return address with its low mode bit cleared is kept so the epilogue can
                // tell a plain return from a redirected one.
                uint addr_1 = ctx.R14 & ~1u;
                // Charges the entry cycles, then lets scheduled events run first if the cycle
                // count has reached NextEvent.
                Cycles += 2 + ROMFetch(1, 1, 4, 0, 2);
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Pushes R4, R5, R6 and R14 at rising addresses in a 16-byte frame below SP.
                // SequentialSaving refunds cycles for the four back-to-back stores.
                uint sp = ctx.R13;
                uint esp = sp - 16;
                Write32(esp, ctx.R4);
                Write32(esp + 4, ctx.R5);
                Write32(esp + 8, ctx.R6);
                Write32(esp + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(esp, 4);
                // SP is lowered only after the stores, so the frame spans sp-16 up to sp-1.
                ctx.R13 = sp - 16;
                ctx.R4 = ctx.R0;
                // The add of zero only sets flags. C ends up cleared, because adding zero can
                // never carry.
                ctx.R6 = ctx.R1 + 0;
                cfl = (ctx.R6 < ctx.R1) ? 1u : 0u;
                ctx.C = cfl != 0;
                ctx.V = ((((ctx.R1 ^ ctx.R6) & (0 ^ ctx.R6)) >> 31) & 1) != 0;
                // Reads the pointer word at R4+112. The signed halfword at that pointer's offset 2
                // becomes GetCrossableTerrain's argument, and the same pointer is read again later
                // at offset 228.
                ctx.R0 = Loads.Word(ctx.R4 + 112, 1581276736u);
                uint tmp_880105 = 2;
                ctx.N = (int)tmp_880105 < 0;
                ctx.Z = tmp_880105 == 0;
                ctx.R1 = tmp_880105;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4190960076u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set, so the callee comes back here. If an
                // unwind is in progress and cannot resume at this address, the routine exits at
                // once.
                ctx.R14 = 134680464 + 1;
                Funcs.GetCrossableTerrain(ctx);
                if (IsUnwinding && !TryResumeAt(134680464)) return;
                Cycles += 5 + ROMFetch(9, 1, 4, 1, 4);
                // Shifting left and then right by 24 keeps only the low byte, zero-extended: a
                // result of 0x1FF leaves R5 = 0xFF.
                ctx.R0 = ctx.R0 << 24;
                ctx.R5 = ctx.R0 >> 24;
                ctx.R2 = 4;
                // Builds the probed position. The signed halfwords at R4+4 and R4+6 each get a
                // signed delta from the 4-byte entry at 135218248 + R6*4, using offset 0 for the
                // first and offset 2 for the second. With R6 = 2, the entry sits 8 bytes past the
                // table base.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 11665586u);
                ctx.R1 = 135218248;
                ctx.R2 = ctx.R6 << 2;
                ctx.R2 = ctx.R2 + ctx.R1;
                ctx.R3 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R3 = 6;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1590845138u);
                ctx.R3 = 2;
                // The second sum sets N, Z, C and V as a flag-setting add would. GetTile then
                // receives the two sums in R0 and R1.
                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4158191576u);
                {
                    uint tmp_880107_a = ctx.R1;
                    uint tmp_880107_b = ctx.R2;
                    uint tmp_880107_res = tmp_880107_a + tmp_880107_b;
                    ctx.N = (int)tmp_880107_res < 0;
                    ctx.Z = tmp_880107_res == 0;
                    ctx.C = tmp_880107_res < tmp_880107_a;
                    ctx.V = ((((tmp_880107_a ^ tmp_880107_res) & (tmp_880107_b ^ tmp_880107_res)) >> 31) & 1) != 0;
                    ctx.R1 = tmp_880107_res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680498 + 1;
                Funcs.GetTile(ctx);
                if (IsUnwinding && !TryResumeAt(134680498)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // GetTile's returned address stays in R2 for the flag and word tests that follow.
                ctx.R2 = ctx.R0;
                // If bit 4 (value 16) of the probed tile's first halfword is set, the result is 0
                // and no other check runs.
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504u);
                ctx.R0 = 16;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint tmp_880110_a = ctx.R0;
                    uint tmp_880110_b = 0;
                    uint tmp_880110_res = tmp_880110_a - tmp_880110_b;
                    ctx.Z = tmp_880110_res == 0;
                    ctx.C = tmp_880110_a >= tmp_880110_b;
                    ctx.V = ((((tmp_880110_a ^ tmp_880110_b) & (tmp_880110_a ^ tmp_880110_res)) >> 31) & 1) != 0;
                }
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880113;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // A zero word at tile+16 skips the entity check. A nonzero word is passed to
                // GetEntityType in R0.
                ctx.R0 = Loads.Word(ctx.R2 + 16, 3489910787u);
                {
                    uint tmp_880112_a = ctx.R0;
                    uint tmp_880112_b = 0;
                    uint tmp_880112_res = tmp_880112_a - tmp_880112_b;
                    ctx.N = (int)tmp_880112_res < 0;
                    ctx.Z = tmp_880112_res == 0;
                    ctx.C = tmp_880112_a >= tmp_880112_b;
                    ctx.V = ((((tmp_880112_a ^ tmp_880112_b) & (tmp_880112_a ^ tmp_880112_res)) >> 31) & 1) != 0;
                }
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880117;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680520 + 1;
                Funcs.GetEntityType(ctx);
                if (IsUnwinding && !TryResumeAt(134680520)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint tmp_880115_a = ctx.R0;
                    uint tmp_880115_b = 1;
                    uint tmp_880115_res = tmp_880115_a - tmp_880115_b;
                    ctx.N = (int)tmp_880115_res < 0;
                    ctx.Z = tmp_880115_res == 0;
                    ctx.C = tmp_880115_a >= tmp_880115_b;
                    ctx.V = ((((tmp_880115_a ^ tmp_880115_b) & (tmp_880115_a ^ tmp_880115_res)) >> 31) & 1) != 0;
                }
                // Only a GetEntityType result of exactly 1 lets the probed tile pass. Any other
                // value returns 0.
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880113;
                }
l_880117:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680528 + 1;
                // If IsCurrentFixedRoomBossFight returns nonzero in its low byte, R5 keeps the
                // GetCrossableTerrain byte and every override below is skipped.
                Funcs.IsCurrentFixedRoomBossFight(ctx);
                if (IsUnwinding && !TryResumeAt(134680528)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Each call's boolean-style result is judged only by its low byte, through the
                // shift by 24.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint tmp_880120_a = ctx.R0;
                    uint tmp_880120_b = 0;
                    uint tmp_880120_res = tmp_880120_a - tmp_880120_b;
                    ctx.Z = tmp_880120_res == 0;
                    ctx.C = tmp_880120_a >= tmp_880120_b;
                    ctx.V = ((((tmp_880120_a ^ tmp_880120_b) & (tmp_880120_a ^ tmp_880120_res)) >> 31) & 1) != 0;
                }
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880129;
                }
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                // Reads the byte at offset 228 of the pointer at R4+112. A value of exactly 3
                // forces R5 to 3.
                ctx.R0 = Loads.Word(ctx.R4 + 112, 2013296640u);
                ctx.R0 = ctx.R0 + 228;
                ctx.R0 = Read8(ctx.R0, 3490107398u);
                {
                    uint tmp_880121_a = ctx.R0;
                    uint tmp_880121_b = 3;
                    uint tmp_880121_res = tmp_880121_a - tmp_880121_b;
                    ctx.Z = tmp_880121_res == 0;
                    ctx.C = tmp_880121_a >= tmp_880121_b;
                    ctx.V = ((((tmp_880121_a ^ tmp_880121_b) & (tmp_880121_a ^ tmp_880121_res)) >> 31) & 1) != 0;
                }
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880122;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // R0 becomes R4 again through an add of zero, so HasHeldItem receives the
                    // object in R0 and the constant 9 in R1.
                    uint tmp_880123_a = ctx.R4;
                    uint tmp_880123_b = 0;
                    uint tmp_880123_res = tmp_880123_a + tmp_880123_b;
                    ctx.C = tmp_880123_res < tmp_880123_a;
                    ctx.V = ((((tmp_880123_a ^ tmp_880123_res) & (tmp_880123_b ^ tmp_880123_res)) >> 31) & 1) != 0;
                    ctx.R0 = tmp_880123_res;
                }
                uint tmp_880124 = 9;
                ctx.N = (int)tmp_880124 < 0;
                ctx.Z = tmp_880124 == 0;
                ctx.R1 = tmp_880124;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680552 + 1;
                Funcs.HasHeldItem(ctx);
                if (IsUnwinding && !TryResumeAt(134680552)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint tmp_880126_a = ctx.R0;
                    uint tmp_880126_b = 0;
                    uint tmp_880126_res = tmp_880126_a - tmp_880126_b;
                    ctx.Z = tmp_880126_res == 0;
                    ctx.C = tmp_880126_a >= tmp_880126_b;
                    ctx.V = ((((tmp_880126_a ^ tmp_880126_b) & (tmp_880126_a ^ tmp_880126_res)) >> 31) & 1) != 0;
                }
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880127;
                }
// Shared target for the byte-equals-3 case and the held-item case. Both set R5 to 3.
l_880122:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = 3;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_880129;
l_880127:
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    uint tmp_880130_a = ctx.R4;
                    uint tmp_880130_b = 0;
                    uint tmp_880130_res = tmp_880130_a + tmp_880130_b;
                    ctx.C = tmp_880130_res < tmp_880130_a;
                    ctx.V = ((((tmp_880130_a ^ tmp_880130_res) & (tmp_880130_b ^ tmp_880130_res)) >> 31) & 1) != 0;
                    ctx.R0 = tmp_880130_res;
                }
                uint tmp_880131 = 12;
                ctx.N = (int)tmp_880131 < 0;
                ctx.Z = tmp_880131 == 0;
                ctx.R1 = tmp_880131;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680576 + 1;
                // A nonzero IqSkillIsEnabled result for 12 sends R5 to 2. Otherwise the same call
                // is tried with 13, and a zero there leaves R5 unchanged.
                Funcs.IqSkillIsEnabled(ctx);
                if (IsUnwinding && !TryResumeAt(134680576)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint tmp_880133_a = ctx.R0;
                    uint tmp_880133_b = 0;
                    uint tmp_880133_res = tmp_880133_a - tmp_880133_b;
                    ctx.Z = tmp_880133_res == 0;
                    ctx.C = tmp_880133_a >= tmp_880133_b;
                    ctx.V = ((((tmp_880133_a ^ tmp_880133_b) & (tmp_880133_a ^ tmp_880133_res)) >> 31) & 1) != 0;
                }
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880140;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    uint tmp_880135_a = ctx.R4;
                    uint tmp_880135_b = 0;
                    uint tmp_880135_res = tmp_880135_a + tmp_880135_b;
                    ctx.C = tmp_880135_res < tmp_880135_a;
                    ctx.V = ((((tmp_880135_a ^ tmp_880135_res) & (tmp_880135_b ^ tmp_880135_res)) >> 31) & 1) != 0;
                    ctx.R0 = tmp_880135_res;
                }
                uint tmp_880136 = 13;
                ctx.N = (int)tmp_880136 < 0;
                ctx.Z = tmp_880136 == 0;
                ctx.R1 = tmp_880136;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680590 + 1;
                Funcs.IqSkillIsEnabled(ctx);
                if (IsUnwinding && !TryResumeAt(134680590)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint tmp_880138_a = ctx.R0;
                    uint tmp_880138_b = 0;
                    uint tmp_880138_res = tmp_880138_a - tmp_880138_b;
                    ctx.Z = tmp_880138_res == 0;
                    ctx.C = tmp_880138_a >= tmp_880138_b;
                    ctx.V = ((((tmp_880138_a ^ tmp_880138_b) & (tmp_880138_a ^ tmp_880138_res)) >> 31) & 1) != 0;
                }
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880129;
                }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R6;
                // When the check for 13 passes, R5 depends on the direction's low bit: an even R6
                // keeps 3 and an odd R6 gives 2. For R6 = 5, 5 & 1 = 1, so control falls through
                // to the next label and R5 becomes 2.
                ctx.R5 = 3;
                {
                    uint tmp_880139_a = ctx.R0;
                    uint tmp_880139_b = 0;
                    uint tmp_880139_res = tmp_880139_a - tmp_880139_b;
                    ctx.Z = tmp_880139_res == 0;
                    ctx.C = tmp_880139_a >= tmp_880139_b;
                    ctx.V = ((((tmp_880139_a ^ tmp_880139_b) & (tmp_880139_a ^ tmp_880139_res)) >> 31) & 1) != 0;
                }
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880129;
                }
l_880140:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Shared by the check-for-12 case and the odd-direction case of the check for 13.
                ctx.R5 = 2;
l_880129:
                Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
                ctx.R1 = 4;
                // The second GetTile uses the unshifted halfwords at R4+4 and R4+6. This tile
                // therefore differs from the probed one whenever the direction's delta is nonzero.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825u);
                uint tmp_880143 = 6;
                ctx.N = (int)tmp_880143 < 0;
                ctx.Z = tmp_880143 == 0;
                ctx.R2 = tmp_880143;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4203805328u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134680620 + 1;
                Funcs.GetTile(ctx);
                if (IsUnwinding && !TryResumeAt(134680620)) return;
                Cycles += 3 + ROMFetch(9, 1, 2, 1, 2);
                ctx.R2 = ctx.R0;
                ctx.R1 = ctx.R2;
                // Selects the byte at tile+10+R5, so R5 acts as a small index. With R5 = 2, the
                // byte read is at tile+12.
                ctx.R1 = ctx.R1 + 10;
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R2 = 135294917;
                ctx.R0 = 7;
                // The mask byte comes from 135294917 + (R6 & 7), so only the low three bits of the
                // direction matter. R6 = 9 reads the same byte as R6 = 1.
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = Read8(ctx.R1, 1074282504u);
                ctx.R0 = Read8(ctx.R0, 671098880u);
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint tmp_880146_a = ctx.R0;
                    uint tmp_880146_b = 0;
                    uint tmp_880146_res = tmp_880146_a - tmp_880146_b;
                    ctx.Z = tmp_880146_res == 0;
                    ctx.C = tmp_880146_a >= tmp_880146_b;
                    ctx.V = ((((tmp_880146_a ^ tmp_880146_b) & (tmp_880146_a ^ tmp_880146_res)) >> 31) & 1) != 0;
                }
                // Returns 1 if the two bytes share any set bit, and 0 otherwise.
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto l_880113;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint tmp_880148 = 1;
                ctx.N = (int)tmp_880148 < 0;
                ctx.Z = tmp_880148 == 0;
                ctx.R0 = tmp_880148;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_880149;
l_880113:
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                uint tmp_880150 = 0;
                ctx.N = (int)tmp_880150 < 0;
                ctx.Z = tmp_880150 == 0;
                // Every rejection path lands here with R0 = 0. N and Z are set as a flag-setting
                // move would set them.
                ctx.R0 = tmp_880150;
l_880149:
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint esp_760;
                esp_760 = ctx.R13;
                // Restores R4, R5 and R6 to their entry values, then pops the saved R14 into R1.
                // SP ends 16 bytes higher, matching its value at entry.
                ctx.R4 = Read32(esp_760, 1191724808u);
                ctx.R5 = Read32(esp_760 + 4, 1191724808u);
                ctx.R6 = Read32(esp_760 + 8, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(esp_760, 3);
                ctx.R13 = esp_760 + 12;
                uint tmp_880152_addr = ctx.R13;
                uint esp_762;
                esp_762 = tmp_880152_addr;
                ctx.R1 = Read32(esp_762, 3052451312u);
                ctx.R13 = tmp_880152_addr + 4;
                uint tmp_880153 = ctx.R1;
                Cycles += JumpCycles(tmp_880153, (tmp_880153 & 1u) != 0);
                // If the popped value equals the entry return address, this is an ordinary return.
                // A different target goes through IndirectJump, except that a target inside the
                // 214 bytes starting at 134680450 raises JumpError.
                if ((tmp_880153 & ~1u) != addr_1)
                {
                    if ((tmp_880153 & ~1u) >= 134680450 && (tmp_880153 & ~1u) < 134680450 + 214)
                        throw JumpError("sub_8070F80", 134680662, tmp_880153);
                    {
                        IndirectJump(ctx, tmp_880153);
                        return;
                    }
                }
                return;
            }
        }
    }
}
