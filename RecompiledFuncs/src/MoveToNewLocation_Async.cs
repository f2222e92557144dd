/*
 * Three routines run ARM-style code on a shared RecompContext. They take arguments in R0–R3, save
 * callee-preserved registers on the stack addressed by R13, and return by popping a saved return
 * address. MoveToNewLocation_Async moves a packed halfword pair from the position of the currently
 * selected table entry toward a target entry's position over R2 steps, refreshing sprite,
 * background and per-step actions on each step, then writes the target as the new current entry.
 * PrintFriendAreaNameInMap chooses between two text routines by a byte flag. GetAreaMapPosition
 * searches a fixed 32-entry table for an id byte and writes the matching halfword pair. Each
 * method adds to Scheduler.Cycles as it runs and breaks off to HandleEvents whenever the count
 * reaches Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;

namespace RecompiledFuncs;
public static partial class Funcs {
   public static partial class Original {
      /// <summary>
      /// Takes the target entry index in R0, a value whose low three bits become R3 of the first
      /// AxResInitFile call in R1, and the step count in R2. The target index is kept at sp+12
      /// because R0 is overwritten by every call.
      /// </summary>
      public static void MoveToNewLocation_Async(RecompContext ctx) {
         // Bit 0 is cleared so that, at exit, the popped address can be compared with it to choose
         // between a plain return and IndirectJump.
         var return_address = ctx.R14 & ~1u;
         Scheduler.Cycles += 4 + ROMFetch(9, 7, 7, 3, 2);
         // When pending events are due, HandleEvents runs first and control resumes at
         // event_handler_return with registers unchanged.
         if (Scheduler.Cycles >= Scheduler.NextEvent) goto event_handler;
         event_handler_return:
         var var_R13 = ctx.R13;
         var var_R12 = var_R13 - 20u;
         Write32(var_R12, ctx.R4);
         Write32(var_R12 + 4u, ctx.R5);
         Write32(var_R12 + 8u, ctx.R6);
         Write32(var_R12 + 12u, ctx.R7);
         Write32(var_R12 + 16u, ctx.R14);
         Scheduler.Cycles -= SequentialSaving(var_R12, 5);
         ctx.R13 = var_R13 - 20u;
         // R8–R10 are copied into R5–R7 and pushed, so the high registers this method uses as loop
         // state are saved too. They are restored through R3–R5 at the end.
         ctx.R7 = ctx.R10;
         ctx.R6 = ctx.R9;
         ctx.R5 = ctx.R8;
         var var_R130 = ctx.R13;
         var var_R131 = var_R130 - 12u;
         Write32(var_R131, ctx.R5);
         Write32(var_R131 + 4u, ctx.R6);
         Write32(var_R131 + 8u, ctx.R7);
         Scheduler.Cycles -= SequentialSaving(var_R131, 3);
         ctx.R13 = var_R130 - 12u;
         // Reserves a 24-byte frame. sp+0, +4 and +8 hold the stack arguments for AxResInitFile,
         // sp+12 the target index, sp+16 the target position word and sp+20 the per-step
         // low-halfword delta.
         ctx.R13 = ctx.R13 - 24u;
         Write32(ctx.R13 + 12u, ctx.R0);
         // R8 is both the loop bound and the divisor for every interpolated coordinate.
         ctx.R8 = ctx.R2;
         // R4 holds the address of a global pointer that is dereferenced again at each use instead
         // of being cached.
         ctx.R4 = 33796324u;
         // AxResInitFile receives R0 = structure+19472, R1 = the word at structure+12, R2 = 0, R3
         // = the caller's R1 & 7, and stack words 0, 0, 1.
         ctx.R2 = Word(ctx.R4, 416291024u);
         ctx.R3 = 19472u;
         ctx.R0 = ctx.R2 + ctx.R3;
         ctx.R2 = Word(ctx.R2 + 12u, 1074479115u);
         ctx.R3 = 7u;
         ctx.R3 &= ctx.R1;
         ctx.R1 = 0u;
         Write32(ctx.R13, ctx.R1);
         Write32(ctx.R13 + 4u, ctx.R1);
         ctx.R1 = 1u;
         Write32(ctx.R13 + 8u, ctx.R1);
         var var_R100 = ctx.R2;
         var var_R101 = 0u;
         var var_R102 = var_R100 + var_R101;
         ctx.C = var_R102 < var_R100;
         ctx.V = (~(var_R100 ^ var_R101) & (var_R100 ^ var_R102)) >> 31 != 0u;
         ctx.R1 = var_R102;
         var var_R103 = 0u;
         ctx.N = (int)var_R103 < 0;
         ctx.Z = var_R103 == 0u;
         ctx.R2 = var_R103;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283505u;
         Funcs.AxResInitFile(ctx);
         if (IsUnwinding && !TryResumeAt(134283504u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283509u;
         Funcs.FriendAreasMap_HideTextWindowAndArrows(ctx);
         if (IsUnwinding && !TryResumeAt(134283508u)) return;
         Scheduler.Cycles += 8 + ROMFetch(4, 2, 7, 3, 6);
         // Looks up the current position. The index is at +18968 and the table pointer at +16404;
         // entries are 32 bytes apart (index << 5), and the word at entry offset 4 is kept in R9.
         ctx.R0 = Word(ctx.R4, 411113601u);
         ctx.R2 = 18968u;
         ctx.R1 = ctx.R0 + ctx.R2;
         ctx.R1 = Word(ctx.R1, 415242432u);
         ctx.R3 = 16404u;
         ctx.R0 = ctx.R0 + ctx.R3;
         ctx.R2 = Word(ctx.R0, 411637897u);
         ctx.R1 <<= 5;
         ctx.R1 = ctx.R1 + ctx.R2;
         ctx.R1 = Word(ctx.R1 + 4u, 2567149827u);
         ctx.R9 = ctx.R1;
         // Performs the same lookup for the target index saved at sp+12 and stores that entry's
         // position word at sp+16.
         ctx.R1 = Word(ctx.R13 + 12u, 411048064u);
         ctx.R0 = ctx.R1 << 5;
         var var_R104 = ctx.R0;
         var var_R105 = ctx.R2;
         var var_R106 = var_R104 + var_R105;
         ctx.N = (int)var_R106 < 0;
         ctx.Z = var_R106 == 0u;
         ctx.C = var_R106 < var_R104;
         ctx.V = (~(var_R104 ^ var_R105) & (var_R104 ^ var_R106)) >> 31 != 0u;
         ctx.R0 = var_R106;
         ctx.R0 = Word(ctx.R0 + 4u, 4026658817u);
         Write32(ctx.R13 + 16u, ctx.R0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283545u;
         Funcs.PlayCursorUpDownSoundEffect(ctx);
         if (IsUnwinding && !TryResumeAt(134283544u)) return;
         Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
         // R7 counts steps from 0. When R8 is zero or negative (signed 0 >= R8), the loop is
         // skipped and the target position is written directly.
         ctx.R7 = 0u;
         var var_R107 = ctx.R7;
         var var_R108 = ctx.R8;
         var var_R109 = var_R107 - var_R108;
         ctx.N = (int)var_R109 < 0;
         ctx.V = ((var_R107 ^ var_R108) & (var_R107 ^ var_R109)) >> 31 != 0u;
         if (ctx.N == ctx.V) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto loop_1_end;
         }
         Scheduler.Cycles += 1 + ROMFetch(6, 1, 2, 0, 1);
         // Takes the difference of the sign-extended low halfwords, target minus current. It is
         // stored at sp+20 because R0–R3 do not survive the calls in the loop.
         ctx.R2 = Word(ctx.R13 + 16u, 336139273u);
         ctx.R1 = ctx.R2 << 16;
         ctx.R1 = (uint)((int)ctx.R1 >> 16);
         ctx.R3 = ctx.R9;
         ctx.R0 = ctx.R3 << 16;
         ctx.R0 = (uint)((int)ctx.R0 >> 16);
         var var_R1000 = ctx.R1;
         var var_R1001 = ctx.R0;
         var var_R1002 = var_R1000 - var_R1001;
         ctx.V = (~(var_R1000 ^ var_R1001) & (var_R1000 ^ var_R1002)) >> 31 != 0u;
         ctx.R1 = var_R1002;
         Write32(ctx.R13 + 20u, ctx.R1);
         ctx.R0 = 0u;
         // R10 accumulates dx << 8 once per step, so in step n it holds n*dx*256.
         ctx.R10 = ctx.R0;
         loop_2:
         Scheduler.Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
         if (Scheduler.Cycles >= Scheduler.NextEvent) goto event_handler_7;
         event_handler_return_7:
         ctx.R0 = 33796324u;
         // R6 is reloaded from the global pointer on every step and is the base for both halfword
         // stores.
         ctx.R6 = Word(ctx.R0, 1179666000u);
         // R5 = step << 8 is computed before the divide call so it is still available for the
         // second halfword after __divsi3 returns.
         var var_R1003 = ctx.R7 << 8;
         ctx.N = (int)var_R1003 < 0;
         ctx.Z = var_R1003 == 0u;
         ctx.C = (ctx.R7 & 16777216u) != 0u;
         ctx.R5 = var_R1003;
         ctx.R0 = ctx.R10;
         ctx.R1 = ctx.R8;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283585u;
         // Divides the accumulator R10 by the step count R8, giving the scaled offset in R0.
         Funcs.__divsi3(ctx);
         if (IsUnwinding && !TryResumeAt(134283584u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         // Adding 255 to a negative quotient before the arithmetic shift by 8 rounds toward zero
         // instead of down. For example, -2560 becomes -2305 >> 8 = -10, and -100 becomes 155 >> 8
         // = 0 rather than -1.
         var var_R1004 = ctx.R0;
         var var_R1005 = 0u;
         var var_R1006 = var_R1004 - var_R1005;
         ctx.N = (int)var_R1006 < 0;
         ctx.V = ((var_R1004 ^ var_R1005) & (var_R1004 ^ var_R1006)) >> 31 != 0u;
         if (ctx.N == ctx.V) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto skip_2;
         }
         Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
         ctx.R0 += 255u;
         skip_2:
         Scheduler.Cycles += 2 + ROMFetch(8, 2, 3, 1, 2);
         ctx.R0 = (uint)((int)ctx.R0 >> 8);
         // The 16-bit store keeps only the low half. The low 16 bits of R0+R9 depend only on the
         // low halves of each, so R9's upper half does not affect the stored value.
         ctx.R0 += ctx.R9;
         ctx.R2 = 19928u;
         ctx.R1 = ctx.R6 + ctx.R2;
         Write16(ctx.R1, (ushort)ctx.R0);
         // The high halfwords are extracted by arithmetic shift and subtracted to give dy. R4 now
         // holds the current high halfword, replacing the global-pointer address that is reloaded
         // after the loop.
         ctx.R3 = Word(ctx.R13 + 16u, 1179207241u);
         ctx.R0 = (uint)((int)ctx.R3 >> 16);
         ctx.R1 = ctx.R9;
         ctx.R4 = (uint)((int)ctx.R1 >> 16);
         var var_R1007 = ctx.R0;
         var var_R1008 = ctx.R4;
         var var_R1009 = var_R1007 - var_R1008;
         ctx.C = var_R1007 >= var_R1008;
         ctx.V = ((var_R1007 ^ var_R1008) & (var_R1007 ^ var_R1009)) >> 31 != 0u;
         ctx.R0 = var_R1009;
         Scheduler.Cycles += Multiply(ctx.R0);
         // This halfword scales by multiplication, (step << 8) * dy, while the low halfword uses
         // the running sum. Both yield step*delta*256 before division by R8. For example, with
         // current 10, target 50 and R8 = 4, steps 0–3 produce 10, 20, 30, 40.
         var var_R1010 = ctx.R5 * ctx.R0;
         ctx.R0 = var_R1010;
         ctx.N = (int)var_R1010 < 0;
         ctx.Z = var_R1010 == 0u;
         ctx.R1 = ctx.R8;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283619u;
         Funcs.__divsi3(ctx);
         if (IsUnwinding && !TryResumeAt(134283618u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         var var_R1011 = ctx.R0;
         var var_R1012 = 0u;
         var var_R1013 = var_R1011 - var_R1012;
         ctx.N = (int)var_R1013 < 0;
         ctx.V = ((var_R1011 ^ var_R1012) & (var_R1011 ^ var_R1013)) >> 31 != 0u;
         if (ctx.N == ctx.V) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto skip_3;
         }
         Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
         ctx.R0 += 255u;
         skip_3:
         Scheduler.Cycles += 1 + ROMFetch(3, 2, 3, 0, 1);
         ctx.R0 = (uint)((int)ctx.R0 >> 8);
         ctx.R0 += ctx.R4;
         // The second halfword is stored two bytes after the first, at +19930.
         ctx.R2 = 19930u;
         var var_R1014 = ctx.R6;
         var var_R1015 = ctx.R2;
         var var_R1016 = var_R1014 + var_R1015;
         ctx.N = (int)var_R1016 < 0;
         ctx.Z = var_R1016 == 0u;
         ctx.C = var_R1016 < var_R1014;
         ctx.V = (~(var_R1014 ^ var_R1015) & (var_R1014 ^ var_R1016)) >> 31 != 0u;
         ctx.R1 = var_R1016;
         Write16(ctx.R1, (ushort)ctx.R0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283639u;
         // Each step calls these three routines in this order after both halfwords are written.
         Funcs.FriendAreasMap_UpdateMonSpritePosition(ctx);
         if (IsUnwinding && !TryResumeAt(134283638u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283643u;
         Funcs.FriendAreasMap_UpdateBg(ctx);
         if (IsUnwinding && !TryResumeAt(134283642u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283647u;
         Funcs.FriendAreasMap_RunFrameActions(ctx);
         if (IsUnwinding && !TryResumeAt(134283646u)) return;
         Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
         // Advances the accumulator by dx << 8 for the next step.
         ctx.R3 = Word(ctx.R13 + 20u, 1149387906u);
         ctx.R0 = ctx.R3 << 8;
         ctx.R10 = ctx.R10 + ctx.R0;
         // Increments the step counter and repeats while R7 < R8 (signed). A step equal to R8 is
         // never drawn inside the loop.
         ctx.R7 += 1u;
         var var_R1017 = ctx.R7;
         var var_R1018 = ctx.R8;
         var var_R1019 = var_R1017 - var_R1018;
         ctx.N = (int)var_R1019 < 0;
         ctx.V = ((var_R1017 ^ var_R1018) & (var_R1017 ^ var_R1019)) >> 31 != 0u;
         if (ctx.N == ctx.V) goto loop_2_end;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         goto loop_2;
         loop_2_end:
         loop_1_end:
         Scheduler.Cycles += 9 + ROMFetch(5, 4, 6, 6, 5);
         // R4 is reloaded because the loop reused it for the current high halfword.
         ctx.R4 = 33796324u;
         ctx.R0 = Word(ctx.R4, 411113601u);
         ctx.R2 = 18968u;
         ctx.R1 = ctx.R0 + ctx.R2;
         // Stores the target index into the current-index slot at +18968, so later lookups through
         // that slot see the new entry.
         ctx.R3 = Word(ctx.R13 + 12u, 1226197270u);
         Write32(ctx.R1, ctx.R3);
         // Writes the target's full 32-bit position word over both halfwords at +19928. This makes
         // the final position exact whatever the rounding in the loop.
         ctx.R1 = 19928u;
         ctx.R2 = ctx.R0 + ctx.R1;
         ctx.R3 = 16404u;
         ctx.R0 = ctx.R0 + ctx.R3;
         ctx.R1 = Word(ctx.R0, 22544728u);
         ctx.R3 = Word(ctx.R13 + 12u, 406853696u);
         ctx.R0 = ctx.R3 << 5;
         var var_R1020 = ctx.R0;
         var var_R1021 = ctx.R1;
         var var_R1022 = var_R1020 + var_R1021;
         ctx.N = (int)var_R1022 < 0;
         ctx.Z = var_R1022 == 0u;
         ctx.C = var_R1022 < var_R1020;
         ctx.V = (~(var_R1020 ^ var_R1021) & (var_R1020 ^ var_R1022)) >> 31 != 0u;
         ctx.R0 = var_R1022;
         ctx.R0 = Word(ctx.R0 + 4u, 4026658817u);
         Write32(ctx.R2, ctx.R0);
         // Runs the same three refresh calls once more for the committed position.
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283695u;
         Funcs.FriendAreasMap_UpdateMonSpritePosition(ctx);
         if (IsUnwinding && !TryResumeAt(134283694u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283699u;
         Funcs.FriendAreasMap_UpdateBg(ctx);
         if (IsUnwinding && !TryResumeAt(134283698u)) return;
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283703u;
         Funcs.FriendAreasMap_RunFrameActions(ctx);
         if (IsUnwinding && !TryResumeAt(134283702u)) return;
         Scheduler.Cycles += 3 + ROMFetch(4, 3, 4, 2, 2);
         // Calls AxResInitFile again with the same R0, R1, R2 and stack words as the first call,
         // but with R3 = 0 instead of the caller's masked bits.
         ctx.R1 = Word(ctx.R4, 411572360u);
         ctx.R2 = 19472u;
         var var_R1023 = ctx.R1;
         var var_R1024 = ctx.R2;
         var var_R1025 = var_R1023 + var_R1024;
         ctx.C = var_R1025 < var_R1023;
         ctx.V = (~(var_R1023 ^ var_R1024) & (var_R1023 ^ var_R1025)) >> 31 != 0u;
         ctx.R0 = var_R1025;
         ctx.R1 = Word(ctx.R1 + 12u, 2449510912u);
         ctx.R2 = 0u;
         Write32(ctx.R13, ctx.R2);
         Write32(ctx.R13 + 4u, ctx.R2);
         ctx.R2 = 1u;
         Write32(ctx.R13 + 8u, ctx.R2);
         ctx.R2 = 0u;
         var var_R1026 = 0u;
         ctx.N = (int)var_R1026 < 0;
         ctx.Z = var_R1026 == 0u;
         ctx.R3 = var_R1026;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283729u;
         Funcs.AxResInitFile(ctx);
         if (IsUnwinding && !TryResumeAt(134283728u)) return;
         Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
         // Drops the 24-byte frame. It then pops the saved R8–R10 through R3–R5, then R4–R7, then
         // the return address.
         ctx.R13 = ctx.R13 + 24u;
         var var_R1027 = ctx.R13;
         var var_R1028 = var_R1027;
         ctx.R3 = Read32(var_R1028, 1184974497u);
         ctx.R4 = Read32(var_R1028 + 4u, 1184974497u);
         ctx.R5 = Read32(var_R1028 + 8u, 1184974497u);
         Scheduler.Cycles -= SequentialSaving(var_R1028, 3);
         ctx.R13 = var_R1027 + 12u;
         ctx.R8 = ctx.R3;
         ctx.R9 = ctx.R4;
         ctx.R10 = ctx.R5;
         var var_R1029 = ctx.R13;
         var var_R1030 = var_R1029;
         ctx.R4 = Read32(var_R1030, 1191200512u);
         ctx.R5 = Read32(var_R1030 + 4u, 1191200512u);
         ctx.R6 = Read32(var_R1030 + 8u, 1191200512u);
         ctx.R7 = Read32(var_R1030 + 12u, 1191200512u);
         Scheduler.Cycles -= SequentialSaving(var_R1030, 4);
         ctx.R13 = var_R1029 + 16u;
         var var_R1031 = ctx.R13;
         var var_R1032 = var_R1031;
         ctx.R0 = Read32(var_R1032, 2967777508u);
         ctx.R13 = var_R1031 + 4u;
         var var_R1033 = ctx.R0;
         // If the popped address matches the entry R14, the method returns normally.
         Scheduler.Cycles += JumpCycles(var_R1033, (var_R1033 & 1) != 0);
         if ((var_R1033 & ~1u) == return_address) return;
         // A popped address within 310 bytes above 134283458 raises JumpError; any other address
         // is dispatched through IndirectJump.
         if ((var_R1033 & ~1u) - 134283458u < 310u) throw JumpError("MoveToNewLocation_Async", 134283742u, var_R1033);
         IndirectJump(ctx, var_R1033);
         return;
         // The event stubs sit after the final return and are reached only through the goto
         // statements, which jump back to the matching resume label.
         event_handler:
         HandleEvents(ctx);
         goto event_handler_return;
         event_handler_7:
         HandleEvents(ctx);
         goto event_handler_return_7;
      }
      /// <summary>
      /// Takes a pointer in R0 and a flag byte in R1, and calls exactly one of FormatString or
      /// WriteFriendAreaName.
      /// </summary>
      public static void PrintFriendAreaNameInMap(RecompContext ctx) {
         var return_address = ctx.R14 & ~1u;
         Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
         if (Scheduler.Cycles >= Scheduler.NextEvent) goto event_handler;
         event_handler_return:
         var var_R13 = ctx.R13;
         // Only R14 is pushed, since no callee-saved registers are changed.
         Write32(var_R13 - 4u, ctx.R14);
         ctx.R13 = var_R13 - 4u;
         // R3 keeps the caller's R0 because the zero path loads a fixed address into R0.
         ctx.R3 = ctx.R0;
         // Shifting left and then right by 24 keeps only the low byte, zero-extended. For example,
         // 0x1FF becomes 0xFF.
         ctx.R1 = ctx.R1 << 24;
         ctx.R1 = ctx.R1 >> 24;
         var var_R1000 = ctx.R1;
         ctx.Z = var_R1000 == 0u;
         // A nonzero byte falls past this block to WriteFriendAreaName; a zero byte takes the else
         // branch.
         if (!ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         } else {
             Scheduler.Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
             // FormatString gets R0 = the fixed address 135085820, R1 = the caller's pointer, R2 =
             // that pointer + 80 and R3 = 0.
             ctx.R0 = 135085820u;
             ctx.R2 = ctx.R3;
             ctx.R2 = ctx.R2 + 80u;
             var var_R1001 = ctx.R3;
             var var_R1002 = 0u;
             var var_R1003 = var_R1001 + var_R1002;
             ctx.C = var_R1003 < var_R1001;
             ctx.V = (~(var_R1001 ^ var_R1002) & (var_R1001 ^ var_R1003)) >> 31 != 0u;
             ctx.R1 = var_R1003;
             var var_R1004 = 0u;
             ctx.N = (int)var_R1004 < 0;
             ctx.Z = var_R1004 == 0u;
             ctx.R3 = var_R1004;
             Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
             ctx.R14 = 134283795u;
             Funcs.FormatString(ctx);
             if (IsUnwinding && !TryResumeAt(134283794u)) return;
             Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
             Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
             // Jumps over the WriteFriendAreaName call so the zero path makes only one call.
             goto L0;


         }
         Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
         // WriteFriendAreaName gets the caller's pointer in R0, the flag byte still in R1, and R2
         // = 0.
         var var_R1005 = ctx.R3;
         var var_R1006 = 0u;
         var var_R1007 = var_R1005 + var_R1006;
         ctx.C = var_R1007 < var_R1005;
         ctx.V = (~(var_R1005 ^ var_R1006) & (var_R1005 ^ var_R1007)) >> 31 != 0u;
         ctx.R0 = var_R1007;
         var var_R1008 = 0u;
         ctx.N = (int)var_R1008 < 0;
         ctx.Z = var_R1008 == 0u;
         ctx.R2 = var_R1008;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         ctx.R14 = 134283809u;
         Funcs.WriteFriendAreaName(ctx);
         if (IsUnwinding && !TryResumeAt(134283808u)) return;
         L0:
         Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
         var var_R13_pop = ctx.R13;
         var var_SP_20 = var_R13_pop;
         ctx.R0 = Read32(var_SP_20, 3052451312u);
         ctx.R13 = var_R13_pop + 4u;
         var var_R1009 = ctx.R0;
         Scheduler.Cycles += JumpCycles(var_R1009, (var_R1009 & 1) != 0);
         if ((var_R1009 & ~1u) == return_address) return;
         // Same exit check as above, with a 42-byte span above 134283770.
         if ((var_R1009 & ~1u) - 134283770u < 42u) throw JumpError("PrintFriendAreaNameInMap", 134283810u, var_R1009);
         IndirectJump(ctx, var_R1009);
         return;
         event_handler:
         HandleEvents(ctx);
         goto event_handler_return;
      }
      /// <summary>
      /// Takes an id byte in R0 and a destination pointer in R1, which no step in this method
      /// changes. It writes two halfwords to R1 and R1+2.
      /// </summary>
      public static void GetAreaMapPosition(RecompContext ctx) {
         var return_address = ctx.R14 & ~1u;
         Scheduler.Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
         if (Scheduler.Cycles >= Scheduler.NextEvent) goto event_handler;
         event_handler_return:
         var var_R13 = ctx.R13;
         var var_R12 = var_R13 - 20u;
         Write32(var_R12, ctx.R4);
         Write32(var_R12 + 4u, ctx.R5);
         Write32(var_R12 + 8u, ctx.R6);
         Write32(var_R12 + 12u, ctx.R7);
         Write32(var_R12 + 16u, ctx.R14);
         Scheduler.Cycles -= SequentialSaving(var_R12, 5);
         ctx.R13 = var_R13 - 20u;
         ctx.R0 = ctx.R0 << 24;
         ctx.R6 = ctx.R0 >> 24;
         ctx.R7 = 0u;
         // R4 points at entry offset 4 (the halfword pair) and R5 at offset 8 (the id bytes). Both
         // advance by 32 per entry.
         ctx.R0 = 135083376u;
         ctx.R4 = ctx.R0 + 4u;
         ctx.R5 = ctx.R0;
         ctx.R5 = ctx.R5 + 8u;
         loop_1:
         Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
         if (Scheduler.Cycles >= Scheduler.NextEvent) goto event_handler_2;
         event_handler_return_2:
         ctx.R2 = 0u;
         ctx.R3 = ctx.R5;
         loop_2:
         Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
         if (Scheduler.Cycles >= Scheduler.NextEvent) goto event_handler_3;
         event_handler_return_3:
         ctx.R0 = ctx.R3 + ctx.R2;
         ctx.R0 = Read8(ctx.R0, 3506819333u);
         var var_R1000 = ctx.R0;
         var var_R1001 = ctx.R6;
         var var_R1002 = var_R1000 - var_R1001;
         ctx.N = (int)var_R1002 < 0;
         ctx.Z = var_R1002 == 0u;
         ctx.C = var_R1000 >= var_R1001;
         ctx.V = ((var_R1000 ^ var_R1001) & (var_R1000 ^ var_R1002)) >> 31 != 0u;
         // The first match stops the search, scanning entries in order and bytes within each. The
         // first halfword is stored now, and the second is left in R0 for the shared tail.
         if (!ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto skip_2;
         }
         Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
         ctx.R0 = Halfword(ctx.R4, 2288027744u);
         Write16(ctx.R1, (ushort)ctx.R0);
         ctx.R0 = Halfword(ctx.R4 + 2u, 896546160u);
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         goto L0;
         skip_2:
         Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
         // Exits once R2 > 7 (signed), so indices 0 through 7 are tested, eight bytes per entry.
         ctx.R2 += 1u;
         var var_R1003 = ctx.R2;
         var var_R1004 = 7u;
         var var_R1005 = var_R1003 - var_R1004;
         ctx.N = (int)var_R1005 < 0;
         ctx.Z = var_R1005 == 0u;
         ctx.V = ((var_R1003 ^ var_R1004) & (var_R1003 ^ var_R1005)) >> 31 != 0u;
         if (!ctx.Z && ctx.N == ctx.V) goto loop_2_end;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         goto loop_2;
         loop_2_end:
         Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
         // Exits once R7 > 31, covering 32 entries. For example, a match at entry 2, byte 3 reads
         // halfwords at 135083376+68 and +70.
         ctx.R4 = ctx.R4 + 32u;
         ctx.R5 = ctx.R5 + 32u;
         ctx.R7 += 1u;
         var var_R1006 = ctx.R7;
         var var_R1007 = 31u;
         var var_R1008 = var_R1006 - var_R1007;
         ctx.N = (int)var_R1008 < 0;
         ctx.Z = var_R1008 == 0u;
         ctx.C = var_R1006 >= var_R1007;
         ctx.V = ((var_R1006 ^ var_R1007) & (var_R1006 ^ var_R1008)) >> 31 != 0u;
         if (!ctx.Z && ctx.N == ctx.V) goto loop_1_end;
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         goto loop_1;
         loop_1_end:
         Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
         // If no byte matches, 0 is written to the first halfword and R0 = 0 carries into the
         // second.
         var var_R1009 = 0u;
         ctx.N = (int)var_R1009 < 0;
         ctx.Z = var_R1009 == 0u;
         ctx.R0 = var_R1009;
         Write16(ctx.R1, (ushort)ctx.R0);
         L0:
         Scheduler.Cycles += 2 + ROMFetch(0, 1, 1, 2, 0);
         Write16(ctx.R1 + 2u, (ushort)ctx.R0);
         var var_R13_pop = ctx.R13;
         var var_SP_20 = var_R13_pop;
         ctx.R4 = Read32(var_SP_20, 1191200512u);
         ctx.R5 = Read32(var_SP_20 + 4u, 1191200512u);
         ctx.R6 = Read32(var_SP_20 + 8u, 1191200512u);
         ctx.R7 = Read32(var_SP_20 + 12u, 1191200512u);
         Scheduler.Cycles -= SequentialSaving(var_SP_20, 4);
         ctx.R13 = var_R13_pop + 16u;
         var var_R13_pop_2 = ctx.R13;
         var var_SP_2_0 = var_R13_pop_2;
         ctx.R0 = Read32(var_SP_2_0, 3044062576u);
         ctx.R13 = var_R13_pop_2 + 4u;
         var var_R1010 = ctx.R0;
         Scheduler.Cycles += JumpCycles(var_R1010, (var_R1010 & 1) != 0);
         if ((var_R1010 & ~1u) == return_address) return;
         // Same exit check as above, with a 66-byte span above 134283814.
         if ((var_R1010 & ~1u) - 134283814u < 66u) throw JumpError("GetAreaMapPosition", 134283878u, var_R1010);
         IndirectJump(ctx, var_R1010);
         return;
         event_handler:
         HandleEvents(ctx);
         goto event_handler_return;
         event_handler_2:
         HandleEvents(ctx);
         goto event_handler_return_2;
         event_handler_3:
         HandleEvents(ctx);
         goto event_handler_return_3;
      }
   }
}
