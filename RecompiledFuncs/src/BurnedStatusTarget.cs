/*
 * Runs an ARM-style guest routine on a register context: it checks the entity passed in R1 through
 * a chain of tests (EntityIsValid, SafeguardIsActive, an ability test, a type test and a tile
 * test), then either shows a refusal message or writes a block of status bytes into the record
 * that the target points to at offset 112. Saved registers live in guest memory: R4–R7 and R14 are
 * pushed, then copies of R8–R10, and the shared Exit label pops them in reverse before jumping to
 * the popped return address. Each call to another routine sets R14 first, and on return the
 * routine stops early if an unwind is in progress that cannot resume here. Scheduler.Cycles is
 * charged throughout, with pending events handled at entry and on each pass of a neighbor loop
 * that can call this routine again for adjacent entities.
 */
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;
using CPUTiming = LibRecomp.CPUTiming;
using Loads = LibRecomp.Loads;
using Recomp = LibRecomp.Recomp;
using RecompContext = LibRecomp.RecompContext;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments arrive in R0–R3. R0 is kept in R7 and passed to every message and recursive
        /// call. R1 is the target entity, kept in R5. The low bytes of R2 and R3 are kept in R9 and
        /// R10: a nonzero R10 lets the refusal paths show a message, and a nonzero R9 adds a call
        /// to sub_8041C34. Results go to guest memory; on exit R0 holds the popped return address.
        /// </summary>
        public static void BurnedStatusTarget(RecompContext ctx)
        {
            // Bit 0 of the link register is cleared so that the target popped at Exit can be
            // compared with it regardless of that bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The entry cycles are charged first; if that reaches NextEvent, events are handled
            // before any guest state changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(12, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint stack = ctx.R13;
            // The first push stores R4–R7 and then R14 at ascending addresses from R13−20, and
            // Exit reads them back in this layout.
            uint saveBase = stack - 20u;
            Memory.Write32(saveBase, ctx.R4);
            Memory.Write32(saveBase + 4u, ctx.R5);
            Memory.Write32(saveBase + 8u, ctx.R6);
            Memory.Write32(saveBase + 12u, ctx.R7);
            Memory.Write32(saveBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 5);
            ctx.R13 = stack - 20u;
            // R8–R10 are copied through R5–R7 and pushed as a second 12-byte block, so the high
            // registers can serve as locals and still be restored from the stack at Exit.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stack = ctx.R13;
            saveBase = stack - 12u;
            Memory.Write32(saveBase, ctx.R5);
            Memory.Write32(saveBase + 4u, ctx.R6);
            Memory.Write32(saveBase + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saveBase, 3);
            ctx.R13 = stack - 12u;
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Shifting left and then right by 24 on a uint keeps only the low byte, zero-extended.
            // For example, 0x00000301 becomes 0x01, so any higher bits in the argument are
            // ignored.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            ctx.R9 = ctx.R2;
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = ctx.R3 >> 24;
            ctx.R10 = ctx.R3;
            // Adding 0 copies R5 into R0 and sets N and Z from it, with C and V cleared.
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set, and the TryResumeAt check after the call
            // uses the same address with bit 0 clear. If an unwind is under way and cannot resume
            // there, this routine returns at once, leaving its pushes on the guest stack and
            // handing the unwind to its own caller.
            ctx.R14 = 134701617u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701616u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value matters. Shifting left by 24 makes R0 zero
            // exactly when that byte is zero, so a zero byte from EntityIsValid exits with nothing
            // done.
            ctx.R0 = ctx.R0 << 24;
            CompareWithFlags(ctx, ctx.R0, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Exit;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
            ctx.R2 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701635u;
            // SafeguardIsActive receives R7, the target and the R10 byte; a nonzero low byte in
            // its result ends the routine without a message.
            Funcs.SafeguardIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701634u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            CompareWithFlags(ctx, ctx.R0, 0u);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Exit;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            // The word at target+112 becomes R8, the record whose bytes at offsets 172–175 are
            // read and written later. It is also passed to SetMessageArgument_2 together with the
            // fixed first argument and 0.
            ctx.R0 = Loads.Word(ctx.R5 + 112u, 1208567817u);
            ctx.R8 = ctx.R0;
            ctx.R0 = 33742744u;
            ctx.R1 = ctx.R8;
            ctx.R2 = MoveWithFlags(ctx, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701657u;
            Funcs.SetMessageArgument_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701656u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
            // AbilityIsActive with 66: when its result is set, the routine exits silently if R10
            // is zero; otherwise it loads one message-table address into R0 and joins ShowMessage.
            ctx.R1 = MoveWithFlags(ctx, 66u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701665u;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701664u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // Only Z is written here, unlike CompareWithFlags, which is enough because the branch
            // reads no other flag.
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R10;
                CompareWithFlags(ctx, ctx.R1, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135253596u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMessage;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
            ctx.R1 = MoveWithFlags(ctx, 2u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701701u;
            // This follows the same pattern with MonsterIsType and 2, but uses a different message
            // address.
            Funcs.MonsterIsType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701700u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R10;
                CompareWithFlags(ctx, ctx.R2, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135253636u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMessage;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701731u;
            Funcs.GetTileAtEntitySafe(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701730u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The halfword at the tile returned by GetTileAtEntitySafe is masked to its low two
            // bits, and any value other than 2 goes straight to ApplyBurn. For example, 0x0006 & 3
            // = 2 takes the extra check below, while 0x0005 & 3 = 1 does not.
            ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
            ctx.R0 = 3u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 - 2u == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ApplyBurn;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 3, 3, 3);
            // When the low bits are 2, a word loaded from a fixed address, plus 14862, points at a
            // signed halfword index. The byte at a fixed table base plus that index is read, and a
            // value of exactly 1 still allows ApplyBurn. A negative index reads below the table
            // base.
            ctx.R1 = 135310528u;
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 415242432u);
            ctx.R3 = 14862u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R2 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 2013296640u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3490893842u);
            ctx.Z = ctx.R0 - 1u == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ApplyBurn;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Otherwise the tile blocks the status, and R10 decides between a silent exit and a
            // message.
            ctx.R3 = ctx.R10;
            CompareWithFlags(ctx, ctx.R3, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Exit;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135261116u;
        // ShowMessage expects R0 to hold the address of a word that becomes the message argument
        // in R2, and each path that jumps here sets R0 first.
        ShowMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R7;
            ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701783u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701782u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Exit;
        ApplyBurn:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R6 = 1u;
            ctx.R1 = ctx.R8;
            ctx.R1 = ctx.R1 + 172u;
            ctx.R0 = Memory.Read8(ctx.R1, 3491876897u);
            ctx.Z = ctx.R0 - 1u == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135247204u;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R7;
                ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134701893u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701892u))
                    return;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                ctx.R4 = 0u;
                // For a new status, byte 172 is set to 1 and byte 173 to CalculateStatusTurns'
                // result plus 1, keeping only the low 8 bits, so a result of 255 stores 0. Bytes
                // 174 and 175 are set to 0 through R4.
                Memory.Write8(ctx.R1, (byte)ctx.R6);
                ctx.R1 = 135220784u;
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                ctx.R2 = MoveWithFlags(ctx, 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134701827u;
                Funcs.CalculateStatusTurns(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701826u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 3, 3, 0, 0);
                ctx.R0 = ctx.R0 + 1u;
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 173u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 174u;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R0 = ctx.R0 + 1u;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R6 = 0u;
                // A nonzero R9, taken from the low byte of the caller's R2, adds a call to
                // sub_8041C34 for the target; the recursive calls below always pass 1.
                ctx.R0 = ctx.R9;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134701859u;
                    Funcs.sub_8041C34(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701858u))
                        return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135247176u;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R7;
                ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134701871u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701870u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Both ApplyBurn branches meet here. UpdateStatusIconFlags runs for the target, then
            // AbilityIsActive with 25 decides whether to go through the neighbors.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701899u;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701898u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddWithFlags(ctx, ctx.R5, 0u);
            ctx.R1 = MoveWithFlags(ctx, 25u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134701907u;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701906u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            CompareWithFlags(ctx, ctx.R0, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareWithFlags(ctx, ctx.R6, 0u);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R9 is reused as a once-only flag, so the spread message is shown at most
                    // once per loop however many neighbors qualify. Its caller value is no longer
                    // needed and is restored at Exit.
                    ctx.R1 = 0u;
                    ctx.R9 = ctx.R1;
                    ctx.R6 = 0u;
                    // R6 counts from 0 to 7. Each pass reads two signed halfwords at the table
                    // base + R6*4 as x and y offsets, adds them to the target's halfwords at
                    // offsets 4 and 6, and passes the sums to GetTile. For example, R6 = 3 reads
                    // table offsets 12 and 14.
                    while (true)
                    {
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
                        // Events are checked on each pass because the loop may run eight times
                        // with nested calls.
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = 4u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 11665586u);
                        ctx.R1 = 135218248u;
                        ctx.R2 = ctx.R6 << 2;
                        ctx.R2 = ctx.R2 + ctx.R1;
                        ctx.R3 = 0u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R3 = 6u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1590845138u);
                        ctx.R3 = 2u;
                        ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4157863891u);
                        ctx.R1 = AddWithFlags(ctx, ctx.R1, ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701953u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701952u))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // The word at tile+16 is the candidate neighbor, kept in R4. It is used
                        // only if EntityIsValid returns a nonzero low byte and GetEntityType then
                        // returns exactly 1.
                        ctx.R4 = Loads.Word(ctx.R0 + 16u, 4157536206u);
                        ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701961u;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701960u))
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
                            ctx.R14 = 134701973u;
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701972u))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 1u == 0u;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R9;
                                CompareWithFlags(ctx, ctx.R0, 0u);
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                                    ctx.R1 = 1u;
                                    ctx.R9 = ctx.R1;
                                    ctx.R0 = 33742744u;
                                    ctx.R1 = ctx.R8;
                                    ctx.R2 = MoveWithFlags(ctx, 0u);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134701997u;
                                    Funcs.SetMessageArgument_2(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134701996u))
                                        return;
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                    ctx.R0 = 135262236u;
                                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                                    ctx.R0 = ctx.R7;
                                    ctx.R1 = AddWithFlags(ctx, ctx.R5, 0u);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134702009u;
                                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702008u))
                                        return;
                                }
                                // GetTreatmentBetweenMonstersIgnoreStatus is given the target and
                                // the neighbor; only a low byte of exactly 1 in its result leads
                                // to the recursive call.
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134702017u;
                                Funcs.GetTreatmentBetweenMonstersIgnoreStatus(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702016u))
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
                                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    // The recursive call keeps the same R0, makes the neighbor the
                                    // target, passes 1 as the R2 byte and keeps the same R10 byte.
                                    // Each nested call pushes its own 32 bytes and can loop over
                                    // its own neighbors. A neighbor whose record byte 172 already
                                    // holds 1 gets R6 = 1 and does not loop again.
                                    ctx.R0 = ctx.R7;
                                    ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                                    ctx.R2 = MoveWithFlags(ctx, 1u);
                                    ctx.R3 = ctx.R10;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134702037u;
                                    BurnedStatusTarget(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134702036u))
                                        return;
                                }
                            }
                        }
                        // R6 is incremented and compared with 7. The test !Z && N == V is signed
                        // greater-than, so the loop ends once R6 reaches 8, after index 7 has been
                        // handled.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 = ctx.R6 + 1u;
                        CompareWithFlags(ctx, ctx.R6, 7u);
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
        // Exit pops in reverse order: three words into R3–R5, which are copied back to R8–R10,
        // then R4–R7, then the saved R14 into R0. That is 32 bytes in total, which returns R13 to
        // its entry value.
        Exit:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint restoreBase = ctx.R13;
            ctx.R3 = Memory.Read32(restoreBase, 1184974497u);
            ctx.R4 = Memory.Read32(restoreBase + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(restoreBase + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 3);
            ctx.R13 = restoreBase + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            restoreBase = ctx.R13;
            ctx.R4 = Memory.Read32(restoreBase, 1191200512u);
            ctx.R5 = Memory.Read32(restoreBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(restoreBase + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(restoreBase + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 16u;
            restoreBase = ctx.R13;
            ctx.R0 = Memory.Read32(restoreBase, 3043276132u);
            ctx.R13 = restoreBase + 4u;
            uint target = ctx.R0;
            // If the popped address matches the entry link register, ignoring bit 0, the method
            // simply returns to its C# caller. Otherwise a target inside a fixed 486-byte window
            // raises JumpError, and any other target goes to IndirectJump. The unsigned
            // subtraction makes addresses below the window wrap to large values, so one comparison
            // tests both bounds.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                if ((target & 0xFFFFFFFEu) - 134701586u < 486u)
                {
                    throw Recomp.JumpError("BurnedStatusTarget", 134702054u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }

            // Adds and sets N, Z, C and V as a flag-setting add would. C is the unsigned carry:
            // 0xFFFFFFFF + 1 gives 0, which is less than left. V is set when both operands differ
            // in sign from the result, as in 0x7FFFFFFF + 1 = 0x80000000.
            static uint AddWithFlags(RecompContext context, uint left, uint right)
            {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = result < left;
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // Sets the flags for left − right without storing the difference. C means no borrow
            // (left >= right, unsigned). V is set when the operands' signs differ and the result's
            // sign differs from left's; for example, 0x80000000 − 1 = 0x7FFFFFFF sets V.
            static void CompareWithFlags(RecompContext context, uint left, uint right)
            {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Updates only N and Z; C and V keep their previous values.
            static uint MoveWithFlags(RecompContext context, uint value)
            {
                context.N = (int)value < 0;
                context.Z = value == 0u;
                return value;
            }
        }
    }
}
