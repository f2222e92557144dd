/*
 * Runs a guest routine against the emulated CPU state in ctx. Registers live on ctx, and stack and
 * global data go through AGBModern.Memory and LibRecomp.Loads; every step adds to
 * AGBModern.Scheduler.Cycles, and HandleEvents runs whenever the count reaches NextEvent. The
 * routine takes a byte argument in R0 and stops early if IsFloorOver reports nonzero. Otherwise it
 * gets an entity from GetLeader, copies bit 5 of that entity's tile halfword into two bytes of the
 * block addressed by the word at 0x203B418, and scans a 16-slot entity table at offset 0x1358C of
 * that block up to twice, matching rooms through GetEntityRoom. The second scan may try the nine
 * tiles around the leader entity and pass a chosen one to WarpTarget. Flags kept in a 28-byte
 * stack frame then decide which of DisplayDungeonMessage_Async, sub_807EFFC, sub_807F19C and
 * sub_807F33C run before a shared epilogue restores R4–R10 and returns through the saved link
 * register.
 */
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Guest calling contract as the body shows it: the argument is the low byte of R0, R14
            /// holds the return address with the Thumb bit set, R4–R10 are saved on entry and
            /// restored on exit, and R0 and R3 are overwritten by the epilogue's pops, so callers
            /// get no result back in R0. If a callee leaves the runtime unwinding and TryResumeAt
            /// fails, the method returns at once without running the epilogue, leaving SP lowered
            /// by the pushes and the local frame.
            /// </summary>
            public static void sub_807EC28(LibRecomp.RecompContext ctx)
            {
                // Bit 0 only marks Thumb state, so it is cleared here to give a plain address. The
                // epilogue compares the popped link value against this, and a match means an
                // ordinary return to the caller rather than a jump through IndirectJump.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
                // Charges the entry instructions before anything else. If that pushes the count to
                // or past NextEvent, pending events are handled before guest memory is touched.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                {
                    // Saves R4–R7 and R14 as one 20-byte block just below SP: R4 at the lowest
                    // address and R14 at frame+0x10. The epilogue reads R4–R7 back in the same
                    // order and takes R14 last, so the two layouts must stay in step.
                    uint sp = ctx.R13;
                    uint frame = sp - 20U;
                    AGBModern.Memory.Write32(frame, ctx.R4);
                    AGBModern.Memory.Write32(frame + 0x4, ctx.R5);
                    AGBModern.Memory.Write32(frame + 0x8, ctx.R6);
                    AGBModern.Memory.Write32(frame + 0xC, ctx.R7);
                    AGBModern.Memory.Write32(frame + 0x10, ctx.R14);
                    {
                        // The count SequentialSaving gives for this five-word burst at frame is
                        // subtracted from the scheduler. The same adjustment follows each
                        // multi-word save and restore below.
                        uint cycles = (uint)LibRecomp.CPUTiming.SequentialSaving(frame, 5);
                        AGBModern.Scheduler.Cycles -= cycles;
                    }
                    // SP is lowered only after all five stores, so every store uses the old SP as
                    // its base.
                    ctx.R13 = sp - 20U;
                }
                // R8–R10 are saved by copying them into R7–R5 and pushing those low registers. The
                // copies overwrite R5–R7, which were already stored in the frame above.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint sp = ctx.R13;
                    // Layout of the second saved block: R8 (through R5) at the lowest address, R9
                    // at +4, R10 at +8. The epilogue pops it into R3, R4 and R5 in that order and
                    // copies them back to R8, R9 and R10.
                    uint frame = sp - 12U;
                    AGBModern.Memory.Write32(frame, ctx.R5);
                    AGBModern.Memory.Write32(frame + 0x4, ctx.R6);
                    AGBModern.Memory.Write32(frame + 0x8, ctx.R7);
                    {
                        uint cycles = (uint)LibRecomp.CPUTiming.SequentialSaving(frame, 3);
                        AGBModern.Scheduler.Cycles -= cycles;
                    }
                    ctx.R13 = sp - 12U;
                }
                // Opens a 28-byte local frame. The words used below are +0 (a message block whose
                // address is passed to DisplayDungeonMessage_Async), +4 (a packed x/y position),
                // +8 (a saved byte), +12 and +16 (match flags), +20 (a flag for the second scan)
                // and +24 (a spill slot for R3).
                ctx.R13 = ctx.R13 - 28U;
                // Shifting left and then right by 24 keeps only the low byte of the argument; for
                // example 0x123456AB becomes 0xAB. The flags set here are not read before they are
                // overwritten.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint value = ctx.R0 >> 24;
                    ctx.N = (int)(value) < 0;
                    ctx.Z = value == 0U;
                    ctx.C = (ctx.R0 & 0x800000U) != 0U;
                    ctx.R0 = value;
                }
                // R8 holds the argument byte until the second scan puts a position address into
                // it. Before that, R8 is tested only where a zero argument can end the routine.
                ctx.R8 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Every call sets R14 to the return point with bit 0 set. The TryResumeAt check
                // that follows uses the same address with bit 0 clear, here 0x807EC3F and
                // 0x807EC3E.
                ctx.R14 = 0x807EC3FU;
                Funcs.IsFloorOver(ctx);
                // After a callee, the runtime may be unwinding. If it cannot resume at this return
                // point, the method returns at once, skipping the epilogue and any cycle charges
                // still to come.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EC3EU)) return;

                // This do/while(false) runs at most once. Each break inside it is an early exit
                // that jumps straight to the shared epilogue after the block.
                do {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of IsFloorOver's result counts, because the shift discards
                    // the upper 24 bits. A result of 0x100, for example, tests as zero.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint left = ctx.R0;
                        uint right = 0U;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0U;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // A zero byte continues the routine. Any nonzero byte charges the taken-branch
                    // cost and leaves through the epilogue with nothing else done.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EC4BU;
                    // GetLeader is called with no argument set up here. Its result, copied into R7
                    // below, is used as an entity base for the rest of the routine: offset 112
                    // holds a pointer, and +4 and +6 hold 16-bit coordinates.
                    Funcs.GetLeader(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EC4AU)) return;
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 1, 3, 2, 3);
                    ctx.R7 = ctx.R0;
                    // R9 takes the word at entity+112. Its only use is the byte read at offset 228
                    // a little further on, before the second scan reuses R9.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R7 + 112U, 1276660760U);
                    ctx.R9 = ctx.R0;
                    // R4 holds the fixed address 0x203B418, and the word stored there is the base
                    // of the block updated below. The base is reloaded from this address before
                    // each access instead of being kept in a register.
                    ctx.R4 = 0x203B418U;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 15532269U);
                    // 0xD3 shifted left by 3 is 0x698, the offset of the first of the two bytes
                    // updated below; R5 keeps it for later reuse.
                    ctx.R5 = 0xD3U;
                    ctx.R5 = ctx.R5 << 3;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    // The byte at base+0x698 is read and saved to the stack word at +8 before it
                    // is overwritten. Later tests of that stack word therefore see the value from
                    // before this routine's write.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 473439288U);
                    AGBModern.Memory.Write32(ctx.R13 + 8U, ctx.R0);
                    {
                        // Adding zero copies R7 into R0 as the sole argument to
                        // GetTileAtEntitySafe. The flags it sets are not used.
                        uint left = ctx.R7;
                        uint right = 0U;
                        uint result = left + right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0U;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EC65U;
                    Funcs.GetTileAtEntitySafe(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EC64U)) return;
                    AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(9, 4, 5, 4, 3);
                    // The tile pointer returned in R0 is read as a halfword, and the shift and
                    // mask keep bit 5 only. For example 0x0020 gives 1 and 0x00DF gives 0, so R10
                    // always ends up 0 or 1.
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 1182942850U);
                    ctx.R0 = ctx.R0 >> 5;
                    ctx.R10 = ctx.R0;
                    ctx.R0 = 0x1U;
                    ctx.R1 = ctx.R10;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R10 = ctx.R1;
                    // The same bit is stored at base+0x698 and then at base+0x699 (0x699 is loaded
                    // into R3). Only the low byte of each register is written.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1879142401U);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 415242432U);
                    ctx.R3 = 0x699U;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R2 = ctx.R10;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                    // R2 keeps this fresh copy of the base for the reads at +0x66E and +0x694 and
                    // for one write at +0x698. R6 starts at 0x66E and is later stepped on to
                    // 0x694.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 428874128U);
                    ctx.R6 = 0x66EU;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 3489714176U);
                    {
                        uint left = ctx.R1;
                        uint right = 0U;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0U;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // A nonzero byte at base+0x66E ends the routine here. The two bytes have
                    // already been updated, so that change stays. Past this point R1 is known to
                    // be zero.
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // 0x66E plus 38 is 0x694. The word there is tested against zero now and
                    // compared against the word at +0x68C near the end.
                    ctx.R6 = ctx.R6 + 38U;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3506491648U);
                    {
                        uint left = ctx.R0;
                        uint right = 0U;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0U;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    // A zero word at base+0x694 ends the routine here.
                    if (ctx.Z == false) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Reads the byte at offset 228 (0xE4) of the block R9 points to. Only the
                    // value 1 is singled out.
                    ctx.R0 = ctx.R9;
                    ctx.R0 = ctx.R0 + 228U;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3507278092U);
                    ctx.Z = ctx.R0 - 1U == 0U;
                    if (ctx.Z == false) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // When that byte is 1, R1 (known zero from the base+0x66E test) is written
                        // to base+0x698 and base+0x699. This undoes the bit copied in just before,
                        // and the routine then exits.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                        ctx.R0 = ctx.R2 + ctx.R5;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        // The base is reloaded from 0x203B418, and R3 still holds 0x699 from the
                        // earlier store, so this addresses the second byte.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1879142401U);
                        {
                            uint left = ctx.R0;
                            uint right = ctx.R3;
                            uint result = left + right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // The stack word at +12 becomes the same-room flag for the first scan. It
                    // starts at 0, and the scan can only set it to 1.
                    ctx.R0 = 0U;
                    AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R0);
                    // R6 is the slot index for the first table scan.
                    ctx.R6 = 0U;
                    // Scans slots 0 through 15. Each pass charges cycles and handles due events
                    // first, so long scans still let scheduled events run.
                    while (true) {
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // Each slot is a word at base+0x1358C+index*4. For example index 3 reads
                        // base+0x13598. The base is reloaded on every pass.
                        ctx.R0 = 0x203B418U;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1243564575U);
                        ctx.R1 = ctx.R6 << 2;
                        ctx.R2 = 0x1358CU;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // R5 holds the slot's entry and is passed to EntityIsValid through the
                        // add-zero copy below.
                        ctx.R5 = LibRecomp.Loads.Word(ctx.R0, 4157011910U);
                        {
                            uint left = ctx.R5;
                            uint right = 0U;
                            uint result = left + right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807ECDBU;
                        Funcs.EntityIsValid(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807ECDAU)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of EntityIsValid's result is tested. If it is zero,
                        // the slot is skipped and the index advances.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0U;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // Follows the pointer at entry+112 and reads the byte at offset 8 of
                            // what it points to. The slot counts only if that byte equals 1, the
                            // same test the second scan applies.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 112U, 671164417U);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 8U, 3507671314U);
                            ctx.Z = ctx.R0 - 1U == 0U;
                            if (ctx.Z == false) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint left = ctx.R5;
                                    uint right = 0U;
                                    uint result = left + right;
                                    ctx.N = (int)(result) < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = result < left;
                                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807ECEFU;
                                // sub_8070BC0 is given the slot entry in R0. A zero low byte in
                                // its result skips the slot.
                                Funcs.sub_8070BC0(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807ECEEU)) return;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0U;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        uint left = ctx.R7;
                                        uint right = 0U;
                                        uint result = left + right;
                                        ctx.N = (int)(result) < 0;
                                        ctx.Z = result == 0U;
                                        ctx.C = result < left;
                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                        ctx.R0 = result;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807ECFBU;
                                    // The room of the leader entity (R7) is fetched first and kept
                                    // in R4 while the second call fetches the room of the slot
                                    // entity (R5).
                                    Funcs.GetEntityRoom(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807ECFAU)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R4 = ctx.R0;
                                    {
                                        uint left = ctx.R5;
                                        uint right = 0U;
                                        uint result = left + right;
                                        ctx.N = (int)(result) < 0;
                                        ctx.Z = result == 0U;
                                        ctx.C = result < left;
                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                        ctx.R0 = result;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807ED03U;
                                    Funcs.GetEntityRoom(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807ED02U)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Both rooms are shifted left by 24, so only their low bytes
                                    // are compared. For example 0x105 and 0x005 count as the same
                                    // room.
                                    ctx.R4 = ctx.R4 << 24;
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R4 - ctx.R0 == 0U;
                                    if (ctx.Z == false) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        // A same-room match sets the flag at +12 to 1. Nothing in
                                        // the scan clears it, so later matches leave it at 1.
                                        ctx.R0 = 0x1U;
                                        AGBModern.Memory.Write32(ctx.R13 + 12U, ctx.R0);
                                    }
                                }
                            }
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The loop ends when the incremented index is greater than 15 as a signed
                        // value (Z clear and N equal to V). That gives exactly 16 passes, from
                        // index 0 to 15.
                        ctx.R6 = ctx.R6 + 1U;
                        {
                            uint left = ctx.R6;
                            uint right = 15U;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        if (ctx.Z == false && ctx.N == ctx.V) {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 3, 3, 2, 2);
                    // Rewrites the message block word at +0 so that the low halfword is 0xBE<<1 =
                    // 0x17C, bits 16–23 are cleared and the top byte is kept. For example
                    // 0xAABBCCDD becomes 0xAA00017C.
                    ctx.R1 = 0xFFFF0000U;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 566108606U);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0xBEU;
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0xFF00FFFFU;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    // Branches on the byte saved from base+0x698 before this routine overwrote it.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 8U, 3507998999U);
                    ctx.Z = ctx.R1 == 0U;
                    if (ctx.Z == false) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // When the saved byte was nonzero and the new bit in R10 is 1, the routine
                        // exits here.
                        ctx.R0 = ctx.R10;
                        {
                            uint left = ctx.R0;
                            uint right = 1U;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        if (ctx.Z == false) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    } else {
                        // When the saved byte was zero and the new bit is 1, the code below always
                        // exits. It shows a message first only if the first scan found a same-room
                        // entity.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R10;
                        ctx.Z = ctx.R2 - 1U == 0U;
                        if (ctx.Z == false) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // R6 is reused to hold the same-room flag. A zero flag exits without a
                            // message.
                            ctx.R6 = LibRecomp.Loads.Word(ctx.R13 + 12U, 3506491648U);
                            {
                                uint left = ctx.R6;
                                uint right = 0U;
                                uint result = left - right;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0U;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }
                            if (ctx.Z == false) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            // Message arguments: R1 is the word loaded from 0x80FE674, R0 is the
                            // stack address of the block built above, and R2 is 1. Only the low
                            // halfword of the block word is set by this routine.
                            ctx.R0 = 0x80FE674U;
                            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585U);
                            ctx.R0 = ctx.R13;
                            {
                                uint value = 1U;
                                ctx.N = (int)(value) < 0;
                                ctx.Z = value == 0U;
                                ctx.R2 = value;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807ED47U;
                            Funcs.DisplayDungeonMessage_Async(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807ED46U)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // After the message, the routine ends whatever
                            // DisplayDungeonMessage_Async returns.
                            break;
                        }
                    }

                    // Every branch above exits when R10 equals 1, so R10 is not 1 here. With the
                    // masked bit it can only be 0, so when the saved byte is 1 the argument test
                    // below is skipped.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 8U, 3506622722U);
                    ctx.Z = ctx.R1 - 1U == 0U;
                    // Set only when the saved byte equals 1 and R10 is zero. In every other case
                    // the argument byte must be nonzero to go on.
                    bool skipArgumentCheck = false;
                    if (ctx.Z == false) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R2 = ctx.R10;
                        {
                            uint left = ctx.R2;
                            uint right = 0U;
                            uint result = left - right;
                            ctx.Z = result == 0U;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipArgumentCheck = true;
                        }
                    }
                    if (!skipArgumentCheck) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R8 still holds the argument byte here. A zero argument ends the routine
                        // unless the skip above applies.
                        ctx.R6 = ctx.R8;
                        {
                            uint left = ctx.R6;
                            uint right = 0U;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        if (ctx.Z == false) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                    // Clears the flags at +16 (same-room found in the second scan) and +20 (second
                    // scan ran) before calling sub_807EF48 with R0 and R1 both zero.
                    ctx.R0 = 0U;
                    AGBModern.Memory.Write32(ctx.R13 + 16U, ctx.R0);
                    {
                        uint value = 0U;
                        ctx.N = (int)(value) < 0;
                        ctx.Z = value == 0U;
                        ctx.R1 = value;
                    }
                    AGBModern.Memory.Write32(ctx.R13 + 20U, ctx.R1);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807ED85U;
                    Funcs.sub_807EF48(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807ED84U)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A nonzero low byte from sub_807EF48 marks the second scan as run in the word
                    // at +20 and starts it from index 0. A zero result skips the scan and leaves
                    // that word at 0.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z == false) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        ctx.R2 = 1U;
                        AGBModern.Memory.Write32(ctx.R13 + 20U, ctx.R2);
                        ctx.R6 = 0U;
                        // Second pass over the same 16 slots with the same validity,
                        // byte-equals-1, sub_8070BC0 and room tests as the first. Here the first
                        // slot that passes them is processed and then ends the scan.
                        while (true) {
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            // Slot address as in the first scan: base from 0x203B418 plus 0x1358C
                            // plus index*4.
                            ctx.R0 = 0x203B418U;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1245596222U);
                            ctx.R1 = ctx.R6 << 2;
                            ctx.R2 = 0x1358CU;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R5 = LibRecomp.Loads.Word(ctx.R0, 4157011910U);
                            {
                                uint left = ctx.R5;
                                uint right = 0U;
                                uint result = left + right;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0U;
                                ctx.C = result < left;
                                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x807EDA7U;
                            Funcs.EntityIsValid(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EDA6U)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0U;
                            if (ctx.Z == false) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 112U, 671164417U);
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 8U, 3489714176U);
                                ctx.Z = ctx.R0 - 1U == 0U;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    {
                                        uint left = ctx.R5;
                                        uint right = 0U;
                                        uint result = left + right;
                                        ctx.N = (int)(result) < 0;
                                        ctx.Z = result == 0U;
                                        ctx.C = result < left;
                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                        ctx.R0 = result;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807EDBFU;
                                    Funcs.sub_8070BC0(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EDBEU)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0U;
                                    if (ctx.Z == false) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        {
                                            uint left = ctx.R7;
                                            uint right = 0U;
                                            uint result = left + right;
                                            ctx.N = (int)(result) < 0;
                                            ctx.Z = result == 0U;
                                            ctx.C = result < left;
                                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                            ctx.R0 = result;
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807EDCDU;
                                        Funcs.GetEntityRoom(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EDCCU)) return;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R4 = ctx.R0;
                                        {
                                            uint left = ctx.R5;
                                            uint right = 0U;
                                            uint result = left + right;
                                            ctx.N = (int)(result) < 0;
                                            ctx.Z = result == 0U;
                                            ctx.C = result < left;
                                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                            ctx.R0 = result;
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807EDD5U;
                                        Funcs.GetEntityRoom(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EDD4U)) return;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        ctx.R4 = ctx.R4 << 24;
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.Z = ctx.R4 - ctx.R0 == 0U;
                                        if (ctx.Z == false) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            // Sets the flag at +16, then takes the signed 16-bit
                                            // values at +4 of the leader entity and of the slot
                                            // entity and subtracts them. R6 is overwritten here,
                                            // but this path always leaves the scan, so the index
                                            // is no longer needed.
                                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                                            ctx.R6 = 1U;
                                            AGBModern.Memory.Write32(ctx.R13 + 16U, ctx.R6);
                                            ctx.R0 = 4U;
                                            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R0, 1588092584U);
                                            ctx.R2 = 4U;
                                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352U);
                                            ctx.R1 = ctx.R1 - ctx.R0;
                                            {
                                                uint left = ctx.R1;
                                                uint right = 0U;
                                                uint result = left - right;
                                                ctx.N = (int)(result) < 0;
                                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                            }
                                            // N equal to V after comparing with zero means the
                                            // difference is not negative. A negative difference is
                                            // negated, so R1 becomes its absolute value; for
                                            // example 3−7 = −4 becomes 4.
                                            if (ctx.N == ctx.V) {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R1 = 0U - ctx.R1;
                                            }
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            {
                                                uint left = ctx.R1;
                                                uint right = 1U;
                                                uint result = left - right;
                                                ctx.N = (int)(result) < 0;
                                                ctx.Z = result == 0U;
                                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                            }
                                            bool searchAround;
                                            // An absolute x difference greater than 1 (for example
                                            // 2) goes straight to the tile search. A difference of
                                            // 0 or 1 moves on to the y check.
                                            if (ctx.Z == false && ctx.N == ctx.V) {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                searchAround = true;
                                            } else {
                                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                                // Same absolute-difference step for the signed
                                                // 16-bit values at +6 of each entity.
                                                ctx.R6 = 6U;
                                                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R7 + ctx.R6, 1588092584U);
                                                ctx.R2 = 6U;
                                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352U);
                                                ctx.R1 = ctx.R1 - ctx.R0;
                                                {
                                                    uint left = ctx.R1;
                                                    uint right = 0U;
                                                    uint result = left - right;
                                                    ctx.N = (int)(result) < 0;
                                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                                }
                                                if (ctx.N == ctx.V) {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                } else {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    ctx.R1 = 0U - ctx.R1;
                                                }
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                                // R9 and R8 take the addresses of each entity's +4
                                                // field. They are passed to
                                                // GetDirectionTowardsPosition after the search
                                                // whether or not the search runs, and the search
                                                // path sets them the same way.
                                                ctx.R6 = ctx.R7 + 4U;
                                                ctx.R9 = ctx.R6;
                                                ctx.R0 = ctx.R5 + 4U;
                                                ctx.R8 = ctx.R0;
                                                {
                                                    uint left = ctx.R1;
                                                    uint right = 1U;
                                                    uint result = left - right;
                                                    ctx.N = (int)(result) < 0;
                                                    ctx.Z = result == 0U;
                                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                                }
                                                // An absolute y difference of 0 or 1 skips the
                                                // search. Together with the x check, the search runs
                                                // only when the two entities are more than one step
                                                // apart on at least one axis; for example dx=1, dy=1
                                                // skips it, and dx=0, dy=3 runs it.
                                                if (ctx.Z || ctx.N != ctx.V) {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    searchAround = false;
                                                } else {
                                                    searchAround = true;
                                                }
                                            }
                                            if (searchAround) {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                                // R3, the x offset, starts at −1 (0xFFFFFFFF). R6
                                                // now points at the packed position word at +4 of
                                                // the stack frame, which GetTile's inputs are read
                                                // from and which sub_80703A0 and WarpTarget receive.
                                                ctx.R3 = 1U;
                                                ctx.R3 = 0U - ctx.R3;
                                                ctx.R6 = ctx.R13 + 4U;
                                                ctx.R1 = ctx.R7 + 4U;
                                                ctx.R9 = ctx.R1;
                                                ctx.R2 = ctx.R5 + 4U;
                                                ctx.R8 = ctx.R2;
                                                bool warpSpotFound = false;
                                                // The outer loop steps the x offset from −1 to 1.
                                                // The inner loop steps the y offset in R4 the same
                                                // way, so up to nine candidates are tried, including
                                                // the leader entity's own tile at offset 0,0.
                                                while (true) {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                                        LibRecomp.Recomp.HandleEvents(ctx);
                                                    }
                                                    ctx.R4 = 1U;
                                                    ctx.R4 = 0U - ctx.R4;
                                                    while (true) {
                                                        AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(7, 5, 8, 2, 4);
                                                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                                            LibRecomp.Recomp.HandleEvents(ctx);
                                                        }
                                                        // The candidate x is the leader entity's halfword at
                                                        // +4 plus R3, cut to 16 bits; x=0 with R3=−1 gives
                                                        // 0xFFFF. It is stored in the low half of the stack
                                                        // word and the upper half is kept.
                                                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7 + 4U, 67109888U);
                                                        ctx.R0 = ctx.R0 + ctx.R3;
                                                        ctx.R0 = ctx.R0 << 16;
                                                        ctx.R0 = ctx.R0 >> 16;
                                                        ctx.R1 = 0xFFFF0000U;
                                                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 4U, 1124221698U);
                                                        ctx.R2 = ctx.R2 & ctx.R1;
                                                        ctx.R2 = ctx.R2 | ctx.R0;
                                                        AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R2);
                                                        // The candidate y is the halfword at +6 plus R4,
                                                        // moved into the upper half. For example a leader
                                                        // entity at (10,20) with offsets (−1,+1) packs as
                                                        // 0x00150009.
                                                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7 + 6U, 67109888U);
                                                        {
                                                            uint left = ctx.R0;
                                                            uint right = ctx.R4;
                                                            uint result = left + right;
                                                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                                            ctx.R0 = result;
                                                        }
                                                        ctx.R0 = ctx.R0 << 16;
                                                        ctx.R1 = 0xFFFFU;
                                                        ctx.R1 = ctx.R1 & ctx.R2;
                                                        ctx.R1 = ctx.R1 | ctx.R0;
                                                        AGBModern.Memory.Write32(ctx.R13 + 4U, ctx.R1);
                                                        ctx.R2 = 0U;
                                                        // GetTile takes x as the sign-extended low halfword
                                                        // in R0 and y as the arithmetic shift of the packed
                                                        // word in R1, so 0xFFFF is passed as −1.
                                                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R2, 2466681606U);
                                                        {
                                                            uint value = (uint)((int)ctx.R1 >> 16);
                                                            ctx.N = (int)(value) < 0;
                                                            ctx.Z = value == 0U;
                                                            ctx.C = (ctx.R1 & 0x8000U) != 0U;
                                                            ctx.R1 = value;
                                                        }
                                                        // R3 is saved to the stack word at +24 because the
                                                        // calls below can overwrite it as a scratch
                                                        // register. It is reloaded after GetTile and again
                                                        // after sub_80703A0.
                                                        AGBModern.Memory.Write32(ctx.R13 + 24U, ctx.R3);
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        ctx.R14 = 0x807EE4FU;
                                                        Funcs.GetTile(ctx);
                                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EE4EU)) return;
                                                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 9U, 687810815U);
                                                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24U, 3490172935U);
                                                        // A tile whose byte at offset 9 is 255 is skipped
                                                        // without calling sub_80703A0.
                                                        ctx.Z = ctx.R0 - 255U == 0U;
                                                        if (ctx.Z) {
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        } else {
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                            // sub_80703A0 gets the slot entity in R0 and the
                                                            // packed candidate position's stack address in R1.
                                                            ctx.R0 = ctx.R5;
                                                            {
                                                                uint left = ctx.R6;
                                                                uint right = 0U;
                                                                uint result = left + right;
                                                                ctx.N = (int)(result) < 0;
                                                                ctx.Z = result == 0U;
                                                                ctx.C = result < left;
                                                                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                                                ctx.R1 = result;
                                                            }
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                            ctx.R14 = 0x807EE5FU;
                                                            Funcs.sub_80703A0(ctx);
                                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EE5EU)) return;
                                                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                            ctx.R0 = ctx.R0 << 24;
                                                            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24U, 3491549212U);
                                                            ctx.Z = ctx.R0 == 0U;
                                                            // A zero low byte from sub_80703A0 accepts the
                                                            // candidate. The flag set here lets the outer loop
                                                            // exit too, so the first accepted tile in x-then-y
                                                            // order wins; for example (x−1, y−1) is tried before
                                                            // (x−1, y).
                                                            if (ctx.Z) {
                                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                warpSpotFound = true;
                                                                break;
                                                            }
                                                        }
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        // The y offset goes −1, 0, 1. Reaching 2 (greater
                                                        // than 1, signed) ends the inner loop.
                                                        ctx.R4 = ctx.R4 + 1U;
                                                        {
                                                            uint left = ctx.R4;
                                                            uint right = 1U;
                                                            uint result = left - right;
                                                            ctx.N = (int)(result) < 0;
                                                            ctx.Z = result == 0U;
                                                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                                        }
                                                        if (ctx.Z == false && ctx.N == ctx.V) {
                                                            break;
                                                        }
                                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    if (warpSpotFound) {
                                                        break;
                                                    }
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                    // Same bound for the x offset. If all nine
                                                    // candidates fail, both loops end with no tile found
                                                    // and no call to WarpTarget.
                                                    ctx.R3 = ctx.R3 + 1U;
                                                    {
                                                        uint left = ctx.R3;
                                                        uint right = 1U;
                                                        uint result = left - right;
                                                        ctx.N = (int)(result) < 0;
                                                        ctx.Z = result == 0U;
                                                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                                    }
                                                    if (ctx.Z == false && ctx.N == ctx.V) {
                                                        break;
                                                    }
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                if (warpSpotFound) {
                                                    // WarpTarget receives the leader entity, the slot
                                                    // entity, the constant 3, and in R3 the stack
                                                    // address that still holds the accepted packed
                                                    // position.
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                                    ctx.R0 = ctx.R7;
                                                    ctx.R1 = ctx.R5;
                                                    ctx.R2 = 0x3U;
                                                    {
                                                        uint left = ctx.R6;
                                                        uint right = 0U;
                                                        uint result = left + right;
                                                        ctx.N = (int)(result) < 0;
                                                        ctx.Z = result == 0U;
                                                        ctx.C = result < left;
                                                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                                        ctx.R3 = result;
                                                    }
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    ctx.R14 = 0x807EEADU;
                                                    Funcs.WarpTarget(ctx);
                                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EEACU)) return;
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            // Events are handled here whether or not the search
                                            // ran, before the follow-up calls on the leader
                                            // entity.
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                                                LibRecomp.Recomp.HandleEvents(ctx);
                                            }
                                            {
                                                uint left = ctx.R7;
                                                uint right = 0U;
                                                uint result = left + right;
                                                ctx.N = (int)(result) < 0;
                                                ctx.Z = result == 0U;
                                                ctx.C = result < left;
                                                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                                ctx.R0 = result;
                                            }
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807EE79U;
                                            // This sub_8070BC0 test is on the leader entity (R7);
                                            // the scan filter applied it to the slot entity.
                                            Funcs.sub_8070BC0(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EE78U)) return;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R0 << 24;
                                            {
                                                uint left = ctx.R0;
                                                uint right = 0U;
                                                uint result = left - right;
                                                ctx.N = (int)(result) < 0;
                                                ctx.Z = result == 0U;
                                                ctx.C = left >= right;
                                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                            }
                                            // A zero result clears the flag at +16, even though a
                                            // same-room entity was found, and skips sub_806CE34.
                                            if (ctx.Z) {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                {
                                                    uint value = 0U;
                                                    ctx.N = (int)(value) < 0;
                                                    ctx.Z = value == 0U;
                                                    ctx.R6 = value;
                                                }
                                                AGBModern.Memory.Write32(ctx.R13 + 16U, ctx.R6);
                                            } else {
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                // Direction from the leader entity's +4 field
                                                // towards the slot entity's +4 field. It is passed
                                                // to sub_806CE34 with the leader entity as R0.
                                                ctx.R0 = ctx.R9;
                                                ctx.R1 = ctx.R8;
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807EE87U;
                                                Funcs.GetDirectionTowardsPosition(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EE86U)) return;
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                                ctx.R1 = ctx.R0;
                                                {
                                                    uint left = ctx.R7;
                                                    uint right = 0U;
                                                    uint result = left + right;
                                                    ctx.N = (int)(result) < 0;
                                                    ctx.Z = result == 0U;
                                                    ctx.C = result < left;
                                                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                                    ctx.R0 = result;
                                                }
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x807EE8FU;
                                                Funcs.sub_806CE34(ctx);
                                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EE8EU)) return;
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            // The same lookup with the two position addresses
                                            // swapped, passed to sub_806CE68 with the slot entity.
                                            // This pair runs even when the leader-entity test
                                            // above was zero.
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R8;
                                            ctx.R1 = ctx.R9;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807EEBBU;
                                            Funcs.GetDirectionTowardsPosition(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EEBAU)) return;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R1 = ctx.R0;
                                            {
                                                uint left = ctx.R5;
                                                uint right = 0U;
                                                uint result = left + right;
                                                ctx.N = (int)(result) < 0;
                                                ctx.Z = result == 0U;
                                                ctx.C = result < left;
                                                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                                                ctx.R0 = result;
                                            }
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x807EEC3U;
                                            Funcs.sub_806CE68(ctx);
                                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EEC2U)) return;
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            // The first slot that passes every filter ends the
                                            // second scan, whatever the search found.
                                            break;
                                        }
                                    } else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                } else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R6 = ctx.R6 + 1U;
                            {
                                uint left = ctx.R6;
                                uint right = 15U;
                                uint result = left - right;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0U;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }
                            // Same 16-slot bound as the first scan.
                            if (ctx.Z == false && ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // If the second scan never ran (sub_807EF48 returned zero), the follow-up path
                    // is taken directly.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 20U, 3491287064U);
                    {
                        uint left = ctx.R0;
                        uint right = 0U;
                        uint result = left - right;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = result == 0U;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }
                    bool runFollowUp = false;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runFollowUp = true;
                    } else {
                        // After a second scan, the follow-up path also needs the +16 flag
                        // (same-room match that the leader-entity test did not clear) and the +12
                        // flag from the first scan to be nonzero. Otherwise the counter comparison
                        // below decides.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 16U, 3489845250U);
                        ctx.Z = ctx.R1 == 0U;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 12U, 3507671314U);
                            {
                                uint left = ctx.R0;
                                uint right = 0U;
                                uint result = left - right;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0U;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }
                            if (ctx.Z == false) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                runFollowUp = true;
                            }
                        }
                    }
                    bool callSub807F33C;
                    if (!runFollowUp) {
                        // Reloads the base from 0x203B418 and compares the word at +0x694 with the
                        // word at +0x68C as signed values.
                        AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 3, 3, 3, 3);
                        ctx.R0 = 0x203B418U;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411113601U);
                        ctx.R2 = 0x694U;
                        ctx.R1 = ctx.R0 + ctx.R2;
                        ctx.R6 = 0x68CU;
                        ctx.R0 = ctx.R0 + ctx.R6;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 1115767425U);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3709852959U);
                        {
                            uint left = ctx.R1;
                            uint right = ctx.R0;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        // sub_807F33C is called only when the word at +0x694 is strictly greater.
                        // For example 5 against 5, or 4 against 5, skips it.
                        if (ctx.Z || ctx.N != ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            callSub807F33C = false;
                        } else {
                            callSub807F33C = true;
                        }
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // sub_807EFFC and then sub_807F19C each receive the +16 flag as their
                        // argument. It is reloaded from the stack before the second call because
                        // the first call may return something else in R0.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16U, 4168743033U);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807EF0BU;
                        Funcs.sub_807EFFC(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EF0AU)) return;
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 16U, 4182178118U);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807EF11U;
                        Funcs.sub_807F19C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EF10U)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint left = ctx.R0;
                            uint right = 0U;
                            uint result = left - right;
                            ctx.N = (int)(result) < 0;
                            ctx.Z = result == 0U;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }
                        // A nonzero result from sub_807F19C leads to sub_807F33C. A zero result
                        // checks the message conditions instead.
                        if (ctx.Z == false) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            callSub807F33C = true;
                        } else {
                            callSub807F33C = false;
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // This message needs the saved byte from +0x698 to be 1, R10 to be
                            // zero and the first scan's same-room flag to be nonzero.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8U, 3507212555U);
                            {
                                uint left = ctx.R0;
                                uint right = 1U;
                                uint result = left - right;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = result == 0U;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }
                            if (ctx.Z == false) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = ctx.R10;
                                {
                                    uint left = ctx.R1;
                                    uint right = 0U;
                                    uint result = left - right;
                                    ctx.N = (int)(result) < 0;
                                    ctx.Z = result == 0U;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }
                                if (ctx.Z == false) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 12U, 3490041861U);
                                    {
                                        uint left = ctx.R2;
                                        uint right = 0U;
                                        uint result = left - right;
                                        ctx.N = (int)(result) < 0;
                                        ctx.Z = result == 0U;
                                        ctx.C = left >= right;
                                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    }
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                        // Same argument setup as the earlier message, but R1 is
                                        // the word loaded from 0x80FE65C.
                                        ctx.R0 = 0x80FE65CU;
                                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585U);
                                        ctx.R0 = ctx.R13;
                                        {
                                            uint value = 1U;
                                            ctx.N = (int)(value) < 0;
                                            ctx.Z = value == 0U;
                                            ctx.R2 = value;
                                        }
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807EF33U;
                                        Funcs.DisplayDungeonMessage_Async(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EF32U)) return;
                                    }
                                }
                            }
                        }
                    }
                    // Both decision paths end here. Due events are handled before sub_807F33C
                    // runs, and it gets no argument set up by this code.
                    if (callSub807F33C) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807EEF7U;
                        Funcs.sub_807F33C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x807EEF6U)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } while (false);

                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Frees the 28-byte local frame. Every break from the block above lands here with
                // SP back where it was after the two saves.
                ctx.R13 = ctx.R13 + 28U;
                {
                    uint sp = ctx.R13;
                    // Pops the block saved from R8–R10 into R3–R5, then copies them back, because
                    // the restore goes through low registers just like the save.
                    ctx.R3 = AGBModern.Memory.Read32(sp, 1184974497U);
                    ctx.R4 = AGBModern.Memory.Read32(sp + 0x4, 1184974497U);
                    ctx.R5 = AGBModern.Memory.Read32(sp + 0x8, 1184974497U);
                    {
                        uint cycles = (uint)LibRecomp.CPUTiming.SequentialSaving(sp, 3);
                        AGBModern.Scheduler.Cycles -= cycles;
                    }
                    ctx.R13 = sp + 12U;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint sp = ctx.R13;
                    // Restores R4–R7 from the first saved block, leaving SP at the saved link
                    // word.
                    ctx.R4 = AGBModern.Memory.Read32(sp, 1191200512U);
                    ctx.R5 = AGBModern.Memory.Read32(sp + 0x4, 1191200512U);
                    ctx.R6 = AGBModern.Memory.Read32(sp + 0x8, 1191200512U);
                    ctx.R7 = AGBModern.Memory.Read32(sp + 0xC, 1191200512U);
                    {
                        uint cycles = (uint)LibRecomp.CPUTiming.SequentialSaving(sp, 4);
                        AGBModern.Scheduler.Cycles -= cycles;
                    }
                    ctx.R13 = sp + 16U;
                }
                {
                    uint sp = ctx.R13;
                    // The saved link value is popped into R0, so R0 no longer holds a result from
                    // any callee when this method returns.
                    ctx.R0 = AGBModern.Memory.Read32(sp, 0U);
                    ctx.R13 = sp + 4U;
                }
                {
                    uint target = ctx.R0;
                    // The jump cost is charged with the Thumb state taken from bit 0 of the
                    // target.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1U) != 0U);
                    // A target equal to the entry return address is an ordinary return. Any other
                    // target is checked before it is followed.
                    if ((target & 0xFFFFFFFEU) != returnAddress) {
                        // The unsigned subtraction tests whether the target lies in 0x807EC2A
                        // through 0x807EF47 (0x807EC2A + 0x31E = 0x807EF48). Such a target raises
                        // JumpError; any other mismatched target goes to IndirectJump.
                        if ((target & 0xFFFFFFFEU) - 0x807EC2AU < 0x31EU) {
                            throw LibRecomp.Recomp.JumpError("sub_807EC28", 0x807EF40U, target);
                        }
                        LibRecomp.Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
