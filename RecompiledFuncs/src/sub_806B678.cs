/*
 * Two guest routines run here as C# over a shared register context, a memory bus and a cycle
 * scheduler. sub_806B678 walks four entity pointer slots of a global structure. For the first slot
 * that passes EntityIsValid and has a nonzero byte reached through its +112 pointer, it calls
 * sub_803F4A0 and copies the entity's +4 word to a fixed address. SpawnWildMonsOnFloor sets a flag
 * byte from an item and recruitment check, then visits each cell of a 56 by 32 tile grid from a
 * random start, filling a stack record and possibly calling SpawnWildMon for cells whose tile
 * halfword has mask 8 set. Both functions push their callee registers on the guest stack, charge
 * estimated cycles per block, service scheduler events once the count reaches the next event, and
 * end by popping the saved return address and jumping through it.
 */
using System;
using AGBModern;
using LibRecomp;


namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Uses R4 and R5 as scratch and restores them, and overwrites R0 to R2 and R14. It returns
        /// by jumping to the popped link address, so control comes back to the C# caller directly
        /// only when that address matches the caller's R14.
        /// </summary>
        public static void sub_806B678(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared; the exit path compares the
            // popped address against it to choose between a plain return and an indirect jump.
            uint restoreAddr = ctx.R14 & ~1u;
            // Charges the prologue block; the handler call below runs pending events once the
            // running count reaches the next scheduled event.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and LR in ascending address order, so the epilogue finds them at
            // offsets 0, 4 and 8.
            ctx.R13 -= 12;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R14);
            // The three stores are charged as one burst: the saving for sequential accesses is
            // taken back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R5 = 0;
            while (true)
            {
                // Each iteration is charged up front and may service events, so the scheduler
                // keeps running inside the loop.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Loads the pointer held at this fixed global address; the slot array starts 79228
                // bytes into the structure it points to.
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 1242253835);
                // Slots are 4-byte pointers, so the index is scaled by 4: for R5 = 2 the slot is
                // at base + 79228 + 8.
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79228;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0 + 0, 4158257113);
                {
                    // Flag-setting copy of R4 into R0 as the argument: adding 0 keeps the value,
                    // sets N and Z from it, and always clears C and V because the sum can neither
                    // wrap nor overflow.
                    uint _x = ctx.R4;
                    uint _y = 0;
                    uint _result = _x + _y;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _x;
                    ctx.V = (int)(((_x ^ _result) & (_y ^ _result))) < 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register gets the return address with bit 0 set for Thumb state; the
                // resume check below uses the same address with bit 0 clear.
                ctx.R14 = 134657681;
                Funcs.EntityIsValid(ctx);
                // If an unwind is in progress and cannot resume at this call's return point, the
                // function returns at once without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657680)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: shifting it to the top discards the
                // rest, so a result of 0x100 is treated as zero.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Follows the entity's pointer at offset 112 and reads the byte 7 bytes into
                    // its target; a zero byte also sends this slot to the increment.
                    ctx.R0 = Loads.Word(ctx.R4 + 112, 671098880);
                    ctx.R0 = Memory.Read8(ctx.R0 + 7, 3490500620);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // Passes the entity pointer in R0 as the argument to sub_803F4A0.
                            uint _x = ctx.R4;
                            uint _y = 0;
                            uint _result = _x + _y;
                            ctx.N = (int)(_result) < 0;
                            ctx.Z = _result == 0;
                            ctx.C = _result < _x;
                            ctx.V = (int)(((_x ^ _result) & (_y ^ _result))) < 0;
                            ctx.R0 = _result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134657701;
                        Funcs.sub_803F4A0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657700)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                        // After sub_803F4A0 returns, the entity's word at offset 4 is stored to
                        // this fixed global address.
                        ctx.R1 = 33746444;
                        ctx.R0 = Loads.Word(ctx.R4 + 4, 3758678024);
                        Memory.Write32(ctx.R1 + 0, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Leaves the loop on the first slot that passes both checks, so later
                        // slots are not examined.
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5++;
                {
                    uint _x = ctx.R5;
                    uint _y = 3;
                    uint _result = _x - _y;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _x >= _y;
                    ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                }
                // Signed greater-than test against 3 (Z clear and N equal to V): indices 0 to 3
                // are visited and the loop ends when R5 reaches 4, so at most four slots are
                // checked.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: restores R4 and R5 from the frame built at entry, then pops the saved LR
            // into R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 3052451312);
            ctx.R13 += 4;
            // The jump cost depends on the target and on whether bit 0 selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != restoreAddr) {
                // A target inside this function's own body, 134657658 up to 134657731, raises a
                // jump error; the unsigned subtraction wraps lower addresses to large values, so
                // one comparison checks both bounds.
                if ((ctx.R0 & ~1u) - 134657658u < 74u) throw Recomp.JumpError("sub_806B678", 134657730u, ctx.R0);
                // Any other target is handed to the indirect-jump dispatcher, which continues at
                // that guest address.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Restores R4 to R10 before returning and keeps a 20-byte record at the stack pointer for
        /// SpawnWildMon. R8 is a flag that is set when the halfword at base+1672 is nonzero and
        /// cleared by any successful spawn. R5 and R7 are the column and row cursors, R9 counts
        /// columns down and R10 counts rows.
        /// </summary>
        public static void SpawnWildMonsOnFloor(RecompContext ctx) {
            uint restoreAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 3, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 to R7 and LR, 20 bytes.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 to R10 are copied into low registers and pushed as a second group of three; the
            // epilogue reverses this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 12;
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves 20 bytes for the local record; R4 points at it during the scan.
            ctx.R13 -= 20;
            ctx.R4 = 33797144;
            ctx.R0 = Loads.Word(ctx.R4, 13172937);
            // 209 << 3 = 1672, the offset of a signed halfword in the structure held at the global
            // 33797144.
            ctx.R1 = 209;
            ctx.R1 <<= 3;
            ctx.R0 += ctx.R1;
            ctx.R2 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1124614920);
            {
                // Turns the halfword x into 0 or 1: (0 - x) | x has its sign bit set for every
                // nonzero x, and the shift by 31 keeps only that bit. For x = 5, -5 | 5 is
                // negative and gives 1; x = 0 gives 0. Negating a sign-extended 16-bit value
                // cannot overflow.
                uint _x = 0;
                uint _y = ctx.R1;
                uint _result = _x - _y;
                ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                ctx.R0 = _result;
            }
            ctx.R0 |= ctx.R1;
            ctx.C = (ctx.R0 & 1073741824) != 0;
            ctx.R0 >>= 31;
            ctx.R8 = ctx.R0;
            // Argument 122 for ItemInInventoryOrHeld; a zero low byte in the result selects the
            // path that writes 1.
            ctx.R0 = 122;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134657773;
            Funcs.ItemInInventoryOrHeld(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657772)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            {
                uint _x = ctx.R0;
                uint _y = 0;
                uint _result = _x - _y;
                ctx.Z = _result == 0;
                ctx.C = _x >= _y;
                ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8070660;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Argument 151 for HasRecruitedMon; a nonzero low byte in the result also selects the
            // path that writes 1.
            ctx.R0 = 151;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134657785;
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657784)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R1 = ctx.R0 >> 24;
            ctx.Z = ctx.R1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8070660;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // Reached only when the item check passed and the recruitment check failed; R1 still
            // holds the zero-extended result, which is 0 here, so the byte written below is 0.
            ctx.R0 = Loads.Word(ctx.R4 + 0, 411048064);
            // 63 | 14272 = 14335, the byte offset of the flag written at L_8070680.
            ctx.R2 = 63;
            ctx.R2 |= 14272;
            {
                uint _x = ctx.R0;
                uint _y = ctx.R2;
                uint _result = _x + _y;
                ctx.C = _result < _x;
                ctx.V = (int)(((_x ^ _result) & (_y ^ _result))) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8070680;
L_8070660:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
            // Builds the same flag address, with 1 as the value.
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 406853696);
            ctx.R1 = 63;
            ctx.R1 |= 14272;
            {
                uint _x = ctx.R0;
                uint _y = ctx.R1;
                uint _result = _x + _y;
                ctx.C = _result < _x;
                ctx.V = (int)(((_x ^ _result) & (_y ^ _result))) < 0;
                ctx.R0 = _result;
            }
            ctx.R1 = 1;
L_8070680:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Writes the flag byte: 0 when the item check passed and the recruitment check failed,
            // otherwise 1.
            Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
            // DungeonRandInt with 56 gives the column cursor in R5; it is incremented before each
            // use, and the wrap resets it only when it equals exactly 56.
            ctx.R0 = 56;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134657827;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657826)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint _x = ctx.R0;
                uint _y = 0;
                uint _result = _x + _y;
                ctx.C = _result < _x;
                ctx.V = (int)(((_x ^ _result) & (_y ^ _result))) < 0;
                ctx.R5 = _result;
            }
            // DungeonRandInt with 32 gives the row cursor in R7, handled the same way against 32.
            ctx.R0 = 32;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134657835;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657834)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R7 = ctx.R0;
            // R0 counts rows; R10 keeps a copy, since calls in the inner loop overwrite R0, and R0
            // is reloaded from R10 before the next pass.
            ctx.R0 = 0;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Next row, wrapping 31 to 0.
                ctx.R7++;
                ctx.Z = ctx.R7 - 32 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8070714;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = 0;
L_8070714:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Sets up each row: R4 points at the record and R9 = 55 is the column countdown.
                ctx.R0++;
                ctx.R10 = ctx.R0;
                ctx.R4 = ctx.R13;
                ctx.R2 = 55;
                ctx.R9 = ctx.R2;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Next column, wrapping 55 to 0.
                    ctx.R5++;
                    ctx.Z = ctx.R5 - 56 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8070744;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0;
L_8070744:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // GetTile gets the column in R0 and the row in R1; the flag-setting copy of R7
                    // leaves its value unchanged.
                    ctx.R0 = ctx.R5;
                    {
                        uint _x = ctx.R7;
                        uint _y = 0;
                        uint _result = _x + _y;
                        ctx.N = (int)(_result) < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _result < _x;
                        ctx.V = (int)(((_x ^ _result) & (_y ^ _result))) < 0;
                        ctx.R1 = _result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134657873;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657872)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Tests mask 8 in the tile's halfword at offset 4; cells without it skip
                    // straight to the countdown.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 4, 1074282504);
                    ctx.R0 = 8;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_807085C;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R6 records whether the fixed-id path was taken, so that path can bypass the
                    // sub_806AA0C check.
                    ctx.R6 = 0;
                    ctx.R0 = ctx.R8;
                    {
                        uint _x = ctx.R0;
                        uint _y = 0;
                        uint _result = _x - _y;
                        ctx.Z = _result == 0;
                        ctx.C = _x >= _y;
                        ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                    }
                    // R8 clear: a random monster id is fetched for this cell instead.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 3, 2);
                        // R8 set: the record gets the halfword at base+1672 as its id, halfword 1
                        // at offset 8 and byte 1 at offset 2.
                        ctx.R0 = 33797144;
                        ctx.R0 = Loads.Word(ctx.R0, 13172937);
                        ctx.R1 = 209;
                        ctx.R1 <<= 3;
                        ctx.R0 += ctx.R1;
                        ctx.R0 = Loads.Halfword(ctx.R0, 553722113);
                        Memory.Write16(ctx.R4 + 0, (ushort)ctx.R0);
                        ctx.R1 = 1;
                        ctx.R0 = 1;
                        Memory.Write16(ctx.R4 + 8, (ushort)ctx.R0);
                        Memory.Write8(ctx.R4 + 2, (byte)ctx.R1);
                        ctx.R6 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_80707CE;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134657931;
                    // Argument 0 for GetRandomFloorMonsterId.
                    Funcs.GetRandomFloorMonsterId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657930)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1, 1, 0);
                    ctx.R1 = 0;
                    // Record for the random case: id at offset 0, R8 (zero on this path) at offset
                    // 8, byte 0 at offset 2.
                    Memory.Write16(ctx.R4 + 0, (ushort)ctx.R0);
                    ctx.R2 = ctx.R8;
                    Memory.Write16(ctx.R4 + 8, (ushort)ctx.R2);
                    Memory.Write8(ctx.R4 + 2, (byte)ctx.R1);
L_80707CE:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 3, 0);
                    // Fields common to both paths: word 0 at offset 4 (R13 equals R4 here), byte 0
                    // at offset 16, column at 12 and row at 14.
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    Memory.Write8(ctx.R4 + 16, (byte)ctx.R0);
                    Memory.Write16(ctx.R4 + 12, (ushort)ctx.R5);
                    Memory.Write16(ctx.R4 + 14, (ushort)ctx.R7);
                    {
                        uint _x = ctx.R6;
                        uint _y = 0;
                        uint _result = _x - _y;
                        ctx.Z = _result == 0;
                        ctx.C = _x >= _y;
                        ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                    }
                    // Entries on the fixed-id path go straight to spawning.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8070828;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    // Passes the record's id, sign-extended, with 1 as the second argument; a zero
                    // low byte from sub_806AA0C skips this cell.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4160747519);
                    ctx.R1 = 1;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134657965;
                    Funcs.sub_806AA0C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657964)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    {
                        uint _x = ctx.R0;
                        uint _y = 0;
                        uint _result = _x - _y;
                        ctx.Z = _result == 0;
                        ctx.C = _x >= _y;
                        ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_807085C;
                    }
L_8070828:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // SpawnWildMon receives the record address in R0 and 0 in R1.
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 0;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134657979;
                    Funcs.SpawnWildMon(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134657978)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A nonzero result clears R8, so after any successful spawn the later cells
                    // use random ids.
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 0;
                        ctx.R8 = ctx.R2;
                    }
L_807085C:
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Decrements the column countdown by adding -1.
                    ctx.R0 = 1;
                    ctx.R0 = 0 - ctx.R0;
                    ctx.R9 += ctx.R0;
                    ctx.R1 = ctx.R9;
                    {
                        uint _x = ctx.R1;
                        uint _y = 0;
                        uint _result = _x - _y;
                        ctx.N = (int)(_result) < 0;
                        ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                    }
                    // Exits when R9 goes negative: from 55 the inner loop runs 56 times, so each
                    // column is visited once per row.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Stops once the row count exceeds 31, after 32 rows, so with the wraps each of
                // the 56 × 32 cells is visited once.
                ctx.R0 = ctx.R10;
                {
                    uint _x = ctx.R0;
                    uint _y = 31;
                    uint _result = _x - _y;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0;
                    ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R8 still nonzero means the halfword was nonzero and no SpawnWildMon call succeeded.
            ctx.R2 = ctx.R8;
            {
                uint _x = ctx.R2;
                uint _y = 0;
                uint _result = _x - _y;
                ctx.N = (int)(_result) < 0;
                ctx.Z = _result == 0;
                ctx.C = _x >= _y;
                ctx.V = (int)(((_x ^ _y) & (_x ^ _result))) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8070890;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
            ctx.R0 = 33797144;
            ctx.R1 = Loads.Word(ctx.R0, 1921544840);
            ctx.R0 = 1;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            // Writes byte 1 at offset 10 of the global structure.
            Memory.Write8(ctx.R1 + 10, (byte)ctx.R0);
L_8070890:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 20-byte record, pops the saved high registers through R3 to R5 and moves
            // them back into R8 to R10, then pops R4 to R7.
            ctx.R13 += 20;
            ctx.R3 = Memory.Read32(ctx.R13 + 0, 1184974497);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497);
            ctx.R5 = Memory.Read32(ctx.R13 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 16;
            // Pops the saved LR as the return target.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0);
            ctx.R13 += 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != restoreAddr) {
                // The same in-body check as sub_806B678: targets from 134657734 to 134658039 raise
                // a jump error, and any other target goes to the indirect-jump dispatcher.
                if ((ctx.R0 & ~1u) - 134657734u < 306u) throw Recomp.JumpError("SpawnWildMonsOnFloor", 134658032u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

    }
}
