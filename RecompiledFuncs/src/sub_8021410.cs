/*
 * Sets up fields of the block whose pointer is stored at 0x203B280, then stores heights into the
 * currently indexed 24-byte entry, running guest ARM code on RecompContext registers and emulated
 * memory. It writes bytes at offsets 220 to 223 and calls ResetUnusedInputStruct and ShowWindows.
 * It then passes the signed halfword at offset 90 and the constant 12 to CalcEntriesTotalHeight.
 * The result plus 2, and plus 4 kept to 16 bits, is written as halfwords at offsets 138 and 140 of
 * the entry chosen by the index at offset 116. ResetUnusedInputStruct and ShowWindows then run
 * again with the same arguments.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original {
        public static void sub_8021410(RecompContext ctx) {
            // The caller's lr with bit 0 cleared, compared with the popped return address at the
            // end.
            uint _function_entry = ctx.R14 & ~1u;
            // Adds the entry cycles and services due scheduler events first.
            Scheduler.Cycles += 5 + ROMFetch(4, 6, 6, 5, 0); if (Scheduler.Cycles >= NextEvent) HandleEvents(ctx);
            // Saves r4 and lr; r4 holds 0x203B280 across every call below and is restored by the
            // first pop.
            var sp = ctx.R13; var t_0 = sp - 8u; Write32(t_0, ctx.R4); Write32(t_0 + 4, ctx.R14); Scheduler.Cycles -= SequentialSaving(t_0, 2); /*r4, lr*/
            ctx.R13 = sp - 8u; /*sp.update(-8)*/
            ctx.R4 = 0x203B280u;
            // Each byte store reloads the pointer and adds its offset anew; with r1 and r2 as
            // sources, offsets 220, 221, 222 and 223 receive 1, 0, 12 and 0.
            ctx.R0 = Word(ctx.R4, 0x22002200u);
            ctx.R0 = ctx.R0 + 220u; // 0xDC
            ctx.R2 = 0u;
            ctx.R1 = 1u;
            Write8(ctx.R0, (byte)ctx.R1); // strb
            ctx.R0 = Word(ctx.R4, 0x70027002u);
            ctx.R0 = ctx.R0 + 221u; // 0xDD
            Write8(ctx.R0, (byte)ctx.R2); // strb
            ctx.R0 = Word(ctx.R4, 0x210C210Cu);
            ctx.R0 = ctx.R0 + 222u; // 0xDE
            ctx.R1 = 12u;
            Write8(ctx.R0, (byte)ctx.R1); // strb
            ctx.R0 = Word(ctx.R4, 0x70027002u);
            { var t = ctx.R0; var u = 223u; var r = t + u; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < t; ctx.V = ((t ^ r) & (u ^ r)) >> 31 != 0; /*adds(r0, 223)*/ ctx.R0 = r; }
            Write8(ctx.R0, (byte)ctx.R2); // strb
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // lr is the address after the call with bit 0 set; while unwinding, a failed resume
            // there ends the method without popping the stack.
            ctx.R14 = 0x8021437u;
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x8021436u)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1); /*bl(ResetUnusedInputStruct)*/
            // ShowWindows gets pointer + 124, the start of the 24-byte entries, with r1 = 1 and r2
            // = 1.
            ctx.R0 = Word(ctx.R4, 0x21012101u);
            { var t = ctx.R0; var u = 124u; var r = t + u; ctx.C = r < t; ctx.V = ((t ^ r) & (u ^ r)) >> 31 != 0; ctx.R0 = r; } // 0x7C
            ctx.R1 = 1u;
            { var r = 1u; ctx.N = (int)r < 0; ctx.Z = r == 0; /*movs(r2, 1)*/ ctx.R2 = r; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021443u;
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x8021442u)) return;
            Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2); /*bl(ShowWindows)*/
            // r0 becomes the signed halfword at offset 90 (zero register offset) and r1 is 12, the
            // two arguments to CalcEntriesTotalHeight, whose result returns in r0.
            ctx.R0 = Word(ctx.R4, 0x21002100u);
            { var t = ctx.R0; var u = 90u; var r = t + u; ctx.C = r < t; ctx.V = ((t ^ r) & (u ^ r)) >> 31 != 0; ctx.R0 = r; } // 0x5A
            ctx.R1 = 0u;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xF7E8F7E8u);
            { var r = 12u; ctx.N = (int)r < 0; ctx.Z = r == 0; /*movs(r1, 12)*/ ctx.R1 = r; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021451u;
            CalcEntriesTotalHeight(ctx);
            if (IsUnwinding && !TryResumeAt(0x8021450u)) return;
            Scheduler.Cycles += 3 + ROMFetch(13, 2, 4, 2, 1); /*bl(CalcEntriesTotalHeight)*/
            // Adding 2 and shifting left 16 lets the shifts below keep only the low 16 bits,
            // sign-extended into r3 and zero-extended into r0.
            ctx.R0 = ctx.R0 + 2u;
            ctx.R0 = ctx.R0 << 16;
            // The entry address is pointer + i*24 as ((i<<1)+i)<<3; since entries start at 124,
            // offset 138 lies 14 bytes into entry i.
            ctx.R2 = Word(ctx.R4, 0x00590059u);
            ctx.R3 = Word(ctx.R2 + 116, 0x18C918C9u);
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R1 = ctx.R1 + 138u; // 0x8A
            // Worked case: a result of -5 becomes 0xFFFD0000, so r3 = -3 and r0 = 0xFFFD, and the
            // halfwords stored are 0xFFFD and -3 + 2 = 0xFFFF. A result of 40 stores 42 and 44.
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R0 >> 16;
            Write16(ctx.R1, (ushort)(ctx.R0));
            // The index is read again and the entry recomputed because r0 and r1 were reused; r2
            // ends 16 bytes into the same entry, at offset 140.
            ctx.R1 = Word(ctx.R2 + 116, 0x18401840u);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R3 = ctx.R3 + 2u;
            { var t = ctx.R2; var r = t + 140u; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < t; ctx.V = ((t ^ r) & (140u ^ r)) >> 31 != 0; /*adds(r2, 140)*/ ctx.R2 = r; } // 0x8C
            Write16(ctx.R2, (ushort)(ctx.R3));
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802147Du;
            // Repeats the reset and the ShowWindows call after the heights are stored, again with
            // pointer + 124, 1 and 1.
            ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x802147Cu)) return;
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1); /*bl(ResetUnusedInputStruct)*/
            ctx.R0 = Word(ctx.R4, 0x21012101u);
            { var t = ctx.R0; var u = 124u; var r = t + u; ctx.C = r < t; ctx.V = ((t ^ r) & (u ^ r)) >> 31 != 0; ctx.R0 = r; } // 0x7C
            ctx.R1 = 1u;
            { var r = 1u; ctx.N = (int)r < 0; ctx.Z = r == 0; /*movs(r2, 1)*/ ctx.R2 = r; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8021489u;
            ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x8021488u)) return;
            // Restores r4, then pops lr into r0 for the return check.
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); /*pop*/
            var t_1 = ctx.R13; var u_1 = t_1; ctx.R4 = Read32(u_1, 0x47004700u); ctx.R13 = t_1 + 4; /*r4*/
            // A target matching the entry lr returns normally, one from 0x8021412 to 0x8021493
            // throws JumpError, and any other goes through IndirectJump.
            var t_2 = ctx.R13; var u_2 = t_2; ctx.R0 = Read32(u_2, 0u); ctx.R13 = t_2 + 4; { var tmp = ctx.R0; Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0); if ((tmp & ~1u) != _function_entry) { if ((tmp & ~1u) >= 0x8021412u && (tmp & ~1u) < 0x8021494u) throw JumpError("sub_8021410", 0x802148Cu, tmp); IndirectJump(ctx, tmp); } }
        }
    }
}
