using static AGBModern.Scheduler;
using Scheduler = AGBModern.Scheduler;
using LibRecomp;
using System.Runtime.CompilerServices;
using Memory = AGBModern.Memory;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// The word at address 33747472 is incremented before any damage is dealt, so the count
            /// grows on every call, hit or miss, and is never reset here. The new count shifted
            /// left by 8 becomes the fourth argument to HandleDamagingMove. Counts 1, 2 and 3 give
            /// 256, 512 and 768, where MudSlapMoveAction and SurfMoveAction pass a flat 256 or 512.
            /// A count above 0xFFFFFF loses its top byte in the shift.
            /// </summary>
            public static void TripleKickMoveAction(RecompContext ctx) { /* TripleKickMoveAction @ 0x0805A210 (size: 0x2C) */

            /* 0x805A210      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A210      */          Cycles += 2 + CPUTiming.ROMFetch(2, 4, 5, 1, 1);
            /* 0x805A210 push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A210 push */          { uint sp = ctx.R13;                                       /* push { r4, r5, lr } */
            /* 0x805A210 push */          Memory.Write32((sp - 12), (ctx.R4)); 
            /* 0x805A210 push */          Memory.Write32((sp - 8), (ctx.R5)); 
            /* 0x805A210 push */          Memory.Write32((sp - 4), (ctx.R14)); 
            /* 0x805A210 push */          Cycles -= CPUTiming.SequentialSaving(sp - 12, 3);}
            /* 0x805A210 push */          ctx.R13 -= (12);
            /* 0x805A212      */          ctx.R13 -= (4);
            /* 0x805A214      */          ctx.R5 = (ctx.R3);
            /* 0x805A216      */          ctx.R4 = (33747472);
            /* 0x805A218      */          ctx.R3 = Loads.Word(ctx.R4, 0x60236023u);
            /* 0x805A21A      */          { uint rd = ctx.R3; uint rs = 1; uint result = rd + rs; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R3 = result; }
            /* 0x805A21C      */          Memory.Write32(ctx.R4, ctx.R3);
            /* 0x805A21E      */          { uint rn = ctx.R3; uint result = rn << 8; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (rn & 0x1000000u) != 0; ctx.R3 = result; }
            /* 0x805A220      */          Memory.Write32(ctx.R13, ctx.R5);
            /* 0x805A222      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A222      */          ctx.R14 = 0x805a227u; /* bl      $HandleDamagingMove */
            /* 0x805A222      */          HandleDamagingMove(ctx);
            /* 0x805A222      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A226)) { return; }
            /* 0x805A226      */          Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            /* 0x805A226      */          ctx.R1 = (ctx.R0);
            /* 0x805A228      */          { uint rd = 0; uint rs = (ctx.R1); uint result = rd - rs; ctx.V = (int)((rd ^ rs) & (rd ^ result)) < 0; ctx.R0 = result; }
            /* 0x805A22A      */          ctx.R0 = ctx.R0 | ctx.R1;
            /* 0x805A22C      */          { uint rm = ctx.R0; uint result = rm >> 31; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (rm & 0x40000000u) != 0; ctx.R0 = result; }
            /* 0x805A22E      */          ctx.R13 += 4;
            /* 0x805A230 pop  */          { uint sp = ctx.R13;                                       /* pop { r4, r5 } */
            /* 0x805A230 pop  */          ctx.R4 = Memory.Read32((sp + 0), 0x47084708u); 
            /* 0x805A230 pop  */          ctx.R5 = Memory.Read32((sp + 4), 0x47084708u); 
            /* 0x805A230 pop  */          Cycles -= CPUTiming.SequentialSaving(sp + 0, 2);}
            /* 0x805A230 pop  */          ctx.R13 += 8;
            /* 0x805A232 pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A232 pop  */          ctx.R1 = Memory.Read32((sp + 0), 0u);
            /* 0x805A232 pop  */          ctx.R13 = sp + 4;}
            /* 0x805A234 bx   */          { uint rData = ctx.R1;
            /* 0x805A234 bx   */          uint dest = rData & ~1u;
            /* 0x805A234 bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A234 bx   */          if (dest != pc)
            /* 0x805A234 bx   */          {
            /* 0x805A234 bx   */              if (unchecked(dest - 0x0805a212) < 42)
            /* 0x805A234 bx   */                  throw Recomp.JumpError($"TripleKickMoveAction", 0x0805A234, rData);
            /* 0x805A234 bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A234 bx   */          }}/* bx      r1 */
            }

            /// <summary>
            /// The halfword at R2+2 is compared with 0xD4. On a match, MudWaterSportEffect is
            /// called with R0 = 0; otherwise it is called with R0 = 1. R1 to R3 pass through
            /// unchanged. Each branch makes its own call with its own return and resume address, so
            /// the calls cannot be merged without changing those addresses. The result is always 1,
            /// whatever MudWaterSportEffect returns.
            /// </summary>
            public static void MudWaterSportMoveAction(RecompContext ctx) { /* MudWaterSportMoveAction @ 0x0805A23C (size: 0x1C) */

            /* 0x805A23C      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A23C      */          Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            /* 0x805A23C push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A23C push */          { uint sp = ctx.R13;                                       /* push { lr } */
            /* 0x805A23C push */          Memory.Write32((sp - 4), (ctx.R14)); }
            /* 0x805A23C push */          ctx.R13 -= (4);
            /* 0x805A23E      */          ctx.R0 = Loads.Halfword(ctx.R2 + 2, 0xd103d103u);
            /* 0x805A240      */          { uint rd = ctx.R0; uint rs = 0xd4; uint result = rd - rs; ctx.Z = result == 0; ctx.C = rd >= rs; ctx.V = (int)((rd ^ rs) & (rd ^ result)) < 0;};
            /* 0x805A242      */          if (!ctx.Z) { // bne      L0805a24c
            /* 0x805A242      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A24C      */          // L0805a24c:
            /* 0x805A24C      */          Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* 0x805A24C      */          ctx.R0 = (uint)1;
            /* 0x805A24C movs */          { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A24E      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A24E      */          ctx.R14 = 0x805a253u; /* bl      $MudWaterSportEffect */
            /* 0x805A24E      */          MudWaterSportEffect(ctx);
            /* 0x805A24E      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A252)) { return; }
            /* 0x805A244      */          } else { // 
            /* 0x805A244      */          Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* 0x805A244      */          ctx.R0 = (uint)0;
            /* 0x805A244 movs */          { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A246      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A246      */          ctx.R14 = 0x805a24bu; /* bl      $MudWaterSportEffect */
            /* 0x805A246      */          MudWaterSportEffect(ctx);
            /* 0x805A246      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A24A)) { return; }
            /* 0x805A24A      */          Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /* 0x805A24A      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b        L0805a252
            /* 0x805A24A      */          }
            /* 0x805A252      */          // L0805a252:
            /* 0x805A252      */          Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            /* 0x805A252      */          ctx.R0 = (uint)1;
            /* 0x805A252 movs */          { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A254 pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A254 pop  */          ctx.R1 = Memory.Read32((sp + 0), 0xb5f0b5f0u);
            /* 0x805A254 pop  */          ctx.R13 = sp + 4;}
            /* 0x805A256 bx   */          { uint rData = ctx.R1;
            /* 0x805A256 bx   */          uint dest = rData & ~1u;
            /* 0x805A256 bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A256 bx   */          if (dest != pc)
            /* 0x805A256 bx   */          {
            /* 0x805A256 bx   */              if (unchecked(dest - 0x0805a23e) < 26)
            /* 0x805A256 bx   */                  throw Recomp.JumpError($"MudWaterSportMoveAction", 0x0805A256, rData);
            /* 0x805A256 bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A256 bx   */          }}/* bx      r1 */
            }

            /// <summary>
            /// R0 and R1 are kept in R5 and R6 because the calls overwrite them, and R7 holds the
            /// result, starting at 0. Damage goes through HandleDamagingMove with 256 as the fourth
            /// argument and the caller's R3 in the stack slot.
            /// </summary>
            public static void MudSlapMoveAction(RecompContext ctx) { /* MudSlapMoveAction @ 0x0805A258 (size: 0x48) */

            /* 0x805A258      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A258      */          Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            /* 0x805A258 push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A258 push */          { uint sp = ctx.R13;                                       /* push { r4, r5, r6, r7, lr } */
            /* 0x805A258 push */          Memory.Write32((sp - 20), (ctx.R4)); 
            /* 0x805A258 push */          Memory.Write32((sp - 16), (ctx.R5)); 
            /* 0x805A258 push */          Memory.Write32((sp - 12), (ctx.R6)); 
            /* 0x805A258 push */          Memory.Write32((sp - 8), (ctx.R7)); 
            /* 0x805A258 push */          Memory.Write32((sp - 4), (ctx.R14)); 
            /* 0x805A258 push */          Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);}
            /* 0x805A258 push */          ctx.R13 -= (20);
            /* 0x805A25A      */          ctx.R13 -= (4);
            /* 0x805A25C      */          ctx.R5 = (ctx.R0);
            /* 0x805A25E      */          ctx.R6 = (ctx.R1);
            /* 0x805A260      */          ctx.R7 = (uint)0;
            /* 0x805A262      */          ctx.R4 = (uint)128;
            /* 0x805A264      */          ctx.R4 = ctx.R4 << 1;
            /* 0x805A266      */          Memory.Write32(ctx.R13, ctx.R3);
            /* 0x805A268      */          { uint rd = ctx.R4; uint rs = 0; uint result = rd + rs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rd; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R3 = result; };
            /* 0x805A26A      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A26A      */          ctx.R14 = 0x805a26fu; /* bl      $HandleDamagingMove */
            /* 0x805A26A      */          HandleDamagingMove(ctx);
            /* 0x805A26A      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A26E)) { return; }
            /* 0x805A26E      */          Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* 0x805A26E      */          { uint result = ctx.R0; ctx.Z = result == 0; };
            /* 0x805A270      */          if (ctx.Z) { // beq      L0805a292
            /* 0x805A270      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A272      */          } else { // 
            /* 0x805A272      */          Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            /* 0x805A272      */          ctx.R7 = (uint)1;
            /* 0x805A274      */          ctx.R0 = (ctx.R5);
            /* 0x805A276      */          { uint rd = ctx.R6; uint rs = 0; uint result = rd + rs; ctx.C = result < rd; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R1 = result; };
            /* 0x805A278      */          ctx.R2 = (uint)0;
            /* 0x805A278 movs */          { uint result = ctx.R2; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A27A      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A27A      */          ctx.R14 = 0x805a27fu; /* bl      $sub_805727C */
            /* 0x805A27A      */          sub_805727C(ctx);
            /* 0x805A27A      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A27E)) { return; }
            /* 0x805A27E      */          Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* 0x805A27E      */          ctx.R0 = ctx.R0 << 24;
            /* 0x805A280      */          { uint result = ctx.R0; ctx.Z = result == 0; };
            /* 0x805A282      */          if (ctx.Z) { // beq      L0805a292
            /* 0x805A282      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A284      */          } else { // 
            /* 0x805A284      */          Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            /* 0x805A284      */          ctx.R0 = (uint)135293516;
            /* 0x805A286      */          ctx.R2 = Loads.Word(ctx.R0, 0x1c311c31u);
            /* 0x805A288      */          ctx.R0 = (ctx.R5);
            /* 0x805A28A      */          { uint rd = ctx.R6; uint rs = 0; uint result = rd + rs; ctx.C = result < rd; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R1 = result; };
            /* 0x805A28C      */          ctx.R3 = (uint)0;
            /* 0x805A28C movs */          { uint result = ctx.R3; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A28E      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A28E      */          ctx.R14 = 0x805a293u; /* bl      $LowerHitChanceStat */
            /* 0x805A28E      */          LowerHitChanceStat(ctx);
            /* 0x805A28E      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A292)) { return; }
            /* 0x805A292      */          }
            /* 0x805A292      */          }
            /* 0x805A292      */          // L0805a292:
            /* 0x805A292      */          Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            /* 0x805A292      */          { uint rd = ctx.R7; uint rs = 0; uint result = rd + rs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rd; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R0 = result; };
            /* 0x805A294      */          ctx.R13 += 4;
            /* 0x805A296 pop  */          { uint sp = ctx.R13;                                       /* pop { r4, r5, r6, r7 } */
            /* 0x805A296 pop  */          ctx.R4 = Memory.Read32((sp + 0), 0x47084708u); 
            /* 0x805A296 pop  */          ctx.R5 = Memory.Read32((sp + 4), 0x47084708u); 
            /* 0x805A296 pop  */          ctx.R6 = Memory.Read32((sp + 8), 0x47084708u); 
            /* 0x805A296 pop  */          ctx.R7 = Memory.Read32((sp + 12), 0x47084708u); 
            /* 0x805A296 pop  */          Cycles -= CPUTiming.SequentialSaving(sp + 0, 4);}
            /* 0x805A296 pop  */          ctx.R13 += 16;
            /* 0x805A298 pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A298 pop  */          ctx.R1 = Memory.Read32((sp + 0), 0x6a4c6a4cu);
            /* 0x805A298 pop  */          ctx.R13 = sp + 4;}
            /* 0x805A29A bx   */          { uint rData = ctx.R1;
            /* 0x805A29A bx   */          uint dest = rData & ~1u;
            /* 0x805A29A bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A29A bx   */          if (dest != pc)
            /* 0x805A29A bx   */          {
            /* 0x805A29A bx   */              if (unchecked(dest - 0x0805a25a) < 70)
            /* 0x805A29A bx   */                  throw Recomp.JumpError($"MudSlapMoveAction", 0x0805A29A, rData);
            /* 0x805A29A bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A29A bx   */          }}/* bx      r1 */
            }

            /// <summary>
            /// R0 to R3 are passed straight to ThiefAction, and only the low byte of its result is
            /// kept, zero-extended: 0x00000101 gives 1, and 0x00000100 gives 0.
            /// </summary>
            public static void ThiefMoveAction(RecompContext ctx) { /* ThiefMoveAction @ 0x0805A2A0 (size: 0x0E) */

            /* 0x805A2A0      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A2A0      */          Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            /* 0x805A2A0 push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A2A0 push */          { uint sp = ctx.R13;                                       /* push { lr } */
            /* 0x805A2A0 push */          Memory.Write32((sp - 4), (ctx.R14)); }
            /* 0x805A2A0 push */          ctx.R13 -= (4);
            /* 0x805A2A2      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A2A2      */          ctx.R14 = 0x805a2a7u; /* bl      $ThiefAction */
            /* 0x805A2A2      */          ThiefAction(ctx);
            /* 0x805A2A2      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A2A6)) { return; }
            /* 0x805A2A6      */          Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            /* 0x805A2A6      */          ctx.R0 = ctx.R0 << 24;
            /* 0x805A2A8      */          { uint rm = ctx.R0; uint result = rm >> 24; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (rm & (1u << 23)) != 0; ctx.R0 = result; };
            /* 0x805A2AA pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A2AA pop  */          ctx.R1 = Memory.Read32((sp + 0), 0u);
            /* 0x805A2AA pop  */          ctx.R13 = sp + 4;}
            /* 0x805A2AC bx   */          { uint rData = ctx.R1;
            /* 0x805A2AC bx   */          uint dest = rData & ~1u;
            /* 0x805A2AC bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A2AC bx   */          if (dest != pc)
            /* 0x805A2AC bx   */          {
            /* 0x805A2AC bx   */              if (unchecked(dest - 0x0805a2a2) < 12)
            /* 0x805A2AC bx   */                  throw Recomp.JumpError($"ThiefMoveAction", 0x0805A2AC, rData);
            /* 0x805A2AC bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A2AC bx   */          }}/* bx      r1 */
            }

            /// <summary>
            /// BoostDefensiveStat is called with R0 and R1 unchanged, R2 from the word at 135293520
            /// (four bytes past the word GrowlMoveAction reads) and R3 = 2. The result is always 1.
            /// </summary>
            public static void AmnesiaMoveAction(RecompContext ctx) { /* AmnesiaMoveAction @ 0x0805A2B0 (size: 0x18) */

            /* 0x805A2B0      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A2B0      */          Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            /* 0x805A2B0 push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A2B0 push */          { uint sp = ctx.R13;                                       /* push { lr } */
            /* 0x805A2B0 push */          Memory.Write32((sp - 4), (ctx.R14)); }
            /* 0x805A2B0 push */          ctx.R13 -= (4);
            /* 0x805A2B2      */          ctx.R2 = (uint)135293520;
            /* 0x805A2B4      */          ctx.R2 = Loads.Word(ctx.R2, 0xf01cf01cu);
            /* 0x805A2B6      */          ctx.R3 = (uint)2;
            /* 0x805A2B6 movs */          { uint result = ctx.R3; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A2B8      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A2B8      */          ctx.R14 = 0x805a2bdu; /* bl      $BoostDefensiveStat */
            /* 0x805A2B8      */          BoostDefensiveStat(ctx);
            /* 0x805A2B8      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A2BC)) { return; }
            /* 0x805A2BC      */          Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            /* 0x805A2BC      */          ctx.R0 = (uint)1;
            /* 0x805A2BC movs */          { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A2BE pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A2BE pop  */          ctx.R1 = Memory.Read32((sp + 0), 0u);
            /* 0x805A2BE pop  */          ctx.R13 = sp + 4;}
            /* 0x805A2C0 bx   */          { uint rData = ctx.R1;
            /* 0x805A2C0 bx   */          uint dest = rData & ~1u;
            /* 0x805A2C0 bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A2C0 bx   */          if (dest != pc)
            /* 0x805A2C0 bx   */          {
            /* 0x805A2C0 bx   */              if (unchecked(dest - 0x0805a2b2) < 22)
            /* 0x805A2C0 bx   */                  throw Recomp.JumpError($"AmnesiaMoveAction", 0x0805A2C0, rData);
            /* 0x805A2C0 bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A2C0 bx   */          }}/* bx      r1 */
            }

            /// <summary>
            /// Eight bytes are reserved for two stack arguments, both 1, alongside R3 = 1 and R2
            /// loaded from the word at 135293516. R0 and R1 pass through to LowerOffensiveStat. The
            /// 8 bytes are released before the return address is popped. The result is always 1.
            /// </summary>
            public static void GrowlMoveAction(RecompContext ctx) { /* GrowlMoveAction @ 0x0805A2C8 (size: 0x20) */

            /* 0x805A2C8      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A2C8      */          Cycles += 2 + CPUTiming.ROMFetch(1, 3, 4, 2, 1);
            /* 0x805A2C8 push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A2C8 push */          { uint sp = ctx.R13;                                       /* push { lr } */
            /* 0x805A2C8 push */          Memory.Write32((sp - 4), (ctx.R14)); }
            /* 0x805A2C8 push */          ctx.R13 -= (4);
            /* 0x805A2CA      */          ctx.R13 -= (8);
            /* 0x805A2CC      */          ctx.R2 = (uint)135293516;
            /* 0x805A2CE      */          ctx.R2 = Loads.Word(ctx.R2, 0x93009300u);
            /* 0x805A2D0      */          ctx.R3 = (uint)1;
            /* 0x805A2D0 movs */          { uint result = ctx.R3; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A2D2      */          Memory.Write32(ctx.R13, ctx.R3);
            /* 0x805A2D4      */          Memory.Write32(ctx.R13 + 4, ctx.R3);
            /* 0x805A2D6      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A2D6      */          ctx.R14 = 0x805a2dbu; /* bl      $LowerOffensiveStat */
            /* 0x805A2D6      */          LowerOffensiveStat(ctx);
            /* 0x805A2D6      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A2DA)) { return; }
            /* 0x805A2DA      */          Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            /* 0x805A2DA      */          ctx.R0 = (uint)1;
            /* 0x805A2DA movs */          { uint result = ctx.R0; ctx.N = (int)result < 0; ctx.Z = result == 0; };
            /* 0x805A2DC      */          ctx.R13 += 8;
            /* 0x805A2DE pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A2DE pop  */          ctx.R1 = Memory.Read32((sp + 0), 0u);
            /* 0x805A2DE pop  */          ctx.R13 = sp + 4;}
            /* 0x805A2E0 bx   */          { uint rData = ctx.R1;
            /* 0x805A2E0 bx   */          uint dest = rData & ~1u;
            /* 0x805A2E0 bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A2E0 bx   */          if (dest != pc)
            /* 0x805A2E0 bx   */          {
            /* 0x805A2E0 bx   */              if (unchecked(dest - 0x0805a2ca) < 30)
            /* 0x805A2E0 bx   */                  throw Recomp.JumpError($"GrowlMoveAction", 0x0805A2E0, rData);
            /* 0x805A2E0 bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A2E0 bx   */          }}/* bx      r1 */
            }

            /// <summary>
            /// The byte is reached by loading the word at R1+112 and adding 192 to it. When that
            /// byte equals 9, the fourth argument to HandleDamagingMove is 512; otherwise it is
            /// 256.
            /// </summary>
            public static void SurfMoveAction(RecompContext ctx) { /* SurfMoveAction @ 0x0805A2E8 (size: 0x34) */

            /* 0x805A2E8      */          uint pc = ctx.R14 & ~1u;
            /* 0x805A2E8      */          Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
            /* 0x805A2E8 push */          if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            /* 0x805A2E8 push */          { uint sp = ctx.R13;                                       /* push { r4, r5, r6, lr } */
            /* 0x805A2E8 push */          Memory.Write32((sp - 16), (ctx.R4)); 
            /* 0x805A2E8 push */          Memory.Write32((sp - 12), (ctx.R5)); 
            /* 0x805A2E8 push */          Memory.Write32((sp - 8), (ctx.R6)); 
            /* 0x805A2E8 push */          Memory.Write32((sp - 4), (ctx.R14)); 
            /* 0x805A2E8 push */          Cycles -= CPUTiming.SequentialSaving(sp - 16, 4);}
            /* 0x805A2E8 push */          ctx.R13 -= (16);
            /* 0x805A2EA      */          ctx.R13 -= (4);
            /* 0x805A2EC      */          ctx.R5 = (ctx.R0);
            /* 0x805A2EE      */          ctx.R6 = (uint)0;
            /* 0x805A2F0      */          ctx.R0 = Loads.Word(ctx.R1 + 112, 0x78007800u);
            /* 0x805A2F2      */          ctx.R0 = ctx.R0 + 192;
            /* 0x805A2F4      */          ctx.R0 = Memory.Read8(ctx.R0, 0x640064u);
            /* 0x805A2F6      */          ctx.R4 = (uint)128;
            /* 0x805A2F8      */          ctx.R4 = ctx.R4 << 1;
            /* 0x805A2FA      */          { uint rd = ctx.R0; uint rs = (uint)9; uint result = rd - rs; ctx.Z = result == 0;};
            /* 0x805A2FC      */          if (!ctx.Z) { // bne      L0805a302
            /* 0x805A2FC      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A2FE      */          } else { // 
            /* 0x805A2FE      */          Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* 0x805A2FE      */          ctx.R4 = 128;
            /* 0x805A300      */          ctx.R4 = ctx.R4 << 2;
            /* 0x805A300      */          }
            /* 0x805A302      */          // L0805a302:
            /* 0x805A302      */          Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            /* 0x805A302      */          Memory.Write32(ctx.R13, ctx.R3);
            /* 0x805A304      */          ctx.R0 = (ctx.R5);
            /* 0x805A306      */          { uint rd = ctx.R4; uint rs = 0; uint result = rd + rs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rd; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R3 = result; };
            /* 0x805A308      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A308      */          ctx.R14 = 0x805a30du; /* bl      $HandleDamagingMove */
            /* 0x805A308      */          HandleDamagingMove(ctx);
            /* 0x805A308      */          if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805A30C)) { return; }
            /* 0x805A30C      */          Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* 0x805A30C      */          { uint result = ctx.R0; ctx.Z = result == 0; };
            /* 0x805A30E      */          if (ctx.Z) { // beq      L0805a312
            /* 0x805A30E      */          Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* 0x805A310      */          } else { // 
            /* 0x805A310      */          Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /* 0x805A310      */          ctx.R6 = (uint)1;
            /* 0x805A310      */          }
            /* 0x805A312      */          // L0805a312:
            /* 0x805A312      */          Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            /* 0x805A312      */          { uint rd = ctx.R6; uint rs = 0; uint result = rd + rs; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < rd; ctx.V = (int)((rd ^ result) & (rs ^ result)) < 0; ctx.R0 = result; };
            /* 0x805A314      */          ctx.R13 += 4;
            /* 0x805A316 pop  */          { uint sp = ctx.R13;                                       /* pop { r4, r5, r6 } */
            /* 0x805A316 pop  */          ctx.R4 = Memory.Read32((sp + 0), 0x47084708u); 
            /* 0x805A316 pop  */          ctx.R5 = Memory.Read32((sp + 4), 0x47084708u); 
            /* 0x805A316 pop  */          ctx.R6 = Memory.Read32((sp + 8), 0x47084708u); 
            /* 0x805A316 pop  */          Cycles -= CPUTiming.SequentialSaving(sp + 0, 3);}
            /* 0x805A316 pop  */          ctx.R13 += 12;
            /* 0x805A318 pop  */          { uint sp = ctx.R13;                                       /* pop { r1 } */
            /* 0x805A318 pop  */          ctx.R1 = Memory.Read32((sp + 0), 0xb5f0b5f0u);
            /* 0x805A318 pop  */          ctx.R13 = sp + 4;}
            /* 0x805A31A bx   */          { uint rData = ctx.R1;
            /* 0x805A31A bx   */          uint dest = rData & ~1u;
            /* 0x805A31A bx   */          Cycles += CPUTiming.JumpCycles(rData, (rData & 1u) != 0);
            /* 0x805A31A bx   */          if (dest != pc)
            /* 0x805A31A bx   */          {
            /* 0x805A31A bx   */              if (unchecked(dest - 0x0805a2ea) < 50)
            /* 0x805A31A bx   */                  throw Recomp.JumpError($"SurfMoveAction", 0x0805A31A, rData);
            /* 0x805A31A bx   */              Recomp.IndirectJump(ctx, rData);
            /* 0x805A31A bx   */          }}/* bx      r1 */
            }
        }
    }
}
