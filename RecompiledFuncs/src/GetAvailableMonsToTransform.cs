/*
 * Three routines run against an emulated register context (ctx) and memory. Each block of work
 * adds its cost to Scheduler.Cycles, and pending events are serviced whenever Cycles reaches
 * NextEvent. Two of the routines walk the same table of up to 32 entries of 8 bytes each: the
 * table starts at 118168 bytes past the word read from address 33797144, and the walk stops early
 * at the first entry whose ExtractSpeciesIndex result is zero. GetAvailableMonsToTransform copies
 * qualifying entries to the end of a caller buffer and returns the new count in R0.
 * CanMonsterBeSpawnedHere returns 1 or 0 for a match, and SetCurrentMonsterSpawns calls
 * SetMonsterSpawnsArray once behind a flag byte. Each routine saves registers below R13 on entry,
 * restores them on exit and returns by checking the popped address against the caller's R14.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// R0 is the output buffer address and R1 the number of 8-byte entries already in it.
            /// Each qualifying table entry is appended and counted, and the final count is returned
            /// in R0. Example: with R1 = 2 the first copy lands at R0 + 16, and if three entries
            /// qualify the result is 5.
            /// </summary>
            public static void GetAvailableMonsToTransform(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared. At exit it is compared with the
                // address popped from the stack to choose between a plain return and an indirect
                // jump.
                uint __savedreg_lr = ctx.R14 & ~1u;
                // The entry block is charged first, so if it reaches Scheduler.NextEvent the
                // pending events run before any register is stored.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint __savedreg_SP = ctx.R13;
                // R4–R7 and R14 are stored at ascending addresses in the 20 bytes below R13, and
                // R13 moves down only after all five stores. The epilogue reads them back in this
                // layout.
                uint __save_addr = __savedreg_SP - 20;
                Memory.Write32(__save_addr, ctx.R4);
                Memory.Write32(__save_addr + 4, ctx.R5);
                Memory.Write32(__save_addr + 8, ctx.R6);
                Memory.Write32(__save_addr + 12, ctx.R7);
                Memory.Write32(__save_addr + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr, 5);
                ctx.R13 -= 20;
                // R8 and R9 are copied into R6 and R7, whose caller values are already on the
                // stack, so the second 8-byte save can hold them.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint __savedreg_SP_2 = ctx.R13;
                uint __save_addr_2 = __savedreg_SP_2 - 8;
                Memory.Write32(__save_addr_2, ctx.R6);
                Memory.Write32(__save_addr_2 + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr_2, 2);
                ctx.R13 -= 8;
                // R6 becomes the running count and R5 the table index from 0. R9 becomes the write
                // pointer R0 + R1 * 8, which skips the R1 entries already present.
                ctx.R6 = ctx.R1;
                ctx.R5 = 0;
                ctx.R1 = ctx.R6 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R9 = ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each pass handles table entry R5. A pass ends the loop after index 31 or at a
                // zero extracted value; otherwise it ends by incrementing R5, whether or not the
                // entry was copied.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __tmp_op1_4 = ctx.R5;
                    uint __tmp_op2_4 = 31;
                    uint __tmp_res_4 = __tmp_op1_4 - __tmp_op2_4;
                    // These flags feed a signed greater-than test (Z clear and N equal to V), so
                    // the loop exits once R5 reaches 32.
                    ctx.N = (int)__tmp_res_4 < 0;
                    ctx.Z = __tmp_res_4 == 0;
                    ctx.V = (int)((__tmp_op1_4 ^ __tmp_op2_4) & (__tmp_op1_4 ^ __tmp_res_4)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 0, 3);
                    // R4 holds the entry offset R5 * 8 and R1 adds 118168 to it. For example,
                    // index 3 gives R4 = 24 and R1 = 118192.
                    ctx.R7 = 33797144;
                    ctx.R4 = ctx.R5 << 3;
                    ctx.R0 = 118168;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = ctx.R4 + ctx.R0;
                    // R0 becomes the word at R7 plus R1, which is the address of entry R5 and is
                    // handed to ExtractSpeciesIndex.
                    ctx.R0 = Loads.Word(ctx.R7, 4031901777);
                    uint __tmp_p1_4 = ctx.R0;
                    uint __tmp_p2_4 = ctx.R1;
                    uint __tmp_res_4_2 = __tmp_p1_4 + __tmp_p2_4;
                    ctx.N = (int)__tmp_res_4_2 < 0;
                    ctx.Z = __tmp_res_4_2 == 0;
                    ctx.C = __tmp_res_4_2 < __tmp_p1_4;
                    ctx.V = (int)((__tmp_p1_4 ^ __tmp_res_4_2) & (__tmp_p2_4 ^ __tmp_res_4_2)) < 0;
                    ctx.R0 = __tmp_res_4_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to a return address with bit 0 set. If the callee leaves the
                    // scheduler unwinding, TryResumeAt gets the same address with bit 0 clear, and
                    // on failure this routine returns at once without restoring its saved
                    // registers or R13.
                    ctx.R14 = 134469839;
                    Funcs.ExtractSpeciesIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469838))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low 16 bits count, sign-extended. For example, 0x0001FFFF becomes
                    // -1, which keeps the loop going, while any value whose low half is zero ends
                    // it.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    uint __tmp_op1_4_2 = ctx.R0;
                    uint __tmp_op2_4_2 = 0;
                    uint __tmp_res_4_3 = __tmp_op1_4_2 - __tmp_op2_4_2;
                    ctx.N = (int)__tmp_res_4_3 < 0;
                    ctx.Z = __tmp_res_4_3 == 0;
                    ctx.C = __tmp_op1_4_2 >= __tmp_op2_4_2;
                    ctx.V = (int)((__tmp_op1_4_2 ^ __tmp_op2_4_2) & (__tmp_op1_4_2 ^ __tmp_res_4_3)) < 0;
                    // A zero value marks the end of the table, so entries after it are never
                    // examined.
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Pending events are serviced again on every pass that gets past the zero
                    // check, before GetBodySize runs.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // GetBodySize receives the sign-extended value still in R0.
                    ctx.R14 = 134469769;
                    Funcs.GetBodySize(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469768))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low byte of the result is kept, zero-extended.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint __tmp_op1_2 = ctx.R0;
                    uint __tmp_op2_2 = 1;
                    uint __tmp_res_2 = __tmp_op1_2 - __tmp_op2_2;
                    // C set with Z clear means the byte is above 1 unsigned, and the entry is
                    // skipped. Only 0 and 1 go on; for example, 0x102 keeps byte 2 and is skipped,
                    // while 0x101 keeps 1 and continues.
                    ctx.Z = __tmp_res_2 == 0;
                    ctx.C = __tmp_op1_2 >= __tmp_op2_2;
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
                        // The signed halfword 2 bytes into the entry is tested next, at the base
                        // word plus R4 plus 118170. A zero there skips the entry.
                        ctx.R1 = Loads.Word(ctx.R7, 1242778131);
                        ctx.R0 = ctx.R1 + ctx.R4;
                        ctx.R2 = 118170;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R2 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3490369546);
                        uint __tmp_op1_3 = ctx.R0;
                        ctx.Z = __tmp_op1_3 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                            // Both words of the entry are copied to the buffer. R9 is advanced by
                            // 8 before the stores, which go to R9 - 8, so R9 always points just
                            // past the last copied entry; R6 then counts the copy.
                            ctx.R2 = ctx.R8;
                            ctx.R0 = ctx.R1 + ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R4;
                            ctx.R1 = Loads.Word(ctx.R0 + 4, 1179272778);
                            ctx.R0 = Loads.Word(ctx.R0, 839397896);
                            ctx.R2 = ctx.R9;
                            ctx.R2 = ctx.R2 + 8;
                            ctx.R9 = ctx.R2;
                            ctx.R2 = ctx.R2 - 8;
                            uint __savedreg_r4 = ctx.R2;
                            uint __save_addr_3 = __savedreg_r4;
                            Memory.Write32(__save_addr_3, ctx.R0);
                            Memory.Write32(__save_addr_3 + 4, ctx.R1);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr_3, 2);
                            ctx.R2 = __savedreg_r4 + 8;
                            ctx.R6 = ctx.R6 + 1;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Every pass that does not break moves to the next index, whether or not it
                    // copied anything.
                    ctx.R5 = ctx.R5 + 1;
                }
                // R0 = R6 + 0, a flag-setting move that returns the starting count plus the number
                // of copies.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                uint __tmp_op1_5 = ctx.R6;
                uint __tmp_op2_5 = 0;
                uint __tmp_res_5 = __tmp_op1_5 + __tmp_op2_5;
                ctx.N = (int)__tmp_res_5 < 0;
                ctx.Z = __tmp_res_5 == 0;
                ctx.C = __tmp_res_5 < __tmp_op1_5;
                ctx.V = (int)((__tmp_op1_5 ^ __tmp_res_5) & (__tmp_op2_5 ^ __tmp_res_5)) < 0;
                ctx.R0 = __tmp_res_5;
                // The first 8 bytes pass through R3 and R4 into R8 and R9, the reverse of the
                // entry copy. R4–R7 come from the next 16 bytes and the return address from the
                // last 4, leaving R13 28 bytes higher.
                uint __savedreg_SP_4 = ctx.R13;
                uint __save_addr_4 = __savedreg_SP_4;
                ctx.R3 = Memory.Read32(__save_addr_4, 1184974497);
                ctx.R4 = Memory.Read32(__save_addr_4 + 4, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr_4, 2);
                ctx.R13 = __savedreg_SP_4 + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint __savedreg_SP_5 = ctx.R13;
                uint __save_addr_5 = __savedreg_SP_5;
                ctx.R4 = Memory.Read32(__save_addr_5, 1191724808);
                ctx.R5 = Memory.Read32(__save_addr_5 + 4, 1191724808);
                ctx.R6 = Memory.Read32(__save_addr_5 + 8, 1191724808);
                ctx.R7 = Memory.Read32(__save_addr_5 + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr_5, 4);
                ctx.R13 = __savedreg_SP_5 + 16;
                uint __savedreg_SP_6 = ctx.R13;
                uint __save_addr_6 = __savedreg_SP_6;
                ctx.R1 = Memory.Read32(__save_addr_6, 3449474458);
                ctx.R13 = __savedreg_SP_6 + 4;
                uint __target_addr_6 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target_addr_6, (__target_addr_6 & 1) != 0);
                // When the popped address matches the caller's R14 (bit 0 ignored), leaving this
                // method is the return itself.
                if ((__target_addr_6 & ~1u) != __savedreg_lr)
                {
                    // The unsigned subtraction makes addresses below 134469746 wrap to large
                    // values, so only targets in the 126 bytes from that address raise JumpError.
                    // Every other target goes through IndirectJump.
                    if ((__target_addr_6 & ~1u) - 134469746u < 126u)
                    {
                        throw Recomp.JumpError("GetAvailableMonsToTransform", 134469858, __target_addr_6);
                    }
                    Recomp.IndirectJump(ctx, __target_addr_6);
                }
            }

            /// <summary>
            /// The byte at base + 14316, where base is the word at address 33797144, acts as a
            /// once-only flag. While it is zero, this routine sets it to 1 and calls
            /// SetMonsterSpawnsArray with R0 = base + 13372 and R1 = 0. It then stores the call's
            /// R0 as a word at base + 14308.
            /// </summary>
            public static void SetCurrentMonsterSpawns(RecompContext ctx)
            {
                uint __savedreg_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint __savedreg_SP = ctx.R13;
                uint __save_addr = __savedreg_SP - 8;
                Memory.Write32(__save_addr, ctx.R4);
                Memory.Write32(__save_addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr, 2);
                ctx.R13 -= 8;
                // R4 holds the address 33797144 across the call; the caller's R4 was saved above
                // for this.
                ctx.R4 = 33797144;
                ctx.R0 = Loads.Word(ctx.R4, 411113601);
                ctx.R2 = 14316;
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R1, 3507212555);
                uint __tmp_op1_2 = ctx.R0;
                uint __tmp_op2_2 = 0;
                uint __tmp_res_2 = __tmp_op1_2 - __tmp_op2_2;
                ctx.N = (int)__tmp_res_2 < 0;
                ctx.Z = __tmp_res_2 == 0;
                ctx.C = __tmp_op1_2 >= __tmp_op2_2;
                ctx.V = (int)((__tmp_op1_2 ^ __tmp_op2_2) & (__tmp_op1_2 ^ __tmp_res_2)) < 0;
                // A nonzero flag byte skips straight to the epilogue with nothing written.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                    ctx.R0 = 1;
                    // The flag is set before the call, so it stays 1 even if the call unwinds and
                    // this routine returns early.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R4, 406853696);
                    ctx.R1 = 13372;
                    uint __tmp_p1_2 = ctx.R0;
                    uint __tmp_p2_2 = ctx.R1;
                    uint __tmp_res_2_2 = __tmp_p1_2 + __tmp_p2_2;
                    ctx.C = __tmp_res_2_2 < __tmp_p1_2;
                    ctx.V = (int)((__tmp_p1_2 ^ __tmp_res_2_2) & (__tmp_p2_2 ^ __tmp_res_2_2)) < 0;
                    ctx.R0 = __tmp_res_2_2;
                    // R1 = 0 is a flag-setting move, so Z ends set and N clear.
                    uint __tmp_res_2_3 = 0;
                    ctx.N = (int)__tmp_res_2_3 < 0;
                    ctx.Z = __tmp_res_2_3 == 0;
                    ctx.R1 = __tmp_res_2_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134469905;
                    Funcs.SetMonsterSpawnsArray(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469904))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    // The base word is read again because R0 now holds the call's result. That
                    // result is what gets stored at base + 14308.
                    ctx.R1 = Loads.Word(ctx.R4, 411637897);
                    ctx.R2 = 14308;
                    uint __tmp_p1_2_2 = ctx.R1;
                    uint __tmp_p2_2_2 = ctx.R2;
                    uint __tmp_res_2_4 = __tmp_p1_2_2 + __tmp_p2_2_2;
                    ctx.N = (int)__tmp_res_2_4 < 0;
                    ctx.Z = __tmp_res_2_4 == 0;
                    ctx.C = __tmp_res_2_4 < __tmp_p1_2_2;
                    ctx.V = (int)((__tmp_p1_2_2 ^ __tmp_res_2_4) & (__tmp_p2_2_2 ^ __tmp_res_2_4)) < 0;
                    ctx.R1 = __tmp_res_2_4;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint __savedreg_SP_3 = ctx.R13;
                uint __save_addr_3 = __savedreg_SP_3;
                // The epilogue pops R4 and then the return address into R0. On return, R0
                // therefore holds that address rather than the stored value.
                ctx.R4 = Memory.Read32(__save_addr_3, 1191200512);
                ctx.R13 = __savedreg_SP_3 + 4;
                uint __savedreg_SP_4 = ctx.R13;
                uint __save_addr_4 = __savedreg_SP_4;
                ctx.R0 = Memory.Read32(__save_addr_4, 0);
                ctx.R13 = __savedreg_SP_4 + 4;
                uint __target_addr_4 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target_addr_4, (__target_addr_4 & 1) != 0);
                if ((__target_addr_4 & ~1u) != __savedreg_lr)
                {
                    // Same check as in GetAvailableMonsToTransform, here over the 62 bytes from
                    // 134469874.
                    if ((__target_addr_4 & ~1u) - 134469874u < 62u)
                    {
                        throw Recomp.JumpError("SetCurrentMonsterSpawns", 134469916, __target_addr_4);
                    }
                    Recomp.IndirectJump(ctx, __target_addr_4);
                }
            }

            /// <summary>
            /// The low 16 bits of R0 are sign-extended into R6, and the same table is walked with
            /// the same zero stop. R0 returns 1 at the first entry whose extracted value equals R6,
            /// or 0 if the index passes 31 or a zero value comes first.
            /// </summary>
            public static void CanMonsterBeSpawnedHere(RecompContext ctx)
            {
                uint __savedreg_lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint __savedreg_SP = ctx.R13;
                uint __save_addr = __savedreg_SP - 20;
                Memory.Write32(__save_addr, ctx.R4);
                Memory.Write32(__save_addr + 4, ctx.R5);
                Memory.Write32(__save_addr + 8, ctx.R6);
                Memory.Write32(__save_addr + 12, ctx.R7);
                Memory.Write32(__save_addr + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr, 5);
                ctx.R13 -= 20;
                // Sign extension means an argument of 0xFFFF becomes -1 and matches an entry whose
                // extracted low half is 0xFFFF.
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = (uint)((int)ctx.R0 >> 16);
                ctx.R5 = 0;
                ctx.R7 = 33797144;
                // R4 is the entry offset itself: it starts at 118168 and rises by 8 each pass,
                // which replaces the index * 8 step used above.
                ctx.R4 = 118168;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // __found separates the match exit, which has already set R0 to 1, from the two
                // exits that fall through to R0 = 0.
                bool __found = false;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __tmp_op1_5 = ctx.R5;
                    uint __tmp_op2_5 = 31;
                    uint __tmp_res_5 = __tmp_op1_5 - __tmp_op2_5;
                    ctx.N = (int)__tmp_res_5 < 0;
                    ctx.Z = __tmp_res_5 == 0;
                    ctx.C = __tmp_op1_5 >= __tmp_op2_5;
                    ctx.V = (int)((__tmp_op1_5 ^ __tmp_op2_5) & (__tmp_op1_5 ^ __tmp_res_5)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The pointer handed to ExtractSpeciesIndex is the word at address 33797144
                    // plus R4.
                    ctx.R0 = Loads.Word(ctx.R7, 4031901777);
                    uint __tmp_p1_5 = ctx.R0;
                    uint __tmp_p2_5 = ctx.R4;
                    uint __tmp_res_5_2 = __tmp_p1_5 + __tmp_p2_5;
                    ctx.N = (int)__tmp_res_5_2 < 0;
                    ctx.Z = __tmp_res_5_2 == 0;
                    ctx.C = __tmp_res_5_2 < __tmp_p1_5;
                    ctx.V = (int)((__tmp_p1_5 ^ __tmp_res_5_2) & (__tmp_p2_5 ^ __tmp_res_5_2)) < 0;
                    ctx.R0 = __tmp_res_5_2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134469985;
                    Funcs.ExtractSpeciesIndex(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134469984))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    uint __tmp_op1_5_2 = ctx.R0;
                    uint __tmp_op2_5_2 = 0;
                    uint __tmp_res_5_3 = __tmp_op1_5_2 - __tmp_op2_5_2;
                    ctx.Z = __tmp_res_5_3 == 0;
                    ctx.C = __tmp_op1_5_2 >= __tmp_op2_5_2;
                    ctx.V = (int)((__tmp_op1_5_2 ^ __tmp_op2_5_2) & (__tmp_op1_5_2 ^ __tmp_res_5_3)) < 0;
                    // A zero value ends the walk as not found before the comparison. With R6 = 0
                    // the result is therefore 0 even when a zero entry exists.
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Both sides are full 32-bit sign-extended values, so equal low halves are
                    // enough for a match.
                    uint __tmp_op1_3 = ctx.R0;
                    uint __tmp_op2_3 = ctx.R6;
                    uint __tmp_res_3 = __tmp_op1_3 - __tmp_op2_3;
                    ctx.Z = __tmp_res_3 == 0;
                    ctx.C = __tmp_op1_3 >= __tmp_op2_3;
                    ctx.V = (int)((__tmp_op1_3 ^ __tmp_op2_3) & (__tmp_op1_3 ^ __tmp_res_3)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R0 = 1 is a flag-setting move, so Z ends clear.
                        uint __tmp_res_4_4 = 1;
                        ctx.N = (int)__tmp_res_4_4 < 0;
                        ctx.Z = __tmp_res_4_4 == 0;
                        ctx.R0 = __tmp_res_4_4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        __found = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 8;
                    ctx.R5 = ctx.R5 + 1;
                }
                // Reached after index 31 or at a zero value, and R0 is set to 0.
                if (!__found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint __tmp_res_5_4 = 0;
                    ctx.N = (int)__tmp_res_5_4 < 0;
                    ctx.Z = __tmp_res_5_4 == 0;
                    ctx.R0 = __tmp_res_5_4;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // R4–R7 are popped and then the return address into R1, so R0 keeps the 0 or 1
                // result.
                uint __savedreg_SP_7 = ctx.R13;
                uint __save_addr_7 = __savedreg_SP_7;
                ctx.R4 = Memory.Read32(__save_addr_7, 1191724808);
                ctx.R5 = Memory.Read32(__save_addr_7 + 4, 1191724808);
                ctx.R6 = Memory.Read32(__save_addr_7 + 8, 1191724808);
                ctx.R7 = Memory.Read32(__save_addr_7 + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__save_addr_7, 4);
                ctx.R13 = __savedreg_SP_7 + 16;
                uint __savedreg_SP_8 = ctx.R13;
                uint __save_addr_8 = __savedreg_SP_8;
                ctx.R1 = Memory.Read32(__save_addr_8, 3052451312);
                ctx.R13 = __savedreg_SP_8 + 4;
                uint __target_addr_8 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target_addr_8, (__target_addr_8 & 1) != 0);
                if ((__target_addr_8 & ~1u) != __savedreg_lr)
                {
                    // Same check, over the 62 bytes from 134469938.
                    if ((__target_addr_8 & ~1u) - 134469938u < 62u)
                    {
                        throw Recomp.JumpError("CanMonsterBeSpawnedHere", 134469998, __target_addr_8);
                    }
                    Recomp.IndirectJump(ctx, __target_addr_8);
                }
            }
        }
    }
}
