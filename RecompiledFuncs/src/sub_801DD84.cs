/*
 * Runs one guest routine against the shared RecompContext. It saves R4–R9 and the link register on
 * the guest stack and calls RestoreSavedWindows on a block whose address is stored at a fixed
 * address. It then branches on a word reached through a second dereference. A value of 0 runs
 * CreateOthersMenu, copies a word picked from an 8-byte table at offset 112 into offset 24, fills
 * four 24-byte records at offset 188 from one source, overwrites the first record from another
 * source and calls sub_8012CAC. A value of 1 does the same except the offset-24 step, and any
 * other value only fills the four records. Every path ends with ResetUnusedInputStruct and
 * ShowWindows, restores registers and returns through the popped address.
 */
using System;
using System.Numerics;
using LibRecomp;
using static LibRecomp.CPUTiming;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads only R4–R9, R13 and R14 on entry. R0–R3 are written before use. On a normal return
        /// R4–R9 and R13 are back to their entry values, while R0 holds the return address and
        /// R1–R3, R12 and the flags are left changed.
        /// </summary>
        public static void sub_801DD84(RecompContext ctx)
        {
            #region Basic block 0
            // Cycle costs are added to Scheduler.Cycles as each block runs. Once they reach
            // Scheduler.NextEvent, pending events are handled before going on. The same check sits
            // at each loop head, so long loops cannot hold off events.
            Scheduler.Cycles += 2 + ROMFetch(4, 3, 2, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // The low bit is cleared so the final dispatch compares addresses without the Thumb
            // state bit.
            var savedRA = ctx.R14 & ~1u;
            var _t3 = ctx.R13;
            // Pushes five words with R4 at the lowest address and LR at the highest, which is the
            // layout the epilogue pops back in the same order.
            var _t4 = _t3 - 20u;
            Memory.Write32(_t4, (uint)ctx.R4);
            Memory.Write32(_t4 + 4u, (uint)ctx.R5);
            Memory.Write32(_t4 + 8u, (uint)ctx.R6);
            Memory.Write32(_t4 + 12u, (uint)ctx.R7);
            Memory.Write32(_t4 + 16u, ctx.R14);
            // Multi-word transfers first charge the per-fetch cost, then credit back the saving
            // CPUTiming.SequentialSaving computes for consecutive words.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t4, 5);
            ctx.R13 = _t3 - 20u;
            // R8 and R9 are pushed as a second pair by copying them through R6 and R7. The
            // epilogue pops them into R3 and R4 and moves them back.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            var _t6 = ctx.R13;
            var _t7 = _t6 - 8u;
            Memory.Write32(_t7, (uint)ctx.R6);
            Memory.Write32(_t7 + 4u, (uint)ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t7, 2);
            ctx.R13 = _t6 - 8u;
            // From here R4 holds the fixed address of the pointer. R7, R8 or R12 are later set
            // from it as the base for reaching the same block.
            ctx.R4 = 33796700u;
            ctx.R0 = Loads.Word(ctx.R4, 4159240168u);
            var _t10 = ctx.R0;
            var _t11 = 188u;
            // The block pointer plus 188 becomes RestoreSavedWindows's R0 argument. The flags are
            // set as a Thumb ADDS would set them.
            var _t12 = _t10 + _t11;
            ctx.N = (int)(_t12) < 0;
            ctx.Z = _t12 == 0;
            ctx.C = _t12 < _t10;
            ctx.V = (((_t10 ^ _t12) & (_t11 ^ _t12)) & 0x80000000u) != 0;
            ctx.R0 = _t12;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address with the Thumb bit set; TryResumeAt gets the
            // same address with that bit clear.
            ctx.R14 = 134339991u; // Returned from RestoreSavedWindows to here
            Funcs.RestoreSavedWindows(ctx);
            // If the callee is unwinding and execution cannot resume here, the rest of this
            // function, including its epilogue, is skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134339990u)) return;
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 671098880u);
            // The word at the fixed address is a pointer, and the word it points to selects the
            // path below.
            ctx.R0 = Loads.Word(ctx.R0, 3490369546u);
            var _t17 = ctx.R0;
            var _t18 = 0u;
            // Compares against 0 as a Thumb CMP: C is set when no borrow occurs and V on signed
            // overflow.
            var _t19 = _t17 - _t18;
            ctx.N = (int)(_t19) < 0;
            ctx.Z = _t19 == 0;
            ctx.C = (_t17 >= _t18);
            ctx.V = (((_t17 ^ _t18) & (_t17 ^ _t19)) & 0x80000000u) != 0;
            #endregion
            // The selector is 0.
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                #region Block 2
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134340025u; // Returned from CreateOthersMenu to here
                Funcs.CreateOthersMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134340024u)) return;
                Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                // R3 starts as the slot index 0, which is tested directly at offset 172 before the
                // search loop.
                ctx.R3 = 0u;
                ctx.R1 = Loads.Word(ctx.R4, 816591020u);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 172u;
                // Reads the halfword at block+172, which is slot 0 of a halfword table.
                ctx.R0 = Loads.Halfword(ctx.R0, 3506688259u);
                var _t27 = ctx.R0;
                ctx.Z = _t27 == 0;
                #endregion
                #region Block 4
                // Slot 0 is nonzero, so control falls into the loop that searches slots 1 onward.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                #endregion
                #region Block 9
                else
                {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 1, 1);
                    // Slot 0 is zero, so entry 0 of the 8-byte table at +112 is copied to +24. R7
                    // gets the fixed address because block_21 expects it there.
                    ctx.R0 = Loads.Word(ctx.R1 + 112u, 472325159u);
                    Memory.Write32(ctx.R1 + 24u, (uint)ctx.R0);
                    ctx.R7 = ctx.R4;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_21;
                }
                #endregion
                #region Block 5
                // Loop start
                loop_start_13:
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R3 runs 1, 2, … and R7 is reloaded with the fixed address for block_21.
                ctx.R3 = ctx.R3 + 1u;
                ctx.R7 = 33796700u;
                var _t36 = ctx.R3;
                var _t37 = 7u;
                var _t38 = _t36 - _t37;
                ctx.N = (int)(_t38) < 0;
                ctx.Z = _t38 == 0;
                ctx.V = (((_t36 ^ _t37) & (_t36 ^ _t38)) & 0x80000000u) != 0;
                // Taken when R3 > 7 as a signed value, i.e. on reaching 8. If no slot from 0 to 7
                // is zero, +24 is left unchanged.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_21;
                }
                Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                ctx.R2 = Loads.Word(ctx.R7, 470883345u);
                // Halfword stride is 2. For example, R3 = 3 tests block+172+6 = block+178.
                ctx.R0 = ctx.R3 << 1;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 172u;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Loads.Halfword(ctx.R1, 3522417139u);
                var _t48 = ctx.R0;
                ctx.Z = _t48 == 0;
                // The first zero slot ends the search with its index still in R3.
                if (ctx.Z) goto block_20;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto loop_start_13;
                #endregion
                #region Block 11
                block_20:
                Scheduler.Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                // Table stride is 8. For example, R3 = 3 reads block+112+24 = block+136 and stores
                // that word at block+24.
                ctx.R0 = ctx.R3 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 112u;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R1, 1208961039u);
                Memory.Write32(ctx.R2 + 24u, (uint)ctx.R0);
                #endregion
                #region Block 12
                block_21:
                Scheduler.Cycles += 3 + ROMFetch(5, 3, 3, 0, 3);
                // R9 holds the second source, R8 the first source, R12 the fixed address, R2 the
                // byte offset of the current record and R3 a countdown.
                ctx.R0 = 135118796u;
                ctx.R9 = ctx.R0;
                ctx.R2 = 33796700u;
                ctx.R12 = ctx.R2;
                ctx.R3 = 135118768u;
                ctx.R8 = ctx.R3;
                ctx.R2 = 0u;
                ctx.R3 = 3u;
                #endregion
                #region Block 13
                // Loop start
                loop_start_14:
                Scheduler.Cycles += 3 + ROMFetch(6, 0, 2, 3, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R4 is reloaded from R12 each pass because the copy below overwrites R4.
                ctx.R4 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R4, 834417084u);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 + 188u;
                // The source is reset from R8 every pass, so each record receives the same 24
                // bytes.
                ctx.R0 = ctx.R8;
                var _t62 = ctx.R0;
                var _t63 = _t62;
                // Two three-word load/store pairs copy 24 bytes. R0 and R1 are advanced by 12
                // after each transfer, mirroring write-back.
                ctx.R4 = Memory.Read32(_t63, 3362834544u);
                ctx.R5 = Memory.Read32(_t63 + 4u, 3362834544u);
                ctx.R6 = Memory.Read32(_t63 + 8u, 3362834544u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t63, 3);
                ctx.R0 = _t62 + 12u;
                var _t65 = ctx.R1;
                var _t66 = _t65;
                Memory.Write32(_t66, (uint)ctx.R4);
                Memory.Write32(_t66 + 4u, (uint)ctx.R5);
                Memory.Write32(_t66 + 8u, (uint)ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t66, 3);
                ctx.R1 = _t65 + 12u;
                var _t68 = ctx.R0;
                var _t69 = _t68;
                ctx.R4 = Memory.Read32(_t69, 840446488u);
                ctx.R5 = Memory.Read32(_t69 + 4u, 840446488u);
                ctx.R6 = Memory.Read32(_t69 + 8u, 840446488u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t69, 3);
                ctx.R0 = _t68 + 12u;
                var _t71 = ctx.R1;
                var _t72 = _t71;
                Memory.Write32(_t72, (uint)ctx.R4);
                Memory.Write32(_t72 + 4u, (uint)ctx.R5);
                Memory.Write32(_t72 + 8u, (uint)ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t72, 3);
                ctx.R1 = _t71 + 12u;
                // Records are 24 bytes apart.
                ctx.R2 = ctx.R2 + 24u;
                ctx.R3 = ctx.R3 - 1u;
                var _t74 = ctx.R3;
                var _t75 = 0u;
                var _t76 = _t74 - _t75;
                ctx.N = (int)(_t76) < 0;
                ctx.V = (((_t74 ^ _t75) & (_t74 ^ _t76)) & 0x80000000u) != 0;
                // After subtracting 0, N == V means R3 is still signed non-negative. R3 takes the
                // values 3, 2, 1, 0 and stops at -1, so four records at +188, +212, +236 and +260
                // are filled.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto loop_start_14;
                }
                else
                {
                    #region Block 14
                    Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 3, 2);
                    // R7 holds the fixed address on both routes into block_21.
                    ctx.R1 = Loads.Word(ctx.R7, 1179141704u);
                    ctx.R1 = ctx.R1 + 188u;
                    // Copies 24 bytes from the R9 source over the first record at +188, replacing
                    // what the loop wrote there.
                    ctx.R0 = ctx.R9;
                    var _t85 = ctx.R0;
                    var _t86 = _t85;
                    ctx.R2 = Memory.Read32(_t86, 3359164472u);
                    ctx.R5 = Memory.Read32(_t86 + 4u, 3359164472u);
                    ctx.R6 = Memory.Read32(_t86 + 8u, 3359164472u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t86, 3);
                    ctx.R0 = _t85 + 12u;
                    var _t88 = ctx.R1;
                    var _t89 = _t88;
                    Memory.Write32(_t89, (uint)ctx.R2);
                    Memory.Write32(_t89 + 4u, (uint)ctx.R5);
                    Memory.Write32(_t89 + 8u, (uint)ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t89, 3);
                    ctx.R1 = _t88 + 12u;
                    var _t91 = ctx.R0;
                    var _t92 = _t91;
                    ctx.R3 = Memory.Read32(_t92, 3760316449u);
                    ctx.R4 = Memory.Read32(_t92 + 4u, 3760316449u);
                    ctx.R5 = Memory.Read32(_t92 + 8u, 3760316449u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t92, 3);
                    ctx.R0 = _t91 + 12u;
                    var _t94 = ctx.R1;
                    var _t95 = _t94;
                    Memory.Write32(_t95, (uint)ctx.R3);
                    Memory.Write32(_t95 + 4u, (uint)ctx.R4);
                    Memory.Write32(_t95 + 8u, (uint)ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t95, 3);
                    ctx.R1 = _t94 + 12u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_42;
                    #endregion
                }
                #endregion
            }
            #region Block 17
            else
            {
                // The selector is nonzero, so it is now tested against 1.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                var _t20 = ctx.R0;
                var _t21 = 1u;
                var _t22 = _t20 - _t21;
                ctx.N = (int)(_t22) < 0;
                ctx.Z = _t22 == 0;
                ctx.C = (_t20 >= _t21);
                ctx.V = (((_t20 ^ _t21) & (_t20 ^ _t22)) & 0x80000000u) != 0;
                // For any value other than 0 or 1, CreateOthersMenu and the first-record override
                // are skipped. R2 is pointed at the first source for loop_start_16.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    ctx.R3 = 0u;
                    ctx.R7 = ctx.R4;
                    ctx.R2 = 135118768u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto loop_start_16;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134340157u; // Returned from CreateOthersMenu to here
                Funcs.CreateOthersMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134340156u)) return;
                #region Block 18
                // Same setup as block_21 with the roles moved: R8 and R7 hold the fixed address,
                // R12 the first source, R2 the offset and R3 the countdown.
                Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                ctx.R8 = ctx.R4;
                ctx.R6 = 135118768u;
                ctx.R12 = ctx.R6;
                ctx.R7 = ctx.R8;
                ctx.R2 = 0u;
                ctx.R3 = 3u;
                #endregion
                #region Block 19
                // Loop start
                loop_start_15:
                Scheduler.Cycles += 3 + ROMFetch(6, 0, 2, 3, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The block pointer is reloaded each pass because R4–R6 are overwritten by the
                // copy.
                ctx.R0 = ctx.R8;
                ctx.R1 = Loads.Word(ctx.R0, 834417084u);
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 + 188u;
                // As in the other loop, the source restarts at the same address every pass.
                ctx.R0 = ctx.R12;
                var _t108 = ctx.R0;
                var _t109 = _t108;
                ctx.R4 = Memory.Read32(_t109, 3362834544u);
                ctx.R5 = Memory.Read32(_t109 + 4u, 3362834544u);
                ctx.R6 = Memory.Read32(_t109 + 8u, 3362834544u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t109, 3);
                ctx.R0 = _t108 + 12u;
                var _t111 = ctx.R1;
                var _t112 = _t111;
                Memory.Write32(_t112, (uint)ctx.R4);
                Memory.Write32(_t112 + 4u, (uint)ctx.R5);
                Memory.Write32(_t112 + 8u, (uint)ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t112, 3);
                ctx.R1 = _t111 + 12u;
                var _t114 = ctx.R0;
                var _t115 = _t114;
                ctx.R4 = Memory.Read32(_t115, 840446488u);
                ctx.R5 = Memory.Read32(_t115 + 4u, 840446488u);
                ctx.R6 = Memory.Read32(_t115 + 8u, 840446488u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t115, 3);
                ctx.R0 = _t114 + 12u;
                var _t117 = ctx.R1;
                var _t118 = _t117;
                Memory.Write32(_t118, (uint)ctx.R4);
                Memory.Write32(_t118 + 4u, (uint)ctx.R5);
                Memory.Write32(_t118 + 8u, (uint)ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_t118, 3);
                ctx.R1 = _t117 + 12u;
                ctx.R2 = ctx.R2 + 24u;
                ctx.R3 = ctx.R3 - 1u;
                var _t120 = ctx.R3;
                var _t121 = 0u;
                var _t122 = _t120 - _t121;
                ctx.N = (int)(_t122) < 0;
                ctx.V = (((_t120 ^ _t121) & (_t120 ^ _t122)) & 0x80000000u) != 0;
                // As in the other loop, four passes fill records at +188 through +260.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto loop_start_15;
                }
                else
                {
                    #region Block 20
                    // The second source is loaded as a constant here because R9 is not set on this
                    // path. It then overwrites the first record.
                    Scheduler.Cycles += 4 + ROMFetch(1, 1, 1, 4, 2);
                    ctx.R1 = Loads.Word(ctx.R7, 1208567817u);
                    ctx.R1 = ctx.R1 + 188u;
                    ctx.R0 = 135118796u;
                    var _t129 = ctx.R0;
                    var _t130 = _t129;
                    ctx.R2 = Memory.Read32(_t130, 3362048100u);
                    ctx.R3 = Memory.Read32(_t130 + 4u, 3362048100u);
                    ctx.R4 = Memory.Read32(_t130 + 8u, 3362048100u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t130, 3);
                    ctx.R0 = _t129 + 12u;
                    var _t132 = ctx.R1;
                    var _t133 = _t132;
                    Memory.Write32(_t133, (uint)ctx.R2);
                    Memory.Write32(_t133 + 4u, (uint)ctx.R3);
                    Memory.Write32(_t133 + 8u, (uint)ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t133, 3);
                    ctx.R1 = _t132 + 12u;
                    var _t135 = ctx.R0;
                    var _t136 = _t135;
                    ctx.R2 = Memory.Read32(_t136, 1748592697u);
                    ctx.R5 = Memory.Read32(_t136 + 4u, 1748592697u);
                    ctx.R6 = Memory.Read32(_t136 + 8u, 1748592697u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t136, 3);
                    ctx.R0 = _t135 + 12u;
                    var _t138 = ctx.R1;
                    var _t139 = _t138;
                    Memory.Write32(_t139, (uint)ctx.R2);
                    Memory.Write32(_t139 + 4u, (uint)ctx.R5);
                    Memory.Write32(_t139 + 8u, (uint)ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_t139, 3);
                    ctx.R1 = _t138 + 12u;
                    #endregion
                }
                #endregion
            }
            #endregion
            #region Block 27
            // Reached from both the 0 and the 1 path.
            block_42:
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R7, 817639612u);
            ctx.R0 = ctx.R1;
            // R0 gets the first record at block+188 and R1 gets block+108. These are the two
            // arguments for sub_8012CAC.
            ctx.R0 = ctx.R0 + 188u;
            var _t145 = ctx.R1;
            var _t146 = 108u;
            var _t147 = _t145 + _t146;
            ctx.N = (int)(_t147) < 0;
            ctx.Z = _t147 == 0;
            ctx.C = (_t147 < _t145);
            ctx.V = (((_t145 ^ _t147) & (_t146 ^ _t147)) & 0x80000000u) != 0;
            ctx.R1 = _t147;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134340221u; // Returned from sub_8012CAC to here
            Funcs.sub_8012CAC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134340220u)) return;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // R0 becomes block+200, which is 12 bytes into the first record, i.e. the start of its
            // second 12-byte half.
            ctx.R0 = Loads.Word(ctx.R7, 554311946u);
            var _t151 = ctx.R0;
            var _t152 = 200u;
            var _t153 = _t151 + _t152;
            ctx.C = (_t153 < _t151);
            ctx.V = (((_t151 ^ _t153) & (_t152 ^ _t153)) & 0x80000000u) != 0;
            ctx.R0 = _t153;
            var _t155 = 10u;
            ctx.N = (int)(_t155) < 0;
            ctx.Z = _t155 == 0;
            ctx.R1 = _t155;
            // Only the low 16 bits of R1 are stored, so the halfword becomes 10.
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Skips past loop_start_16, which only the path for other selector values enters.
            goto block_48;
            #endregion
            #region Block 25
            // Loop start
            loop_start_16:
            Scheduler.Cycles += 3 + ROMFetch(7, 0, 2, 3, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Word(ctx.R7, 415832265u);
            // Computes R3 × 24 as ((R3 << 1) + R3) << 3. For example, R3 = 2 gives 48, so the
            // record at block+236 is written.
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 + 188u;
            // R2 is never advanced, so every pass copies the same 24 bytes from the first source.
            ctx.R1 = ctx.R2;
            var _t167 = ctx.R1;
            var _t168 = _t167;
            ctx.R4 = Memory.Read32(_t168, 3379612016u);
            ctx.R5 = Memory.Read32(_t168 + 4u, 3379612016u);
            ctx.R6 = Memory.Read32(_t168 + 8u, 3379612016u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t168, 3);
            ctx.R1 = _t167 + 12u;
            var _t170 = ctx.R0;
            var _t171 = _t170;
            Memory.Write32(_t171, (uint)ctx.R4);
            Memory.Write32(_t171 + 4u, (uint)ctx.R5);
            Memory.Write32(_t171 + 8u, (uint)ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t171, 3);
            ctx.R0 = _t170 + 12u;
            var _t173 = ctx.R1;
            var _t174 = _t173;
            ctx.R4 = Memory.Read32(_t174, 855716609u);
            ctx.R5 = Memory.Read32(_t174 + 4u, 855716609u);
            ctx.R6 = Memory.Read32(_t174 + 8u, 855716609u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t174, 3);
            ctx.R1 = _t173 + 12u;
            var _t176 = ctx.R0;
            var _t177 = _t176;
            Memory.Write32(_t177, (uint)ctx.R4);
            Memory.Write32(_t177 + 4u, (uint)ctx.R5);
            Memory.Write32(_t177 + 8u, (uint)ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t177, 3);
            ctx.R0 = _t176 + 12u;
            ctx.R3 = ctx.R3 + 1u;
            var _t179 = ctx.R3;
            var _t180 = 3u;
            var _t181 = _t179 - _t180;
            ctx.N = (int)(_t181) < 0;
            ctx.Z = _t181 == 0;
            ctx.C = (_t179 >= _t180);
            ctx.V = (((_t179 ^ _t180) & (_t179 ^ _t181)) & 0x80000000u) != 0;
            // Leaves when R3 > 3, i.e. after indices 0 to 3, which is the same four records as the
            // other loops.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                goto block_48;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loop_start_16;
            #endregion
            #region Block 29
            // Common tail for all three selector paths.
            block_48:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134340273u; // Returned from ResetUnusedInputStruct to here
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134340272u)) return;
            Scheduler.Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
            // R0 = block+188, with R1 = 1 and R2 = 1, are the arguments for ShowWindows.
            ctx.R0 = 33796700u;
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            var _t187 = ctx.R0;
            var _t188 = 188u;
            var _t189 = _t187 + _t188;
            ctx.C = (_t189 < _t187);
            ctx.V = (((_t187 ^ _t189) & (_t188 ^ _t189)) & 0x80000000u) != 0;
            ctx.R0 = _t189;
            ctx.R1 = 1u;
            var _t191 = 1u;
            ctx.N = (int)(_t191) < 0;
            ctx.Z = _t191 == 0;
            ctx.R2 = _t191;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134340287u; // Returned from ShowWindows to here
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134340286u)) return;
            #region Block 32
            Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // Pops the R8/R9 pair first, because it was pushed last.
            var _t199 = ctx.R13;
            var _t200 = _t199;
            ctx.R3 = Memory.Read32(_t200, 1184974497u);
            ctx.R4 = Memory.Read32(_t200 + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t200, 2);
            ctx.R13 = _t199 + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var _t203 = ctx.R13;
            var _t204 = _t203;
            // Restores R4–R7 from the first push.
            ctx.R4 = Memory.Read32(_t204, 1191200512u);
            ctx.R5 = Memory.Read32(_t204 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(_t204 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(_t204 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_t204, 4);
            ctx.R13 = _t203 + 16u;
            var _t207 = ctx.R13;
            var _t208 = _t207;
            // The saved link value is popped into R0 rather than straight into the program
            // counter, so the dispatch below can check it.
            ctx.R0 = Memory.Read32(_t208, 0u);
            ctx.R13 = _t207 + 4u;
            var _t210 = ctx.R0;
            // The low bit of the target tells JumpCycles whether the jump lands in Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(_t210, (_t210 & 1) != 0);
            #region Dispatch
            // When the popped address matches the entry link value, the method simply returns to
            // its C# caller.
            if ((_t210 & ~1u) != savedRA)
            {
                // Unsigned subtraction makes addresses below the routine's start wrap to large
                // values, so one compare catches any target inside this routine's 330-byte range.
                if ((_t210 & ~1u) - 134339974u < 330u)
                    throw Recomp.JumpError("sub_801DD84", 134340296u, _t210);
                // Any other target is handed to Recomp.IndirectJump.
                Recomp.IndirectJump(ctx, _t210);
            }
            #endregion
            #endregion
            #endregion
        }
    }
}
