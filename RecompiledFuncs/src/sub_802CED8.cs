/*
 * Three routines drive a menu-like structure whose pointer is stored at 0x203B2F4. Each one models
 * CPU state in ctx registers and flags, and adds the cost of every step to Scheduler.Cycles.
 * sub_802CED8 shows the windows at structure+0x3C, updates pages, and runs sub_802CF5C and
 * sub_802CFD0. It then adds a cursor sprite only when the low byte of its R0 argument is nonzero.
 * sub_802CF14 writes a fixed 24-byte record into the current slot, re-shows the windows, frees the
 * structure and zeroes the stored pointer. sub_802CF5C fills bytes +156..+159 and stores two
 * computed heights in the current slot, then re-shows the windows.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entry R0 carries a flag byte; R4 and R5 are pushed so they can hold that flag and the
        /// global address across the five calls, which relies on each callee preserving them.
        /// </summary>
        public static void sub_802CED8(LibRecomp.RecompContext ctx) {
            // The entry link register with bit 0 cleared; the epilogue compares the popped return
            // address against it to decide between a plain return and a dispatched jump.
            uint _retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are serviced only at entry, before any work, once the cycle
            // count has reached NextEvent.
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint _sp = ctx.R13;
            {var _addr = _sp - (uint)12;
            Memory.Write32(_addr, ctx.R4);
            Memory.Write32(_addr + 4, ctx.R5);
            Memory.Write32(_addr + 8, ctx.R14);
            // The three stores form one 12-byte push, so the sequential-access discount is
            // subtracted once for the whole block.
            Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 3);
            } ctx.R13 = ctx.R13 - 12; }
            {var _r01 = ctx.R0 + 0u; ctx.V = (int)((ctx.R0 ^ _r01) & (0u ^ _r01)) < 0; ctx.R4 = _r01; }
            ctx.R4 = ctx.R4 << 24;
            {var _r1 = ctx.R4 >> 24; ctx.N = (int)(_r1) < 0; ctx.Z = _r1 == 0; ctx.C = (ctx.R4 & 0x800000) != 0; ctx.R4 = _r1; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The call's return address is the next instruction with bit 0 set; TryResumeAt below
            // receives the same address without that bit.
            ctx.R14 = unchecked((uint)0x802CEE5);
            Funcs.ResetUnusedInputStruct(ctx);
            // While unwinding, execution continues here only if resuming at this call site
            // succeeds; otherwise the whole routine is abandoned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CEE4)) {return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R5 = unchecked((uint)0x203B2F4);
            // R5 keeps the global's address so the pointer can be re-read after each call, because
            // calls overwrite R0.
            ctx.R0 = Loads.Word(ctx.R5, unchecked((uint)0x21002100));
            {var _r01 = ctx.R0 + 0x3cu; ctx.C = _r01 < ctx.R0; ctx.V = (int)((ctx.R0 ^ _r01) & (0x3cu ^ _r01)) < 0; ctx.R0 = _r01; }
            ctx.R1 = unchecked(0);
            ctx.R2 = unchecked(0);
            // Only N and Z are set from R2 = 0, so Z ends true and N false before ShowWindows runs
            // with R1 = R2 = 0.
            ctx.N = (int)(ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CEF3);
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CEF2)) {return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5, unchecked((uint)0xFD46FD46));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CEF9);
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CEF8)) {return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CEFD);
            Funcs.sub_802CF5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CEFC)) {return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CF01);
            Funcs.sub_802CFD0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CF00)) {return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {var _r01 = ctx.R4 - 0u; ctx.N = (int)(_r01) < 0; ctx.Z = _r01 == 0; ctx.C = ctx.R4 >= 0u; ctx.V = (int)((ctx.R4 ^ 0u) & (ctx.R4 ^ _r01)) < 0; }
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The structure pointer is reloaded because R0 was overwritten by the earlier
                // calls.
                ctx.R0 = Loads.Word(ctx.R5, unchecked((uint)0xF94FF94F));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x802CF0B);
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CF0A)) {return; }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {var _addr = ctx.R13;
            // Restores the caller's R4 and R5 from the two lowest stack words pushed at entry.
            ctx.R4 = Memory.Read32(_addr + (uint)0, unchecked((uint)0x47004700));
            ctx.R5 = Memory.Read32(_addr + (uint)4, unchecked((uint)0x47004700));
            Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 2);
            } ctx.R13 = ctx.R13 + 8;
            {var _addr = ctx.R13;
            // The third pushed word, the saved link register, is popped into R0 as the branch
            // target.
            ctx.R0 = Memory.Read32(_addr, unchecked((uint)0xB2F4B2F4));
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            } ctx.R13 = ctx.R13 + 4;
            if ((ctx.R0 & ~1u) == _retaddr) return;
            // A popped address inside this routine's own body, from entry+2 up to sub_802CF14, is
            // treated as an error and reported with the pop's address; any other address goes to
            // IndirectJump.
            if ((ctx.R0 & ~1u) >= unchecked((uint)0x802CEDA) && (ctx.R0 & ~1u) < unchecked((uint)0x802CF14)) throw Recomp.JumpError("sub_802CED8", 0x802CF0Eu, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }

        /// <summary>
        /// Tears down the structure: if the global pointer is zero, nothing is written and the
        /// routine only restores registers and returns.
        /// </summary>
        public static void sub_802CF14(LibRecomp.RecompContext ctx) {
            uint _retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint _sp = ctx.R13;
            {var _addr = _sp - (uint)12;
            Memory.Write32(_addr, ctx.R4);
            Memory.Write32(_addr + 4, ctx.R5);
            Memory.Write32(_addr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 3);
            } ctx.R13 = ctx.R13 - 12; }
            ctx.R4 = unchecked((uint)0x203B2F4);
            // R2 gets the structure pointer, and the compare below tests it against zero.
            ctx.R2 = Loads.Word(ctx.R4, unchecked((uint)0xD017D017));
            {var _r01 = ctx.R2 - 0u; ctx.N = (int)(_r01) < 0; ctx.Z = _r01 == 0; ctx.C = ctx.R2 >= 0u; ctx.V = (int)((ctx.R2 ^ 0u) & (ctx.R2 ^ _r01)) < 0; }
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                // The word at +52 is the current slot index.
                ctx.R0 = Loads.Word(ctx.R2 + 52, unchecked((uint)0x18091809));
                {var _r1 = ctx.R0; _r1 = unchecked(_r1 << 1); ctx.R1 = _r1; }
                // R1 = index*2 + index = index*3, and the shift below makes it index*24; for index
                // 2 the slot starts at pointer + 48 + 0x3C = pointer + 108.
                ctx.R1 = ctx.R1 + ctx.R0;
                {var _r1 = ctx.R1; _r1 = unchecked(_r1 << 3); ctx.R1 = _r1; }
                ctx.R1 = ctx.R2 + ctx.R1;
                {var _r01 = ctx.R1 + (uint)0x3c; ctx.N = (int)(_r01) < 0; ctx.Z = _r01 == 0; ctx.C = _r01 < ctx.R1; ctx.V = (int)((ctx.R1 ^ _r01) & ((uint)0x3c ^ _r01)) < 0; ctx.R1 = _r01; }
                // Fixed source address of the 24-byte record copied into the slot.
                ctx.R0 = unchecked((uint)0x80DFD8C);
                {var _addr = ctx.R0;
                ctx.R2 = Memory.Read32(_addr + (uint)0, unchecked((uint)0xC82CC82C));
                ctx.R3 = Memory.Read32(_addr + (uint)4, unchecked((uint)0xC82CC82C));
                ctx.R5 = Memory.Read32(_addr + (uint)8, unchecked((uint)0xC82CC82C));
                // Each 12-byte block load and store advances its pointer by 12, so the two rounds
                // copy 24 consecutive bytes.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 3);
                } ctx.R0 = ctx.R0 + 12u;
                {var _addr = ctx.R1;
                Memory.Write32(_addr + (uint)0, ctx.R2);
                Memory.Write32(_addr + (uint)4, ctx.R3);
                Memory.Write32(_addr + (uint)8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 3);
                } ctx.R1 = ctx.R1 + 12u;
                {var _addr = ctx.R0;
                ctx.R2 = Memory.Read32(_addr + (uint)0, unchecked((uint)0xF7D7F7D7));
                ctx.R3 = Memory.Read32(_addr + (uint)4, unchecked((uint)0xF7D7F7D7));
                ctx.R5 = Memory.Read32(_addr + (uint)8, unchecked((uint)0xF7D7F7D7));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 3);
                } ctx.R0 = ctx.R0 + 12u;
                {var _addr = ctx.R1;
                Memory.Write32(_addr + (uint)0, ctx.R2);
                Memory.Write32(_addr + (uint)4, ctx.R3);
                Memory.Write32(_addr + (uint)8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 3);
                } ctx.R1 = ctx.R1 + 12u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x802CF39);
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CF38)) {return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // After ResetUnusedInputStruct the pointer is read again from the global, and the
                // windows are shown from slot base +0x3C with R1 = R2 = 1.
                ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x21012101));
                {var _r01 = ctx.R0 + 0x3cu; ctx.C = _r01 < ctx.R0; ctx.V = (int)((ctx.R0 ^ _r01) & (0x3cu ^ _r01)) < 0; ctx.R0 = _r01; }
                ctx.R1 = unchecked(1);
                ctx.R2 = unchecked(1);
                ctx.N = (int)(ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x802CF45);
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CF44)) {return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The structure pointer itself is passed to MemoryFree, after every read that
                // needs it has finished.
                ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0xFA51FA51));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = unchecked((uint)0x802CF4B);
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CF4A)) {return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = unchecked(0);
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                // The stored pointer is set to zero after the free, so a repeated call sees zero
                // and takes the empty path.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {var _addr = ctx.R13;
            ctx.R4 = Memory.Read32(_addr + (uint)0, unchecked((uint)0x47004700));
            ctx.R5 = Memory.Read32(_addr + (uint)4, unchecked((uint)0x47004700));
            Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 2);
            } ctx.R13 = ctx.R13 + 8;
            {var _addr = ctx.R13;
            ctx.R0 = Memory.Read32(_addr, unchecked((uint)0xB2F4B2F4));
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            } ctx.R13 = ctx.R13 + 4;
            if ((ctx.R0 & ~1u) == _retaddr) return;
            // Same return check as sub_802CED8, with this routine's own address range rejected.
            if ((ctx.R0 & ~1u) >= unchecked((uint)0x802CF16) && (ctx.R0 & ~1u) < unchecked((uint)0x802CF5C)) throw Recomp.JumpError("sub_802CF14", 0x802CF52u, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }

        /// <summary>
        /// Only R4 and the link register are pushed, as 8 bytes, because R4 alone is needed across
        /// the calls.
        /// </summary>
        public static void sub_802CF5C(LibRecomp.RecompContext ctx) {
            uint _retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(5, 6, 6, 8, 1);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint _sp = ctx.R13;
            {var _addr = _sp - (uint)8;
            Memory.Write32(_addr, ctx.R4);
            Memory.Write32(_addr + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((_addr), 2);
            } ctx.R13 = ctx.R13 - 8; }
            ctx.R4 = unchecked((uint)0x203B2F4);
            // The halfword at +32 is truncated to a byte at +156, and below the halfword at +30
            // goes to +157.
            ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x309C309C));
            ctx.R1 = Loads.Halfword(ctx.R0 + 32, unchecked((uint)0x22002200));
            ctx.R0 = ctx.R0 + 156;
            ctx.R2 = unchecked(0);
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x309D309D));
            ctx.R1 = Loads.Halfword(ctx.R0 + 30, unchecked((uint)0x70017001));
            ctx.R0 = ctx.R0 + 157;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x210C210C));
            ctx.R0 = ctx.R0 + 158;
            ctx.R1 = 12;
            // +158 is set to 12 and +159 to 0 through R2, which was cleared earlier.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x70027002));
            {var _r01 = ctx.R0 + (uint)159; ctx.C = _r01 < ctx.R0; ctx.V = (int)((ctx.R0 ^ _r01) & ((uint)159 ^ _r01)) < 0; ctx.R0 = _r01; }
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x5E405E40));
            ctx.R1 = 26;
            // Loads the signed halfword at +26 as the first argument; R1 = 24 is the second
            // argument to CalcTwoLinesEntriesTotalHeight.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, unchecked((uint)0xF7DCF7DC));
            ctx.R1 = 24;
            ctx.N = (int)(ctx.R1) < 0; ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CF8D);
            Funcs.CalcTwoLinesEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CF8C)) {return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 2, 4, 2, 1);
            // The returned height plus 2 is shifted left 16, so the shifts below can give a
            // sign-extended copy in R3 and a zero-extended copy in R0.
            ctx.R0 = ctx.R0 + 2;
            {var _r0 = ctx.R0; _r0 = unchecked(_r0 << 16); ctx.R0 = _r0; }
            ctx.R2 = Loads.Word(ctx.R4, unchecked((uint)0x00590059));
            // The slot index at +52 is read again and scaled by 24 in the same way as in
            // sub_802CF14.
            ctx.R3 = Loads.Word(ctx.R2 + 52u, unchecked((uint)0x18C918C9));
            {var _r1 = ctx.R3; _r1 = unchecked(_r1 << 1); ctx.R1 = _r1; }
            ctx.R1 = ctx.R1 + ctx.R3;
            {var _r1 = ctx.R1; _r1 = unchecked(_r1 << 3); ctx.R1 = _r1; }
            ctx.R1 = ctx.R2 + ctx.R1;
            // +74 is offset 14 within the slot that begins at +0x3C.
            ctx.R1 = ctx.R1 + 74;
            ctx.R3 = unchecked((uint)((int)ctx.R0 >> 16));
            ctx.R0 = ctx.R0 >> 16;
            // For a returned height of 40, the halfword here is 42 and the halfword at +76 below
            // is 44.
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // The index is re-read instead of reused, because R3 was overwritten by the height
            // value.
            ctx.R1 = Loads.Word(ctx.R2 + 52u, unchecked((uint)0x18401840));
            {var _r0 = ctx.R1; _r0 = unchecked(_r0 << 1); ctx.R0 = _r0; }
            ctx.R0 = ctx.R0 + ctx.R1;
            {var _r0 = ctx.R0; _r0 = unchecked(_r0 << 3); ctx.R0 = _r0; }
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R3 = ctx.R3 + 2u;
            {var _r01 = ctx.R2 + (uint)76; ctx.N = (int)(_r01) < 0; ctx.Z = _r01 == 0; ctx.C = _r01 < ctx.R2; ctx.V = (int)((ctx.R2 ^ _r01) & ((uint)76 ^ _r01)) < 0; ctx.R2 = _r01; }
            Memory.Write16(ctx.R2, (ushort)ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CFB9);
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CFB8)) {return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, unchecked((uint)0x21012101));
            {var _r01 = ctx.R0 + 0x3cu; ctx.C = _r01 < ctx.R0; ctx.V = (int)((ctx.R0 ^ _r01) & (0x3cu ^ _r01)) < 0; ctx.R0 = _r01; }
            ctx.R1 = unchecked(1);
            ctx.R2 = unchecked(1);
            ctx.N = (int)(ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = unchecked((uint)0x802CFC5);
            // Re-shows the windows from slot base +0x3C with R1 = R2 = 1, matching the call in
            // sub_802CF14.
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x802CFC4)) {return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {var _addr = ctx.R13;
            ctx.R4 = Memory.Read32(_addr + (uint)0, unchecked((uint)0x47004700));
            } ctx.R13 = ctx.R13 + 4;
            {var _addr = ctx.R13;
            ctx.R0 = Memory.Read32(_addr + (uint)0, unchecked((uint)0x00000000));
            // R13 is advanced past the popped return address before the jump cost is charged; the
            // range check below uses this routine's own body.
            ctx.R13 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            } if ((ctx.R0 & ~1u) == _retaddr) return;
            if ((ctx.R0 & ~1u) >= unchecked((uint)0x802CF5E) && (ctx.R0 & ~1u) < unchecked((uint)0x802CFD0)) throw Recomp.JumpError("sub_802CF5C", 0x802CFC8u, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
    }
}
}
