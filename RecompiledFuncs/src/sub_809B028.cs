/*
 * Three Thumb routines run on an emulated CPU context, with the stack kept in emulated memory.
 * Each one adds cycles to the scheduler and handles due events on entry. It saves registers and
 * calls other routines with R14 set as the return address. It returns by popping a target, then
 * either falls back to its caller or dispatches an indirect jump. sub_809B028 fills fields at
 * offsets 1044 to 1072 from a pointer read at a fixed address, shows text and a portrait, and
 * opens a dialogue box; sub_809B18C reads two of those fields back. ScriptSpecialTextHandler2
 * moves its arguments along and narrows the handler's result to a byte.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes R0, R1 (low byte used), R2, R3 and two stack arguments, and stores state for a
            /// dialogue box. It calls SetTextboxType, sprintfStatic or strcpy, GetSpeakerPortrait
            /// and CreateMenuDialogueBoxAndPortrait in that order. If bit 2 of the field at offset
            /// 1060 is set afterwards, it also calls sub_809A6E4.
            /// </summary>
            public static void sub_809B028(LibRecomp.RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared; the epilogue compares
                // the popped target with it to tell a plain return from a jump elsewhere.
                uint savedThumb = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(10, 3, 5, 0, 3);
                // Events are checked only here, at entry, after the first block's cycles are
                // counted.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4 to R7 and R14 as five words (20 bytes), lowest register at the lowest
                // address.
                uint savedSP = ctx.R13;
                uint saveAddr = savedSP - 20u;
                AGBModern.Memory.Write32(saveAddr, ctx.R4);
                AGBModern.Memory.Write32(saveAddr + 4u, ctx.R5);
                AGBModern.Memory.Write32(saveAddr + 8u, ctx.R6);
                AGBModern.Memory.Write32(saveAddr + 12u, ctx.R7);
                AGBModern.Memory.Write32(saveAddr + 16u, ctx.R14);
                // After the five writes, the SequentialSaving amount for the block is taken back
                // off the cycle count.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saveAddr, 5);
                ctx.R13 = savedSP - 20u;
                // R8 cannot be pushed directly, so it is copied through R7 and pushed as its own
                // word. Another 20 bytes are then reserved for outgoing call arguments, so the
                // frame is 20 + 4 + 20 = 44 bytes.
                ctx.R7 = ctx.R8;
                uint savedSP1 = ctx.R13;
                AGBModern.Memory.Write32(savedSP1 - 4u, ctx.R7);
                ctx.R13 = savedSP1 - 4u;
                ctx.R13 -= 20u;
                // Incoming arguments move into callee-saved registers so they survive the calls:
                // R0 to R8, R2 to R7, R3 to R6.
                ctx.R8 = ctx.R0;
                ctx.R7 = ctx.R2;
                ctx.R6 = ctx.R3;
                // Offset 44 is just past this frame, so this reads the caller's first stack
                // argument.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 44u, 235736589u);
                // Shifting left by 24 and then right keeps only the low byte of R1; for example
                // 0x1234 becomes 0x34.
                ctx.R1 = ctx.R1 << 24;
                ctx.R5 = ctx.R1 >> 24;
                ctx.R0 = ctx.R0 << 16;
                // The arithmetic right shift sign-extends the low halfword, so 0xFFFF gives -1 in
                // R4. The later signed test depends on this.
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = 135356724u;
                // R6 * 4 indexes a table of words; R3 = 3 reads the word 12 bytes past the table
                // base and passes it to SetTextboxType with R1 = 0.
                ctx.R0 = ctx.R6 << 2;
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                ctx.R0 = c;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4160747519u);
                uint value = 0u;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.R1 = value;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is the resume address plus one (Thumb bit set). If the callee leaves while
                // unwinding and TryResumeAt refuses the even address, this routine returns at
                // once. Every call below follows the same pattern.
                ctx.R14 = 134852687u;
                Funcs.SetTextboxType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134852686u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(14, 8, 5, 4, 1);
                ctx.R0 = 50338660u;
                // R1 is the base pointer for the block of fields; the offsets below are added to
                // it.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 403314698u);
                ctx.R0 = 1044u;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R0 = 1u;
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                // 131 << 3 = 1048, so the fields written are 1044 = 1, 1048 = 0, 1052 = first
                // argument, and 1056 = 2.
                ctx.R0 = 131u;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R0 = 0u;
                AGBModern.Memory.Write32(ctx.R2, ctx.R0);
                ctx.R2 = 1052u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R2 = ctx.R8;
                AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                ctx.R2 = 132u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R2 = 2u;
                AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                ctx.R0 = 1060u;
                // R2 still holds 2 here, so the field at 1060 receives 0 when the byte argument in
                // R5 is zero and 2 otherwise.
                ctx.R1 = ctx.R1 + ctx.R0;
                uint val = ctx.R5;
                ctx.Z = val == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    AGBModern.Memory.Write32(ctx.R1, ctx.R5);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    AGBModern.Memory.Write32(ctx.R1, ctx.R2);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(13, 4, 4, 2, 2);
                ctx.R0 = 50338660u;
                // The base pointer is read again because SetTextboxType ran between the two reads.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 13172937u);
                // 133 << 3 = 1064 gets 0, and 134 << 3 = 1072 gets the third argument (R7), which
                // sub_809B18C reads later.
                ctx.R1 = 133u;
                ctx.R1 = ctx.R1 << 3;
                ctx.R2 = ctx.R0 + ctx.R1;
                ctx.R1 = 0u;
                AGBModern.Memory.Write32(ctx.R2, ctx.R1);
                ctx.R2 = 134u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                AGBModern.Memory.Write32(ctx.R0, ctx.R7);
                ctx.R0 = 135356744u;
                // R6 * 2 indexes a halfword flag table. R5 keeps this index because R5's byte
                // argument is no longer needed, and the same flags are read again after
                // GetSpeakerPortrait.
                ctx.R2 = ctx.R6 << 1;
                ctx.R0 = ctx.R2 + ctx.R0;
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 4194368u);
                // 128 << 1 = 256 is the flag bit tested; when it is clear, no text is copied.
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R5 = ctx.R2;
                uint val1 = ctx.R0;
                ctx.Z = val1 == 0u;
                uint temp_r4;
                uint temp_r6;
                uint value2;
                uint temp_r2;
                uint value3;
                uint result2;
                uint result3;
                uint temp_r6_1;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    temp_r4 = ctx.R4;
                    temp_r6 = 0u;
                    // Comparing R4 with 0 and testing N == V is a signed "greater than or equal",
                    // so a negative stack argument takes the strcpy branch.
                    value2 = temp_r4 - temp_r6;
                    ctx.N = (int)value2 < 0;
                    ctx.Z = value2 == 0u;
                    ctx.C = temp_r4 >= temp_r6;
                    ctx.V = (int)((temp_r4 ^ temp_r6) & (temp_r4 ^ value2)) < 0;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 3, 2, 1, 2);
                        ctx.R0 = 33744344u;
                        ctx.R1 = 135356808u;
                        // (R4 * 4 + R4) * 16 = R4 * 80, a stride of 80 bytes; for R4 = 2 the
                        // offset is 160 before the base in R3 is added.
                        ctx.R2 = ctx.R4 << 2;
                        ctx.R2 = ctx.R2 + ctx.R4;
                        ctx.R2 = ctx.R2 << 4;
                        ctx.R3 = 33743544u;
                        temp_r2 = ctx.R2;
                        value3 = ctx.R3;
                        result2 = temp_r2 + value3;
                        ctx.N = (int)result2 < 0;
                        ctx.Z = result2 == 0u;
                        ctx.C = result2 < temp_r2;
                        ctx.V = (int)((temp_r2 ^ result2) & (value3 ^ result2)) < 0;
                        ctx.R2 = result2;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134852855u;
                        Funcs.sprintfStatic(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134852854u)) {
                            return;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                        ctx.R0 = 33744344u;
                        ctx.R1 = 135356800u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134852817u;
                        Funcs.strcpy(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134852816u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding 0 copies R4 into R0 as GetSpeakerPortrait's argument and also sets the
                // flags as a Thumb ADDS would.
                result3 = ctx.R4;
                temp_r6_1 = 0u;
                uint sum3 = result3 + temp_r6_1;
                ctx.N = (int)sum3 < 0;
                ctx.Z = sum3 == 0u;
                ctx.C = sum3 < result3;
                ctx.V = (int)((result3 ^ sum3) & (temp_r6_1 ^ sum3)) < 0;
                ctx.R0 = sum3;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134852861u;
                Funcs.GetSpeakerPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134852860u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 4, 4, 3, 2);
                // This constant goes to CreateMenuDialogueBoxAndPortrait as R1 and is used as it
                // stands.
                ctx.R4 = 134853673u;
                ctx.R1 = 0u;
                // The first four outgoing stack arguments are 0, 4, 0 and the portrait result
                // returned in R0. The fifth, at offset 16, is the flag word built below.
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                ctx.R3 = 4u;
                AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R3);
                AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R1);
                AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R0);
                ctx.R0 = 135356744u;
                ctx.R0 = ctx.R5 + ctx.R0;
                // The flags are read again from the same table slot, using the index saved in R5.
                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R0, 4194368u);
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint val2 = ctx.R0;
                ctx.Z = val2 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Bit 256 makes the base value 12. R3 still holds 4, so bit 512 (128 << 2) ORs
                    // in 4, which only changes the result when bit 256 is clear.
                    ctx.R1 = 12u;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 128u;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint val3 = ctx.R0;
                ctx.Z = val3 == 0u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 | ctx.R3;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 32u;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint val4 = ctx.R0;
                ctx.Z = val4 == 0u;
                // Bit 32 chooses 33 or 1. That value is ORed with the earlier bits and cut to 16
                // bits. With only bit 512 set, 4 | 1 = 5; with all three set, 12 | 4 | 33 = 45.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 33u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 0);
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R0);
                // Offset 48 is the caller's second stack argument. The call receives it as R0, the
                // constant in R1, the third argument in R2 and the first argument in R3.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 48u, 473570362u);
                ctx.R1 = ctx.R4;
                var temp_r7 = ctx.R7;
                uint value4 = 0u;
                uint result4 = temp_r7 + value4;
                ctx.N = (int)result4 < 0;
                ctx.Z = result4 == 0u;
                ctx.C = result4 < temp_r7;
                ctx.V = (int)((temp_r7 ^ result4) & (value4 ^ result4)) < 0;
                ctx.R2 = result4;
                ctx.R3 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134852959u;
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134852958u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                ctx.R0 = 50338660u;
                // Field 1060 is read back from memory, so a change made by the calls above is also
                // seen; bit 2 matches the value 2 stored earlier.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 1060u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
                ctx.R1 = 2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                var temp_r0_4 = ctx.R0;
                uint value5 = 0u;
                uint result5 = temp_r0_4 - value5;
                ctx.N = (int)result5 < 0;
                ctx.Z = result5 == 0u;
                ctx.C = temp_r0_4 >= value5;
                ctx.V = (int)((temp_r0_4 ^ value5) & (temp_r0_4 ^ result5)) < 0;
                uint val5;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    val5 = 1u;
                    ctx.N = (int)val5 < 0;
                    ctx.Z = val5 == 0u;
                    ctx.R0 = val5;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134852983u;
                    Funcs.sub_809A6E4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134852982u)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // The epilogue first drops the 20-byte argument area, then pops the saved R8
                // through R3, then R4 to R7, then the return address into R0.
                ctx.R13 = ctx.R13 + 20u;
                var temp_r13 = ctx.R13;
                var temp_r13_1 = temp_r13;
                ctx.R3 = AGBModern.Memory.Read32(temp_r13_1, 3169893616u);
                ctx.R13 = temp_r13 + 4u;
                ctx.R8 = ctx.R3;
                var temp_r13_2 = ctx.R13;
                var temp_r13_3 = temp_r13_2;
                ctx.R4 = AGBModern.Memory.Read32(temp_r13_3, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(temp_r13_3 + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(temp_r13_3 + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(temp_r13_3 + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_r13_3, 4);
                ctx.R13 = temp_r13_2 + 16u;
                var temp_r13_4 = ctx.R13;
                var temp_r13_5 = temp_r13_4;
                ctx.R0 = AGBModern.Memory.Read32(temp_r13_5, 0u);
                ctx.R13 = temp_r13_4 + 4u;
                var target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != savedThumb) {
                    // The unsigned subtraction makes this a single window check. A target in the
                    // 354 bytes from the base constant, a window that contains this routine's
                    // resume addresses, raises JumpError instead of being dispatched.
                    if (((target & ~1u) - 134852650u) < 354u) {
                        throw LibRecomp.Recomp.JumpError("sub_809B028", 134852992u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// R0 is an optional output pointer. If it is nonzero, the word at offset 1072 is
            /// stored through it. The routine returns 1 in R0 when the word at offset 1056 equals
            /// 3, and 0 otherwise.
            /// </summary>
            public static void sub_809B18C(LibRecomp.RecompContext ctx) {
                uint savedThumb = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var temp_r13 = ctx.R13;
                uint value = temp_r13 - 4u;
                uint addr = value;
                AGBModern.Memory.Write32(addr, ctx.R14);
                ctx.R13 = temp_r13 - 4u;
                // R0 is kept in R1 because R0 is reused to load the base pointer.
                ctx.R1 = ctx.R0;
                ctx.R2 = 50338660u;
                uint val = ctx.R1;
                ctx.Z = val == 0u;
                // A zero pointer skips the store, so callers may pass 0 when they do not need the
                // field.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 2);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 14352603u);
                    ctx.R3 = 134u;
                    // 134 << 3 = 1072, the field where sub_809B028 stored its third argument.
                    ctx.R3 = ctx.R3 << 3;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 553656576u);
                    AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R1 = 0u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 13762770u);
                // 132 << 3 = 1056. sub_809B028 writes 2 there, so the result is 1 only if other
                // code has set that field to 3.
                ctx.R2 = 132u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3506491648u);
                uint value1 = ctx.R0 - 3u;
                ctx.Z = value1 == 0u;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                var temp_r1 = ctx.R1;
                uint value2 = 0u;
                uint result = temp_r1 + value2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < temp_r1;
                ctx.V = (int)((temp_r1 ^ result) & (value2 ^ result)) < 0;
                ctx.R0 = result;
                var temp_r13_1 = ctx.R13;
                var temp_r13_2 = temp_r13_1;
                // The return address is popped into R1 because R0 holds the result.
                ctx.R1 = AGBModern.Memory.Read32(temp_r13_2, 0u);
                ctx.R13 = temp_r13_1 + 4u;
                var target = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != savedThumb) {
                    // As in sub_809B028, a target in this 50-byte window raises JumpError; any
                    // other target that is not the caller goes to IndirectJump.
                    if (((target & ~1u) - 134853006u) < 50u) {
                        throw LibRecomp.Recomp.JumpError("sub_809B18C", 134853048u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Calls ScriptSpecialTextHandler with R0 and R1 unchanged, the original R2 moved into
            /// R3, and R2 set to 0. It then returns that handler's result cut to its low byte.
            /// </summary>
            public static void ScriptSpecialTextHandler2(LibRecomp.RecompContext ctx) {
                uint savedThumb = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                var temp_r13 = ctx.R13;
                uint value = temp_r13 - 4u;
                uint addr = value;
                AGBModern.Memory.Write32(addr, ctx.R14);
                ctx.R13 = temp_r13 - 4u;
                uint temp_r2 = ctx.R2;
                uint value1 = 0u;
                uint result = temp_r2 + value1;
                ctx.C = result < temp_r2;
                ctx.V = (int)((temp_r2 ^ result) & (value1 ^ result)) < 0;
                ctx.R3 = result;
                uint value2 = 0u;
                ctx.N = (int)value2 < 0;
                ctx.Z = value2 == 0u;
                ctx.R2 = value2;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134853067u;
                Funcs.ScriptSpecialTextHandler(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134853066u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Shifting left 24 and then right 24 keeps the low 8 bits, so a result of 511
                // becomes 255.
                ctx.R0 = ctx.R0 << 24;
                var temp_r0 = ctx.R0 >> 24;
                ctx.N = (int)temp_r0 < 0;
                ctx.Z = temp_r0 == 0u;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = temp_r0;
                var temp_r13_1 = ctx.R13;
                var temp_r13_2 = temp_r13_1;
                ctx.R1 = AGBModern.Memory.Read32(temp_r13_2, 0u);
                ctx.R13 = temp_r13_1 + 4u;
                var target = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != savedThumb) {
                    // Only a 16-byte window is rejected here; other targets that differ from the
                    // saved return address go to IndirectJump.
                    if (((target & ~1u) - 134853058u) < 16u) {
                        throw LibRecomp.Recomp.JumpError("ScriptSpecialTextHandler2", 134853072u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
