/*
 * Three routines run a small menu state machine over a structure whose pointer is stored at
 * address 33797112. Register values live in a shared RecompContext, and every step charges cycles
 * to the Scheduler. sub_803AD88 reads a state number from offset 0 of that structure, looks up a
 * handler in an eight-entry address table and runs it. One handler writes fields +100 through +128
 * before reaching sub_803AE58, which draws text and windows using the field at +116. sub_803AEB0
 * builds records at +144 and copies one value from them into +12. Each routine pushes its return
 * address and ends by jumping to the popped address, returning normally only when that address
 * equals the R14 it was entered with.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Dispatches on the structure's state word; a state above 7 goes straight to the exit,
            /// and every handler ends at L5. The 8 bytes reserved below the saved R14 carry two
            /// stack arguments for sub_8012D60 in L2.
            /// </summary>
            public static void sub_803AD88(RecompContext ctx) {
                // Return address with bit 0 cleared, compared at L5 against the popped target so a
                // normal return needs no indirect jump.
                var savedR14 = ctx.R14 & ~1u;
                // If the cycle counter has reached NextEvent, pending scheduler events run before
                // any register changes.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // Double-dereferences address 33797112 to get the state. R2 keeps the address
                // itself because L3 and L4 reload the structure pointer through it. The branch is
                // taken when Z is clear and C is set, meaning the unsigned state is greater than
                // 7, so the table is never read out of range.
                var sp = ctx.R13; Memory.Write32(sp - 4, ctx.R14); ctx.R13 = sp - 4; ctx.R13 = ctx.R13 - 8; ctx.R1 = 33797112; ctx.R0 = Loads.Word(ctx.R1, 470424586); ctx.R0 = Loads.Word(ctx.R0, 671557639); ctx.R2 = ctx.R1; {var tmp = ctx.R0; var tmp2 = 7u; var res = tmp - tmp2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = tmp >= tmp2; ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0; } if (!ctx.Z && ctx.C) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                // Each table entry is four bytes starting at 134458796; for state 3 the entry
                // address is 3*4 + 134458796 = 134458808.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2); ctx.R0 = ctx.R0 << 2; ctx.R1 = 134458790 + 6; {var tmp = ctx.R0; var tmp2 = ctx.R1; var res = unchecked(tmp + tmp2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R0 = res; } ctx.R0 = Loads.Word(ctx.R0, 0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the table entry is cleared before matching.
                switch ((ctx.R0) & ~1u) {
                case 134458828: goto L0;
                case 134458842: goto L1;
                case 134458850: goto L2;
                case 134458892: goto L3;
                case 134458948: goto L4;
                case 134458960: goto L5;
                // A table value outside the six handler addresses raises SwitchError with the
                // table location and the value read.
                default: throw SwitchError("sub_803AD88", 134458784, ctx.R0);
                }
                }
                // Reached only from the state-above-7 branch.
                goto L5;
                L0:; 
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); 
                // Passes 1, 0, 0 and 10 in R0 through R3 to FriendList_Init; only the R3 load
                // updates N and Z.
                ctx.R0 = 1; ctx.R1 = 0; ctx.R2 = 0; {var res = 10u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R3 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458840 + 1; Funcs.FriendList_Init(ctx);
                // After each call, if an unwind is in progress and cannot resume at this return
                // point, the routine returns at once without running its exit code.
                if (IsUnwinding && !TryResumeAt(134458840)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L5;
                // Handler that calls sub_8023B7C with R0 = 1.
                L1:; 
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); 
                {var res = 1u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R0 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458848 + 1; Funcs.sub_8023B7C(ctx);
                if (IsUnwinding && !TryResumeAt(134458848)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L5;
                L2:; 
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); 
                // Calls FriendList_ShowWindow, then sets up four register values and two stack
                // words for sub_8012D60.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458854 + 1; Funcs.FriendList_ShowWindow(ctx);
                if (IsUnwinding && !TryResumeAt(134458854)) return; Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 3, 2, 2); 
                // The structure pointer is reloaded after the call. R0, R1 and R3 become its
                // addresses +16, +144 and +208, and the word at +12 goes into the first reserved
                // stack slot.
                ctx.R0 = 33797112; ctx.R2 = Loads.Word(ctx.R0, 806367248); ctx.R0 = ctx.R2; ctx.R0 = ctx.R0 + 16; ctx.R1 = ctx.R2; ctx.R1 = ctx.R1 + 144; ctx.R3 = ctx.R2; {var tmp = ctx.R3; var tmp2 = 208u; var res = unchecked(tmp + tmp2); ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R3 = res; } ctx.R2 = Loads.Word(ctx.R2 + 12, 570565122); Memory.Write32(ctx.R13 + 0, ctx.R2); 
                // The second reserved slot gets 2, and R2 is set to 0.
                ctx.R2 = 2; Memory.Write32(ctx.R13 + 4, ctx.R2); {var res = 0u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R2 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458884 + 1; Funcs.sub_8012D60(ctx);
                if (IsUnwinding && !TryResumeAt(134458884)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L5;
                // Uses R2, still holding 33797112 from before the dispatch, to reload the
                // structure pointer.
                L3:; 
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 6, 7, 4, 1); 
                // R1 = 3 is kept and written again at +116 below.
                ctx.R2 = Loads.Word(ctx.R2, 1729193745); ctx.R1 = 3; Memory.Write32(ctx.R2 + 112, ctx.R1); 
                ctx.R0 = 1; Memory.Write32(ctx.R2 + 104, ctx.R0); 
                ctx.R0 = 100; Memory.Write32(ctx.R2 + 108, ctx.R0); 
                // +100 gets the byte at offset 3 of the object whose pointer sits at +8.
                ctx.R0 = Loads.Word(ctx.R2 + 8, 1716545104); ctx.R0 = Memory.Read8(ctx.R0 + 3, 1733388113); Memory.Write32(ctx.R2 + 100, ctx.R0); 
                // +120 gets the structure's own address plus 296 (148 shifted left once).
                Memory.Write32(ctx.R2 + 116, ctx.R1); ctx.R1 = 148; ctx.R1 = ctx.R1 << 1; ctx.R0 = ctx.R2 + ctx.R1; Memory.Write32(ctx.R2 + 120, ctx.R0); 
                ctx.R0 = 44; Memory.Write32(ctx.R2 + 124, ctx.R0); ctx.R1 = ctx.R2; ctx.R1 = ctx.R1 + 128; ctx.R0 = 18; Memory.Write32(ctx.R1, ctx.R0); 
                // sub_8013AA0 receives the address +96, just before the fields written above.
                // sub_803AE58 then runs with whatever registers that call leaves.
                ctx.R0 = ctx.R2; {var tmp = ctx.R0; var tmp2 = 96u; var res = unchecked(tmp + tmp2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R0 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458942 + 1; Funcs.sub_8013AA0(ctx);
                if (IsUnwinding && !TryResumeAt(134458942)) return; Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458946 + 1; Funcs.sub_803AE58(ctx);
                if (IsUnwinding && !TryResumeAt(134458946)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L5;
                // Reloads the structure pointer through R2, then passes 2 in R0 and the word at +8
                // plus 76 in R1 to CreateConfirmNameMenu. It then falls into the common exit.
                L4:; 
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); 
                ctx.R0 = Loads.Word(ctx.R2, 827076940); ctx.R1 = Loads.Word(ctx.R0 + 8, 537010178); {var tmp = ctx.R1; var tmp2 = 76u; var res = unchecked(tmp + tmp2); ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R1 = res; } 
                {var res = 2u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R0 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458960 + 1; Funcs.CreateConfirmNameMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134458960)) return; 
                // Common exit for all handlers and for out-of-range states.
                L5:; 
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); 
                // Frees the 8 reserved bytes and pops the saved return address into R0, so on
                // return R0 holds that address rather than any handler result.
                ctx.R13 = ctx.R13 + 8; var tmp3 = ctx.R13; var tmp4 = tmp3; ctx.R0 = Memory.Read32(tmp4, 0); ctx.R13 = tmp3 + 4; var lastTarget = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles((uint)lastTarget, (lastTarget & 1u) != 0u); 
                // A target that differs from the entry R14 throws JumpError when it lies in the
                // 204 bytes from 134458762. Otherwise it goes to IndirectJump. Because the
                // subtraction is unsigned, addresses below the start wrap to huge values and fail
                // the range test. For example, 134458800 gives 38, which is below 204 and throws.
                if ((lastTarget & ~1u) != savedR14) { if ((lastTarget & ~1u) - 134458762 < 51 * 4) throw JumpError("sub_803AD88", 134458964, lastTarget); IndirectJump(ctx, lastTarget); }
            }
            /// <summary>
            /// Makes seven calls in a fixed order, all driven by the structure field at +116, +96
            /// or +16: CallPrepareTextbox_8008C54, sub_80073B8, PrintStringOnWindow, sub_8013C68,
            /// sub_80073E0, FriendList_ShowWindow, then sub_8012EA4. R4 holds only the address
            /// 33797112, so the structure pointer is re-read after each call.
            /// </summary>
            public static void sub_803AE58(RecompContext ctx) {
                var savedR14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // Pushes R4 and R14 into an 8-byte frame, lowering the cycle charge by what
                // SequentialSaving returns for two consecutive stores.
                var sp = ctx.R13; var frameSize = 8u; var frame = sp - frameSize; Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2); ctx.R13 = sp - 8; 
                // A further 4 bytes hold the stack argument for PrintStringOnWindow. sub_803AD88's
                // L3 branch writes 3 into the +116 field before reaching this routine.
                ctx.R13 = ctx.R13 - 4; ctx.R4 = 33797112; ctx.R0 = Loads.Word(ctx.R4, 4157470669); ctx.R0 = Loads.Word(ctx.R0 + 116, 4277665527); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458982 + 1; Funcs.CallPrepareTextbox_8008C54(ctx);
                if (IsUnwinding && !TryResumeAt(134458982)) return; Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1); 
                ctx.R0 = Loads.Word(ctx.R4, 4157405132); ctx.R0 = Loads.Word(ctx.R0 + 116, 4205181605); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134458990 + 1; Funcs.sub_80073B8(ctx);
                if (IsUnwinding && !TryResumeAt(134458990)) return; Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1); 
                // PrintStringOnWindow gets R0 = 4, R1 = 0, R2 = 135167772, R3 = the +116 field,
                // and 0 in the stack slot.
                ctx.R2 = 135167772; ctx.R0 = Loads.Word(ctx.R4, 536879104); ctx.R3 = Loads.Word(ctx.R0 + 116, 2415955968); ctx.R0 = 0; Memory.Write32(ctx.R13 + 0, ctx.R0); 
                ctx.R0 = 4; {var res = 0u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R1 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134459008 + 1; Funcs.PrintStringOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(134459008)) return; Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); 
                // sub_8013C68 receives address +96, the same block sub_803AD88 passes to
                // sub_8013AA0.
                ctx.R0 = Loads.Word(ctx.R4, 4158191576); {var tmp = ctx.R0; var tmp2 = 96u; var res = unchecked(tmp + tmp2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R0 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134459016 + 1; Funcs.sub_8013C68(ctx);
                if (IsUnwinding && !TryResumeAt(134459016)) return; Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1); 
                ctx.R0 = Loads.Word(ctx.R4, 4157405132); ctx.R0 = Loads.Word(ctx.R0 + 116, 4205378216); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134459024 + 1; Funcs.sub_80073E0(ctx);
                if (IsUnwinding && !TryResumeAt(134459024)) return; Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); 
                // FriendList_ShowWindow is called with R0 as sub_80073E0 left it.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134459028 + 1; Funcs.FriendList_ShowWindow(ctx);
                if (IsUnwinding && !TryResumeAt(134459028)) return; Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); 
                // sub_8012EA4 receives the structure address +16 in R0 and 0 in R1.
                ctx.R0 = Loads.Word(ctx.R4, 553656576); {var tmp = ctx.R0; var tmp2 = 16u; var res = unchecked(tmp + tmp2); ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R0 = res; } 
                {var res = 0u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R1 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134459038 + 1; Funcs.sub_8012EA4(ctx);
                if (IsUnwinding && !TryResumeAt(134459038)) return; Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); 
                // Drops the argument slot, restores R4 and pops the return address into R0.
                ctx.R13 = ctx.R13 + 4; var tmp6 = ctx.R13; var tmp7 = tmp6; ctx.R4 = Memory.Read32(tmp7, 1191200512); ctx.R13 = tmp6 + 4; 
                var tmp8 = ctx.R13; var tmp9 = tmp8; ctx.R0 = Memory.Read32(tmp9, 0); ctx.R13 = tmp8 + 4; var lastTarget = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles((uint)lastTarget, (lastTarget & 1u) != 0u); 
                // Same exit rule as sub_803AD88, here over the 86 bytes from 134458970.
                if ((lastTarget & ~1u) != savedR14) { if ((lastTarget & ~1u) - 134458970 < 86) throw JumpError("sub_803AE58", 134459044, lastTarget); IndirectJump(ctx, lastTarget); }
            }
            /// <summary>
            /// Writes three 8-byte records at +144, +152 and +160, then copies one record's second
            /// word to +12. Record 0 is used if the halfword at +208 is zero. Otherwise record 1 is
            /// used if +210 is zero; if both are nonzero, +12 is left unchanged. For example, +208
            /// nonzero and +210 zero gives R3 = 1, which reads +156 and stores 5.
            /// </summary>
            public static void sub_803AEB0(RecompContext ctx) {
                var savedR14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // R4 through R6 hold values across the MemoryFill16 call and the loop, so they are
                // pushed with R14 in one 16-byte frame.
                var sp = ctx.R13; var frameSize = 16u; var frame = sp - frameSize; Memory.Write32(frame, ctx.R4); Memory.Write32(frame + 4, ctx.R5); Memory.Write32(frame + 8, ctx.R6); Memory.Write32(frame + 12, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4); ctx.R13 = sp - 16; 
                // MemoryFill16 gets address +208, the halfword area the loop below tests, with R1
                // = 0 and R2 = 16.
                ctx.R4 = 33797112; ctx.R0 = Loads.Word(ctx.R4, 553656576); {var tmp = ctx.R0; var tmp2 = 208u; var res = unchecked(tmp + tmp2); ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R0 = res; } 
                ctx.R1 = 0; {var res = 16u; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R2 = res; } 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134459072 + 1; Funcs.MemoryFill16(ctx);
                if (IsUnwinding && !TryResumeAt(134459072)) return; Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 6, 8, 2, 4); 
                ctx.R4 = Loads.Word(ctx.R4, 471931937); ctx.R3 = 0; ctx.R1 = ctx.R4; ctx.R1 = ctx.R1 + 144; ctx.R0 = 135167780; Memory.Write32(ctx.R1, ctx.R0); 
                // R5 keeps the address of record 0's second word (+148), which the zero branch
                // reads.
                ctx.R5 = ctx.R4; ctx.R5 = ctx.R5 + 148; ctx.R0 = 4; Memory.Write32(ctx.R5, ctx.R0); 
                ctx.R2 = 1; ctx.R1 = ctx.R1 + 8; ctx.R0 = 135167788; Memory.Write32(ctx.R1, ctx.R0); ctx.R1 = ctx.R1 + 4; ctx.R0 = 5; Memory.Write32(ctx.R1, ctx.R0); 
                // R6 = 2 bounds the index loop; record 2 gets 0 and 1 from R3 and R2.
                ctx.R6 = 2; ctx.R0 = ctx.R4; ctx.R0 = ctx.R0 + 160; Memory.Write32(ctx.R0, ctx.R3); ctx.R0 = ctx.R0 + 4; Memory.Write32(ctx.R0, ctx.R2); 
                // R0 steps from +164 by 44 to +208. A nonzero halfword falls into L1 to try the
                // next index; a zero one takes record 0.
                ctx.R0 = ctx.R0 + 44; ctx.R0 = Loads.Halfword(ctx.R0, 3507015944); {var tmp = ctx.R0; var tmp2 = 0u; var res = tmp - tmp2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = tmp >= tmp2; ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0; } if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else
                {
                // Copies the word at +148, 4 as written above, to +12 and leaves.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); ctx.R0 = Loads.Word(ctx.R5, 3759661079); Memory.Write32(ctx.R4 + 12, ctx.R0); 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                L1:; 
                // Loop head; scheduler events are serviced on each pass.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx); 
                // R3 is incremented first, so the first pass tests index 1. The signed compare
                // against R6 exits when R3 reaches 2, so record 2 is never selected.
                ctx.R3 = ctx.R3 + 1; {var tmp = ctx.R3; var tmp2 = ctx.R6; var res = unchecked(tmp - tmp2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = tmp >= tmp2; ctx.V = (int)((tmp ^ tmp2) & (tmp ^ res)) < 0; } if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2); 
                // Reads halfword R3 of the array at +208; a nonzero value continues the loop.
                ctx.R0 = 33797112; ctx.R2 = Loads.Word(ctx.R0, 470817808); ctx.R1 = ctx.R3 << 1; ctx.R0 = ctx.R2; ctx.R0 = ctx.R0 + 208; ctx.R0 = ctx.R0 + ctx.R1; ctx.R0 = Loads.Halfword(ctx.R0, 3522417139); {var res = ctx.R0; ctx.Z = res == 0; } if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1); 
                // Record R3's second word sits at +148 + R3*8; for R3 = 1 that is +156.
                ctx.R0 = ctx.R3 << 3; ctx.R1 = ctx.R2; ctx.R1 = ctx.R1 + 148; {var tmp = ctx.R1; var tmp2 = ctx.R0; var res = unchecked(tmp + tmp2); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (tmp2 ^ res)) < 0; ctx.R1 = res; } ctx.R0 = Loads.Word(ctx.R1, 3161504880); Memory.Write32(ctx.R2 + 12, ctx.R0);
                L0:; 
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); 
                // Restores R4 through R6 from the frame, then pops the return address.
                var tmp6 = ctx.R13; var tmp7 = tmp6; ctx.R4 = Memory.Read32(tmp7, 1191200512); ctx.R5 = Memory.Read32(tmp7 + 4, 1191200512); ctx.R6 = Memory.Read32(tmp7 + 8, 1191200512); Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp7, 3); ctx.R13 = tmp6 + 12; 
                var tmp8 = ctx.R13; var tmp9 = tmp8; ctx.R0 = Memory.Read32(tmp9, 0); ctx.R13 = tmp8 + 4; var lastTarget = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles((uint)lastTarget, (lastTarget & 1u) != 0u); 
                // Same exit rule over the 134 bytes from 134459058.
                if ((lastTarget & ~1u) != savedR14) { if ((lastTarget & ~1u) - 134459058 < 134) throw JumpError("sub_803AEB0", 134459184, lastTarget); IndirectJump(ctx, lastTarget); }
            }
        }
    }
}
