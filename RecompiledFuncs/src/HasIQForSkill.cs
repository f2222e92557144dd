/*
 * Implements five routines that read and update a 24-bit flag set kept little-endian in three
 * guest bytes, working on a shared RecompContext register file and guest Memory. Each routine
 * charges cycles to Scheduler and services due events. Arguments arrive in R0 and R1 and results
 * leave in R0, while callee-saved registers are pushed on the guest stack at R13 and restored
 * before exit. GetNumAvailableIQSkills calls HasIQForSkill once per id, ToggleIQSkill calls
 * IsIQSkillSet and then either SetIQSkill or an inline clear, and SetDefaultIQSkills zeroes the
 * field and then calls SetIQSkill. Each routine ends by popping a return address and comparing it
 * with the link register captured on entry, which decides between a plain C# return and
 * Recomp.IndirectJump.
 */
using LibRecomp;

using AGBModern;

namespace RecompiledFuncs {
  public static partial class Funcs {
    public static partial class Original {
      /// <summary>
      /// Takes a threshold in R0 and an id in R1 and returns 1 or 0 in R0. Id 0 always yields 0;
      /// any other id yields 1 when its table word is signed-less-than-or-equal to the threshold.
      /// </summary>
      public static void HasIQForSkill(RecompContext ctx) {
        // Bit 0 of a guest return address only marks the instruction mode, so it is cleared here
        // and again at exit before the two addresses are compared.
        uint entryReturn = ctx.R14 & ~(uint)(1);
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1);
        // Events are polled once the cycles for this block have been charged, before any guest
        // memory is touched.
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint addr = ctx.R13; Memory.Write32(addr - 4, ctx.R14); ctx.R13 = addr - 4;
        // R0 is reused for the table word, so the threshold moves to R2. Shifting left and then
        // right by 24 keeps only the id's low byte: 0x1234 becomes 0x34.
        ctx.R2 = ctx.R0; ctx.R1 = ctx.R1 << 24; ctx.R1 = ctx.R1 >> 24;
        // cmp_r1_0
        {
          uint val1 = ctx.R1;
          uint val2 = 0;
          uint result = val1 - val2;
          ctx.Z = result == 0; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
        }
        // A nonzero id goes to the table lookup. Id 0 takes the else branch and returns 0 without
        // reading memory.
        if (!ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
          // movs_r3_0
          ctx.R3 = 0;
          // ldr_r0
          ctx.R0 = 0x0810A390;
          // lsls_r1_r1_2
          ctx.R1 = ctx.R1 << 2;
          // adds_r1_r1_r0
          ctx.R1 = ctx.R1 + ctx.R0;
          // ldr_r0__r1_0
          ctx.R0 = Loads.Word(ctx.R1, 3691043840);
          // cmp_r0_r2
          {
            // At this point R0 holds the word at 0x0810A390 + 4 * id; for example, id 5 reads
            // address 0x0810A3A4.
            uint val1 = ctx.R0;
            uint val2 = ctx.R2;
            uint result = val1 - val2;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
          }
          // Z clear with N equal to V means the table word is greater than R2 as signed values, so
          // R3 keeps 0. With word 10 and threshold 12, 10 - 12 sets N and leaves V clear, so the
          // else branch sets R3 to 1.
          if (!ctx.Z && (ctx.N == ctx.V)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
            // movs_r3_1
            ctx.R3 = 1;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
          // adds_r0_r3_0
          {
            // Adding zero copies R3 into R0 and sets the flags from it, so callers can test the
            // result directly.
            uint val1 = ctx.R3;
            uint val2 = 0;
            uint result = val1 + val2;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
          }
        } else {
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
          // movs_r0_0
          ctx.N = 0 < 0; ctx.Z = 0 == 0; ctx.R0 = 0;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        // pop_r1
        ctx.R1 = Memory.Read32(ctx.R13, 0); ctx.R13 += 4;
        // Bit 0 of the popped address tells JumpCycles which instruction mode the target uses.
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0 ? true : false);
        // A match means the guest returns to the code that called this method, so the C# method
        // simply returns.
        if ((ctx.R1 & ~(uint)(1)) != entryReturn) {
        // The unsigned subtraction wraps addresses below 0x0808EB7E to huge values, so only
        // 0x0808EB7E through 0x0808EBA7, inside this routine's own code, raise a JumpError.
        if ((ctx.R1 & ~(uint)(1)) - 0x0808EB7E < 42) throw Recomp.JumpError("HasIQForSkill", 0x0808EBA0, ctx.R1);
        // Any other mismatched address is handed to the dispatcher instead of returning normally.
        Recomp.IndirectJump(ctx, ctx.R1);
        }
      }
      public static void GetNumAvailableIQSkills(RecompContext ctx) {
        uint entryReturn = ctx.R14 & ~(uint)(1);
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint addr = ctx.R13;
        // stmdb_sp__r4_r7_r14
        Memory.Write32(addr - 20, ctx.R4);
        Memory.Write32(addr - 16, ctx.R5);
        Memory.Write32(addr - 12, ctx.R6);
        Memory.Write32(addr - 8, ctx.R7);
        Memory.Write32(addr - 4, ctx.R14);
        // this accounts for meminfo waitstate access time
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
        // R13 is lowered only after all five stores, which keeps each store at a fixed offset from
        // the entry stack pointer.
        ctx.R13 = addr - 20;
        // mov_r7_r8
        ctx.R7 = ctx.R8;
        // push_r7
        addr = ctx.R13; Memory.Write32(addr - 4, ctx.R7); ctx.R13 = addr - 4;
        // R7 is the output byte buffer, R8 the threshold passed on to HasIQForSkill, R6 the count
        // of ids written, and R5 the id under test. R8 was saved through R7 just above so that it
        // can be restored at exit.
        ctx.R7 = ctx.R0; ctx.R8 = ctx.R1; ctx.R6 = 0; ctx.R5 = 1;
        // Runs once for each id from 1 through 23.
        while (true) {
          Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0);
          if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
          // lsls_r0_r5_24
          ctx.R0 = ctx.R5 << 24;
          // lsrs_r4_r0_24
          ctx.R4 = ctx.R0 >> 24;
          // mov_r0_r8
          ctx.R0 = ctx.R8;
          // adds_r1_r4_0
          {
            uint val1 = ctx.R4;
            uint val2 = 0;
            uint result = val1 + val2;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R1 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          // bl_HasIQForSkill
          ctx.R14 = 0x0808EBC3;
          // R0 gets the threshold and R1 the id; R14 holds the guest address to resume at.
          Funcs.HasIQForSkill(ctx);
          // While Recomp is unwinding, this method returns at once unless TryResumeAt accepts the
          // call's return address.
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808EBC2))) { return; }
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
          // lsls_r0_r0_24
          ctx.R0 = ctx.R0 << 24;
          // Only the low byte of the returned value counts: a return of 0x100 is treated as false.
          ctx.Z = ctx.R0 == 0;
          if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1);
            // adds_r0_r7_r6
            ctx.R0 = ctx.R7 + ctx.R6;
            // Writes the id at buffer[count], so ids that pass are packed from index 0 in
            // ascending order.
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            // adds_r6_1
            ctx.R6 = ctx.R6 + 1;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
          // adds_r5_1
          ctx.R5 = ctx.R5 + 1;
          {
            // cmp_r5_23
            uint val1 = ctx.R5;
            uint val2 = 23;
            uint result = val1 - val2;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
          }
          // The test runs after the increment and breaks once R5 exceeds 23, so id 23 is still
          // tested.
          if (!ctx.Z && (ctx.N == ctx.V)) break;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
        // mov_r1_r6
        ctx.R1 = ctx.R6;
        {
          // cmp_r6_23
          uint val1 = ctx.R6;
          uint val2 = 23;
          uint result = val1 - val2;
          ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
        }
        // R6 is never more than 23 here, so the zero fill below runs.
        if (!ctx.Z && (ctx.N == ctx.V)) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        } else {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
          // movs_r2_0
          ctx.R2 = 0;
          // Zeroes buffer indices from the count through 23. With a count of 5 it writes 19 zeros
          // at indices 5 to 23, so all 24 bytes of the buffer are set.
          while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // adds_r0_r7_r1
            ctx.R0 = ctx.R7 + ctx.R1;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            // adds_r1_1
            ctx.R1 = ctx.R1 + 1;
            {
              // cmp_r1_23
              uint val1 = ctx.R1;
              uint val2 = 23;
              uint result = val1 - val2;
              ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
            }
            if (!ctx.Z && (ctx.N == ctx.V)) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          }
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
        // adds_r0_r6_0
        {
          uint val1 = ctx.R6;
          uint val2 = 0;
          uint result = val1 + val2;
          // The number of ids that passed is returned in R0, with the flags set from it.
          ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
        }
        // pop_r3
        ctx.R3 = Memory.Read32(ctx.R13, 3169893616); ctx.R13 += 4;
        // mov_r8_r3
        ctx.R8 = ctx.R3;
        // pop_r4_r7
        {
          uint popAddress = ctx.R13;
          ctx.R4 = Memory.Read32(popAddress, 1191724808); ctx.R5 = Memory.Read32(popAddress + 4, 1191724808); ctx.R6 = Memory.Read32(popAddress + 8, 1191724808); ctx.R7 = Memory.Read32(popAddress + 12, 1191724808);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
          ctx.R13 = ctx.R13 + 16;
        }
        // pop_r1
        ctx.R1 = Memory.Read32(ctx.R13, 0); ctx.R13 += 4;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0 ? true : false);
        if ((ctx.R1 & ~(uint)(1)) != entryReturn) {
        // Popped addresses from 0x0808EBAA through 0x0808EBF1 fall inside this routine and raise a
        // JumpError.
        if ((ctx.R1 & ~(uint)(1)) - 0x0808EBAA < 72) throw Recomp.JumpError("GetNumAvailableIQSkills", 0x0808EBF0, ctx.R1);
        Recomp.IndirectJump(ctx, ctx.R1);
        }
      }
      public static void ToggleIQSkill(RecompContext ctx) {
        uint entryReturn = ctx.R14 & ~(uint)(1);
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint addr = ctx.R13;
        // stmdb_sp__r4_r6_r14
        Memory.Write32(addr - 16, ctx.R4);
        Memory.Write32(addr - 12, ctx.R5);
        Memory.Write32(addr - 8, ctx.R6);
        Memory.Write32(addr - 4, ctx.R14);
        // this accounts for meminfo waitstate access time
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 16, 4);
        ctx.R13 = addr - 16;
        // mov_r4_r0
        ctx.R4 = ctx.R0;
        // adds_r6_r1_0
        {
          uint val1 = ctx.R1;
          uint val2 = 0;
          uint result = val1 + val2;
          ctx.C = result < val1; ctx.R6 = result;
        }
        // movs_r5_1
        ctx.R5 = 1;
        // lsls_r5_r6
        ctx.R5 = Shifter.LSL(ctx.R5, ctx.R6 & 255);
        // adds_r1_r5_0
        {
          uint val1 = ctx.R5;
          uint val2 = 0;
          uint result = val1 + val2;
          // R1 receives the mask, not the index: index 3 gives 8. The index is only used later,
          // for SetIQSkill.
          ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R1 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        // bl_IsIQSkillSet
        ctx.R14 = 0x0808EC05;
        // Takes the field pointer in R0 and the single-bit mask in R1.
        Funcs.IsIQSkillSet(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808EC04))) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
        // lsls_r0_r0_24
        ctx.R0 = ctx.R0 << 24;
        // cmp_r0_0
        {
          uint val1 = ctx.R0;
          uint val2 = 0;
          uint result = val1 - val2;
          ctx.Z = result == 0; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
        }
        // A zero low byte makes this branch call SetIQSkill with the index. A nonzero low byte
        // clears the bit inline.
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
          // mov_r0_r4
          ctx.R0 = ctx.R4;
          // adds_r1_r6_0
          {
            uint val1 = ctx.R6;
            uint val2 = 0;
            uint result = val1 + val2;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R1 = result;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          // bl_SetIQSkill
          ctx.R14 = 0x0808EC2B;
          Funcs.SetIQSkill(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808EC2A))) { return; }
        } else {
          // Clears the mask in all three bytes, using the mask shifted by 0, 8 and 16. For index
          // 10 the mask is 0x400, so byte 0 is unchanged and byte 1 loses 0x04.
          Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 3, 6, 0, 3);
          // ldrb_r0__r4_0
          ctx.R0 = Memory.Read8(ctx.R4, 1881174048);
          // bics_r0_r5
          ctx.R0 = ctx.R0 & ~(ctx.R5);
          // strb_r0__r4_0
          Memory.Write8(ctx.R4, (byte)ctx.R0);
          // asrs_r1_r5_8
          ctx.R1 = (uint)((int)ctx.R5 >> 8);
          // ldrb_r0__r4_1
          ctx.R0 = Memory.Read8(ctx.R4 + 1, 1885368416);
          // bics_r0_r1
          ctx.R0 = ctx.R0 & ~(ctx.R1);
          // strb_r0__r4_1
          Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
          // asrs_r1_r5_16
          {
            uint shifted = (uint)((int)ctx.R5 >> 16);
            // C receives bit 15 of R5, the last bit shifted out by a 16-place arithmetic shift.
            ctx.C = (ctx.R5 & 0x8000) != 0;
            ctx.R1 = shifted;
          }
          // ldrb_r0__r4_2
          ctx.R0 = Memory.Read8(ctx.R4 + 2, 1889562784);
          // bics_r0_r1
          ctx.R0 = ctx.R0 & ~(ctx.R1);
          // BICS sets only N and Z; C keeps the value set by the shift above.
          ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
          // strb_r0__r4_2
          Memory.Write8(ctx.R4 + 2, (byte)ctx.R0);
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // pop_r4_r6
        {
          uint popAddress = ctx.R13;
          ctx.R4 = Memory.Read32(popAddress, 1191200512); ctx.R5 = Memory.Read32(popAddress + 4, 1191200512); ctx.R6 = Memory.Read32(popAddress + 8, 1191200512);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
          ctx.R13 = ctx.R13 + 12;
        }
        // pop_r0
        ctx.R0 = Memory.Read32(ctx.R13, 3052451312); ctx.R13 += 4;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0 ? true : false);
        if ((ctx.R0 & ~(uint)(1)) != entryReturn) {
        // Popped addresses from 0x0808EBF6 through 0x0808EC2F raise a JumpError.
        if ((ctx.R0 & ~(uint)(1)) - 0x0808EBF6 < 58) throw Recomp.JumpError("ToggleIQSkill", 0x0808EC2E, ctx.R0);
        Recomp.IndirectJump(ctx, ctx.R0);
        }
      }
      public static void SetIQSkill(RecompContext ctx) {
        uint entryReturn = ctx.R14 & ~(uint)(1);
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint addr = ctx.R13;
        // stmdb_sp__r4_r7_r14
        Memory.Write32(addr - 20, ctx.R4);
        Memory.Write32(addr - 16, ctx.R5);
        Memory.Write32(addr - 12, ctx.R6);
        Memory.Write32(addr - 8, ctx.R7);
        Memory.Write32(addr - 4, ctx.R14);
        // this accounts for meminfo waitstate access time
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
        // Four registers and the link register were pushed, so the frame is 20 bytes and is
        // released by the pops at the end.
        ctx.R13 = addr - 20;
        // mov_r3_r0
        ctx.R3 = ctx.R0;
        // mov_r7_r1
        ctx.R7 = ctx.R1;
        // movs_r4_0
        ctx.R4 = 0;
        // ldr_r1
        ctx.R1 = 0x081076E4;
        // lsls_r0_r7_2
        ctx.R0 = ctx.R7 << 2;
        // adds_r0_r0_r1
        ctx.R0 = ctx.R0 + ctx.R1;
        // ldrh_r6__r0_2
        ctx.R6 = Loads.Halfword(ctx.R0 + 2, 536944641);
        // mov_r5_r1
        ctx.R5 = ctx.R1;
        // movs_r0_1
        ctx.R0 = 1;
        // mov_r12_r0
        ctx.R12 = ctx.R0;
        // Before the loop, R3 holds the field pointer, R7 the index to set, and R6 the halfword at
        // 0x081076E4 + 4 * index + 2. R5 walks the 4-byte table entries from the start, R4 counts
        // bit positions from 0, and R12 holds the constant 1.
        while (true) {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
          if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
          // ldrh_r0__r5_2
          ctx.R0 = Loads.Halfword(ctx.R5 + 2, 3507278092);
          {
            // cmp_r6_r0
            uint val1 = ctx.R6;
            uint val2 = ctx.R0;
            uint result = val1 - val2;
            // Only Z and C are updated; the branch below reads only Z.
            ctx.Z = result == 0; ctx.C = val1 >= val2;
          }
          // Entries whose halfword differs from R6 leave the field unchanged.
          if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          } else {
            // Clears bit R4 in all three bytes for each entry that shares the halfword, including
            // the entry for the requested index itself.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 3, 5, 1, 3);
            // mov_r1_r12
            ctx.R1 = ctx.R12;
            // lsls_r1_r1_r4
            ctx.R1 = Shifter.LSL(ctx.R1, ctx.R4 & 255);
            // ldrb_r0__r3_0
            ctx.R0 = Memory.Read8(ctx.R3, 1880649752);
            // bics_r0_r1
            ctx.R0 = ctx.R0 & ~(ctx.R1);
            // strb_r0__r3_0
            Memory.Write8(ctx.R3, (byte)ctx.R0);
            // asrs_r2_r1_8
            ctx.R2 = (uint)((int)ctx.R1 >> 8);
            // ldrb_r0__r3_1
            ctx.R0 = Memory.Read8(ctx.R3 + 1, 1884844120);
            // bics_r0_r2
            ctx.R0 = ctx.R0 & ~(ctx.R2);
            // strb_r0__r3_1
            Memory.Write8(ctx.R3 + 1, (byte)ctx.R0);
            // asrs_r1_r1_16
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            // ldrb_r0__r3_2
            ctx.R0 = Memory.Read8(ctx.R3 + 2, 1889038488);
            // bics_r0_r1
            ctx.R0 = ctx.R0 & ~(ctx.R1);
            // strb_r0__r3_2
            Memory.Write8(ctx.R3 + 2, (byte)ctx.R0);
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
          // adds_r5_4
          ctx.R5 = ctx.R5 + 4;
          // adds_r4_1
          ctx.R4 = ctx.R4 + 1;
          {
            // cmp_r4_23
            uint val1 = ctx.R4;
            uint val2 = 23;
            uint result = val1 - val2;
            ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
          }
          // Breaks once R4 exceeds 23, so entries 0 through 23 are compared, 24 in all.
          if (!ctx.Z && (ctx.N == ctx.V)) break;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        }
        // The requested bit is set only after the loop. Its own entry always matches R6, so
        // setting it first would let the loop clear it again.
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(2, 3, 6, 3, 3);
        // movs_r1_1
        ctx.R1 = 1;
        // lsls_r1_r1_r7
        ctx.R1 = Shifter.LSL(ctx.R1, ctx.R7 & 255);
        // ldrb_r2__r3_0
        ctx.R2 = Memory.Read8(ctx.R3, 1125139216);
        // adds_r0_r1_0
        {
          uint val1 = ctx.R1;
          uint val2 = 0;
          uint result = val1 + val2;
          // For index 18 the mask is 0x40000, so byte 0 and byte 1 are unchanged and byte 2 gains
          // 0x04.
          ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
        }
        // orrs_r0_r2
        ctx.R0 = ctx.R0 | ctx.R2;
        // strb_r0__r3_0
        Memory.Write8(ctx.R3, (byte)ctx.R0);
        // asrs_r0_r1_8
        ctx.R0 = (uint)((int)ctx.R1 >> 8);
        // ldrb_r2__r3_1
        ctx.R2 = Memory.Read8(ctx.R3 + 1, 1884844120);
        // orrs_r0_r2
        ctx.R0 = ctx.R0 | ctx.R2;
        // strb_r0__r3_1
        Memory.Write8(ctx.R3 + 1, (byte)ctx.R0);
        // asrs_r1_r1_16
        {
          uint shifted = (uint)((int)ctx.R1 >> 16);
          ctx.C = (ctx.R1 & 0x8000) != 0;
          ctx.R1 = shifted;
        }
        // ldrb_r0__r3_2
        ctx.R0 = Memory.Read8(ctx.R3 + 2, 1889104025);
        // orrs_r1_r0
        ctx.R1 = ctx.R1 | ctx.R0;
        // N and Z come from the full 32-bit OR, not from the stored byte.
        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
        // strb_r1__r3_2
        Memory.Write8(ctx.R3 + 2, (byte)ctx.R1);
        // pop_r4_r7
        {
          uint popAddress = ctx.R13;
          ctx.R4 = Memory.Read32(popAddress, 1191200512); ctx.R5 = Memory.Read32(popAddress + 4, 1191200512); ctx.R6 = Memory.Read32(popAddress + 8, 1191200512); ctx.R7 = Memory.Read32(popAddress + 12, 1191200512);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
          ctx.R13 = ctx.R13 + 16;
        }
        // pop_r0
        ctx.R0 = Memory.Read32(ctx.R13, 1994684132); ctx.R13 += 4;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0 ? true : false);
        if ((ctx.R0 & ~(uint)(1)) != entryReturn) {
        // Popped addresses from 0x0808EC32 through 0x0808EC93 raise a JumpError.
        if ((ctx.R0 & ~(uint)(1)) - 0x0808EC32 < 98) throw Recomp.JumpError("SetIQSkill", 0x0808EC8E, ctx.R0);
        Recomp.IndirectJump(ctx, ctx.R0);
        }
      }
      public static void SetDefaultIQSkills(RecompContext ctx) {
        uint entryReturn = ctx.R14 & ~(uint)(1);
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 2, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        uint addr = ctx.R13;
        // stmdb_sp__r4_r5_r14
        Memory.Write32(addr - 12, ctx.R4);
        Memory.Write32(addr - 8, ctx.R5);
        Memory.Write32(addr - 4, ctx.R14);
        // this accounts for meminfo waitstate access time
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
        // R5 keeps the field pointer and R4 the low byte of R1. Both are callee-saved, so
        // SetIQSkill leaves them intact across the calls below.
        ctx.R13 = addr - 12;
        // mov_r5_r0
        ctx.R5 = ctx.R0;
        // lsls_r4_r1_24
        ctx.R4 = ctx.R1 << 24;
        // lsrs_r4_r4_24
        ctx.R4 = ctx.R4 >> 24;
        // movs_r0_0
        ctx.R0 = 0;
        // strb_r0__r5_0
        Memory.Write8(ctx.R5, (byte)ctx.R0);
        // strb_r0__r5_1
        Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
        // strb_r0__r5_2
        Memory.Write8(ctx.R5 + 2, (byte)ctx.R0);
        // adds_r0_r5_0
        {
          // The three field bytes were zeroed just above, so the calls start from an empty set.
          uint val1 = ctx.R5;
          uint val2 = 0;
          uint result = val1 + val2;
          ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
        }
        // movs_r1_2
        ctx.N = 2 < 0; ctx.Z = 2 == 0; ctx.R1 = 2;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        // bl_SetIQSkill
        ctx.R14 = 0x0808ECAD;
        // Each SetIQSkill call first clears every bit whose table entry shares the new index's
        // halfword. A later call in this sequence can therefore clear a bit that an earlier call
        // set.
        Funcs.SetIQSkill(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808ECAC))) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
        // adds_r0_r5_0
        {
          uint val1 = ctx.R5;
          uint val2 = 0;
          uint result = val1 + val2;
          ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
        }
        // movs_r1_3
        ctx.N = 3 < 0; ctx.Z = 3 == 0; ctx.R1 = 3;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        // bl_SetIQSkill
        ctx.R14 = 0x0808ECB5;
        // The second call sets index 3.
        Funcs.SetIQSkill(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808ECB4))) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
        // adds_r0_r5_0
        {
          uint val1 = ctx.R5;
          uint val2 = 0;
          uint result = val1 + val2;
          ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
        }
        // movs_r1_22
        ctx.N = 22 < 0; ctx.Z = 22 == 0; ctx.R1 = 22;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        // bl_SetIQSkill
        ctx.R14 = 0x0808ECBD;
        // The third call sets index 22.
        Funcs.SetIQSkill(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808ECBC))) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
        // cmp_r4_0
        {
          uint val1 = ctx.R4;
          uint val2 = 0;
          uint result = val1 - val2;
          ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = val1 >= val2; ctx.V = (int)((val1 ^ val2) & (val1 ^ result)) < 0;
        }
        // A zero low byte in R1 skips the optional fourth call.
        if (ctx.Z) {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
        } else {
          Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
          // adds_r0_r5_0
          {
            uint val1 = ctx.R5;
            uint val2 = 0;
            uint result = val1 + val2;
            ctx.C = result < val1; ctx.V = (int)((val1 ^ result) & (val2 ^ result)) < 0; ctx.R0 = result;
          }
          // movs_r1_18
          ctx.N = 18 < 0; ctx.Z = 18 == 0; ctx.R1 = 18;
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
          // bl_SetIQSkill
          ctx.R14 = 0x0808ECC9;
          // Sets index 18 only when the second argument's low byte was nonzero.
          Funcs.SetIQSkill(ctx);
          if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)(0x0808ECC8))) { return; }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // pop_r4_r5
        {
          uint popAddress = ctx.R13;
          ctx.R4 = Memory.Read32(popAddress, 1191200512); ctx.R5 = Memory.Read32(popAddress + 4, 1191200512);
          Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 2);
          ctx.R13 = ctx.R13 + 8;
        }
        // pop_r0
        ctx.R0 = Memory.Read32(ctx.R13, 0); ctx.R13 += 4;
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0 ? true : false);
        if ((ctx.R0 & ~(uint)(1)) != entryReturn) {
        // Popped addresses from 0x0808EC96 through 0x0808ECCD raise a JumpError.
        if ((ctx.R0 & ~(uint)(1)) - 0x0808EC96 < 56) throw Recomp.JumpError("SetDefaultIQSkills", 0x0808ECCC, ctx.R0);
        Recomp.IndirectJump(ctx, ctx.R0);
        }
      }
    }
  }
}
