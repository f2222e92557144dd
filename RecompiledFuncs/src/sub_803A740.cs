/*
 * Four methods mirror short Thumb routines on a shared RecompContext. Each instruction's register,
 * flag, stack and memory effect is reproduced, and its cost is charged to
 * AGBModern.Scheduler.Cycles. Every method has the same shape: charge entry cycles and service due
 * events, push the link register, call helpers with a Thumb return address in R14, then pop the
 * saved address and branch to it. Each can pass sub_803A504 a code in R0, chosen from a status
 * returned by an earlier helper; sub_803A740 chooses through a word jump table and the others
 * through chains of compares. Three methods reach one structure through the word at 33797104:
 * sub_803A740 writes its byte at offset 4, sub_803A810 reads that byte back as a halfword index,
 * and both sub_803A7B0 and sub_803A810 hand its offset 0x4C to sub_8012FD8.
 */
using System;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {    
        // Addr: 0x0803A740
        public static void sub_803A740(RecompContext ctx)
        {
            // Address just past the entry, 0x0803A742, used as the lower bound of the exit range
            // check; adding 108 (0x6C) makes the checked range end at 0x0803A7AE, just past the
            // final branch.
            const uint f803a740 = 134457154; // 0x0803A742
            
            // r14 is preserved for reentry
            uint _r14 = ctx.R14 & ~1U;
            
            // Entry cost is charged first, so the event check below sees the cycles this routine
            // has already consumed.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Due scheduler events are serviced only here at entry, before any register or memory
            // is changed, so HandleEvents sees the caller's context unchanged.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            
            // push {lr}
            uint _tmp_803A740 = ctx.R13;
            // Full-descending stack: the link register goes to the word below the old SP and SP
            // then moves down by 4; the pop at L3 reads this same word back.
            AGBModern.Memory.Write32(_tmp_803A740 - 4u, ctx.R14);
            ctx.R13 = _tmp_803A740 - 4u;
            
            // movs r0,0x1
            uint _tmp_803A742 = 1u;
            ctx.N = (int)_tmp_803A742 < 0;
            ctx.Z = _tmp_803A742 == 0u;
            ctx.R0 = _tmp_803A742;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set the way a BL would leave it, the following instruction address with bit 0
            // set to mark Thumb state, so the callee's own exit check compares its popped address
            // against this value.
            ctx.R14 = 0x0803A748u + 1u;
            Funcs.sub_801CA08(ctx);
            // While the runtime is unwinding, execution continues here only if TryResumeAt accepts
            // this return address; otherwise the method returns at once and skips the rest of its
            // body, stack restore included.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A748u)) return;
            
            // cmp r0,0x4
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_803A748 = ctx.R0;
            uint _tmp2_803A748 = 4u;
            uint _sum_tmp2_803A748 = _tmp_803A748 - _tmp2_803A748;
            ctx.N = (int)_sum_tmp2_803A748 < 0;
            ctx.Z = _sum_tmp2_803A748 == 0u;
            // C means no borrow, that is R0 >= 4 unsigned; for R0 = 3 the difference is
            // 0xFFFFFFFF, so C is clear and N is set.
            ctx.C = _tmp_803A748 >= _tmp2_803A748;
            ctx.V = (int)((_tmp_803A748 ^ _tmp2_803A748) & (_tmp_803A748 ^ _sum_tmp2_803A748)) < 0;
            // Unsigned-higher test: the dispatch runs only for R0 in 0..4. R0 = 5 gives C set and
            // Z clear and goes straight to the exit, and so does 0xFFFFFFFF, because the compare
            // is unsigned.
            if (ctx.C && !ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The shift, the table base load, the add and the table read are charged together
                // here, before any of them runs.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is one word, so the index is scaled by 4; for R0 = 3 the entry
                // lies at 0x0803A75C + 12 = 0x0803A768.
                ctx.R0 = (uint)ctx.R0 << 2;
                ctx.R1 = 0x0803A75Cu;
                uint _tmp2_803A74E = ctx.R0;
                uint _tmp3_803A74E = ctx.R1;
                uint _sum_tmp3_803A74E = _tmp2_803A74E + _tmp3_803A74E;
                ctx.N = (int)_sum_tmp3_803A74E < 0;
                ctx.Z = _sum_tmp3_803A74E == 0u;
                ctx.C = _sum_tmp3_803A74E < _tmp2_803A74E;
                // Signed overflow of an add: set only when both operands share a sign that differs
                // from the sum's sign.
                ctx.V = (int)((_tmp2_803A74E ^ _sum_tmp3_803A74E) & (_tmp3_803A74E ^ _sum_tmp3_803A74E)) < 0;
                ctx.R0 = _sum_tmp3_803A74E;
                
                // jump table
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0u);
                // The loaded word is the branch target; it is kept before R0 can change, because
                // the switch and the error report both need it.
                uint switch_target_803A754 = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 is cleared before matching, so a target stored with the Thumb bit set
                // still selects its label. The five entries for indices 0..4 lead to only four
                // labels, and any other value throws SwitchError with the faulting address and
                // target.
                switch (switch_target_803A754 & ~1u)
                {
                    case 134457200: goto L0;
                    case 134457224: goto L1;
                    case 134457248: goto L2;
                    case 134457258: goto L3;
                    default:
                        throw LibRecomp.Recomp.SwitchError("sub_803A740", 0x0803A754u, switch_target_803A754);
                }
                
                // Case at 0x0803A770: get a value from sub_801CB24, store its low byte in the
                // shared structure, then pass code 2 on.
                L0: // 0x0803A770
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A774u + 1u;
                Funcs.sub_801CB24(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A774u)) return;
                // The cycle charge covers the literal load, the pointer load and the byte store
                // that follow.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                // R1 is the address of a word that holds a structure pointer; the second load
                // replaces it with that pointer.
                ctx.R1 = 33797104u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 537010178u);
                // Only the low byte of sub_801CB24's result is kept, at offset 4 of the structure;
                // for example 0x1A7 is stored as 0xA7. sub_803A810 later reads this byte as an
                // index.
                AGBModern.Memory.Write8(ctx.R1 + 4u, (byte)ctx.R0);
                
                // movs r0,0x2
                uint _tmp_803A77C = 2u;
                ctx.N = (int)_tmp_803A77C < 0;
                ctx.Z = _tmp_803A77C == 0u;
                ctx.R0 = _tmp_803A77C;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A780u + 1u;
                // sub_803A504 gets code 2 for this case; the other cases pass 4 and 5.
                Funcs.sub_803A504(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A780u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The extra fetch charges stand for the branch to the shared exit at 0x0803A7AA.
                goto L3;
                
                // Case at 0x0803A788: the same steps as L0 with a different literal operand for
                // the pointer load, ending with code 4.
                L1: // 0x0803A788
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A78Cu + 1u;
                Funcs.sub_801CB24(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A78Cu)) return;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                ctx.R1 = 33797104u;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 537141252u);
                AGBModern.Memory.Write8(ctx.R1 + 4u, (byte)ctx.R0);
                
                // movs r0,0x4
                uint _tmp_803A794 = 4u;
                ctx.N = (int)_tmp_803A794 < 0;
                ctx.Z = _tmp_803A794 == 0u;
                ctx.R0 = _tmp_803A794;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A798u + 1u;
                Funcs.sub_803A504(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A798u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
                
                // Case at 0x0803A7A0: calls sub_801CBB8 instead, writes nothing to the structure
                // and passes code 5. It then falls into L3 without a branch, so no branch cycles
                // are charged.
                L2: // 0x0803A7A0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A7A4u + 1u;
                Funcs.sub_801CBB8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A7A4u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // movs r0,0x5
                uint _tmp_803A7A4 = 5u;
                ctx.N = (int)_tmp_803A7A4 < 0;
                ctx.Z = _tmp_803A7A4 == 0u;
                ctx.R0 = _tmp_803A7A4;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A7AAu + 1u;
                Funcs.sub_803A504(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A7AAu)) return;
            }
            
            // Shared exit, reached directly when R0 > 4 and from every case.
            L3: // 0x0803A7AA
            // pop {r0}
            // bx r0
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _tmp_803A7AA = ctx.R13;
            uint _addr_tmp_803A7AA = _tmp_803A7AA;
            // The word popped is the link register saved at entry, now in R0, and SP is restored
            // to its value on entry.
            ctx.R0 = AGBModern.Memory.Read32(_addr_tmp_803A7AA, 0u);
            ctx.R13 = _tmp_803A7AA + 4u;
            uint switch_tmp_803A7AC = ctx.R0;
            // JumpCycles is charged with the popped target and with whether its Thumb bit is set.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(switch_tmp_803A7AC, (switch_tmp_803A7AC & 1u) != 0u);
            // A plain return is recognised when the popped target, with bit 0 cleared, equals the
            // R14 captured at entry; the method then returns to its C# caller with nothing more to
            // do.
            if ((switch_tmp_803A7AC & ~1u) != _r14)
            {
                // Jump is outside the current function, likely an indirect tail call    
                if ((switch_tmp_803A7AC & ~1u) >= f803a740 && (switch_tmp_803A7AC & ~1u) < f803a740 + 108) {
                    throw Recomp.JumpError("sub_803A740", 0x0803A7ACu, switch_tmp_803A7AC);
                }
                // Any other target is handed to the runtime as a jump out of this routine.
                Recomp.IndirectJump(ctx, switch_tmp_803A7AC);
            }
        }
        
        // Addr: 0x0803A7B0
        public static void sub_803A7B0(RecompContext ctx)
        {
            // Range base 0x0803A7B2; adding 94 (0x5E) makes the checked range end at 0x0803A810,
            // where the next routine begins.
            const uint f803a7b0 = 134457266; // 0x0803A7B2
            
            // r14 is preserved for reentry
            uint _r14 = ctx.R14 & ~1U;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            
            // push {r4,lr}
            uint _tmp_803A7B0 = ctx.R13;
            // Both registers are stored from the new SP upwards, R4 at the lower word and the link
            // register above it, which is the order the pops at L2 expect.
            uint _tmp2_803A7B0 = _tmp_803A7B0 - 0x00000008u;
            AGBModern.Memory.Write32(_tmp2_803A7B0, ctx.R4);
            AGBModern.Memory.Write32(_tmp2_803A7B0 + 4, ctx.R14);
            // SequentialSaving for the two stores is subtracted from the cycle count, not added.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_tmp2_803A7B0, 2);
            ctx.R13 = _tmp_803A7B0 - 0x00000008u; // sp
            
            // A local word is reserved below the saved registers and set to 0 through R0; that 0
            // also serves as sub_801CA08's argument.
            ctx.R13 = ctx.R13 - 4u;
            uint _tmp_803A7B2 = 0u;
            ctx.N = (int)_tmp_803A7B2 < 0;
            ctx.Z = _tmp_803A7B2 == 0u;
            ctx.R0 = _tmp_803A7B2;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A7BCu + 1u;
            Funcs.sub_801CA08(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A7BCu)) return;
            
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // The address is held in R4 so the second pointer load after sub_8012FD8 can reuse it.
            // This relies on the callee leaving R4 as it found it, which this routine does itself
            // by pushing and popping R4.
            ctx.R4 = 33797104u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4158191576u);
            
            // adds r0,0x4C
            uint _tmp_803A7C0 = ctx.R0;
            // The argument to sub_8012FD8 is the structure pointer plus 0x4C, the same field
            // address that sub_803A810 passes to it.
            uint _tmp2_803A7C0 = (uint)0x4C;
            uint _sum_tmp2_803A7C0 = _tmp_803A7C0 + _tmp2_803A7C0;
            ctx.N = (int)_sum_tmp2_803A7C0 < 0;
            ctx.Z = _sum_tmp2_803A7C0 == 0u;
            ctx.C = _sum_tmp2_803A7C0 < _tmp_803A7C0;
            ctx.V = (int)((_tmp_803A7C0 ^ _sum_tmp2_803A7C0) & (_tmp2_803A7C0 ^ _sum_tmp2_803A7C0)) < 0;
            ctx.R0 = _sum_tmp2_803A7C0;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A7C6u + 1u;
            Funcs.sub_8012FD8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A7C6u)) return;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only bits 0–7 of the result, so only its low byte is
            // tested. For example, 0x100 becomes 0 and takes the call below, while 0x101 becomes
            // 0x01000000 and skips it.
            ctx.R0 = (uint)ctx.R0 << 24;
            uint _tmp_803A7C8 = ctx.R0;
            ctx.Z = _tmp_803A7C8 == 0u;
            // When the low byte is nonzero, sub_8013114 is skipped and the local keeps the 0
            // stored at entry, unless a callee wrote that stack slot.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1181304425u);
                uint _tmp_803A7CE = ctx.R0;
                uint _tmp2_803A7CE = (uint)0x4C;
                uint _sum_tmp2_803A7CE = _tmp_803A7CE + _tmp2_803A7CE;
                ctx.N = (int)_sum_tmp2_803A7CE < 0;
                ctx.Z = _sum_tmp2_803A7CE == 0u;
                ctx.C = _sum_tmp2_803A7CE < _tmp_803A7CE;
                ctx.V = (int)((_tmp_803A7CE ^ _sum_tmp2_803A7CE) & (_tmp2_803A7CE ^ _sum_tmp2_803A7CE)) < 0;
                ctx.R0 = _sum_tmp2_803A7CE;
                
                // mov r1,sp
                ctx.R1 = ctx.R13;
                
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803A7D6u + 1u;
                Funcs.sub_8013114(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A7D6u)) return;
            }
            
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local, not R0, decides which code is passed on.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3490369546u);
            
            // cmp r0,0x2
            uint _tmp_803A7D8 = ctx.R0;
            uint _tmp2_803A7D8 = (uint)2;
            uint _sum_tmp2_803A7D8 = _tmp_803A7D8 - _tmp2_803A7D8;
            ctx.Z = _sum_tmp2_803A7D8 == 0u;
            ctx.C = _tmp_803A7D8 >= _tmp2_803A7D8;
            ctx.V = (int)((_tmp_803A7D8 ^ _tmp2_803A7D8) & (_tmp_803A7D8 ^ _sum_tmp2_803A7D8)) < 0;
            // Equal to 2 leaves this block and reaches the code 3 call below. Only Z decides this
            // first branch, which is why N is not updated here.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // cmp r0,0x2
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _tmp_803A7DC = ctx.R0;
                uint _tmp2_803A7DC = (uint)2;
                uint _sum_tmp2_803A7DC = _tmp_803A7DC - _tmp2_803A7DC;
                ctx.N = (int)_sum_tmp2_803A7DC < 0;
                ctx.Z = _sum_tmp2_803A7DC == 0u;
                ctx.V = (int)((_tmp_803A7DC ^ _tmp2_803A7DC) & (_tmp_803A7DC ^ _sum_tmp2_803A7DC)) < 0;
                // Signed greater-than (Z clear and N equal to V). R0 = 3 gives 1, with N and V
                // clear, and takes the 3 test below; R0 = 0xFFFFFFFF gives -3, with N set and V
                // clear, and takes the 1 test.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // cmp r0,0x1
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _tmp_803A7E0 = ctx.R0;
                    uint _tmp2_803A7E0 = (uint)1;
                    uint _sum_tmp2_803A7E0 = _tmp_803A7E0 - _tmp2_803A7E0;
                    ctx.N = (int)_sum_tmp2_803A7E0 < 0;
                    ctx.Z = _sum_tmp2_803A7E0 == 0u;
                    ctx.C = _tmp_803A7E0 >= _tmp2_803A7E0;
                    ctx.V = (int)((_tmp_803A7E0 ^ _tmp2_803A7E0) & (_tmp_803A7E0 ^ _sum_tmp2_803A7E0)) < 0;
                    // A local of 1 selects L1 and code 1.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Any other value below 2, such as 0 or a negative number, passes no code and
                    // goes straight to the exit.
                    goto L2;
                }
                
                // cmp r0,0x3
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _tmp_803A7E4 = ctx.R0;
                uint _tmp2_803A7E4 = (uint)3;
                uint _sum_tmp2_803A7E4 = _tmp_803A7E4 - _tmp2_803A7E4;
                ctx.N = (int)_sum_tmp2_803A7E4 < 0;
                ctx.Z = _sum_tmp2_803A7E4 == 0u;
                ctx.C = _tmp_803A7E4 >= _tmp2_803A7E4;
                ctx.V = (int)((_tmp_803A7E4 ^ _tmp2_803A7E4) & (_tmp_803A7E4 ^ _sum_tmp2_803A7E4)) < 0;
                // A local of 3 selects L0 and code 4; any larger value goes to the exit.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            
            // movs r0,0x3
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_803A7F4 = 3u;
            ctx.N = (int)_tmp_803A7F4 < 0;
            ctx.Z = _tmp_803A7F4 == 0u;
            ctx.R0 = _tmp_803A7F4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A7F8u + 1u;
            Funcs.sub_803A504(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A7F8u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            
            // Local equal to 3.
            L0:
            // movs r0,0x4
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_803A7FC = 4u;
            ctx.N = (int)_tmp_803A7FC < 0;
            ctx.Z = _tmp_803A7FC == 0u;
            ctx.R0 = _tmp_803A7FC;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A800u + 1u;
            Funcs.sub_803A504(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A800u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            
            // Local equal to 1. After the call it falls into L2 without a branch.
            L1:
            // movs r0,0x1
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_803A804 = 1u;
            ctx.N = (int)_tmp_803A804 < 0;
            ctx.Z = _tmp_803A804 == 0u;
            ctx.R0 = _tmp_803A804;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A808u + 1u;
            Funcs.sub_803A504(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A808u)) return;
            
            // Shared exit. The local word is dropped first, so the two pops read the R4 and link
            // register values pushed at entry.
            L2:
            // add sp,0x4
            // pop {r4}
            // pop {r0}
            // bx r0
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint _tmp_803A80A = ctx.R13;
            uint _addr_tmp_803A80A = _tmp_803A80A;
            // R4 is restored to the caller's value, keeping the callee-saved contract this routine
            // itself relies on.
            ctx.R4 = AGBModern.Memory.Read32(_addr_tmp_803A80A, 0x47000000u);
            ctx.R13 = _tmp_803A80A + 4;
            uint _tmp_803A80C = ctx.R13;
            uint _addr_tmp_803A80C = _tmp_803A80C;
            ctx.R0 = AGBModern.Memory.Read32(_addr_tmp_803A80C, 0xB5107110u);
            ctx.R13 = _tmp_803A80C + 4;
            uint switch_tmp_803A80E = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(switch_tmp_803A80E, (switch_tmp_803A80E & 1u) != 0u);
            // Same return check as in sub_803A740. A popped target inside 0x0803A7B2..0x0803A80F
            // throws JumpError, and any other mismatch goes to IndirectJump.
            if ((switch_tmp_803A80E & ~1u) != _r14)
            {
                // Jump is outside the current function, likely an indirect tail call    
                if ((switch_tmp_803A80E & ~1u) >= f803a7b0 && (switch_tmp_803A80E & ~1u) < f803a7b0 + 94) {
                    throw Recomp.JumpError("sub_803A7B0", 0x0803A80Eu, switch_tmp_803A80E);
                }
                Recomp.IndirectJump(ctx, switch_tmp_803A80E);
            }
        }
        
        // Addr: 0x0803A810
        public static void sub_803A810(RecompContext ctx)
        {
            // Range base 0x0803A812; adding 88 (0x58) makes the checked range end at 0x0803A86A,
            // just past the final branch.
            const uint f803a810 = 134457362; // 0x0803A812
            
            // r14 is preserved for reentry
            uint _r14 = ctx.R14 & ~1U;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            
            // push {r4,lr}
            uint _tmp_803A810 = ctx.R13;
            uint _tmp2_803A810 = _tmp_803A810 - 0x00000008u;
            AGBModern.Memory.Write32(_tmp2_803A810, ctx.R4);
            AGBModern.Memory.Write32(_tmp2_803A810 + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_tmp2_803A810, 2);
            ctx.R13 = _tmp_803A810 - 0x00000008u; // sp
            
            // movs r0,0x0
            uint _tmp_803A812 = 0u;
            ctx.N = (int)_tmp_803A812 < 0;
            ctx.Z = _tmp_803A812 == 0u;
            ctx.R0 = _tmp_803A812;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A818u + 1u;
            Funcs.sub_801CA08(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A818u)) return;
            
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps the pointer-holding address across sub_8012FD8, so the second pointer load
            // and the branch at 0x0803A846 can reuse it.
            ctx.R4 = 33797104u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4158191576u);
            
            // adds r0,0x4C
            uint _tmp_803A820 = ctx.R0;
            uint _tmp2_803A820 = (uint)0x4C;
            uint _sum_tmp2_803A820 = _tmp_803A820 + _tmp2_803A820;
            ctx.N = (int)_sum_tmp2_803A820 < 0;
            ctx.Z = _sum_tmp2_803A820 == 0u;
            ctx.C = _sum_tmp2_803A820 < _tmp_803A820;
            ctx.V = (int)((_tmp_803A820 ^ _sum_tmp2_803A820) & (_tmp2_803A820 ^ _sum_tmp2_803A820)) < 0;
            ctx.R0 = _sum_tmp2_803A820;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A822u + 1u;
            Funcs.sub_8012FD8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A822u)) return;
            
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4158257113u);
            
            // adds r0,0x9C
            uint _tmp_803A828 = ctx.R0;
            // The second helper receives the structure pointer plus 0x9C (156). The store path
            // below reads the word at this same offset.
            uint _tmp2_803A828 = (uint)156;
            uint _sum_tmp2_803A828 = _tmp_803A828 + _tmp2_803A828;
            ctx.N = (int)_sum_tmp2_803A828 < 0;
            ctx.Z = _sum_tmp2_803A828 == 0u;
            ctx.C = _sum_tmp2_803A828 < _tmp_803A828;
            ctx.V = (int)((_tmp_803A828 ^ _sum_tmp2_803A828) & (_tmp2_803A828 ^ _sum_tmp2_803A828)) < 0;
            ctx.R0 = _sum_tmp2_803A828;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A82Au + 1u;
            Funcs.sub_8013BBC(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A82Au)) return;
            
            // cmp r0,0x2
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_803A832 = ctx.R0;
            uint _tmp2_803A832 = (uint)2;
            uint _sum_tmp2_803A832 = _tmp_803A832 - _tmp2_803A832;
            ctx.Z = _sum_tmp2_803A832 == 0u;
            ctx.C = _tmp_803A832 >= _tmp2_803A832;
            ctx.V = (int)((_tmp_803A832 ^ _tmp2_803A832) & (_tmp_803A832 ^ _sum_tmp2_803A832)) < 0;
            // A result of 2 skips the rest of this block and reaches the code 1 call. Only Z
            // decides this first branch.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // cmp r0,0x2
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _tmp_803A834 = ctx.R0;
                uint _tmp2_803A834 = (uint)2;
                uint _sum_tmp2_803A834 = _tmp_803A834 - _tmp2_803A834;
                ctx.Z = _sum_tmp2_803A834 == 0u;
                ctx.C = _tmp_803A834 >= _tmp2_803A834;
                // Unsigned-higher than 2, so 3 and above, goes on to the 3 test; 0 and 1 go to the
                // 1 test.
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // cmp r0,0x1
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _tmp_803A838 = ctx.R0;
                    uint _tmp2_803A838 = (uint)1;
                    uint _sum_tmp2_803A838 = _tmp_803A838 - _tmp2_803A838;
                    ctx.N = (int)_sum_tmp2_803A838 < 0;
                    ctx.Z = _sum_tmp2_803A838 == 0u;
                    ctx.C = _tmp_803A838 >= _tmp2_803A838;
                    ctx.V = (int)((_tmp_803A838 ^ _tmp2_803A838) & (_tmp_803A838 ^ _sum_tmp2_803A838)) < 0;
                    // A result of 1 calls sub_803A690 at L0 instead of sub_803A504; a result of 0
                    // goes to the exit.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                
                // cmp r0,0x3
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _tmp_803A840 = ctx.R0;
                uint _tmp2_803A840 = (uint)3;
                uint _sum_tmp2_803A840 = _tmp_803A840 - _tmp2_803A840;
                ctx.N = (int)_sum_tmp2_803A840 < 0;
                ctx.Z = _sum_tmp2_803A840 == 0u;
                ctx.C = _tmp_803A840 >= _tmp2_803A840;
                ctx.V = (int)((_tmp_803A840 ^ _tmp2_803A840) & (_tmp_803A840 ^ _sum_tmp2_803A840)) < 0;
                // Results above 3 pass no code and exit.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                
                // Result 3 only: copies a halfword from the shared structure into a halfword
                // table, then falls through to the same code 1 call as result 2.
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 4, 2);
                ctx.R0 = 33797216u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 2030598408u);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 4194368u);
                // The byte at offset 4 of the structure, the one sub_803A740 stores, is read into
                // R0.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 4u, 844116560u);
                // The byte indexes halfwords, so it is doubled. For byte 5 the destination is the
                // pointer loaded from 33797216, plus 80, plus 10.
                ctx.R0 = (uint)ctx.R0 << 1;
                ctx.R2 = ctx.R2 + 80u;
                ctx.R2 = ctx.R2 + ctx.R0;
                uint _tmp_803A846 = ctx.R1;
                uint _tmp2_803A846 = (uint)156;
                uint _sum_tmp2_803A846 = _tmp_803A846 + _tmp2_803A846;
                ctx.C = _sum_tmp2_803A846 < _tmp_803A846;
                ctx.V = (int)((_tmp_803A846 ^ _sum_tmp2_803A846) & (_tmp2_803A846 ^ _sum_tmp2_803A846)) < 0;
                // R1 becomes the structure pointer plus 156, the field address that was passed to
                // sub_8013BBC, and the word loaded from there is the value to store.
                ctx.R1 = _sum_tmp2_803A846;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 536944641u);
                // Only the low 16 bits of that word are written.
                AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R0);
            }
            
            // movs r0,0x1
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp_803A856 = 1u;
            ctx.N = (int)_tmp_803A856 < 0;
            ctx.Z = _tmp_803A856 == 0u;
            ctx.R0 = _tmp_803A856;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A85Au + 1u;
            // Results 2 and 3 both reach this call with code 1.
            Funcs.sub_803A504(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A85Au)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            
            // Result 1.
            L0:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A864u + 1u;
            Funcs.sub_803A690(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A864u)) return;
            
            // Shared exit. No local was reserved, so the pops start right at the saved R4.
            L1:
            // pop {r4}
            // pop {r0}
            // bx r0
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _tmp_803A864 = ctx.R13;
            uint _addr_tmp_803A864 = _tmp_803A864;
            ctx.R4 = AGBModern.Memory.Read32(_addr_tmp_803A864, 0x47000000u);
            ctx.R13 = _tmp_803A864 + 4;
            uint _tmp_803A866 = ctx.R13;
            uint _addr_tmp_803A866 = _tmp_803A866;
            ctx.R0 = AGBModern.Memory.Read32(_addr_tmp_803A866, 0u);
            ctx.R13 = _tmp_803A866 + 4;
            uint switch_tmp_803A868 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(switch_tmp_803A868, (switch_tmp_803A868 & 1u) != 0u);
            // Same return check as the other routines, with 0x0803A812..0x0803A869 as the range
            // that throws JumpError.
            if ((switch_tmp_803A868 & ~1u) != _r14)
            {
                // Jump is outside the current function, likely an indirect tail call    
                if ((switch_tmp_803A868 & ~1u) >= f803a810 && (switch_tmp_803A868 & ~1u) < f803a810 + 88) {
                    throw Recomp.JumpError("sub_803A810", 0x0803A868u, switch_tmp_803A868);
                }
                Recomp.IndirectJump(ctx, switch_tmp_803A868);
            }
        }
        
        // Addr: 0x0803A86C
        public static void sub_803A86C(RecompContext ctx)
        {
            // Range base 0x0803A86E; adding 26 (0x1A) makes the checked range end at 0x0803A888,
            // just past the final branch.
            const uint f803a86c = 134457454; // 0x0803A86E
            
            // r14 is preserved for reentry
            uint _r14 = ctx.R14 & ~1U;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            
            // push {lr}
            uint _tmp_803A86C = ctx.R13;
            AGBModern.Memory.Write32(_tmp_803A86C - 4u, ctx.R14);
            ctx.R13 = _tmp_803A86C - 4u;
            
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803A872u + 1u;
            // R0 is not set before this call, so the caller's R0 reaches sub_801B410 unchanged.
            Funcs.sub_801B410(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A872u)) return;
            
            // cmp r0,0x1
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _tmp_803A874 = ctx.R0;
            uint _tmp2_803A874 = (uint)1;
            uint _sum_tmp2_803A874 = _tmp_803A874 - _tmp2_803A874;
            ctx.N = (int)_sum_tmp2_803A874 < 0;
            ctx.Z = _sum_tmp2_803A874 == 0u;
            ctx.C = _tmp_803A874 >= _tmp2_803A874;
            ctx.V = (int)((_tmp_803A874 ^ _tmp2_803A874) & (_tmp_803A874 ^ _sum_tmp2_803A874)) < 0;
            // Unsigned lower-or-same: results 0 and 1 pass nothing on and return.
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // cmp r0,0x3
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _tmp_803A878 = ctx.R0;
                uint _tmp2_803A878 = (uint)3;
                uint _sum_tmp2_803A878 = _tmp_803A878 - _tmp2_803A878;
                ctx.N = (int)_sum_tmp2_803A878 < 0;
                ctx.Z = _sum_tmp2_803A878 == 0u;
                ctx.C = _tmp_803A878 >= _tmp2_803A878;
                ctx.V = (int)((_tmp_803A878 ^ _tmp2_803A878) & (_tmp_803A878 ^ _sum_tmp2_803A878)) < 0;
                // Results above 3 also return, including 0xFFFFFFFF, which the unsigned compare
                // treats as the largest value. Only 2 and 3 reach the calls below.
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803A87Eu + 1u;
                    // For results 2 and 3, FreeItemDescriptionWindow runs first and code 1 is then
                    // passed to sub_803A504.
                    Funcs.FreeItemDescriptionWindow(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A87Eu)) return;
                    
                    // movs r0,0x1
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp_803A880 = 1u;
                    ctx.N = (int)_tmp_803A880 < 0;
                    ctx.Z = _tmp_803A880 == 0u;
                    ctx.R0 = _tmp_803A880;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803A884u + 1u;
                    Funcs.sub_803A504(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0803A884u)) return;
                }
            }
            
            // pop {r0}
            // bx r0
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _tmp_803A884 = ctx.R13;
            uint _addr_tmp_803A884 = _tmp_803A884;
            // The popped word is the link register saved at entry. A match with the R14 captured
            // on entry ends the method normally; otherwise the range test and IndirectJump below
            // apply.
            ctx.R0 = AGBModern.Memory.Read32(_addr_tmp_803A884, 0xB5107110u);
            ctx.R13 = _tmp_803A884 + 4;
            uint switch_tmp_803A886 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(switch_tmp_803A886, (switch_tmp_803A886 & 1u) != 0u);
            if ((switch_tmp_803A886 & ~1u) != _r14)
            {
                // Jump is outside the current function, likely an indirect tail call    
                if ((switch_tmp_803A886 & ~1u) >= f803a86c && (switch_tmp_803A886 & ~1u) < f803a86c + 26) {
                    throw Recomp.JumpError("sub_803A86C", 0x0803A886u, switch_tmp_803A886);
                }
                Recomp.IndirectJump(ctx, switch_tmp_803A886);
            }
        }
    }
}
