/*
 * Runs a guest ARM Thumb routine against the register context ctx. It checks a leader slot with
 * GetLeaderMon1 and then a partner slot with GetPartnerMon. When either check returns zero, it
 * calls CreateLeaderPartnerData for that slot using a record at 0x203b040, first passing a name
 * through two buffer copies on the guest stack when the record's flag byte is zero. It then looks
 * up the record's halfwords at offsets 4 and 6 in two tables of 8-byte entries and stores each
 * found entry's first word through SetScriptVarValue. Cycles is charged for every fetch and
 * access, and the epilogue restores R4, R5 and SP before returning or jumping to the popped
 * address.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8001064(RecompContext ctx) {
            // The entry link register with its Thumb bit cleared; the epilogue compares the popped
            // return address against it to choose between a plain return and a dispatched jump.
            uint r15_cache = ctx.R14 & 0xFFFFFFFE;
            // Charges the first fetch and services any scheduler event already due before guest
            // state changes.
            Cycles += ROMFetch(2, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var val1 = ctx.R13;
            var val2 = val1-12;
            // Pushes R4, R5 and R14 as one block: for an entry SP of X they land at X-12, X-8 and
            // X-4, and the SequentialSaving amount credits the burst of three consecutive words.
            Write32(val2, ctx.R4);
            Write32(val2 + 4, ctx.R5);
            Write32(val2 + 8, ctx.R14);
            Cycles -= SequentialSaving(val2, 3);
            ctx.R13 = val1-12;
            // Reserves 0x28 bytes of locals, so SP ends at X-52; the epilogue adds the same 0x28
            // back before popping, so the two amounts must match.
            ctx.R13 -= 0x28;
            // R14 gets the address after the call with bit 0 set, marking a Thumb return;
            // TryResumeAt below uses the same address without that bit.
            Cycles += ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x800106d | 1u;
            GetLeaderMon1(ctx);
            // If the callee left an unwind in progress and this routine can't resume at its return
            // point, it returns at once so the unwind carries on to its caller; every call below
            // repeats this check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800106c)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0 = ctx.R0;
            var val3 = (uint)(0);
            var val4 = (uint)(temp_r0 - val3);
            // Flags as for comparing R0 with 0: C is always set because any unsigned value is >=
            // 0, and only Z picks the branch, so a nonzero R0 skips the leader setup entirely.
            ctx.N = (int)(val4) < 0; ctx.Z = val4 == 0; ctx.C = temp_r0 >= val3; ctx.V = (int)((temp_r0 ^ val3) & (temp_r0 ^ val4)) < 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Leader check returned zero: R5 gets the record base, and the byte at offset 8
                // selects between passing the record's own data (nonzero) and building a name on
                // the stack first (zero).
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);ctx.R5 = 0x203b040;
                ctx.R0 = Read8(ctx.R5 + 8, 3507736851u);
                var dummy5_0 = ctx.R0;
                ctx.Z = dummy5_0 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                    ctx.R4 = 4;
                    // R4 is set to 4 first because this halfword load takes its offset from a
                    // register; the value is sign-extended into R0.
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R4, 839397896u);
                    ctx.R2 = ctx.R5;
                    var val13 = ctx.R2;
                    var val14 = (uint)(8);
                    var val15 = val13 + val14;
                    // R2 = base + 8 as the third argument; this add updates only C and V, while N
                    // and Z come from the move of 1 into R1 just after.
                    ctx.C = val15 < val13; ctx.V = (int)((val13 ^ val15) & (val14 ^ val15)) < 0;
                    ctx.R2 = val15;
                    int dummy16_0 = (int)(1);
                    ctx.N = (int)(dummy16_0) < 0; ctx.Z = dummy16_0 == 0;
                    ctx.R1 = 1;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80010af | 1u;
                    CreateLeaderPartnerData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80010ae)) return;
                } else {
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // R4 = SP+0x14, a 20-byte region ending at the top of the locals (X-32 for
                    // entry SP X); R4 is callee-saved under the ARM calling convention, so it
                    // still holds this address after the call.
                    ctx.R4 = ctx.R13+0x14;
                    ctx.R0 = 4;
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 4035768460u);
                    var val6 = ctx.R4;
                    var val7 = (uint)(0);
                    // Adding 0 copies R4 into R0 while setting flags as a Thumb add would; R0 and
                    // R1 are the two arguments.
                    var val8 = val6 + val7;
                    ctx.N = (int)(val8) < 0; ctx.Z = val8 == 0; ctx.C = val8 < val6; ctx.V = (int)((val6 ^ val8) & (val7 ^ val8)) < 0;
                    ctx.R0 = val8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8001085 | 1u;
                    CopyMonsterNameToBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001084)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // Second copy: R0 is SP, the bottom of the locals, and R1 is the region at
                    // SP+0x14 filled by the previous call.
                    ctx.R0 = ctx.R13;
                    var val9 = ctx.R4;
                    var val10 = (uint)(0);
                    var val11 = val9 + val10;
                    ctx.N = (int)(val11) < 0; ctx.Z = val11 == 0; ctx.C = val11 < val9; ctx.V = (int)((val9 ^ val11) & (val10 ^ val11)) < 0;
                    ctx.R1 = val11;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800108d | 1u;
                    CopyStringtoBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800108c)) return;
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = 4;
                    // Reloads the halfword at base+4 because the copies overwrote R0; this time R2
                    // points at the stack buffer instead of base+8.
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1181369962u);
                    int dummy12_0 = (int)(1);
                    ctx.N = (int)(dummy12_0) < 0; ctx.Z = dummy12_0 == 0;
                    ctx.R1 = 1;
                    ctx.R2 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8001099 | 1u;
                    CreateLeaderPartnerData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001098)) return;
                    // Charges the fetches of the branch back to the join point.
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x80010b3 | 1u;
            // The partner slot follows the same path with offsets 28 and 6 and R1 = 0 in place of
            // 8, 4 and 1.
            GetPartnerMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80010b2)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_2 = ctx.R0;
            ctx.Z = temp_r0_2 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);ctx.R5 = 0x203b040;
                ctx.R0 = Read8(ctx.R5 + 28, 3507671314u);
                var dummy17_0 = ctx.R0;
                ctx.Z = dummy17_0 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                    ctx.R4 = 6;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R4, 840708636u);
                    ctx.R2 = ctx.R5;
                    var val26 = ctx.R2;
                    var val27 = (uint)(28);
                    var val28 = val26 + val27;
                    ctx.C = val28 < val26; ctx.V = (int)((val26 ^ val28) & (val27 ^ val28)) < 0;
                    ctx.R2 = val28;
                    int dummy29_0 = (int)(0);
                    ctx.N = (int)(dummy29_0) < 0; ctx.Z = dummy29_0 == 0;
                    ctx.R1 = 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80010f3 | 1u;
                    CreateLeaderPartnerData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80010f2)) return;
                } else {
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // Same stack layout as the leader path, so the partner's name reuses the
                    // buffers at SP+0x14 and SP.
                    ctx.R4 = ctx.R13+0x14;
                    ctx.R0 = 6;
                    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 4035768460u);
                    var val19 = ctx.R4;
                    var val20 = (uint)(0);
                    var val21 = val19 + val20;
                    ctx.N = (int)(val21) < 0; ctx.Z = val21 == 0; ctx.C = val21 < val19; ctx.V = (int)((val19 ^ val21) & (val20 ^ val21)) < 0;
                    ctx.R0 = val21;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80010cb | 1u;
                    CopyMonsterNameToBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80010ca)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    var val22 = ctx.R4;
                    var val23 = (uint)(0);
                    var val24 = val22 + val23;
                    ctx.N = (int)(val24) < 0; ctx.Z = val24 == 0; ctx.C = val24 < val22; ctx.V = (int)((val22 ^ val24) & (val23 ^ val24)) < 0;
                    ctx.R1 = val24;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80010d3 | 1u;
                    CopyStringtoBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80010d2)) return;
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = 6;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1181369962u);
                    int dummy25_0 = (int)(0);
                    ctx.N = (int)(dummy25_0) < 0; ctx.Z = dummy25_0 == 0;
                    ctx.R1 = 0;
                    ctx.R2 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80010df | 1u;
                    CreateLeaderPartnerData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80010de)) return;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The record's halfword at offset 4 is the search key; zero skips the lookup and
            // leaves script variable 0x27 untouched.
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);ctx.R3 = 0x203b040;
            ctx.R0 = 4;
            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 3491024916u);
            var temp_r1 = ctx.R1;
            ctx.Z = temp_r1 == 0;
            if (!ctx.Z) {
                // R2 walks a table of 8-byte entries whose halfword at offset 4 is compared with
                // the key; an entry with zero there ends the table.
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);ctx.R2 = 0x80b690c;
                ctx.R4 = 4;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R4, 3490369546u);
                var val33 = ctx.R0;
                var val34 = (uint)(0);
                var val35 = val33 - val34;
                ctx.Z = val35 == 0; ctx.C = val33 >= val34; ctx.V = (int)((val33 ^ val34) & (val33 ^ val35)) < 0;
                // A zero key in the first entry leaves R2 on that entry, and its word is used;
                // likewise, when the first entry already matches, the loop never runs.
                if (!ctx.Z) {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var temp_r1_2 = ctx.R1;
                    var temp_r0_5 = ctx.R0;
                    var val38 = temp_r1_2 - temp_r0_5;
                    ctx.Z = val38 == 0; ctx.C = temp_r1_2 >= temp_r0_5; ctx.V = (int)((temp_r1_2 ^ temp_r0_5) & (temp_r1_2 ^ val38)) < 0;
                    if (!ctx.Z) {
                        // Each pass advances R2 by 8 and reads the next entry's key, stopping on a
                        // zero terminator or on a match. For keys 5, 9, 0 and record key 9 it
                        // stops at table+8; record key 7 stops at the terminator, table+16.
                        do {
                            // Services scheduler events on every iteration, so a long table scan
                            // can't run past the next event.
                            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            var val39 = ctx.R2;
                            var val40 = (uint)(8);
                            var val41 = val39 + val40;
                            ctx.R2 = val41;
                            ctx.R0 = 4;
                            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 3489910787u);
                            var dummy36_0 = ctx.R1;
                            var dummy36_1 = (uint)(0);
                            var dummy36_2 = dummy36_0 - dummy36_1;
                            ctx.Z = dummy36_2 == 0; ctx.C = dummy36_0 >= dummy36_1; ctx.V = (int)((dummy36_0 ^ dummy36_1) & (dummy36_0 ^ dummy36_2)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                            ctx.R4 = 4;
                            // The record's key is reloaded from R3+4 on each pass because R0 was
                            // reused by the key comparison.
                            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R4, 3522613750u);
                            var temp_r0_6 = ctx.R0;
                            var temp_r1_3 = ctx.R1;
                            var val44 = temp_r0_6;
                            var val45 = temp_r1_3;
                            var val46 = val44 - val45;
                            ctx.Z = val46 == 0; ctx.C = val44 >= val45; ctx.V = (int)((val44 ^ val45) & (val44 ^ val46)) < 0;
                            if (ctx.Z) break; 
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } while (true);
                    } else {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // R2 becomes the first word of the entry where the search stopped, whether a match
                // or the terminator, and goes to SetScriptVarValue with R0 = 0 and R1 = 0x27.
                ctx.R2 = Word(ctx.R2, 556212519u);
                ctx.R0 = 0;
                int dummy48_0 = (int)(39);
                ctx.N = (int)(dummy48_0) < 0; ctx.Z = dummy48_0 == 0;
                ctx.R1 = 0x27;
                Cycles += ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x8001127 | 1u;
                SetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001126)) return;
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Same lookup for the halfword at offset 6 against the table at 0x80b6994, storing the
            // result through variable 0x26.
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);ctx.R3 = 0x203b040;
            ctx.R0 = 6;
            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 3491024916u);
            var temp_r1_4 = ctx.R1;
            int val49 = (int)(0);
            var val50 = temp_r1_4 - val49;
            ctx.N = (int)(val50) < 0; ctx.Z = val50 == 0; ctx.C = temp_r1_4 >= val49; ctx.V = (int)((temp_r1_4 ^ val49) & (temp_r1_4 ^ val50)) < 0;
            if (!ctx.Z) {
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);ctx.R2 = 0x80b6994;
                ctx.R4 = 4;
                ctx.R0 = SignedHalfword(ctx.R2 + ctx.R4, 3490369546u);
                var temp_r0_9 = ctx.R0;
                var val56 = (uint)(0);
                var val60 = temp_r0_9 - val56;
                ctx.Z = val60 == 0; ctx.C = temp_r0_9 >= val56; ctx.V = (int)((temp_r0_9 ^ val56) & (temp_r0_9 ^ val60)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var temp_r1_5 = ctx.R1;
                    var temp_r0_10 = ctx.R0;
                    var val52 = temp_r1_5 - temp_r0_10;
                    ctx.Z = val52 == 0; ctx.C = temp_r1_5 >= temp_r0_10; ctx.V = (int)((temp_r1_5 ^ temp_r0_10) & (temp_r1_5 ^ val52)) < 0;
                    if (!ctx.Z) {
                        do {
                            // Services pending events per iteration, as in the first table scan.
                            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            var val53 = ctx.R2;
                            var val54 = (uint)(8);
                            var val55 = val53 + val54;
                            ctx.R2 = val55;
                            ctx.R0 = 4;
                            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 3489910787u);
                            var dummy51_0 = ctx.R1;
                            var dummy51_1 = (uint)(0);
                            var dummy51_2 = dummy51_0 - dummy51_1;
                            ctx.Z = dummy51_2 == 0; ctx.C = dummy51_0 >= dummy51_1; ctx.V = (int)((dummy51_0 ^ dummy51_1) & (dummy51_0 ^ dummy51_2)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                            ctx.R4 = 6;
                            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R4, 3522613750u);
                            var temp_r0_11 = ctx.R0;
                            var temp_r1_6 = ctx.R1;
                            var val57 = temp_r0_11;
                            var val58 = temp_r1_6;
                            var val59 = val57 - val58;
                            ctx.Z = val59 == 0; ctx.C = val57 >= val58; ctx.V = (int)((val57 ^ val58) & (val57 ^ val59)) < 0;
                            if (ctx.Z) break; 
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } while (true);
                    } else {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // The word from the entry where this scan stopped, match or terminator, becomes R2
                // for SetScriptVarValue.
                ctx.R2 = Word(ctx.R2, 556146982u);
                ctx.R0 = 0;
                int dummy61_0 = (int)(38);
                ctx.N = (int)(dummy61_0) < 0; ctx.Z = dummy61_0 == 0;
                ctx.R1 = 0x26;
                Cycles += ROMFetch(1, 1, 0, 0, 0);ctx.R14 = 0x800115b | 1u;
                SetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800115a)) return;
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Frees the 0x28 locals, then pops R4 and R5 with a sequential credit for the two
            // words, and pops the saved R14 into R0, leaving SP back at its entry value.
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);ctx.R13 = ctx.R13+0x28;
            var val64 = ctx.R13;
            ctx.R4 = Read32(val64, 1191200512u);
            ctx.R5 = Read32(val64 + 4, 1191200512u);
            Cycles -= SequentialSaving(val64, 2);
            ctx.R13 = val64 + 8;
            var val65 = ctx.R13;
            ctx.R0 = Read32(val65, 0u);
            ctx.R13 = val65 + 4;
            var r15new = ctx.R0;
            // The jump cost depends on whether the target has the Thumb bit set.
            Cycles += JumpCycles(r15new, (r15new & 1) != 0);
            // A target equal to the entry return address is a normal return, handled by simply
            // leaving the method.
            if ((r15new & 0xFFFFFFFE) != r15_cache) {
                // A target inside this routine's own range, 0x8001066 up to but not including
                // 0x8001170, raises JumpError; any other target is dispatched through
                // IndirectJump, and this method then returns.
                if ((r15new & 0xFFFFFFFE) - 0x8001066 < 0x10A) {
                    throw Recomp.JumpError("sub_8001064", 0x8001160, r15new);
                }
                Recomp.IndirectJump(ctx, r15new);
                return;
            }
        }
    }
}
