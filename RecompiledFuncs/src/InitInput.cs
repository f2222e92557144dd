/*
 * Resets and copies several fixed blocks of memory through the shared Write and Read helpers. Each
 * method works on a RecompContext whose registers R0 to R5 hold working values, R13 serves as the
 * stack pointer and R14 holds the return address. Every method first adds its fetch cost to the
 * shared Cycles counter and lets HandleEvents run if that reaches NextEvent, then does its stores,
 * then charges the return jump and either returns to its C# caller or hands the target to
 * IndirectJump. InitInput and ResetUnusedInputStruct both fill the block at 33707520, and
 * LoadBufferedInputs moves 16 bytes from 33707576 to 33707504 before clearing the source. The
 * two-byte methods only put zero in R0.
 */
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;

namespace RecompiledFuncs  {
    public static partial class Funcs {
            public static partial class Original {
                // InitInput
                public static void InitInput(RecompContext ctx) {
                    // Captured before any work so the final jump can be compared with the return
                    // address the caller passed. A match means the method simply returns to its C#
                    // caller instead of dispatching elsewhere.
                    uint __reloc_cond = ctx.R14 & ~1U;
                    // Cost is charged up front: a fixed 7 plus ROMFetch for this body. If that
                    // crosses NextEvent, pending events are serviced before any store below, so
                    // they see memory as it was on entry.
                    Cycles += 7 + ROMFetch(10, 11, 5, 30, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // R2 and R3 both hold zero. R2 feeds the halfword clears and R3 the two byte
                    // clears further down.
                    ctx.R0 = 33707504;
                    ctx.R3 = 0;
                    ctx.R2 = 0;
                    // Four halfword stores clear the 8 bytes 33707504 to 33707511.
                    Write16(ctx.R0, (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 4), (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 6), (ushort)((ushort)ctx.R2));
                    ctx.R0 = 33707576;
                    // The same 8-byte clear for 33707576 to 33707583, the start of the block
                    // LoadBufferedInputs copies from.
                    Write16(ctx.R0, (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 4), (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 6), (ushort)((ushort)ctx.R2));
                    ctx.R1 = 33707564;
                    ctx.R0 = 4854977;
                    // Stores the constant 4854977 as a full word at 33707564. No other method here
                    // writes that address.
                    Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 33707520;
                    // The word at 33707552 (base + 32) is zeroed here, whereas
                    // ResetUnusedInputStruct puts 5 there.
                    Write32((uint)(ctx.R0 + 32), ctx.R2);
                    ctx.R1 = 65535;
                    // Halfword +0 gets 65535 directly. The rest get R1 = 0 - 1 = 0xFFFFFFFF, whose
                    // low 16 bits are also 65535, so every halfword at +0 to +22, +28 and +30 ends
                    // up 65535. Offsets +24 and +26 keep whatever they held.
                    Write16(ctx.R0, (ushort)((ushort)ctx.R1));
                    ctx.R1 = 1;
                    ctx.R1 = (uint)(0 - ctx.R1);
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 4), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 6), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 28), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 30), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 8), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 10), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 12), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 14), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 16), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 18), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 20), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 22), (ushort)((ushort)ctx.R1));
                    ctx.R1 = ctx.R0;
                    ctx.R1 += 40;
                    // R1 = 33707520 + 40 = 33707560; this byte and the next one, 33707561, are
                    // cleared from R3.
                    Write8(ctx.R1, (byte)((byte)ctx.R3));
                    uint __temp_12 = ctx.R0;
                    uint __src1_12 = 41;
                    // This add also updates the flags. For 33707520 + 41 = 33707561 the result is
                    // positive and nonzero, with no carry and no signed overflow, so N, Z, C and V
                    // all end false.
                    uint __val_12 = __temp_12 + __src1_12;
                    ctx.N = ((int)__val_12 < 0);
                    ctx.Z = (__val_12 == 0);
                    ctx.C = (__val_12 < __temp_12);
                    ctx.V = ((int)((__temp_12 ^ __val_12) & (__src1_12 ^ __val_12)) < 0);
                    ctx.R0 = __val_12;
                    Write8(ctx.R0, (byte)((byte)ctx.R3));
                    // The halfwords at 33707624 and 33707626 start at zero here; ResetRepeatTimers
                    // later sets the same pair to 999.
                    ctx.R0 = 33707624;
                    Write16(ctx.R0, (ushort)((ushort)ctx.R2));
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R2));
                    // Bit 0 of the return target is passed to JumpCycles as a flag and masked off
                    // for every address comparison.
                    uint __ret_jump_target_13 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_13, (__ret_jump_target_13 & 1) != 0);
                    // A target inside the window 134236138 to 134236251 throws JumpError, and any
                    // other non-matching target goes to IndirectJump. R14 is not written in this
                    // body, so a differing target can only come from outside it.
                    if ((__ret_jump_target_13 & ~1U) != __reloc_cond) { // Skip call
                        if ((__ret_jump_target_13 & ~1U) >= 134236138 && (__ret_jump_target_13 & ~1U) < 134236138 + 114) {
                            throw JumpError("InitInput", 134236220, __ret_jump_target_13);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_13);
                    }
                    }
                }
                // LoadBufferedInputs
                public static void LoadBufferedInputs(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    // Charges 8 plus ROMFetch and services events before anything is pushed.
                    Cycles += 8 + ROMFetch(7, 9, 6, 23, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Pushes R4, R5 and R14 as three words from R13 - 12 upward, lowest register
                    // at the lowest address. For example, with R13 = 1000 the stores go to 988,
                    // 992 and 996 and R13 becomes 988. SequentialSaving takes back cycles for the
                    // three consecutive accesses.
                    uint __temp = ctx.R13;
                    uint __addr = __temp - 12;
                    Write32(__addr, ctx.R4);
                    Write32(__addr + 4, ctx.R5);
                    Write32(__addr + 8, ctx.R14);
                    Cycles -= SequentialSaving(__addr, 3);
                    ctx.R13 = __temp - 12;
                    // R2 keeps the source base 33707576 for the clears later on, and R1 is the
                    // copy destination 33707504.
                    ctx.R2 = 33707576;
                    ctx.R1 = 33707504;
                    ctx.R0 = ctx.R2;
                    // Loads three consecutive words from 33707576 into R3, R4 and R5 and leaves R0
                    // at 33707588, the next word to copy.
                    uint __temp_3 = ctx.R0;
                    var __addr_3 = __temp_3;
                    ctx.R3 = Read32(__addr_3, 1744857088);
                    ctx.R4 = Read32(__addr_3 + 4, 1744857088);
                    ctx.R5 = Read32(__addr_3 + 8, 1744857088);
                    Cycles -= SequentialSaving(__addr_3, 3);
                    ctx.R0 = __temp_3 + 12;
                    // Writes those three words to 33707504 through 33707515 and leaves R1 at
                    // 33707516.
                    uint __temp_11 = ctx.R1;
                    var __addr_11 = __temp_11;
                    Write32(__addr_11, ctx.R3);
                    Write32(__addr_11 + 4, ctx.R4);
                    Write32(__addr_11 + 8, ctx.R5);
                    Cycles -= SequentialSaving(__addr_11, 3);
                    ctx.R1 = __temp_11 + 12;
                    // The fourth word comes through Word at address 33707588 and lands at
                    // 33707516. This completes a 16-byte copy from 33707576–33707591 to
                    // 33707504–33707519.
                    ctx.R0 = Word(ctx.R0, 587211520);
                    Write32(ctx.R1, ctx.R0);
                    // The copy has to finish first: the next four stores clear the first 8 bytes
                    // of the source, and doing them earlier would copy zeros.
                    ctx.R3 = 0;
                    ctx.R0 = 0;
                    Write16(ctx.R2, (ushort)((ushort)ctx.R0));
                    Write16((uint)(ctx.R2 + 2), (ushort)((ushort)ctx.R0));
                    Write16((uint)(ctx.R2 + 4), (ushort)((ushort)ctx.R0));
                    Write16((uint)(ctx.R2 + 6), (ushort)((ushort)ctx.R0));
                    // Same 65535 fill as InitInput, but only over +0 to +22. Here +28, +30 and the
                    // word at +32 keep their values.
                    ctx.R0 = 33707520;
                    ctx.R1 = 65535;
                    Write16(ctx.R0, (ushort)((ushort)ctx.R1));
                    ctx.R1 = 1;
                    ctx.R1 = (uint)(0 - ctx.R1);
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 4), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 6), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 8), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 10), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 12), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 14), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 16), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 18), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 20), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 22), (ushort)((ushort)ctx.R1));
                    // Bytes 33707560 and 33707561 are cleared from R3, and the flags from the add
                    // end with N, Z, C and V all false, as in InitInput.
                    ctx.R1 = ctx.R0;
                    ctx.R1 += 40;
                    Write8(ctx.R1, (byte)((byte)ctx.R3));
                    uint __temp_31 = ctx.R0;
                    uint __src1_31 = 41;
                    uint __val_31 = __temp_31 + __src1_31;
                    ctx.N = ((int)__val_31 < 0);
                    ctx.Z = (__val_31 == 0);
                    ctx.C = (__val_31 < __temp_31);
                    ctx.V = ((int)((__temp_31 ^ __val_31) & (__src1_31 ^ __val_31)) < 0);
                    ctx.R0 = __val_31;
                    Write8(ctx.R0, (byte)((byte)ctx.R3));
                    // Pops R4 and R5 from the two lowest pushed slots, restoring the caller's
                    // values, then raises R13 by 8.
                    uint __temp_34 = ctx.R13;
                    var __addr_34 = __temp_34;
                    ctx.R4 = Read32(__addr_34, 1191200512);
                    ctx.R5 = Read32(__addr_34 + 4, 1191200512);
                    Cycles -= SequentialSaving(__addr_34, 2);
                    ctx.R13 = __temp_34 + 8;
                    // Pops the saved R14 into R0 and returns through it. R13 is now back at its
                    // entry value, since the 12 bytes pushed are undone as 8 + 4.
                    uint __temp_38 = ctx.R13;
                    var __addr_38 = __temp_38;
                    ctx.R0 = Read32(__addr_38, 1446532664);
                    ctx.R13 = __temp_38 + 4;
                    uint __ret_jump_target_39 = ctx.R0;
                    Cycles += JumpCycles(__ret_jump_target_39, (__ret_jump_target_39 & 1) != 0);
                    // The restored value normally equals __reloc_cond, giving a plain return. A
                    // target in 134236254 to 134236343 throws JumpError, and other targets go to
                    // IndirectJump.
                    if ((__ret_jump_target_39 & ~1U) != __reloc_cond) { // Skip call
                        if ((__ret_jump_target_39 & ~1U) >= 134236254 && (__ret_jump_target_39 & ~1U) < 134236254 + 90) {
                            throw JumpError("LoadBufferedInputs", 134236326, __ret_jump_target_39);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_39);
                    }
                    }
                }
                // sub_80048B8
                public static void sub_80048B8(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    // Only the fetch cost is charged here, with no fixed extra cycles.
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Returns 0 in R0. The flag update from that zero leaves N false and Z true,
                    // and C and V untouched.
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    uint __ret_jump_target_3 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_3, (__ret_jump_target_3 & 1) != 0);
                    if ((__ret_jump_target_3 & ~1U) != __reloc_cond) { // Skip call
                        // The window here is only 2 bytes wide, 134236346 to 134236347.
                        if ((__ret_jump_target_3 & ~1U) >= 134236346 && (__ret_jump_target_3 & ~1U) < 134236346 + 2) {
                            throw JumpError("sub_80048B8", 134236346, __ret_jump_target_3);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_3);
                    }
                    }
                }
                // sub_80048BC
                public static void sub_80048BC(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Identical to sub_80048B8; only the 2-byte JumpError window differs.
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    uint __ret_jump_target_3 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_3, (__ret_jump_target_3 & 1) != 0);
                    if ((__ret_jump_target_3 & ~1U) != __reloc_cond) { // Skip call
                        // Window 134236350 to 134236351.
                        if ((__ret_jump_target_3 & ~1U) >= 134236350 && (__ret_jump_target_3 & ~1U) < 134236350 + 2) {
                            throw JumpError("sub_80048BC", 134236350, __ret_jump_target_3);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_3);
                    }
                    }
                }
                // sub_80048C0
                public static void sub_80048C0(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Same zero return and flags as the methods above.
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    uint __ret_jump_target_3 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_3, (__ret_jump_target_3 & 1) != 0);
                    if ((__ret_jump_target_3 & ~1U) != __reloc_cond) { // Skip call
                        // Window 134236354 to 134236355.
                        if ((__ret_jump_target_3 & ~1U) >= 134236354 && (__ret_jump_target_3 & ~1U) < 134236354 + 2) {
                            throw JumpError("sub_80048C0", 134236354, __ret_jump_target_3);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_3);
                    }
                    }
                }
                // sub_80048C4
                public static void sub_80048C4(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Same zero return and flags as the methods above.
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    uint __ret_jump_target_3 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_3, (__ret_jump_target_3 & 1) != 0);
                    if ((__ret_jump_target_3 & ~1U) != __reloc_cond) { // Skip call
                        // Window 134236358 to 134236359.
                        if ((__ret_jump_target_3 & ~1U) >= 134236358 && (__ret_jump_target_3 & ~1U) < 134236358 + 2) {
                            throw JumpError("sub_80048C4", 134236358, __ret_jump_target_3);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_3);
                    }
                    }
                }
                // sub_80048C8
                public static void sub_80048C8(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Same zero return and flags as the methods above.
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    uint __ret_jump_target_3 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_3, (__ret_jump_target_3 & 1) != 0);
                    if ((__ret_jump_target_3 & ~1U) != __reloc_cond) { // Skip call
                        // Window 134236362 to 134236363.
                        if ((__ret_jump_target_3 & ~1U) >= 134236362 && (__ret_jump_target_3 & ~1U) < 134236362 + 2) {
                            throw JumpError("sub_80048C8", 134236362, __ret_jump_target_3);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_3);
                    }
                    }
                }
                // sub_80048CC
                public static void sub_80048CC(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Same zero return and flags as the methods above.
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    uint __ret_jump_target_3 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_3, (__ret_jump_target_3 & 1) != 0);
                    if ((__ret_jump_target_3 & ~1U) != __reloc_cond) { // Skip call
                        // Window 134236366 to 134236367.
                        if ((__ret_jump_target_3 & ~1U) >= 134236366 && (__ret_jump_target_3 & ~1U) < 134236366 + 2) {
                            throw JumpError("sub_80048CC", 134236366, __ret_jump_target_3);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_3);
                    }
                    }
                }
                // ResetRepeatTimers
                public static void ResetRepeatTimers(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    // A fixed 4 cycles plus ROMFetch, charged before the stores.
                    Cycles += 4 + ROMFetch(4, 5, 2, 7, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // R0 is zero from here, with N false and Z true. The next stores clear the
                    // halfword at 33707508 (33707504 + 4), the word at 33707604 (33707592 + 12)
                    // and the halfword at 33707600 (33707592 + 8).
                    ctx.R1 = 33707504;
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    ctx.R0 = __val_cond;
                    Write16((uint)(ctx.R1 + 4), (ushort)((ushort)ctx.R0));
                    ctx.R1 = 33707592;
                    Write32((uint)(ctx.R1 + 12), ctx.R0);
                    Write16((uint)(ctx.R1 + 8), (ushort)((ushort)ctx.R0));
                    // Both halfwords at 33707624 and 33707626 become 999, replacing the zeros
                    // InitInput writes there.
                    ctx.R1 = 33707624;
                    ctx.R0 = 999;
                    Write16(ctx.R1, (ushort)((ushort)ctx.R0));
                    Write16((uint)(ctx.R1 + 2), (ushort)((ushort)ctx.R0));
                    uint __ret_jump_target_21 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_21, (__ret_jump_target_21 & 1) != 0);
                    if ((__ret_jump_target_21 & ~1U) != __reloc_cond) { // Skip call
                        // A target in 134236370 to 134236407 throws JumpError; any other
                        // non-matching target goes to IndirectJump.
                        if ((__ret_jump_target_21 & ~1U) >= 134236370 && (__ret_jump_target_21 & ~1U) < 134236370 + 38) {
                            throw JumpError("ResetRepeatTimers", 134236388, __ret_jump_target_21);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_21);
                    }
                    }
                }
                // UnpressButtons
                public static void UnpressButtons(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    // A fixed 3 cycles plus ROMFetch, charged before the stores.
                    Cycles += 3 + ROMFetch(3, 4, 2, 4, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // Only the halfword at offset +2 of three blocks is cleared: 33707506,
                    // 33707578 and 33707594. Every other halfword in those blocks keeps its value.
                    ctx.R0 = 33707504;
                    uint __val_cond = 0;
                    ctx.N = ((int)__val_cond < 0);
                    ctx.Z = (__val_cond == 0);
                    // The zero lands in R1 with N false and Z true, and R0 is then reused as each
                    // block's base.
                    ctx.R1 = __val_cond;
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R1));
                    ctx.R0 = 33707576;
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R1));
                    ctx.R0 = 33707592;
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R1));
                    uint __ret_jump_target_15 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_15, (__ret_jump_target_15 & 1) != 0);
                    if ((__ret_jump_target_15 & ~1U) != __reloc_cond) { // Skip call
                        // A target in 134236410 to 134236435 throws JumpError; any other
                        // non-matching target goes to IndirectJump.
                        if ((__ret_jump_target_15 & ~1U) >= 134236410 && (__ret_jump_target_15 & ~1U) < 134236410 + 26) {
                            throw JumpError("UnpressButtons", 134236422, __ret_jump_target_15);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_15);
                    }
                    }
                }
                // ResetUnusedInputStruct
                public static void ResetUnusedInputStruct(RecompContext ctx) {
                    uint __reloc_cond = ctx.R14 & ~1U;
                    // A fixed 2 cycles plus ROMFetch, charged before the stores.
                    Cycles += 2 + ROMFetch(5, 7, 6, 12, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // The word at 33707552 (+32) is set to 5 and the halfword at 33707556 (+36) to
                    // 0 before the 65535 fill.
                    ctx.R0 = 33707520;
                    ctx.R1 = 5;
                    Write32((uint)(ctx.R0 + 32), ctx.R1);
                    ctx.R2 = 0;
                    ctx.R1 = 0;
                    Write16((uint)(ctx.R0 + 36), (ushort)((ushort)ctx.R1));
                    // Fills +0 to +22 with 65535 the same way as LoadBufferedInputs. Unlike
                    // InitInput, this leaves +28 and +30 untouched.
                    ctx.R1 = 65535;
                    Write16(ctx.R0, (ushort)((ushort)ctx.R1));
                    ctx.R1 = 1;
                    ctx.R1 = (uint)(0 - ctx.R1);
                    Write16((uint)(ctx.R0 + 2), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 4), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 6), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 8), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 10), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 12), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 14), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 16), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 18), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 20), (ushort)((ushort)ctx.R1));
                    Write16((uint)(ctx.R0 + 22), (ushort)((ushort)ctx.R1));
                    ctx.R1 = ctx.R0;
                    ctx.R1 += 40;
                    // R2 is zero, so bytes 33707560 and 33707561 are cleared, and the add's flags
                    // end all false, as in the other two fills.
                    Write8(ctx.R1, (byte)((byte)ctx.R2));
                    uint __temp_26 = ctx.R0;
                    uint __src1_26 = 41;
                    uint __val_26 = __temp_26 + __src1_26;
                    ctx.N = ((int)__val_26 < 0);
                    ctx.Z = (__val_26 == 0);
                    ctx.C = (__val_26 < __temp_26);
                    ctx.V = ((int)((__temp_26 ^ __val_26) & (__src1_26 ^ __val_26)) < 0);
                    ctx.R0 = __val_26;
                    Write8(ctx.R0, (byte)((byte)ctx.R2));
                    uint __ret_jump_target_27 = ctx.R14;
                    Cycles += JumpCycles(__ret_jump_target_27, (__ret_jump_target_27 & 1) != 0);
                    if ((__ret_jump_target_27 & ~1U) != __reloc_cond) { // Skip call
                        // A target in 134236438 to 134236499 throws JumpError; any other
                        // non-matching target goes to IndirectJump.
                        if ((__ret_jump_target_27 & ~1U) >= 134236438 && (__ret_jump_target_27 & ~1U) < 134236438 + 62) {
                            throw JumpError("ResetUnusedInputStruct", 134236488, __ret_jump_target_27);
                        } else {
                        IndirectJump(ctx, __ret_jump_target_27);
                    }
                    }
                }
            }
    }
}
