/*
 * Runs four Thumb routines against the register file in a RecompContext, the emulated memory
 * helpers and the cycle scheduler, with each block following the instruction named in the comment
 * above it. sub_808F734 snapshots an 88-byte record and passes the record to sub_808F798; when its
 * id argument is 316 it repeats that step on the snapshot with id 317, and calls
 * IncrementAdventureNumJoined if that second result is nonzero. sub_808F798 rewrites the id, fills
 * a free byte slot, replaces a stored ten-byte name only when it matches the string for the old
 * id, then hands its copy to TryAddPokemonToRecruited. GetMonSummaryScreenEvoStringId turns two
 * status bits into 0, 1 or 2. Each routine charges Scheduler.Cycles as it runs, services events at
 * entry and on loop back-edges, returns early when Recomp is unwinding and cannot resume, and
 * leaves through a popped or link address.
 */
using LibRecomp;
using static AGBModern.Memory;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls SetMonEvolveStatus with R0 unchanged, R1 pointing at an 8-byte stack buffer and R2
        /// = 0. It then reads the halfword at buffer offset 4 and returns in R0: 1 if bit 0 is set,
        /// else 2 if bit 2 is set, else 0. For example, 0x0005 gives 1, 0x0004 gives 2 and 0x0002
        /// gives 0.
        /// </summary>
        public static void GetMonSummaryScreenEvoStringId(RecompContext ctx) {
          // Entry link address with the Thumb bit cleared; the return sequence compares the popped
          // target against it to decide whether a real indirect jump is needed.
          uint r14 = ctx.R14 & ~1U;
          // This block's fetch cost is charged first; pending scheduler events then run before any
          // work if the count has reached NextEvent.
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
          if (Scheduler.Cycles >= Scheduler.NextEvent)
          {
            Recomp.HandleEvents(ctx);
          }
          // Push {r4, lr}: R4 goes to sp-8 and the unmasked R14 to sp-4, then the SequentialSaving
          // amount for the two-word burst is credited back before SP moves.
          uint r13 = ctx.R13;
          uint addr = r13 - 8;
          Write32(addr, ctx.R4);
          Write32(addr+4, ctx.R14);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
          // After this and the 8-byte reservation below, the buffer handed over in R1 lies at SP,
          // and the saved R4 and link sit at SP+8 and SP+12.
          ctx.R13 = r13 - 8;
          // add sp, #-0x8
          ctx.R13 = ctx.R13 - 8;
          {
            // add r4, sp, #0x0
            ctx.R4 = ctx.R13 + 0;
            // add r1, sp, #0x0
            ctx.R1 = ctx.R13 + 0;
            // mov r2, #0x0
            uint r2 = 0U;
            // A mov with an immediate updates only N and Z; C and V keep whatever values they held
            // before.
            ctx.N = (int)r2 < 0;
            ctx.Z = r2 == 0;
            ctx.R2 = r2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SetMonEvolveStatus
            ctx.R14 = (uint)0x808F70F; // set return address
            Funcs.SetMonEvolveStatus(ctx);
          }
          // If a callee is unwinding and execution cannot resume at the instruction after the
          // call, this routine returns at once, leaving SP and the saved words as they are.
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F70E)) return;
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
          // ldrh r1, [r4, #0x4]
          ctx.R1 = Loads.Halfword(ctx.R4 + 4, 0x40084008);
          // mov r0, #0x1
          ctx.R0 = 1;
          // and r0, r1
          ctx.R0 = ctx.R0 & ctx.R1;
          {
            // Compare of the masked value with zero: Z is set when the tested bit is clear, C is
            // always set because every unsigned value is >= 0, and V stays clear because lhs ^
            // result is 0.
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
          }
          // beq false_loc_001
          if (ctx.Z) {
              // A taken branch costs an extra fetch; bit 0 was clear, so the bit-2 test follows.
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_001;
          }
          // Bit 0 is set, so the result is 1 whatever bit 2 holds; for example, 0x0005 returns 1.
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {
            // mov r0, #0x1
            uint r0 = 1;
            ctx.N = (int)r0 < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          goto skip_loc_003;
        // R1 still holds the loaded halfword here, so mask 4 tests bit 2 of the same value.
        false_loc_001:
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
          // mov r0, #0x4
          ctx.R0 = 4;
          // and r0, r1
          ctx.R0 = ctx.R0 & ctx.R1;
          {
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
          }
          // bne false_loc_002
          if (!ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_002;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {
            // mov r0, #0x0
            uint r0 = 0;
            ctx.N = (int)r0 < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          goto skip_loc_003;
        // The halfword had bit 0 clear and bit 2 set, as in 0x0004 or 0x0006, so R0 becomes 2.
        false_loc_002:
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          {
            // mov r0, #0x2
            uint r0 = 2;
            ctx.N = (int)r0 < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
          }
        // All three paths join here with R0 holding 0, 1 or 2, and N and Z reflect that value.
        skip_loc_003:
          ;
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
          // add sp, #0x8
          ctx.R13 = ctx.R13 + 8;
          {
            // Pops R4, then pops the saved link into R1 rather than PC, so R1 is clobbered by the
            // return.
            uint r13Pop = ctx.R13;
            uint addrPop = r13Pop;
            ctx.R4 = Read32(addrPop, 0x47084708);
            ctx.R13 = r13Pop + 4;
            addrPop = ctx.R13;
            ctx.R1 = Read32(addrPop, 0);
            ctx.R13 = ctx.R13 + 4;
          }
          {
            // Return dispatch: bit 0 of the popped value selects the state used for the jump cycle
            // charge, and a target equal to the entry link address simply returns to the C#
            // caller.
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14)
            { if ((target&~1u) - (0x808F701+1) < (24u*2)) throw Recomp.JumpError("GetMonSummaryScreenEvoStringId", 0x808F730, target);
              Recomp.IndirectJump(ctx, target); }
          }
        }
        /// <summary>
        /// Takes a record pointer in R0 and an id in R1, and returns in R0 the value that
        /// sub_808F798 gave for the caller's record. The 88-byte memcpy into the local frame runs
        /// before that call, so the later id-317 call works on this unmodified snapshot, not on the
        /// record that sub_808F798 has just changed.
        /// </summary>
        public static void sub_808F734(RecompContext ctx) {
          uint r14 = ctx.R14 & ~1U;
          Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
          if (Scheduler.Cycles >= Scheduler.NextEvent)
          {
            Recomp.HandleEvents(ctx);
          }
          // Push {r4-r7, lr}: five words below SP with the link word at sp-4; the 88-byte local
          // area is reserved right after.
          uint r13 = ctx.R13;
          uint addr = r13 - 20;
          Write32(addr, ctx.R4);
          Write32(addr+4, ctx.R5);
          Write32(addr+8, ctx.R6);
          Write32(addr+12, ctx.R7);
          Write32(addr+16, ctx.R14);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
          // The lsl 16 and asr 16 below sign-extend the id's low halfword: 0x0001013C becomes 316
          // and 0x0000FFFF becomes 0xFFFFFFFF (-1). R6 is then zeroed for the later test.
          ctx.R13 = r13 - 20;
          // add sp, #-0x58
          ctx.R13 = ctx.R13 - 88;
          // mov r5, r0
          ctx.R5 = ctx.R0;
          // lsl r4, r1, #0x10
          ctx.R4 = ctx.R1 << 16;
          // asr r4, r4, #0x10
          ctx.R4 = (uint)((int)ctx.R4 >> 16);
          // mov r6, #0x0
          ctx.R6 = 0U;
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // add r1, r5, #0x0
          {
            // This add of zero updates only C and V, both left clear because adding zero cannot
            // carry or overflow; N and Z come from the mov that follows.
            uint lhs = ctx.R5;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
          }
          // mov r2, #0x58
          uint r2 = 88;
          // With R0 = SP, R1 = record and R2 = 88, memcpy copies the whole record into the local
          // frame before anything modifies it.
          ctx.N = (int)r2 < 0;
          ctx.Z = r2 == 0;
          ctx.R2 = r2;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl memcpy
          ctx.R14 = (uint)0x808F74B; // set return address
          Funcs.memcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F74A)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
          // add r0, r5, #0x0
          ctx.R0 = ctx.R5 + 0;
          // add r1, r4, #0x0
          ctx.R1 = ctx.R4 + 0;
          {
            // Passes the same record pointer and the sign-extended id to sub_808F798; the returned
            // value is kept in R7 as this routine's result.
            uint lhs = ctx.R1;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl sub_808F798
          ctx.R14 = (uint)0x808F753; // set return address
          Funcs.sub_808F798(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F752)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // mov r7, r0
          ctx.R7 = ctx.R0;
          // mov r0, #0x9e
          ctx.R0 = 158;
          // lsl r0, r0, #0x1
          ctx.R0 = (uint)(ctx.R0 << 1);
          // cmp r4, r0
          {
            // 158 << 1 = 316. Only Z is computed because the following bne is the sole reader of
            // the flags.
            uint lhs = ctx.R4;
            uint rhs = ctx.R0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
          }
          // bne false_loc_001
          if (!ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_001;
          }
          // The id is 316: the bytes at local offsets 2 and 40 are cleared, R4 becomes SP+76 as
          // the destination of a bounded string copy, and R5 becomes 317 as the new id.
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 0, 1);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // strb r6, [r0, #0x2]
          Write8(ctx.R0 + 2, (byte)ctx.R6);
          // add r0, sp, #0x28
          ctx.R0 = ctx.R13 + 40;
          // strb r6, [r0, #0x0]
          Write8(ctx.R0 + 0, (byte)ctx.R6);
          // add r4, sp, #0x4c
          ctx.R4 = ctx.R13 + 76;
          // ldr r5, @0x000139d8 (=0x0000013d)
          ctx.R5 = 317;
          {
            // Passes 317 to GetMonSpecies; its result becomes the source of the copy into local
            // offset 76.
            uint lhs = ctx.R5;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl GetMonSpecies
          ctx.R14 = (uint)0x808F76F; // set return address
          Funcs.GetMonSpecies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F76E)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // mov r1, r0
          ctx.R1 = ctx.R0;
          // add r0, r4, #0x0
          ctx.R0 = ctx.R4 + 0;
          {
            // The arguments are R0 = SP+76 as destination, R1 = the GetMonSpecies result and R2 =
            // 10 as the byte bound.
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          // mov r2, #0xa
          uint r2_0 = 10;
          ctx.N = (int)r2_0 < 0;
          ctx.Z = r2_0 == 0;
          ctx.R2 = r2_0;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl BoundedCopyStringtoBuffer
          ctx.R14 = (uint)0x808F779; // set return address
          Funcs.BoundedCopyStringtoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F778)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // mov r1, r5
          ctx.R1 = ctx.R5;
          // add r1, r1, #0x0
          {
            // Calls sub_808F798 on the local snapshot with id 317. That call zeroes the snapshot's
            // first halfword, and its result in R6 decides whether IncrementAdventureNumJoined
            // runs.
            uint lhs = ctx.R1;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl sub_808F798
          ctx.R14 = (uint)0x808F781; // set return address
          Funcs.sub_808F798(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F780)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          // mov r6, r0
          ctx.R6 = ctx.R0;
        // Reached directly with R6 = 0 when the id was not 316, or with R6 holding the second
        // sub_808F798 result; a nonzero R6 triggers IncrementAdventureNumJoined.
        false_loc_001:
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {
            // mov r0, r6
            uint r0 = ctx.R6;
            // Tests R6 against zero; R0 itself is not written here, so the flags are the only
            // effect.
            uint lhs = r0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
          }
          // beq false_loc_002
          if (ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_002;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl IncrementAdventureNumJoined
          ctx.R14 = (uint)0x808F78B; // set return address
          Funcs.IncrementAdventureNumJoined(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F78A)) return;
        // Both paths meet here with R7 still holding the first sub_808F798 result, which is moved
        // into R0 as the return value.
        false_loc_002:
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
          {
            // mov r0, r7
            uint r0 = ctx.R7;
            uint lhs = r0;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          // add sp, #0x58
          ctx.R13 = ctx.R13 + 88;
          {
            // Pops R4-R7, restoring the caller's registers, then loads the saved link into R1 for
            // the return.
            uint r13Pop = ctx.R13;
            uint addrPop = r13Pop;
            ctx.R4 = Read32(addrPop, 0x47084708);
            ctx.R5 = Read32(addrPop + 4, 0x47084708);
            ctx.R6 = Read32(addrPop + 8, 0x47084708);
            ctx.R7 = Read32(addrPop + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addrPop, 4);
            ctx.R13 = r13Pop + 16;
            addrPop = ctx.R13;
            ctx.R1 = Read32(addrPop, 0x013D013D);
            ctx.R13 = ctx.R13 + 4;
          }
          {
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14)
            { if ((target&~1u) - (0x808F735+1) < (49u*2)) throw Recomp.JumpError("sub_808F734", 0x808F792, target);
              Recomp.IndirectJump(ctx, target); }
          }
        }
        /// <summary>
        /// Takes a record pointer in R0 and an id in R1 (low halfword, sign-extended), and returns
        /// in R0 whatever TryAddPokemonToRecruited returns for a rebuilt local copy. It reads the
        /// old halfword at offset 8 before overwriting it with the new id. It uses the byte at
        /// offset 3 both as a GetLvlUpEntry argument and as filler for the first zero byte among
        /// offsets 12 and 16. It zeroes the first halfword of the caller's record, not of the copy.
        /// </summary>
        public static void sub_808F798(RecompContext ctx) {
          uint r14 = ctx.R14 & ~1U;
          Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
          if (Scheduler.Cycles >= Scheduler.NextEvent)
          {
            Recomp.HandleEvents(ctx);
          }
          // Push {r4-r6, lr}, then 164 local bytes: the 88-byte copy at SP, the GetLvlUpEntry
          // buffer at SP+88, and a string buffer at SP+100.
          uint r13 = ctx.R13;
          uint addr = r13 - 16;
          Write32(addr, ctx.R4);
          Write32(addr+4, ctx.R5);
          Write32(addr+8, ctx.R6);
          Write32(addr+12, ctx.R14);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
          ctx.R13 = r13 - 16;
          // add sp, #-0xa4
          ctx.R13 = ctx.R13 - 164;
          // mov r4, r0
          ctx.R4 = ctx.R0;
          // lsl r1, r1, #0x10
          ctx.R1 = ctx.R1 << 16;
          // asr r5, r1, #0x10
          ctx.R5 = (uint)((int)ctx.R1 >> 16);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // add r1, r4, #0x0
          {
            uint lhs = ctx.R4;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
          }
          // mov r2, #0x58
          uint r2 = 88;
          // With R0 = SP, R1 = record and R2 = 88, the record is copied before any field is read
          // or changed.
          ctx.N = (int)r2 < 0;
          ctx.Z = r2 == 0;
          ctx.R2 = r2;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl memcpy
          ctx.R14 = (uint)0x808F7AD; // set return address
          Funcs.memcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F7AC)) return;
          // Loads the old id as a signed halfword from copy offset 8 into R6 before it is
          // overwritten, then calls GetLvlUpEntry with SP+88, the new id and the byte at copy
          // offset 3.
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // mov r1, #0x8
          ctx.R1 = 8;
          // ldsh r6, [r0, r1]
          ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x46694669);
          // add r0, sp, #0x58
          ctx.R0 = ctx.R13 + 88;
          // mov r1, sp
          ctx.R1 = ctx.R13;
          // ldrb r2, [r1, #0x3]
          ctx.R2 = Read8(ctx.R1 + 3, 0xF7FEF7FE);
          // mov r1, r5
          ctx.R1 = ctx.R5;
          // add r1, r1, #0x0
          {
            uint lhs = ctx.R1;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R1 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl GetLvlUpEntry
          ctx.R14 = (uint)0x808F7BF; // set return address
          Funcs.GetLvlUpEntry(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F7BE)) return;
          // Copies the first word that GetLvlUpEntry left at SP+88 into copy offset 28, clears the
          // first halfword of the caller's record through R4, and stores the new id at copy offset
          // 8.
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
          // ldr r0, [sp, #0x58]
          ctx.R0 = Loads.Word(ctx.R13 + 88, 0x20002000);
          // str r0, [sp, #0x1c]
          Write32(ctx.R13 + 28, ctx.R0);
          // mov r0, #0x0
          ctx.R0 = 0;
          // strh r0, [r4, #0x0]
          Write16(ctx.R4, (ushort)ctx.R0);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // strh r5, [r0, #0x8]
          Write16(ctx.R0 + 8, (ushort)ctx.R5);
          // ldrb r0, [r0, #0xc]
          ctx.R0 = Read8(ctx.R0 + 12, 0xD104D104);
          {
            // A zero byte at offset 12 marks that slot as free; it receives the byte from offset 3
            // and offset 16 is left untouched.
            uint r0 = ctx.R0;
            uint lhs = r0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
          }
          // bne false_loc_001
          if (!ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_001;
          }
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // mov r1, sp
          ctx.R1 = ctx.R13;
          // ldrb r1, [r1, #0x3]
          ctx.R1 = Read8(ctx.R1 + 3, 0xE007E007);
          // strb r1, [r0, #0xc]
          Write8(ctx.R0 + 12, (byte)ctx.R1);
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          goto skip_loc_002;
        // Offset 12 already held a nonzero byte, so offset 16 is tried next; if both are nonzero,
        // neither slot changes.
        false_loc_001:
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // ldrb r0, [r0, #0x10]
          ctx.R0 = Read8(ctx.R0 + 16, 0xD103D103);
          {
            uint r0 = ctx.R0;
            uint lhs = r0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
          }
          // bne false_loc_002
          if (!ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_002;
          }
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 1, 1);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          // mov r1, sp
          ctx.R1 = ctx.R13;
          // ldrb r1, [r1, #0x3]
          ctx.R1 = Read8(ctx.R1 + 3, 0xAC19AC19);
          // strb r1, [r0, #0x10]
          Write8(ctx.R0 + 16, (byte)ctx.R1);
        false_loc_002:
          ;
        // R4 = SP+100 receives the unbounded string copy for the old id held in R6.
        skip_loc_002:
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
          // add r4, sp, #0x64
          ctx.R4 = ctx.R13 + 100;
          // add r0, r6, #0x0
          {
            uint lhs = ctx.R6;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl GetMonSpecies
          ctx.R14 = (uint)0x808F7F3; // set return address
          Funcs.GetMonSpecies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F7F2)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
          // mov r1, r0
          ctx.R1 = ctx.R0;
          // add r0, r4, #0x0
          {
            uint lhs = ctx.R4;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl CopyStringtoBuffer
          ctx.R14 = (uint)0x808F7FB; // set return address
          Funcs.CopyStringtoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F7FA)) return;
          // R2 is the byte index for comparing the fresh string at SP+100 with the stored name at
          // copy offset 76; the loop enters at its test.
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          // mov r2, #0x0
          ctx.R2 = 0;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          goto while_loc_001;
        // Back-edge: scheduler events are serviced on every iteration before the index advances.
        while_loc_002:
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
          if (Scheduler.Cycles >= Scheduler.NextEvent)
          {
            Recomp.HandleEvents(ctx);
          }
          // add r2, r2, #0x1
          ctx.R2 = ctx.R2 + 1;
        // Loop test: bgt on R2 - 9 exits once R2 reaches 10, so at most ten byte pairs are
        // compared.
        while_loc_001:
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {
            // mov r0, r2
            uint r0 = ctx.R2;
            uint lhs = r0;
            uint rhs = 9;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
          }
          // bgt loop_end_003
          if (!ctx.Z && ctx.N == ctx.V) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto loop_end_003;
          }
          // Compares byte R2 of the SP+100 string with byte R2 of the stored name at SP+76; any
          // mismatch skips the rename and goes straight to TryAddPokemonToRecruited.
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
          // add r1, r4, r2
          ctx.R1 = ctx.R4 + ctx.R2;
          // add r0, sp, #0x4c
          ctx.R0 = ctx.R13 + 76;
          // add r0, r0, r2
          ctx.R0 = ctx.R0 + ctx.R2;
          // ldrb r1, [r1, #0x0]
          ctx.R1 = Read8(ctx.R1 + 0, 0x42814281);
          // ldrb r0, [r0, #0x0]
          ctx.R0 = Read8(ctx.R0 + 0, 0xD10DD10D);
          {
            uint lhs = ctx.R1;
            uint rhs = ctx.R0;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
          }
          // bne false_loc_005
          if (!ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_005;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {
            // mov r0, r1
            uint r0 = ctx.R1;
            // Equal bytes: a zero byte ends the match early because both strings terminate there,
            // and a nonzero byte moves on to the next index. For example, two names "AB" match at
            // indexes 0 and 1 and stop at index 2.
            uint lhs = r0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.Z = result == 0;
          }
          // bne while_loc_002
          if (!ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto while_loc_002;
          }
        // Reached only when the stored name equals the string for the old id up to its terminator
        // or across all ten bytes.
        loop_end_003:
          ;
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
          // mov r0, #0x1
          ctx.R0 = 1;
          {
            uint r0 = ctx.R0;
            uint lhs = r0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
          }
          // beq false_loc_005
          if (ctx.Z) {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              goto false_loc_005;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
          // add r4, sp, #0x4c
          ctx.R4 = ctx.R13 + 76;
          // add r0, r5, #0x0
          {
            // Looks up the string for the new id in R5 and copies at most 10 bytes of it over the
            // stored name at copy offset 76.
            uint lhs = ctx.R5;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl GetMonSpecies
          ctx.R14 = (uint)0x808F825; // set return address
          Funcs.GetMonSpecies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F824)) return;
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // mov r1, r0
          ctx.R1 = ctx.R0;
          // add r0, r4, #0x0
          {
            uint lhs = ctx.R4;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
          }
          // mov r2, #0xa
          uint r2_0 = 10;
          ctx.N = (int)r2_0 < 0;
          ctx.Z = r2_0 == 0;
          ctx.R2 = r2_0;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl BoundedCopyStringtoBuffer
          ctx.R14 = (uint)0x808F82F; // set return address
          Funcs.BoundedCopyStringtoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F82E)) return;
        // Every path ends by passing the local copy to TryAddPokemonToRecruited. R0 is not changed
        // afterwards, so its return value becomes this routine's result.
        false_loc_005:
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
          // add r0, sp, #0x0
          ctx.R0 = ctx.R13 + 0;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          // bl TryAddPokemonToRecruited
          ctx.R14 = (uint)0x808F835; // set return address
          Funcs.TryAddPokemonToRecruited(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808F834)) return;
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
          // add sp, #0xa4
          ctx.R13 = ctx.R13 + 164;
          {
            // Pops R4-R6, then loads the saved link into R1 for the return.
            uint r13Pop = ctx.R13;
            uint addrPop = r13Pop;
            ctx.R4 = Read32(addrPop, 0x47084708);
            ctx.R5 = Read32(addrPop + 4, 0x47084708);
            ctx.R6 = Read32(addrPop + 8, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addrPop, 3);
            ctx.R13 = r13Pop + 12;
            addrPop = ctx.R13;
            ctx.R1 = Read32(addrPop, 0x20002000);
            ctx.R13 = ctx.R13 + 4;
          }
          {
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14)
            { if ((target&~1u) - (0x808F799+1) < (81u*2)) throw Recomp.JumpError("sub_808F798", 0x808F83A, target);
              Recomp.IndirectJump(ctx, target); }
          }
        }
        /// <summary>
        /// Stores a zero byte at the address in R2 and returns R0 = 0 with Z set and N clear, then
        /// leaves through the link register without touching the stack.
        /// </summary>
        public static void sub_808F83C(RecompContext ctx) {
          uint r14 = ctx.R14 & ~1U;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
          if (Scheduler.Cycles >= Scheduler.NextEvent)
          {
            Recomp.HandleEvents(ctx);
          }
          // mov r0, #0x0
          {
            uint r0 = 0;
            ctx.N = (int)r0 < 0;
            ctx.Z = r0 == 0;
            ctx.R0 = r0;
          }
          // strb r0, [r2, #0x0]
          Write8(ctx.R2 + 0, (byte)ctx.R0);
          {
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != r14)
            { if ((target&~1u) - (0x808F83D+1) < (2u*2)) throw Recomp.JumpError("sub_808F83C", 0x808F840, target);
              Recomp.IndirectJump(ctx, target); }
          }
        }
      }
}
