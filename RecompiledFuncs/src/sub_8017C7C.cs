/*
 * Runs a guest routine on the shared LibRecomp context, mirroring its register and flag updates
 * and charging cycles to AGBModern.Scheduler as it goes. It saves R4 and the return address on the
 * guest stack, reserves one zeroed word slot, and calls helpers that work on a structure reached
 * through the pointer word at 0x203b208. The word left in that slot picks the case: 1, 2 and 6
 * lead to UpdateKangaskhanStorageState calls with codes 0xe, 9/0xa/0x11 and 0x10, and other values
 * go straight to the epilogue. After each callee call, an unwinding callee aborts this routine
 * through Return unless TryResumeAt accepts the resume address. The epilogue pops the saved values
 * and ends natively only when the popped address matches the entry R14.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8017C7C(LibRecomp.RecompContext ctx)
        {
            // Entry return address with bit 0 cleared, kept so the epilogue can tell whether the
            // popped address is a plain return to the caller.
            uint saved_ctx_p = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 2, 3 ,0 ,0)); 
            // Pending scheduler events are serviced once the cycle count reaches NextEvent, before
            // any guest memory is touched.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            // Pushes R4 and R14 together: R4 goes to SP-8 and R14 to SP-4, the order in which the
            // epilogue pops them back.
            uint dataAddr58 = ctx.R13;
            uint addr59 = dataAddr58 - 0x8u;
            AGBModern.Memory.Write32(addr59, ctx.R4);
            AGBModern.Memory.Write32(addr59 + 0x4u, ctx.R14);
            // The two stores are costed as one sequential burst of two words through
            // SequentialSaving, and that amount is subtracted from the running count.
            AGBModern.Scheduler.Cycles -= (LibRecomp.CPUTiming.SequentialSaving(addr59, 2)); 
            ctx.R13 = dataAddr58 - 0x8u;
            // The extra 4 bytes below the saved pair form a one-word local slot at R13. It lives
            // until the epilogue adds 4 back, and it is zeroed next so later reads see 0 unless
            // something overwrites it.
            ctx.R13 = ctx.R13 - 0x4u;
            uint dataAddr60 = 0x0u;
            // Moving an immediate updates only N and Z, and C and V keep their previous values.
            ctx.N = (int)(dataAddr60) < 0; ctx.Z = dataAddr60 == 0;
            ctx.R0 = dataAddr60;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            // The return address is stored with bit 0 set (0x8017c89), while the resume point
            // given to TryResumeAt is the same address with the bit cleared (0x8017c88). Every
            // later call uses this same pairing.
            ctx.R14 = 0x8017c89u;
            // If the callee is unwinding and TryResumeAt refuses this address, control leaves
            // through Return and skips the stack restore.
            Funcs.sub_801A6E8(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017c88u)) goto Return;
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1 ,1 ,1)); 
            ctx.R4 = 0x203b208u;
            // The word read from 0x203b208 is used as a base pointer, and R0 becomes that base
            // plus 0x58 as the argument to sub_8012FD8.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xf7fbf7fbu); 
            uint dataAddr63 = ctx.R0;
            uint dataAddr64 = 0x58u;
            uint result65 = dataAddr63 + dataAddr64;
            // C is the unsigned wrap test (the sum is smaller than an operand). V is set when both
            // operands share a sign the sum lacks: 0x7FFFFFA8 + 0x58 = 0x80000000 gives V=1 and
            // C=0.
            ctx.N = (int)(result65) < 0; ctx.Z = result65 == 0; ctx.C = result65 < dataAddr63; ctx.V = ((int)((dataAddr63 ^ result65) & (dataAddr64 ^ result65)) < 0);
            ctx.R0 = result65;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017c93u;
            Funcs.sub_8012FD8(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017c92u)) goto Return;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            // Shifting left by 24 keeps only the low byte of the returned value, so the zero test
            // treats the result as a byte: 0x100 becomes 0 and counts as false.
            ctx.R0 = ctx.R0 << 24;
            uint dataAddr66 = ctx.R0;
            ctx.Z = dataAddr66 == 0;
            // A non-zero byte skips the slot handling, and the dispatch below then reads whatever
            // the slot holds, which starts as 0.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            }
            else
            {
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1 ,0 ,1)); 
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x46694669u); 
                uint dataAddr68 = ctx.R0;
                uint dataAddr69 = 0x58u;
                uint result70 = dataAddr68 + dataAddr69;
                ctx.N = (int)(result70) < 0; ctx.Z = result70 == 0; ctx.C = result70 < dataAddr68; ctx.V = ((int)((dataAddr68 ^ result70) & (dataAddr69 ^ result70)) < 0);
                ctx.R0 = result70;
                // R1 carries the address of the local slot, so sub_8013114 receives it as its
                // second argument alongside base+0x58.
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                ctx.R14 = 0x8017ca3u;
                Funcs.sub_8013114(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017ca2u)) goto Return;
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1 ,0 ,1)); 
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13, 0xd001d001u); 
                uint dataAddr73 = ctx.R1;
                // Only Z is needed here, and it is set exactly when the slot equals 1.
                uint result74 = dataAddr73 - 0x1u;
                ctx.Z = result74 == 0;
                // A slot value of 1 leaves the structure alone. Any other value is written to
                // offset 0x1c of the structure whose pointer is read again through R4.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                }
                else
                {
                    AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0 ,1 ,1)); 
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x98009800u); 
                    AGBModern.Memory.Write32(ctx.R0 + 0x1cu, ctx.R1);
                }
            }
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1 ,0 ,1)); 
            // Dispatch on the slot value: 2 falls through to the block after this chain, larger
            // signed values test for 6, smaller ones test for 1, and every other value ends at L2.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xd009d009u); 
            uint dataAddr77 = ctx.R0;
            uint dataAddr78 = 0x2u;
            uint result79 = dataAddr77 - dataAddr78;
            ctx.Z = result79 == 0;
            // N is not computed because only Z is tested here. The comparison is repeated below
            // with N and V where signed order matters.
            ctx.C = dataAddr77 >= dataAddr78; ctx.V = ((int)((dataAddr77 ^ dataAddr78) & (dataAddr77 ^ result79)) < 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            }
            else
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(2, 0, 0 ,0 ,0)); 
                dataAddr77 = ctx.R0;
                dataAddr78 = 0x2u;
                result79 = dataAddr77 - dataAddr78;
                ctx.N = (int)(result79) < 0; ctx.Z = result79 == 0; ctx.V = ((int)((dataAddr77 ^ dataAddr78) & (dataAddr77 ^ result79)) < 0);
                // Signed greater-than means Z is clear and N equals V. For example, 5-2=3 gives
                // N=V=0 and goes on to the test for 6, while 0-2 gives N=1 and V=0 and takes the
                // else branch, as does 0xFFFFFFFF read as -1.
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                }
                else
                {
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(2, 0, 0 ,0 ,0)); 
                    dataAddr77 = ctx.R0;
                    dataAddr78 = 0x1u;
                    result79 = dataAddr77 - dataAddr78;
                    ctx.N = (int)(result79) < 0; ctx.Z = result79 == 0; ctx.C = dataAddr77 >= dataAddr78; ctx.V = ((int)((dataAddr77 ^ dataAddr78) & (dataAddr77 ^ result79)) < 0);
                    // The value 1 goes to L1 and reports code 0xe. Other values below 2 skip every
                    // update.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                        goto L1;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0 ,0 ,0)); 
                        AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                        goto L2;
                    }
                }
                // Reached only for signed values above 2: 6 goes to L0 and the rest go to the
                // epilogue.
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(2, 0, 0 ,0 ,0)); 
                dataAddr77 = ctx.R0;
                dataAddr78 = 0x6u;
                result79 = dataAddr77 - dataAddr78;
                ctx.N = (int)(result79) < 0; ctx.Z = result79 == 0; ctx.C = dataAddr77 >= dataAddr78; ctx.V = ((int)((dataAddr77 ^ dataAddr78) & (dataAddr77 ^ result79)) < 0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                    goto L0;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0 ,0 ,0)); 
                    AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                    goto L2;
                }
            }
            // Case 2 calls sub_8099690 with R0=0, then passes the zero-extended byte at offset 0xe
            // of the structure from 0x203b208 to IsNotMoneyOrUsedTMItem.
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            uint dataAddr80 = 0x0u;
            ctx.N = (int)(dataAddr80) < 0; ctx.Z = dataAddr80 == 0;
            ctx.R0 = dataAddr80;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017ccdu;
            Funcs.sub_8099690(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017cccu)) goto Return;
            AGBModern.Scheduler.Cycles += (3 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2 ,2 ,1)); 
            ctx.R4 = 0x203b208u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xf079f079u); 
            uint dataAddr82 = ctx.R0;
            uint addr83 = dataAddr82 + 0xeu;
            ctx.R0 = AGBModern.Memory.Read8(addr83, 0xfc27fc27u); 
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017cd7u;
            Funcs.IsNotMoneyOrUsedTMItem(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017cd6u)) goto Return;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            ctx.R0 = ctx.R0 << 24;
            uint dataAddr84 = ctx.R0;
            uint dataAddr85 = 0x0u;
            uint result86 = dataAddr84 - dataAddr85;
            ctx.N = (int)(result86) < 0; ctx.Z = result86 == 0; ctx.C = dataAddr84 >= dataAddr85; ctx.V = ((int)((dataAddr84 ^ dataAddr85) & (dataAddr84 ^ result86)) < 0);
            // A zero low byte reports code 9 and ends. Otherwise the word at offset 0x10 of the
            // same structure is passed to sub_801ADA0.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            }
            else
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
                uint dataAddr87 = 0x9u;
                ctx.N = (int)(dataAddr87) < 0; ctx.Z = dataAddr87 == 0;
                ctx.R0 = dataAddr87;
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                ctx.R14 = 0x8017ce3u;
                Funcs.UpdateKangaskhanStorageState(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017ce2u)) goto Return;
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0 ,0 ,0)); 
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                goto L2;
            }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2 ,1 ,1)); 
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xf003f003u); 
            uint dataAddr88 = ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(dataAddr88 + 0x10u, 0xf858f858u); 
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017cf1u;
            Funcs.sub_801ADA0(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017cf0u)) goto Return;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            ctx.R0 = ctx.R0 << 24;
            uint dataAddr90 = ctx.R0;
            uint dataAddr91 = 0x0u;
            uint result92 = dataAddr90 - dataAddr91;
            ctx.Z = result92 == 0;
            ctx.C = dataAddr90 >= dataAddr91; ctx.V = ((int)((dataAddr90 ^ dataAddr91) & (dataAddr90 ^ result92)) < 0);
            // A zero byte from sub_801ADA0 reports 0xa, and a non-zero one falls through to report
            // 0x11. Unless unwinding intervenes, case 2 therefore makes exactly one report: 9, 0xa
            // or 0x11.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            }
            else
            {
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
                uint dataAddr93 = 0xau;
                ctx.N = (int)(dataAddr93) < 0; ctx.Z = dataAddr93 == 0;
                ctx.R0 = dataAddr93;
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                ctx.R14 = 0x8017cfdu;
                Funcs.UpdateKangaskhanStorageState(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017cfcu)) goto Return;
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0 ,0 ,0)); 
                AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
                goto L2;
            }
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            uint dataAddr94 = 0x11u;
            ctx.N = (int)(dataAddr94) < 0; ctx.Z = dataAddr94 == 0;
            ctx.R0 = dataAddr94;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017d05u;
            Funcs.UpdateKangaskhanStorageState(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017d04u)) goto Return;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0 ,0 ,0)); 
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            goto L2;
            // Case 6 calls sub_8099690 with R0=0, then reports code 0x10.
            L0:
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            uint dataAddr95 = 0x0u;
            ctx.N = (int)(dataAddr95) < 0; ctx.Z = dataAddr95 == 0;
            ctx.R0 = dataAddr95;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017d0du;
            Funcs.sub_8099690(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017d0cu)) goto Return;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            uint dataAddr96 = 0x10u;
            ctx.N = (int)(dataAddr96) < 0; ctx.Z = dataAddr96 == 0;
            ctx.R0 = dataAddr96;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017d13u;
            Funcs.UpdateKangaskhanStorageState(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017d12u)) goto Return;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 0, 0 ,0 ,0)); 
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            goto L2;
            // Case 1 reports code 0xe, then falls into the epilogue without the two extra fetch
            // charges the other paths add before their jump.
            L1:
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(3, 0, 0 ,0 ,0)); 
            uint dataAddr97 = 0xeu;
            ctx.N = (int)(dataAddr97) < 0; ctx.Z = dataAddr97 == 0;
            ctx.R0 = dataAddr97;
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.ROMFetch(1, 1, 0 ,0 ,0)); 
            ctx.R14 = 0x8017d1bu;
            Funcs.UpdateKangaskhanStorageState(ctx); if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8017d1au)) goto Return;
            // Shared epilogue: it drops the local slot, pops R4, then pops the saved return
            // address into R0, matching the push order at entry.
            L2:
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1 ,1 ,1)); 
            ctx.R13 = ctx.R13 + 0x4u;
            uint dataAddr98 = ctx.R13;
            uint addr99 = dataAddr98 + 0x0u;
            ctx.R4 = AGBModern.Memory.Read32(addr99, 0x47004700u);
            ctx.R13 = dataAddr98 + 0x4u;
            uint addr100 = ctx.R13 + 0x0u;
            ctx.R0 = AGBModern.Memory.Read32(addr100, 0x0u);
            ctx.R13 = ctx.R13 + 0x4u;
            uint addr101 = ctx.R0;
            // The branch cost depends on the target address and on its bit 0.
            AGBModern.Scheduler.Cycles += (LibRecomp.CPUTiming.JumpCycles(addr101, (addr101 & 1u) != 0)); 
            // A target equal to the entry return address (ignoring bit 0) is a normal return, so
            // the method simply ends. A different target inside 0x8017c7e..0x8017d21 raises
            // JumpError, and any other target goes through IndirectJump.
            if ((addr101 & 0xfffffffeu) != saved_ctx_p) { if ((addr101 & 0xfffffffeu) >= 0x8017c7eu && (addr101 & 0xfffffffeu) <= 0x8017d21u) throw LibRecomp.Recomp.JumpError("sub_8017C7C", 0x8017d20u, addr101); LibRecomp.Recomp.IndirectJump(ctx, addr101); }
            // Unwinding paths arrive here directly and leave the guest stack as it was at the
            // abort.
            Return: return;
        }
    }
}
