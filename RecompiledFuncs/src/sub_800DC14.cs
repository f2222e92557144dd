/*
 * Looks up an entry by the index that sub_800E2C0 returns in R0, and goes straight to the return
 * when that index is -1. Otherwise R5 points at the entry: the index times 208 bytes, added to a
 * base pointer read through the word at 33796300. If the entry's word at offset 52 is 4, it calls
 * sub_8009BE4 and GetMainLoopsUnk, and when GetMainLoopsUnk returns 1 it runs
 * LoadDungeonMapPalette, sub_803EAF0 and sub_800CD64. The word is then read again. At 3, the first
 * of slots 0 and 1 from sub_800F18C whose first word matches the entry's offset 56 has its second
 * word decremented; at any other value slot 1 is reset. Every path past the -1 check ends by
 * passing the entry to sub_800DCA8.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800DC14(RecompContext ctx) {
            // The return address with bit 0 cleared; the epilogue compares the popped target
            // against it to choose between a plain return and an indirect jump.
            uint ret = ctx.R14 & ~1u;
            // Entry fetch cycles are charged first, and any scheduler events due once Cycles
            // reaches NextEvent run before the body touches memory.
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if(Cycles >= NextEvent) HandleEvents(ctx);
            {
                // Pushes R4, R5 and R14 upward from R13 - 12, so R4 is lowest and the link
                // register highest. The two registers are restored from these slots at the end,
                // and the saved link register is popped as the return target. SequentialSaving
                // refunds cycles because the three stores are sequential.
                uint address = ctx.R13;
                uint addr = address - 12;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R14);
                Cycles -= SequentialSaving(addr, 3);
                ctx.R13 = address - 12;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Before each call, R14 holds the resume point with bit 0 set. If the callee leaves
            // the run unwinding, TryResumeAt is asked to continue at that point with bit 0
            // cleared, and the method returns at once when it cannot.
            ctx.R14 = 134274075;
            Funcs.sub_800E2C0(ctx);
            if(IsUnwinding && !TryResumeAt(134274074)) return;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // The callee's index is kept in R1 and compared with R0 = 0 - 1 = 0xFFFFFFFF; an equal
            // result sets Z and skips the whole body.
            ctx.R1 = ctx.R0;
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            {
                uint op1 = ctx.R1, op2 = ctx.R0, res = op1 - op2;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            if(ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 3 + ROMFetch(2, 1, 3, 1, 3);
                // R1 times 208 plus the pointer loaded from the word at 33796300 gives the entry
                // address in R5; for index 2 that is base + 416.
                ctx.R2 = 33796300;
                ctx.R0 = 208;
                // Multiply adds a cost that depends on the operand in R1, before the product
                // replaces it.
                Cycles += Multiply(ctx.R1);
                ctx.R1 = ctx.R0 * ctx.R1;
                ctx.R0 = Loads.Word(ctx.R2, 0x6B686B68);
                ctx.R5 = ctx.R0 + ctx.R1;
                // The entry's word at offset 52 is compared with 4, and only an equal value runs
                // the calls below.
                ctx.R0 = Loads.Word(ctx.R5 + 52u, 0xD110D110);
                {
                    uint op1 = ctx.R0, op2 = 4, result = op1 - op2;
                    ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                if(!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134274105;
                    Funcs.sub_8009BE4(ctx);
                    if(IsUnwinding && !TryResumeAt(134274104)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134274109;
                    // GetMainLoopsUnk must return 1 in R0 for the palette load and the two calls
                    // after it to run.
                    Funcs.GetMainLoopsUnk(ctx);
                    if(IsUnwinding && !TryResumeAt(134274108)) return;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R0, op2 = 1, result = op1 - op2;
                        ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    }
                    if(!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134274117;
                        Funcs.LoadDungeonMapPalette(ctx);
                        if(IsUnwinding && !TryResumeAt(134274116)) return;
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // sub_803EAF0 gets R0 = 0 and R1 = 0; the block that sets R1 also sets N
                        // and Z, as a move of an immediate does.
                        ctx.R0 = 0;
                        {
                            uint op = 0;
                            ctx.N = (int)op < 0;
                            ctx.Z = op == 0;
                            ctx.R1 = op;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134274125;
                        Funcs.sub_803EAF0(ctx);
                        if(IsUnwinding && !TryResumeAt(134274124)) return;
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // R0 becomes 128 shifted left by 8, which is 32768; C takes bit 24 of 128,
                        // which is clear. sub_800CD64 is then called with R0 = 32768 and R1 = 0.
                        ctx.R0 = 128;
                        uint op0 = ctx.R0;
                        uint op1_0 = 8;
                        {
                            uint result = op0 << 8;
                            ctx.C = (op0 & (1 << (32 - (int)op1_0))) != 0;
                            ctx.R0 = result;
                        }
                        {
                            uint op = 0;
                            ctx.N = (int)op < 0;
                            ctx.Z = op == 0;
                            ctx.R1 = op;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134274135;
                        Funcs.sub_800CD64(ctx);
                        if(IsUnwinding && !TryResumeAt(134274134)) return;
                    }
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Offset 52 is read from memory again instead of reusing the earlier value, so
                // anything the calls above wrote there decides this test. A value of 4 that is
                // still 4 falls to the reset path.
                ctx.R0 = Loads.Word(ctx.R5 + 52u, 0xD112D112);
                {
                    uint op1 = ctx.R0, op2 = 3, result = op1 - op2;
                    ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                if(!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // R4 walks slots 0 and 1. The test at L1 leaves once R4 > 1 as a signed
                    // compare (Z clear and N equal to V). R4 = 0 gives -1 with N set and V clear,
                    // and R4 = 1 gives Z, so both continue; R4 = 2 exits to L2.
                    ctx.R4 = 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                    L0: ;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    if(Cycles >= NextEvent) HandleEvents(ctx);
                    ctx.R4 = ctx.R4 + 1;
                    L1: ;
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R4, op2 = 1, result = op1 - op2;
                        ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    }
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Copies R4 into R0 as the slot number for sub_800F18C, setting flags as
                        // an add of zero would.
                        uint op1 = ctx.R4, op2 = 0, result = op1 + op2;
                        ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134274161;
                    Funcs.sub_800F18C(ctx);
                    if(IsUnwinding && !TryResumeAt(134274160)) return;
                    Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                    // The slot pointer is kept in R2. Its first word is compared with the entry's
                    // word at offset 56, and a mismatch returns to L0 to try the next slot.
                    ctx.R2 = ctx.R0;
                    ctx.R1 = Loads.Word(ctx.R2, 0x42814281);
                    ctx.R0 = Loads.Word(ctx.R5 + 56u, 0xD1F4D1F4);
                    {
                        uint op1 = ctx.R1, op2 = ctx.R0, res = op1 - op2;
                        ctx.Z = res == 0;
                    }
                    if(!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                    // On the first match the slot's second word is lowered by one and the search
                    // ends. If neither slot matches, the loop exits through L1 and nothing is
                    // changed.
                    ctx.R0 = Loads.Word(ctx.R2 + 4u, 0x60506050);
                    ctx.R0 = ctx.R0 - 1;
                    Write32(ctx.R2 + 4u, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // For any value other than 3 at offset 52, slot 1 is reset: its second word
                    // becomes 0 and its first word becomes 0 - 1 = 0xFFFFFFFF.
                    uint op = 1;
                    ctx.N = (int)op < 0;
                    ctx.Z = op == 0;
                    ctx.R0 = op;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134274185;
                Funcs.sub_800F18C(ctx);
                if(IsUnwinding && !TryResumeAt(134274184)) return;
                Cycles += ROMFetch(1, 2, 1, 0, 0);
                ctx.R1 = 0;
                Write32(ctx.R0 + 4u, ctx.R1);
                ctx.R1 = ctx.R1 - 1;
                Write32(ctx.R0, ctx.R1);
                L2: ;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // All paths past the -1 check meet here and hand the entry pointer from R5 to
                    // sub_800DCA8 as R0.
                    uint op1 = ctx.R5, op2 = 0, result = op1 + op2;
                    ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R0 = result;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134274199;
                Funcs.sub_800DCA8(ctx);
                if(IsUnwinding && !TryResumeAt(134274198)) return;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint address = ctx.R13;
                // Restores R4 and R5 from the slots pushed on entry and releases those 8 bytes.
                ctx.R4 = Read32(address, 0x47004700);
                ctx.R5 = Read32(address + 4, 0x47004700);
                Cycles -= SequentialSaving(address, 2);
                ctx.R13 = address + 8;
            }
            // Pop ret
            {
                // The saved link register is popped into R0, so on return R0 holds the return
                // target rather than a result.
                uint address = ctx.R13;
                uint addr = address;
                ctx.R0 = Read32(addr, 0xB500B500);
                ctx.R13 = address + 4;
            }
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // A target equal to ret is a plain return. A mismatch inside the 134 bytes from
            // 134274070 throws JumpError; the unsigned subtraction wraps lower targets to large
            // values, so one compare checks both ends. Any other target is passed to IndirectJump,
            // and the method returns.
            if((target & ~1u) != ret) {
                if((target & ~1u) - 134274070u < 134u) throw JumpError("sub_800DC14", 134274202, target);
                IndirectJump(ctx, target); return;
            }
        }
    }
}
