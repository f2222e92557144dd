/*
 * Three Thumb-style routines that drive a menu. Each works on the register and flag fields of a
 * RecompContext and adds CPU cycles to Scheduler.Cycles. All three load a base pointer from the
 * word at 0x3001B5C and read or pass fields at fixed offsets from it; base+0x35C is the address
 * handed to the menu helpers. sub_8023354 runs a fixed chain of window, page and cursor helpers.
 * sub_8023278 reads a key code through GetKeyPress and reports an outcome code in R0. sub_802331C
 * returns one signed halfword from a table indexed by three header fields. Both calling routines
 * can finish with sub_8023420 followed by sub_80234BC.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Branches on the low byte of R0. When that byte is zero, it passes base+0x35C to
        /// sub_8013660 and returns 0. Otherwise it reads a key code through GetKeyPress and returns
        /// 2, 3, 1 or 0 in R0, depending on the key and on the helpers' results. R4 and the
        /// incoming R14 stay saved on the stack for the whole body.
        /// </summary>
        public static void sub_8023278(RecompContext ctx) {
            // Captured before any call overwrites R14; the epilogue compares the popped address
            // against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending events are serviced after the entry fetch cost is charged; this routine
            // checks the event deadline only here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 at the new stack top and R14 four bytes above it, matching the order in
            // which the epilogue pops them.
            ctx.R13 = (ctx.R13 - 8);
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R14);
            // The two stores are sequential, so a stack-dependent saving is taken back off the
            // cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // Only bits 0-7 of the argument survive the shift, so Z tests the low byte alone; for
            // example 0x100 becomes 0 and takes the zero branch.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            uint left, right, result;
            if (ctx.Z) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                ctx.R0 = 0x3001B5CU;
                // Loads the base pointer stored at 0x3001B5C; adding 0xD7 << 2 = 0x35C gives the
                // address passed in R0 to sub_8013660.
                ctx.R0 = Word(ctx.R0, 0x890089U);
                ctx.R1 = 0xD7;
                ctx.R1 <<= 2;
                left = ctx.R0;
                right = ctx.R1;
                ctx.R0 = (left + right);
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = ctx.R0 == 0;
                // Carry is set when the 32-bit add wrapped; V is set when the result's sign
                // differs from both operands' signs.
                ctx.C = ctx.R0 < left;
                ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address with bit 0 set to mark Thumb state; the resume
                // address checked after the call is the same address with bit 0 clear.
                ctx.R14 = 0x0802328FU;
                Funcs.sub_8013660(ctx);
                // If an unwind is in progress and cannot resume here, the routine leaves at once
                // without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802328EU)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // R4 keeps 0x3001B5C across GetKeyPress and PlayMenuSoundEffect so the key-3 case
                // can reload the base pointer; R4 is restored from the stack on exit.
                ctx.R4 = 0x3001B5CU;
                ctx.R0 = Word(ctx.R4, 0x890089U);
                ctx.R1 = 0xD7;
                ctx.R1 <<= 2;
                left = ctx.R0;
                right = ctx.R1;
                ctx.R0 = (left + right);
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < left;
                ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080232A7U;
                Funcs.GetKeyPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080232A6U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compares the key code with 2; equality selects case 0 without further tests.
                left = ctx.R0;
                right = 2;
                result = (left - right);
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                // 0: key 2, 1: key 1, 2: key 3, 3: any other key
                int keyCase;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    keyCase = 0;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    left = ctx.R0;
                    right = 2;
                    result = (left - right);
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    // This is a signed greater-than test (Z clear and N equal to V). Codes above 2
                    // are checked only against 3, and codes below 2 only against 1. So 0, 4 or
                    // 0xFFFFFFFF all end in case 3.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R0;
                        right = 3;
                        result = (left - right);
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            keyCase = 2;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            keyCase = 3;
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R0;
                        right = 1;
                        result = (left - right);
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            keyCase = 1;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            keyCase = 3;
                        }
                    }
                }
                // Set by the key-3 case and by a nonzero cursor-update result; it selects the
                // shared tail that returns 1.
                bool refreshMenu = false;
                if (keyCase == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Key 2 plays effect 1 and returns 2 without the refresh tail.
                    ctx.R0 = 1;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080232C5U;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080232C4U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (keyCase == 1) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Key 1 plays effect 0 and returns 3 without the refresh tail.
                    ctx.R0 = 0;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080232CFU;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080232CEU)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 3;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (keyCase == 2) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Key 3 plays effect 5, then steps the word at base+4 and refreshes.
                    ctx.R0 = 5;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080232D9U;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080232D8U)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // R4 is still 0x3001B5C here, so this reloads the base pointer after the sound
                    // call.
                    ctx.R0 = Word(ctx.R4, 0x22012201U);
                    ctx.R1 = Word(ctx.R0 + 4, 0x29012901U);
                    ctx.R2 = 1;
                    left = ctx.R1;
                    right = 1;
                    result = (left - right);
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    // If R1 is unsigned-higher than 1, R2 stays 1; otherwise R2 becomes R1 + 1. So
                    // 0 becomes 1, 1 becomes 2, and 2 or more become 1, which keeps the field
                    // alternating between 1 and 2.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        left = ctx.R1;
                        right = 1;
                        result = (left + right);
                        ctx.N = ((int)result < 0);
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R2 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                    // The new value is stored before sub_80236A4 runs; at the call, R0 is still
                    // the base pointer and R2 is the new value.
                    Write32(ctx.R0 + 4, ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080232EBU;
                    Funcs.sub_80236A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080232EAU)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    refreshMenu = true;
                } else {
                    // Any other key asks MenuCursorUpdate, with R0 = base+0x35C and R1 = 1.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    ctx.R0 = 0x3001B5CU;
                    ctx.R0 = Word(ctx.R0, 0x890089U);
                    ctx.R1 = 0xD7;
                    ctx.R1 <<= 2;
                    left = ctx.R0;
                    right = ctx.R1;
                    ctx.R0 = (left + right);
                    ctx.C = ctx.R0 < left;
                    ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
                    ctx.R1 = 1;
                    ctx.N = ((int)ctx.R1 < 0);
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080232FDU;
                    Funcs.MenuCursorUpdate(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080232FCU)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned value decides the path: nonzero takes the
                    // refresh tail, zero returns 0.
                    ctx.R0 <<= 24;
                    left = ctx.R0;
                    right = 0;
                    result = (left - right);
                    ctx.N = ((int)result < 0);
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        refreshMenu = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = ((int)ctx.R0 < 0);
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The two helpers run in this order, and the routine then returns 1. R0 is not
                // reset before sub_8023420, so it holds whatever the preceding call left there.
                if (refreshMenu) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08023311U;
                    Funcs.sub_8023420(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023310U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08023315U;
                    Funcs.sub_80234BC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023314U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = ((int)ctx.R0 < 0);
                    ctx.Z = ctx.R0 == 0;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then pops the saved R14 into R1 rather than into R14, so the return goes
            // through R1.
            ctx.R4 = Read32(ctx.R13 + 0, 0x47084708U);
            ctx.R13 = (ctx.R13 + 4);
            ctx.R1 = Read32(ctx.R13 + 0, 0x480B480BU);
            ctx.R13 = (ctx.R13 + 4);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A mismatch means the return leaves the normal path. Targets from 0x0802327A up to
            // 161 bytes beyond it raise an error. Lower addresses wrap to large unsigned values in
            // the subtraction, so they go to IndirectJump instead.
            if ((ctx.R1 & ~1U) != returnAddress) {
                if ((ctx.R1 & ~1U) - 0x0802327AU < 162) throw Recomp.JumpError("sub_8023278", 0x0802331AU, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        
        /// <summary>
        /// Leaf routine that reads signed halfwords h37A, h378 and h374 at those offsets from the
        /// base. It forms index = h37A * h378 + h374 and returns in R0 the signed halfword at
        /// base+12 + 2*index. For example, 3, 2 and 1 give index 7, and the read is at base+26.
        /// </summary>
        public static void sub_802331C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1U;
            // The whole straight-line body is charged up front, before the event check, since it
            // has no branches.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(13, 2, 5, 3, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x3001B5CU;
            ctx.R0 = Word(ctx.R0, 0x18811881U);
            ctx.R2 = 0x37A;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R3 = 0;
            ctx.R2 = SignedHalfword(ctx.R1 + ctx.R3, 0x9B009BU);
            ctx.R3 = 0xDE;
            // 0xDE << 2 = 0x378.
            ctx.R3 <<= 2;
            ctx.R1 = ctx.R0 + ctx.R3;
            ctx.R3 = 0;
            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 0x23DD23DDU);
            // Multiply timing depends on the value in R1, so it is charged before the product
            // overwrites that register.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            // The product wraps to 32 bits; sign-extended negative operands still give the correct
            // low 32 bits.
            ctx.R1 = (ctx.R2 * ctx.R1);
            ctx.R3 = 0xDD;
            ctx.R3 <<= 2;
            ctx.R2 = ctx.R0 + ctx.R3;
            ctx.R3 = 0;
            ctx.R2 = SignedHalfword(ctx.R2 + ctx.R3, 0x490049U);
            ctx.R1 = ctx.R1 + ctx.R2;
            // Doubling turns the element index into a byte offset for halfword entries.
            ctx.R1 <<= 1;
            ctx.R0 = ctx.R0 + 12;
            uint left = ctx.R0;
            uint right = ctx.R1;
            ctx.R0 = (left + right);
            ctx.C = ctx.R0 < left;
            ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
            ctx.R1 = 0;
            ctx.N = ((int)ctx.R1 < 0);
            ctx.Z = ctx.R1 == 0;
            // R1 is zeroed only to act as the register offset of this load; N and Z reflect that
            // zero, not the loaded value.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x1B5C1B5CU);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            // This is the same exit check the other routines use, applied to R14 directly because
            // this routine saves nothing on the stack. The guarded range is 54 bytes starting at
            // 0x0802331E.
            if ((ctx.R14 & ~1U) != returnAddress) {
                if ((ctx.R14 & ~1U) - 0x0802331EU < 54) throw Recomp.JumpError("sub_802331C", 0x0802334AU, ctx.R14);
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
        
        /// <summary>
        /// Keeps the low byte of R0 in R4 across a fixed chain of calls: ResetUnusedInputStruct,
        /// ShowWindows, MenuUpdatePagesData, sub_8023420 and sub_80234BC. It then calls
        /// AddMenuCursorSprite only when that byte is nonzero.
        /// </summary>
        public static void sub_8023354(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 as a three-word frame; R4 and R5 carry values across the calls
            // and are restored on exit.
            ctx.R13 = (ctx.R13 - 12);
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            uint left = ctx.R0;
            uint right = 0;
            uint result = (left + right);
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R4 = result;
            // Shifting left, then right by 24 keeps bits 0-7, so 0x1FF becomes 0xFF. Carry gets
            // the last bit shifted out, which is bit 23 of the intermediate value.
            ctx.R4 <<= 24;
            ctx.C = (ctx.R4 & (1U << 23)) != 0;
            ctx.R4 >>= 24;
            ctx.N = ((int)ctx.R4 < 0);
            ctx.Z = ctx.R4 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08023361U;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023360U)) return;
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // R5 holds 0x3001B5C for the rest of the routine; the base pointer is reloaded from it
            // before each use.
            ctx.R5 = 0x3001B5CU;
            ctx.R0 = Word(ctx.R5, 0x890089U);
            // 0xE6 << 2 = 0x398, so ShowWindows gets base+0x398, with R1 and R2 both zero.
            ctx.R1 = 0xE6;
            ctx.R1 <<= 2;
            left = ctx.R0;
            right = ctx.R1;
            ctx.R0 = (left + right);
            ctx.C = ctx.R0 < left;
            ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
            ctx.R1 = 0;
            ctx.R2 = 0;
            ctx.N = ((int)ctx.R2 < 0);
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08023373U;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023372U)) return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R5, 0x890089U);
            // Base+0x35C, the same address the input routine uses, goes to MenuUpdatePagesData.
            ctx.R1 = 0xD7;
            ctx.R1 <<= 2;
            left = ctx.R0;
            right = ctx.R1;
            ctx.R0 = (left + right);
            ctx.N = ((int)ctx.R0 < 0);
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < left;
            ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802337FU;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802337EU)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08023383U;
            Funcs.sub_8023420(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023382U)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08023387U;
            Funcs.sub_80234BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023386U)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            left = ctx.R4;
            right = 0;
            result = (left - right);
            ctx.N = ((int)result < 0);
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            // A zero byte skips the cursor sprite and goes straight to the epilogue.
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R5, 0x890089U);
                ctx.R1 = 0xD7;
                ctx.R1 <<= 2;
                left = ctx.R0;
                right = ctx.R1;
                ctx.R0 = (left + right);
                ctx.N = ((int)ctx.R0 < 0);
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < left;
                ctx.V = (int)((left ^ ctx.R0) & (right ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08023397U;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023396U)) return;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 and R5 with one two-word sequential read, then pops the return address
            // into R0. On exit, R0 therefore holds that address rather than any callee result.
            ctx.R4 = Read32(ctx.R13 + 0, 0x47004700U);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = (ctx.R13 + 8);
            ctx.R0 = Read32(ctx.R13 + 0, 0x1B5C1B5CU);
            ctx.R13 = (ctx.R13 + 4);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Targets within 74 bytes of 0x08023356 raise an error; any other mismatched address
            // goes to IndirectJump.
            if ((ctx.R0 & ~1U) != returnAddress) {
                if ((ctx.R0 & ~1U) - 0x08023356U < 74) throw Recomp.JumpError("sub_8023354", 0x0802339AU, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
