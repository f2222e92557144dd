/*
 * Runs a move-management screen on the emulated registers and memory. The argument in R0 is kept
 * in R9, and R6 points 68 bytes into the structure whose address is stored at offset 112 of that
 * argument. If bit 3 of the byte R1 points to is set, a message is shown and 0 is returned at
 * once. Otherwise each of four table entries is checked with EntityIsValid and further tests, and
 * a byte at offset 343 of each valid entry's data records whether all tests passed. A chosen
 * entity is then shown in a moves menu in a loop, where the halfword at R6 selects a move action,
 * and once the menu exits R8 decides between a confirm-and-commit path and a plain reset. R8 is
 * returned in R0, and cycles are charged to Scheduler throughout, with pending events serviced at
 * entry, at the loop head and at the action dispatch.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HandleLinkBoxAction(RecompContext ctx) {
            // lr is the caller's return address with bit 0 cleared. The epilogue compares the
            // popped return address against it to choose between a plain return and an indirect
            // jump.
            uint lr = ctx.R14 & ~1u;
            {
                // Entry cycle charge. When the running count reaches NextEvent, pending events are
                // serviced before any guest state is touched.
                Scheduler.Cycles += 2 + (long)CPUTiming.ROMFetch(9, 2, 4, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            }
            // Pushes R4–R7 and R14 as five words, lowest address first, so the epilogue can pop
            // R4–R7 and then the return address in the same order. SequentialSaving takes back
            // cycles for the consecutive accesses.
            uint _sp = ctx.R13;
            _sp = unchecked(_sp - 20u);
            Memory.Write32(_sp, unchecked((uint)ctx.R4));
            Memory.Write32(_sp + 4u, unchecked((uint)ctx.R5));
            Memory.Write32(_sp + 8u, unchecked((uint)ctx.R6));
            Memory.Write32(_sp + 12u, unchecked((uint)ctx.R7));
            Memory.Write32(_sp + 16u, unchecked((uint)ctx.R14));
            Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_sp, 5);
            ctx.R13 = unchecked(ctx.R13 - 20u);
            // R8 and R9 are saved by copying them into R6 and R7 and pushing those. The body
            // reuses R9 for the argument and R8 for the result, and the epilogue restores both.
            ctx.R7 = unchecked((uint)ctx.R9);
            ctx.R6 = unchecked((uint)ctx.R8);
            _sp = ctx.R13;
            _sp = unchecked(_sp - 8u);
            Memory.Write32(_sp, unchecked((uint)ctx.R6));
            Memory.Write32(_sp + 4u, unchecked((uint)ctx.R7));
            Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_sp, 2);
            ctx.R13 = unchecked(ctx.R13 - 8u);
            // Reserves 32 bytes of locals: sp+0 holds a word passed to ShowDungeonMovesMenu, sp+4
            // to sp+27 hold a 24-byte backup of the data at R6, and sp+28 holds the loop index.
            ctx.R13 = unchecked(ctx.R13 - 32u);
            // The first argument stays in R9 for the whole method and is passed to sub_8044DF0 on
            // the commit path. R8 starts at 0 and is the value returned on the menu exits.
            ctx.R9 = unchecked((uint)ctx.R0);
            ctx.R0 = 0u;
            ctx.R8 = unchecked((uint)ctx.R0);
            ctx.R2 = unchecked((uint)ctx.R9);
            // R6 = (word at argument+112) + 68. Every action call below gets R6 in R0, and the 24
            // bytes at R6 are backed up and later restored around the menu.
            ctx.R0 = Loads.Word(unchecked(ctx.R2 + 112u), 0x36443644u); /* MEM_R(r2 + 112u) */
            ctx.R6 = unchecked((uint)ctx.R0);
            ctx.R6 = unchecked((uint)ctx.R6) + 68u;
            // Reads the byte that R1 points to and keeps only bit 3 (mask 8). If the bit is clear,
            // control enters the entity loop; if it is set, control takes the message-and-return
            // path.
            ctx.R1 = Memory.Read8(ctx.R1, 0x40084008u); /* MEM_U8(r1 + 0u) */
            ctx.R0 = 8u;
            ctx.R0 = unchecked((uint)ctx.R0) & unchecked((uint)ctx.R1);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8044030;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // With bit 3 set, the word stored at 0x080FE3E8 is passed in R1, with R0 = 0 and R2 =
            // 1, to DisplayDungeonMessage_Async. The method then returns 0 without showing any
            // menu.
            ctx.R0 = 0x080FE3E8u;
            ctx.R1 = Loads.Word(ctx.R0, 0x22012201u); /* MEM_R(r0) */
            ctx.R0 = 0u;
            ctx.N = (int)1u < 0; ctx.Z = (unchecked((uint)(1u))) == 0u;
            ctx.R2 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set. After the call, if an unwind is in
            // progress and cannot resume at the matching even address, the method returns
            // immediately and skips its epilogue. The same pattern follows every call below.
            ctx.R14 = 0x08048BCBu;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048BCAu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R0 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80442EA;
        L_8044030:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R2 is the loop index and starts at 0.
            ctx.R2 = 0u;
        L_8044034:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 5, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Entry address = word at ((word at 0x0203B418) + 0x1357C + index*4). For example,
            // index 2 reads offset 0x1357C + 8 = 0x13584. The loaded word goes to R4 and is also
            // passed as the argument in R0.
            ctx.R0 = 0x0203B418u;
            ctx.R0 = Loads.Word(ctx.R0, 0x4B134B13u); /* MEM_R(r0) */
            ctx.R1 = unchecked((uint)ctx.R2) << 2;
            ctx.R3 = 0x1357Cu;
            ctx.R0 = unchecked((uint)ctx.R0) + unchecked((uint)ctx.R3);
            ctx.R0 = unchecked((uint)ctx.R0) + unchecked((uint)ctx.R1);
            ctx.R4 = Loads.Word(ctx.R0, 0x92079207u); /* MEM_R(r0) */
            {
                uint _lhs = unchecked((uint)ctx.R4);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            // The index is stored at sp+28 and reloaded after each call. This way the loop does
            // not depend on R2 surviving EntityIsValid or CheckVariousStatuses2.
            Memory.Write32(unchecked(ctx.R13 + 28u), unchecked((uint)ctx.R2));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048BEDu;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048BECu)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Shifting left by 24 keeps only the low byte of the result, so only that byte decides
            // the branch. If it is zero, this entry is skipped and its byte at +343 is left
            // unwritten.
            ctx.R0 = unchecked(ctx.R0 << 24);
            ctx.R2 = Loads.Word(unchecked(ctx.R13 + 28u), 0xD024D024u); /* MEM_R(r13+28u) */
            {
                uint _v = unchecked((uint)ctx.R0);
                ctx.Z = _v == 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8044004;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R5 is the entry's data pointer, read from +112. R7 starts at 1 and is cleared by any
            // of the three tests that follow; the final value is stored as the entry's byte.
            ctx.R5 = Loads.Word(unchecked(ctx.R4 + 112u), 0x1C201C20u); /* MEM_R(r4 + 112u) */
            ctx.R7 = 1u;
            {
                uint _lhs = unchecked((uint)ctx.R4);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C01u;
            // CheckVariousStatuses2 is called with the entry and R1 = 0. A nonzero low byte in its
            // result clears R7.
            Funcs.CheckVariousStatuses2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C00u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = unchecked(ctx.R0 << 24);
            ctx.R2 = Loads.Word(unchecked(ctx.R13 + 28u), 0xD000D000u); /* MEM_R(r13+28u) */
            {
                uint _v = unchecked((uint)ctx.R0);
                ctx.Z = _v == 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8044474;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;
        L_8044474:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked((uint)ctx.R0) + 164u;
            // A byte value of 1 at R5+164 clears R7; any other value leaves R7 unchanged.
            ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100u); /* MEM_U8(r5 + 164u) */
            {
                uint _v = unchecked((uint)ctx.R0 - 1u);
                ctx.Z = _v == 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80444C0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;
        L_80444C0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 = unchecked((uint)ctx.R0) + 64u;
            // If the byte at R5+64 equals 74 or 71, R0 is set to 1, which then clears R7. For
            // example, 71 fails the first compare, matches the second and falls into the R0 = 1
            // block.
            ctx.R0 = Memory.Read8(ctx.R0, 0xD001D001u); /* MEM_U8(r5 + 64u) */
            {
                uint _v = unchecked((uint)ctx.R0 - 74u);
                ctx.Z = _v == 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80444E4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _v = unchecked((uint)ctx.R0 - 71u);
                ctx.Z = _v == 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80444E8;
            }
        L_80444E4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80444EC;
        L_80444E8:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
        L_80444EC:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (unchecked((uint)(ctx.R0))) == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80444FE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;
        L_80444FE:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
            // The result of the three tests, 1 only when all of them passed, is written as a
            // single byte at R5+343.
            ctx.R4 = 343u;
            ctx.R0 = unchecked((uint)ctx.R5) + unchecked((uint)ctx.R4);
            Memory.Write8(ctx.R0, (byte)(unchecked((uint)ctx.R7))); /* MEM_U8(r0) */
        L_8044004:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The loop increments the index and repeats while it is at most 3 as a signed value,
            // so indices 0 to 3 are visited. For example, when index 3 becomes 4, 4-3 = 1 is
            // neither zero nor negative and the loop ends.
            ctx.R2 = unchecked((uint)ctx.R2) + 1u;
            {
                uint _lhs = unchecked((uint)ctx.R2);
                uint _rhs = 3u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (!(!ctx.Z && ctx.N == ctx.V)) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_8044034; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ShowDungeonToWhichMonMenu is called with R0 = 0 and R1 = 1. Its result is kept in R4
            // as the chosen entity and checked with EntityIsValid; a zero low byte returns 0
            // without opening the moves menu.
            ctx.R0 = 0u;
            ctx.N = (int)1u < 0; ctx.Z = (unchecked((uint)(1u))) == 0u;
            ctx.R1 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C4Du;
            Funcs.ShowDungeonToWhichMonMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C4Cu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R4 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C53u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C52u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = unchecked(ctx.R0 << 24);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80442EA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Copies 24 bytes from R6 to sp+4 in two 12-byte blocks, advancing R0 and R1 by 12
            // after each block. R2, R3 and R5 are used as scratch registers here. The commit path
            // copies these bytes back.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
            ctx.R1 = unchecked(ctx.R13 + 4u);
            ctx.R0 = ctx.R6;
            {
                uint _ptr = unchecked((uint)ctx.R0);
                ctx.R2 = Memory.Read32(_ptr, 0xC82CC82Cu);
                ctx.R3 = Memory.Read32(_ptr + 4u, 0xC82CC82Cu);
                ctx.R5 = Memory.Read32(_ptr + 8u, 0xC82CC82Cu);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_ptr, 3);
                ctx.R0 = unchecked((uint)ctx.R0) + 12u;
                uint _rp = unchecked((uint)ctx.R1);
                Memory.Write32(_rp, ctx.R2);
                Memory.Write32(_rp + 4u, ctx.R3);
                Memory.Write32(_rp + 8u, ctx.R5);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_rp, 3);
                ctx.R1 = unchecked((uint)ctx.R1) + 12u;
            }
            {
                uint _ptr = unchecked((uint)ctx.R0);
                ctx.R2 = Memory.Read32(_ptr, 0xE039E039u);
                ctx.R3 = Memory.Read32(_ptr + 4u, 0xE039E039u);
                ctx.R5 = Memory.Read32(_ptr + 8u, 0xE039E039u);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_ptr, 3);
                ctx.R0 = unchecked((uint)ctx.R0) + 12u;
                uint _rp = unchecked((uint)ctx.R1);
                Memory.Write32(_rp, ctx.R2);
                Memory.Write32(_rp + 4u, ctx.R3);
                Memory.Write32(_rp + 8u, ctx.R5);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_rp, 3);
                ctx.R1 = unchecked((uint)ctx.R1) + 12u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8044260;
        L_80440B4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // The action halfword at R6 selects the branch: 29 shows move info, 32 links, 33
            // delinks, 30 or 51 set or unset, and 31 toggles use by the AI. Any other value goes
            // straight to reopening the menu. The compares never change R0, so every test in the
            // chain sees the same value.
            ctx.R0 = Loads.Halfword(ctx.R6, 0xD103D103u); /* MEM_U16(r6) */
            {
                uint _v = unchecked((uint)ctx.R0 - 29u);
                ctx.Z = _v == 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80440E4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C7Bu;
            Funcs.ActionShowMoveInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C7Au)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8044260;
        L_80440E4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 32u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8044144;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Each action that changes moves is preceded by sub_803EAF0 with R0 = R1 = 0. After
            // linking and resetting the leader action, R8 is set to 1, which later leads to the
            // confirm prompt instead of a plain reset.
            ctx.R0 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C89u;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C88u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C8Fu;
            Funcs.ActionLinkMoves(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C8Eu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)1u < 0; ctx.Z = (unchecked((uint)(1u))) == 0u;
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048C95u;
            Funcs.SetLeaderActionToNothing(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048C94u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 1u;
            ctx.R8 = unchecked((uint)ctx.R5);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8044260;
        L_8044144:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 33u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80441B0;
            }
            // Follows the same shape as the link path, except that ActionDelinkMoves also receives
            // R1 = 0 and R8 is left as it was.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CA7u;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CA6u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CAFu;
            Funcs.ActionDelinkMoves(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CAEu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = (int)1u < 0; ctx.Z = (unchecked((uint)(1u))) == 0u;
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CB5u;
            Funcs.SetLeaderActionToNothing(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CB4u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8044260;
        L_80441B0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 30u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80441D2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 51u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_804422A;
            }
        L_80441D2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Reached for both 30 and 51, since the 30 match jumps here directly and the 51 match
            // falls through.
            ctx.R0 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CC7u;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CC6u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CCFu;
            Funcs.ActionSetOrUnsetMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CCEu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_8044260;
        L_804422A:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 31u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8044260;
            }
            // For 31, once the toggle returns, control falls through into the menu refresh without
            // a jump.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CDDu;
            Funcs.sub_803EAF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CDCu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CE3u;
            Funcs.ActionToggleMoveUsableForAi(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CE2u)) { return; }
        L_8044260:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.N = (int)_r < 0; ctx.Z = _r == 0u;
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CE9u;
            // Every dispatch path ends here. The action fields at R6 are cleared, then
            // ShowDungeonMovesMenu is called with the chosen entity in R0, R1 = 1, R2 = R3 = 0,
            // and the word 1 at sp+0.
            Funcs.ClearMonsterActionFields(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CE8u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R0 = 1u;
            Memory.Write32(ctx.R13, unchecked((uint)ctx.R0)); /* MEM_R(r13+0u) */
            {
                uint _lhs = unchecked((uint)ctx.R4);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.R1 = 1u;
            ctx.R2 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = (unchecked((uint)(0u))) == 0u;
            ctx.R3 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048CF9u;
            Funcs.ShowDungeonMovesMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048CF8u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // If the menu result's low byte is zero, control goes back to the dispatch for the
            // next action; a nonzero low byte leaves the menu loop.
            ctx.R0 = unchecked(ctx.R0 << 24);
            {
                uint _v = unchecked((uint)ctx.R0);
                ctx.Z = _v == 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80440B4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // If R8 is still 0, the leader action is reset and the method returns. If R8 is
            // nonzero, a yes/no prompt is shown using the word stored at 0x080FECA0.
            ctx.R0 = ctx.R8;
            {
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
                ctx.C = _lhs >= _rhs; ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _r)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80442B6;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x080FECA0u;
            ctx.R1 = Loads.Word(ctx.R0, 0x22012201u); /* MEM_R(r0) */
            ctx.R0 = 0u;
            ctx.N = (int)1u < 0; ctx.Z = (unchecked((uint)(1u))) == 0u;
            ctx.R2 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048D11u;
            Funcs.DisplayDungeonYesNoMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048D10u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Only a result of exactly 1 commits. Any other value goes back to the dispatch,
                // which reads the halfword at R6 again.
                uint _lhs = unchecked((uint)ctx.R0);
                uint _rhs = 1u;
                uint _r = unchecked(_lhs - _rhs);
                ctx.Z = _r == 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80440B4;
            }
            // Copies the 24 backed-up bytes from sp+4 back into R6, replacing whatever
            // ClearMonsterActionFields left there. R4 is reused as a scratch register in the first
            // block.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 3, 1);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R1 = _r;
            }
            ctx.R0 = unchecked(ctx.R13 + 4u);
            {
                uint _ptr = unchecked((uint)ctx.R0);
                ctx.R2 = Memory.Read32(_ptr, 0xC82CC82Cu);
                ctx.R3 = Memory.Read32(_ptr + 4u, 0xC82CC82Cu);
                ctx.R4 = Memory.Read32(_ptr + 8u, 0xC82CC82Cu);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_ptr, 3);
                ctx.R0 = unchecked((uint)ctx.R0) + 12u;
                uint _rp = unchecked((uint)ctx.R1);
                Memory.Write32(_rp, ctx.R2);
                Memory.Write32(_rp + 4u, ctx.R3);
                Memory.Write32(_rp + 8u, ctx.R4);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_rp, 3);
                ctx.R1 = unchecked((uint)ctx.R1) + 12u;
            }
            {
                uint _ptr = unchecked((uint)ctx.R0);
                ctx.R2 = Memory.Read32(_ptr, 0x46484648u);
                ctx.R3 = Memory.Read32(_ptr + 4u, 0x46484648u);
                ctx.R5 = Memory.Read32(_ptr + 8u, 0x46484648u);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_ptr, 3);
                ctx.R0 = unchecked((uint)ctx.R0) + 12u;
                uint _rp = unchecked((uint)ctx.R1);
                Memory.Write32(_rp, ctx.R2);
                Memory.Write32(_rp + 4u, ctx.R3);
                Memory.Write32(_rp + 8u, ctx.R5);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_rp, 3);
                ctx.R1 = unchecked((uint)ctx.R1) + 12u;
            }
            // sub_8044DF0 is called with the saved argument R9, R1 = 0 and R2 = 110.
            // SetMonsterActionFields then sets R6's action with R1 = 44, and the method returns
            // R8.
            ctx.R0 = ctx.R9;
            ctx.R1 = 0u;
            ctx.N = (int)110u < 0; ctx.Z = (unchecked((uint)(110u))) == 0u;
            ctx.R2 = 110u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048D2Bu;
            Funcs.sub_8044DF0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048D2Au)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint _lhs = unchecked((uint)ctx.R6);
                uint _rhs = 0u;
                uint _r = unchecked(_lhs + _rhs);
                ctx.C = _r < _lhs; ctx.V = (int)((_lhs ^ _r) & (_rhs ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.N = (int)44u < 0; ctx.Z = (unchecked((uint)(44u))) == 0u;
            ctx.R1 = 44u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048D33u;
            Funcs.SetMonsterActionFields(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048D32u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80442E6;
        L_80442B6:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This exit is taken when R8 was 0 at the branch. After SetLeaderActionToNothing(1),
            // control falls into the return, which reloads R0 from R8.
            ctx.N = (int)1u < 0; ctx.Z = (unchecked((uint)(1u))) == 0u;
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048D3Fu;
            Funcs.SetLeaderActionToNothing(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048D3Eu)) { return; }
        L_80442E6:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
        L_80442EA:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the 32-byte frame and pops two words into R8 and R9 by way of R3 and R4. It
            // then pops R4–R7 and finally the return address into R1, undoing the prologue in
            // reverse order.
            ctx.R13 = unchecked((uint)ctx.R13) + 32u;
            {
                uint _sq = ctx.R13;
                ctx.R3 = Memory.Read32(_sq, 0x46A146A1u);
                ctx.R4 = Memory.Read32(_sq + 4u, 0x46A146A1u);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_sq, 2);
            }
            ctx.R13 = unchecked((uint)ctx.R13) + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                uint _sq = ctx.R13;
                ctx.R4 = Memory.Read32(_sq, 0x47084708u);
                ctx.R5 = Memory.Read32(_sq + 4u, 0x47084708u);
                ctx.R6 = Memory.Read32(_sq + 8u, 0x47084708u);
                ctx.R7 = Memory.Read32(_sq + 12u, 0x47084708u);
                Scheduler.Cycles -= (long)CPUTiming.SequentialSaving(_sq, 4);
            }
            ctx.R13 = unchecked((uint)ctx.R13) + 16u;
            {
                uint _sq = ctx.R13;
                ctx.R1 = Memory.Read32(_sq, 0u);
            }
            ctx.R13 = unchecked((uint)ctx.R13) + 4u;
            {
                uint _lr = ctx.R1;
                // Charges jump cycles. If the popped address, ignoring bit 0, equals lr from
                // entry, the method simply returns. Otherwise an address in [0x08048B9E,
                // 0x08048D4E) throws JumpError, while lower addresses wrap in the unchecked
                // subtraction, fail the < 432 test, and go to IndirectJump.
                Scheduler.Cycles += (long)CPUTiming.JumpCycles(_lr, (_lr & 1u) != 0);
                if ((_lr & ~1u) != lr) {
                    if (unchecked((_lr & ~1u) - 0x08048B9Eu) < 432u) throw Recomp.JumpError("HandleLinkBoxAction", 0x08048D4Cu, _lr);
                    Recomp.IndirectJump(ctx, _lr);
                }
            }
        }
    }
}
