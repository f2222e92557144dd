/*
 * Searches a list of candidate dungeons for a dungeon and floor that the checks called here do not
 * reject, and writes the first such pair into the caller's record. sub_80A29B0 fills a stack
 * buffer of dungeon bytes and returns how many there are, and RandInt picks a random starting
 * index into that buffer. For each dungeon, GetDungeonFloorCount and RandRange pick a random
 * starting floor. Floors are then tried in a wrapping cycle: sub_809017C checks a packed
 * dungeon/floor word, and ScanJobSlots runs sub_8095E38 over three groups of 20-byte slots. The
 * routine returns 1 after writing the pair, or 0 once every dungeon and floor has been rejected.
 */
using System;
using System.Runtime.Intrinsics.X86;
using Loads = LibRecomp.Loads;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the destination record pointer in R0 and returns 1 or 0 in R0. R8–R10 and R4–R7
        /// are saved on the emulated stack and restored on exit, and R14 supplies the return
        /// address.
        /// </summary>
        public static void GenerateMailJobDungeonInfo(RecompContext ctx)
        {
            // The saved return address with the Thumb bit cleared. The epilogue compares the
            // popped return address against it to choose between a plain return and an indirect
            // jump.
            uint returnTarget = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(4, 3, 3, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

            // push {r4-r7,lr}
            uint sp = ctx.R13;
            // Five words are stored in ascending register order, so R4 ends up at the lowest
            // address and the link register at frame + 16, the same order the pops at the end read
            // them back.
            uint frame = sp - 20;
            Write32(frame, ctx.R4);
            Write32(frame + 4, ctx.R5);
            Write32(frame + 8, ctx.R6);
            Write32(frame + 12, ctx.R7);
            Write32(frame + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20;

            // push {r8-r10}
            ctx.R7 = ctx.R10;
            // R8–R10 are first copied into R5–R7, whose own values are already saved above, and
            // those copies are then stored. The epilogue pops them into R3–R5 and moves them back.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            sp = ctx.R13;
            frame = sp - 12;
            Write32(frame, ctx.R5);
            Write32(frame + 4, ctx.R6);
            Write32(frame + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 12;

            // A 96-byte local area. The buffer filled by sub_80A29B0 starts at +0. The other slots
            // are: +64 the packed dungeon/floor word, +68 the output pointer, +72 the starting
            // index, +76 the list count, +80 the starting floor, +84 half the floor count, +88 the
            // floor count and +92 a pointer to +64.
            ctx.R13 = ctx.R13 - 96;
            Write32(ctx.R13 + 68, ctx.R0);
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134831349u;
            sub_80A29B0(ctx);
            // If the callee started unwinding and execution cannot resume at this call's return
            // address, the routine exits at once without restoring registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831348u)) return;

            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            Write32(ctx.R13 + 76, ctx.R0);
            // cmp r0,0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // An empty list is replaced by a fixed two-entry list so that RandInt below always
                // gets a nonzero count.
                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                ctx.R0 = ctx.R13;
                ctx.R1 = ctx.R13 + 76;
                // Reads back the low byte of the zero count stored just above, so entry 0 of the
                // fallback list is 0 and entry 1 is 1.
                ctx.R1 = Read8(ctx.R1, 1181304425u);
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R1 = ctx.R13;
                ctx.R0 = 1;
                Write8(ctx.R1 + 1, (byte)ctx.R0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 2;
                Write32(ctx.R13 + 76, ctx.R2);
            }

            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // RandInt receives the list count (2 in the fallback case). Its result is used as the
            // starting list index and is also saved at +72 so the outer loop can tell when it has
            // come full circle.
            ctx.R0 = Loads.Word(ctx.R13 + 76, 4199545423u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134831379u;
            RandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831378u)) return;

            Cycles += CPUTiming.ROMFetch(2, 2, 1, 0, 0);
            ctx.R9 = ctx.R0;
            Write32(ctx.R13 + 72, ctx.R0);
            ctx.R1 = ctx.R13;
            ctx.R1 = ctx.R1 + 64;
            Write32(ctx.R13 + 92, ctx.R1);

            bool found = false;
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // add r0,r13,r9
                ctx.R0 = ctx.R13;
                ctx.R0 = ctx.R0 + ctx.R9;
                // Loads the dungeon byte at list index R9. R7 holds it for the rest of this
                // iteration, and the callees below read it as their dungeon argument.
                ctx.R7 = Read8(ctx.R0, 4160419834u);
                // add r0,r7,0
                ctx.N = (int)ctx.R7 < 0;
                ctx.Z = ctx.R7 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R7;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831401u;
                GetDungeonFloorCount(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831400u)) return;

                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 0, 1);
                Write32(ctx.R13 + 88, ctx.R0);
                // lsr r0,r0,31
                ctx.R0 = ctx.R0 >> 31;
                // ldr r2,[r13,#0x58]
                ctx.R2 = Loads.Word(ctx.R13 + 88, 272633920u);
                // add r0,r2,r0
                ctx.R0 = ctx.R2 + ctx.R0;
                // asr r0,r0,1
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                // Adding the sign bit before the arithmetic shift halves the count rounding toward
                // zero. For example, 9 floors give 4, and -3 gives -1 rather than -2.
                Write32(ctx.R13 + 84, ctx.R0);
                // add r1,r2,0
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831419u;
                // RandRange is called with R0 set to half the floor count and R1 set to the full
                // floor count. The starting floor it returns is kept in R4 and also saved at +80.
                RandRange(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831418u)) return;

                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // add r4,r0,0
                ctx.V = false;
                ctx.R4 = ctx.R0;
                Write32(ctx.R13 + 80, ctx.R4);

                while (true)
                {
                    Cycles += 4 + CPUTiming.ROMFetch(8, 3, 4, 2, 2);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = 1;
                    // R8 is the success flag for this floor. It starts at 1 and is cleared by any
                    // check below that returns a nonzero low byte.
                    ctx.R8 = ctx.R0;
                    ctx.R1 = 0xFFFFFF00u;
                    ctx.R0 = Loads.Word(ctx.R13 + 64, 1127760696u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R7;
                    ctx.R2 = ctx.R4 << 24;
                    uint shifted = ctx.R2 >> 16;
                    ctx.C = (ctx.R2 & 0x8000u) != 0;
                    ctx.R2 = shifted;
                    ctx.R1 = 0xFFFF00FFu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // Keeps the upper 16 bits of the word at +64, puts the dungeon byte in bits
                    // 0–7 and the floor's low byte in bits 8–15. For example, dungeon 0x12 with
                    // floor 0x105 gives low halfword 0x0512.
                    uint packed = ctx.R0 | ctx.R2;
                    ctx.N = (int)packed < 0;
                    ctx.Z = packed == 0;
                    ctx.R0 = packed;
                    Write32(ctx.R13 + 64, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R13 + 92, 4195416592u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831453u;
                    // sub_809017C receives the address of the packed word at +64 through the
                    // pointer stored at +92.
                    sub_809017C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831452u)) return;

                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result is tested, because the shift by 24 discards
                    // the upper bits.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 0;
                        ctx.R8 = ctx.R1;
                    }

                    Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R2 = 33797264u;
                    ctx.R10 = ctx.R2;
                    // Each call reloads R10 with the same base. The three scans cover slot offsets
                    // starting at 0, 80 and 240 from the word stored at that base. A false result
                    // means unwinding could not resume, so the routine exits.
                    if (!ScanJobSlots(ctx, 0, 3, 134831487u)) return;

                    Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 33797264u;
                    ctx.R10 = ctx.R0;
                    if (!ScanJobSlots(ctx, 80, 7, 134831529u)) return;

                    Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 33797264u;
                    ctx.R10 = ctx.R0;
                    if (!ScanJobSlots(ctx, 240, 7, 134831571u)) return;

                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // cmp r8,0
                    ctx.R0 = ctx.R8;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Success: writes the dungeon byte to offset 4 and the floor's low byte to
                        // offset 5 of the caller's record, and returns 1.
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                        ctx.R1 = Loads.Word(ctx.R13 + 68, 1900835148u);
                        Write8(ctx.R1 + 4, (byte)ctx.R7);
                        Write8(ctx.R1 + 5, (byte)ctx.R4);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }

                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R4 = ctx.R4 + 1;
                    ctx.R2 = Loads.Word(ctx.R13 + 88, 3674266368u);
                    uint floor = ctx.R4;
                    uint floorCount = ctx.R2;
                    uint floorDiff = floor - floorCount;
                    ctx.N = (int)floorDiff < 0;
                    ctx.V = (int)((floor ^ floorCount) & (floor ^ floorDiff)) < 0;
                    // This is a signed test for floor < floor count. Once the floor reaches the
                    // count, it wraps to the halved value. For example, with count 10, half 5 and
                    // start 7, the floors tried are 7, 8, 9, 5 and 6.
                    if (ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                        ctx.R4 = Loads.Word(ctx.R13 + 84, 1115964036u);
                    }

                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 80, 3516322198u);
                    uint current = ctx.R4;
                    uint firstFloor = ctx.R0;
                    uint wrapDiff = current - firstFloor;
                    ctx.Z = wrapDiff == 0;
                    ctx.V = (int)((current ^ firstFloor) & (current ^ wrapDiff)) < 0;
                    // The inner loop ends when the cycle returns to the starting floor. A start
                    // below half is never reached again by the wrapped sequence, so it relies on
                    // the stated cycle containing it.
                    if (ctx.Z) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                if (found) break;

                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = 1;
                ctx.R9 = ctx.R9 + ctx.R1;
                ctx.R2 = Loads.Word(ctx.R13 + 76, 3506557185u);
                ctx.Z = ctx.R9 - ctx.R2 == 0;
                // The list index wraps to 0 when it reaches the count stored at +76.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.R9 = ctx.R0;
                }

                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 72, 3489714176u);
                uint index = ctx.R9;
                uint startIndex = ctx.R1;
                uint indexDiff = index - startIndex;
                ctx.Z = indexDiff == 0;
                ctx.C = index >= startIndex;
                ctx.V = (int)((index ^ startIndex) & (index ^ indexDiff)) < 0;
                // Coming back to the starting list index means every dungeon has been tried
                // without success.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            if (!found)
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                // Failure returns 0 in R0 without touching the caller's record.
                ctx.R0 = 0;
            }

            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 96-byte local area before the saved registers are popped.
            ctx.R13 = ctx.R13 + 96;

            // pop {r3-r5}; mov r8-r10
            sp = ctx.R13;
            ctx.R3 = Read32(sp, 1184974497u);
            ctx.R4 = Read32(sp + 4, 1184974497u);
            ctx.R5 = Read32(sp + 8, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12;
            // Restores R8–R10 from the three words saved second, which are read through R3–R5
            // before R4 and R5 themselves are restored below.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4-r7}
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191724808u);
            ctx.R5 = Read32(sp + 4, 1191724808u);
            ctx.R6 = Read32(sp + 8, 1191724808u);
            ctx.R7 = Read32(sp + 12, 1191724808u);
            Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;

            // pop {r1}; bx r1
            sp = ctx.R13;
            ctx.R1 = Read32(sp, 3037771024u);
            ctx.R13 = sp + 4;
            uint target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A return address that differs from the saved one is either rejected, if it lies
            // inside the checked range named after this routine, or passed to IndirectJump.
            if ((target & ~1U) != returnTarget)
            {
                if ((target & ~1U) - 134831330u < 342u)
                    throw Recomp.JumpError("GenerateMailJobDungeonInfo", 134831670u, target);
                Recomp.IndirectJump(ctx, target);
            }

            // Calls sub_8095E38 once per 20-byte slot with R0 set to the slot address, R1 to the
            // dungeon, R2 to the floor and R3 to 1. It clears R8 for any slot that returns a
            // nonzero low byte. It returns false only when unwinding cannot resume at
            // returnAddress.
            static bool ScanJobSlots(RecompContext ctx, uint firstOffset, uint slotCount, uint returnAddress)
            {
                ctx.R6 = firstOffset;
                // The counter is decremented before the test and the loop stops only when it goes
                // negative, so slotCount + 1 slots are visited. For example, 3 visits offsets 0,
                // 20, 40 and 60, and 7 starting at 80 visits offsets 80 to 220.
                ctx.R5 = slotCount;
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // ldr r0,[r10,#0x0]
                    ctx.R1 = ctx.R10;
                    ctx.R0 = Loads.Word(ctx.R1, 473504825u);
                    // add r0,r0,r6
                    ctx.R0 = ctx.R0 + ctx.R6;
                    // mov r1,r7
                    ctx.R1 = ctx.R7;
                    // add r2,r4,0
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R2 = ctx.R4;
                    // mov r3,1
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R3 = 1;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = returnAddress;
                    sub_8095E38(ctx);
                    // The resume address is returnAddress − 1, which is the call's return address
                    // with the Thumb bit cleared.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(returnAddress - 1)) return false;

                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 0;
                        ctx.R8 = ctx.R2;
                    }

                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // add r6,r6,20
                    ctx.R6 = ctx.R6 + 20;
                    // sub r5,r5,1
                    ctx.R5 = ctx.R5 - 1;
                    // cmp r5,0
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.V = false;
                    // V is always false here, so the exit condition is simply that the counter is
                    // negative.
                    if (ctx.N != ctx.V) return true;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        }
    }
}
