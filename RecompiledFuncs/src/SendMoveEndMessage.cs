/*
 * Runs a Thumb routine on the shared RecompContext. The entity arrives in R1 and is kept in R4,
 * and EntityIsValid decides whether anything else happens. If it does,
 * SubstitutePlaceholderStringTags runs first. Then a byte at offset 0xDC of the object whose
 * address is the word at R4+0x70 picks a code address from a table, and that address decides which
 * word, if any, is passed to LogMessageByIdWithPopupCheckUser_Async. The byte is then cleared and
 * UpdateStatusIconFlags runs on the entity, and the routine ends by popping its saved return
 * address and either returning or jumping elsewhere.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void SendMoveEndMessage(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared; at the end the popped address is
            // compared with it to tell a normal return from a jump elsewhere.
            uint savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are handled only here on entry, and only once the
            // accumulated cycle count has reached NextEvent; later cycle additions in this method
            // never trigger them.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // 0x807A734: push {r4, r5, r14}
            {
                uint spAfterGenerator = ctx.R13;
                // Three words go below the current stack pointer in ascending order R4, R5, R14,
                // so the saved R14 sits at spBase+8, which is the slot the final pop {r0} reads.
                uint spBase = spAfterGenerator - 3u * 0x4u;
                Memory.Write32(spBase, ctx.R4);
                Memory.Write32(spBase+4u, ctx.R5);
                Memory.Write32(spBase+8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 3);
                ctx.R13 = spAfterGenerator - 3u * 0x4u;
            }
            // 0x807A736: movs r4, r1
            ctx.R4 = ctx.R1;
            // 0x807A738: adds r0, r4, #0
            {
                // Adding zero copies R4 into R0 while setting flags: C is always false because the
                // sum equals the input, V is always false because addTmp ^ addResult is zero, and
                // N and Z just reflect R4.
                uint addTmp_0x807A738 = ctx.R4;
                uint addTo_0x807A738 = 0u;
                uint addResult_0x807A738 = addTmp_0x807A738 + addTo_0x807A738;
                ctx.N = (int)addResult_0x807A738 < 0;
                ctx.Z = addResult_0x807A738 == 0;
                ctx.C = addResult_0x807A738 < addTmp_0x807A738;
                ctx.V = (int)((addTmp_0x807A738 ^ addResult_0x807A738) & (addTo_0x807A738 ^ addResult_0x807A738)) < 0;
                ctx.R0 = addResult_0x807A738;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set, while TryResumeAt below is given the
            // same address with bit 0 clear.
            ctx.R14 = 0x807A73Fu;
            Funcs.EntityIsValid(ctx);
            // While the runtime is unwinding, execution goes on only if TryResumeAt accepts this
            // address; otherwise the method returns at once, skipping every later step including
            // the stack pops.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A73Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x807A73E: lsls r0, r0, #0x18
            ctx.R0 <<= 24;
            // 0x807A740: cmp r0, #0
            {
                uint cmpVal1_0x807A740 = ctx.R0;
                uint cmpVal2_0x807A740 = 0u;
                uint cmpResult_0x807A740 = cmpVal1_0x807A740 - cmpVal2_0x807A740;
                ctx.N = (int)cmpResult_0x807A740 < 0;
                ctx.Z = cmpResult_0x807A740 == 0;
                ctx.C = cmpVal1_0x807A740 >= cmpVal2_0x807A740;
                ctx.V = (int)((cmpVal1_0x807A740 ^ cmpVal2_0x807A740) & (cmpVal1_0x807A740 ^ cmpResult_0x807A740)) < 0;
            }
            // 0x807A742: beq 0x807A7BC
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // 0x807A744: ldr r5, [r4, #0x70]
                ctx.R5 = Word(ctx.R4 + 0x70u, 0x1C211C21u);
                // 0x807A746: ldr r0, =0x202DF98
                ctx.R0 = 0x202DF98u;
                // 0x807A748: adds r1, r4, #0
                {
                    uint addTmp_0x807A748 = ctx.R4;
                    uint addTo_0x807A748 = 0u;
                    uint addResult_0x807A748 = addTmp_0x807A748 + addTo_0x807A748;
                    // Only C and V are written (both always false); N and Z are set by the movs r2
                    // that follows, so SubstitutePlaceholderStringTags is entered with R0 =
                    // 0x202DF98, R1 = entity, R2 = 0.
                    ctx.C = addResult_0x807A748 < addTmp_0x807A748;
                    ctx.V = (int)((addTmp_0x807A748 ^ addResult_0x807A748) & (addTo_0x807A748 ^ addResult_0x807A748)) < 0;
                    ctx.R1 = addResult_0x807A748;
                }
                // 0x807A74A: movs r2, #0
                {
                    uint movVal_0x807A74A = 0u;
                    ctx.N = (int)movVal_0x807A74A < 0;
                    ctx.Z = movVal_0x807A74A == 0;
                    ctx.R2 = movVal_0x807A74A;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A751u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A750u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // 0x807A750: adds r0, r5, #0
                ctx.R0 = ctx.R5;
                // 0x807A752: adds r0, #0xdc
                ctx.R0 += 0xdcu;
                // 0x807A754: ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 0xD829D829u);
                // 0x807A756: cmp r0, #5
                {
                    uint cmpVal1_0x807A756 = ctx.R0;
                    uint cmpVal2_0x807A756 = 5u;
                    uint cmpResult_0x807A756 = cmpVal1_0x807A756 - cmpVal2_0x807A756;
                    ctx.Z = cmpResult_0x807A756 == 0;
                    ctx.C = cmpVal1_0x807A756 >= cmpVal2_0x807A756;
                }
                // 0x807A758: bhi 0x807A7AE
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // 0x807A75A: lsls r0, r0, #2
                    ctx.R0 <<= 2;
                    // 0x807A75C: ldr r1, =0x807A76C
                    ctx.R1 = 0x807A76Cu;
                    // 0x807A75E: adds r0, r0, r1
                    ctx.R0 += ctx.R1;
                    // 0x807A760: ldr r0, [r0]
                    ctx.R0 = Word(ctx.R0, 0xDF98DF98u);
                    uint jumpTarget = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the table word is dropped before matching, so an entry selects the
                    // same case whether or not its Thumb bit is set.
                    uint jumpCase = jumpTarget & ~1u;
                    // These three targets share one tail and differ only in the address loaded
                    // into R0; the word read from that address becomes R1, and the entity becomes
                    // R0 for the log call.
                    if (jumpCase == 0x807A784u || jumpCase == 0x807A78Cu || jumpCase == 0x807A794u)
                    {
                        if (jumpCase == 0x807A784u)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x80FA8E0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (jumpCase == 0x807A78Cu)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x80FA90Cu;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R0 = 0x80FA934u;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // 0x807A796: ldr r1, [r0]
                        ctx.R1 = Word(ctx.R0, 0xF7D7F7D7u);
                        // 0x807A798: adds r0, r4, #0
                        {
                            uint addTmp_0x807A798 = ctx.R4;
                            uint addTo_0x807A798 = 0u;
                            uint addResult_0x807A798 = addTmp_0x807A798 + addTo_0x807A798;
                            ctx.N = (int)addResult_0x807A798 < 0;
                            ctx.Z = addResult_0x807A798 == 0;
                            ctx.C = addResult_0x807A798 < addTmp_0x807A798;
                            ctx.V = (int)((addTmp_0x807A798 ^ addResult_0x807A798) & (addTo_0x807A798 ^ addResult_0x807A798)) < 0;
                            ctx.R0 = addResult_0x807A798;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A79Fu;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A79Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else if (jumpCase == 0x807A7A4u)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        // 0x807A7A4: ldr r0, =0x80FA95C
                        ctx.R0 = 0x80FA95Cu;
                        // 0x807A7A6: ldr r1, [r0]
                        ctx.R1 = Word(ctx.R0, 0xF7D7F7D7u);
                        // 0x807A7A8: adds r0, r4, #0
                        {
                            uint addTmp_0x807A7A8 = ctx.R4;
                            uint addTo_0x807A7A8 = 0u;
                            uint addResult_0x807A7A8 = addTmp_0x807A7A8 + addTo_0x807A7A8;
                            ctx.N = (int)addResult_0x807A7A8 < 0;
                            ctx.Z = addResult_0x807A7A8 == 0;
                            ctx.C = addResult_0x807A7A8 < addTmp_0x807A7A8;
                            ctx.V = (int)((addTmp_0x807A7A8 ^ addResult_0x807A7A8) & (addTo_0x807A7A8 ^ addResult_0x807A7A8)) < 0;
                            ctx.R0 = addResult_0x807A7A8;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A7AFu;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A7AEu)) return;
                    }
                    else if (jumpCase != 0x807A7AEu)
                    {
                        throw LibRecomp.Recomp.SwitchError("SendMoveEndMessage", 0x807A762u, jumpTarget);
                    }
                }
                // Every path through the valid branch ends here: the byte at R5+0xDC is set to 0
                // and UpdateStatusIconFlags runs with the entity in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // 0x807A7AE: adds r1, r5, #0
                ctx.R1 = ctx.R5;
                // 0x807A7B0: adds r1, #0xdc
                ctx.R1 += 0xdcu;
                // 0x807A7B2: movs r0, #0
                ctx.R0 = 0u;
                // 0x807A7B4: strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // 0x807A7B6: adds r0, r4, #0
                {
                    uint addTmp_0x807A7B6 = ctx.R4;
                    uint addTo_0x807A7B6 = 0u;
                    uint addResult_0x807A7B6 = addTmp_0x807A7B6 + addTo_0x807A7B6;
                    ctx.N = (int)addResult_0x807A7B6 < 0;
                    ctx.Z = addResult_0x807A7B6 == 0;
                    ctx.C = addResult_0x807A7B6 < addTmp_0x807A7B6;
                    ctx.V = (int)((addTmp_0x807A7B6 ^ addResult_0x807A7B6) & (addTo_0x807A7B6 ^ addResult_0x807A7B6)) < 0;
                    ctx.R0 = addResult_0x807A7B6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A7BDu;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A7BCu)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x807A7BC: pop {r4, r5}
            {
                // R4 and R5 are read back from the first two slots of the entry push, leaving the
                // saved R14 slot for the next pop.
                uint spBase = ctx.R13;
                ctx.R4 = Memory.Read32(spBase, 0x47004700u);
                ctx.R5 = Memory.Read32(spBase+4u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 2);
                ctx.R13 = spBase + 2u * 0x4u;
            }
            // 0x807A7BE: pop {r0}
            {
                uint spBase_0x807A7BE = ctx.R13;
                // R0 is overwritten with the saved return address, so whatever the last call left
                // in R0 is not kept.
                ctx.R0 = Memory.Read32(spBase_0x807A7BE, 0u);
                ctx.R13 = (ctx.R13 + 4u);
            }
            // 0x807A7C0: bx r0
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // A popped address equal to savedLr is an ordinary return, and the method simply ends.
            if ((ctx.R0 & ~1u) != savedLr) {
                // The unsigned subtraction turns this into a range test: addresses from 0x807A736
                // up to but not including 0x807A7C8 fall inside this routine and throw JumpError,
                // while an address below 0x807A736 wraps to a large value and fails the test.
                if ((ctx.R0 & ~1u) - 0x807A736u < 146u) {
                    throw LibRecomp.Recomp.JumpError("SendMoveEndMessage", 0x807A7C0u, ctx.R0);
                }
                // Any other address is passed to IndirectJump, and this method returns once that
                // call finishes.
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0); return;
            }
        }
    }
}
