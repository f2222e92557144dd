/*
 * Shows a status window on a guest machine modelled by RecompContext. Registers live in ctx, guest
 * memory is reached through the Read/Write helpers, and every step charges cycles to Scheduler.
 * The method saves registers, zeroes a 96-byte block in a 212-byte stack frame, fills a few fields
 * and copies the block to a second area that is passed to DungeonShowWindows. It then prints two
 * strings taken from calls on its R0 argument. After that it polls input once per frame until a
 * confirm or cancel condition appears, plays the matching sound, waits, restores registers and
 * returns through the saved link value.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes its argument in ctx.R0 and keeps it in R10 across calls; R8, R9 and R10 are
            /// saved and restored so callers see them unchanged. Before each call, R14 gets an odd
            /// value that is one above the address later passed to TryResumeAt.
            /// </summary>
            public static void ShowStatusInfoWindow(RecompContext ctx)
            {
                // Bit 0 is cleared because a Thumb-state link value carries it, and the epilogue
                // compares the popped target against this masked value.
                uint returnAddress = ctx.R14 & ~1u; // The address to return to when this function finishes.

                Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
                // Events are serviced only once the accumulated cycle count reaches
                // Scheduler.NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                { uint __t = ctx.R13; uint __a = (__t-16); Write32(__a, ctx.R4); Write32(__a + 4, ctx.R5); Write32(__a + 8, ctx.R6); Write32(__a + 12, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 4); ctx.R13 = (__t-16); }
                // R8–R10 are moved into the already saved R4–R6 so they can be pushed as a second
                // 12-byte group.
                ctx.R6 = ctx.R10;
                ctx.R5 = ctx.R9;
                ctx.R4 = ctx.R8;
                { uint __t = ctx.R13; uint __a = (__t-12); Write32(__a, ctx.R4); Write32(__a + 4, ctx.R5); Write32(__a + 8, ctx.R6); Scheduler.Cycles -= CPUTiming.SequentialSaving(__a, 3); ctx.R13 = (__t-12); }
                // Reserves 212 bytes on top of the 28 pushed. Key offsets are sp+4 for input
                // state, sp+16 for the copied window block, sp+112 for the template block and
                // sp+208 for four small bytes.
                ctx.R13 = ctx.R13-212;
                // R10 keeps the argument for the later sub_808E4FC and sub_808E51C calls.
                ctx.R10 = ctx.R0;
                ctx.R0 = ctx.R13+16;
                ctx.R8 = ctx.R0;
                // R5 points at the template block; the following add of zero copies it to R0 as
                // memset's destination and leaves C and V clear.
                ctx.R5 = ctx.R13+112;
                { ulong __t = ctx.R5; ulong __a = (0u); ulong __v = (__t + __a); ctx.C = __v < __t; ctx.V = ((ulong)(uint)((__t ^ __v) & (__a ^ __v)) >> 31) != 0; ctx.R0 = (uint)__v; }
                ctx.R1 = 0u;
                { uint __val = (96u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R2 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621307u;
                // memset(sp+112, 0, 96) zeroes the template, so only the fields written below
                // differ from zero.
                Funcs.memset(ctx);
                // When an unwind is in progress and TryResumeAt rejects this point, the method
                // returns at once and skips every remaining step.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621306u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(14, 9, 9, 1, 0);
                ctx.R0 = 6u;
                // sp+116 is a word inside the zeroed template. The stores that follow set the
                // halfwords at +120, +122, +124, +126 and +128 to 2, 2, 26, 12 and 12.
                Write32(ctx.R13 + 116, ctx.R0);
                ctx.R1 = ctx.R13+120;
                ctx.R6 = 0u;
                ctx.R0 = 0u;
                // R9 stays 0 for the rest of the body and is later stored at [sp] as the stacked
                // fifth argument of both print calls.
                ctx.R9 = ctx.R0;
                ctx.R0 = 2u;
                Write16(ctx.R1, (ushort)ctx.R0);
                Write16((ctx.R1+2), (ushort)ctx.R0);
                ctx.R1 = ctx.R13+124;
                ctx.R0 = 26u;
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R0 = (ctx.R0+126);
                ctx.R1 = 12u;
                Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = ctx.R13+128;
                Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = ctx.R13+132;
                ctx.R4 = ctx.R13+208;
                // sp+132 receives the address sp+208, so the block points into this same frame at
                // the four bytes written after the memcpy. That pointer is only meaningful while
                // the frame exists.
                Write32(ctx.R0, ctx.R4);
                ctx.R0 = ctx.R13+136;
                // Three entries 24 bytes apart, at sp+136, sp+160 and sp+184, each get 3 in their
                // second word.
                ctx.R1 = 3u;
                Write32(ctx.R0+4, ctx.R1);
                ctx.R0 = ctx.R13+160;
                Write32(ctx.R0+4, ctx.R1);
                ctx.R0 = ctx.R13+184;
                Write32(ctx.R0+4, ctx.R1);
                ctx.R0 = ctx.R8;
                { ulong __t = ctx.R5; ulong __a = (0u); ulong __v = (__t + __a); ctx.C = __v < __t; ctx.V = ((ulong)(uint)((__t ^ __v) & (__a ^ __v)) >> 31) != 0; ctx.R1 = (uint)__v; }
                { uint __val = (96u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R2 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621373u;
                // Copies the 96-byte template from sp+112 to sp+16 (R8); the pointer at +132 is
                // copied unchanged and still refers to sp+208.
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621372u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13+4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621379u;
                // ResetTouchScreenMenuInput receives sp+4; the input loop later reads the bytes at
                // sp+5 and sp+6 of that area.
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621378u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 2, 0);
                ctx.R0 = 1u;
                // R4 still equals sp+208, so the bytes at sp+208 to sp+211 become 1, 0, 16, 0
                // before the window block that references them is shown.
                Write8(ctx.R4, (byte)ctx.R0);
                Write8((ctx.R4+1), (byte)ctx.R6);
                ctx.R0 = 16u;
                Write8((ctx.R4+2), (byte)ctx.R0);
                Write8((ctx.R4+3), (byte)ctx.R6);
                ctx.R0 = ctx.R8;
                { uint __val = (1u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R1 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621399u;
                // DungeonShowWindows receives the copied block at sp+16 and 1 in R1.
                Funcs.DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621398u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint __val = (0u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R0 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621405u;
                // sub_80073B8 here and sub_80073E0 later are both called with 0, and they bracket
                // the two print calls.
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621404u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621411u;
                Funcs.sub_808E4FC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621410u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                { ulong __t = ctx.R0; ulong __a = (0u); ulong __v = (__t + __a); ctx.N = ((long)(int)__v) < 0; ctx.Z = __v == 0u; ctx.C = __v < __t; ctx.V = ((ulong)(uint)((__t ^ __v) & (__a ^ __v)) >> 31) != 0; ctx.R1 = (uint)__v; }
                ctx.R0 = 33742424u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621419u;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621418u))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                ctx.R0 = (uint)135260516; // Relocated non-NULL address
                // R2 is loaded from a literal at a fixed guest address and becomes the string
                // argument of the first print call, with R0=16, R1=0, R3=0 and 0 at [sp].
                ctx.R2 = Word(ctx.R0, 2415955968u);
                ctx.R0 = ctx.R9;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 16u;
                ctx.R1 = 0u;
                { uint __val = (0u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R3 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621437u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621436u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621443u;
                // sub_808E51C also receives the saved argument, and its return value is passed as
                // R2 to the second print call with R0=8 and R1=16.
                Funcs.sub_808E51C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621442u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                { ulong __t = ctx.R0; ulong __a = (0u); ulong __v = (__t + __a); ctx.C = __v < __t; ctx.V = ((ulong)(uint)((__t ^ __v) & (__a ^ __v)) >> 31) != 0; ctx.R2 = (uint)__v; }
                ctx.R0 = ctx.R9;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 8u;
                ctx.R1 = 16u;
                { uint __val = (0u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R3 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621459u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621458u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint __val = (0u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R0 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621465u;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621464u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 is repointed to sp+4 so the loop can read the bytes at R4+1 and R4+2.
                ctx.R4 = ctx.R13+4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loop is entered at its input-reading step, not at the cancel test.
                goto l_08062938;
            l_08062924:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Each pass back through the loop can service pending events here, so the wait
                // keeps the scheduler running.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 2u;
                // R1 still holds the halfword loaded after DungeonRunFrameActions because no call
                // occurs in between, and a set bit 1 means cancel.
                ctx.R0 = ctx.R0 & ctx.R1;
                { uint __val = (ctx.R0 - (0u)); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.C = ctx.R0 >= (0u); ctx.V = ((ulong)(uint)((ctx.R0 ^ (0u)) & (ctx.R0 ^ __val)) >> 31) != 0; }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_08062932;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // With bit 1 clear, a nonzero byte at sp+6 also means cancel; zero sends control
                // back for another frame.
                ctx.R0 = Read8((ctx.R4 + 2), 3489845250u);
                { uint __val = (ctx.R0 - (0u)); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.C = ctx.R0 >= (0u); ctx.V = ((ulong)(uint)((ctx.R0 ^ (0u)) & (ctx.R0 ^ __val)) >> 31) != 0; }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_08062938;
                }
            l_08062932:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621495u;
                // The cancel path plays its sound and then jumps past the confirmation sound.
                Funcs.PlayDungeonCancelSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621494u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_0806295C;
            l_08062938:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13+4;
                { uint __val = (0u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R1 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621505u;
                // GetTouchScreenMenuInput(sp+4, 0) refreshes the input state held in the frame.
                Funcs.GetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621504u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint __val = (22u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R0 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621511u;
                // DungeonRunFrameActions(22) runs once per loop pass.
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621510u))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = (uint)33707504; // Relocated non-NULL address
                // Reads the halfword at offset 2 from a fixed guest address, where a set bit 0
                // selects confirm. For example, the value 3 has bit 0 set, so confirm wins even
                // though bit 1 is also set.
                ctx.R1 = Halfword((ctx.R0 + 2), 1074282504u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                { uint __val = (ctx.R0 - (0u)); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.C = ctx.R0 >= (0u); ctx.V = ((ulong)(uint)((ctx.R0 ^ (0u)) & (ctx.R0 ^ __val)) >> 31) != 0; }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_08062958;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // With bit 0 clear, a nonzero byte at sp+5 also confirms; otherwise control goes
                // to the cancel tests.
                ctx.R0 = Read8((ctx.R4 + 1u), 3504722149u);
                { uint __val = (ctx.R0 - (0u)); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.C = ctx.R0 >= (0u); ctx.V = ((ulong)(uint)((ctx.R0 ^ (0u)) & (ctx.R0 ^ __val)) >> 31) != 0; }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_08062924;
                }
            l_08062958:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621533u;
                Funcs.PlayDungeonConfirmationSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621532u))
                    return;
            l_0806295C:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 4u;
                { uint __val = (62u); ctx.N = (int)__val < 0; ctx.Z = __val == 0u; ctx.R1 = __val; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134621541u;
                // Both exit paths meet here and call DungeonWaitFrames_Async(4, 62).
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134621540u))
                    return;
                // Releases the 212 bytes, then pops the second push group into R3–R5 and moves it
                // back to R8–R10 before popping R4–R6, which reverses the prologue.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                { ulong __t = ctx.R13; ulong __a = (212); ulong __v = (__t + __a); ctx.R13 = (uint)__v; }
                { uint __val = (ctx.R13 + 0); ctx.R3 = Read32(__val, 1184974497u); ctx.R4 = Read32(__val + 4, 1184974497u); ctx.R5 = Read32(__val + 8, 1184974497u); Scheduler.Cycles -= CPUTiming.SequentialSaving(__val, 3); } ctx.R13 += 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                // The final pop takes the saved R14 into R0. If it matches returnAddress the
                // method simply returns; a target inside this function's own range throws
                // JumpError, and any other target is handed to Recomp.IndirectJump.
                ctx.R10 = ctx.R5;
                { uint __val = (ctx.R13 + 0); ctx.R4 = Read32(__val, 1191200512u); ctx.R5 = Read32(__val + 4, 1191200512u); ctx.R6 = Read32(__val + 8, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(__val, 3); } ctx.R13 += 12;
                { uint __val = (ctx.R13+0); ctx.R0 = Read32(__val, 1441814000u); ctx.R13 += 4; uint __target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1u) != 0); if ((__target & ~1u) != returnAddress) { if ((__target & ~1u) >= 134621278u && (__target & ~1u) < 134621560u) throw Recomp.JumpError("ShowStatusInfoWindow", 134621554u, __target); Recomp.IndirectJump(ctx, __target); } }
            }
        }
    }
}
