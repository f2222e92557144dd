/*
 * Runs a Thumb routine on emulated registers and memory. The routine tries to give the entity in
 * r1 the status byte value 3. r0 is passed on to the message and protection calls, and the low
 * byte of r2 is kept in r10 as a flag. When that flag is zero, a blocked target exits without a
 * message. After EntityIsValid and SafeguardIsActive, a chain of HasHeldItem, AbilityIsActive and
 * two MonsterIsType calls either picks a refusal message or sets inflictPoison. The status path
 * writes bytes 172–175 of the record whose address is read from offset 112 of the target. It can
 * then scan the eight neighbouring tiles and call itself on qualifying neighbours, before
 * restoring r4–r10 and returning through the popped link value.
 */
using LibRecomp;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Register contract: r0 is passed on unchanged and r1 is the target entity. The low
            /// byte of r2 is the message flag and r14 holds the return address. r4–r10 are saved on
            /// entry and restored on every path that reaches the final pops.
            /// </summary>
            public static void BadlyPoisonedStatusTarget(RecompContext ctx)
            {
                // Bit 0 of the link register marks Thumb state, so it is cleared here to give the
                // address that the popped return target is compared against at the end.
                uint returnAddress = ctx.R14 & ~1u;
                // Each ROMFetch charge covers the instruction fetches of the block that follows.
                // Pending events are serviced as soon as the running cycle count reaches the next
                // scheduled event.
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push {r4, r5, r6, r7, lr}
                var pushStoredR13 = ctx.R13;
                // Full-descending push with the lowest register at the lowest address. For
                // example, with r13 = 0x03007F00, r4 is stored at 0x03007EEC and lr at 0x03007EFC,
                // and r13 ends at 0x03007EEC.
                var pushStoreAddr = pushStoredR13 - 20u;
                Memory.Write32(pushStoreAddr, ctx.R4);
                Memory.Write32(pushStoreAddr + 4u, ctx.R5);
                Memory.Write32(pushStoreAddr + 8u, ctx.R6);
                Memory.Write32(pushStoreAddr + 12u, ctx.R7);
                Memory.Write32(pushStoreAddr + 16u, ctx.R14);
                // The charged cycles are reduced by the sequential-access allowance CPUTiming
                // computes for five consecutive words; the same pattern follows every push and pop
                // here.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushStoreAddr, 5);
                ctx.R13 = pushStoredR13 - 20u;
                // Thumb push cannot name r8–r10, so they are copied into the already-saved r5–r7
                // and pushed as a second block. The final pop reverses this through r3–r5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                // push {r5, r6, r7}
                var pushStoredR132 = ctx.R13;
                var pushStoreAddr2 = pushStoredR132 - 12u;
                Memory.Write32(pushStoreAddr2, ctx.R5);
                Memory.Write32(pushStoreAddr2 + 4u, ctx.R6);
                Memory.Write32(pushStoreAddr2 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushStoreAddr2, 3);
                ctx.R13 = pushStoredR132 - 12u;
                // r7 keeps the incoming r0 and r5 keeps the target for the whole routine, so both
                // survive the many calls below.
                ctx.R7 = ctx.R0;
                ctx.R5 = ctx.R1;
                // Shifting left then right by 24 keeps only the low byte, e.g. 0x1FF becomes 0xFF,
                // so r10 holds a flag from 0 to 255.
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                ctx.R10 = ctx.R2;
                // Adding zero copies r5 into r0, sets N and Z, and clears C and V, which is how a
                // flag-setting register move is modelled.
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // r14 gets the resume address with bit 0 set. If the callee leaves the context
                // unwinding, execution continues only if resuming at that address with bit 0
                // cleared succeeds. Otherwise this method returns at once without restoring its
                // stack; every call below follows this pattern.
                ctx.R14 = 134702587u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702586u))
                    return;

                // The single-pass do-while turns each early exit into a break that reaches the
                // shared register restore and return.
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned boolean counts: shifting left 24 drops the
                    // upper bits, so a return of 0x100 reads as false.
                    ctx.R0 = ctx.R0 << 24;
                    CompareWithFlags(ctx, ctx.R0, 0u);
                    // An invalid target skips all further work, including UpdateStatusIconFlags.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    // SafeguardIsActive gets the caller, the target and the flag byte. A nonzero
                    // low byte makes the routine exit here with no message of its own.
                    ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                    ctx.R2 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134702605u;
                    Funcs.SafeguardIsActive(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702604u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    CompareWithFlags(ctx, ctx.R0, 0u);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    // r8 becomes the word at offset 112 of the target. It is passed to
                    // SetMessageArgument_2 here and in the neighbour scan, and it addresses the
                    // status bytes at offsets 172–175.
                    ctx.R0 = Loads.Word(ctx.R5 + 112u, 1208502280u);
                    ctx.R8 = ctx.R0;
                    ctx.R0 = 33742744u;
                    ctx.R1 = ctx.R8;
                    ctx.R2 = MoveWithFlags(ctx, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134702627u;
                    Funcs.SetMessageArgument_2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702626u))
                        return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                    // The checks below each pass a small constant as second argument (20 here,
                    // then 69, 8 and 17). A nonzero low byte from any of them blocks the status.
                    ctx.R1 = MoveWithFlags(ctx, 20u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134702635u;
                    Funcs.HasHeldItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702634u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;

                    // inflictPoison becomes true only when all four checks return zero. Every
                    // other outcome either exits silently (flag zero) or loads a message table
                    // address into r0.
                    bool inflictPoison = false;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R10;
                        // With the flag byte zero, a target blocked by HasHeldItem exits without
                        // any message.
                        CompareWithFlags(ctx, ctx.R1, 0u);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        // r0 now addresses a word naming the refusal message, which is read in the
                        // shared display block below.
                        ctx.R0 = 135255332u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                        ctx.R1 = MoveWithFlags(ctx, 69u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702669u;
                        Funcs.AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702668u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R3 = ctx.R10;
                            CompareWithFlags(ctx, ctx.R3, 0u);
                            // Same silent exit as above when the flag byte is zero, this time
                            // after AbilityIsActive blocked the target.
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 135253680u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                            ctx.R1 = MoveWithFlags(ctx, 8u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134702701u;
                            Funcs.MonsterIsType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702700u))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0u;
                            // A nonzero result from the first MonsterIsType call blocks the target
                            // and falls to the message choice below.
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                                ctx.R1 = MoveWithFlags(ctx, 17u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134702715u;
                                Funcs.MonsterIsType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702714u))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                // r4 keeps the zero-extended result. Whenever inflictPoison is
                                // set, r4 is known to be zero, and the status path later writes
                                // that zero into two bytes.
                                ctx.R4 = ctx.R0 >> 24;
                                ctx.Z = ctx.R4 == 0u;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    inflictPoison = true;
                                }
                            }
                            // Reached when either MonsterIsType call returned nonzero.
                            if (!inflictPoison)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R10;
                                CompareWithFlags(ctx, ctx.R0, 0u);
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                ctx.R0 = 135253724u;
                            }
                        }
                    }

                    if (!inflictPoison)
                    {
                        // Show the message whose table entry is in r0, then leave
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // The word at r0 becomes the third argument, with the caller in r0 and the
                        // target in r1. After the message the routine exits without updating
                        // status icons.
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702743u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702742u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // r6 = 1 marks that no fresh status was applied. Only the branch that writes
                    // the status clears it, and that later decides whether the neighbour scan
                    // runs.
                    ctx.R6 = 1u;
                    ctx.R1 = ctx.R8;
                    ctx.R1 = ctx.R1 + 172u;
                    // The byte at offset 172 of the record is compared with 3, the same value this
                    // routine stores; equality takes the message-only path.
                    ctx.R0 = Memory.Read8(ctx.R1, 3492007971u);
                    ctx.Z = ctx.R0 - 3u == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // Already-applied path: the word at this constant address is shown as the
                        // message, and r6 stays 1, so no neighbour scan follows.
                        ctx.R0 = 135247352u;
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702845u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702844u))
                            return;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        ctx.R0 = 3u;
                        // r1 still addresses offset 172, so this store sets the status byte to 3.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // CalculateStatusTurns receives the target, this constant address and 1.
                        // Its result plus one is stored as a byte at offset 173, e.g. 4 stores 5,
                        // while 255 wraps to 0.
                        ctx.R1 = 135220792u;
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                        ctx.R2 = MoveWithFlags(ctx, 1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702775u;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702774u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
                        ctx.R0 = ctx.R0 + 1u;
                        ctx.R1 = ctx.R8;
                        ctx.R1 = ctx.R1 + 173u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 174u;
                        // Offsets 174 and 175 both receive r4, which is zero on this path.
                        Memory.Write8(ctx.R0, (byte)ctx.R4);
                        ctx.R0 = ctx.R0 + 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R4);
                        // r6 = 0 records that the status was newly applied, allowing the neighbour
                        // scan later.
                        ctx.R6 = 0u;
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702801u;
                        Funcs.sub_8041C7C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702800u))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // After the status bytes are written, the message named by the word at
                        // this address is shown for the caller and target.
                        ctx.R0 = 135247284u;
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702813u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702812u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // sub_806CE94 is called with the target and the constant 8 before both
                        // paths rejoin.
                        ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                        ctx.R1 = MoveWithFlags(ctx, 8u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134702821u;
                        Funcs.sub_806CE94(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702820u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    // Runs on both the fresh and the already-applied path. The neighbour scan
                    // follows only when this returns a nonzero low byte and r6 is zero.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                    ctx.R1 = MoveWithFlags(ctx, 25u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134702853u;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702852u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R6 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // r9 becomes 0 and acts as a once-only flag for the scan message, and
                            // r6 restarts as the direction index from 0.
                            ctx.R1 = 0u;
                            ctx.R9 = ctx.R1;
                            ctx.R6 = 0u;
                            // Visit the eight neighbouring tiles
                            while (true)
                            {
                                // Events are checked once per direction, since the loop can run
                                // eight times with nested calls.
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                ctx.R3 = 4u;
                                // The target's signed halfword at offset 4 plus the entry's first
                                // halfword gives the first tile coordinate. Offset 6 plus the
                                // entry's second halfword gives the second. Entries are 4 bytes
                                // wide, so index 3 reads at table base + 12, and a coordinate of
                                // 10 with offset -1 gives 9.
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 11665586u);
                                ctx.R1 = 135218248u;
                                ctx.R2 = ctx.R6 << 2;
                                ctx.R2 = ctx.R2 + ctx.R1;
                                ctx.R3 = 0u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R3 = 6u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1590845138u);
                                ctx.R3 = 2u;
                                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4157798354u);
                                ctx.R1 = AddWithFlags(ctx, ctx.R1, ctx.R2);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134702899u;
                                Funcs.GetTile(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702898u))
                                    return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // The word at offset 16 of the tile returned in r0 is kept in r4
                                // and tested as an entity; an invalid one skips to the next
                                // direction.
                                ctx.R4 = Loads.Word(ctx.R0 + 16u, 4157536206u);
                                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134702907u;
                                Funcs.EntityIsValid(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702906u))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0u;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134702919u;
                                    Funcs.GetEntityType(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702918u))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Only neighbours whose entity type value is 1 are considered
                                    // further.
                                    ctx.Z = ctx.R0 - 1u == 0u;
                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        // Inline compare of r9 with zero; only the Z result
                                        // decides whether the scan message is still due.
                                        ctx.R0 = ctx.R9;
                                        {
                                            uint left = ctx.R0;
                                            uint right = 0u;
                                            uint difference = left - right;
                                            ctx.Z = difference == 0u;
                                            ctx.C = left >= right;
                                            ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                                        }
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            // The first qualifying neighbour sets r9 to 1 and
                                            // shows one message, so later neighbours in this scan
                                            // skip it.
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                                            ctx.R1 = 1u;
                                            ctx.R9 = ctx.R1;
                                            ctx.R0 = 33742744u;
                                            ctx.R1 = ctx.R8;
                                            ctx.R2 = MoveWithFlags(ctx, 0u);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134702943u;
                                            Funcs.SetMessageArgument_2(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702942u))
                                                return;
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                            ctx.R0 = 135262236u;
                                            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                                            ctx.R0 = ctx.R7;
                                            ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134702955u;
                                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702954u))
                                                return;
                                        }
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R5;
                                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134702963u;
                                        // GetTreatmentBetweenMonstersIgnoreStatus is given the
                                        // target and the neighbour; only a low-byte result of 1
                                        // leads to the recursive call.
                                        Funcs.GetTreatmentBetweenMonstersIgnoreStatus(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702962u))
                                            return;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.R0 = ctx.R0 >> 24;
                                        ctx.Z = ctx.R0 - 1u == 0u;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R7;
                                            ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                                            ctx.R2 = ctx.R10;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 134702981u;
                                            // Recursion uses the neighbour as target with the same
                                            // caller and flag byte. Every target reaching its own
                                            // scan has status byte 3 by then, so meeting it again
                                            // takes the already-applied path and scans no further.
                                            Funcs.BadlyPoisonedStatusTarget(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702980u))
                                                return;
                                        }
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // The loop ends on a signed greater-than test against 7. After
                                // index 7 the value 8 gives difference 1, with Z clear and N equal
                                // to V, so exactly eight directions are visited.
                                ctx.R6 = ctx.R6 + 1u;
                                {
                                    uint count = ctx.R6;
                                    uint limit = 7u;
                                    uint difference = count - limit;
                                    ctx.N = (int)difference < 0;
                                    ctx.Z = difference == 0u;
                                    ctx.V = (int)((count ^ limit) & (count ^ difference)) < 0;
                                }
                                if (!ctx.Z && ctx.N == ctx.V)
                                    break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134702993u;
                    // Called with the target on every path that reached the status check, whether
                    // the status was new or already present.
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702992u))
                        return;
                } while (false);

                // Reached by every break above, so all exits except unwinding share this restore.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                // pop {r3, r4, r5}
                var popStoredR133 = ctx.R13;
                var popStoreAddr3 = popStoredR133;
                // The saved r8–r10 come back through r3–r5 because Thumb pop cannot load high
                // registers directly. They were pushed last, so they are popped first.
                ctx.R3 = Memory.Read32(popStoreAddr3, 1184974497u);
                ctx.R4 = Memory.Read32(popStoreAddr3 + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(popStoreAddr3 + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popStoreAddr3, 3);
                ctx.R13 = popStoredR133 + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // pop {r4, r5, r6, r7}
                var popStoredR134 = ctx.R13;
                var popStoreAddr4 = popStoredR134;
                // r4–r7 are restored from the first push, in the same low-to-high address order
                // they were stored.
                ctx.R4 = Memory.Read32(popStoreAddr4, 1191200512u);
                ctx.R5 = Memory.Read32(popStoreAddr4 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(popStoreAddr4 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(popStoreAddr4 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popStoreAddr4, 4);
                ctx.R13 = popStoredR134 + 16u;
                // pop {r0}
                var popStoredR135 = ctx.R13;
                var popStoreAddr5 = popStoredR135;
                // The saved lr value is popped into r0 and becomes the branch target, leaving the
                // restored r4–r7 untouched.
                ctx.R0 = Memory.Read32(popStoreAddr5, 0u);
                ctx.R13 = popStoredR135 + 4u;
                // bx r0
                uint target = ctx.R0;
                // The jump cost depends on the target and on bit 0, which selects Thumb or ARM
                // state.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A popped target equal to the entry return address needs nothing more, since
                // returning from this method resumes the caller.
                if ((target & ~1u) != returnAddress)
                {
                    // A target inside the 462-byte window starting at 134702562, which holds every
                    // resume address used above, is reported as a jump error. Any other address
                    // goes to the indirect dispatcher.
                    if ((target & ~1u) - 134702562u < 462u)
                        throw Recomp.JumpError("BadlyPoisonedStatusTarget", 134703004u, target);
                    Recomp.IndirectJump(ctx, target);
                }

                // Models a flag-setting add where C is the unsigned carry out and V is signed
                // overflow. For example, 0x7FFFFFFF + 1 sets N and V and clears C. With addend 0
                // it only copies the value and sets N and Z.
                static uint AddWithFlags(RecompContext context, uint source, uint addend)
                {
                    uint sum = source + addend;
                    context.N = (int)sum < 0;
                    context.Z = sum == 0u;
                    context.C = sum < source;
                    context.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                    return sum;
                }

                // Models a compare by subtraction where C set means no borrow and V is signed
                // overflow. Comparing 0 with 0 sets Z and C and clears N and V.
                static void CompareWithFlags(RecompContext context, uint left, uint right)
                {
                    uint difference = left - right;
                    context.N = (int)difference < 0;
                    context.Z = difference == 0u;
                    context.C = left >= right;
                    context.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }

                // Sets N and Z from the value and leaves C and V as they were, like a Thumb move
                // of an immediate.
                static uint MoveWithFlags(RecompContext context, uint value)
                {
                    context.N = (int)value < 0;
                    context.Z = value == 0u;
                    return value;
                }
            }
        }
    }
}
