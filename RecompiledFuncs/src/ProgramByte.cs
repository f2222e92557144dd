/*
 * Contains two routines that write data one byte at a time through fixed memory addresses, and a
 * set of small stubs that each branch to the address held in one register. All of them work on the
 * emulated registers in RecompContext, add cycle costs to Scheduler.Cycles, and call
 * Recomp.HandleEvents once the count reaches Scheduler.NextEvent. ProgramFlashSector_MX checks a
 * sector index, calls EraseFlashSector_MX and SwitchFlashBank, then calls ProgramByte once per
 * byte while a halfword counter in memory stays nonzero. ProgramByte does three fixed byte writes,
 * copies one byte from the address in R0 to the address in R1, then calls a routine loaded from
 * memory through _call_via_r3. After each call, the caller returns at once if Recomp.IsUnwinding
 * is set and TryResumeAt fails.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ProgramByte(RecompContext ctx) {
            // The caller's return address is saved with bit 0 cleared. The tail at the end
            // compares the popped target against it to choose between a plain return and
            // Recomp.IndirectJump.
            uint origReturnAddr = ctx.R14 & ~0x1u;
            // The entry cost is charged before any work, so pending scheduler events run before
            // the body touches memory.
            Scheduler.Cycles += 6u + CPUTiming.ROMFetch(5u, 7u, 4u, 7u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __sp = ctx.R13;
            // Pushes R4 and the return address in R14 into the 8 bytes below R13. R4 goes at the
            // lower address and R14 at +4, which is the order the epilogue pops them in. R13 is
            // lowered only after both writes.
            uint __sp_tmp = __sp - 8u;
            Memory.Write32(__sp_tmp, ctx.R4);
            Memory.Write32(__sp_tmp + 4u, ctx.R14);
            // Two words are stored back to back, so SequentialSaving refunds part of the cost for
            // the pair at __sp_tmp.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp_tmp, 2);
            ctx.R13 = __sp - 8u;
            // Three fixed byte writes follow in a set order: 170 to the address in R4, 85 to the
            // address in R3, then 160 to R4 again. R4 is kept so the third write can reuse it, and
            // R4 is restored from the stack before returning.
            ctx.R4 = (uint)234902869;
            ctx.R2 = (uint)170;
            Memory.Write8((uint)ctx.R4, (byte)ctx.R2);
            ctx.R3 = (uint)234891946;
            ctx.R2 = (uint)85;
            Memory.Write8((uint)ctx.R3, (byte)ctx.R2);
            ctx.R2 = (uint)160;
            Memory.Write8((uint)ctx.R4, (byte)ctx.R2);
            // Copies one byte from the address in R0 to the address in R1. ProgramFlashSector_MX
            // passes its source pointer in R0 and its destination address in R1.
            ctx.R2 = (uint)(Memory.Read8(ctx.R0, 1258769159u));
            Memory.Write8((uint)ctx.R1, (byte)ctx.R2);
            // R3 gets a routine address loaded as a word from a fixed location, and R2 gets the
            // source byte read again from R0. Both are then passed to the routine reached through
            // _call_via_r3.
            ctx.R3 = (uint)33796120;
            ctx.R2 = (uint)(Memory.Read8(ctx.R0, 536944641u));
            ctx.R3 = Loads.Word((uint)ctx.R3, 4026593280u);
            {
                // Passes 1 in R0 as the first argument. N and Z are cleared because the value is
                // positive and nonzero.
                uint __val = (uint)1;
                ctx.N = (int)__val < 0;
                ctx.Z = __val == 0;
                ctx.R0 = __val;
            }
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
            // The return address has bit 0 set. TryResumeAt is given the same address with that
            // bit cleared, and returning early when it fails stops the rest of this routine from
            // running during an unwind.
            ctx.R14 = (uint)134941643;
            Funcs._call_via_r3(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941642u)) { return; }
            Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2u, 0u, 1u, 1u, 1u);
            // Keeps only the low 16 bits of the called routine's result. For example, 74565
            // shifted left 16 and back right 16 becomes 9029. C reads bit 15 of the already
            // shifted value, and those bits are zero after the left shift.
            ctx.R0 = ctx.R0 << 16;
            {
                uint __val = ctx.R0 >> 16;
                ctx.N = (int)__val < 0;
                ctx.Z = __val == 0;
                ctx.C = (ctx.R0 & 32768u) != 0u;
                ctx.R0 = __val;
            }
            uint __sp_formal_ldm = ctx.R13;
            uint __sp_formal_ldm_tmp = __sp_formal_ldm;
            // Pops R4 and then the saved return address into R1, moving R13 up 8 in total to
            // balance the push. R1 is overwritten, but the 16-bit result in R0 is left as it is.
            ctx.R4 = Memory.Read32(__sp_formal_ldm_tmp, 1191724808u);
            ctx.R13 = __sp_formal_ldm + 4u;
            uint __sp_formal_ldm_tmp2 = ctx.R13;
            uint __sp_formal_ldm_tmp3 = __sp_formal_ldm_tmp2;
            ctx.R1 = Memory.Read32(__sp_formal_ldm_tmp3, 1431655765u);
            ctx.R13 = __sp_formal_ldm_tmp2 + 4u;
            uint __tail_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__tail_target, (__tail_target & 1u) != 0);
            // A popped target equal to the caller's return address ends the routine with a normal
            // return.
            if ((__tail_target & ~0x1u) == origReturnAddr) { return; }
            // A target inside this routine's own address range cannot be continued, so JumpError
            // is thrown instead of jumping into the middle of the body.
            if ((__tail_target & ~0x1u) >= 134941610u && (__tail_target & ~0x1u) < 134941664u) {
                throw Recomp.JumpError("ProgramByte", 134941650u, __tail_target);
            }
            // Any other target is handed to Recomp.IndirectJump with the current register state.
            Recomp.IndirectJump(ctx, __tail_target);
        }
        public static void ProgramFlashSector_MX(RecompContext ctx) {
            // Holds the caller's return address with bit 0 cleared, for the tail check at the end.
            uint origReturnAddr = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 3u + CPUTiming.ROMFetch(5u, 2u, 2u, 2u, 1u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __sp = ctx.R13;
            // Pushes R4 through R7 and R14 as five words in the 20 bytes below R13, in the order
            // the epilogue pops them.
            uint __sp_tmp = __sp - 20u;
            Memory.Write32(__sp_tmp, ctx.R4);
            Memory.Write32(__sp_tmp + 4u, ctx.R5);
            Memory.Write32(__sp_tmp + 8u, ctx.R6);
            Memory.Write32(__sp_tmp + 12u, ctx.R7);
            Memory.Write32(__sp_tmp + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp_tmp, 5);
            ctx.R13 = __sp - 20u;
            // Reserves a further 64 bytes of stack. Its start address goes to SetReadFlash1 in R0,
            // and the space is released just before the registers are popped.
            ctx.R13 = ctx.R13 - 64u;
            // R7 keeps the second argument, the source pointer. The loop advances it by one per
            // byte.
            ctx.R7 = ctx.R1;
            // R4 becomes the low 16 bits of the first argument, the sector index used throughout.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            // Loads a pointer stored at a fixed address, then the halfword at offset 10 of the
            // structure it points to, as the limit for the index.
            ctx.R0 = (uint)33796128;
            ctx.R0 = Loads.Word((uint)ctx.R0, 1115964036u);
            ctx.R0 = Loads.Halfword(ctx.R0 + 10u, 3540374277u);
            {
                // This is an unsigned compare: C is set when the index is at or above the limit.
                // For example, a limit of 16 with index 16 sets C, while index 15 clears it.
                uint __cmp_rn = ctx.R4;
                uint __cmp_rhs = ctx.R0;
                uint __cmp_res = __cmp_rn - __cmp_rhs;
                ctx.N = (int)__cmp_res < 0;
                ctx.Z = __cmp_res == 0;
                ctx.C = __cmp_rn >= __cmp_rhs;
                ctx.V = (((__cmp_rn ^ __cmp_rhs) & (__cmp_rn ^ __cmp_res)) >> 31) != 0u;
            }
            if (!ctx.C) {
                Scheduler.Cycles += (uint)(1 - 1) + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
            }
            else {
                // An out-of-range index skips all erase and write work and returns 33023 in R0
                // through the shared epilogue.
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1u, 1u, 1u, 0u, 1u);
                ctx.R0 = 33023u;
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                goto ROMFetch_Success;
            }
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
            {
                // Adding zero copies the index into R0 as the argument for EraseFlashSector_MX and
                // sets the flags from it.
                uint __add_rn = ctx.R4;
                uint __add_rhs = 0u;
                uint __add_res = __add_rn + __add_rhs;
                ctx.N = (int)__add_res < 0;
                ctx.Z = __add_res == 0;
                ctx.C = __add_res < __add_rn;
                ctx.V = (((__add_rn ^ __add_res) & (__add_rhs ^ __add_res)) >> 31) != 0u;
                ctx.R0 = __add_res;
            }
            Scheduler.Cycles += (uint)(1 - 1) + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
            ctx.R14 = (uint)134941703;
            Funcs.EraseFlashSector_MX(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941702u)) { return; }
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(4u, 0u, 0u, 0u, 0u);
            // R5 holds the low 16 bits of the erase result. Any nonzero value skips the whole
            // write block and becomes this routine's result. The V expression XORs R5 with itself,
            // so it is always false.
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = ctx.R0 >> 16;
            ctx.Z = (ctx.R5) == 0;
            ctx.V = (((ctx.R5 ^ 0u) & (ctx.R5 ^ ctx.R5)) >> 31) != 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
            }
            else {
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(5u, 0u, 0u, 0u, 0u);
                // Computes (index >> 4) & 255 with a shift pair as the argument for
                // SwitchFlashBank. For example, index 35 gives 2. C reads bit 23 of the value
                // shifted left by 24, which is zero.
                ctx.R0 = ctx.R4 >> 4;
                ctx.R0 = ctx.R0 << 24;
                {
                    uint __val = ctx.R0 >> 24;
                    ctx.N = (int)__val < 0;
                    ctx.Z = __val == 0;
                    ctx.C = (ctx.R0 & 8388608u) != 0u;
                    ctx.R0 = __val;
                }
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = (uint)134941721;
                Funcs.SwitchFlashBank(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941720u)) { return; }
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(5u, 0u, 0u, 0u, 0u);
                // Keeps the low four bits of the index. Continuing the example, 35 becomes 3.
                ctx.R0 = 15u;
                {
                    uint __val = ctx.R4 & ctx.R0;
                    ctx.N = (int)__val < 0;
                    ctx.Z = __val == 0;
                    ctx.R4 = __val;
                }
                // Passes the reserved 64-byte stack area to SetReadFlash1.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = (uint)134941731;
                Funcs.SetReadFlash1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941730u)) { return; }
                Scheduler.Cycles += 10u + CPUTiming.ROMFetch(8u, 5u, 3u, 9u, 2u);
                ctx.R3 = (uint)67109380;
                // Read-modify-write of a halfword: bits 0 and 1 are cleared with 65532, then ORed
                // with the halfword at offset 16 of the same structure read earlier.
                ctx.R1 = Loads.Halfword((uint)ctx.R3, 1073823745u);
                ctx.R0 = 65532u;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R0 = (uint)33796128;
                ctx.R2 = Loads.Word((uint)ctx.R0, 1124156161u);
                ctx.R0 = Loads.Halfword(ctx.R2 + 16u, 2149154841u);
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write16((uint)ctx.R3, (ushort)ctx.R1);
                // The low 16 bits of the word at offset 4 of that structure are written to a fixed
                // halfword, which R6 then points to as the remaining-byte counter.
                ctx.R1 = (uint)33796132;
                ctx.R0 = Loads.Word(ctx.R2 + 4u, 2047900176u);
                Memory.Write16((uint)ctx.R1, (ushort)ctx.R0);
                ctx.R0 = (uint)(Memory.Read8(ctx.R2 + 8u, 551559392u));
                // Builds the destination address as (index << shift) + (224 << 20). The shift is
                // the byte at offset 8 of the structure. For example, index 3 with a shift of 12
                // gives 12288 + 234881024 = 234893312.
                ctx.R4 = Shifter.LSL(ctx.R4, ctx.R0 & 255u);
                ctx.R0 = 224u;
                ctx.R0 = ctx.R0 << 20;
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R6 = ctx.R1;
                Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                // The loop tests its condition first, so a counter that is already zero means no
                // byte is written and R5 keeps the zero erase result.
                goto while_cond;
                while_body:;
                // Each pass checks for scheduler events, decrements the counter in memory, and
                // moves both the source pointer R7 and the destination R4 forward by one byte.
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1u, 1u, 2u, 0u, 1u);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Loads.Halfword(ctx.R6, 2150662192u);
                ctx.R0 = ctx.R0 - 1u;
                Memory.Write16((uint)ctx.R6, (ushort)ctx.R0);
                ctx.R7 = ctx.R7 + 1u;
                ctx.R4 = ctx.R4 + 1u;
                while_cond:;
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1u, 0u, 1u, 0u, 1u);
                // Reloads the counter from memory each pass, so a change made during event
                // handling is picked up. A zero counter ends the loop.
                ctx.R0 = Loads.Halfword(ctx.R6, 3490172935u);
                {
                    uint __logical_res = ctx.R0;
                    ctx.Z = __logical_res == 0;
                    ctx.R0 = __logical_res;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                }
                else {
                    Scheduler.Cycles += 0u + CPUTiming.ROMFetch(4u, 0u, 0u, 0u, 0u);
                    // Source goes in R0 and destination in R1, matching what ProgramByte reads and
                    // writes.
                    ctx.R0 = ctx.R7;
                    {
                        uint __add_rn = ctx.R4;
                        uint __add_rhs = 0u + (uint)(0);
                        uint __add_res = __add_rn + __add_rhs;
                        ctx.N = (int)__add_res < 0;
                        ctx.Z = __add_res == 0;
                        ctx.C = __add_res < __add_rn;
                        ctx.V = (((__add_rn ^ __add_res) & (__add_rhs ^ __add_res)) >> 31) != 0u;
                        ctx.R1 = __add_res;
                    }
                    Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    ctx.R14 = (uint)134941809;
                    Funcs.ProgramByte(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134941808u)) { return; }
                    Scheduler.Cycles += 0u + CPUTiming.ROMFetch(4u, 0u, 0u, 0u, 0u);
                    // R5 takes the low 16 bits of ProgramByte's result. Zero continues with the
                    // next byte, and any other value leaves the loop with that value as the
                    // result.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R5 = ctx.R0 >> 16;
                    {
                        uint __logical_res = ctx.R5;
                        ctx.Z = __logical_res == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                        goto while_body;
                    }
                }
            }
            // Reached from three paths: a nonzero erase result, the counter reaching zero (R5 is
            // then zero), or a nonzero ProgramByte result. R5 is copied into R0 as the return
            // value.
            Scheduler.Cycles += (uint)(1 - 1) + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            {
                uint __add_rn = ctx.R5;
                uint __add_rhs = 0u + (uint)(0);
                uint __add_res = __add_rn + __add_rhs;
                ctx.N = (int)__add_res < 0;
                ctx.Z = __add_res == 0;
                ctx.C = __add_res < __add_rn;
                ctx.V = (((__add_rn ^ __add_res) & (__add_rhs ^ __add_res)) >> 31) != 0u;
                ctx.R0 = __add_res;
            }
            // Join point for the out-of-range path, which arrives with 33023 already in R0.
            ROMFetch_Success:;
            Scheduler.Cycles += 2u + CPUTiming.ROMFetch(1u, 0u, 1u, 1u, 1u);
            // Releases the 64-byte area before popping, so R13 points at the saved R4 again.
            ctx.R13 = ctx.R13 + 64u;
            uint __sp_formal_ldm = ctx.R13;
            uint __sp_formal_ldm_tmp = __sp_formal_ldm;
            // Pops R4 through R7 as four sequential words and refunds the sequential-access saving
            // for them.
            ctx.R4 = Memory.Read32(__sp_formal_ldm_tmp, 1191724808u);
            ctx.R5 = Memory.Read32(__sp_formal_ldm_tmp + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(__sp_formal_ldm_tmp + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(__sp_formal_ldm_tmp + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp_formal_ldm_tmp, 4);
            ctx.R13 = __sp_formal_ldm + 16u;
            uint __sp_formal_ldm_tmp2 = ctx.R13;
            uint __sp_formal_ldm_tmp3 = __sp_formal_ldm_tmp2;
            // The saved return address is popped into R1, leaving the result in R0 untouched.
            ctx.R1 = Memory.Read32(__sp_formal_ldm_tmp3, 0u);
            ctx.R13 = __sp_formal_ldm_tmp2 + 4u;
            uint __tail_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__tail_target, (__tail_target & 1u) != 0);
            if ((__tail_target & ~0x1u) == origReturnAddr) { return; }
            // Targets inside this routine's own range cause JumpError. Targets matching the
            // caller's return address return normally.
            if ((__tail_target & ~0x1u) >= 134941666u && (__tail_target & ~0x1u) < 134941826u) {
                throw Recomp.JumpError("ProgramFlashSector_MX", 134941824u, __tail_target);
            }
            Recomp.IndirectJump(ctx, __tail_target);
        }
        public static void _call_via_r0(RecompContext ctx) {
            // Each _call_via stub branches to the address in one register. It returns normally if
            // that address, with bit 0 cleared, equals its own caller's return address. It throws
            // if the address falls in its own two-byte guard range. Otherwise it hands the address
            // to IndirectJump.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R0;
            // The target's low bit is passed to JumpCycles as a flag and masked off for the
            // address comparisons.
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            // The guarded range covers the two bytes starting two past the address reported to
            // JumpError.
            if ((__branch_target & ~0x1u) >= 134941830u && (__branch_target & ~0x1u) < 134941832u) {
                throw Recomp.JumpError("_call_via_r0", 134941828u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r1(RecompContext ctx) {
            // Same pattern as _call_via_r0, using R1 as the branch target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941834u && (__branch_target & ~0x1u) < 134941836u) {
                throw Recomp.JumpError("_call_via_r1", 134941832u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r2(RecompContext ctx) {
            // Same pattern, using R2 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R2;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941838u && (__branch_target & ~0x1u) < 134941840u) {
                throw Recomp.JumpError("_call_via_r2", 134941836u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r3(RecompContext ctx) {
            // ProgramByte reaches a loaded routine address through this stub. It branches to R3
            // after setting R14 to its own resume point.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R3;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941842u && (__branch_target & ~0x1u) < 134941844u) {
                throw Recomp.JumpError("_call_via_r3", 134941840u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r4(RecompContext ctx) {
            // Same pattern, using R4 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R4;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941846u && (__branch_target & ~0x1u) < 134941848u) {
                throw Recomp.JumpError("_call_via_r4", 134941844u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r5(RecompContext ctx) {
            // Same pattern, using R5 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R5;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941850u && (__branch_target & ~0x1u) < 134941852u) {
                throw Recomp.JumpError("_call_via_r5", 134941848u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r6(RecompContext ctx) {
            // Same pattern, using R6 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R6;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941854u && (__branch_target & ~0x1u) < 134941856u) {
                throw Recomp.JumpError("_call_via_r6", 134941852u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r7(RecompContext ctx) {
            // Same pattern, using R7 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R7;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941858u && (__branch_target & ~0x1u) < 134941860u) {
                throw Recomp.JumpError("_call_via_r7", 134941856u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r8(RecompContext ctx) {
            // Same pattern, using R8 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R8;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941862u && (__branch_target & ~0x1u) < 134941864u) {
                throw Recomp.JumpError("_call_via_r8", 134941860u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_r9(RecompContext ctx) {
            // Same pattern, using R9 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R9;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941866u && (__branch_target & ~0x1u) < 134941868u) {
                throw Recomp.JumpError("_call_via_r9", 134941864u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_sl(RecompContext ctx) {
            // Same pattern, using R10 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R10;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941870u && (__branch_target & ~0x1u) < 134941872u) {
                throw Recomp.JumpError("_call_via_sl", 134941868u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_fp(RecompContext ctx) {
            // Same pattern, using R11 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R11;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941874u && (__branch_target & ~0x1u) < 134941876u) {
                throw Recomp.JumpError("_call_via_fp", 134941872u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_ip(RecompContext ctx) {
            // Same pattern, using R12 as the target.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R12;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941878u && (__branch_target & ~0x1u) < 134941880u) {
                throw Recomp.JumpError("_call_via_ip", 134941876u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_sp(RecompContext ctx) {
            // Same pattern, but the target is R13, the register used as the stack pointer by the
            // routines above.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R13;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941882u && (__branch_target & ~0x1u) < 134941884u) {
                throw Recomp.JumpError("_call_via_sp", 134941880u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
        public static void _call_via_lr(RecompContext ctx) {
            // The target here is R14 itself, so the masked target equals savedReturnBits and the
            // stub returns, unless HandleEvents changes R14 between the two reads.
            uint savedReturnBits = ctx.R14 & ~0x1u;
            Scheduler.Cycles += 0u + CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint __branch_target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(__branch_target, (__branch_target & 1u) != 0);
            if ((__branch_target & ~0x1u) == savedReturnBits) { return; }
            if ((__branch_target & ~0x1u) >= 134941886u && (__branch_target & ~0x1u) < 134941888u) {
                throw Recomp.JumpError("_call_via_lr", 134941884u, __branch_target);
            }
            Recomp.IndirectJump(ctx, __branch_target);
        }
    }
}
