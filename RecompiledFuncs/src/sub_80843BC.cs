/*
 * Two routines read and update per-slot records through a CPU model: registers live in ctx, memory
 * goes through Memory and Loads, and every fetch and access adds cycles to Scheduler.Cycles, with
 * pending events run once NextEvent is reached. Each routine loops over slot indices 0 to 7 and
 * calls GetJobSlotInfo with the index in R0, which returns a record pointer in R0. sub_80843BC
 * sets a record's first byte to 8 when a chain of checks passes. sub_8084424 changes every first
 * byte equal to 8 into 9.
 */
using System.Diagnostics.CodeAnalysis;
using AGBModern;
using LibRecomp;
using u32 = System.UInt32;

namespace RecompiledFuncs;

public static partial class Funcs
{
  public static partial class Original
  {
    public static void sub_80843BC(RecompContext ctx)
    {
      // r15Prev is the entry link address with bit 0 cleared; on exit the popped return address is
      // compared with it to choose between a plain return and a dispatched jump.
      uint r15Prev = ctx.R14 & ~1u;
      Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 0, 1);
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
      u32 sp = ctx.R13;
      u32 dest = sp - 16;
      // Pushes R4, R5, R6 and R14 as one 16-byte block with the lowest register at the lowest
      // address, so the pops at the end read them back in the same order.
      Memory.Write32(dest + 0, ctx.R4);
      Memory.Write32(dest + 4, ctx.R5);
      Memory.Write32(dest + 8, ctx.R6);
      Memory.Write32(dest + 12, ctx.R14);
      // Removes the cycles saved because the four stores run as one sequential burst.
      Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 4);
      ctx.R13 = sp - 16;
      // Shifting left by 16 and then arithmetic right by 16 sign-extends the argument's low
      // halfword, e.g. 0x0001FFFF becomes 0xFFFFFFFF (-1); R6 keeps it for the offset-14 test.
      ctx.R0 = ctx.R0 << 16;
      ctx.R6 = (uint)((int)ctx.R0 >> 16);
      ctx.R4 = 0;
      // R5 = 0xFFFF masks both halfwords before they are compared.
      ctx.R5 = 65535;
      do
      {
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // Gives R0 = R4 & 0xFF as the index; C takes bit 23 of the shifted value, the last bit
        // moved out by the right shift.
        ctx.R0 = ctx.R4 << 24;
        u32 cmp1_0 = ctx.R0 >> 24;
        ctx.N = (int)cmp1_0 < 0;
        ctx.Z = cmp1_0 == 0;
        ctx.C = (ctx.R0 & 0x800000u) != 0;
        ctx.R0 = cmp1_0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address has bit 0 set. If an unwind cannot resume at that address with the
        // bit cleared, the method returns at once and leaves its pushed registers on the stack.
        ctx.R14 = 0x80843CFu;
        Funcs.GetJobSlotInfo(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80843CEu)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R3 = ctx.R0;
        // Only records whose first byte is 6 go on to the deeper checks.
        u32 ldr8s_0 = Memory.Read8(ctx.R3, 0xD11AD11Au);
        ctx.R0 = ldr8s_0;
        u32 cmp1_1 = ctx.R0 - 6;
        ctx.Z = cmp1_1 == 0;
        if (!ctx.Z)
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
          Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 2, 2, 3, 2);
          // Loads the pointer stored at 0x203B418, adds 1604 and reads the halfword there, to
          // compare with the record's halfword at offset 4.
          ctx.R0 = 0x203B418u;
          ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
          ctx.R1 = 1604u;
          ctx.R0 = ctx.R0 + ctx.R1;
          ctx.R0 = Loads.Halfword(ctx.R0, 0x1C291C29u);
          ctx.R2 = Loads.Halfword(ctx.R3 + 4u, 0x40014001u);
          ctx.R1 = ctx.R5;
          ctx.R1 = ctx.R1 & ctx.R0;
          ctx.R0 = ctx.R5;
          ctx.R0 = ctx.R0 & ctx.R2;
          u32 cmp1_2 = ctx.R1 - ctx.R0;
          ctx.Z = cmp1_2 == 0;
          if (!ctx.Z)
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
          else
          {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            u32 ldr8u_0 = Memory.Read8(ctx.R3 + 1u, 0xD005D005u);
            ctx.R0 = ldr8u_0;
            u32 r2_1 = ctx.R0;
            ctx.Z = r2_1 == 0;
            // The chain leaves Z set exactly when the byte at offset 1 is 0, 4, 2 or 1, because
            // any match skips the remaining tests; the if after the chain reads that Z.
            if (ctx.Z)
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
              u32 cmp1_3 = ctx.R0 - 4;
              ctx.Z = cmp1_3 == 0;
              if (ctx.Z)
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              }
              else
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                u32 cmp1_4 = ctx.R0 - 2;
                ctx.Z = cmp1_4 == 0;
                if (ctx.Z)
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                  u32 cmp1_5 = ctx.R0 - 1;
                  ctx.Z = cmp1_5 == 0;
                  if (!ctx.Z)
                  {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                  }
                }
              }
            }
            if (ctx.Z)
            {
              Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
              ctx.R1 = 14u;
              u32 ldr16s_0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 0xD101D101u);
              ctx.R0 = ldr16s_0;
              u32 cmp1_6 = ctx.R6 - ctx.R0;
              ctx.Z = cmp1_6 == 0;
              if (!ctx.Z)
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              }
              else
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // With all checks passed, the first byte becomes 8, which is the value sub_8084424
                // looks for.
                ctx.R0 = 8u;
                Memory.Write8(ctx.R3 + 0u, (byte)(ctx.R0 >> 0));
              }
            }
          }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The loop exits only when R4 is signed-greater than 7 (Z clear and N equal to V), so
        // indices 0 through 7 each run once; e.g. R4 = 8 gives 8 - 7 = 1, so Z, N and V are all
        // false.
        ctx.R4 = ctx.R4 + 1u;
        u32 cmp1_7 = ctx.R4;
        u32 cmp2_0 = 7u;
        u32 cmp1_8 = cmp1_7 - cmp2_0;
        ctx.N = (int)cmp1_8 < 0;
        ctx.Z = cmp1_8 == 0;
        ctx.C = cmp1_7 >= cmp2_0;
        ctx.V = ((((int)(cmp1_7 ^ cmp2_0)) & ((int)(cmp1_7 ^ cmp1_8))) < 0);
        if (!ctx.Z && ctx.N == ctx.V)
          break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } while (true);
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      u32 sp2 = ctx.R13;
      u32 src = sp2 + 0u;
      // Restores R4 to R6 in push order, then pops the saved R14 into R0 as the return target.
      ctx.R4 = Memory.Read32(src + 0, 0x47004700u);
      ctx.R5 = Memory.Read32(src + 4, 0x47004700u);
      ctx.R6 = Memory.Read32(src + 8, 0x47004700u);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(src, 3);
      ctx.R13 = sp2 + 12;
      u32 sp3 = ctx.R13;
      u32 src2 = sp3 + 0u;
      ctx.R0 = Memory.Read32(src2 + 0, 0xFFFFFFFFu);
      ctx.R13 = sp3 + 4;
      u32 retTarget = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(retTarget, (retTarget & 1) != 0);
      // A return to the entry link address needs no further action; any other target is
      // dispatched.
      if ((retTarget & ~1U) != r15Prev)
      {
        // The unsigned subtraction makes addresses below 0x80843BE wrap to large values, so only
        // targets from 0x80843BE to 0x8084423 fall inside this routine and raise JumpError.
        if ((retTarget & ~1U) - 0x80843BEu < 0x66u)
          throw Recomp.JumpError("sub_80843BC", 0x8084416u, retTarget);
        Recomp.IndirectJump(ctx, retTarget);
      }
    }

    public static void sub_8084424(RecompContext ctx)
    {
      // The same loop shape as sub_80843BC, saving only R4 and R14 and reading no argument.
      uint r15Prev = ctx.R14 & ~1u;
      Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
      if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
      u32 sp = ctx.R13;
      u32 dest = sp - 8;
      Memory.Write32(dest + 0, ctx.R4);
      Memory.Write32(dest + 4, ctx.R14);
      Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 2);
      ctx.R13 = sp - 8;
      ctx.R4 = 0;
      do
      {
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        ctx.R0 = ctx.R4 << 24;
        u32 cmp1_0 = ctx.R0 >> 24;
        ctx.N = (int)cmp1_0 < 0;
        ctx.Z = cmp1_0 == 0;
        ctx.C = (ctx.R0 & 0x800000u) != 0;
        ctx.R0 = cmp1_0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // As above, an unwind that cannot resume at this call site returns at once with R4 and R14
        // still pushed.
        ctx.R14 = 0x8084431u;
        Funcs.GetJobSlotInfo(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084430u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R1 = ctx.R0;
        u32 ldr8u_0 = Memory.Read8(ctx.R1, 0xD101D101u);
        ctx.R0 = ldr8u_0;
        // Each record whose first byte is 8 is moved to 9, and all other values are left
        // unchanged.
        u32 cmp1_1 = ctx.R0 - 8;
        ctx.Z = cmp1_1 == 0;
        if (!ctx.Z)
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R0 = 9u;
          Memory.Write8(ctx.R1 + 0u, (byte)(ctx.R0 >> 0));
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R4 = ctx.R4 + 1u;
        u32 cmp1_2 = ctx.R4;
        u32 cmp2_0 = 7u;
        u32 cmp1_3 = cmp1_2 - cmp2_0;
        ctx.N = (int)cmp1_3 < 0;
        ctx.Z = cmp1_3 == 0;
        ctx.C = cmp1_2 >= cmp2_0;
        ctx.V = ((((int)(cmp1_2 ^ cmp2_0)) & ((int)(cmp1_2 ^ cmp1_3))) < 0);
        // The same signed-greater-than-7 exit, giving indices 0 through 7.
        if (!ctx.Z && ctx.N == ctx.V)
          break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } while (true);
      Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      u32 sp2 = ctx.R13;
      u32 src = sp2 + 0u;
      ctx.R4 = Memory.Read32(src + 0, 0x47004700u);
      ctx.R13 = sp2 + 4;
      u32 sp3 = ctx.R13;
      u32 src2 = sp3 + 0u;
      ctx.R0 = Memory.Read32(src2 + 0, 0xB5F0B5F0u);
      ctx.R13 = sp3 + 4;
      u32 retTarget = ctx.R0;
      Scheduler.Cycles += CPUTiming.JumpCycles(retTarget, (retTarget & 1) != 0);
      if ((retTarget & ~1U) != r15Prev)
      {
        // Targets from 0x8084426 to 0x8084447 fall inside this routine and raise JumpError, while
        // lower addresses wrap past the bound.
        if ((retTarget & ~1U) - 0x8084426u < 0x22u)
          throw Recomp.JumpError("sub_8084424", 0x8084446u, retTarget);
        Recomp.IndirectJump(ctx, retTarget);
      }
    }
  }
}
