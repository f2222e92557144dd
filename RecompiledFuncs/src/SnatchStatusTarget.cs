/*
 * Applies two status effects to a target entity by running CPU-style code against a shared
 * register context, memory bus and cycle scheduler. SnatchStatusTarget takes a user in R0 and a
 * target in R1. It calls EndCurseClassStatus on the target and on every valid entity in a 20-slot
 * table whose byte at info offset 0xC8 equals 3, then gives that value to the target, records the
 * target in a global block and shows a message. TauntStatusTarget takes the same two arguments,
 * stops early when SafeguardIsActive reports nonzero, and otherwise sets the byte at info offset
 * 0xBC to 5 or reports that it was already 5. Both methods push registers on the emulated stack at
 * entry, pop them at exit, and treat the popped return address as either a plain return or an
 * indirect jump.
 */
using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs
{

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the user in R0, the target in R1 and the return address in R14; it reads and
        /// writes only through ctx, Memory, Loads and the scheduler.
        /// </summary>
        public static void SnatchStatusTarget(RecompContext ctx)
        {
            // The return address with bit 0 cleared is compared with the popped address at exit,
            // so a match in either bit-0 form counts as an ordinary return.
            uint jumpTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Events that are already due are serviced before any of this method's stores happen.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the return address as 20 bytes, with the lowest register at the
            // lowest address; the epilogue pops the same layout, so the two must change together.
            ctx.R13 -= 20;
            Memory.Write32(ctx.R13 + 0, (uint)(ctx.R4));
            Memory.Write32(ctx.R13 + 4, (uint)(ctx.R5));
            Memory.Write32(ctx.R13 + 8, (uint)(ctx.R6));
            Memory.Write32(ctx.R13 + 12, (uint)(ctx.R7));
            Memory.Write32(ctx.R13 + 16, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8 is saved through R7 into a separate 4-byte slot below the first five, and the
            // epilogue pops this slot first.
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13 + 0, (uint)(ctx.R7));
            // R0–R3 are reloaded as arguments before each call and R0 carries results back, so the
            // user is kept in R7 and the target in R6.
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R1;
            // Copying with an add of zero sets N and Z from the value and always clears C and V;
            // later code overwrites these flags before reading them.
            ctx.R0 = (uint)(ctx.R6) + 0;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = (uint)(ctx.R0) == 0;
            ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
            ctx.V = ((ctx.R6 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
            ctx.R0 = (uint)(ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08078689u;
            Funcs.EntityIsValid(ctx);
            // If an unwind is in progress and TryResumeAt fails for this call's return point (R14
            // with bit 0 cleared), the method returns at once without popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078688u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low 8 bits of the result, so 0x100 counts as
            // false and 0x01 as true. Comparing with zero always sets C. Z set means the target is
            // invalid, and everything up to the epilogue is skipped.
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.N = (int)(ctx.R0 - 0) < 0;
            ctx.Z = (uint)(ctx.R0 - 0) == 0;
            ctx.C = ctx.R0 >= 0;
            ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ (uint)(ctx.R0 - 0))) >> 31 != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Calls EndCurseClassStatus with the user, the target and 3 in R2.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                ctx.R1 = (uint)(ctx.R6) + 0;
                ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
                ctx.V = ((ctx.R6 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                ctx.R1 = (uint)(ctx.R1);
                ctx.R2 = (uint)(0) + 0x00000003;
                ctx.N = (int)(ctx.R2) < 0;
                ctx.Z = (uint)(ctx.R2) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08078699u;
                Funcs.EndCurseClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078698u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 indexes the slot table. The body runs for R5 = 0 through 19, which is twenty
                // slots.
                ctx.R5 = 0;
                do
                {
                    // Each pass charges its cycles and services due events, so the scheduler also
                    // runs inside this loop.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // The slot address is the word stored at 0x0203B418, plus 0x135CC, plus R5*4.
                    // For R5 = 2 that is base + 0x135D4. The slot's word is loaded into R4 as an
                    // entity pointer.
                    ctx.R0 = 0x0203B418u;
                    ctx.R0 = Loads.Word(ctx.R0, 0x4A274A27u);
                    ctx.R1 = ((uint)(ctx.R5) << 2);
                    ctx.R2 = 0x000135CCu;
                    ctx.R0 = (uint)((ctx.R0 + ctx.R2));
                    ctx.R0 = (uint)((ctx.R0 + ctx.R1));
                    ctx.R4 = Loads.Word(ctx.R0, 0xF7CCF7CCu);
                    ctx.R0 = (uint)(ctx.R4) + 0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (uint)(ctx.R0) == 0;
                    ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                    ctx.V = ((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                    ctx.R0 = (uint)(ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080786AFu;
                    // Slots that fail EntityIsValid are skipped by the same low-byte test used for
                    // the target.
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080786AEu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    ctx.Z = (uint)(ctx.R0 - 0) == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // Follows the entity's pointer at offset 0x70 and reads the byte at 0xC8
                        // of that block. EndCurseClassStatus is called only when the byte equals
                        // 3, with the user, this entity and 0 in R2.
                        ctx.R0 = Loads.Word((uint)(ctx.R4) + 0x70u, 0x78007800u);
                        ctx.R0 = (uint)(ctx.R0 + 0x000000C8);
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD104D104u);
                        uint unitStatus = ctx.R0 - 3;
                        ctx.Z = unitStatus == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R7;
                            ctx.R1 = (uint)(ctx.R4) + 0;
                            ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                            ctx.V = ((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                            ctx.R1 = (uint)(ctx.R1);
                            ctx.R2 = (uint)(0) + 0;
                            ctx.N = (int)(ctx.R2) < 0;
                            ctx.Z = (uint)(ctx.R2) == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080786C9u;
                            Funcs.EndCurseClassStatus(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080786C8u)) return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // After the increment, the loop exits when R5 is greater than 19 as a signed
                    // compare (Z clear and N equal to V). For example, R5 = 20 gives a difference
                    // of 1, so the loop ends after the pass with index 19.
                    ctx.R5 = (uint)(ctx.R5 + 1);
                    uint loopDiff = ctx.R5 - 19;
                    ctx.N = (int)(loopDiff) < 0;
                    ctx.Z = loopDiff == 0;
                    ctx.V = ((ctx.R5 ^ 19) & (ctx.R5 ^ loopDiff)) >> 31 != 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R6) + 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
                ctx.V = ((ctx.R6 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                ctx.R0 = (uint)(ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080786D5u;
                // nullsub_81 receives the target in R0.
                Funcs.nullsub_81(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080786D4u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // The target's block pointer is held in R5 for the byte stores below and in R8 for
                // the offset 0x98 read further on; both hold it whether or not the branch below
                // runs.
                ctx.R5 = Loads.Word((uint)(ctx.R6) + 0x70u, 0x1C291C29u);
                ctx.R8 = ctx.R5;
                ctx.R1 = ctx.R5;
                ctx.R1 = (uint)(ctx.R1 + 0x000000C8);
                ctx.R0 = Memory.Read8(ctx.R1, 0xD00ED00Eu);
                uint targetStatus = ctx.R0 - 3;
                ctx.Z = targetStatus == 0;
                // If the target's byte at 0xC8 is already 3, the bytes at 0xCB and 0xCC are left
                // unchanged. Otherwise the byte is set to 3 and those two bytes are filled in.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 1, 0);
                    // R4 is zeroed before the call and written to offset 0xCC after it.
                    ctx.R4 = 0;
                    ctx.R0 = 3;
                    Memory.Write8(ctx.R1 + 0, (byte)(ctx.R0));
                    ctx.R1 = 0x080F4EA8u;
                    ctx.R0 = (uint)(ctx.R6) + 0;
                    ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
                    ctx.V = ((ctx.R6 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                    ctx.R0 = (uint)(ctx.R0);
                    ctx.R2 = (uint)(0) + 0;
                    ctx.N = (int)(ctx.R2) < 0;
                    ctx.Z = (uint)(ctx.R2) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080786F3u;
                    // CalculateStatusTurns receives the target, the address 0x080F4EA8 and 0 in
                    // R2.
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080786F2u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 1, 0, 0);
                    // The result plus one is stored as a byte at 0xCB and truncated to 8 bits: a
                    // result of 4 stores 5, and a result of 255 stores 0.
                    ctx.R0 = (uint)(ctx.R0 + 1);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = (uint)(ctx.R1 + 0x000000CB);
                    Memory.Write8(ctx.R1 + 0, (byte)(ctx.R0));
                    ctx.R0 = ctx.R5;
                    ctx.R0 = (uint)(ctx.R0 + 0x000000CC);
                    Memory.Write8(ctx.R0 + 0, (byte)(ctx.R4));
                }
                // Runs whether or not the status was newly set. The base word is reread from
                // 0x0203B418, the target pointer is stored at base + 0x17B30, and the word at
                // offset 0x98 of the target's block is stored at base + 0x17B3C.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 5, 3, 5, 2);
                ctx.R0 = 0x0203B418u;
                ctx.R1 = Loads.Word(ctx.R0, 0x18881888u);
                ctx.R2 = 0x00017B30u;
                ctx.R0 = (uint)(ctx.R1 + ctx.R2);
                Memory.Write32(ctx.R0 + 0, (uint)(ctx.R6));
                ctx.R0 = 0x00017B3Cu;
                ctx.R1 = (uint)(ctx.R1 + ctx.R0);
                ctx.R0 = ctx.R8;
                ctx.R0 = (uint)(ctx.R0 + 0x00000098);
                ctx.R0 = Loads.Word(ctx.R0, 0x480E480Eu);
                Memory.Write32(ctx.R1 + 0, (uint)(ctx.R0));
                ctx.R0 = 0x0202DF98u;
                ctx.R1 = (uint)(ctx.R6) + 0;
                ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
                ctx.V = ((ctx.R6 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                ctx.R1 = (uint)(ctx.R1);
                ctx.R2 = (uint)(0) + 0;
                ctx.N = (int)(ctx.R2) < 0;
                ctx.Z = (uint)(ctx.R2) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08078721u;
                // SubstitutePlaceholderStringTags receives 0x0202DF98, the target and 0.
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078720u)) return;
                // The message argument in R2 is the word read from 0x080FB01C, with the user in R0
                // and the target in R1.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FB01Cu;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31u);
                ctx.R0 = ctx.R7;
                ctx.R1 = (uint)(ctx.R6) + 0;
                ctx.N = (int)(ctx.R1) < 0;
                ctx.Z = (uint)(ctx.R1) == 0;
                ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
                ctx.V = ((ctx.R6 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                ctx.R1 = (uint)(ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807872Du;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807872Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R6) + 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                ctx.C = (ulong)(ctx.R6) + (ulong)0 > 0xffffffff;
                ctx.V = ((ctx.R6 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                ctx.R0 = (uint)(ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08078733u;
                // UpdateStatusIconFlags runs for the target on every path that passed the validity
                // check.
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078732u)) return;
            }
            // Pops the R8 slot first, through R3. It then pops R4–R7 and loads the saved return
            // address into R0, leaving R13 where it was at entry.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint sp_00 = ctx.R13;
            ctx.R3 = (uint)((int)(Memory.Read32(sp_00 + 0, 0xBCF0BCF0u)) + 0);
            ctx.R13 = sp_00 + 4;
            ctx.R8 = ctx.R3;
            uint sp_01 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_01 + 0, 0x47004700u);
            ctx.R5 = Memory.Read32(sp_01 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(sp_01 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(sp_01 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_01, 4);
            ctx.R13 = sp_01 + 16;
            uint sp_02 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_02 + 0x0, 0xB418B418u);
            ctx.R13 = sp_02 + 4;
            uint jump_target_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target_1, (jump_target_1 & 1) != 0);
            // A popped address equal to the entry return address is an ordinary return. Any other
            // address goes to IndirectJump, unless it lies from 0x0807867A up to but not including
            // 0x08078758, which covers every resume point in this method; in that case an error is
            // thrown. Because the subtraction is unsigned, addresses below the start wrap to large
            // values, so 0x08078600 fails the test and is jumped to.
            if ((jump_target_1 & ~1u) != jumpTarget)
            {
                if ((jump_target_1 & ~1u) - 0x0807867Au < 0xDEu)
                {
                    throw Recomp.JumpError("SnatchStatusTarget", 0x0807873Au, jump_target_1);
                }
                Recomp.IndirectJump(ctx, jump_target_1);
            }
        }

        /// <summary>
        /// Takes the user in R0 and the target in R1. It pushes R4–R6 and the return address as 16
        /// bytes, and the epilogue pops the same layout.
        /// </summary>
        public static void TauntStatusTarget(RecompContext ctx)
        {
            uint jumpTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 -= 16;
            Memory.Write32(ctx.R13 + 0, (uint)(ctx.R4));
            Memory.Write32(ctx.R13 + 4, (uint)(ctx.R5));
            Memory.Write32(ctx.R13 + 8, (uint)(ctx.R6));
            Memory.Write32(ctx.R13 + 12, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            // The user is kept in R5 and the target in R4 across the calls.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = (uint)(ctx.R4) + 0;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = (uint)(ctx.R0) == 0;
            ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
            ctx.V = ((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
            ctx.R0 = (uint)(ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08078765u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078764u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the EntityIsValid result decides the branch; an invalid target
            // skips straight to the epilogue.
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.N = (int)(ctx.R0 - 0) < 0;
            ctx.Z = (uint)(ctx.R0 - 0) == 0;
            ctx.C = ctx.R0 >= 0;
            ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ (uint)(ctx.R0 - 0))) >> 31 != 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = (uint)(ctx.R4) + 0;
                ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                ctx.V = ((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                ctx.R1 = (uint)(ctx.R1);
                ctx.R2 = (uint)(0) + 0x00000001;
                ctx.N = (int)(ctx.R2) < 0;
                ctx.Z = (uint)(ctx.R2) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08078775u;
                // SafeguardIsActive receives the user, the target and 1 in R2. A nonzero low byte
                // skips everything to the epilogue, so no status change, message or icon update
                // happens.
                Funcs.SafeguardIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078774u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.N = (int)(ctx.R0 - 0) < 0;
                ctx.Z = (uint)(ctx.R0 - 0) == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = ((ctx.R0 ^ 0) & (ctx.R0 ^ (uint)(ctx.R0 - 0))) >> 31 != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R6 holds the target's block pointer from offset 0x70; it is read before
                    // SubstitutePlaceholderStringTags and used after it.
                    ctx.R6 = Loads.Word((uint)(ctx.R4) + 0x70u, 0x1C211C21u);
                    ctx.R0 = 0x0202DF98u;
                    ctx.R1 = (uint)(ctx.R4) + 0;
                    ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                    ctx.V = ((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                    ctx.R1 = (uint)(ctx.R1);
                    ctx.R2 = (uint)(0) + 0;
                    ctx.N = (int)(ctx.R2) < 0;
                    ctx.Z = (uint)(ctx.R2) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08078787u;
                    // Tag substitution runs before either message path, so both messages see the
                    // same substituted tags.
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078786u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R6;
                    ctx.R1 = (uint)(ctx.R1 + 0x000000BC);
                    // If the byte at 0xBC already equals 5, only the message whose word is read
                    // from 0x080FBA14 is shown. Otherwise the byte is set to 5 and the turn count
                    // is computed.
                    ctx.R0 = Memory.Read8(ctx.R1, 0xD01BD01Bu);
                    uint tauntStatus = ctx.R0 - 5;
                    ctx.Z = tauntStatus == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        ctx.R0 = 5;
                        Memory.Write8(ctx.R1 + 0, (byte)(ctx.R0));
                        ctx.R1 = 0x080F4ED8u;
                        ctx.R0 = (uint)(ctx.R4) + 0;
                        ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                        ctx.V = ((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                        ctx.R0 = (uint)(ctx.R0);
                        ctx.R2 = (uint)(0) + 0x00000001;
                        ctx.N = (int)(ctx.R2) < 0;
                        ctx.Z = (uint)(ctx.R2) == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807879Fu;
                        // CalculateStatusTurns receives the target, 0x080F4ED8 and 1 in R2. The
                        // result plus one is stored as a byte at 0xBD with 8-bit truncation.
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807879Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        ctx.R0 = (uint)(ctx.R0 + 1);
                        ctx.R1 = ctx.R6;
                        ctx.R1 = (uint)(ctx.R1 + 0x000000BD);
                        Memory.Write8(ctx.R1 + 0, (byte)(ctx.R0));
                        ctx.R0 = (uint)(ctx.R4) + 0;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = (uint)(ctx.R0) == 0;
                        ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                        ctx.V = ((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                        ctx.R0 = (uint)(ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080787ADu;
                        // nullsub_73 receives the target in R0.
                        Funcs.nullsub_73(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080787ACu)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // Shows the message whose word is read from 0x080FB9F0. The goto then
                        // skips the already-set message.
                        ctx.R0 = 0x080FB9F0u;
                        ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = (uint)(ctx.R4) + 0;
                        ctx.N = (int)(ctx.R1) < 0;
                        ctx.Z = (uint)(ctx.R1) == 0;
                        ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                        ctx.V = ((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                        ctx.R1 = (uint)(ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080787B9u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080787B8u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FBA14u;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = (uint)(ctx.R4) + 0;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = (uint)(ctx.R1) == 0;
                    ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                    ctx.V = ((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) >> 31 != 0;
                    ctx.R1 = (uint)(ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080787D5u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080787D4u)) return;
                    // Both paths join here, so UpdateStatusIconFlags runs for the target whether
                    // the status was new or already present.
                    L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (uint)(ctx.R4) + 0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (uint)(ctx.R0) == 0;
                    ctx.C = (ulong)(ctx.R4) + (ulong)0 > 0xffffffff;
                    ctx.V = ((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) >> 31 != 0;
                    ctx.R0 = (uint)(ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080787DBu;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080787DAu)) return;
                }
            }
            // Pops R4–R6 and then loads the saved return address into R0, returning R13 to its
            // entry value.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_00 = ctx.R13;
            ctx.R4 = Memory.Read32(sp_00 + 0, 0x47004700u);
            ctx.R5 = Memory.Read32(sp_00 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(sp_00 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_00, 3);
            ctx.R13 = sp_00 + 12;
            uint sp_01 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_01 + 0x0, 0xBA14BA14u);
            ctx.R13 = sp_01 + 4;
            uint jump_target_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_target_1, (jump_target_1 & 1) != 0);
            // Uses the same return check as above. The error range runs from 0x0807875A up to but
            // not including 0x080787E4, which covers every resume point in this method.
            if ((jump_target_1 & ~1u) != jumpTarget)
            {
                if ((jump_target_1 & ~1u) - 0x0807875Au < 0x8Au)
                {
                    throw Recomp.JumpError("TauntStatusTarget", 0x080787DEu, jump_target_1);
                }
                Recomp.IndirectJump(ctx, jump_target_1);
            }
        }

    }
}

}
