/*
 * Runs a Thumb routine on the shared RecompContext. The entity in R1 is kept in R4, R6 starts as a
 * zero flag, and EntityIsValid decides whether anything else happens. If it does,
 * SubstitutePlaceholderStringTags runs, and then a byte at offset 0xE4 of the object whose address
 * is the word at R4+0x70 (held in R5) picks a code address from a table. One pair of targets logs
 * a word via LogMessageByIdWithPopupCheckUser_Async. Another target first chains
 * GetMonsterApparentID, GetSpriteData, sub_806CEBC and sub_806CCB4, writing into both objects, and
 * then logs a word. The byte is then cleared, UpdateStatusIconFlags runs, sub_807EC28 runs if the
 * flag in R6 was set, and the saved return address is popped.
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
        public static void SendTransformEndMessage(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared; it is compared with the popped
            // address at the end to tell a normal return from a jump elsewhere.
            uint savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are handled only here on entry, once the cycle count has
            // reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // 0x807A7C8: push {r4-r6, r14}
            {
                uint spAfterGenerator = ctx.R13;
                // Four words are stored in ascending order R4, R5, R6, R14, so the saved R14 sits
                // at spBase+12, the slot read by the final pop {r0}.
                uint spBase = spAfterGenerator - 1u * 0x10u;
                Memory.Write32(spBase, ctx.R4);
                Memory.Write32(spBase+4u, ctx.R5);
                Memory.Write32(spBase+8u, ctx.R6);
                Memory.Write32(spBase+12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 4);
                ctx.R13 = spAfterGenerator - 1u * 0x10u;
            }
            // 0x807A7CA: movs r4, r1
            ctx.R4 = ctx.R1;
            // 0x807A7CC: movs r6, #0
            ctx.R6 = 0u;
            // 0x807A7CE: adds r0, r4, #0
            {
                // Adding zero copies R4 into R0 with C and V always false and N and Z reflecting
                // R4.
                uint addTmp_0x807A7CE = ctx.R4;
                uint addTo_0x807A7CE = 0u;
                uint addResult_0x807A7CE = addTmp_0x807A7CE + addTo_0x807A7CE;
                ctx.N = (int)addResult_0x807A7CE < 0;
                ctx.Z = addResult_0x807A7CE == 0;
                ctx.C = addResult_0x807A7CE < addTmp_0x807A7CE;
                ctx.V = (int)((addTmp_0x807A7CE ^ addResult_0x807A7CE) & (addTo_0x807A7CE ^ addResult_0x807A7CE)) < 0;
                ctx.R0 = addResult_0x807A7CE;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set; TryResumeAt below gets the same address
            // with bit 0 clear.
            ctx.R14 = 0x807A7D5u;
            Funcs.EntityIsValid(ctx);
            // While unwinding, the method goes on only if TryResumeAt accepts this address;
            // otherwise it returns at once and skips every later step, including the pops.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A7D4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 0x807A7D4: lsls r0, r0, #0x18
            ctx.R0 <<= 24;
            // 0x807A7D6: cmp r0, #0
            {
                uint cmpVal1_0x807A7D6 = ctx.R0;
                uint cmpVal2_0x807A7D6 = 0u;
                uint cmpResult_0x807A7D6 = cmpVal1_0x807A7D6 - cmpVal2_0x807A7D6;
                ctx.N = (int)cmpResult_0x807A7D6 < 0;
                ctx.Z = cmpResult_0x807A7D6 == 0;
                ctx.C = cmpVal1_0x807A7D6 >= cmpVal2_0x807A7D6;
                ctx.V = (int)((cmpVal1_0x807A7D6 ^ cmpVal2_0x807A7D6) & (cmpVal1_0x807A7D6 ^ cmpResult_0x807A7D6)) < 0;
            }
            // 0x807A7D8: beq 0x807A87E
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // 0x807A7DA: ldr r5, [r4, #0x70]
                ctx.R5 = Word(ctx.R4 + 0x70u, 0x1C211C21u);
                // 0x807A7DC: ldr r0, =0x202DF98
                ctx.R0 = 0x202DF98u;
                // 0x807A7DE: adds r1, r4, #0
                {
                    uint addTmp_0x807A7DE = ctx.R4;
                    uint addTo_0x807A7DE = 0u;
                    uint addResult_0x807A7DE = addTmp_0x807A7DE + addTo_0x807A7DE;
                    // Only C and V are written here; the following movs sets N and Z, giving
                    // SubstitutePlaceholderStringTags R0 = 0x202DF98, R1 = entity, R2 = 0.
                    ctx.C = addResult_0x807A7DE < addTmp_0x807A7DE;
                    ctx.V = (int)((addTmp_0x807A7DE ^ addResult_0x807A7DE) & (addTo_0x807A7DE ^ addResult_0x807A7DE)) < 0;
                    ctx.R1 = addResult_0x807A7DE;
                }
                // 0x807A7E0: movs r2, #0
                {
                    uint movVal_0x807A7E0 = 0u;
                    ctx.N = (int)movVal_0x807A7E0 < 0;
                    ctx.Z = movVal_0x807A7E0 == 0;
                    ctx.R2 = movVal_0x807A7E0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A7E7u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A7E6u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // 0x807A7E6: adds r0, r5, #0
                ctx.R0 = ctx.R5;
                // 0x807A7E8: adds r0, #0xe4
                ctx.R0 += 0xe4u;
                // 0x807A7EA: ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 0xD83AD83Au);
                // 0x807A7EC: cmp r0, #4
                {
                    uint cmpVal1_0x807A7EC = ctx.R0;
                    uint cmpVal2_0x807A7EC = 4u;
                    uint cmpResult_0x807A7EC = cmpVal1_0x807A7EC - cmpVal2_0x807A7EC;
                    ctx.Z = cmpResult_0x807A7EC == 0;
                    ctx.C = cmpVal1_0x807A7EC >= cmpVal2_0x807A7EC;
                }
                // 0x807A7EE: bhi 0x807A866
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // 0x807A7F0: lsls r0, r0, #2
                    ctx.R0 <<= 2;
                    // 0x807A7F2: ldr r1, =0x807A804
                    ctx.R1 = 0x807A804u;
                    // 0x807A7F4: adds r0, r0, r1
                    ctx.R0 += ctx.R1;
                    // 0x807A7F6: ldr r0, [r0]
                    ctx.R0 = Word(ctx.R0, 0u);
                    uint jumpTarget = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the table word is dropped so a target matches regardless of its
                    // Thumb bit.
                    uint jumpCase = jumpTarget & ~1u;
                    // These two targets share a tail that logs, with R0 = entity, the word read
                    // from the address in R0; they differ in that address and in whether R6
                    // becomes 1.
                    if (jumpCase == 0x807A818u || jumpCase == 0x807A824u)
                    {
                        if (jumpCase == 0x807A818u)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R6 = 1u;
                            ctx.R0 = 0x80FA9F4u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R0 = 0x80FABBCu;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // 0x807A826: ldr r1, [r0]
                        ctx.R1 = Word(ctx.R0, 0xF7D7F7D7u);
                        // 0x807A828: adds r0, r4, #0
                        {
                            uint addTmp_0x807A828 = ctx.R4;
                            uint addTo_0x807A828 = 0u;
                            uint addResult_0x807A828 = addTmp_0x807A828 + addTo_0x807A828;
                            ctx.N = (int)addResult_0x807A828 < 0;
                            ctx.Z = addResult_0x807A828 == 0;
                            ctx.C = addResult_0x807A828 < addTmp_0x807A828;
                            ctx.V = (int)((addTmp_0x807A828 ^ addResult_0x807A828) & (addTo_0x807A828 ^ addResult_0x807A828)) < 0;
                            ctx.R0 = addResult_0x807A828;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A82Fu;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A82Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else if (jumpCase == 0x807A834u)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // 0x807A834: movs r0, #2
                        ctx.R0 = 2u;
                        // 0x807A836: ldrsh r1, [r5, r0]
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 0xF7EFF7EFu);
                        // 0x807A838: adds r0, r4, #0
                        {
                            uint addTmp_0x807A838 = ctx.R4;
                            uint addTo_0x807A838 = 0u;
                            uint addResult_0x807A838 = addTmp_0x807A838 + addTo_0x807A838;
                            ctx.N = (int)addResult_0x807A838 < 0;
                            ctx.Z = addResult_0x807A838 == 0;
                            ctx.C = addResult_0x807A838 < addTmp_0x807A838;
                            ctx.V = (int)((addTmp_0x807A838 ^ addResult_0x807A838) & (addTo_0x807A838 ^ addResult_0x807A838)) < 0;
                            ctx.R0 = addResult_0x807A838;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A83Fu;
                        Funcs.GetMonsterApparentID(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A83Eu)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                        // 0x807A83E: strh r0, [r5, #4]
                        Memory.Write16(ctx.R5 + 0x4u, (ushort)ctx.R0);
                        // 0x807A840: movs r1, #4
                        {
                            uint movVal_0x807A840 = 4u;
                            ctx.N = (int)movVal_0x807A840 < 0;
                            ctx.Z = movVal_0x807A840 == 0;
                            ctx.R1 = movVal_0x807A840;
                        }
                        // 0x807A842: ldrsh r0, [r5, r1]
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xFFC4FFC4u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A849u;
                        Funcs.GetSpriteData(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A848u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // 0x807A848: str r0, [r4, #0x64]
                        Memory.Write32(ctx.R4 + 0x64u, ctx.R0);
                        // 0x807A84A: adds r0, r4, #0
                        {
                            uint addTmp_0x807A84A = ctx.R4;
                            uint addTo_0x807A84A = 0u;
                            uint addResult_0x807A84A = addTmp_0x807A84A + addTo_0x807A84A;
                            ctx.N = (int)addResult_0x807A84A < 0;
                            ctx.Z = addResult_0x807A84A == 0;
                            ctx.C = addResult_0x807A84A < addTmp_0x807A84A;
                            ctx.V = (int)((addTmp_0x807A84A ^ addResult_0x807A84A) & (addTo_0x807A84A ^ addResult_0x807A84A)) < 0;
                            ctx.R0 = addResult_0x807A84A;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A851u;
                        Funcs.sub_806CEBC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A850u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // The left and right shifts by 24 keep only the low byte, zero-extended
                        // because R1 is unsigned: a result of 0x12345 becomes 0x45, which reaches
                        // sub_806CCB4 as R1 alongside the entity in R0.
                        ctx.R1 = ctx.R0;
                        ctx.R1 <<= 24;
                        ctx.R1 >>= 24;
                        {
                            uint addTmp = ctx.R4;
                            uint addTo = 0u;
                            uint addResult = addTmp + addTo;
                            ctx.N = (int)addResult < 0;
                            ctx.Z = addResult == 0;
                            ctx.C = addResult < addTmp;
                            ctx.V = (int)((addTmp ^ addResult) & (addTo ^ addResult)) < 0;
                            ctx.R0 = addResult;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A85Du;
                        Funcs.sub_806CCB4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A85Cu)) return;
                        // Whatever sub_806CCB4 returns is discarded; R0 is reloaded with
                        // 0x80FAB6C, and the word there becomes R1 for the log call.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        // 0x807A85C: ldr r0, =0x80FAB6C
                        ctx.R0 = 0x80FAB6Cu;
                        // 0x807A85E: ldr r1, [r0]
                        ctx.R1 = Word(ctx.R0, 0xF7D7F7D7u);
                        // 0x807A860: adds r0, r4, #0
                        {
                            uint addTmp_0x807A860 = ctx.R4;
                            uint addTo_0x807A860 = 0u;
                            uint addResult_0x807A860 = addTmp_0x807A860 + addTo_0x807A860;
                            ctx.N = (int)addResult_0x807A860 < 0;
                            ctx.Z = addResult_0x807A860 == 0;
                            ctx.C = addResult_0x807A860 < addTmp_0x807A860;
                            ctx.V = (int)((addTmp_0x807A860 ^ addResult_0x807A860) & (addTo_0x807A860 ^ addResult_0x807A860)) < 0;
                            ctx.R0 = addResult_0x807A860;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807A867u;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A866u)) return;
                    }
                    else if (jumpCase != 0x807A866u)
                    {
                        throw LibRecomp.Recomp.SwitchError("SendTransformEndMessage", 0x807A7F8u, jumpTarget);
                    }
                }
                // Every path through the valid branch reaches here: the byte at R5+0xE4 is set to
                // 0, then UpdateStatusIconFlags runs with the entity in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // 0x807A866: adds r1, r5, #0
                ctx.R1 = ctx.R5;
                // 0x807A868: adds r1, #0xe4
                ctx.R1 += 0xe4u;
                // 0x807A86A: movs r0, #0
                ctx.R0 = 0u;
                // 0x807A86C: strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // 0x807A86E: adds r0, r4, #0
                {
                    uint addTmp_0x807A86E = ctx.R4;
                    uint addTo_0x807A86E = 0u;
                    uint addResult_0x807A86E = addTmp_0x807A86E + addTo_0x807A86E;
                    ctx.N = (int)addResult_0x807A86E < 0;
                    ctx.Z = addResult_0x807A86E == 0;
                    ctx.C = addResult_0x807A86E < addTmp_0x807A86E;
                    ctx.V = (int)((addTmp_0x807A86E ^ addResult_0x807A86E) & (addTo_0x807A86E ^ addResult_0x807A86E)) < 0;
                    ctx.R0 = addResult_0x807A86E;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A875u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A874u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // 0x807A874: cmp r6, #0
                {
                    uint cmpVal1_0x807A874 = ctx.R6;
                    uint cmpVal2_0x807A874 = 0u;
                    uint cmpResult_0x807A874 = cmpVal1_0x807A874 - cmpVal2_0x807A874;
                    ctx.N = (int)cmpResult_0x807A874 < 0;
                    ctx.Z = cmpResult_0x807A874 == 0;
                    ctx.C = cmpVal1_0x807A874 >= cmpVal2_0x807A874;
                    ctx.V = (int)((cmpVal1_0x807A874 ^ cmpVal2_0x807A874) & (cmpVal1_0x807A874 ^ cmpResult_0x807A874)) < 0;
                }
                // 0x807A876: beq 0x807A87E
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // With the flag set, sub_807EC28 is called with R0 = 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // 0x807A878: movs r0, #1
                    {
                        uint movVal_0x807A878 = 1u;
                        ctx.N = (int)movVal_0x807A878 < 0;
                        ctx.Z = movVal_0x807A878 == 0;
                        ctx.R0 = movVal_0x807A878;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807A87Fu;
                    Funcs.sub_807EC28(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A87Eu)) return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // 0x807A87E: pop {r4-r6}
            {
                // R4, R5 and R6 are read back from the first three slots of the entry push,
                // leaving the saved R14 for the next pop.
                uint spBase = ctx.R13;
                ctx.R4 = Memory.Read32(spBase, 0x47004700u);
                ctx.R5 = Memory.Read32(spBase+4u, 0x47004700u);
                ctx.R6 = Memory.Read32(spBase+8u, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spBase, 3);
                ctx.R13 = spBase + 3u * 0x4u;
            }
            // 0x807A880: pop {r0}
            {
                uint spBase_0x807A880 = ctx.R13;
                // R0 is overwritten with the saved return address, so no result from the last call
                // survives in R0.
                ctx.R0 = Memory.Read32(spBase_0x807A880, 0xAB6CAB6Cu);
                ctx.R13 = (ctx.R13 + 4u);
            }
            // 0x807A882: bx r0
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // A popped address equal to savedLr is an ordinary return and the method ends.
            if ((ctx.R0 & ~1u) != savedLr) {
                // The unsigned subtraction makes this a range test over 0x807A7CA up to but not
                // including 0x807A888: addresses inside this routine throw JumpError, and those
                // below 0x807A7CA wrap around and fail the test.
                if ((ctx.R0 & ~1u) - 0x807A7CAu < 190u) {
                    throw LibRecomp.Recomp.JumpError("SendTransformEndMessage", 0x807A882u, ctx.R0);
                }
                // Any other address is handed to IndirectJump, after which this method returns.
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0); return;
            }
        }
    }
}
