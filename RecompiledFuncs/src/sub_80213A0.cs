/*
 * Tears down the block whose pointer is stored at guest address 0x203B280, running guest ARM code
 * against the registers in RecompContext and the emulated memory. When the pointer is zero, only
 * the saved registers are restored. Otherwise, three fields of the block are copied to the slots
 * just after the pointer. A 24-byte entry chosen by the index at offset 116 is then filled from
 * the table at 0x80DC464. ResetUnusedInputStruct and ShowWindows run, the block goes to MemoryFree
 * and the pointer slot is zeroed; cycle costs accrue in Scheduler.Cycles throughout.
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
        public static void sub_80213A0(RecompContext ctx) {
            // This is the link register at entry with bit 0 cleared; the final pop compares the
            // popped return address with it to choose between a plain C# return and IndirectJump.
            uint _function_entry = ctx.R14 & ~1u;
            // Charges the entry cycles and lets due scheduler events run before any guest state is
            // touched.
            Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0); if (Scheduler.Cycles >= NextEvent) HandleEvents(ctx);
            // Saves r4, r5 and lr in ascending order below sp; the two pops at the end read them
            // back from the same 12 bytes.
            var sp = ctx.R13; var t_0 = sp - 12u; Write32(t_0, ctx.R4); Write32(t_0 + 4, ctx.R5); Write32(t_0 + 8, ctx.R14); Scheduler.Cycles -= SequentialSaving(t_0, 3); /*r4, r5, lr - (push)*/
            ctx.R13 = sp - 12u; /*sp.update(-12)*/
            ctx.R4 = 0x203B280u;
            // r2 holds the block pointer, and the compare sets Z only when it is zero, which skips
            // the whole body.
            ctx.R2 = Word(ctx.R4, 0xD024D024u);
            { var t = ctx.R2; var u = 0u; var r = t - u; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = t >= u; ctx.V = ((t ^ u) & (t ^ r)) >> 31 != 0; /*cmp(r2, 0)*/ }
            if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                Scheduler.Cycles += 10 + ROMFetch(10, 4, 5, 11, 4);
                ctx.R1 = 0x203B284u;
                // Copies the word at offset 60, then the halfwords at offsets 88 and 94, into the
                // slots at 0x203B284, 0x203B288 and 0x203B28A.
                ctx.R0 = Word(ctx.R2 + 60, 0x49144914u);
                Write32(ctx.R1, ctx.R0);
                ctx.R1 = 0x203B288u;
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 88u;
                ctx.R0 = Halfword(ctx.R0, 0x49134913u);
                Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 = 0x203B28Au;
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 94u;
                ctx.R0 = Halfword(ctx.R0, 0x6F506F50u);
                Write16(ctx.R1, (ushort)(ctx.R0));
                // The index at offset 116 is scaled by 24 as ((i<<1)+i)<<3, and entries start at
                // offset 124; index 2 gives r2 + 48 + 124 = r2 + 172.
                ctx.R0 = Word(ctx.R2 + 116, 0x18091809u);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                {
                  var aPtr = ctx.R1;
                  var mPtr = 124u;
                  var tmpPtr = aPtr + mPtr;
                  ctx.N = (int)tmpPtr < 0; ctx.Z = tmpPtr == 0; ctx.C = tmpPtr < aPtr; ctx.V = (((aPtr ^ tmpPtr) & (mPtr ^ tmpPtr)) >> 31) != 0; /*adds(r1, 124)*/
                  ctx.R1 = tmpPtr;
                }
                // Two 12-byte load/store-multiple pairs copy 24 bytes into the selected entry,
                // with r0 and r1 each advancing 12 per transfer; r5 is used as scratch here, which
                // is why it was saved.
                ctx.R0 = 0x80DC464u;
                { var t = ctx.R0; ctx.R2 = Read32(t, 0xC82CC82Cu); ctx.R3 = Read32(t + 4, 0xC82CC82Cu); ctx.R5 = Read32(t + 8, 0xC82CC82Cu); Scheduler.Cycles -= SequentialSaving(t, 3); ctx.R0 = t + 12u; /*ldmia(r0!, { r2, r3, r5 })*/ }
                { var t = ctx.R1; Write32(t, ctx.R2); Write32(t + 4, ctx.R3); Write32(t + 8, ctx.R5); Scheduler.Cycles -= SequentialSaving(t, 3); ctx.R1 = t + 12u; /*stmia(r1!, { r2, r3, r5 })*/ }
                { var t = ctx.R0; ctx.R2 = Read32(t, 0xF7E3F7E3u); ctx.R3 = Read32(t + 4, 0xF7E3F7E3u); ctx.R5 = Read32(t + 8, 0xF7E3F7E3u); Scheduler.Cycles -= SequentialSaving(t, 3); ctx.R0 = t + 12u; /*ldmia(r0!, { r2, r3, r5 })*/ }
                { var t = ctx.R1; Write32(t, ctx.R2); Write32(t + 4, ctx.R3); Write32(t + 8, ctx.R5); Scheduler.Cycles -= SequentialSaving(t, 3); ctx.R1 = t + 12u; /*stmia(r1!, { r2, r3, r5 })*/ }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // lr is the address after the call with bit 0 set; if unwinding is active and
                // resuming there fails, the method returns at once without running the pops.
                ctx.R14 = 0x80213DFu;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x80213DEu)) return;
                Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1); /*bl(ResetUnusedInputStruct)*/
                // The pointer is reloaded because the copy overwrote r2; pointer + 124 is the
                // address of entry 0, passed with r1 = 1 and r2 = 1.
                ctx.R0 = Word(ctx.R4, 0x21012101u);
                { var t = ctx.R0; var u = 124u; var r = t + u; ctx.C = r < t; ctx.V = ((t ^ r) & (u ^ r)) >> 31 != 0; ctx.R0 = r; } // 0x7C
                ctx.R1 = 1u;
                { var r = 1u; ctx.N = (int)r < 0; ctx.Z = r == 0; /*movs(r2, 1)*/ ctx.R2 = r; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80213EBu;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x80213EAu)) return;
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 2, 0, 1); /*bl(ShowWindows)*/
                // The block pointer itself is the argument to MemoryFree.
                ctx.R0 = Word(ctx.R4, 0xFFFEFFFEu);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80213F1u;
                MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x80213F0u)) return;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); /*bl(MemoryFree)*/
                { var r = 0u; ctx.N = (int)r < 0; ctx.Z = r == 0; /*movs(r0, 0)*/ ctx.R0 = r; }
                // Clearing the slot makes a later call take the zero branch and do nothing.
                Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); /*pop*/
            // Restores r4 and r5, then pops the saved lr into r0 instead of pc.
            var t_1 = ctx.R13; var u_1 = t_1; ctx.R4 = Read32(u_1, 0x47004700u); ctx.R5 = Read32(u_1 + 4, 0x47004700u); Scheduler.Cycles -= SequentialSaving(u_1, 2); ctx.R13 = t_1 + 8; /*r4, r5*/
            // A target inside this function's own range raises JumpError; any other address that
            // differs from the entry lr goes through IndirectJump.
            var t_2 = ctx.R13; var u_2 = t_2; ctx.R0 = Read32(u_2, 0u); ctx.R13 = t_2 + 4; { var tmp = ctx.R0; Scheduler.Cycles += JumpCycles(tmp, (tmp & 1) != 0); if ((tmp & ~1u) != _function_entry) { if ((tmp & ~1u) >= 0x80213A2u && (tmp & ~1u) < 0x8021410u) throw JumpError("sub_80213A0", 0x80213F8u, tmp); IndirectJump(ctx, tmp); } }
        }
    }
}
