using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    public static void CleanPartyListMenu(RecompContext ctx) {
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
        // Saved before anything else changes R14. Popping this same address back means a plain C#
        // return to the caller; any other address needs an indirect jump.
        uint[] Mask = [ ctx.R14 & 0xfffffffeu ];
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
        
        
      // R4 goes to the lower slot and the saved return address above it, so the two pops below
      // read R4 first and then the return address into R0.
      ctx.R13 -= 8;
      AGBModern.Memory.Write32(ctx.R13 + 0x0u, ctx.R4);
      AGBModern.Memory.Write32(ctx.R13 + 0x4u, ctx.R14);
      AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 2);
      // push {r4, lr}
      ctx.R4 = 0x203B2B8; // raw (assigned to r4)
      // ldr r0, [r4, #0x0]
      ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xD003D003u);
      // cmp r0, #0
      ctx.N = (int)((ctx.R0 - 0x0u) & 0x80000000) != 0;
      ctx.Z = (ctx.R0 - 0x0u) == 0u;
      // An unsigned value is always at least zero, so C is always set and V is always clear. The
      // branch below reads only Z.
      ctx.C = ctx.R0 >= 0x0u;
      ctx.V = (int)(((ctx.R0 ^ 0x0u) & (ctx.R0 ^ (ctx.R0 - 0x0u))) & 0x80000000) != 0;
      // beq past the free
      if (ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      } else {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl MemoryFree
        ctx.R14 = 0x8026067;
        Funcs.MemoryFree(ctx);
        // If the callee unwound and execution cannot resume here, leave at once so none of the
        // remaining body runs.
        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026066)) return;
        // r0 = #0, update flags
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Only N and Z change here. C and V keep the values set by the compare.
        ctx.R0 = 0x00000000u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
        // str r0, [r4, #0x0]
        AGBModern.Memory.Write32(ctx.R4, ctx.R0);
      }
      AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
      // pop {r4}
      ctx.R4 = AGBModern.Memory.Read32(ctx.R13 + 0x0u, 0x47004700u); ctx.R13 += 4;
      // pop {r0}
      ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0x0u, 0xB2B8B2B8u); ctx.R13 += 4;
      // ---- Return Handling ---------------
      {
        uint ret_addr = ctx.R0;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
        if ((ret_addr & 0xFFFFFFFE) != Mask[0]) { // Is the return address outside the current function
          // The unsigned subtraction wraps below the start address, so one compare covers
          // 0x802605A through 0x8026073.
          if ((ret_addr & 0xFFFFFFFE) - 0x802605Au < 0x1A) { // Is the return address inside the current function
            throw LibRecomp.Recomp.JumpError("CleanPartyListMenu", 0x802606Eu, ret_addr); // Unrecoverable internal jump to inside the current function. Currently this does not exist
          }
          LibRecomp.Recomp.IndirectJump(ctx, ret_addr);
        }
      }
    }
    public static void SetPartyListMenuState(RecompContext ctx) {
        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 3, 0);
        uint[] Mask = [ ctx.R14 & 0xfffffffeu ];
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
        
        
      // push {lr}
      AGBModern.Memory.Write32(ctx.R13 + 0xFFFFFFFCu, ctx.R14);
      ctx.R13 -= 4;
      // ldr r1, [pc] (pc-relative)
      ctx.R1 = 0x203B2B8; // raw (pc-relative load)
      // ldr r1, [r1, #0x0]
      ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0xF000F000u);
      // str r0, [r1, #0x0]
      AGBModern.Memory.Write32(ctx.R1, ctx.R0);
      AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // bl sub_802608C
      ctx.R14 = 0x8026081;
      {
      Funcs.sub_802608C(ctx);
      if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026080)) return;
      }
      AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
      AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
      // bl HandlePartyListMenuCallback
      ctx.R14 = 0x8026085;
      {
      Funcs.HandlePartyListMenuCallback(ctx);
      if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026084)) return;
      }
      AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
      // pop {r0}
      ctx.R0 = AGBModern.Memory.Read32(ctx.R13 + 0x0u, 0xB2B8B2B8u); ctx.R13 += 4;
      // ---- Return Handling ---------------
      {
        uint ret_addr = ctx.R0;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
        if ((ret_addr & 0xFFFFFFFE) != Mask[0]) { // Is the return address outside the current function
          // Same wrapping check, covering 0x8026076 through 0x802608B.
          if ((ret_addr & 0xFFFFFFFE) - 0x8026076u < 0x16) { // Is the return address inside the current function
            throw LibRecomp.Recomp.JumpError("SetPartyListMenuState", 0x8026086u, ret_addr); // Unrecoverable internal jump to inside the current function. Currently this does not exist
          }
          LibRecomp.Recomp.IndirectJump(ctx, ret_addr);
        }
      }
    }
    }
}
