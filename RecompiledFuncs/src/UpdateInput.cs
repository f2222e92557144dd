using LibRecomp;
using AGBModern;

using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void UpdateInput(RecompContext ctx)
        {
            // Bit 0 is the Thumb state bit. It is stripped so the return target can be compared
            // with the value popped at exit.
            uint savedLR = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 5, 1);
            // Pending scheduler events are serviced at entry once the charged cycles reach
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint _p0 = ctx.R13;
            uint _p1 = _p0 - 16;
            Memory.Write32(_p1, ctx.R4);
            Memory.Write32(_p1 + 4, ctx.R5);
            Memory.Write32(_p1 + 8, ctx.R6);
            Memory.Write32(_p1 + 12, ctx.R14);
            // The four stores form one burst, so the SequentialSaving amount for 4 words is
            // subtracted from the cycles.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_p1, 4);
            ctx.R13 = _p0 -16 ;         // push {r4-r6,r14}
            // 0x2025658 receives last frame's 16-byte input block. The copy from 0x2025648 must
            // happen before ReadKeyInput overwrites that block, or the edge test below would
            // compare the new keys with themselves.
            ctx.R4 = 0x2025658;        // ldr	r4, =0x2025658
            ctx.R5 = 0x2025648;        // ldr	r5, =0x2025648
            ctx.R1 = ctx.R4;        // mov	r1, r4
            ctx.R0 = ctx.R5;        // mov	r0, r5
            uint _p2 = ctx.R0;
            ctx.R2 = (uint)Memory.Read32(_p2, 1744857088u);                 // ldmia	r0!, {r2-r3,r6}
            ctx.R3 = (uint)Memory.Read32(_p2 + 4, 1744857088u);
            ctx.R6 = (uint)Memory.Read32(_p2 + 8, 1744857088u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_p2, 3);
            // r0 and r1 advance by 12, like ldmia/stmia writeback, leaving them at the fourth
            // word, which is copied separately.
            ctx.R0 = _p2 + 12;
            uint _p3 = ctx.R1;
            Memory.Write32(_p3, ctx.R2);
            Memory.Write32(_p3 + 4, ctx.R3);                // stmia	r1!, {r2-r3,r6}
            Memory.Write32(_p3 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_p3, 3);
            ctx.R1 = _p3 + 12;
            ctx.R0 = (uint)Loads.Word(ctx.R0, 472390696u);              // ldr	r0, [r0]
            Memory.Write32(ctx.R1, ctx.R0);        // str	r0, [r1]
            uint _a0 = ctx.R5;
            uint _b0 = 0;
            uint _s0 = _a0 + _b0;
            ctx.N = (int)_s0 < 0; ctx.Z = _s0 == 0; ctx.C = _s0 < _a0; ctx.V = (int)(((_a0 ^ _s0) & (_b0 ^ _s0))) < 0;
            ctx.R0 = _s0; // adds r0, r5, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR holds the address after the call. If the callee unwinds and execution cannot
            // resume there, this function returns at once without running the rest.
            ctx.R14 = 0x800496C + 1; Funcs.ReadKeyInput(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134236524)) return;        // bl ReadKeyInput
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            ctx.R0 = (uint)Loads.Halfword(ctx.R4, 1079525464u);  // ldrh	r0, [r4]
            ctx.R3 = (uint)Loads.Halfword(ctx.R5, 1075331096u); // ldrh	r3, [r5]
            // (old ^ new) & new keeps only bits that are set this frame and were clear last frame.
            // For example, old 0x0011 and new 0x0013 give 0x0002. The result is stored at +2 as
            // the newly pressed keys.
            ctx.R0 = ctx.R0 ^ ctx.R3;  // eors	r0, r3
            ctx.R0 = ctx.R0 & ctx.R3;  // ands	r0, r3
            Memory.Write16(ctx.R5 + 2, (ushort)ctx.R0);  // strh	r0, [r5, #2]
            ctx.R0 = ctx.R3 << 16; // lsls	r0, r3, #0x10
            ctx.R0 = ctx.R0 >> 16; // asrs	r0, r0, #0x10
            uint _v0_0 = ctx.R0;
            ctx.Z = (_v0_0 == 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // Only the 0xf0 bits count as the held direction. A change in those bits restarts
                // the counter at 1 and stores the new direction at +8; other keys never affect it.
                ctx.R1 = (uint)Loads.Halfword(ctx.R5 + 8, 469900290u); // ldrh	r1, [r5, #8]
                ctx.R0 = 0xf0;  // movs	r0, #0xf0
                ctx.R2 = ctx.R0;  // mov	r2, r0
                ctx.R2 = ctx.R2 & ctx.R3;  // ands	r2, r3
                ctx.R0 = ctx.R0 & ctx.R1;  // ands	r0, r1
                uint _a1 = ctx.R0;
                uint _b1 = ctx.R2;
                uint _s1 = _a1 - _b1;
                ctx.Z = (_s1 == 0);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = (uint)Loads.Word(ctx.R5 + 12, 3691830284u); // ldr	r0, [r5, #0xC]
                    uint _a2 = ctx.R0;
                    uint _b2 = 49;
                    uint _s2 = _a2 - _b2;
                    ctx.N = (int)_s2 < 0; ctx.Z = _s2 == 0; ctx.V = (int)(((_a2 ^ _b2) & (_a2 ^ _s2))) < 0;
                    // The test is signed greater-than 49, so the counter at +12 stops growing at
                    // 50 and cannot wrap while the same direction is held.
                    if (!ctx.Z && ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _l0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 + 1; // adds	r0, #1
                    Memory.Write32(ctx.R5 + 12, ctx.R0);  // str	r0, [r5, #0xC]
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _l0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 2, 0, 0);
                Memory.Write16(ctx.R5 + 8, (ushort)ctx.R2);  // strh	r2, [r5, #8]
                ctx.R0 = 1;
                Memory.Write32(ctx.R5 + 12, ctx.R0);  // str	r0, [r5, #0xC]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l0;
            }
            // No keys are held. r0 is zero here, so both the repeat counter and the stored
            // direction are cleared.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
            Memory.Write32(ctx.R5 + 12, ctx.R0);  // str	r0, [r5, #0xC]
            Memory.Write16(ctx.R5 + 8, (ushort)ctx.R0);  // strh	r0, [r5, #8]
        _l0:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x2025648;    // ldr	r0, =0x2025648
            ctx.R2 = (uint)Loads.Word(ctx.R0 + 12, 704719361u); // ldr	r2, [r0, #0x0C]
            ctx.R3 = ctx.R0;  // mov	r3, r0
            uint _a3 = ctx.R2;
            uint _b3 = 1;
            uint _s3 = _a3 - _b3;
            ctx.Z = (_s3 == 0);
            // Repeat schedule: on the first frame (counter 1), +4 gets the direction plus new
            // presses. When the counter reaches 48 it is set back to 43, so the event recurs every
            // 5 frames, for example on frames 1, 48, 53, 58. On every other frame +4 is cleared.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
                ctx.R0 = (uint)Loads.Halfword(ctx.R3 + 8, 1073823745u); // ldrh	r0, [r3, #8]
                ctx.R1 = 0xf0;  // movs	r1, #0xf0
                ctx.R1 = ctx.R1 & ctx.R0;  // ands	r1, r0
                ctx.R0 = (uint)Loads.Halfword(ctx.R3 + 2, 2157543577u); // ldrh	r0, [r3, #2]
                ctx.R1 = ctx.R1 | ctx.R0;  // orrs	r1, r0
                Memory.Write16(ctx.R3 + 4, (ushort)ctx.R1);  // strh	r1, [r3, #4]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _a4 = ctx.R2;
            uint _b4 = 48;
            uint _s4 = _a4 - _b4;
            ctx.Z = (_s4 == 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = 43;
                Memory.Write32(ctx.R3 + 12, ctx.R0);  // str	r0, [r3, #0xC]
                ctx.R1 = (uint)Loads.Halfword(ctx.R3 + 8, 1074282504u); // ldrh	r1, [r3, #8]
                ctx.R0 = 0xf0;  // movs	r0, #0xf0
                ctx.R0 = ctx.R0 & ctx.R1;  // ands	r0, r1
                ctx.R1 = (uint)Loads.Halfword(ctx.R3 + 2, 3758153728u); // ldrh	r1, [r3, #2]
                ctx.R0 = ctx.R0 | ctx.R1; // orrs	r0, r1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0;
        _l1:;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);  // strh	r0, [r3, #4]
        _l2:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 1, 1, 0);
            ctx.R0 = 0;  // movs	r0, #0
            // The release flags at +6 are rebuilt every frame. The bit-2 path below stores rather
            // than ORs, and it relies on this clear.
            Memory.Write16(ctx.R3 + 6, (ushort)ctx.R0);  // strh	r0, [r3, #6]
            ctx.R1 = (uint)Loads.Halfword(ctx.R3, 472390696u);  // ldrh	r1, [r3]
            ctx.R5 = 2;  // movs	r5, #2
            ctx.R0 = ctx.R5;  // mov	r0, r5
            ctx.R0 = ctx.R0 & ctx.R1;  // ands	r0, r1
            ctx.R0 = ctx.R0 << 16;  // lsls	r0, r0, #0x10
            ctx.R2 = ctx.R0 >> 16;  // asrs	r2, r0, #0x10
            uint _v0_1 = ctx.R2;
            ctx.Z = (_v0_1 == 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = 0x2025668; // ldr	r0, =0x2025668
                ctx.R2 = (uint)Loads.Halfword(ctx.R0, 1593925377u); // ldrh	r2, [r0]
                ctx.R4 = 0; // movs	r4, #0
                ctx.R1 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R4, 694364515u); // ldrsh	r1, [r0, r4]
                ctx.R4 = ctx.R0;  // mov	r4, r0
                uint _a5 = ctx.R1;
                uint _b5 = 99;
                uint _s5 = _a5 - _b5;
                ctx.N = (int)_s5 < 0; ctx.Z = _s5 == 0; ctx.V = (int)(((_a5 ^ _b5) & (_a5 ^ _s5))) < 0;
                // The hold counter for key bit 0x2 at 0x2025668 increments only while it is at
                // most 99, so it saturates at 100.
                if (!ctx.Z && ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _l3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = ctx.R2 + 1;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);  // strh	r0, [r4]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l3;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
            ctx.R1 = 0x2025668; // ldr	r1, =0x2025668
            ctx.R0 = (uint)Loads.Halfword(ctx.R1, 67109888u); // ldrh	r0, [r1]
            // Release test: count - 2, sign-extended and compared unsigned with 9, is true only
            // for counts 2..11. Counts 0 and 1 become negative and so huge unsigned, and longer
            // holds exceed 9. For example, count 5 gives 3 and sets the flag, while count 12 gives
            // 10 and does not.
            ctx.R0 = ctx.R0 - 2; // subs	r0, #2
            ctx.R0 = ctx.R0 << 16; // lsls	r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 16; // asrs	r0, r0, #0x10
            ctx.R4 = ctx.R1; // mov	r4, r1
            uint _v0_2 = ctx.R0;
            uint _v1_0 = 9;
            uint _c0 = _v0_2 - _v1_0;
            ctx.Z = _c0 == 0;
            ctx.C = _v0_2 >= _v1_0;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write16(ctx.R3 + 6, (ushort)ctx.R5);  // strh	r5, [r3, #6]
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // On release the counter is reset. r2 is zero here because the masked key bit was
            // zero.
            Memory.Write16(ctx.R4, (ushort)ctx.R2);  // strh	r2, [r4]
        _l3:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            ctx.R1 = (uint)Loads.Halfword(ctx.R3, 7143533u); // ldrh	r1, [r3]
            ctx.R5 = 128;  // movs	r5, #0x80
            // 0x80 << 1 = 0x100, the key bit tracked by the second counter at 0x202566A.
            ctx.R5 = ctx.R5 << 1;
            ctx.R0 = ctx.R5;  // mov	r0, r5
            ctx.R0 = ctx.R0 & ctx.R1;  // ands	r0, r1
            ctx.R0 = ctx.R0 << 16;  // lsls	r0, r0, #0x10
            ctx.R2 = ctx.R0 >> 16;  // asrs	r2, r0, #0x10
            uint _v0_3 = ctx.R2;
            ctx.Z = (_v0_3 == 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                ctx.R1 = (uint)Loads.Halfword(ctx.R4 + 2, 1604345760u); // ldrh	r1, [r4, #2]
                ctx.R6 = 2;  // movs	r6, #2
                ctx.R0 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R6, 3692092432u); // ldrsh	r0, [r4, r6]
                uint _a6 = ctx.R0;
                uint _b6 = 99;
                uint _s6 = _a6 - _b6;
                ctx.N = (int)_s6 < 0; ctx.Z = _s6 == 0; ctx.C = _a6 >= _b6; ctx.V = (int)(((_a6 ^ _b6) & (_a6 ^ _s6))) < 0;
                if (!ctx.Z && ((ctx.N ? 1 : 0) == (ctx.V ? 1 : 0)))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _l4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                uint _a7 = ctx.R1;
                uint _b7 = 1;
                uint _s7 = _a7 + _b7;
                ctx.C = _s7 < _a7; ctx.V = (int)(((_a7 ^ _s7) & (_b7 ^ _s7))) < 0;
                ctx.R0 = _s7; // adds r0, r1, #1
                Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0);  // strh	r0, [r4, #2]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = (uint)Loads.Halfword(ctx.R4 + 2, 67109888u); // ldrh	r0, [r4, #2]
            ctx.R0 = ctx.R0 - 2; // subs	r0, #2
            ctx.R0 = ctx.R0 << 16; // lsls	r0, r0, #0x10
            ctx.R0 = ctx.R0 >> 16; // asrs	r0, r0, #0x10
            uint _v0_4 = ctx.R0;
            uint _v1_1 = 9;
            uint _c1 = _v0_4 - _v1_1;
            ctx.Z = _c1 == 0;
            ctx.C = _v0_4 >= _v1_1;
            ctx.V = (int)(((_v0_4 ^ _v1_1) & (_v0_4 ^ _c1))) < 0;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = (uint)Loads.Halfword(ctx.R3 + 6, 1124614920u); // ldrh	r1, [r3, #6]
                uint _a8 = ctx.R5;
                uint _b8 = 0;
                uint _s8 = _a8 + _b8;
                ctx.C = _s8 < _a8; ctx.V = (int)(((_a8 ^ _s8) & (_b8 ^ _s8))) < 0;
                ctx.R0 = _s8; // adds r0, r5, #0
                // OR keeps a bit-2 release flag already set this frame.
                ctx.R0 = ctx.R0 | ctx.R1;  // orrs	r0, r1
                Memory.Write16(ctx.R3 + 6, (ushort)ctx.R0);  // strh	r0, [r3, #6]
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R4 + 2, (ushort)ctx.R2);  // strh	r2, [r4, #2]
        _l4:;
            Scheduler.Cycles += 15 + CPUTiming.ROMFetch(3, 7, 6, 15, 2);
            // The four halfwords at r3 (+0 to +6) are ORed into 0x2025638, so bits accumulate
            // across frames; nothing here clears them.
            ctx.R2 = 0x2025638; // ldr	r2, =0x2025638
            ctx.R0 = (uint)Loads.Halfword(ctx.R2, 1124614920u); // ldrh	r0, [r2]
            ctx.R1 = (uint)Loads.Halfword(ctx.R3, 2148565008u); // ldrh	r1, [r3]
            ctx.R0 = ctx.R0 | ctx.R1; // orrs	r0, r1
            Memory.Write16(ctx.R2, (ushort)ctx.R0);  // strh	r0, [r2]
            ctx.R0 = (uint)Loads.Halfword(ctx.R2 + 2, 1124614920u); // ldrh	r0, [r2, #2]
            ctx.R1 = (uint)Loads.Halfword(ctx.R3 + 2, 2152759376u); // ldrh	r1, [r3, #2]
            ctx.R0 = ctx.R0 | ctx.R1; // orrs	r0, r1
            Memory.Write16(ctx.R2 + 2, (ushort)ctx.R0);  // strh	r0, [r2, #2]
            ctx.R0 = (uint)Loads.Halfword(ctx.R2 + 4, 1124614920u); // ldrh	r0, [r2, #4]
            ctx.R1 = (uint)Loads.Halfword(ctx.R3 + 4, 2156953744u); // ldrh	r1, [r3, #4]
            ctx.R0 = ctx.R0 | ctx.R1; // orrs	r0, r1
            Memory.Write16(ctx.R2 + 4, (ushort)ctx.R0);  // strh	r0, [r2, #4]
            ctx.R0 = (uint)Loads.Halfword(ctx.R2 + 6, 1124614920u); // ldrh	r0, [r2, #6]
            ctx.R1 = (uint)Loads.Halfword(ctx.R3 + 6, 2161148112u); // ldrh	r1, [r3, #6]
            ctx.R0 = ctx.R0 | ctx.R1; // orrs	r0, r1
            Memory.Write16(ctx.R2 + 6, (ushort)ctx.R0);  // strh	r0, [r2, #6]
            ctx.R2 = 0x202562C; // ldr	r2, =0x202562C
            ctx.R0 = (uint)Loads.Halfword(ctx.R3, 1124614920u); // ldrh	r0, [r3]
            // OR-ing this constant always sets bit 0, so the multiplier is odd. An odd multiplier
            // is invertible mod 2^32, so a nonzero running value at 0x202562C never collapses to
            // zero, while a zero value stays zero forever.
            ctx.R1 = 88742977;  // ldr	r1, =0x54A1C41
            ctx.R0 = ctx.R0 | ctx.R1; // orrs	r0, r1
            ctx.R1 = (uint)Loads.Word(ctx.R2, 1611685904u); // ldr	r1, [r2]
            // Multiply timing depends on r0, the multiplier operand, so it is charged before r0 is
            // replaced by the product.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint _r0_0 = ctx.R1 * ctx.R0;
            ctx.R0 = _r0_0;
            ctx.N = (int)_r0_0 < 0;
            ctx.Z = _r0_0 == 0;
            Memory.Write32(ctx.R2, ctx.R0);  // str	r0, [r2]
            uint _p4 = ctx.R13;
            uint _p5 = _p4;
            ctx.R4 = (uint)Memory.Read32(_p5, 1191200512u);                 // pop	{r4-r6}
            ctx.R5 = (uint)Memory.Read32(_p5 + 4, 1191200512u);
            ctx.R6 = (uint)Memory.Read32(_p5 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_p5, 3);
            ctx.R13 = _p4 + 12;
            uint _p6 = ctx.R13;
            uint _p7 = _p6;
            ctx.R0 = (uint)Memory.Read32(_p7, 1446532664u);                 // pop	{r0}
            ctx.R13 = _p6 + 4;
            uint _r0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r0, (_r0 & 1) != 0);
            // Returning to the caller's address is the normal path. Any other target is dispatched
            // indirectly, except one inside this function's own address range, which raises
            // JumpError instead.
            if ((_r0 & ~(uint)1) != savedLR)
            {
                if ((_r0 & ~(uint)1) - (uint)0x8004956 < (uint)0xA5 * 2)
                    throw JumpError("UpdateInput", 134236818, _r0);
                IndirectJump(ctx, _r0);
            }
        }
        /// <summary>
        /// Does no work beyond charging one instruction fetch and servicing due events before
        /// returning through LR.
        /// </summary>
        public static void nullsub_6(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint _r0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r0, (_r0 & 1) != 0);
            if ((_r0 & ~(uint)1) != savedLR)
            {
                IndirectJump(ctx, _r0);
            }
        }
        /// <summary>
        /// Fills r2 entries of 24 bytes starting at r0. The source is the pointer list whose
        /// address is the word at r1+4. Each list element points to a record whose first signed
        /// halfword is a count.
        /// </summary>
        public static void ReadAnimatedColorData(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint _p0 = ctx.R13;
            uint _p1 = _p0 - 12;
            Memory.Write32(_p1, ctx.R4);
            Memory.Write32(_p1 + 4, ctx.R5);
            Memory.Write32(_p1 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_p1, 3);
            ctx.R13 = _p0 -12 ;         // push {r4-r5,r14}
            ctx.R3 = ctx.R0;        // mov	r3, r0
            ctx.R4 = (uint)Loads.Word(ctx.R1 + 4, 3709656348u); // ldr	r4, [r1, #4]
            uint _c0_0 = ctx.R2;
            uint _c1_0 = 0;
            uint _c2_0 = _c0_0 - _c1_0;
            ctx.N = (int)_c2_0 < 0; ctx.Z = _c2_0 == 0; ctx.C = _c0_0 >= _c1_0; ctx.V = (int)(((_c0_0 ^ _c1_0) & (_c0_0 ^ _c2_0))) < 0;
            // If r2 is zero or negative (signed), the loop is skipped and no entry is written.
            if (ctx.Z || ((ctx.N ? 1 : 0) != (ctx.V ? 1 : 0)))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l2;
            }
        _l0:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            // Events are serviced on every iteration, so event handling is not held back until the
            // whole table is done.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint _p2 = ctx.R4;
            uint _p3 = _p2;
            ctx.R1 = (uint)Memory.Read32(_p3, 1598578504u); // ldr	r1, [r4]
            ctx.R4 = _p2 + 4;
            ctx.R5 = 0;  // movs	r5, #0
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R1 + ctx.R5, 3490893842u); // ldrsh	r0, [r1, r5]
            uint _v0_0 = ctx.R0;
            ctx.Z = (_v0_0 == 0);
            // A zero count writes only the entry's first word, as zero. The other 20 bytes keep
            // whatever they held.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 4, 7, 1);
                ctx.R0 = 128;  // movs	r0, #0x80
                // 0x80 << 24 = 0x80000000, so only the top bit of the entry's first word is set.
                ctx.R0 = ctx.R0 << 24; // lsls	r0, r0, #0x18
                Memory.Write32(ctx.R3, ctx.R0);  // str	r0, [r3]
                ctx.R0 = (uint)Loads.Halfword(ctx.R1 + 2, 2286454856u); // ldrh	r0, [r1, #2]
                Memory.Write16(ctx.R3 + 6, (ushort)ctx.R0);  // strh	r0, [r3, #6]
                ctx.R0 = (uint)Loads.Halfword(ctx.R1 + 2, 487070984u); // ldrh	r0, [r1, #2]
                Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);  // strh	r0, [r3, #4]
                ctx.R0 = ctx.R1 + 4; // adds	r0, r1, #4
                Memory.Write32(ctx.R3 + 8, ctx.R0);  // str	r0, [r3, #8]
                // Both +8 and +12 start at the first 4-byte element, just after the record's
                // header word.
                Memory.Write32(ctx.R3 + 12, ctx.R0);  // str	r0, [r3, #0xC]
                ctx.R5 = 0;  // movs	r5, #0
                ctx.R0 = (uint)Loads.SignedHalfword(ctx.R1 + ctx.R5, 805580804u); // ldrsh	r0, [r1, r5]
                // End pointer = record + 4 + 4*count. For example, count 3 gives record + 16, one
                // past the last element.
                ctx.R0 = ctx.R0 << 2; // lsls	r0, r0, #2
                ctx.R0 = ctx.R0 + 4; // adds	r0, #4
                ctx.R0 = ctx.R1 + ctx.R0; // adds	r0, r1, r0
                Memory.Write32(ctx.R3 + 16, ctx.R0);  // str	r0, [r3, #0x10]
                // +20 holds a copy of the first element's word.
                ctx.R0 = (uint)Loads.Word(ctx.R1 + 4, 3758153728u); // ldr	r0, [r1, #4]
                Memory.Write32(ctx.R3 + 20, ctx.R0);  // str	r0, [r3, #0x14]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32(ctx.R3, ctx.R0);  // str	r0, [r3]
        _l1:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R3 = ctx.R3 + 24; // adds	r3, #0x18
            ctx.R2 = ctx.R2 - 1; // subs	r2, #1
            uint _a0_0 = ctx.R2;
            uint _a1_0 = 0;
            uint _m2 = _a0_0 - _a1_0;
            ctx.N = (int)_m2 < 0;
            ctx.Z = _m2 == 0;
            ctx.C = _a0_0 >= _a1_0;
            ctx.V = (int)(((_a0_0 ^ _a1_0) & (_a0_0 ^ _m2))) < 0;
            // r2 counts down, and the loop ends only when it reaches exactly zero. The entry check
            // ensures it starts positive.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _l0;
            }
        _l2:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _p4 = ctx.R13;
            uint _p5 = _p4;
            ctx.R4 = (uint)Memory.Read32(_p5, 1191200512u);                 // pop	{r4-r5}
            ctx.R5 = (uint)Memory.Read32(_p5 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_p5, 2);
            ctx.R13 = _p4 + 8;
            uint _p6 = ctx.R13;
            uint _p7 = _p6;
            ctx.R0 = (uint)Memory.Read32(_p7, 0u);                 // pop	{r0}
            ctx.R13 = _p6 + 4;
            uint _r0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r0, (_r0 & 1) != 0);
            // Same return check as in UpdateInput, against this function's own address range.
            if ((_r0 & ~(uint)1) != savedLR)
            {
                if ((_r0 & ~(uint)1) - (uint)0x8004AA6 < (uint)0x24 * 2)
                    throw JumpError("ReadAnimatedColorData", 134236908, _r0);
                IndirectJump(ctx, _r0);
            }
        }
    }
}
