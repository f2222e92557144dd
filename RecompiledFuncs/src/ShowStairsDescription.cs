/*
 * Runs a stairs description screen on the emulated ARM context. It builds a 96-byte window
 * template on the stack, shows windows from a copy of it, and prints two strings chosen through
 * two tables indexed by the floor type. It then polls input each frame until a cancel, or until a
 * confirm arrives when no entries exist. Confirming when entries exist pages through one
 * ShowStatusDescriptionMenu call per entry counted by PrepareStatusStringArrays, then rebuilds the
 * whole screen from LoopStart. The only state is the guest registers, flags and stack memory in
 * ctx and AGBModern.Memory, and cycles are charged to AGBModern.Scheduler throughout.
 */
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Callee-saved R4-R10 are pushed on entry and restored at Exit, and SP comes back to
            /// its entry value once the 20, 12 and 232 byte areas are released. Every callee takes
            /// its arguments in R0-R3, plus a fifth word at [sp] where one is written, and returns
            /// its result in R0.
            /// </summary>
            public static void ShowStairsDescription(RecompContext ctx)
            {
                // Keeps the caller's return address with the Thumb bit cleared, so the final bx
                // can tell a plain return apart from any other jump target.
                uint r14 = ctx.R14 & ~1u;
                // push {r4-r7, r14}
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 3, 3, 0, 0);
                // Services pending scheduler events before the body starts if the cycle count has
                // already reached the next event.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Emulates push {r4-r7, r14}: the lowest register goes to the lowest address of
                // the 20 bytes below SP, and SP moves only after all five stores. SequentialSaving
                // then gives back cycles, because the five stores form one sequential burst.
                uint __sp_bak = ctx.R13;
                uint __addr_6 = __sp_bak - 20;
                AGBModern.Memory.Write32(__addr_6 + 0, ctx.R4);
                AGBModern.Memory.Write32(__addr_6 + 4, ctx.R5);
                AGBModern.Memory.Write32(__addr_6 + 8, ctx.R6);
                AGBModern.Memory.Write32(__addr_6 + 12, ctx.R7);
                AGBModern.Memory.Write32(__addr_6 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_6, 5);
                ctx.R13 = __sp_bak - 20;
                // mov r7, r10
                ctx.R7 = ctx.R10;
                // mov r6, r9
                ctx.R6 = ctx.R9;
                // mov r5, r8
                ctx.R5 = ctx.R8;
                // push {r5-r7}
                uint __sp_bak_4 = ctx.R13;
                // R8-R10 were first copied into R5-R7, because Thumb push only takes low registers
                // and LR. This second push stores them 12 bytes lower, and Exit pops them back
                // through R3-R5.
                uint __addr_10 = __sp_bak_4 - 12;
                AGBModern.Memory.Write32(__addr_10 + 0, ctx.R5);
                AGBModern.Memory.Write32(__addr_10 + 4, ctx.R6);
                AGBModern.Memory.Write32(__addr_10 + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_10, 3);
                ctx.R13 = __sp_bak_4 - 12;
                // sub sp, sp, #0xe8
                ctx.R13 = (uint)(ctx.R13 - 232);
                // add r0, sp, #0x20
                uint __ofs_11 = ctx.R13;
                // Frame layout after the 232-byte sub: [sp] holds the fifth call argument and sp+4
                // starts the word array filled by PrepareStatusStringArrays. sp+0x14 (R5) is the
                // touch-menu input block, sp+0x20 is the 96-byte window block, sp+0x80 (R10) is
                // its template, sp+0xe0 (R9) holds four bytes, and sp+0xe4 holds the address of
                // sp+0x20.
                uint __rhs_12 = (uint)32;
                uint __res_13 = __ofs_11 + __rhs_12;
                ctx.C = __res_13 < __ofs_11;
                ctx.V = ((((__ofs_11 ^ __res_13) & (__rhs_12 ^ __res_13)) & 0x80000000U) != 0);
                ctx.R0 = __res_13;
                // str r0, [sp, #0xe4]
                AGBModern.Memory.Write32((uint)(ctx.R13 + 228), ctx.R0);
                // add r1, sp, #0x80
                ctx.R1 = (uint)(ctx.R13 + 128);
                // mov r10, r1
                ctx.R10 = ctx.R1;
                // add r0, sp, #0xe0
                ctx.R0 = (uint)(ctx.R13 + 224);
                // mov r9, r0
                ctx.R9 = ctx.R0;
                // add r5, sp, #0x14
                ctx.R5 = (uint)(ctx.R13 + 20);
            // Start of each full redraw, reached first after setup, again from ConfirmMenu when R6
            // is negative as a signed value, and from EndDescr after the last page. R5, R9 and R10
            // are set before this label and this method never reassigns them afterwards, so each
            // pass works on the same stack areas.
            LoopStart:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Loop heads check the scheduler, so a long stay in this screen still lets pending
                // events run.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // mov r0, r10
                ctx.R0 = ctx.R10;
                // mov r1, #0
                ctx.R1 = 0;
                // mov r2, #0x60
                uint __imm_14 = 96;
                ctx.N = (int)__imm_14 < 0;
                ctx.Z = __imm_14 == 0;
                // R2 = 96 is the template size, and the same count is used for the memcpy below.
                ctx.R2 = __imm_14;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl memset
                ctx.R14 = 134629987;
                // memset(R10, 0, 96) clears the template, so every byte not written below is zero
                // on every pass.
                Funcs.memset(ctx);
                // If a callee left the runtime unwinding, this method continues only when
                // TryResumeAt accepts this call site. Otherwise it returns at once and leaves the
                // unwind to its caller. The same check follows every call below.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629986u)) return;

                // Fills the zeroed template at offsets from sp+0x80: word 6 at +4, halfword 2 at
                // +8 and +0xa, 26 at +0xc, and 12 at +0xe and +0x10. It also writes the sp+0xe0
                // pointer at +0x14, and word 3 at +0x1c, +0x34 and +0x4c (each a [r0, #4] store).
                // Halfword stores keep only the low 16 bits of R1.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 9, 9, 2, 0);
                // add r1, sp, #0x84
                ctx.R1 = (uint)(ctx.R13 + 132);
                // mov r0, #6
                ctx.R0 = 6;
                // str r0, [r1]
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                // add r0, sp, #0x88
                ctx.R0 = (uint)(ctx.R13 + 136);
                // mov r1, #2
                ctx.R1 = 2;
                // strh r1, [r0]
                AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                // strh r1, [r0, #2]
                AGBModern.Memory.Write16((uint)((ctx.R0 + 2)), (ushort)(ctx.R1));
                // add r1, sp, #0x8c
                ctx.R1 = (uint)(ctx.R13 + 140);
                // mov r0, #0x1a
                ctx.R0 = 26;
                // strh r0, [r1]
                AGBModern.Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                // add r0, sp, #0x8e
                uint __ofs_A = ctx.R13;
                // C and V are set as a Thumb add sets them; the result is simply the address
                // sp+0x8e.
                uint __rhs_B = (uint)142;
                uint __res_C = __ofs_A + __rhs_B;
                ctx.C = __res_C < __ofs_A;
                ctx.V = ((((__ofs_A ^ __res_C) & (__rhs_B ^ __res_C)) & 0x80000000U) != 0);
                ctx.R0 = __res_C;
                // mov r1, #0xc
                ctx.R1 = 12;
                // strh r1, [r0]
                AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                // add r0, sp, #0x90
                ctx.R0 = (uint)(ctx.R13 + 144);
                // strh r1, [r0]
                AGBModern.Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                // add r0, sp, #0x94
                ctx.R0 = (uint)(ctx.R13 + 148);
                // mov r1, r9
                ctx.R1 = ctx.R9;
                // str r1, [r0]
                AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                // add r0, sp, #0x98
                ctx.R0 = (uint)(ctx.R13 + 152);
                // mov r1, #3
                ctx.R1 = 3;
                // str r1, [r0, #4]
                AGBModern.Memory.Write32((uint)((ctx.R0 + 4)), ctx.R1);
                // add r0, sp, #0xb0
                ctx.R0 = (uint)(ctx.R13 + 176);
                // str r1, [r0, #4]
                AGBModern.Memory.Write32((uint)((ctx.R0 + 4)), ctx.R1);
                // add r0, sp, #0xc8
                ctx.R0 = (uint)(ctx.R13 + 200);
                // str r1, [r0, #4]
                AGBModern.Memory.Write32((uint)((ctx.R0 + 4)), ctx.R1);
                // ldr r0, [sp, #0xe4]
                ctx.R0 = Loads.Word((uint)(ctx.R13 + 228), 576725600u);
                // mov r1, r10
                ctx.R1 = ctx.R10;
                // mov r2, #0x60
                uint __imm_15 = 96;
                ctx.N = (int)__imm_15 < 0;
                ctx.Z = __imm_15 == 0;
                ctx.R2 = __imm_15;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl memcpy
                ctx.R14 = 134630049;
                // memcpy(dest, R10, 96) copies the finished template into the block at sp+0x20.
                // The destination address was reloaded from sp+0xe4 because R0 had been
                // overwritten. DungeonShowWindows later receives this copy, not the template.
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630048u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r0, sp, #0x14
                ctx.R0 = (uint)(ctx.R13 + 20);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ResetTouchScreenMenuInput
                ctx.R14 = 134630055;
                // Resets the input block at sp+0x14 before any polling. The same block goes to
                // GetTouchScreenMenuInput and ShowStatusDescriptionMenu, and its bytes +1 and +2
                // are tested after each frame.
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630054u)) return;

                // Writes 1, 0, 16, 0 into the four bytes at sp+0xe0. The copied block already
                // holds a pointer to these bytes at its +0x14 field, so the values are in place
                // before DungeonShowWindows reads that block.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 4, 4, 1, 0);
                // mov r0, #1
                ctx.R0 = 1;
                // mov r1, r9
                ctx.R1 = ctx.R9;
                // strb r0, [r1]
                AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));
                // mov r0, #0
                ctx.R0 = 0;
                // strb r0, [r1, #1]
                AGBModern.Memory.Write8((uint)((ctx.R1 + 1)), (byte)(ctx.R0));
                // mov r0, #0x10
                ctx.R0 = 16;
                // strb r0, [r1, #2]
                AGBModern.Memory.Write8((uint)((ctx.R1 + 2)), (byte)(ctx.R0));
                // mov r0, #0
                ctx.R0 = 0;
                // strb r0, [r1, #3]
                AGBModern.Memory.Write8((uint)((ctx.R1 + 3)), (byte)(ctx.R0));
                // ldr r0, [sp, #0xe4]
                ctx.R0 = Loads.Word((uint)(ctx.R13 + 228), 4158322650u);
                // mov r1, #0
                uint __imm_16 = 0;
                ctx.N = (int)__imm_16 < 0;
                ctx.Z = __imm_16 == 0;
                ctx.R1 = __imm_16;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonShowWindows
                ctx.R14 = 134630081;
                // DungeonShowWindows gets the window block at sp+0x20 in R0 and 0 in R1.
                Funcs.DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630080u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetFloorType
                ctx.R14 = 134630085;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630084u)) return;

                // GetFloorType's result arrives in R0. The add with 0 copies it to R4 and only
                // recomputes V.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // add r4, r0, #0
                uint __ofs_1D = ctx.R0;
                uint __rhs_1E = (uint)0;
                uint __res_1F = __ofs_1D + __rhs_1E;
                ctx.V = ((((__ofs_1D ^ __res_1F) & (__rhs_1E ^ __res_1F)) & 0x80000000U) != 0);
                ctx.R4 = __res_1F;
                // lsl r4, r4, #0x18
                ctx.R4 = ctx.R4 << 24;
                // lsr r4, r4, #0x18
                uint __res_20 = ctx.R4 >> 24;
                ctx.C = (ctx.R4 & 0x800000U) != 0;
                ctx.R4 = __res_20;
                // mov r0, #0
                uint __imm_21 = 0;
                ctx.N = (int)__imm_21 < 0;
                ctx.Z = __imm_21 == 0;
                ctx.R0 = __imm_21;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80073B8
                ctx.R14 = 134630097;
                // R4 still holds the byte index when this call returns; it is scaled and used
                // below.
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630096u)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 0, 2);
                // ldr r0, =0x80F8104
                ctx.R0 = 135233796u;
                // lsl r4, r4, #0x2
                ctx.R4 = ctx.R4 << 2;
                // add r0, r4, r0
                uint __ofs_40 = ctx.R4;
                uint __rhs_41 = (uint)ctx.R0;
                uint __res_42 = __ofs_40 + __rhs_41;
                ctx.C = __res_42 < __ofs_40;
                ctx.V = ((((__ofs_40 ^ __res_42) & (__rhs_41 ^ __res_42)) & 0x80000000U) != 0);
                ctx.R0 = __res_42;
                // ldr r2, [r0]
                ctx.R2 = Loads.Word(ctx.R0, 2432733440u);
                // mov r1, #0
                ctx.R1 = 0;
                // str r1, [sp]
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                // mov r0, #0x10
                ctx.R0 = 16;
                // mov r3, #0
                uint __imm_43 = 0;
                ctx.N = (int)__imm_43 < 0;
                ctx.Z = __imm_43 == 0;
                ctx.R3 = __imm_43;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PrintStringOnWindow
                ctx.R14 = 134630117;
                // First print call: R0 = 16, R1 = 0, R2 = the word from the first table, R3 = 0.
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630116u)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);
                // ldr r0, =0x80F7F70
                ctx.R0 = 135233392u;
                // add r4, r4, r0
                ctx.R4 = (uint)(ctx.R4 + ctx.R0);
                // ldr r4, [r4]
                ctx.R4 = Loads.Word(ctx.R4, 2415955968u);
                // mov r0, #0
                ctx.R0 = 0;
                // str r0, [sp]
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                // mov r0, #8
                ctx.R0 = 8;
                // mov r1, #0x18
                ctx.R1 = 24;
                // add r2, r4, #0
                uint __ofs_64 = ctx.R4;
                uint __rhs_65 = (uint)0;
                uint __res_66 = __ofs_64 + __rhs_65;
                ctx.C = __res_66 < __ofs_64;
                ctx.V = ((((__ofs_64 ^ __res_66) & (__rhs_65 ^ __res_66)) & 0x80000000U) != 0);
                ctx.R2 = __res_66;
                // mov r3, #0
                uint __imm_67 = 0;
                ctx.N = (int)__imm_67 < 0;
                ctx.Z = __imm_67 == 0;
                ctx.R3 = __imm_67;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PrintStringOnWindow
                ctx.R14 = 134630139;
                // Second print call: R0 = 8, R1 = 24, R2 = the same word as R4, R3 = 0, with [sp]
                // reset to 0.
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630138u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0, #0
                uint __imm_68 = 0;
                ctx.N = (int)__imm_68 < 0;
                ctx.Z = __imm_68 == 0;
                ctx.R0 = __imm_68;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80073E0
                ctx.R14 = 134630145;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630144u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0, r4, #0
                uint __ofs_76 = ctx.R4;
                uint __rhs_77 = (uint)0;
                uint __res_78 = __ofs_76 + __rhs_77;
                ctx.N = (((__res_78 >> 31) & 1) != 0);
                ctx.Z = __res_78 == 0;
                ctx.C = __res_78 < __ofs_76;
                ctx.V = ((((__ofs_76 ^ __res_78) & (__rhs_77 ^ __res_78)) & 0x80000000U) != 0);
                ctx.R0 = __res_78;
                // add r1, sp, #4
                ctx.R1 = (uint)(ctx.R13 + 4);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PrepareStatusStringArrays
                ctx.R14 = 134630153;
                // Gets the word in R0 and the array address sp+4 in R1. The returned count is
                // copied to R6, which decides whether arrows show, whether confirm opens pages,
                // and how many pages there are.
                Funcs.PrepareStatusStringArrays(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630152u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r6, r0
                ctx.R6 = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b .CheckArrow
                goto CheckArrow;
            // Reached after a frame with neither confirm condition. R1 still holds the halfword
            // read from 0x20255F0 + 2, so bit 1 (mask 2) of that same value is tested. Cancel also
            // fires when byte +2 of the input block is nonzero; otherwise control returns to
            // CheckArrow for another frame.
            LoopMenu:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // mov r0, #2
                ctx.R0 = 2;
                // and r0, r1
                ctx.R0 &= ctx.R1;
                // cmp r0, #0
                uint __ofs_A2 = ctx.R0;
                uint __rhs_A3 = (uint)0;
                uint __res_A4 = __ofs_A2 - __rhs_A3;
                ctx.N = (((__res_A4 >> 31) & 1) != 0);
                ctx.Z = __res_A4 == 0;
                ctx.C = (__ofs_A2 >= __rhs_A3);
                ctx.V = (((((__ofs_A2 ^ __rhs_A3) & (__ofs_A2 ^ __res_A4)) >> 31) & 1) != 0);
                // bne .CancelMenu
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CancelMenu;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0, [r5, #2]
                ctx.R0 = AGBModern.Memory.Read8((uint)(ctx.R5 + 2), 3489845250u);
                // cmp r0, #0
                uint __ofs_AF = ctx.R0;
                uint __rhs_B0 = (uint)0;
                uint __res_B1 = __ofs_AF - __rhs_B0;
                ctx.N = (((__res_B1 >> 31) & 1) != 0);
                ctx.Z = __res_B1 == 0;
                ctx.C = (__ofs_AF >= __rhs_B0);
                ctx.V = (((((__ofs_AF ^ __rhs_B0) & (__ofs_AF ^ __res_B1)) >> 31) & 1) != 0);
                // beq .CheckArrow
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckArrow;
                }
            // Plays the cancel sound and leaves through Exit without opening any page.
            CancelMenu:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PlayDungeonCancelSE
                ctx.R14 = 134630183;
                Funcs.PlayDungeonCancelSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630182u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b .Exit
                goto Exit;
            // The arrow is drawn on every frame while R6 is nonzero; a zero count skips it.
            CheckArrow:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6, #0
                uint __ofs_D0 = ctx.R6;
                uint __rhs_D1 = (uint)0;
                uint __res_D2 = __ofs_D0 - __rhs_D1;
                ctx.N = (((__res_D2 >> 31) & 1) != 0);
                ctx.Z = __res_D2 == 0;
                ctx.C = (__ofs_D0 >= __rhs_D1);
                ctx.V = (((((__ofs_D0 ^ __rhs_D1) & (__ofs_D0 ^ __res_D2)) >> 31) & 1) != 0);
                // beq .GetMenuInput
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GetMenuInput;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ShowStatusDescriptionMenuArrow
                ctx.R14 = 134630193;
                Funcs.ShowStatusDescriptionMenuArrow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630192u)) return;

            // Polls input into the R5 block, runs one frame with DungeonRunFrameActions(22), and
            // then tests confirm before cancel. A frame that has both bit 0 and bit 1 of the
            // halfword set therefore confirms.
            GetMenuInput:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0, r5, #0
                uint __ofs_F0 = ctx.R5;
                uint __rhs_F1 = (uint)0;
                uint __res_F2 = __ofs_F0 + __rhs_F1;
                ctx.C = __res_F2 < __ofs_F0;
                ctx.V = ((((__ofs_F0 ^ __res_F2) & (__rhs_F1 ^ __res_F2)) & 0x80000000U) != 0);
                ctx.R0 = __res_F2;
                // mov r1, #0
                uint __imm_F3 = 0;
                ctx.N = (int)__imm_F3 < 0;
                ctx.Z = __imm_F3 == 0;
                ctx.R1 = __imm_F3;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetTouchScreenMenuInput
                ctx.R14 = 134630201;
                Funcs.GetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630200u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0, #0x16
                uint __imm_F4 = 22;
                ctx.N = (int)__imm_F4 < 0;
                ctx.Z = __imm_F4 == 0;
                ctx.R0 = __imm_F4;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonRunFrameActions
                ctx.R14 = 134630207;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630206u)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // ldr r0, =0x20255F0
                ctx.R0 = 33707504u;
                // ldrh r1, [r0, #2]
                ctx.R1 = Loads.Halfword((uint)(ctx.R0 + 2), 1074282504u);
                // mov r0, #1
                ctx.R0 = 1;
                // and r0, r1
                ctx.R0 &= ctx.R1;
                // cmp r0, #0
                uint __ofs_124 = ctx.R0;
                uint __rhs_125 = (uint)0;
                uint __res_126 = __ofs_124 - __rhs_125;
                ctx.N = (((__res_126 >> 31) & 1) != 0);
                ctx.Z = __res_126 == 0;
                ctx.C = (__ofs_124 >= __rhs_125);
                ctx.V = (((((__ofs_124 ^ __rhs_125) & (__ofs_124 ^ __res_126)) >> 31) & 1) != 0);
                // bne .ConfirmMenu
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ConfirmMenu;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0, [r5, #1]
                ctx.R0 = AGBModern.Memory.Read8((uint)(ctx.R5 + 1), 3504460001u);
                // cmp r0, #0
                uint __ofs_12E = ctx.R0;
                uint __rhs_12F = (uint)0;
                uint __res_130 = __ofs_12E - __rhs_12F;
                ctx.N = (((__res_130 >> 31) & 1) != 0);
                ctx.Z = __res_130 == 0;
                ctx.C = (__ofs_12E >= __rhs_12F);
                ctx.V = (((((__ofs_12E ^ __rhs_12F) & (__ofs_12E ^ __res_130)) >> 31) & 1) != 0);
                // beq .LoopMenu
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LoopMenu;
                }
            // After the confirm sound, a zero count goes straight to Exit. Otherwise R4 = 0 and
            // bge branches only if 0 >= R6 as signed values, which means R6 is negative. For
            // example, R6 = 0xFFFFFFFF gives 0 - (-1) = 1, so N = V = 0 and control returns to
            // LoopStart without showing pages. R6 = 3 gives N = 1 and V = 0, so paging starts.
            ConfirmMenu:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PlayDungeonConfirmationSE
                ctx.R14 = 134630229;
                Funcs.PlayDungeonConfirmationSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630228u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6, #0
                uint __ofs_14F = ctx.R6;
                uint __rhs_150 = (uint)0;
                uint __res_151 = __ofs_14F - __rhs_150;
                ctx.Z = __res_151 == 0;
                ctx.C = (__ofs_14F >= __rhs_150);
                ctx.V = (((((__ofs_14F ^ __rhs_150) & (__ofs_14F ^ __res_151)) >> 31) & 1) != 0);
                // beq .Exit
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Exit;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r4, #0
                ctx.R4 = 0;
                // cmp r4, r6
                uint __ofs_180 = ctx.R4;
                uint __rhs_181 = (uint)ctx.R6;
                uint __res_182 = __ofs_180 - __rhs_181;
                ctx.N = (((__res_182 >> 31) & 1) != 0);
                ctx.C = (__ofs_180 >= __rhs_181);
                ctx.V = (((((__ofs_180 ^ __rhs_181) & (__ofs_180 ^ __res_182)) >> 31) & 1) != 0);
                // bge .LoopStart
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LoopStart;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // sub r1, r6, #1
                ctx.R1 = (uint)(ctx.R6 - 1);
                // mov r8, r1
                ctx.R8 = ctx.R1;
            // Loads the word at sp + 4 + R4 * 4 (R4 = 2 reads sp+12) and passes it, together with
            // the R5 input block, to ShowStatusDescriptionMenu. R7 keeps the next index across the
            // input loop.
            LoopDescr:

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // lsl r0, r4, #0x2
                ctx.R0 = ctx.R4 << 2;
                // add r0, r0, sp
                ctx.R0 = (uint)(ctx.R0 + ctx.R13);
                // add r0, #4
                ctx.R0 = (uint)(ctx.R0 + 4);
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 4160681982u);
                // add r1, r5, #0
                uint __ofs_19E = ctx.R5;
                uint __rhs_19F = (uint)0;
                uint __res_1A0 = __ofs_19E + __rhs_19F;
                ctx.N = (((__res_1A0 >> 31) & 1) != 0);
                ctx.Z = __res_1A0 == 0;
                ctx.C = __res_1A0 < __ofs_19E;
                ctx.V = ((((__ofs_19E ^ __res_1A0) & (__rhs_19F ^ __res_1A0)) & 0x80000000U) != 0);
                ctx.R1 = __res_1A0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ShowStatusDescriptionMenu
                ctx.R14 = 134630259;
                Funcs.ShowStatusDescriptionMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630258u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // add r7, r4, #1
                ctx.R7 = (uint)(ctx.R4 + 1);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b .CheckDescrArrow
                goto CheckDescrArrow;
            // Uses the same cancel tests as LoopMenu. Here, though, cancel goes to NextDescr after
            // its sound, so cancelling a page moves on to the next page instead of leaving the
            // screen.
            LoopDescrInput:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // mov r0, #2
                ctx.R0 = 2;
                // and r0, r1
                ctx.R0 &= ctx.R1;
                // cmp r0, #0
                uint __ofs_1C1 = ctx.R0;
                uint __rhs_1C2 = (uint)0;
                uint __res_1C3 = __ofs_1C1 - __rhs_1C2;
                ctx.N = (((__res_1C3 >> 31) & 1) != 0);
                ctx.Z = __res_1C3 == 0;
                ctx.C = (__ofs_1C1 >= __rhs_1C2);
                ctx.V = (((((__ofs_1C1 ^ __rhs_1C2) & (__ofs_1C1 ^ __res_1C3)) >> 31) & 1) != 0);
                // bne .CancelDescr
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CancelDescr;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0, [r5, #2]
                ctx.R0 = AGBModern.Memory.Read8((uint)(ctx.R5 + 2), 3489845250u);
                // cmp r0, #0
                uint __ofs_1CD = ctx.R0;
                uint __rhs_1CE = (uint)0;
                uint __res_1CF = __ofs_1CD - __rhs_1CE;
                ctx.N = (((__res_1CF >> 31) & 1) != 0);
                ctx.Z = __res_1CF == 0;
                ctx.C = (__ofs_1CD >= __rhs_1CE);
                ctx.V = (((((__ofs_1CD ^ __rhs_1CE) & (__ofs_1CD ^ __res_1CF)) >> 31) & 1) != 0);
                // beq .CheckDescrArrow
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckDescrArrow;
                }
            CancelDescr:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PlayDungeonCancelSE
                ctx.R14 = 134630287;
                Funcs.PlayDungeonCancelSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630286u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b .NextDescr
                goto NextDescr;
            // The page arrow shows while R4 < R8 as signed values, that is, on every page but the
            // last. With R6 = 3, pages 0 and 1 show it and page 2 does not. With R6 = 1, no page
            // shows it.
            CheckDescrArrow:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4, r8
                uint __ofs_1EF = ctx.R4;
                uint __rhs_1F0 = (uint)ctx.R8;
                uint __res_1F1 = __ofs_1EF - __rhs_1F0;
                ctx.N = (((__res_1F1 >> 31) & 1) != 0);
                ctx.Z = __res_1F1 == 0;
                ctx.C = (__ofs_1EF >= __rhs_1F0);
                ctx.V = (((((__ofs_1EF ^ __rhs_1F0) & (__ofs_1EF ^ __res_1F1)) >> 31) & 1) != 0);
                // bge .GetDescrInput
                if (ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GetDescrInput;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ShowStatusDescriptionMenuArrow
                ctx.R14 = 134630297;
                Funcs.ShowStatusDescriptionMenuArrow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630296u)) return;

            // Uses the same per-frame poll as GetMenuInput: confirm is checked first, and a frame
            // with no input returns to LoopDescrInput.
            GetDescrInput:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r0, r5, #0
                uint __ofs_20A = ctx.R5;
                uint __rhs_20B = (uint)0;
                uint __res_20C = __ofs_20A + __rhs_20B;
                ctx.C = __res_20C < __ofs_20A;
                ctx.V = ((((__ofs_20A ^ __res_20C) & (__rhs_20B ^ __res_20C)) & 0x80000000U) != 0);
                ctx.R0 = __res_20C;
                // mov r1, #0
                uint __imm_20D = 0;
                ctx.N = (int)__imm_20D < 0;
                ctx.Z = __imm_20D == 0;
                ctx.R1 = __imm_20D;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetTouchScreenMenuInput
                ctx.R14 = 134630305;
                Funcs.GetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630304u)) return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0, #0x16
                uint __imm_20E = 22;
                ctx.N = (int)__imm_20E < 0;
                ctx.Z = __imm_20E == 0;
                ctx.R0 = __imm_20E;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl DungeonRunFrameActions
                ctx.R14 = 134630311;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630310u)) return;

                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // ldr r0, =0x20255F0
                ctx.R0 = 33707504u;
                // ldrh r1, [r0, #2]
                ctx.R1 = Loads.Halfword((uint)(ctx.R0 + 2), 1074282504u);
                // mov r0, #1
                ctx.R0 = 1;
                // and r0, r1
                ctx.R0 &= ctx.R1;
                // cmp r0, #0
                uint __ofs_232 = ctx.R0;
                uint __rhs_233 = (uint)0;
                uint __res_234 = __ofs_232 - __rhs_233;
                ctx.N = (((__res_234 >> 31) & 1) != 0);
                ctx.Z = __res_234 == 0;
                ctx.C = (__ofs_232 >= __rhs_233);
                ctx.V = (((((__ofs_232 ^ __rhs_233) & (__ofs_232 ^ __res_234)) >> 31) & 1) != 0);
                // bne .ConfirmDescr
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ConfirmDescr;
                }

                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0, [r5, #1]
                ctx.R0 = AGBModern.Memory.Read8((uint)(ctx.R5 + 1), 3504460001u);
                // cmp r0, #0
                uint __ofs_23C = ctx.R0;
                uint __rhs_23D = (uint)0;
                uint __res_23E = __ofs_23C - __rhs_23D;
                ctx.N = (((__res_23E >> 31) & 1) != 0);
                ctx.Z = __res_23E == 0;
                ctx.C = (__ofs_23C >= __rhs_23D);
                ctx.V = (((((__ofs_23C ^ __rhs_23D) & (__ofs_23C ^ __res_23E)) >> 31) & 1) != 0);
                // beq .LoopDescrInput
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LoopDescrInput;
                }
            ConfirmDescr:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PlayDungeonConfirmationSE
                ctx.R14 = 134630333;
                Funcs.PlayDungeonConfirmationSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630332u)) return;

            // Advances R4 to R7. Once R4 reaches R6 (signed compare), EndDescr sends control back
            // to LoopStart, which rebuilds the windows and recomputes R6. Otherwise the next page
            // is shown.
            NextDescr:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r4, r7
                ctx.R4 = ctx.R7;
                // cmp r4, r6
                uint __ofs_25E = ctx.R4;
                uint __rhs_25F = (uint)ctx.R6;
                uint __res_260 = __ofs_25E - __rhs_25F;
                ctx.N = (((__res_260 >> 31) & 1) != 0);
                ctx.C = (__ofs_25E >= __rhs_25F);
                ctx.V = (((((__ofs_25E ^ __rhs_25F) & (__ofs_25E ^ __res_260)) >> 31) & 1) != 0);
                // bge .EndDescr
                if (ctx.N == ctx.V)
                {
                    goto EndDescr;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b .LoopDescr
                goto LoopDescr;
            EndDescr:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // b .LoopStart
                goto LoopStart;
            // Calls sub_803EAF0 with R0 = 0 and R1 = 0 before the frame is torn down.
            Exit:

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0;
                // mov r1, #0
                uint __imm_370 = 0;
                ctx.N = (int)__imm_370 < 0;
                ctx.Z = __imm_370 == 0;
                ctx.R1 = __imm_370;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_803EAF0
                ctx.R14 = 134630353;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134630352u)) return;

                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // add sp, sp, #0xe8
                ctx.R13 = (uint)(ctx.R13 + 232);
                // pop {r3-r5}
                uint __sp_372 = ctx.R13;
                // Releases the 232-byte area, then pops in reverse push order. The first three
                // words are the saved copies of R8-R10 and are moved back into those registers
                // through R3-R5; next come R4-R7, and last the R14 value pushed at entry.
                uint __addr_373 = __sp_372;
                ctx.R3 = AGBModern.Memory.Read32(__addr_373, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(__addr_373 + 4, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(__addr_373 + 8, 1184974497u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_373, 3);
                ctx.R13 = __sp_372 + 12;
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // mov r9, r4
                ctx.R9 = ctx.R4;
                // mov r10, r5
                ctx.R10 = ctx.R5;
                // pop {r4-r7}
                uint __sp_380 = ctx.R13;
                uint __addr_381 = __sp_380;
                ctx.R4 = AGBModern.Memory.Read32(__addr_381 + 0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(__addr_381 + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(__addr_381 + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(__addr_381 + 12, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr_381, 4);
                ctx.R13 = __sp_380 + 16;
                // pop {r0}
                uint __sp_390 = ctx.R13;
                uint __addr_391 = __sp_390;
                // The return address is popped into R0, so R0 on return holds that address rather
                // than a result.
                ctx.R0 = AGBModern.Memory.Read32(__addr_391, 3052451312u);
                ctx.R13 = __sp_390 + 4;
                // bx r0
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A target equal to the saved return address is a plain return to the caller.
                if ((ctx.R0 & ~1u) == r14)
                {
                    return;
                }
                // A target inside 134629950..134630368, the span that holds every call-site
                // address used above, is reported through Recomp.JumpError with this method's name
                // and 134630366. Any other target is handed to Recomp.IndirectJump.
                if ((ctx.R0 & ~1u) >= 134629950u && (ctx.R0 & ~1u) < 134630368u)
                {
                    throw Recomp.JumpError("ShowStairsDescription", 134630366u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
