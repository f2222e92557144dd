/*
 * Two routines that run directly on emulated CPU state: registers R0–R14 and flags N, Z, C, V live
 * in the ctx object, memory goes through AGBModern.Memory, and each block adds its cost to
 * AGBModern.Scheduler.Cycles. sub_8046734 works on an object whose pointer arrives in R0 and a
 * pair of signed halfwords that R1 points to. It scales the pair into target coordinates, and when
 * either distance is above 11 it steps the object toward the target over 24 frames. It then snaps
 * the object to the target. sub_8046860 rearranges its arguments and forwards them to sub_804687C.
 * Both routines save registers on the R13 stack and return by popping a return address and
 * comparing it with the R14 value seen on entry.
 */
#pragma warning disable IDE1006

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0 = object pointer and R1 = pointer to two signed halfwords; R8, R9, R10 and
        /// R4–R7 are saved and restored, so the caller sees them unchanged.
        /// </summary>
        public static void sub_8046734(LibRecomp.RecompContext ctx)
        {
            // The return address from entry with bit 0 cleared; the popped address at the end is
            // checked against it to decide between a plain return and an indirect jump.
            uint _target = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += 7 + (LibRecomp.CPUTiming.ROMFetch(17, 4, 7, 3, 5));
            // Pending scheduler events run before any work once the cycle count reaches NextEvent;
            // the loop below repeats this check every frame.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words. The lowest address gets R4, so the pop at the
            // end restores them in the same order.
            uint temp0 = ctx.R13;
            uint temp1 = temp0 - 20;
            AGBModern.Memory.Write32(temp1, ctx.R4);
            AGBModern.Memory.Write32(temp1 + 4, ctx.R5);
            AGBModern.Memory.Write32(temp1 + 8, ctx.R6);
            AGBModern.Memory.Write32(temp1 + 12, ctx.R7);
            AGBModern.Memory.Write32(temp1 + 16, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp1, 5);
            ctx.R13 = temp0 - 20;
            // R8–R10 can't be stored directly by this push sequence, so they are copied into R5–R7
            // and pushed as a second block of three words.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint temp2 = ctx.R13;
            uint temp3 = temp2 - 12;
            AGBModern.Memory.Write32(temp3, ctx.R5);
            AGBModern.Memory.Write32(temp3 + 4, ctx.R6);
            AGBModern.Memory.Write32(temp3 + 8, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp3, 3);
            ctx.R13 = temp2 - 12;
            // Reserves 24 bytes of locals: [sp] fifth call argument, [sp+4]/[sp+8] running
            // position pair, [sp+12] saved byte, [sp+16] angle, [sp+20] pointer to the pair.
            ctx.R13 = ctx.R13 - 24;
            // R8 keeps the object pointer for the whole routine, because R0 is overwritten by
            // every call.
            ctx.R8 = ctx.R0;
            ctx.R0 = (uint)33797144;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064);
            ctx.R2 = (uint)98832;
            ctx.R0 = ctx.R0 + ctx.R2;
            // A byte read from a loaded pointer plus a fixed offset is kept at [sp+12] and passed
            // as the second argument to both sub_80462AC calls.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 536879104);
            AGBModern.Memory.Write32(ctx.R13 + 12, ctx.R0);
            ctx.R0 = (uint)0x00000000;
            // Turns the first halfword h into (h*24 + 4) << 8 using shifts and adds, h*3 then *8.
            // Example: h = 2 gives 4, 6, 48, 52, then 13312. The result is kept in R4 as the
            // target X.
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R0, 411048064);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4;
            ctx.R4 = ctx.R0 << 8;

            ctx.R2 = (uint)2;
            // Same scaling for the second halfword at offset 2, kept in R5 as the target Y.
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 406853696);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4;
            ctx.R5 = ctx.R0 << 8;
            ctx.R1 = ctx.R8;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 12, 671098880);
            // Distance from the object's word at +12 to the target X. It may be negative, so its
            // absolute value is taken next.
            ctx.R0 = ctx.R0 - ctx.R4;
            {
                uint lhs = ctx.R0;
                uint rhs = (uint)0x00000000;
                uint res = lhs - rhs;
                ctx.N = (int)(res) < 0;
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                // Compared against 0, V is always clear, so this is a sign test. Non-negative
                // values stay and negative ones are negated, giving |dx|.
                if ((ctx.N == ctx.V))
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = (uint)0x00000000 - ctx.R0;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + (LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1));
            ctx.R2 = ctx.R8;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R2 + 16, 671819787);
            ctx.R9 = ctx.R2;
            // Stays true unless both absolute distances are 11 or less. In that case the stepping
            // loop is skipped and the object is only snapped.
            bool runLoop = true;
            {
                uint lhs = ctx.R0;
                uint rhs = (uint)11;
                uint res = lhs - rhs;
                ctx.N = (int)(res) < 0;
                ctx.Z = (res == 0);
                ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                // A signed "greater than 11" test. If |dx| > 11 the Y distance is not checked and
                // the loop runs.
                if ((!ctx.Z && ctx.N == ctx.V))
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R2 holds the object's word at +16, also kept in R9, so this is the Y offset
                    // from the target before its absolute value is taken.
                    ctx.R0 = ctx.R2 - ctx.R5;
                    {
                        uint innerLhs = ctx.R0;
                        uint innerRhs = (uint)0x00000000;
                        uint innerRes = innerLhs - innerRhs;
                        ctx.N = (int)(innerRes) < 0;
                        ctx.V = (int)(((innerLhs ^ innerRhs) & (innerLhs ^ innerRes))) < 0;
                        if ((ctx.N == ctx.V))
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = (uint)0x00000000 - ctx.R0;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint innerLhs = ctx.R0;
                        uint innerRhs = (uint)11;
                        uint innerRes = innerLhs - innerRhs;
                        ctx.N = (int)(innerRes) < 0;
                        ctx.Z = (innerRes == 0);
                        ctx.V = (int)(((innerLhs ^ innerRhs) & (innerLhs ^ innerRes))) < 0;
                        // |dy| <= 11, so with |dx| also small no movement is animated.
                        if ((ctx.Z || ctx.N != ctx.V))
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            runLoop = false;
                        }
                    }
                }
            }
            if (runLoop)
            {
                AGBModern.Scheduler.Cycles += 1 + (LibRecomp.CPUTiming.ROMFetch(6, 2, 3, 1, 1));
                // Clears R10, a 0–7 counter passed in the low byte of R3 each frame, and the angle
                // at [sp+16]. It also seeds the pair at [sp+4]/[sp+8] from the object's words at
                // +12 and +16.
                ctx.R0 = (uint)0x00000000;
                ctx.R10 = ctx.R0;
                ctx.R1 = (uint)0x00000000;
                AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R1);
                ctx.R2 = ctx.R8;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 12, 1179207241);
                AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R1 = ctx.R9;
                AGBModern.Memory.Write32(ctx.R13 + 8, ctx.R1);
                {
                    // R0 = targetX − currentX, the dividend for the per-frame step. C and V are
                    // set as a subtract would set them, but nothing reads them before the call.
                    uint lhs = ctx.R4;
                    uint rhs = ctx.R0;
                    uint res = lhs - rhs;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                    ctx.R0 = res;
                }
                {
                    // Divisor 24 matches the frame count of the loop. Example: a distance of 4800
                    // gives a step of 200 per frame.
                    uint value = (uint)24;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = (value == 0);
                    ctx.R1 = value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is the resume address with bit 0 set; after the call, execution continues
                // only if no unwind is in progress or TryResumeAt accepts the same address with
                // bit 0 cleared.
                ctx.R14 = (uint)0x80467a7;
                Funcs.__divsi3(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80467a6)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R6 = X step per frame, the signed quotient __divsi3 leaves in R0.
                ctx.R6 = ctx.R0;
                ctx.R2 = ctx.R9;
                {
                    // Same division for Y: (targetY − currentY) / 24 into R7.
                    uint lhs = ctx.R5;
                    uint rhs = ctx.R2;
                    uint res = lhs - rhs;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                    ctx.R0 = res;
                }
                {
                    uint value = (uint)24;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = (value == 0);
                    ctx.R1 = value;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x80467b3;
                Funcs.__divsi3(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80467b2)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 0, 0, 0);
                ctx.R7 = ctx.R0;
                ctx.R0 = (uint)0x00000000;
                // R9 now becomes the frame counter from 0, and [sp+20] points at the local pair so
                // the Y half can be reached through R2 at offset 4.
                ctx.R9 = ctx.R0;
                ctx.R1 = ctx.R13;
                ctx.R1 = ctx.R1 + 4;
                AGBModern.Memory.Write32(ctx.R13 + 20, ctx.R1);
                // Runs exactly 24 times. R9 is incremented at the end and the loop exits once it
                // is greater than 23.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 4 + (LibRecomp.CPUTiming.ROMFetch(0, 2, 4, 3, 1));
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                    // Advances the local X by one step and writes it back so the next frame builds
                    // on it.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4, 2416021505);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R0);
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 20, 432019904);
                    // Advances the local Y through the pointer at [sp+20]. The add sets all four
                    // flags, but a call follows before any of them is read.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 4, 1615880272);
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R7;
                        uint res = lhs + rhs;
                        ctx.N = (int)(res) < 0;
                        ctx.Z = (res == 0);
                        ctx.C = res < lhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        ctx.R0 = res;
                    }
                    AGBModern.Memory.Write32(ctx.R2 + 4, ctx.R0);
                    // The angle at [sp+16] is passed in R0 to sin_4096. It grows by 85 per frame,
                    // so frames use 0, 85, 170 up to 1955.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16, 4199938645);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x80467d3;
                    Funcs.sin_4096(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80467d2)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    // Multiplies the sine result by 12: times 3 via (x << 1) + x, then << 2. C
                    // takes bit 30 of the pre-shift value, the last bit shifted out.
                    ctx.R1 = ctx.R0 << 1;
                    {
                        uint lhs = ctx.R1;
                        uint rhs = ctx.R0;
                        uint res = lhs + rhs;
                        ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                        ctx.R1 = res;
                    }
                    {
                        uint value = ctx.R1 << 2;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = (value == 0);
                        ctx.C = (ctx.R1 & 0x40000000) != 0;
                        ctx.R1 = value;
                    }
                    ctx.R0 = ctx.R8;
                    // The scaled sine is stored at the object's +28 before the position update; it
                    // is zeroed after the loop.
                    AGBModern.Memory.Write32(ctx.R0 + 28, ctx.R1);
                    // UpdateEntityPixelPos receives R0 = object and R1 = pointer to the stepped
                    // position pair.
                    ctx.R1 = ctx.R13 + 4;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x80467e3;
                    Funcs.UpdateEntityPixelPos(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80467e2)) return;
                    AGBModern.Scheduler.Cycles += 1 + (LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 0, 1));
                    ctx.R1 = ctx.R10;
                    // Shifting left then right by 24 keeps only the low byte of R10. C takes bit
                    // 23, the last bit shifted out by the right shift.
                    ctx.R3 = ctx.R1 << 24;
                    {
                        uint value = ctx.R3;
                        ctx.C = (value & 0x800000) != 0;
                        ctx.R3 = value >> 24;
                    }
                    ctx.R0 = (uint)0x00000000;
                    // [sp] holds the fifth argument, here 0. Registers R0–R3 carry the object, the
                    // saved byte, 0 and the counter byte.
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 12, 4160747519);
                    {
                        uint value = (uint)0x00000000;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = (value == 0);
                        ctx.R2 = value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x80467f7;
                    Funcs.sub_80462AC(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80467f6)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Each frame ends with DungeonRunFrameActions(19), so each loop pass costs
                        // one call to it.
                        uint value = (uint)19;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x80467fd;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80467fc)) return;
                    AGBModern.Scheduler.Cycles += 1 + (LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1));
                    // Advances the angle by 85 for the next frame.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 16, 2449773060);
                    ctx.R2 = ctx.R2 + 85;
                    AGBModern.Memory.Write32(ctx.R13 + 16, ctx.R2);
                    ctx.R0 = (uint)0x00000003;
                    ctx.R1 = ctx.R9;
                    // R10 is incremented only when the frame counter is a multiple of 4 (frames 0,
                    // 4, … 20), so it changes six times over the loop.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        uint value = ctx.R0;
                        ctx.Z = (value == 0);
                        ctx.R0 = value;
                    }
                    if (!ctx.Z) AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = (uint)1;
                        ctx.R10 = ctx.R10 + ctx.R2;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                    // Masking with 7 keeps R10 within 0–7 even if more increments happened.
                    ctx.R0 = (uint)0x00000007;
                    ctx.R1 = ctx.R10;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R10 = ctx.R1;
                    ctx.R2 = (uint)1;
                    ctx.R9 = ctx.R9 + ctx.R2;
                    ctx.R0 = ctx.R9;
                    {
                        uint lhs = ctx.R0;
                        uint rhs = (uint)0x00000017;
                        uint res = lhs - rhs;
                        ctx.N = (int)(res) < 0;
                        ctx.Z = (res == 0);
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ res))) < 0;
                        // A signed "greater than 23" test on the new counter. Example: after frame
                        // 23 R9 becomes 24 and the loop ends. When it doesn't exit, a backward
                        // branch is charged.
                        if ((!ctx.Z && ctx.N == ctx.V))
                        {
                            break;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Reached after the loop or when it was skipped: SetEntityPixelPos(object, targetX,
            // targetY) puts the object exactly on the target, whatever rounding the divided steps
            // left.
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R4;
            {
                uint lhs = ctx.R5;
                uint rhs = (uint)0x00000000;
                uint res = lhs + rhs;
                ctx.N = (int)(res) < 0;
                ctx.Z = (res == 0);
                ctx.C = res < lhs;
                ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                ctx.R2 = res;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x804682d;
            Funcs.SetEntityPixelPos(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x804682c)) return;
            AGBModern.Scheduler.Cycles += 1 + (LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 1, 1));
            ctx.R0 = (uint)0x00000000;
            ctx.R1 = ctx.R8;
            // Clears the sine offset at +28 and the fifth stack argument in one pass, since both
            // take the same zeroed R0.
            AGBModern.Memory.Write32(ctx.R1 + 28, ctx.R0);
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R8;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 12, 603923455);
            // This final call differs from the per-frame one by passing 1 in R2 and 0xFF in R3
            // instead of 0 and the counter byte.
            ctx.R2 = (uint)0x00000001;
            {
                uint value = (uint)0xFF;
                ctx.N = (int)(value) < 0;
                ctx.Z = (value == 0);
                ctx.R3 = value;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8046841;
            Funcs.sub_80462AC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8046840)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // One more DungeonRunFrameActions(19) after the snap.
                uint value = (uint)19;
                ctx.N = (int)(value) < 0;
                ctx.Z = (value == 0);
                ctx.R0 = value;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8046847;
            Funcs.DungeonRunFrameActions(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8046846)) return;
            AGBModern.Scheduler.Cycles += 3 + (LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            // Frees the 24 bytes of locals, then pops the three words pushed second into R3–R5 and
            // moves them back into R8–R10.
            ctx.R13 = ctx.R13 + 24;
            uint temp4 = ctx.R13;
            uint temp5 = temp4;
            ctx.R3 = AGBModern.Memory.Read32(temp5, 1184974497);
            ctx.R4 = AGBModern.Memory.Read32(temp5 + 4, 1184974497);
            ctx.R5 = AGBModern.Memory.Read32(temp5 + 8, 1184974497);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp5, 3);
            ctx.R13 = temp4 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint temp6 = ctx.R13;
            uint temp7 = temp6;
            // Restores R4–R7 from the first push, leaving the saved R14 as the next word.
            ctx.R4 = AGBModern.Memory.Read32(temp7, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(temp7 + 4, 1191200512);
            ctx.R6 = AGBModern.Memory.Read32(temp7 + 8, 1191200512);
            ctx.R7 = AGBModern.Memory.Read32(temp7 + 12, 1191200512);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp7, 4);
            ctx.R13 = temp6 + 16;
            uint temp8 = ctx.R13;
            uint temp9 = temp8;
            // The saved return address is popped into R0 and its cost charged with JumpCycles,
            // with bit 0 passed as a flag.
            ctx.R0 = AGBModern.Memory.Read32(temp9, 0);
            ctx.R13 = temp8 + 4;
            uint temp10 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp10, (temp10 & 1) != 0);
            // A plain return happens only when the popped address equals the entry R14. Otherwise,
            // a target whose offset from a fixed constant is below 298 (one unsigned compare
            // covers the range) raises JumpError, and any other target goes through IndirectJump.
            if (((temp10 & ~(uint)1) != _target))
            {
                if (((temp10 & ~(uint)1) - 134506294) < 298)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8046734", 0x8046854, temp10);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp10);
            }
            return;
        }
        /// <summary>
        /// Takes R0–R3 and calls sub_804687C with R0 and R1 unchanged, R2 = incoming R1, R3 =
        /// incoming R2, and the incoming R3 as a stacked fifth argument.
        /// </summary>
        public static void sub_8046860(LibRecomp.RecompContext ctx)
        {
            uint _target = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint temp0 = ctx.R13;
            uint temp1 = temp0 - 12;
            AGBModern.Memory.Write32(temp1, ctx.R4);
            AGBModern.Memory.Write32(temp1 + 4, ctx.R5);
            AGBModern.Memory.Write32(temp1 + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp1, 3);
            ctx.R13 = temp0 - 12;
            ctx.R13 = ctx.R13 - 4;
            // R4 and R5 hold the incoming R1 and R2 because the next moves overwrite R2 and R3
            // before the call.
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            // The 4-byte slot just reserved at [sp] carries the incoming R3 as the callee's fifth
            // argument.
            AGBModern.Memory.Write32(ctx.R13, ctx.R3);
            ctx.R2 = ctx.R4;
            {
                // Adding 0 copies the incoming R2 into R3 and sets flags as an add would.
                uint lhs = ctx.R5;
                uint rhs = (uint)0x00000000;
                uint res = lhs + rhs;
                ctx.N = (int)(res) < 0;
                ctx.Z = (res == 0);
                ctx.C = res < lhs;
                ctx.V = (int)(((lhs ^ res) & (rhs ^ res))) < 0;
                ctx.R3 = res;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)0x8046873;
            Funcs.sub_804687C(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8046872)) return;
            AGBModern.Scheduler.Cycles += 2 + (LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1));
            // Drops the argument slot, then restores R4 and R5 from the three-word push.
            ctx.R13 = ctx.R13 + 4;
            uint temp3 = ctx.R13;
            uint temp4 = temp3;
            ctx.R4 = AGBModern.Memory.Read32(temp4, 1191200512);
            ctx.R5 = AGBModern.Memory.Read32(temp4 + 4, 1191200512);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp4, 2);
            ctx.R13 = temp3 + 8;
            uint temp5 = ctx.R13;
            uint temp6 = temp5;
            ctx.R0 = AGBModern.Memory.Read32(temp6, 0);
            ctx.R13 = temp5 + 4;
            uint temp7 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(temp7, (temp7 & 1) != 0);
            // Same return check as sub_8046734, with a window of 24 values for JumpError before
            // falling back to IndirectJump.
            if (((temp7 & ~(uint)1) != _target))
            {
                if (((temp7 & ~(uint)1) - 134506594) < 24)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8046860", 0x8046878, temp7);
                }
                LibRecomp.Recomp.IndirectJump(ctx, temp7);
            }
            return;
        }
    }
}
