/*
 * Three routines that work on a shared register context ctx and the shared Cycles counter. Each
 * routine charges fetch cycles, services events once Cycles reaches NextEvent, and ends by jumping
 * to a popped or link value; the return is normal when that value matches the link value saved on
 * entry. PrintItemNameOnBottomWindow saves R4–R7 and R14, makes calls with R0 = 2, fills text
 * through SubstitutePlaceholderStringTags and prints a first string. It then prints one of three
 * fixed strings chosen from bytes of the record loaded from R0+112, and calls sub_80073E0.
 * ResetDungeonMenu zeroes five halfwords of a fixed block before calling
 * ResetTouchScreenMenuInput, and GetConfirmationButtons returns 1 in R0.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs {
    public static partial class Funcs {
    public static partial class Original {
      public static void PrintItemNameOnBottomWindow(RecompContext ctx) {
        // The link value, with its low bit masked off, is compared at exit with the jump target to
        // tell a plain return from a jump elsewhere.
        var savedReturnTarget = ctx.R14 & ~1u;
        Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
        // Pending events are serviced before any register or memory work, so handlers see the
        // state the caller left.
        if (Cycles >= NextEvent)
          Recomp.HandleEvents(ctx);
        var tmp_10791 = ctx.R13;
        // Reserves 20 bytes and stores R4–R7 and R14 at offsets 0 to 16; the epilogue reads them
        // back from the same offsets in the same order.
        ctx.R13 = tmp_10791 - 20u;
        Write32(ctx.R13, ctx.R4);
        Write32(ctx.R13 + 4, ctx.R5);
        Write32(ctx.R13 + 8, ctx.R6);
        Write32(ctx.R13 + 12, ctx.R7);
        Write32(ctx.R13 + 16, ctx.R14);
        Cycles -= SequentialSaving(tmp_10791 - 20u, 5);
        ctx.R13 = tmp_10791 - (20u) /* : uint*/;
        // One extra word is reserved at the stack top; it is written before each
        // PrintFormattedStringOnWindow call and dropped again before the registers are restored.
        ctx.R13 = ctx.R13 - 4u /* : uint*/;
        var tmp_10793 = ctx.R0;
        var tmp_10794 = 0u;
        // Adding zero copies the incoming R0 into R4; for this sum C and V always come out false,
        // while N and Z are left as they were.
        var tmp_10795 = tmp_10793 + tmp_10794 /* : uint*/;
        ctx.C = tmp_10795 < tmp_10793;
        ctx.V = (int)((tmp_10793 ^ tmp_10795) & (tmp_10794 ^ tmp_10795)) < 0;
        ctx.R4 = tmp_10795;
        // R5 holds the word at R4+112, and the later branch tests read their bytes through it.
        ctx.R5 = (Word(ctx.R4 + 112u, 4154849189u))/* : uint*/;
        var tmp_10797 = 2u;
        ctx.N = (int)tmp_10797 < 0;
        ctx.Z = tmp_10797 == 0;
        ctx.R0 = tmp_10797;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // The link value is the resume point plus one, so its low bit is set; the same pattern
        // comes before every call below.
        ctx.R14 = 134622391u;
        CallPrepareTextbox_8008C54(ctx);
        // When unwinding is under way and TryResumeAt refuses this point, the routine returns at
        // once, without restoring the saved registers or the stack.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622390u)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        var tmp_10800 = 2u;
        ctx.N = (int)tmp_10800 < 0;
        ctx.Z = tmp_10800 == 0;
        ctx.R0 = tmp_10800;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622397u;
        sub_80073B8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622396u)) return;
        Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
        ctx.R0 = 33742744u;
        var tmp_10803 = ctx.R4;
        var tmp_10804 = 0u;
        var tmp_10805 = tmp_10803 + tmp_10804 /* : uint*/;
        ctx.C = tmp_10805 < tmp_10803;
        ctx.V = (int)((tmp_10803 ^ tmp_10805) & (tmp_10804 ^ tmp_10805)) < 0;
        ctx.R1 = tmp_10805;
        var tmp_10807 = 0u;
        ctx.N = (int)tmp_10807 < 0;
        ctx.Z = tmp_10807 == 0;
        ctx.R2 = tmp_10807;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622407u;
        SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622406u)) return;
        Cycles += 2 + ROMFetch(5, 2, 2, 1, 1);
        // R2 is loaded from the word at a fixed address, and R0 = 12, R1 = 0, R3 = 2 with a zero
        // stack word are passed to the print call.
        ctx.R0 = 135260480u /* : uint*/;
        ctx.R2 = (Word(ctx.R0, 2415955968u))/* : uint*/;
        ctx.R0 = 0u;
        Write32(ctx.R13, ctx.R0);
        ctx.R0 = 12u;
        ctx.R1 = 0u;
        var tmp_10816 = 2u;
        ctx.N = (int)tmp_10816 < 0;
        ctx.Z = tmp_10816 == 0;
        ctx.R3 = tmp_10816;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622425u;
        PrintFormattedStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622424u)) return;
        Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
        // R7 = 8 and R6 = 18 are kept across calls and later become R0 and R1 for the second
        // print.
        ctx.R7 = 8u;
        ctx.R6 = 18u;
        ctx.R0 = ctx.R5 /* : uint*/;
        ctx.R0 = ctx.R0 + 164u /* : uint*/;
        // A byte value of 1 at R5+164 skips all further tests and goes straight to the string at
        // 135294096.
        ctx.R0 = (Read8(ctx.R0, 3490762768u))/* : uint*/;
        var tmp_10820 = ctx.R0 - 1u /* : uint*/;
        ctx.Z = tmp_10820 == 0;
        
        if (ctx.Z) {
          Cycles += ROMFetch(1, 1, 0, 0, 0);
          
        } else {
          Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
          ctx.R0 = ctx.R5 /* : uint*/;
          ctx.R0 = ctx.R0 + 64u /* : uint*/;
          // When the byte at R5+64 equals 74 or 71, R0 becomes 1, otherwise 0; for example 71
          // fails the first test, passes the second and falls through to R0 = 1.
          ctx.R0 = (Read8(ctx.R0, 3489779713u))/* : uint*/;
          var tmp_10823 = ctx.R0 - 74u /* : uint*/;
          ctx.Z = tmp_10823 == 0;
          if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            
          } else {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var tmp_10825 = ctx.R0 - 71u /* : uint*/;
            ctx.Z = tmp_10825 == 0;
            if (!ctx.Z) {
              Cycles += ROMFetch(1, 1, 0, 0, 0);
              goto L0;
              
            }
          }
          Cycles += ROMFetch(2, 0, 0, 0, 0);
          ctx.R0 = 1u;
          Cycles += ROMFetch(1, 1, 0, 0, 0);
          goto L1;
          L0:
          Cycles += ROMFetch(1, 0, 0, 0, 0);
          ctx.R0 = 0u;
          L1:
          Cycles += ROMFetch(3, 0, 0, 0, 0);
          // From here R4 holds only this 0/1 flag, not the record pointer; a flag of 1 joins the
          // path for a byte of 1 at offset 164.
          ctx.R4 = ctx.R0 /* : uint*/;
          var tmp_10827 = ctx.R4;
          ctx.Z = tmp_10827 == 0u;
          if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            
          }
        }
        Cycles += 1 + ROMFetch(2, 2, 2, 0, 1);
        // The path taken when the byte at offset 164 is 1 or the flag is 1: it stores a zero stack
        // word and sets R0 = 8 before jumping to the shared print.
        ctx.R2 = 135294096u /* : uint*/;
        ctx.R0 = 0u;
        Write32(ctx.R13, ctx.R0);
        ctx.R0 = 8u;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L3;
        L2:
        Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
        ctx.R2 = ctx.R5 /* : uint*/;
        ctx.R2 = ctx.R2 + 96u /* : uint*/;
        // R2 still points at R5+96 afterwards, and the path at L4 reuses that address as R1.
        ctx.R1 = (Read8(ctx.R2, 1074282504u))/* : uint*/;
        ctx.R0 = 1u;
        ctx.R0 = ctx.R0 & ctx.R1 /* : uint*/;
        var tmp_10835 = ctx.R0;
        ctx.Z = tmp_10835 == 0;
        if (!ctx.Z) {
          Cycles += ROMFetch(1, 1, 0, 0, 0);
          goto L4;
          
        }
        Cycles += 1 + ROMFetch(1, 1, 1, 1, 1);
        ctx.R2 = 135294108u /* : uint*/;
        // Only a zero flag reaches L2, so the stack word written here is 0.
        Write32(ctx.R13, ctx.R4);
        ctx.R0 = ctx.R7 /* : uint*/;
        // The join point for the two direct string choices: R1 = R6 (18) and R3 = 2 are set, the
        // string is printed, and control skips to L5.
        L3:
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        var tmp_10838 = ctx.R6;
        var tmp_10839 = 0u;
        var tmp_10840 = tmp_10838 + tmp_10839 /* : uint*/;
        ctx.C = tmp_10840 < tmp_10838;
        ctx.V = (int)((tmp_10838 ^ tmp_10840) & (tmp_10839 ^ tmp_10840)) < 0;
        ctx.R1 = tmp_10840;
        var tmp_10842 = 2u;
        ctx.N = (int)tmp_10842 < 0;
        ctx.Z = tmp_10842 == 0;
        ctx.R3 = tmp_10842;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622517u;
        PrintFormattedStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622516u)) return;
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L5;
        L4:
        Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
        // Bit 0 of the byte at R5+96 is set on this path; sub_8045C18 gets a fixed R0 and the
        // address R5+96, and the print that follows uses the string at 135294104.
        ctx.R0 = 33742424u;
        var tmp_10844 = ctx.R2;
        var tmp_10845 = 0u;
        var tmp_10846 = tmp_10844 + tmp_10845 /* : uint*/;
        ctx.N = (int)tmp_10846 < 0;
        ctx.Z = tmp_10846 == 0;
        ctx.C = tmp_10846 < tmp_10844;
        ctx.V = (int)((tmp_10844 ^ tmp_10846) & (tmp_10845 ^ tmp_10846)) < 0;
        ctx.R1 = tmp_10846;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622533u;
        sub_8045C18(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622532u)) return;
        Cycles += 1 + ROMFetch(5, 1, 1, 1, 1);
        ctx.R2 = 135294104u /* : uint*/;
        Write32(ctx.R13, ctx.R4);
        ctx.R0 = ctx.R7 /* : uint*/;
        var tmp_10849 = ctx.R6;
        var tmp_10850 = 0u;
        var tmp_10851 = tmp_10849 + tmp_10850 /* : uint*/;
        ctx.C = tmp_10851 < tmp_10849;
        ctx.V = (int)((tmp_10849 ^ tmp_10851) & (tmp_10850 ^ tmp_10851)) < 0;
        ctx.R1 = tmp_10851;
        var tmp_10853 = 2u;
        ctx.N = (int)tmp_10853 < 0;
        ctx.Z = tmp_10853 == 0;
        ctx.R3 = tmp_10853;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622547u;
        PrintFormattedStringOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622546u)) return;
        L5:
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        var tmp_10856 = 2u;
        ctx.N = (int)tmp_10856 < 0;
        ctx.Z = tmp_10856 == 0;
        ctx.R0 = tmp_10856;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622553u;
        // All three print paths meet here and call sub_80073E0 with R0 = 2 before the epilogue.
        sub_80073E0(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622552u)) return;
        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
        // Drops the extra stack word so R13 again points at the saved R4.
        ctx.R13 += 4u /* : uint*/;
        var tmp_10859 = ctx.R13;
        var tmp_10860 = tmp_10859 /* : uint*/;
        ctx.R4 = Read32(tmp_10860, 1191200512u);
        ctx.R5 = Read32(tmp_10860 + 4u, 1191200512u);
        ctx.R6 = Read32(tmp_10860 + 8u, 1191200512u);
        ctx.R7 = Read32(tmp_10860 + 12u, 1191200512u);
        Cycles -= SequentialSaving(tmp_10860, 4);
        ctx.R13 = tmp_10859 + (16u) /* : uint*/;
        var tmp_10863 = ctx.R13;
        var tmp_10864 = tmp_10863 /* : uint*/;
        // The saved R14 is popped into R0 and used as the jump target.
        ctx.R0 = Read32(tmp_10864, 3730366040u);
        ctx.R13 = tmp_10863 + 4u /* : uint*/;
        var pointer_10867 = ctx.R0 /* : uint*/;
        Cycles += JumpCycles(pointer_10867, (pointer_10867 & 1) != 0);
        // Only a target other than the saved return is checked: one from 134622378 to 134622567
        // raises JumpError, and any other goes to IndirectJump. The unsigned subtraction wraps
        // lower targets to large values, so they fail the test.
        if ((pointer_10867 & ~1u) != savedReturnTarget)
          if ((pointer_10867 & ~1u) - 134622378u <= 189) {
            throw Recomp.JumpError("PrintItemNameOnBottomWindow", 134622558u, pointer_10867);
          } else
            Recomp.IndirectJump(ctx, pointer_10867);
      }

      public static void ResetDungeonMenu(RecompContext ctx) {
        var savedReturnTarget = ctx.R14 & ~1u;
        Cycles += 1 + ROMFetch(3, 3, 2, 5, 0);
        if (Cycles >= NextEvent)
          Recomp.HandleEvents(ctx);
        // Only R14 is pushed, since this routine keeps no values of its own across its single
        // call.
        Write32(ctx.R13 - 4, ctx.R14);
        ctx.R13 = ctx.R13 - (4u) /* : uint*/;
        ctx.R0 = 33746448u;
        ctx.R1 = 0u;
        // Halfwords at offsets 30, 32, 12, 14 and 20 of the block at R0 are cleared, in the order
        // written.
        Write16(ctx.R0 + 30, (ushort)ctx.R1);
        Write16(ctx.R0 + 32, (ushort)ctx.R1);
        Write16(ctx.R0 + 12, (ushort)ctx.R1);
        Write16(ctx.R0 + 14, (ushort)ctx.R1);
        Write16(ctx.R0 + 20, (ushort)ctx.R1);
        var tmp_10892 = ctx.R0;
        var tmp_10893 = 40u;
        // The address 40 bytes past the block is passed in R0 to ResetTouchScreenMenuInput; N, Z,
        // C and V are updated for that sum.
        var tmp_10894 = tmp_10892 + tmp_10893 /* : uint*/;
        ctx.N = (int)tmp_10894 < 0;
        ctx.Z = tmp_10894 == 0;
        ctx.C = tmp_10894 < tmp_10892;
        ctx.V = (int)((tmp_10892 ^ tmp_10894) & (tmp_10893 ^ tmp_10894)) < 0;
        ctx.R0 = tmp_10894;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134622591u;
        ResetTouchScreenMenuInput(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134622590u)) return;
        Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
        var tmp_10897 = ctx.R13;
        var tmp_10898 = tmp_10897 /* : uint*/;
        // The pushed link value comes back in R0 and becomes the jump target.
        ctx.R0 = Read32(tmp_10898, 0u);
        ctx.R13 = tmp_10897 + 4u /* : uint*/;
        var pointer_10901 = ctx.R0 /* : uint*/;
        Cycles += JumpCycles(pointer_10901, (pointer_10901 & 1) != 0);
        if ((pointer_10901 & ~1u) != savedReturnTarget)
          if ((pointer_10901 & ~1u) - 134622570u <= 29) {
            throw Recomp.JumpError("ResetDungeonMenu", 134622592u, pointer_10901);
          } else
            Recomp.IndirectJump(ctx, pointer_10901);
      }

      public static void GetConfirmationButtons(RecompContext ctx) {
        var savedReturnTarget = ctx.R14 & ~1u;
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        if (Cycles >= NextEvent)
          Recomp.HandleEvents(ctx);
        // The constant 1 is returned in R0 with N and Z set for it; no registers are saved and the
        // stack is not touched.
        var tmp_10904 = 1u;
        ctx.N = (int)tmp_10904 < 0;
        ctx.Z = tmp_10904 == 0;
        ctx.R0 = tmp_10904;
        var pointer_10906 = ctx.R14 /* : uint*/;
        Cycles += JumpCycles(pointer_10906, (pointer_10906 & 1) != 0);
        // Masking clears bit 0, so of the two values the range test allows, only 134622602 itself
        // can raise JumpError.
        if ((pointer_10906 & ~1u) != savedReturnTarget)
          if ((pointer_10906 & ~1u) - 134622602u <= 1) {
            throw Recomp.JumpError("GetConfirmationButtons", 134622602u, pointer_10906);
          } else
            Recomp.IndirectJump(ctx, pointer_10906);
      }

    }
    }
}
