/*
 * Runs two guest routines in Thumb style against a shared RecompContext, using its fields R0–R14
 * as registers and N, Z, C and V as flags, while Scheduler.Cycles is charged for fetches, memory
 * accesses and jumps. sub_8034D74 reads a result from NamingScreen_HandleInput. When the result is
 * 2 or 3 it frees the naming screen and may move the friend-rescue menu to a new state through
 * SetFriendRescueMenuState; any other result returns with nothing changed but a cleared local
 * buffer. sub_8034EC8 passes a pointer to a stack word to sub_80144A4 and, when that call returns
 * zero, runs WriteSavePak and may run FinishWriteSavePak. Both routines pass arguments in R0–R3
 * and on the stack, set R14 before each call, and return early when an unwind cannot resume at
 * that call's return point.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Acts on the naming-screen input result kept in R4: 2 takes block_6, 3 dispatches
            /// through a table on the value from sub_8039068, and anything else goes straight to
            /// the epilogue at block_7. Every path ends at block_7, which restores R4 and R5 and
            /// leaves the popped return address in R0.
            /// </summary>
            public static void sub_8034D74(RecompContext ctx)
            {
                // The entry return address, with its Thumb bit cleared, is kept so the epilogue
                // can tell a normal return from a jump elsewhere.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Pending scheduler events are checked only here, at entry, once the cycle count
                // reaches NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4, R5 and R14 as three consecutive words below SP; R14 lands at the
                // highest address, so the epilogue pops it last.
                uint ptr = (uint)((ctx.R13) - 12);
                Memory.Write32(ptr, ctx.R4);
                Memory.Write32(ptr + 4, ctx.R5);
                Memory.Write32(ptr + 8, ctx.R14);
                // The three stores are consecutive, so the SequentialSaving amount for three
                // accesses at ptr is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 3);
                ctx.R13 = ctx.R13 - 12;
                // Reserves a 68-byte frame: SP to SP+19 holds five outgoing words for
                // CreateMenuDialogueBoxAndPortrait, and SP+20 to SP+67 is a 48-byte buffer.
                ctx.R13 = ctx.R13 - 68;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set; the resume check after the call uses
                // the same address with bit 0 clear (0x08034d7d versus 0x08034d7c). Every later
                // call follows this pattern.
                ctx.R14 = 0x08034d7d;
                NamingScreen_HandleInput(ctx);
                // During an unwind, execution continues only if it can resume at this return
                // point; otherwise the method returns at once and leaves the frame in place.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034d7c)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                {
                    // Copies the handler's result from R0 into R4 so it survives the later calls;
                    // this add updates only C and V.
                    var lhs = ctx.R0;
                    var rhs = 0u;
                    var result = (uint)(lhs + rhs);
                    ctx.C = result < lhs;
                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0;
                    ctx.R4 = result;
                }
                // R0 points at the 48-byte buffer at SP+20, with R1 = 0 and R2 = 48 as the other
                // MemoryFill8 arguments. The same 48 bytes are later copied out in four 12-byte
                // blocks.
                ctx.R0 = ctx.R13 + 20;
                ctx.R1 = 0;
                ctx.N = (int)48 < 0; ctx.Z = (48) == 0; ctx.R2 = 48;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034d89;
                MemoryFill8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034d88)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares the saved result with 2; equality branches to block_6.
                    var lhs = ctx.R4;
                    var rhs = 2u;
                    var result = (uint)(lhs - rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) & 0x80000000u) != 0;
                }
                // A taken branch costs an extra ROMFetch(1,0,…) on top of the ROMFetch(1,1,…) that
                // both paths pay.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares with 3. Any value that is neither 2 nor 3 jumps to block_7 and
                    // returns without freeing the naming screen.
                    var lhs = ctx.R4;
                    var rhs = 3u;
                    var result = (uint)(lhs - rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) & 0x80000000u) != 0;
                }
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_7; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // Loads a pointer from the fixed RAM word at 0x0203a83c and passes that pointer
                // plus 8 in R1.
                ctx.R0 = 0x0203a83c;
                ctx.R1 = Loads.Word(ctx.R0 + 0, 0x20202020);
                {
                    var lhs = ctx.R1;
                    var rhs = 8u;
                    var result = (uint)(lhs + rhs);
                    ctx.C = result < lhs;
                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0;
                    ctx.R1 = result;
                }
                // sub_8039068 receives R0 = 32, R1 = the pointer plus 8 and R2 = the cleared
                // buffer.
                ctx.N = (int)32 < 0; ctx.Z = (32) == 0; ctx.R0 = 32;
                ctx.R2 = ctx.R13 + 20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034da3;
                sub_8039068(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034da2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Subtracting 7 rebases the result so that 7 becomes table index 0.
                ctx.R0 = ctx.R0 - 7;
                {
                    var lhs = ctx.R0;
                    var rhs = 17u;
                    var result = (uint)(lhs - rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) & 0x80000000u) != 0;
                }
                // An unsigned "higher" test sends out-of-range values to block_11, skipping the
                // table. A result of 25 gives index 18, which is above 17; a result of 6 wraps to
                // 0xFFFFFFFF. Both skip it, while results from 7 to 24 give indices 0 to 17.
                if (ctx.C && !ctx.Z)
                { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto block_11; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes starting at 0x08034dbc, so index 3 reads the word at
                // 0x08034dc8.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x08034dbc;
                {
                    var lhs = ctx.R0;
                    var rhs = ctx.R1;
                    var result = (uint)(lhs + rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0;
                    ctx.R0 = result;
                }
                ctx.R0 = Loads.Word(ctx.R0 + 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Dispatches on the loaded target with bit 0 cleared. The entry for 0x08034e90
                // reaches block_11 directly, skipping every state change, and an unlisted target
                // throws SwitchError.
                switch (ctx.R0 & ~1u)
                {
                    case 0x08034e04: goto L_08034e04;
                    case 0x08034e30: goto L_08034e30;
                    case 0x08034e38: goto L_08034e38;
                    case 0x08034e54: goto L_08034e54;
                    case 0x08034e90: goto block_11;
                    default: throw Recomp.SwitchError("sub_8034D74", 0x08034db0, ctx.R0);
                }
                // Opens a menu dialogue box and then sets menu state 116.
                L_08034e04:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 5, 4, 3, 1);
                ctx.R0 = 0x080e48a8;
                ctx.R3 = 0x080e2440;
                ctx.R2 = 0;
                // The four stores here and the one at SP+16 fill the five stack-argument words at
                // SP to SP+16: 0, 4, 0, 0 and 257.
                Memory.Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                Memory.Write32(ctx.R13 + 8, ctx.R2);
                Memory.Write32(ctx.R13 + 12, ctx.R2);
                {
                    // Adds 253 to the 4 still held in R1, giving the 257 stored at SP+16.
                    var lhs = ctx.R1;
                    var rhs = 253u;
                    var result = (uint)(lhs + rhs);
                    ctx.C = result < lhs;
                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0;
                    ctx.R1 = result;
                }
                Memory.Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                // The register arguments are R0 = 0x080e48a8, R1 = 0, R2 = 6 and R3 = 0x080e2440.
                ctx.N = (int)6 < 0; ctx.Z = (6) == 0; ctx.R2 = 6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e21;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e20)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)116 < 0; ctx.Z = (116) == 0; ctx.R0 = 116;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e27;
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e26)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
                // This entry and L_08034e38 share block_17 and differ only in the R0 value passed
                // to CreateDialogueBoxAndPortrait.
                L_08034e30:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080e49c4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_17;
                L_08034e38:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x080e4704;
                block_17:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R3 = 257;
                ctx.R1 = 0;
                ctx.N = (int)0 < 0; ctx.Z = (0) == 0; ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e45;
                CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e44)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)107 < 0; ctx.Z = (107) == 0; ctx.R0 = 107;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e4b;
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e4a)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_11;
                // This path copies the 48-byte buffer into a mail record, stamps that record and
                // stores a word into the structure at 0x0203a83c.
                L_08034e54:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // SP+36 is 16 bytes into the buffer at SP+20. This word goes to GetMailIndex in R1
                // with R0 = 4.
                ctx.R1 = Loads.Word(ctx.R13 + 36, 0xf060f060);
                ctx.N = (int)4 < 0; ctx.Z = (4) == 0; ctx.R0 = 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e5d;
                GetMailIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e5c)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left and then right by 24 keeps only the low byte of the index, so
                // 0x1234 becomes 0x34; C takes bit 23, the last bit shifted out.
                ctx.R0 = ctx.R0 << 24;
                {
                    var result = (uint)(ctx.R0 >> 24);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e65;
                // GetMailatIndex gets the byte index in R0 and returns the destination address in
                // R0.
                GetMailatIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e64)) return;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 10, 2);
                // R2 serves as the moving destination cursor, so R0 keeps the record's start for
                // the byte store after the copy.
                ctx.R2 = ctx.R0;
                ctx.R1 = ctx.R13 + 20;
                {
                    // Four rounds move 12 bytes each through R3–R5, advancing R1 and R2 by 12
                    // every round, for 48 bytes in total. The cycle charge is adjusted for each
                    // sequential three-word read and write.
                    var src_6 = ctx.R1;
                    {
                        var src_7 = src_6;
                        ctx.R3 = Memory.Read32(src_7 + 0, 0xc938c938);
                        ctx.R4 = Memory.Read32(src_7 + 4, 0xc938c938);
                        ctx.R5 = Memory.Read32(src_7 + 8, 0xc938c938);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(src_7, 3);
                        ctx.R1 = src_6 + 12;
                        var dst_7 = ctx.R2;
                        {
                            var dst_8 = dst_7;
                            Memory.Write32(dst_8 + 0, ctx.R3);
                            Memory.Write32(dst_8 + 4, ctx.R4);
                            Memory.Write32(dst_8 + 8, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_8, 3);
                            ctx.R2 = dst_7 + 12;
                        }
                    }
                    var src_9 = ctx.R1;
                    {
                        var src_10 = src_9;
                        ctx.R3 = Memory.Read32(src_10 + 0, 0xc938c938);
                        ctx.R4 = Memory.Read32(src_10 + 4, 0xc938c938);
                        ctx.R5 = Memory.Read32(src_10 + 8, 0xc938c938);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(src_10, 3);
                        ctx.R1 = src_9 + 12;
                        var dst_10 = ctx.R2;
                        {
                            var dst_11 = dst_10;
                            Memory.Write32(dst_11 + 0, ctx.R3);
                            Memory.Write32(dst_11 + 4, ctx.R4);
                            Memory.Write32(dst_11 + 8, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_11, 3);
                            ctx.R2 = dst_10 + 12;
                        }
                    }
                    var src_12 = ctx.R1;
                    {
                        var src_13 = src_12;
                        ctx.R3 = Memory.Read32(src_13 + 0, 0xc938c938);
                        ctx.R4 = Memory.Read32(src_13 + 4, 0xc938c938);
                        ctx.R5 = Memory.Read32(src_13 + 8, 0xc938c938);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(src_13, 3);
                        ctx.R1 = src_12 + 12;
                        var dst_13 = ctx.R2;
                        {
                            var dst_14 = dst_13;
                            Memory.Write32(dst_14 + 0, ctx.R3);
                            Memory.Write32(dst_14 + 4, ctx.R4);
                            Memory.Write32(dst_14 + 8, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_14, 3);
                            ctx.R2 = dst_13 + 12;
                        }
                    }
                    var src_15 = ctx.R1;
                    {
                        var src_16 = src_15;
                        ctx.R3 = Memory.Read32(src_16 + 0, 0x21062106);
                        ctx.R4 = Memory.Read32(src_16 + 4, 0x21062106);
                        ctx.R5 = Memory.Read32(src_16 + 8, 0x21062106);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(src_16, 3);
                        ctx.R1 = src_15 + 12;
                        var dst_16 = ctx.R2;
                        {
                            var dst_17 = dst_16;
                            Memory.Write32(dst_17 + 0, ctx.R3);
                            Memory.Write32(dst_17 + 4, ctx.R4);
                            Memory.Write32(dst_17 + 8, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(dst_17, 3);
                            ctx.R2 = dst_16 + 12;
                        }
                    }
                    // Writing 6 to the record's first byte must come after the copy, because the
                    // copy's first block overwrites that byte.
                    ctx.R1 = 6;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
                ctx.R0 = 0x0203a83c;
                // Reloads the pointer stored at 0x0203a83c and adds 132 << 3 = 1056 to reach the
                // field being written.
                ctx.R0 = Loads.Word(ctx.R0 + 0, 0x00c900c9);
                ctx.R1 = 132;
                ctx.R1 = ctx.R1 << 3;
                {
                    var lhs = ctx.R0;
                    var rhs = ctx.R1;
                    var result = (uint)(lhs + rhs);
                    ctx.C = result < lhs;
                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0;
                    ctx.R0 = result;
                }
                // R1 was overwritten by the copy, so the same buffer word given to GetMailIndex is
                // read again from SP+36 and stored at that field.
                ctx.R1 = Loads.Word(ctx.R13 + 36, 0x206d206d);
                Memory.Write32(ctx.R0, ctx.R1);
                // Sets menu state 109, then falls through into block_11.
                ctx.N = (int)109 < 0; ctx.Z = (109) == 0; ctx.R0 = 109;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e91;
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e90)) return;
                // Every result-3 path ends here: the naming screen is freed and control goes to
                // the epilogue.
                block_11:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034e95;
                NamingScreen_Free(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034e94)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_7;
                // Reached only when the input result was 2.
                block_6:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034ea1;
                NamingScreen_Free(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034ea0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034ea5;
                // Resets the input struct only after NamingScreen_Free.
                ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034ea4)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                ctx.R0 = 0x0203a83c;
                // Adds 239 << 2 = 956 to the pointer loaded from 0x0203a83c and passes that
                // address to ShowWindows with R1 = 1 and R2 = 1.
                ctx.R0 = Loads.Word(ctx.R0 + 0, 0x009b009b);
                ctx.R3 = 239;
                ctx.R3 = ctx.R3 << 2;
                {
                    var lhs = ctx.R0;
                    var rhs = ctx.R3;
                    var result = (uint)(lhs + rhs);
                    ctx.C = result < lhs;
                    ctx.V = (int)(((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0;
                    ctx.R0 = result;
                }
                ctx.R1 = 1;
                ctx.N = (int)1 < 0; ctx.Z = (1) == 0; ctx.R2 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034eb7;
                ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034eb6)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = (int)1 < 0; ctx.Z = (1) == 0; ctx.R0 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034ebd;
                // Sets menu state 1 and falls into the epilogue.
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034ebc)) return;
                block_7:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 68-byte frame, so SP points back at the saved R4.
                ctx.R13 = ctx.R13 + 68;
                {
                    var src_20 = ctx.R13;
                    {
                        var src_21 = src_20;
                        // Restores R4 and R5 in push order, and the following read takes the saved
                        // R14 from the third word.
                        ctx.R4 = Memory.Read32(src_21 + 0, 0x47004700);
                        ctx.R5 = Memory.Read32(src_21 + 4, 0x47004700);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(src_21, 2);
                        ctx.R13 = src_20 + 8;
                        var src_23 = ctx.R13;
                        {
                            var src_24 = src_23;
                            // The return address is popped into R0, so on exit R0 holds that
                            // address rather than any result.
                            ctx.R0 = Memory.Read32(src_24 + 0, 0xb33cb33c);
                            ctx.R13 = src_23 + 4;
                            var target_25 = ctx.R0;
                            Scheduler.Cycles += CPUTiming.JumpCycles(target_25, (target_25 & 1) != 0);
                            // A target equal to the entry return address ends with a plain C#
                            // return.
                            if ((int)(target_25 & ~1u) != (int)(lr & ~1u))
                            {
                                // The unsigned difference traps any target inside this routine's
                                // 338 bytes from 0x08034d76: 0x08034e00 gives 138 and throws,
                                // while an address below 0x08034d76 wraps to a large value and
                                // goes to IndirectJump.
                                if ((target_25 & ~1u) - 0x08034d76u < 338u) throw Recomp.JumpError("sub_8034D74", 0x08034ec2, target_25);
                                Recomp.IndirectJump(ctx, target_25);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Calls sub_80144A4 with a pointer to a local word and stops when the result is
            /// nonzero. Otherwise it runs WriteSavePak, and only when the low byte of that result
            /// is zero does it run FinishWriteSavePak and set menu state 2.
            /// </summary>
            public static void sub_8034EC8(RecompContext ctx)
            {
                // The entry return address, with bit 0 cleared, is kept for the epilogue's
                // comparison.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R14 and then reserves one 4-byte word, whose address becomes R0 for
                // sub_80144A4.
                uint ptr = (uint)((ctx.R13) - 4);
                Memory.Write32(ptr, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08034ed3;
                sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034ed2)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Tests whether sub_80144A4 returned zero; subtracting 0 always leaves C set.
                    var lhs = ctx.R0;
                    var rhs = 0u;
                    var result = (uint)(lhs - rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) & 0x80000000u) != 0;
                }
                // A nonzero result skips both save calls and goes straight to the epilogue.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08034edb;
                    WriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034eda)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The shift keeps only the low byte for the zero test, so a WriteSavePak
                    // result of 0x100 counts as zero and lets FinishWriteSavePak run.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        var lhs = ctx.R0;
                        var rhs = 0u;
                        var result = (uint)(lhs - rhs);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)(((lhs ^ rhs) & (lhs ^ result)) & 0x80000000u) != 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08034ee5;
                        FinishWriteSavePak(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034ee4)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Menu state 2 is set only after FinishWriteSavePak has returned.
                        ctx.N = (int)2 < 0; ctx.Z = (2) == 0; ctx.R0 = 2;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08034eeb;
                        SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034eea)) return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Frees the local word, so SP points at the saved R14.
                ctx.R13 = ctx.R13 + 4;
                {
                    var src_32 = ctx.R13;
                    {
                        var src_33 = src_32;
                        // As in sub_8034D74, the return address ends up in R0 and is compared with
                        // the saved entry value.
                        ctx.R0 = Memory.Read32(src_33 + 0, 0xb500b500);
                        ctx.R13 = src_32 + 4;
                        var target_34 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.JumpCycles(target_34, (target_34 & 1) != 0);
                        if ((int)(target_34 & ~1u) != (int)(lr & ~1u))
                        {
                            // Targets inside this routine's 38 bytes starting at 0x08034eca throw
                            // JumpError; any other address different from lr goes to IndirectJump.
                            if ((target_34 & ~1u) - 0x08034ecau < 38u) throw Recomp.JumpError("sub_8034EC8", 0x08034eee, target_34);
                            Recomp.IndirectJump(ctx, target_34);
                        }
                    }
                }
            }

        }
    }
}
