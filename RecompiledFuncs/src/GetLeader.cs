/*
 * GetLeader returns a word cached at 0x203B450 when it is nonzero. Otherwise it scans four pointer
 * slots at offset 0x1357C from the base word at 0x203B418. It returns the first entry that
 * EntityIsValid accepts and whose object at +0x70 has a nonzero byte at +7, caching that entry
 * first; if none matches it returns 0. GetLeaderInfo calls GetLeader and returns the word at +0x70
 * of the result. Both functions add to Cycles and run HandleEvents once Cycles reaches NextEvent.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void GetLeader(RecompContext ctx) {
            // The entry return address with bit 0 cleared, compared at exit to tell a plain return
            // from an indirect jump.
            uint _lr = ctx.R14 & ~1u;
            // PUSH {r4, r5, lr}
            Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13, _ea = _sp - 12;
                Write32(_ea, ctx.R4);
                Write32(_ea + 4, ctx.R5);
                Write32(_ea + 8, ctx.R14);
                // Credits back cycles for the three consecutive stores, so a burst costs less than
                // three single writes.
                Cycles -= SequentialSaving(_ea, 3);
                ctx.R13 = _sp - 12;
            }
            // LDR r0, =0x203B450 (33797200)
            ctx.R0 = 33797200;
            // LDR r0, [r0]
            ctx.R0 = Word(ctx.R0, 3508523295);
            {
                uint _s12 = ctx.R0, _s13 = 0, _s14 = _s12 - _s13;
                // Z is set when the cached word is zero, which selects the scan branch.
                ctx.N = (int)_s14 < 0; ctx.Z = _s14 == 0; ctx.C = _s12 >= _s13; ctx.V = (int)((_s12 ^ _s13) & (_s12 ^ _s14)) < 0;
            }
            // CMP r0, #0
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // MOV r5, #0
            ctx.R5 = 0;
            bool _found = false;
            while (true) {
            // R5 is the slot index, starting at 0; each pass reads the word at base + 0x1357C + 4
            // * R5.
            Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // LDR r0, =0x203B418 (33797144)
            ctx.R0 = 33797144;
            // LDR r0, [r0]
            ctx.R0 = Word(ctx.R0, 1242253835);
            // LSLS r1, r5, #2
            ctx.R1 = ctx.R5 << 2;
            // LDR r2, =0x1357C
            ctx.R2 = 79228;
            // ADDS r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // ADDS r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // LDR r4, [r0]
            ctx.R4 = Word(ctx.R0, 4156684225);
            {
                // Copies R4 into R0 as EntityIsValid's argument and sets flags like ADDS r0, r4,
                // #0.
                uint _s18 = ctx.R4, _s19 = 0, _s1A = _s18 + _s19;
                ctx.N = (int)_s1A < 0; ctx.Z = _s1A == 0; ctx.C = _s1A < _s18; ctx.V = (int)((_s18 ^ _s1A) & (_s19 ^ _s1A)) < 0;
                ctx.R0 = _s1A;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address with bit 0 set; if unwinding cannot resume at it, this function
            // returns at once.
            ctx.R14 = 134755873;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134755872)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // LSLS r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            {
                uint _s1E = ctx.R0;
                ctx.Z = _s1E == 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // LDR r0, [r4, #0x70]
            ctx.R0 = Word(ctx.R4 + 112u, 671098880);
            // LDRB r0, [r0, #7]
            ctx.R0 = Read8(ctx.R0 + 7, 3507147018);
            {
                uint _s22 = ctx.R0;
                ctx.Z = _s22 == 0;
            }
            // A nonzero byte at +7 of the object at +0x70 marks the entry as found; R4 still holds
            // it.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                _found = true;
                break;
            }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 1;
            {
                uint _s2E = ctx.R5, _s2F = 3, _s30 = _s2E - _s2F;
                ctx.N = (int)_s30 < 0; ctx.Z = _s30 == 0; ctx.C = _s2E >= _s2F; ctx.V = (int)((_s2E ^ _s2F) & (_s2E ^ _s30)) < 0;
            }
            // CMP r5, #3
            if (!ctx.Z && ctx.N == ctx.V) break;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            if (_found) {
            Cycles += 1 + ROMFetch(1, 1, 1, 1, 1);
            ctx.R0 = 33797200;
            // Stores the match at 0x203B450, so the next call returns it by the early path.
            Write32(ctx.R0, ctx.R4);
            {
                uint _s26 = ctx.R4, _s27 = 0, _s28 = _s26 + _s27;
                ctx.N = (int)_s28 < 0; ctx.Z = _s28 == 0; ctx.C = _s28 < _s26; ctx.V = (int)((_s26 ^ _s28) & (_s27 ^ _s28)) < 0;
                ctx.R0 = _s28;
            }
            } else {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Sets the flags a MOVS r0, #0 would set before R0 is cleared.
            ctx.N = (int)0 < 0; ctx.Z = 0 == 0;
            // MOVS r0, #0
            ctx.R0 = 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // POP {r4, r5}
            {
                uint _sp = ctx.R13;
                // Restores the caller's R4 and R5 from the frame pushed at entry.
                ctx.R4 = Read32(_sp, 1191724808);
                ctx.R5 = Read32(_sp + 4, 1191724808);
                Cycles -= SequentialSaving(_sp, 2);
                ctx.R13 = _sp + 8;
            }
            // POP {r1}
            {
                uint _sp = ctx.R13;
                ctx.R1 = Read32(_sp, 3025187920);
                ctx.R13 = _sp + 4;
            }
            // BX r1
            uint _taken = ctx.R1;
            Cycles += JumpCycles(_taken, (_taken & 1) != 0);
            if ((_taken & ~1u) != _lr) {
                // Unsigned subtraction tests whether the target lies within the 82 bytes from
                // 134755842: a target 10 bytes past that start gives 10 and throws, while a lower
                // target wraps to a large value and goes to IndirectJump.
                if ((_taken & ~1u) - 134755842 < 82) throw Recomp.JumpError(nameof(GetLeader), 134755918, _taken);
                Recomp.IndirectJump(ctx, _taken);
            }
        } // end GetLeader
        public static void GetLeaderInfo(RecompContext ctx) {
            uint _lr = ctx.R14 & ~1u;
            // PUSH {lr}
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Saves the link register because the call to GetLeader overwrites R14.
            Write32(ctx.R13 - 4, ctx.R14);
            {
                uint _s32 = ctx.R13;
                ctx.R13 = _s32 - 4;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134755931;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134755930)) return;
            // BL GetLeader
            // LDR r0, [r0, #0x70]
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // Loads the word at +0x70 of the entry that GetLeader returned in R0.
            ctx.R0 = Word(ctx.R0 + 112, 1191724808);
            {
                uint _s35 = ctx.R13;
                var _s36 = Read32(_s35, 3052451312);
                ctx.R1 = _s36;
                ctx.R13 = _s35 + 4;
            }
            uint _taken = ctx.R1;
            // POP {pc}
            Cycles += JumpCycles(_taken, (_taken & 1) != 0);
            if ((_taken & ~1u) != _lr) {
                // Same range test as in GetLeader, over the 10 bytes from 134755926.
                if ((_taken & ~1u) - 134755926 < 10) throw Recomp.JumpError(nameof(GetLeaderInfo), 134755934, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        } // end GetLeaderInfo
    } // end Original
}
