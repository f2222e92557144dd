/*
 * Routines that work on a structure whose address is held in the word at 0x3001B60. Each one
 * follows the same emulated calling pattern. It charges cycles through CPUTiming and services
 * pending events whenever Cycles reaches NextEvent. It saves callee registers on the emulated
 * stack at R13 and works through ctx registers and flags. At the end it pops a return address and
 * compares it with the incoming R14. FriendList_GetPtr returns the stored address, and sub_8023BD8
 * drops list entries whose 88-byte record has bit 0 clear and returns the new count.
 * SetUpWindowHeader writes header bytes and a computed height, while FriendList_Free copies fields
 * out, resets a 24-byte record from a template, frees the structure and zeroes the stored address.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Works through the halfword list at offset 0x1A of the structure. For each index i below
        /// the count at offset 8, the signed entry selects an 88-byte record in the array addressed
        /// by the word at 0x203B45C. If bit 0 of that record's first byte is clear, the count is
        /// decremented and later entries shift down one slot. Returns the final count in R0 and
        /// restores R4–R8 before returning.
        /// </summary>
        public static void sub_8023BD8(RecompContext ctx) {
            // Caller's return address with the low bit cleared; the epilogue compares the popped
            // address against it to decide whether a plain return is enough.
            var r14 = ctx.R14 & ~1u;
            // Charges base cycles plus instruction fetch cost for the entry block, and services
            // due events before any state is touched.
            Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            // Pushes R4–R7 and R14 as five consecutive words below R13; SequentialSaving credits
            // back cycles for the burst transfer.
            var r13 = ctx.R13;
            var r13_2 = r13 - 20;
            Write32(r13_2, ctx.R4);
            Write32(r13_2 + 4, ctx.R5);
            Write32(r13_2 + 8, ctx.R6);
            Write32(r13_2 + 12, ctx.R7);
            Write32(r13_2 + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(r13_2, 5);
            ctx.R13 = r13 - 20;
            // R8 is moved through R7 and pushed into its own 4-byte slot; the epilogue pops it
            // back through R3.
            ctx.R7 = ctx.R8;
            var r13_3 = ctx.R13;
            Write32(r13_3 - 4, ctx.R7);
            ctx.R13 = r13_3 - 4;

            ctx.R3 = 0x0;
            ctx.R1 = 0x3001B60;
            // R0 becomes the structure address, then the count stored at offset 8 of it.
            ctx.R0 = Word(ctx.R1, 0x1C0F1C0F);
            ctx.R0 = Word(ctx.R0 + 8, 0x42834283);
            ctx.R7 = ctx.R1;
            var r3 = ctx.R3;
            var r0 = ctx.R0;
            // Signed compare of 0 with the count, where N == V means 0 >= count. With count 0 the
            // result is 0 with N and V clear, so the loop is skipped. With count 3 the result is
            // 0xFFFFFFFD with N set and V clear, so the loop runs.
            var result = r3 - r0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = r3 >= r0;
            ctx.V = (int)((r3 ^ r0) & (r3 ^ result)) < 0;
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);

                // R8 holds the address of the word pointing to the 88-byte record array; R12 keeps
                // 0x3001B60 for the inner shifting loop.
                ctx.R0 = 0x203B45C;
                ctx.R8 = ctx.R0;
                ctx.R12 = ctx.R7;

                while (true) {
                    Cycles += 4 + CPUTiming.ROMFetch(8, 0, 5, 0, 5);
                    if (Cycles >= NextEvent) HandleEvents(ctx);

                    // Reloads the structure address on each pass and forms the entry address as
                    // base + 0x1A + i*2; R4 keeps i*2 for the shift loop's source offset.
                    ctx.R2 = Word(ctx.R1, 0x1C101C10);
                    ctx.R4 = ctx.R3 << 1;
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 0x1a;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R5 = 0x0;
                    // The entry is sign-extended before it is multiplied by 0x58 (88); for
                    // example, entry 3 selects the record at array base + 264.
                    ctx.R1 = SignedHalfword(ctx.R0 + ctx.R5, 0x43484348);
                    ctx.R0 = 0x58;
                    Cycles += CPUTiming.Multiply(ctx.R0);
                    var r1 = ctx.R1;
                    r0 = ctx.R0;
                    var result1 = r1 * r0;
                    ctx.R0 = result1;
                    ctx.R5 = ctx.R8;
                    ctx.R1 = Word(ctx.R5, 0x78017801);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // Only bit 0 of the record's first byte is tested; a set bit keeps the entry
                    // and goes straight to the next index.
                    ctx.R1 = Read8(ctx.R0, 0x40084008);
                    ctx.R0 = 0x1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // R6 saves i + 1 as the next index, because the shift loop below advances R3.
                    ctx.R6 = ctx.R3 + 1;
                    var r0_2 = ctx.R0;
                    ctx.Z = r0_2 == 0;
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);

                        // The count at offset 8 is decremented and written back before shifting,
                        // so the shift loop stops at the new count.
                        ctx.R0 = Word(ctx.R2 + 0x8, 0x60906090);
                        ctx.R0 = ctx.R0 - 1;
                        Write32(ctx.R2 + 0x8, ctx.R0);
                        var r3_2 = ctx.R3;
                        var r02 = ctx.R0;
                        // If i is now at or beyond the new count (signed compare), the removed
                        // entry was the last one and nothing is shifted.
                        var result2 = r3_2 - r02;
                        ctx.N = (int)result2 < 0;
                        ctx.V = (int)((r3_2 ^ r02) & (r3_2 ^ result2)) < 0;
                        if (ctx.N == ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // R5 becomes 0x3001B60 (from R12), and R4 starts at (i + 1) * 2, the
                            // byte offset of the entry after the removed one.
                            ctx.R5 = ctx.R12;
                            ctx.R4 = ctx.R4 + 0x2;

                            while (true) {
                                Cycles += 3 + CPUTiming.ROMFetch(6, 0, 3, 1, 3);
                                if (Cycles >= NextEvent) HandleEvents(ctx);

                                // Each pass copies entry[R3 + 1] over entry[R3]. For example, with
                                // i = 1 and an original count of 4, entries 2 and 3 move to slots
                                // 1 and 2.
                                ctx.R2 = Word(ctx.R5, 0x1C101C10);
                                ctx.R1 = ctx.R3 << 1;
                                ctx.R0 = ctx.R2;
                                ctx.R0 = ctx.R0 + 0x1a;
                                ctx.R1 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                ctx.R0 = Halfword(ctx.R0, 0x34023402);
                                Write16(ctx.R1, (ushort)ctx.R0);
                                ctx.R4 = ctx.R4 + 0x2;
                                ctx.R3 = ctx.R3 + 1;
                                // The count is re-read from memory on every pass rather than kept
                                // in a register.
                                ctx.R0 = Word(ctx.R2 + 0x8, 0xDBF2DBF2);
                                var r32 = ctx.R3;
                                var r03 = ctx.R0;
                                var result3 = r32 - r03;
                                ctx.N = (int)result3 < 0;
                                ctx.V = (int)((r32 ^ r03) & (r32 ^ result3)) < 0;
                                // The loop ends once R3 reaches the count (signed >=).
                                if (ctx.N == ctx.V) {
                                    break;
                                }
                                else {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    // The index resumes at R6 = i + 1 in both cases, so after a removal the entry
                    // shifted into slot i is not tested during this call.
                    ctx.R3 = ctx.R6;
                    ctx.R1 = ctx.R7;
                    // Re-reads the count, which the removal path may have lowered, and exits when
                    // the next index reaches it.
                    ctx.R0 = Word(ctx.R7, 0x42834283);
                    ctx.R0 = Word(ctx.R0 + 8, 0xDBD3DBD3);
                    var r34 = ctx.R3;
                    var r04 = ctx.R0;
                    var result4 = r34 - r04;
                    ctx.N = (int)result4 < 0;
                    ctx.Z = result4 == 0;
                    ctx.C = r34 >= r04;
                    ctx.V = (int)((r34 ^ r04) & (r34 ^ result4)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    else {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            Cycles += 5 + CPUTiming.ROMFetch(0, 0, 2, 3, 2);
            // Return value in R0: the count at offset 8 after filtering.
            ctx.R0 = Word(ctx.R7, 0xBC08BC08);
            ctx.R0 = Word(ctx.R0 + 8, 0x46984698);
            var r13_4 = ctx.R13;
            var r13_5 = r13_4;
            // Pops the saved R8 value through R3, then R4–R7, then the return address into R1.
            ctx.R3 = Read32(r13_5, 0xBCF0BCF0);
            ctx.R13 = r13_4 + 4;
            ctx.R8 = ctx.R3;
            var r13_6 = ctx.R13;
            var r13_7 = r13_6;
            ctx.R4 = Read32(r13_7, 0x47084708);
            ctx.R5 = Read32(r13_7 + 0x4, 0x47084708);
            ctx.R6 = Read32(r13_7 + 0x8, 0x47084708);
            ctx.R7 = Read32(r13_7 + 0xc, 0x47084708);
            Cycles -= CPUTiming.SequentialSaving(r13_7, 4);
            ctx.R13 = r13_6 + 16;
            var r13_8 = ctx.R13;
            var r13_9 = r13_8;
            ctx.R1 = Read32(r13_9, 0x1B601B60);
            ctx.R13 = r13_8 + 4;
            var r1_2 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(r1_2, (r1_2 & 1) != 0);
            // A plain return happens when the popped address matches the incoming R14. Otherwise,
            // a target inside this routine's range 0x8023BDA..0x8023C5F throws JumpError, and any
            // other target goes through IndirectJump. The unsigned subtraction makes addresses
            // below 0x8023BDA wrap to large values, so they fail the range test.
            if ((r1_2 & ~1u) != r14) {
                if ((r1_2 & ~1u) - 0x8023BDA < 0x86) throw JumpError("sub_8023BD8", 0x8023C56, r1_2);
                IndirectJump(ctx, r1_2);
            }
        }

        /// <summary>
        /// If the structure address at 0x3001B60 is nonzero, copies two words and two halfwords out
        /// to 0x203B2A0–0x203B2AB. It then overwrites the 24-byte record selected by the word at
        /// offset 0x38C with 24 bytes from 0x80DC950. Next it calls ResetUnusedInputStruct,
        /// ShowWindows and MemoryFree, and finally stores 0 at 0x3001B60. A zero address skips all
        /// of this.
        /// </summary>
        public static void FriendList_Free(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var r13 = ctx.R13;
            var r13_2 = r13 - 16;
            Write32(r13_2, ctx.R4);
            Write32(r13_2 + 4, ctx.R5);
            Write32(r13_2 + 8, ctx.R6);
            Write32(r13_2 + 12, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(r13_2, 4);
            ctx.R13 = r13 - 16;
            ctx.R5 = 0x3001B60;
            // Zero test of the stored address; Z set takes the early-exit path.
            ctx.R2 = Word(ctx.R5, 0xD02DD02D);
            var r2 = ctx.R2;
            var r0 = 0x0;
            var result = r2 - r0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = r2 >= r0;
            ctx.V = (int)((r2 ^ r0) & (r2 ^ result)) < 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 13 + CPUTiming.ROMFetch(16, 6, 6, 14, 5);

                ctx.R1 = 0x203B2A0;
                ctx.R0 = Word(ctx.R2, 0x49184918);
                Write32(ctx.R1, ctx.R0);

                ctx.R1 = 0x203B2A4;
                ctx.R0 = Word(ctx.R2 + 0x4, 0x49184918);
                Write32(ctx.R1, ctx.R0);

                ctx.R1 = 0x203B2A8;
                ctx.R3 = 0xdc;
                // 0xDC << 2 = 0x370 is the offset of the first copied halfword; the second is at
                // 0x376.
                ctx.R3 = ctx.R3 << 2;
                ctx.R0 = ctx.R2 + ctx.R3;
                ctx.R0 = Halfword(ctx.R0, 0x49164916);
                Write16(ctx.R1, (ushort)ctx.R0);

                ctx.R1 = 0x203B2AA;
                ctx.R6 = 0x376;
                ctx.R0 = ctx.R2 + ctx.R6;
                ctx.R0 = Halfword(ctx.R0, 0x21E321E3);
                Write16(ctx.R1, (ushort)ctx.R0);

                // The record index k is read from offset 0xE3 << 2 = 0x38C. The record address is
                // base + 0x394 + k*24, with k*24 formed as ((k << 1) + k) << 3. For example, k = 2
                // gives base + 0x3C4.
                ctx.R1 = 0xe3;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R0 = Word(ctx.R0, 0x18091809);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                ctx.R4 = 0xe5;
                ctx.R4 = ctx.R4 << 2;
                var r1 = ctx.R1;
                var r4 = ctx.R4;
                var result1 = r1 + r4;
                ctx.N = (int)result1 < 0;
                ctx.Z = result1 == 0;
                ctx.C = result1 < r1;
                ctx.V = (int)((r1 ^ result1) & (r4 ^ result1)) < 0;
                ctx.R1 = result1;

                // Two load/store-multiple groups of three words copy the 24-byte template at
                // 0x80DC950 into that record; R0 and R1 advance by 12 after each group.
                ctx.R0 = 0x80DC950;
                var r02 = ctx.R0;
                var r022 = r02;
                ctx.R2 = Read32(r022, 0xC84CC84C);
                ctx.R3 = Read32(r022 + 0x4, 0xC84CC84C);
                ctx.R6 = Read32(r022 + 0x8, 0xC84CC84C);
                Cycles -= CPUTiming.SequentialSaving(r022, 3);
                ctx.R0 = r02 + 12;
                var r12 = ctx.R1;
                var r122 = r12;
                Write32(r122, ctx.R2);
                Write32(r122 + 4, ctx.R3);
                Write32(r122 + 8, ctx.R6);
                Cycles -= CPUTiming.SequentialSaving(r122, 3);
                ctx.R1 = r12 + 12;
                var r03 = ctx.R0;
                var r023 = r03;
                ctx.R2 = Read32(r023, 0xF7E0F7E0);
                ctx.R3 = Read32(r023 + 0x4, 0xF7E0F7E0);
                ctx.R6 = Read32(r023 + 0x8, 0xF7E0F7E0);
                Cycles -= CPUTiming.SequentialSaving(r023, 3);
                ctx.R0 = r03 + 12;
                var r13_3 = ctx.R1;
                var r132 = r13_3;
                Write32(r132, ctx.R2);
                Write32(r132 + 4, ctx.R3);
                Write32(r132 + 8, ctx.R6);
                Cycles -= CPUTiming.SequentialSaving(r132, 3);
                ctx.R1 = r13_3 + 12;

                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address with the low bit set. When IsUnwinding is set after
                // the call, execution continues here only if TryResumeAt accepts the even form of
                // that address; otherwise this routine returns immediately.
                ctx.R14 = 0x8023CB1;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x8023CB0))
                    return;
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // ShowWindows receives base + 0x394 (record 0 of the array, not record k), with R1
                // = 1 and R2 = 1.
                ctx.R0 = Word(ctx.R5, 0x21012101);
                var r04 = ctx.R0;
                var r42 = ctx.R4;
                var result2 = r04 + r42;
                ctx.C = result2 < r04;
                ctx.V = (int)((r04 ^ result2) & (r42 ^ result2)) < 0;
                ctx.R0 = result2;
                ctx.R1 = 0x1;
                var r1_3 = 0x1u;
                ctx.N = (int)r1_3 < 0;
                ctx.Z = r1_3 == 0;
                ctx.R2 = r1_3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8023CBD;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x8023CBC))
                    return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // MemoryFree is passed the structure address, and 0x3001B60 is then cleared, so
                // FriendList_GetPtr returns 0 afterwards.
                ctx.R0 = Word(ctx.R5, 0xFB95FB95);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8023CC3;
                MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x8023CC2))
                    return;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                var r1_4 = 0x0u;
                ctx.N = (int)r1_4 < 0;
                ctx.Z = r1_4 == 0;
                ctx.R0 = r1_4;
                Write32(ctx.R5, ctx.R0);
            }
            // Shared exit for both paths: pops R4–R6, then the return address into R0.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var r13_4 = ctx.R13;
            var r13_5 = r13_4;
            ctx.R4 = Read32(r13_5, 0x47004700);
            ctx.R5 = Read32(r13_5 + 0x4, 0x47004700);
            ctx.R6 = Read32(r13_5 + 0x8, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(r13_5, 3);
            ctx.R13 = r13_4 + 12;
            var r13_6 = ctx.R13;
            var r13_7 = r13_6;
            ctx.R0 = Read32(r13_7, 0x1B601B60);
            ctx.R13 = r13_6 + 4;
            var r02_2 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(r02_2, (r02_2 & 1) != 0);
            // Same return check as the other routines, with this routine's range
            // 0x8023C62..0x8023CE7 raising JumpError.
            if ((r02_2 & ~1u) != r14) {
                if ((r02_2 & ~1u) - 0x8023C62 < 0x86) throw JumpError("FriendList_Free", 0x8023CCA, r02_2);
                IndirectJump(ctx, r02_2);
            }
        }

        /// <summary>
        /// Returns in R0 the structure address stored at 0x3001B60, without touching the stack.
        /// </summary>
        public static void FriendList_GetPtr(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = 0x3001B60;
            ctx.R0 = Word(ctx.R0, 0x0);
            var r14_2 = ctx.R14;
            Cycles += CPUTiming.JumpCycles(r14_2, (r14_2 & 1) != 0);
            if ((r14_2 & ~1u) != r14) {
                // The range that raises JumpError here is 0x8023CEA..0x8023CF3.
                if ((r14_2 & ~1u) - 0x8023CEA < 0xa) throw JumpError("FriendList_GetPtr", 0x8023CEC, r14_2);
                IndirectJump(ctx, r14_2);
            }
        }

        /// <summary>
        /// Initializes header fields in the structure: byte 1 at offset 0x3F4, byte 0 at 0x3F5 and
        /// 0x3F7, and byte 12 at 0x3F6. It then stores the height from CalcEntriesTotalHeight plus
        /// 2 into two halfwords of the record selected at offset 0x38C. Finally it calls
        /// ResetUnusedInputStruct and ShowWindows.
        /// </summary>
        public static void SetUpWindowHeader(RecompContext ctx) {
            var r14 = ctx.R14 & ~1u;
            Cycles += 7 + CPUTiming.ROMFetch(9, 6, 4, 7, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            var r13 = ctx.R13;
            var r13_2 = r13 - 12;
            Write32(r13_2, ctx.R4);
            Write32(r13_2 + 4, ctx.R5);
            Write32(r13_2 + 8, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(r13_2, 3);
            ctx.R13 = r13 - 12;

            ctx.R2 = 0x3001B60;
            ctx.R0 = Word(ctx.R2, 0x890089);
            // 0xFD << 2 = 0x3F4, the offset that receives byte 1.
            ctx.R1 = 0xfd;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;

            ctx.R3 = 0x0;
            ctx.R1 = 0x1;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R2, 0x18401840);
            ctx.R1 = 0x3f5;
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R3);
            ctx.R0 = Word(ctx.R2, 0x18401840);
            // 0x3F5 + 2 = 0x3F7; offset 0x3F6 is left for the value 12 written below.
            ctx.R1 = ctx.R1 + 0x2;
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R3);
            // The first word of the structure is compared with 2, but both branches produce the
            // same address, base + 0x3F6; they differ only in the cycles charged.
            ctx.R1 = Word(ctx.R2, 0x1C151C15);
            ctx.R0 = Word(ctx.R1, 0x28022802);
            ctx.R5 = ctx.R2;
            var r0 = ctx.R0;
            var result = r0 - 0x2;
            ctx.Z = result == 0;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R2 = 0x3f6;
                ctx.R1 = ctx.R1 + ctx.R2;
            }
            else {
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x3f6;
                ctx.R1 = ctx.R1 + ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R0 = 0xc;
            Write8(ctx.R1, (byte)ctx.R0);
            // Arguments for CalcEntriesTotalHeight: R0 is the signed halfword at offset 0x372 and
            // R1 is 12.
            ctx.R0 = Word(ctx.R5, 0x18401840);
            ctx.R1 = 0x372;
            var r02 = ctx.R0;
            var r1 = ctx.R1;
            var result2 = r02 + r1;
            ctx.C = result2 < r02;
            ctx.V = (int)((r02 ^ result2) & (r1 ^ result2)) < 0;
            ctx.R0 = result2;
            ctx.R2 = 0x0;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 0xF7E5F7E5);
            var r03 = 0xcu;
            ctx.N = (int)r03 < 0;
            ctx.Z = r03 == 0;
            ctx.R1 = r03;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023D4D;
            CalcEntriesTotalHeight(ctx);
            if (IsUnwinding && !TryResumeAt(0x8023D4C))
                return;
            Cycles += 4 + CPUTiming.ROMFetch(15, 3, 6, 1, 3);
            // The result plus 2 is truncated to 16 bits by the shift pair; for example, a returned
            // 0xFFFF becomes 0x10001 and then 0x0001.
            ctx.R0 = ctx.R0 + 2;
            ctx.R3 = Word(ctx.R5, 0x890089);
            ctx.R1 = 0xe3;
            ctx.R1 = ctx.R1 << 2;
            // Offsets 0x3A2 and 0x3A4 are bytes 14 and 16 inside the record at base + 0x394 +
            // k*24, the same record FriendList_Free fills from its template. For example, k = 1
            // places the stores at base + 0x3BA and base + 0x3BC.
            ctx.R4 = ctx.R3 + ctx.R1;
            ctx.R2 = Word(ctx.R4, 0x18891889);
            ctx.R1 = ctx.R2 << 1;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R3 + ctx.R1;
            ctx.R2 = 0x3a2;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            Write16(ctx.R1, (ushort)ctx.R0);
            // k is re-read from offset 0x38C before the second store, and R3 is advanced from the
            // base for it.
            ctx.R2 = Word(ctx.R4, 0x18891889);
            ctx.R1 = ctx.R2 << 1;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 << 3;
            ctx.R3 = ctx.R3 + ctx.R1;
            ctx.R1 = 0xe9;
            ctx.R1 = ctx.R1 << 2;
            var r32 = ctx.R3;
            var r12 = ctx.R1;
            var result3 = r32 + r12;
            ctx.N = (int)result3 < 0;
            ctx.Z = result3 == 0;
            ctx.C = result3 < r32;
            ctx.V = (int)((r32 ^ result3) & (r12 ^ result3)) < 0;
            ctx.R3 = result3;
            Write16(ctx.R3, (ushort)ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023D81;
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x8023D80))
                return;
            Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            // ShowWindows is called with base + 0x394, R1 = 1 and R2 = 1, as in FriendList_Free.
            ctx.R0 = Word(ctx.R5, 0x920092);
            ctx.R2 = 0xe5;
            ctx.R2 = ctx.R2 << 2;
            var r04 = ctx.R0;
            var r2 = ctx.R2;
            var result4 = r04 + r2;
            ctx.C = result4 < r04;
            ctx.V = (int)((r04 ^ result4) & (r2 ^ result4)) < 0;
            ctx.R0 = result4;
            ctx.R1 = 0x1;
            var r1_2 = 0x1u;
            ctx.N = (int)r1_2 < 0;
            ctx.Z = r1_2 == 0;
            ctx.R2 = r1_2;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8023D91;
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x8023D90))
                return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, R5 and the return address into R0; the range that raises JumpError is
            // 0x8023CF6..0x8023DA3.
            var r13_4 = ctx.R13;
            var r13_5 = r13_4;
            ctx.R4 = Read32(r13_5, 0x47004700);
            ctx.R5 = Read32(r13_5 + 0x4, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(r13_5, 2);
            ctx.R13 = r13_4 + 8;
            var r13_6 = ctx.R13;
            var r13_7 = r13_6;
            ctx.R0 = Read32(r13_7, 0x0);
            ctx.R13 = r13_6 + 4;
            var r02_2 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(r02_2, (r02_2 & 1) != 0);
            if ((r02_2 & ~1u) != r14) {
                if ((r02_2 & ~1u) - 0x8023CF6 < 0xae) throw JumpError("SetUpWindowHeader", 0x8023D94, r02_2);
                IndirectJump(ctx, r02_2);
            }
        }
    }
}
