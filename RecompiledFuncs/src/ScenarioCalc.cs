/*
 * Runs a scenario-value update on the shared RecompContext registers and emulated memory. It
 * sign-extends the id in R0, reads two stored words for that id through GetScriptVarScenario, logs
 * them with the incoming values, and passes the incoming R1 and R2 to SetScriptVarArrayValue for
 * that id. Id-specific follow-ups come next: id 3 may call SetScriptVarValue and, for R1 in 1 to
 * 27, award achievements 0 to 2 from ScriptVarScenarioAfter; id 4 may award 4 and 5, and id 12 may
 * award 3, from ScriptVarScenarioBefore. Each call sets R14 first and checks Recomp.IsUnwinding
 * afterwards. Scheduler.Cycles is charged before each block.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
      public static void ScenarioCalc(RecompContext ctx)
      {
        // Bit 0 is cleared so this value can be compared with the popped return target at the end;
        // the resume addresses below use the same even form.
        uint ra = ctx.R14 & 0xFFFFFFFE; // Extract return address

        // Cycles are charged before any work. If the total reaches the next scheduled event,
        // pending events are handled before this routine changes any register or memory.
        Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
          Recomp.HandleEvents(ctx);
        }
        // Pushes R4, R5, R6 and R14 as four words below the incoming SP, lowest address first; the
        // epilogue pops them from the same slots in the same order.
        var _bx = ctx.R13;
        var _sp = ((uint)(_bx - 16));
        Memory.Write32(_sp, ctx.R4);
        Memory.Write32((uint)(_sp + 4), ctx.R5);
        Memory.Write32((uint)(_sp + 8), ctx.R6);
        Memory.Write32((uint)(_sp + 12), ctx.R14);
        // Rebates cycles when CPUTiming finds the four stores at this address form a sequential
        // access.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
        ctx.R13 = (uint)(_bx - 16);
        // Reserves 20 bytes of locals. Slots 0, 4 and 8 become stack arguments for Log, and slots
        // 12 and 16 are passed by address to GetScriptVarScenario and read back after it.
        ctx.R13 = ((uint)(ctx.R13 - 20));
        // R5 and R6 carry the incoming R1 and R2 through the rest of the routine, while R1 and R2
        // are reused for call arguments; the pushed copies of R5 and R6 are restored on exit.
        ctx.R5 = ctx.R1;
        ctx.R6 = ctx.R2;
        // Sign-extends the low 16 bits of R0 into R4. For example, 0x0000FFFF becomes 0xFFFF0000
        // after the left shift and 0xFFFFFFFF (-1) after the arithmetic shift back, while
        // 0x00010003 becomes 3.
        ctx.R0 <<= 16;
        ctx.R4 = (uint)((int)ctx.R0 >> 16);
        // GetScriptVarScenario gets R0 = id, R1 = address of slot 12 and R2 = address of slot 16;
        // the flag-setting add that follows only copies R4 into R0.
        ctx.R2 = ((uint)(ctx.R13 + 16));
        {uint op1 = ctx.R4; uint op2 = 0; uint result = (uint)(op1 + op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0; ctx.R0 = result;}
        ctx.R1 = ((uint)(ctx.R13 + 12));
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The return address has bit 0 set. If the callee leaves an unwinding state, execution
        // resumes at the same address with bit 0 cleared, or this routine returns at once when
        // TryResumeAt fails.
        ctx.R14 = 0x08001BCB; // Return address
        Funcs.GetScriptVarScenario(ctx); // Call function
        // Check for unwinding after function call
        if (Recomp.IsUnwinding)
        {
            if (!Recomp.TryResumeAt(0x08001BCA)) return;
        }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 5, 1);
        // Log receives 6 in R0, this constant in R1, the id in R2 and slot 12 in R3. On the stack
        // it receives slot 16 followed by the incoming R1 and R2 values.
        ctx.R1 = 0x080B72CC;
        ctx.R3 = Loads.Word(ctx.R13 + 12, 0x90009000);
        ctx.R0 = Loads.Word(ctx.R13 + 16, 0x95019501);
        // These three stores overwrite locals 0, 4 and 8 at SP, which is where arguments beyond
        // R0-R3 are passed.
        Memory.Write32(ctx.R13, ctx.R0);
        Memory.Write32((uint)(ctx.R13 + 4), ctx.R5);
        Memory.Write32((uint)(ctx.R13 + 8), ctx.R6);
        ctx.R0 = 6;
        {uint op1 = ctx.R4; uint op2 = 0; uint result = (uint)(op1 + op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0; ctx.R2 = result;}
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08001BDF; // Return address
        Funcs.Log(ctx); // Call function
        // Check for unwinding after function call
        if (Recomp.IsUnwinding)
        {
            if (!Recomp.TryResumeAt(0x08001BDE)) return;
        }
        // Only id 3 compares the new pair against the words read into slots 12 and 16.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {uint op1 = ctx.R4; uint op2 = 0x3; uint result = (uint)(op1 - op2); ctx.Z = result == 0;}
        if (ctx.Z)
        {
          Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
          // The stored first word is compared with the incoming R1 (kept in R5); the second word
          // is compared with R6 only if the first matches.
          ctx.R0 = Loads.Word(ctx.R13 + 12, 0xD102D102);
          {uint op1 = ctx.R5; uint op2 = ctx.R0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = (uint)op2 <= (uint)op1; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
          // unchanged becomes true only when both words match. A mismatch on either one, for
          // example the same first value with a different second value, leaves it false.
          bool unchanged = false;
          if (ctx.Z)
          {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13 + 16, 0xD004D004);
            {uint op1 = ctx.R6; uint op2 = ctx.R0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = (uint)op2 <= (uint)op1; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
            if (ctx.Z)
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              unchanged = true;
            }
          }
          else
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
          if (!unchanged)
          {
            // When id 3's pair differs from the stored pair, SetScriptVarValue is called with R0 =
            // 0, R1 = 0x19 and R2 = 0, before the new values are stored.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 0x19;
            {uint op1 = 0x0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = result;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001BF9; // Return address
            Funcs.SetScriptVarValue(ctx); // Call function
            // Check for unwinding after function call
            if (Recomp.IsUnwinding)
            {
              if (!Recomp.TryResumeAt(0x08001BF8)) return;
            }
          }
        }
        else
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        // Runs for every id: SetScriptVarArrayValue gets R0 = 0, R1 = id, R2 = 0 and R3 = the
        // incoming R1 value.
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.R1 = ctx.R4;
        ctx.R2 = 0;
        {uint op1 = ctx.R5; uint op2 = 0; uint result = (uint)(op1 + op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0; ctx.R3 = result;}
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08001C05; // Return address
        Funcs.SetScriptVarArrayValue(ctx); // Call function
        // Check for unwinding after function call
        if (Recomp.IsUnwinding)
        {
          if (!Recomp.TryResumeAt(0x08001C04)) return;
        }
        // The second store for the same id uses R2 = 1 and R3 = the incoming R2 value, so the R1
        // value is always stored first.
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R0 = 0;
        ctx.R1 = ctx.R4;
        ctx.R2 = 1;
        {uint op1 = ctx.R6; uint op2 = 0; uint result = (uint)(op1 + op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0; ctx.R3 = result;}
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08001C11; // Return address
        Funcs.SetScriptVarArrayValue(ctx); // Call function
        // Check for unwinding after function call
        if (Recomp.IsUnwinding)
        {
          if (!Recomp.TryResumeAt(0x08001C10)) return;
        }
        // Dispatches on the id. Id 4 is matched first; ids above 4 (compared signed, so a negative
        // id never goes there) reach the check for 12; ids below 4 reach the check for 3.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        {uint op1 = ctx.R4; uint op2 = 0x4; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
        if (ctx.Z)
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // Calls ScriptVarScenarioBefore with 4, 0x1F, 0. Only the low byte of its R0 result is
          // tested, because the shift by 24 discards the upper bits.
          ctx.R0 = 0x4;
          ctx.R1 = 0x1F;
          {uint op1 = 0x0; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R2 = op1;}
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08001C81; // Return address
          Funcs.ScriptVarScenarioBefore(ctx); // Call function
          // Check for unwinding after function call
          if (Recomp.IsUnwinding)
          {
            if (!Recomp.TryResumeAt(0x08001C80)) return;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
          ctx.R0 = (uint)(ctx.R0 << 24);
          {uint op1 = ctx.R0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
          // A zero low byte takes the else branch and calls SetAdventureAchievement with 4; for
          // example, a result of 0x100 shifts to 0 and awards.
          if (!ctx.Z)
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
          else
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint op1 = 0x4; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R0 = op1;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001C8D; // Return address
            Funcs.SetAdventureAchievement(ctx); // Call function
            // Check for unwinding after function call
            if (Recomp.IsUnwinding)
            {
              if (!Recomp.TryResumeAt(0x08001C8C)) return;
            }
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
          // Repeats the same test for 0x20 and awards 5 on a zero low byte. The two checks are
          // independent, so one pass can award both.
          ctx.R0 = 0x4;
          ctx.R1 = 0x20;
          {uint op1 = 0x0; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R2 = op1;}
          Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          ctx.R14 = 0x08001C97; // Return address
          Funcs.ScriptVarScenarioBefore(ctx); // Call function
          // Check for unwinding after function call
          if (Recomp.IsUnwinding)
          {
            if (!Recomp.TryResumeAt(0x08001C96)) return;
          }
          Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
          ctx.R0 = (uint)(ctx.R0 << 24);
          {uint op1 = ctx.R0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
          if (!ctx.Z)
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
          else
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint op1 = 0x5; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R0 = op1;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001CA3; // Return address
            Funcs.SetAdventureAchievement(ctx); // Call function
            // Check for unwinding after function call
            if (Recomp.IsUnwinding)
            {
              if (!Recomp.TryResumeAt(0x08001CA2)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
          }
        }
        else
        {
          Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
          {uint op1 = ctx.R4; uint op2 = 0x4; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
          // Z clear with N equal to V is a signed greater-than. Id 5 gives 1, with N and V clear,
          // and goes on; id -1 gives -5, with N set and V clear, and falls to the else branch.
          if (!ctx.Z && ctx.N == ctx.V)
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint op1 = ctx.R4; uint op2 = 0xC; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
            // Only id 12 has work above 4; other larger ids just charge cycles and fall through to
            // the epilogue.
            if (ctx.Z)
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
              // ScriptVarScenarioBefore is called with 12, 0x37, 2, and a zero low byte in its
              // result awards 3.
              ctx.R0 = 0xC;
              ctx.R1 = 0x37;
              {uint op1 = 0x2; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R2 = op1;}
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              ctx.R14 = 0x08001CAF; // Return address
              Funcs.ScriptVarScenarioBefore(ctx); // Call function
              // Check for unwinding after function call
              if (Recomp.IsUnwinding)
              {
                if (!Recomp.TryResumeAt(0x08001CAE)) return;
              }
              Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
              ctx.R0 = (uint)(ctx.R0 << 24);
              {uint op1 = ctx.R0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
              if (!ctx.Z)
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              }
              else
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint op1 = 0x3; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R0 = op1;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08001CBB; // Return address
                Funcs.SetAdventureAchievement(ctx); // Call function
                // Check for unwinding after function call
                if (Recomp.IsUnwinding)
                {
                  if (!Recomp.TryResumeAt(0x08001CBA)) return;
                }
              }
            }
            else
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
          }
          else
          {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint op1 = ctx.R4; uint op2 = 0x3; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
            // For id 3, the incoming R1 value in R5 must lie in 1 to 27. Subtracting 1 and
            // comparing unsigned with 0x1A rejects 0, which wraps to 0xFFFFFFFF, and rejects
            // anything from 28 up.
            if (ctx.Z)
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
              ctx.R0 = ((uint)(ctx.R5 - 1));
              {uint op1 = ctx.R0; uint op2 = 0x1A; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
              // C set with Z clear means unsigned higher. For example, R5 = 28 gives 27 > 26 and
              // skips, while R5 = 27 gives 26, equal to 0x1A, and proceeds.
              if (ctx.C && !ctx.Z)
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
              }
              else
              {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 0 minus 1 puts 0xFFFFFFFF (-1) into R2, so ScriptVarScenarioAfter is called with
                // 3, 8, -1.
                ctx.R2 = 0x1;
                {uint op1 = 0x0; uint op2 = ctx.R2; uint result = (uint)(op1 - op2); ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0; ctx.R2 = result;}
                ctx.R0 = 0x3;
                {uint op1 = 0x8; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R1 = op1;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08001C3D; // Return address
                Funcs.ScriptVarScenarioAfter(ctx); // Call function
                // Check for unwinding after function call
                if (Recomp.IsUnwinding)
                {
                  if (!Recomp.TryResumeAt(0x08001C3C)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                {uint op1 = ctx.R0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
                // Unlike the Before checks, an award follows here when the result's low byte is
                // nonzero; SetAdventureAchievement then gets 0.
                if (ctx.Z)
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                  {uint op1 = 0x0; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R0 = op1;}
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                  ctx.R14 = 0x08001C49; // Return address
                  Funcs.SetAdventureAchievement(ctx); // Call function
                  // Check for unwinding after function call
                  if (Recomp.IsUnwinding)
                  {
                    if (!Recomp.TryResumeAt(0x08001C48)) return;
                  }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The second check uses 3, 0xB, 3 and awards 1 on a nonzero low byte.
                ctx.R0 = 0x3;
                ctx.R1 = 0xB;
                {uint op1 = 0x3; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R2 = op1;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08001C53; // Return address
                Funcs.ScriptVarScenarioAfter(ctx); // Call function
                // Check for unwinding after function call
                if (Recomp.IsUnwinding)
                {
                  if (!Recomp.TryResumeAt(0x08001C52)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                {uint op1 = ctx.R0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
                if (ctx.Z)
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                  {uint op1 = 0x1; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R0 = op1;}
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                  ctx.R14 = 0x08001C5F; // Return address
                  Funcs.SetAdventureAchievement(ctx); // Call function
                  // Check for unwinding after function call
                  if (Recomp.IsUnwinding)
                  {
                    if (!Recomp.TryResumeAt(0x08001C5E)) return;
                  }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The third check uses 3, 0x11, 0 and awards 2 on a nonzero low byte. All three
                // checks run independently of each other's outcome.
                ctx.R0 = 0x3;
                ctx.R1 = 0x11;
                {uint op1 = 0x0; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R2 = op1;}
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08001C69; // Return address
                Funcs.ScriptVarScenarioAfter(ctx); // Call function
                // Check for unwinding after function call
                if (Recomp.IsUnwinding)
                {
                  if (!Recomp.TryResumeAt(0x08001C68)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                {uint op1 = ctx.R0; uint op2 = 0x0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (uint)op1 >= (uint)op2; ctx.V = ((op1 ^ op2) & (op1 ^ result)) >> 31 != 0;}
                if (ctx.Z)
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                  Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                  {uint op1 = 0x2; ctx.N = (int)op1 < 0; ctx.Z = op1 == 0; ctx.R0 = op1;}
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                  ctx.R14 = 0x08001C75; // Return address
                  Funcs.SetAdventureAchievement(ctx); // Call function
                  // Check for unwinding after function call
                  if (Recomp.IsUnwinding)
                  {
                    if (!Recomp.TryResumeAt(0x08001C74)) return;
                  }
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                  Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
              }
            }
            else
            {
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
              Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
          }
        }
        // The epilogue drops the 20-byte local frame, then restores R4-R6 from the slots pushed at
        // entry.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        ctx.R13 = ((uint)(ctx.R13 + 20));
        var _ax = ctx.R13;
        var _popSp = ((uint)_ax);
        ctx.R4 = Memory.Read32(_popSp, 0x47004700);
        ctx.R5 = Memory.Read32((uint)(_popSp + 4), 0x47004700);
        ctx.R6 = Memory.Read32((uint)(_popSp + 8), 0x47004700);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_popSp, 3);
        // The saved R14 is loaded through R0, so on exit R0 holds that return address rather than
        // any callee result.
        ctx.R13 = (uint)(_ax + 12);
        var _sp2 = ctx.R13;
        ctx.R0 = Memory.Read32(_sp2, 0);
        ctx.R13 = (uint)(_sp2 + 4);
        var _pc = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_pc, (_pc & 1) != 0);
        // When the popped target equals the entry R14 with bit 0 cleared, the method simply
        // returns to its C# caller; otherwise control is redirected.
        if ((_pc & 0xFFFFFFFE) != ra)
        {
          // One unsigned compare covers both bounds, because targets below 0x08001BB6 wrap to huge
          // values. For example, 0x08001C00 gives 0x4A < 0x10C and throws, since this window holds
          // every resume address used above, while 0x08002000 gives 0x44A and goes to
          // IndirectJump.
          if ((_pc & 0xFFFFFFFE) - 0x08001BB6u < 0x10Cu)
          {
            throw Recomp.JumpError("ScenarioCalc", 0x08001CC0u, _pc);
          }
          Recomp.IndirectJump(ctx, _pc);
        }
      }
    }
}
