/*
 * Four routines act on a structure whose pointer is stored at 0x203B3F4 and whose first word holds
 * a state value. sub_803A924 stores R0 into that state word and then calls sub_803A93C and
 * sub_803A9AC in that order. sub_803A93C fills the 96 bytes at offset 156 from ROM tables, picking
 * a different block when the state is 2, and passes that region to RestoreSavedWindows and
 * ShowWindows. sub_803A8B8 reads the state and dispatches through a jump table, returning 3 or 0,
 * while sub_803A908 frees the structure and zeroes the pointer. Each routine mirrors the CPU's
 * pushes and pops on R13, charges instruction timing to Scheduler.Cycles, and services due events
 * at entry.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // .text:0803A8B8
            public static void sub_803A8B8(RecompContext ctx)
            {
                // The caller's link register without the Thumb bit. At exit it is compared with
                // the popped return address to choose between a plain C# return and an indirect
                // jump.
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint tmp = ctx.R13;
                // Pushes LR by writing it to R13-4 and then lowering R13. The epilogue pops this
                // same slot, so the two must stay paired.
                Memory.Write32(tmp - 4, ctx.R14); ctx.R13 = tmp - 4;
                ctx.R0 = 0x203B3F4;
                // Two dependent loads. The first gets the structure pointer held at 0x203B3F4, and
                // the second gets the state word at offset 0, the word sub_803A924 writes.
                ctx.R0 = Loads.Word(ctx.R0, 0x28042804);
                ctx.R0 = Loads.Word(ctx.R0, 0xD81ED81E);
                uint _lhs = ctx.R0;
                uint _rhs = 4u;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                // C is set when the state is unsigned greater than or equal to 4, and Z is set
                // when it equals 4. Together they encode an unsigned compare.
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                bool resultSet = false;
                // C set with Z clear means the state is unsigned greater than 4. States 5 and up,
                // including values with the top bit set, skip the table and return 0. Example:
                // state 7 gives 7-4=3 with C true and Z false, so no call is made.
                if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The state is scaled by 4 to index word entries at 0x803A8D8. For example,
                    // state 2 gives 8+0x803A8D8=0x803A8E0, and state 4 reads 0x803A8E8.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 0x803A8D8;
                    uint _o0 = ctx.R0; uint _o1 = ctx.R1; uint _r = _o0 + _o1;
                    ctx.N = _r >> 31 != 0; ctx.Z = _r == 0; ctx.C = _r < _o0;
                    ctx.V = ((_o0 ^ _r) & (_o1 ^ _r)) >> 31 != 0; ctx.R0 = _r;
                    ctx.R0 = Loads.Word(ctx.R0, 0x0);
                    uint _v = ctx.R0; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded table word is matched with its Thumb bit cleared. Each case runs
                    // the code found at that address.
                    switch (_v & ~1u) {
                        // If the callee is unwinding and execution cannot resume at this return
                        // site, the method returns at once and skips its epilogue.
                        case 0x803A8EC: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A8F1; Funcs.sub_803AAC4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A8F0)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                        case 0x803A8F2: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A8F7; Funcs.sub_803AB34(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A8F6)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                        case 0x803A8F8: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A8FD; Funcs.sub_803ABAC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A8FC)) return; Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                        // This target loads 3 and sets resultSet, so the zeroing below is skipped
                        // and 3 is returned.
                        case 0x803A8FE: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); uint _la0 = 3u; ctx.N = _la0 >> 31 != 0; ctx.Z = _la0 == 0; ctx.R0 = _la0; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); resultSet = true; break;
                        // A table word matching none of the four known targets throws instead of
                        // jumping.
                        default: throw Recomp.SwitchError("sub_803A8B8", 0x803A8CC, _v);
                    }
                }
                if (!resultSet) {
                    // Reached for states above 4 and after any of the three calls, so all of those
                    // paths return 0 in R0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); uint _la1 = 0u; ctx.N = _la1 >> 31 != 0; ctx.Z = _la1 == 0; ctx.R0 = _la1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint _tmp0 = ctx.R13;
                // The saved LR is popped into R1, and the return goes through R1 below.
                uint _a0 = _tmp0; ctx.R1 = Memory.Read32(_a0, 0xB510B510); ctx.R13 = _tmp0 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
                if ((ctx.R1 & ~1u) != __target) {
                    // A popped address inside this routine's own body (0x803A8BA to 0x803A907)
                    // throws. Any other mismatch is handed to IndirectJump.
                    if ((ctx.R1 & ~1u) - 0x803A8BAu < 78u) throw Recomp.JumpError("sub_803A8B8", 0x803A906, ctx.R1);
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }

            // .text:0803A908
            public static void sub_803A908(RecompContext ctx)
            {
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint tmp = ctx.R13; uint sp = tmp - 8;
                Memory.Write32(sp, ctx.R4); Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2); ctx.R13 = tmp - 8;
                ctx.R4 = 0x203B3F4;
                // R0 is the structure pointer itself, which also serves as the argument to
                // MemoryFree.
                ctx.R0 = Loads.Word(ctx.R4, 0xD003D003);
                uint _lhs = ctx.R0; uint _rhs = 0u; uint _res = _lhs - _rhs;
                ctx.N = _res >> 31 != 0; ctx.Z = _res == 0; ctx.C = _lhs >= _rhs; ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                // A null pointer skips both the free and the clearing, so a second call after a
                // successful one frees nothing.
                if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A917; Funcs.MemoryFree(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A916)) return;
                    // Writes 0 through R4, which still holds 0x203B3F4, so the global no longer
                    // points at freed memory.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); uint _lb = 0u; ctx.N = _lb >> 31 != 0; ctx.Z = _lb == 0; ctx.R0 = _lb; Memory.Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); uint tmp2 = ctx.R13; uint _a2 = tmp2; ctx.R4 = Memory.Read32(_a2, 0x47004700); ctx.R13 = tmp2 + 4;
                // The return address is popped into R0, so R0 carries no result out of this
                // routine.
                uint tmp3 = ctx.R13; uint _a3 = tmp3; ctx.R0 = Memory.Read32(_a3, 0xB3F4B3F4); ctx.R13 = tmp3 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                if ((ctx.R0 & ~1u) != __target) {
                    // Throws for targets within 0x803A90A to 0x803A923. Any other mismatch is
                    // handed to IndirectJump.
                    if ((ctx.R0 & ~1u) - 0x803A90Au < 26u) throw Recomp.JumpError("sub_803A908", 0x803A91E, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            // .text:0803A924
            public static void sub_803A924(RecompContext ctx)
            {
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint tmp = ctx.R13;
                Memory.Write32(tmp - 4, ctx.R14); ctx.R13 = tmp - 4;
                ctx.R1 = 0x203B3F4;
                // R1 becomes the structure pointer, and the incoming R0 is stored as its state
                // word.
                ctx.R1 = Loads.Word(ctx.R1, 0xF000F000);
                Memory.Write32(ctx.R1, ctx.R0);
                // This call must follow the store, because sub_803A93C reads the new state to
                // choose which block to copy.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A931; Funcs.sub_803A93C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A930)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A935; Funcs.sub_803A9AC(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A934)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint tmp2 = ctx.R13; uint _a2 = tmp2; ctx.R0 = Memory.Read32(_a2, 0xB3F4B3F4); ctx.R13 = tmp2 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                if ((ctx.R0 & ~1u) != __target) {
                    // Throws for targets within 0x803A926 to 0x803A93B. Any other mismatch is
                    // handed to IndirectJump.
                    if ((ctx.R0 & ~1u) - 0x803A926u < 22u) throw Recomp.JumpError("sub_803A924", 0x803A936, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            // .text:0803A93C
            public static void sub_803A93C(RecompContext ctx)
            {
                var __target = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint tmp = ctx.R13; uint sp = tmp - 20;
                // Pushes R4–R7 and LR, 20 bytes in total. The epilogue pops four words into R4–R7
                // and then the LR slot into R0.
                Memory.Write32(sp, ctx.R4); Memory.Write32(sp + 4, ctx.R5); Memory.Write32(sp + 8, ctx.R6); Memory.Write32(sp + 12, ctx.R7); Memory.Write32(sp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5); ctx.R13 = tmp - 20;
                ctx.R4 = 0x203B3F4;
                ctx.R0 = Loads.Word(ctx.R4, 0xF7CBF7CB);
                // Computes structure pointer + 156, the start of the region handed to
                // RestoreSavedWindows.
                uint _oa = ctx.R0; uint _ob = 156u; uint _r = _oa + _ob;
                ctx.N = _r >> 31 != 0; ctx.Z = _r == 0; ctx.C = _r < _oa;
                ctx.V = ((_oa ^ _r) & (_ob ^ _r)) >> 31 != 0; ctx.R0 = _r;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A949; Funcs.RestoreSavedWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A948)) return;
                // Reloads the structure pointer into R1 and reads the state word at its offset 0
                // into R0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); ctx.R1 = Loads.Word(ctx.R4, 0x28022802);
                ctx.R0 = Loads.Word(ctx.R1, 0xD10BD10B);
                // Only Z is derived from state - 2. A state of exactly 2 takes the else branch,
                // and every other value runs the loop.
                uint _lc = ctx.R0 - 2u; ctx.Z = _lc == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R12 keeps the global's address so that R4 can hold the ROM source 0x80E7E8C.
                    // R3 is the byte offset into the region, and R2 is the pass counter.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1); ctx.R12 = ctx.R4; ctx.R4 = 0x80E7E8C; ctx.R3 = 0; ctx.R2 = 3;
                    do {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Each pass rereads the structure pointer through R12 and resets R0 from
                        // R4. R4 never advances, so every pass copies the same 24 source bytes.
                        ctx.R0 = ctx.R12;
                        // The destination is structure pointer + R3 + 156.
                        ctx.R1 = Loads.Word(ctx.R0, 0x319C319C); ctx.R1 = ctx.R1 + ctx.R3; ctx.R1 = ctx.R1 + 156;
                        ctx.R0 = ctx.R4;
                        uint _loopSrc = ctx.R0; uint _loopSrcAddr = _loopSrc;
                        // Two back-to-back 12-byte block copies move 24 bytes per pass.
                        ctx.R5 = Memory.Read32(_loopSrcAddr, 0xC8E0C8E0); ctx.R6 = Memory.Read32(_loopSrcAddr + 4, 0xC8E0C8E0); ctx.R7 = Memory.Read32(_loopSrcAddr + 8, 0xC8E0C8E0);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_loopSrcAddr, 3); ctx.R0 = _loopSrc + 12u;
                        uint _loopDst = ctx.R1; uint _loopDstAddr = _loopDst;
                        Memory.Write32(_loopDstAddr, ctx.R5); Memory.Write32(_loopDstAddr + 4, ctx.R6); Memory.Write32(_loopDstAddr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_loopDstAddr, 3); ctx.R1 = _loopDst + 12u; uint _loopSrc2 = ctx.R0; uint _loopSrc2Addr = _loopSrc2;
                        ctx.R5 = Memory.Read32(_loopSrc2Addr, 0x33183318); ctx.R6 = Memory.Read32(_loopSrc2Addr + 4, 0x33183318); ctx.R7 = Memory.Read32(_loopSrc2Addr + 8, 0x33183318);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_loopSrc2Addr, 3); ctx.R0 = _loopSrc2 + 12u; uint _loopDst2 = ctx.R1; uint _loopDst2Addr = _loopDst2;
                        Memory.Write32(_loopDst2Addr, ctx.R5); Memory.Write32(_loopDst2Addr + 4, ctx.R6); Memory.Write32(_loopDst2Addr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_loopDst2Addr, 3); ctx.R1 = _loopDst2 + 12u; ctx.R3 = ctx.R3 + 24u; ctx.R2 = ctx.R2 - 1u;
                        uint _count = ctx.R2; uint _zero = 0u; uint _diff = _count - _zero;
                        ctx.N = _diff >> 31 != 0; ctx.Z = _diff == 0; ctx.C = _count >= _zero;
                        ctx.V = ((_count ^ _zero) & (_count ^ _diff)) >> 31 != 0;
                        // N != V is a signed less-than test on R2, so the loop stops only once R2
                        // drops below zero. R2 goes 2, 1, 0 and keeps looping, then reaches -1 and
                        // breaks. That gives four passes at offsets 0, 24, 48 and 72, filling 96
                        // bytes from offset 156.
                        if (ctx.N != ctx.V) break; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 4, 1);
                    // State 2 instead copies a single 24-byte block to offset 204, which is
                    // 156+48, the third slot. Its source 0x80E7EA4 is the 24 bytes that directly
                    // follow the loop's source.
                    uint _base = ctx.R1; uint _offset = 204u; uint _sum = _base + _offset;
                    ctx.N = _sum >> 31 != 0; ctx.Z = _sum == 0; ctx.C = _sum < _base;
                    ctx.V = ((_base ^ _sum) & (_offset ^ _sum)) >> 31 != 0; ctx.R1 = _sum;
                    // R4 is overwritten with copied data here. The epilogue pop restores it before
                    // return.
                    ctx.R0 = 0x80E7EA4; uint _src = ctx.R0; uint _srcAddr = _src; ctx.R2 = Memory.Read32(_srcAddr, 0xC8E0C8E0); ctx.R3 = Memory.Read32(_srcAddr + 4, 0xC8E0C8E0); ctx.R4 = Memory.Read32(_srcAddr + 8, 0xC8E0C8E0);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_srcAddr, 3); ctx.R0 = _src + 12u; uint _dst = ctx.R1; uint _dstAddr = _dst;
                    Memory.Write32(_dstAddr, ctx.R2); Memory.Write32(_dstAddr + 4, ctx.R3); Memory.Write32(_dstAddr + 8, ctx.R4);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_dstAddr, 3); ctx.R1 = _dst + 12u; uint _src2 = ctx.R0; uint _src2Addr = _src2;
                    ctx.R5 = Memory.Read32(_src2Addr, 0xE015E015); ctx.R6 = Memory.Read32(_src2Addr + 4, 0xE015E015); ctx.R7 = Memory.Read32(_src2Addr + 8, 0xE015E015);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_src2Addr, 3); ctx.R0 = _src2 + 12u;
                    uint _dst2 = ctx.R1; uint _dst2Addr = _dst2;
                    Memory.Write32(_dst2Addr, ctx.R5); Memory.Write32(_dst2Addr + 4, ctx.R6); Memory.Write32(_dst2Addr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_dst2Addr, 3); ctx.R1 = _dst2 + 12u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A98F; Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A98E)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1); ctx.R0 = 0x203B3F4;
                ctx.R0 = Loads.Word(ctx.R0, 0x21012101);
                // Recomputes structure pointer + 156 for ShowWindows and passes R1 = 1 and R2 = 1
                // as its other arguments.
                uint _windowBase = ctx.R0; uint _windowOffset = 156u; uint _windowSum = _windowBase + _windowOffset; ctx.C = _windowSum < _windowBase;
                ctx.V = ((_windowBase ^ _windowSum) & (_windowOffset ^ _windowSum)) >> 31 != 0; ctx.R0 = _windowSum;
                ctx.R1 = 1; uint _one = 1u; ctx.N = _one >> 31 != 0; ctx.Z = _one == 0; ctx.R2 = _one;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x803A99D; Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803A99C)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); uint tmp2 = ctx.R13; uint _a2 = tmp2;
                // Restores the R4–R7 saved at entry, then pops the return address separately into
                // R0.
                ctx.R4 = Memory.Read32(_a2, 0x47004700); ctx.R5 = Memory.Read32(_a2 + 4, 0x47004700); ctx.R6 = Memory.Read32(_a2 + 8, 0x47004700); ctx.R7 = Memory.Read32(_a2 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_a2, 4); ctx.R13 = tmp2 + 16;
                uint tmp3 = ctx.R13; uint _a3 = tmp3; ctx.R0 = Memory.Read32(_a3, 0); ctx.R13 = tmp3 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                if ((ctx.R0 & ~1u) != __target) {
                    // Throws for targets within 0x803A93E to 0x803A9AB. Any other mismatch is
                    // handed to IndirectJump.
                    if ((ctx.R0 & ~1u) - 0x803A93Eu < 110u) throw Recomp.JumpError("sub_803A93C", 0x803A9A0, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
