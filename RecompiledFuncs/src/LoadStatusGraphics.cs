/*
 * Three routines work on the emulated registers in RecompContext, charge cycles to Scheduler, and
 * read and write emulated memory through Memory and Loads. InitDungeonPokemonSprites makes sure a
 * block whose pointer is stored at address 33796312 exists, allocating and clearing it on first
 * use. It then zeroes the block's first word and calls LoadStatusGraphics for indices 1 to 16 with
 * R1 = 0. LoadStatusGraphics reads a 24-byte table entry for its index, works out a source offset
 * from that first word, and passes a copy to CpuCopy or ScheduleMemCopy. FreeDungeonPokemonSprites
 * releases the block and clears the pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime;
using System;
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes an index in R0 and a flag byte in R1. R4 to R9 are kept for the caller by the two
        /// pushes below and the matching pops at the end.
        /// </summary>
        public static void LoadStatusGraphics(RecompContext ctx) {
            // TARGET is the caller's return address with bit 0 cleared. The final jump counts as a
            // plain return only when the popped address equals it.
            uint TARGET = ctx.R14 & ~1u;
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(13,5,6,7,4);
            // Once the running cycle count reaches NextEvent, pending events are handled before
            // the body runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
      // Pushes R4 to R7 and R14 as five consecutive words starting at SP-20. SequentialSaving is
      // then subtracted from the cycle count for that burst of writes.
      uint sp_0 = ctx.R13;
      uint r13_0 = sp_0 -20;
      Memory.Write32(r13_0, ctx.R4);
      Memory.Write32(r13_0+4, ctx.R5);
      Memory.Write32(r13_0+8, ctx.R6);
      Memory.Write32(r13_0+12, ctx.R7);
      Memory.Write32(r13_0+16, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0,5);
      ctx.R13 = sp_0-20;
      // R8 and R9 are copied into R6 and R7 and pushed as a second two-word block. The pops at the
      // end undo the two blocks in reverse order, so the pushes and pops must stay paired.
      ctx.R7 = ctx.R9;
      ctx.R6 = ctx.R8;
      uint sp_1 = ctx.R13;
      uint r13_1 = sp_1 -8;
      Memory.Write32(r13_1, ctx.R6);
      Memory.Write32(r13_1+4, ctx.R7);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1,2);
      ctx.R13 = sp_1-8;
      // Shifting left and then logically right by 24 keeps only the low byte of R1, so 0x1FF
      // becomes 0xFF. R9 holds this byte until it picks the copy routine.
      ctx.R1 = ctx.R1 << (32-8);
      ctx.R1 = ctx.R1 >> (32-8);
      ctx.R9 = ctx.R1;
      // R0*2 + R0, shifted left by 3, gives R0*24, the entry stride. Index 2 gives offset 48 from
      // the table base loaded into R0.
      ctx.R1 = ctx.R0 << 1;
      ctx.R1 = ctx.R1 + ctx.R0;
      ctx.R1 = ctx.R1 << 3;
      ctx.R0 = 135063452;
      ctx.R1 = ctx.R1 + ctx.R0;
      // Entry fields go to registers as follows: +20 to R7, which is later added to the source;
      // +16 to R3, the second argument to __modsi3; +0 and +4 are multiplied together below.
      ctx.R7 = Loads.Word((ctx.R1 + 20), 0x680A680A);
      ctx.R3 = Loads.Word((ctx.R1 + 16), 0x68486848);
      ctx.R2 = Loads.Word((ctx.R1), 0x43504350);
      ctx.R0 = Loads.Word((ctx.R1 + 4), 0x01440144);
      Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
      ctx.R0 = unchecked(ctx.R2 * ctx.R0);
      // R4 = product*32, copied to R8, is the length argument for either copy and the multiplier
      // for the remainder. Fields of 2 and 3 give 6*32 = 192.
      ctx.R4 = ctx.R0 << 5;
      ctx.R8 = ctx.R4;
      // R5 = (field at +8 plus 811)*32, copied to R6. Adding 100728832 to it gives the first copy
      // argument. A field of 1 gives 812*32 = 25984.
      ctx.R0 = Loads.Word((ctx.R1 + 8), 0x18401840);
      ctx.R1 = 811;
      ctx.R0 = ctx.R0 + ctx.R1;
      ctx.R5 = ctx.R0 << 5;
      ctx.R6 = ctx.R5;
      // Follows the pointer stored at 33796312 and reads the first word of that block.
      // InitDungeonPokemonSprites sets this word to 0 before its calls.
      ctx.R0 = 33796312;
      ctx.R0 = Loads.Word((ctx.R0), 0x28002800);
      ctx.R0 = Loads.Word((ctx.R0), 0xDA00DA00);
      // Compares the value with zero as a signed number. When it is negative (N differs from V), 3
      // is added so the arithmetic shift by 2 rounds toward zero, like a signed division by 4. For
      // example, -5 becomes -2 and then -1, while -5 >> 2 alone would give -2.
      uint tmp_0 = ctx.R0;
      uint tmp_1 = 0;
      uint tmp_2 = tmp_0 - tmp_1;
      ctx.N = ((int)(tmp_2)) < 0;
      ctx.V = ((int)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2))) < 0;
      if (ctx.N == ctx.V) {Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);}
      else {
          Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
      
      ctx.R0 = ctx.R0 + 3;
      }
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = (uint)((int)ctx.R0 >> 2);
      // R1 = R3, with the flags of a register move. __modsi3 receives the quotient in R0 and the
      // +16 field in R1, and its result comes back in R0.
      uint tmp_3 = ctx.R3;
      uint tmp_4 = 0;
      uint tmp_5 = tmp_3 + tmp_4;
      ctx.N = ((int)(tmp_5)) < 0;
      ctx.Z = tmp_5 == 0;
      ctx.C = tmp_5 <  tmp_3;
      ctx.V = ((int)((tmp_3 ^ tmp_5) & (tmp_4 ^ tmp_5))) < 0;
      ctx.R1 = tmp_5;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      // R14 is set to the return address before each call. Afterwards, if the callee is unwinding,
      // execution continues here only when TryResumeAt accepts R14 with its low bit cleared;
      // otherwise this routine returns at once without restoring registers.
      ctx.R14 = 134280773;
      Funcs.__modsi3(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280772)) return;
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5,1,1,1,1);
      Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
      // Source = remainder*R4 + 135063860 + the +20 field. A remainder of 0 leaves R1 = 135063860
      // plus that field.
      ctx.R0 = unchecked(ctx.R4 * ctx.R0);
      ctx.R1 = 135063860;
      ctx.R0 = ctx.R0 + ctx.R1;
      ctx.R1 = ctx.R7 + ctx.R0;
      // The byte saved in R9 picks the routine: zero calls CpuCopy, anything else calls
      // ScheduleMemCopy. R6 equals R5 and R8 equals R4, so both paths pass R0 = R5 + 100728832,
      // the computed R1, and R2 = R4.
      ctx.R2 = ctx.R9;
      uint tmp_6 = ctx.R2;
      ctx.Z = tmp_6 == 0;
      if (ctx.Z) {
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
      
      ctx.R2 = 100728832;
      uint tmp_10 = ctx.R6;
      uint tmp_11 = 100728832;
      uint tmp_12 = tmp_10 + tmp_11;
      ctx.N = ((int)(tmp_12)) < 0;
      ctx.Z = tmp_12 == 0;
      ctx.C = tmp_12 <  tmp_10;
      ctx.V = ((int)((tmp_10 ^ tmp_12) & (tmp_11 ^ tmp_12))) < 0;
      ctx.R0 = tmp_12;
      ctx.R2 = ctx.R8;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280831;
      Funcs.CpuCopy(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280830)) return;
      }
      else {
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
      
      ctx.R2 = 100728832;
      ctx.R0 = ctx.R5 + ctx.R2;
      uint tmp_7 = ctx.R4;
      uint tmp_8 = 0;
      uint tmp_9 = tmp_7 + tmp_8;
      ctx.N = ((int)(tmp_9)) < 0;
      ctx.Z = tmp_9 == 0;
      ctx.C = tmp_9 <  tmp_7;
      ctx.V = ((int)((tmp_7 ^ tmp_9) & (tmp_8 ^ tmp_9))) < 0;
      ctx.R2 = tmp_9;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280797;
      Funcs.ScheduleMemCopy(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280796)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      }
      // Pops the saved R8 and R9 into R3 and R4 and moves them back, then pops R4 to R7. This
      // reverses the two pushes, so SP returns to its entry value after the final pop.
      Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1,0,2,1,2);
      uint sp_2 = ctx.R13;
      uint r13_2 = sp_2 ;
      ctx.R3 = Memory.Read32(r13_2, 0x46A146A1);
      ctx.R4 = Memory.Read32(r13_2+4, 0x46A146A1);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_2,2);
      ctx.R13 = sp_2+8;
      ctx.R8 = ctx.R3;
      ctx.R9 = ctx.R4;
      uint sp_3 = ctx.R13;
      uint r13_3 = sp_3 ;
      ctx.R4 = Memory.Read32(r13_3, 0x47004700);
      ctx.R5 = Memory.Read32(r13_3+4, 0x47004700);
      ctx.R6 = Memory.Read32(r13_3+8, 0x47004700);
      ctx.R7 = Memory.Read32(r13_3+12, 0x47004700);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_3,4);
      ctx.R13 = sp_3+16;
      uint sp_4 = ctx.R13;
      uint r13_4 = sp_4 ;
      // The saved R14 is popped into R0, so R0 carries no result back to the caller.
      ctx.R0 = Memory.Read32(r13_4, 0);
      ctx.R13 = sp_4+4;
      ulong r0_jump_32 = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles((uint)r0_jump_32,(r0_jump_32 & 1) != 0);
      // A matching address is a normal return. A mismatch inside 0x0800F602 to 0x0800F690 throws
      // JumpError, and any other address is dispatched through IndirectJump.
      if ((r0_jump_32 & ~1ul) != TARGET) {if ((r0_jump_32 & ~1ul) >= 0x0800F602 && (r0_jump_32 & ~1ul) < 0x0800F690) {throw Recomp.JumpError("LoadStatusGraphics", 134280840, (uint)r0_jump_32);}Recomp.IndirectJump(ctx,(uint)r0_jump_32);}
      }

        /// <summary>
        /// Takes no register arguments. R5 holds the pointer-cell address 33796312 throughout, and
        /// LoadStatusGraphics restores R5 before each return.
        /// </summary>
        public static void InitDungeonPokemonSprites(RecompContext ctx) {
            uint TARGET = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,2,1,2,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
      uint sp_0 = ctx.R13;
      uint r13_0 = sp_0 -12;
      Memory.Write32(r13_0, ctx.R4);
      Memory.Write32(r13_0+4, ctx.R5);
      Memory.Write32(r13_0+8, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0,3);
      ctx.R13 = sp_0-12;
      // If the cell already holds a nonzero pointer, allocation and clearing are skipped, so
      // repeated calls reuse the same block.
      ctx.R5 = 33796312;
      ctx.R0 = Loads.Word((ctx.R5), 0xD108D108);
      uint tmp_0 = ctx.R0;
      uint tmp_1 = 0;
      uint tmp_2 = tmp_0 - tmp_1;
      ctx.Z = tmp_2 == 0;
      ctx.C = tmp_0 >= tmp_1;
      ctx.V = ((int)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2))) < 0;
      if (!ctx.Z) {Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);}
      else {
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4,1,1,0,1);
      
      // MemoryAlloc receives R0 = 1412 and R1 = 12. The pointer it returns in R0 is stored into
      // the cell and then passed straight to MemoryClear8 with R1 = 1412.
      ctx.R4 = 1412;
      uint tmp_3 = ctx.R4;
      uint tmp_4 = 0;
      uint tmp_5 = tmp_3 + tmp_4;
      ctx.C = tmp_5 <  tmp_3;
      ctx.V = ((int)((tmp_3 ^ tmp_5) & (tmp_4 ^ tmp_5))) < 0;
      ctx.R0 = tmp_5;
      uint tmp_6 = 12;
      ctx.N = ((int)(tmp_6)) < 0;
      ctx.Z = tmp_6 == 0;
      ctx.R1 = tmp_6;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280869;
      Funcs.MemoryAlloc(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280868)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(2,1,1,0,0);
      Memory.Write32((ctx.R5), ctx.R0);
      uint tmp_7 = ctx.R4;
      uint tmp_8 = 0;
      uint tmp_9 = tmp_7 + tmp_8;
      ctx.N = ((int)(tmp_9)) < 0;
      ctx.Z = tmp_9 == 0;
      ctx.C = tmp_9 <  tmp_7;
      ctx.V = ((int)((tmp_7 ^ tmp_9) & (tmp_8 ^ tmp_9))) < 0;
      ctx.R1 = tmp_9;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280877;
      Funcs.MemoryClear8(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280876)) return;
      }
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3,1,2,0,1);
      // Reloads the pointer and writes 0 to the block's first word. LoadStatusGraphics reads this
      // word before dividing by 4 and taking the remainder.
      ctx.R1 = Loads.Word((ctx.R5), 0x60086008);
      ctx.R0 = 0;
      Memory.Write32((ctx.R1), ctx.R0);
      // Sixteen calls follow, with R0 = 1 through 16 and R1 = 0. The zero in R1 sends each call
      // down the CpuCopy path. If a call unwinds and resuming fails, the later indices are not
      // loaded.
      ctx.R0 = 1;
      uint tmp_10 = 0;
      ctx.N = ((int)(tmp_10)) < 0;
      ctx.Z = tmp_10 == 0;
      ctx.R1 = tmp_10;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280891;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280890)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 2;
      uint tmp_11 = 0;
      ctx.N = ((int)(tmp_11)) < 0;
      ctx.Z = tmp_11 == 0;
      ctx.R1 = tmp_11;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280899;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280898)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 3;
      uint tmp_12 = 0;
      ctx.N = ((int)(tmp_12)) < 0;
      ctx.Z = tmp_12 == 0;
      ctx.R1 = tmp_12;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280907;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280906)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 4;
      uint tmp_13 = 0;
      ctx.N = ((int)(tmp_13)) < 0;
      ctx.Z = tmp_13 == 0;
      ctx.R1 = tmp_13;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280915;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280914)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 5;
      uint tmp_14 = 0;
      ctx.N = ((int)(tmp_14)) < 0;
      ctx.Z = tmp_14 == 0;
      ctx.R1 = tmp_14;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280923;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280922)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 6;
      uint tmp_15 = 0;
      ctx.N = ((int)(tmp_15)) < 0;
      ctx.Z = tmp_15 == 0;
      ctx.R1 = tmp_15;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280931;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280930)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 7;
      uint tmp_16 = 0;
      ctx.N = ((int)(tmp_16)) < 0;
      ctx.Z = tmp_16 == 0;
      ctx.R1 = tmp_16;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280939;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280938)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 8;
      uint tmp_17 = 0;
      ctx.N = ((int)(tmp_17)) < 0;
      ctx.Z = tmp_17 == 0;
      ctx.R1 = tmp_17;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280947;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280946)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 9;
      uint tmp_18 = 0;
      ctx.N = ((int)(tmp_18)) < 0;
      ctx.Z = tmp_18 == 0;
      ctx.R1 = tmp_18;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280955;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280954)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 10;
      uint tmp_19 = 0;
      ctx.N = ((int)(tmp_19)) < 0;
      ctx.Z = tmp_19 == 0;
      ctx.R1 = tmp_19;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280963;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280962)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 11;
      uint tmp_20 = 0;
      ctx.N = ((int)(tmp_20)) < 0;
      ctx.Z = tmp_20 == 0;
      ctx.R1 = tmp_20;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280971;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280970)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 12;
      uint tmp_21 = 0;
      ctx.N = ((int)(tmp_21)) < 0;
      ctx.Z = tmp_21 == 0;
      ctx.R1 = tmp_21;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280979;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280978)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 13;
      uint tmp_22 = 0;
      ctx.N = ((int)(tmp_22)) < 0;
      ctx.Z = tmp_22 == 0;
      ctx.R1 = tmp_22;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280987;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280986)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 14;
      uint tmp_23 = 0;
      ctx.N = ((int)(tmp_23)) < 0;
      ctx.Z = tmp_23 == 0;
      ctx.R1 = tmp_23;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134280995;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134280994)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 15;
      uint tmp_24 = 0;
      ctx.N = ((int)(tmp_24)) < 0;
      ctx.Z = tmp_24 == 0;
      ctx.R1 = tmp_24;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134281003;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134281002)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
      ctx.R0 = 16;
      uint tmp_25 = 0;
      ctx.N = ((int)(tmp_25)) < 0;
      ctx.Z = tmp_25 == 0;
      ctx.R1 = tmp_25;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134281011;
      Funcs.LoadStatusGraphics(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134281010)) return;
      // Pops R4 and R5, then the return address into R0, mirroring the three-word push at entry.
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
      uint sp_1 = ctx.R13;
      uint r13_1 = sp_1 ;
      ctx.R4 = Memory.Read32(r13_1, 0x47004700);
      ctx.R5 = Memory.Read32(r13_1+4, 0x47004700);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1,2);
      ctx.R13 = sp_1+8;
      uint sp_2 = ctx.R13;
      uint r13_2 = sp_2 ;
      ctx.R0 = Memory.Read32(r13_2, 0xB0D8B0D8);
      ctx.R13 = sp_2+4;
      ulong r0_jump_34 = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles((uint)r0_jump_34,(r0_jump_34 & 1) != 0);
      // Same exit rule as LoadStatusGraphics: matching TARGET returns, an address in 0x0800F692 to
      // 0x0800F740 throws JumpError, and anything else goes to IndirectJump.
      if ((r0_jump_34 & ~1ul) != TARGET) {if ((r0_jump_34 & ~1ul) >= 0x0800F692 && (r0_jump_34 & ~1ul) < 0x0800F740) {throw Recomp.JumpError("InitDungeonPokemonSprites", 134281014, (uint)r0_jump_34);}Recomp.IndirectJump(ctx,(uint)r0_jump_34);}
      }

        /// <summary>
        /// Frees the block whose pointer is stored at 33796312 and clears the cell. When the cell
        /// already holds zero, nothing is freed, so a second call, or one made before
        /// InitDungeonPokemonSprites, only restores registers and returns.
        /// </summary>
        public static void FreeDungeonPokemonSprites(RecompContext ctx) {
            uint TARGET = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,2,1,2,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
      uint sp_0 = ctx.R13;
      uint r13_0 = sp_0 -8;
      Memory.Write32(r13_0, ctx.R4);
      Memory.Write32(r13_0+4, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_0,2);
      ctx.R13 = sp_0-8;
      ctx.R4 = 33796312;
      ctx.R0 = Loads.Word((ctx.R4), 0xD003D003);
      uint tmp_0 = ctx.R0;
      uint tmp_1 = 0;
      uint tmp_2 = tmp_0 - tmp_1;
      ctx.N = ((int)(tmp_2)) < 0;
      ctx.Z = tmp_2 == 0;
      ctx.C = tmp_0 >= tmp_1;
      ctx.V = ((int)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2))) < 0;
      if (ctx.Z) {Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);}
      else {
      Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      ctx.R14 = 134281039;
      // MemoryFree receives the pointer in R0. The cell is then zeroed through R4, so a later
      // InitDungeonPokemonSprites sees zero and allocates again instead of reusing the released
      // block.
      Funcs.MemoryFree(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134281038)) return;
      Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
      uint tmp_3 = 0;
      ctx.N = ((int)(tmp_3)) < 0;
      ctx.Z = tmp_3 == 0;
      ctx.R0 = tmp_3;
      Memory.Write32((ctx.R4), ctx.R0);
      }
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
      uint sp_1 = ctx.R13;
      uint r13_1 = sp_1 ;
      // Restores R4 and pops the return address into R0. The range check that follows decides
      // between a plain return, JumpError and IndirectJump, as in the other two routines.
      ctx.R4 = Memory.Read32(r13_1, 0x47004700);
      ctx.R13 = sp_1+4;
      uint sp_2 = ctx.R13;
      uint r13_2 = sp_2 ;
      ctx.R0 = Memory.Read32(r13_2, 0xB0D8B0D8);
      ctx.R13 = sp_2+4;
      ulong r0_jump_22 = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles((uint)r0_jump_22,(r0_jump_22 & 1) != 0);
      if ((r0_jump_22 & ~1ul) != TARGET) {if ((r0_jump_22 & ~1ul) >= 0x0800F742 && (r0_jump_22 & ~1ul) < 0x0800F75C) {throw Recomp.JumpError("FreeDungeonPokemonSprites", 134281046, (uint)r0_jump_22);}Recomp.IndirectJump(ctx,(uint)r0_jump_22);}
      }
    }
}
