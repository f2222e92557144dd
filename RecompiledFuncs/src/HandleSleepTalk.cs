/*
 * Runs one guest routine on emulated registers and memory, adding each block's fetch cost to the
 * scheduler's cycle total as it goes. It visits 20 entity pointers taken from a table in guest
 * memory. An entity is skipped unless EntityIsValid accepts it and the byte at offset 0x164 of the
 * structure at [entity+0x70] is not 0xFF. For an entity that is not skipped, CannotAttack,
 * IsMonsterSleeping and one more byte decide between resetting that byte to 0xFF and searching the
 * entity's 8-byte records from a DungeonRandInt start. When a record passes its checks, the
 * routine logs a message, calls TryUseChosenMove, resets the byte and calls sub_80421C0. All state
 * between steps lives in guest registers, and the outer index is kept on the guest stack across
 * calls.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes all input and gives all results through ctx: guest registers, flags and the stack
        /// pointer in R13, with guest memory reached through the Memory helpers. On a normal exit
        /// R4 to R10 and R13 hold their entry values again, because they are pushed here and popped
        /// before return. R0 to R3 and the flags are left as the last steps set them.
        /// </summary>
        public static void HandleSleepTalk(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared. The epilogue compares the popped
            // return address against it to tell a plain return from a redirected one.
            uint LR = ctx.R14 & 0xFFFFFFFE;
            // Each block adds its fetch cost to the scheduler before it runs. At entry and at loop
            // heads, pending events are handled once the cycle count reaches NextEvent, so timed
            // events also fire during long loops.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4 to R7 and R14 as five words, with R4 at the lowest address, moving R13
            // down by 0x14.
            uint _sp = ctx.R13;
            _sp -= 0x14;
            Write32(_sp + 0x0, ctx.R4);
            Write32(_sp + 0x4, ctx.R5);
            Write32(_sp + 0x8, ctx.R6);
            Write32(_sp + 0xC, ctx.R7);
            Write32(_sp + 0x10, ctx.R14);
            // The SequentialSaving amount for this five-word burst is subtracted from the cycle
            // total. Each push and pop below does the same for its own word count.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
            ctx.R13 = _sp;
            // R8 to R10 are copied into R5 to R7, whose values were just saved, and pushed as
            // three words. The epilogue pops them into R3 to R5 and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            _sp = ctx.R13;
            _sp -= 0xC;
            Write32(_sp + 0x0, ctx.R5);
            Write32(_sp + 0x4, ctx.R6);
            Write32(_sp + 0x8, ctx.R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            ctx.R13 = _sp;
            // Reserves a 20-byte local frame. [R13] and [R13+4] carry the extra arguments for
            // TryUseChosenMove, [R13+8..15] hold a copy of one 8-byte record, and [R13+16] keeps
            // the outer loop counter across calls.
            ctx.R13 = ctx.R13 - 0x14;
            ctx.R4 = 0x0;
            while (true)
            {
                // Each pass handles one table index. R5 is reset here so that only a pass that
                // reaches TryUseChosenMove leaves it nonzero.
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R5 = 0x0;
                // The word at the fixed address 0x203B418, plus 0x135CC, gives the base of a word
                // table. Entry R4 is loaded as the entity pointer and kept in R8 for the rest of
                // the pass; for index 3 that entry sits at base + 0x135CC + 12.
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 1242974742);
                ctx.R1 = ctx.R4 << 2;
                ctx.R2 = 0x135CC;
                ctx.R0 = ctx.R0 + ctx.R2;
                uint v110 = ctx.R0;
                uint v111 = ctx.R1;
                uint v112 = v110 + v111;
                ctx.N = (int)v112 < 0;
                ctx.Z = v112 == 0;
                ctx.C = v112 < v110;
                ctx.V = (((v110 ^ v112) & (v111 ^ v112)) >> 31) != 0;
                ctx.R0 = v112;
                ctx.R0 = Loads.Word(ctx.R0, 4157732817);
                ctx.R8 = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the odd return address so the callee sees a Thumb-mode link. After the
                // call, if an unwind is in progress and resuming at the even address after the
                // call fails, this method returns at once with its frame still on the guest stack.
                // Every call below follows this pattern.
                ctx.R14 = 0x8073315;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073314))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the test below
                // treats the callee's return as an 8-bit boolean.
                ctx.R0 = ctx.R0 << 24;
                // The next index is stored at [R13+16] now because R4 is reused as a pointer
                // below. L_L4 reloads it from there on every path.
                ctx.R4 = ctx.R4 + 0x1;
                Write32(ctx.R13 + 16, ctx.R4);
                uint v113 = ctx.R0;
                ctx.Z = v113 == 0;
                // A zero byte from EntityIsValid jumps straight to L_L4 and the next index,
                // leaving this entity untouched.
                if (ctx.Z ==  false)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_L4;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = ctx.R8;
                // R7 is the pointer stored at offset 0x70 of the entity. R4 becomes R7 + 0x164
                // (0xB2 shifted left once), the address of the byte that later paths reset to
                // 0xFF.
                ctx.R7 = Loads.Word(ctx.R0 + 0x70, 4784201);
                ctx.R1 = 0xB2;
                ctx.R1 = ctx.R1 << 1;
                ctx.R4 = ctx.R7 + ctx.R1;
                ctx.R0 = Read8(ctx.R4, 3506491648);
                uint v114 = ctx.R0 - 0xFF;
                ctx.Z = v114 == 0;
                // If that byte already equals 0xFF, control goes to L_L4 with no write.
                if (ctx.Z ==  false)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_L4;
                }
                // The byte is copied to R9 through an add of zero, which also sets C and V as that
                // add would. R9 keeps it across the calls below, and its low three bits are
                // written at R7 + 0x46 before TryUseChosenMove.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                uint v115 = ctx.R0;
                uint v116 = 0;
                uint v117 = v115 + v116;
                ctx.C = v117 < v115;
                ctx.V = (((v115 ^ v117) & (v116 ^ v117)) >> 31) != 0;
                ctx.R2 = v117;
                ctx.R9 = ctx.R2;
                ctx.R0 = ctx.R8;
                uint v118 = 1;
                ctx.N = (int)v118 < 0;
                ctx.Z = v118 == 0;
                ctx.R1 = v118;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807333F;
                // CannotAttack receives the entity in R0 and 1 in R1. A nonzero low byte in the
                // result falls through to the shared reset after this block.
                Funcs.CannotAttack(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807333E))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint v119 = ctx.R0;
                uint v120 = 0;
                uint v121 = v119 - v120;
                ctx.N = (int)v121 < 0;
                ctx.Z = v121 == 0;
                ctx.C = v119 >= v120;
                ctx.V = (((v119 ^ v120) & (v119 ^ v121)) >> 31) != 0;
                if (ctx.Z ==  false)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // IsMonsterSleeping is consulted only when CannotAttack returned zero.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807334B;
                    Funcs.IsMonsterSleeping(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807334A))
                        return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint v122 = ctx.R0;
                    ctx.Z = v122 == 0;
                    if (ctx.Z ==  false)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // A zero byte from IsMonsterSleeping resets the byte at R7 + 0x164 and
                        // ends the pass. OR with 0xFF always yields 0xFF, whatever was read.
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        ctx.R0 = Read8(ctx.R4, 1125139216);
                        ctx.R2 = 0xFF;
                        ctx.R0 = ctx.R0 | ctx.R2;
                        Write8(ctx.R4, (byte)ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_L4;
                    }
                    // For a nonzero result, the byte at R7 + 0xEC decides. Any value other than 1
                    // goes on to the record scan at L_L0, and exactly 1 falls through to the
                    // shared reset.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 + 0xEC;
                    ctx.R0 = Read8(ctx.R0, 3506753796);
                    uint v123 = ctx.R0;
                    uint v124 = 0x1;
                    uint v125 = v123 - v124;
                    ctx.Z = v125 == 0;
                    ctx.C = v123 >= v124;
                    ctx.V = (((v123 ^ v124) & (v123 ^ v125)) >> 31) != 0;
                    if (ctx.Z ==  false)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_L0;
                    }
                }
                // Shared reset, reached from a nonzero CannotAttack result or a byte of 1 at R7 +
                // 0xEC. The byte at R4 becomes 0xFF and the pass ends.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = Read8(ctx.R4, 1124614920);
                ctx.R1 = 0xFF;
                ctx.R0 = ctx.R0 | ctx.R1;
                Write8(ctx.R4, (byte)ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_L4;
                L_L0:;
                // DungeonRandInt is called with 4 in R0, and its result becomes R3, the first
                // record to look at. R4 counts attempts from 0.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint v126 = 0x4;
                ctx.N = (int)v126 < 0;
                ctx.Z = v126 == 0;
                ctx.R0 = v126;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807337F;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807337E))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = ctx.R0;
                ctx.R4 = 0x0;
                while (true)
                {
                    // Scans records starting at R3, wrapping to 0 when R3 reaches 4, for at most
                    // four attempts: the loop breaks once R4 passes 3, or earlier after a record
                    // is used. For example, a start of 2 visits records 2, 3, 0 and 1.
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // Record n lives at R7 + 0x118 + n*8, since 0x8C shifted left once is 0x118.
                    // Its first byte holds flag bits, and a record is considered only when bit 0
                    // is set.
                    ctx.R0 = ctx.R3 << 3;
                    ctx.R2 = 0x8C;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R2 = ctx.R7 + ctx.R0;
                    ctx.R1 = Read8(ctx.R2, 1074282504);
                    ctx.R0 = 0x1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint v127 = ctx.R0;
                    ctx.Z = v127 == 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 4, 1);
                        // The 8-byte record is copied to [R13+8], and its address later reaches
                        // TryUseChosenMove through [R13+4]. The upper 16 bits of the copied first
                        // word are compared with 0x8A and 0x147, and either value rules the record
                        // out.
                        ctx.R0 = Loads.Word(ctx.R2, 2416087042);
                        ctx.R1 = Loads.Word(ctx.R2 + 0x4, 2432930051);
                        Write32(ctx.R13 + 8, ctx.R0);
                        Write32(ctx.R13 + 12, ctx.R1);
                        ctx.R1 = Loads.Word(ctx.R13 + 8, 680142986);
                        ctx.R0 = ctx.R1 >> 16;
                        uint v128 = ctx.R0 - 0x8A;
                        ctx.Z = v128 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                            ctx.R1 = ctx.R0;
                            ctx.R0 = 0x147;
                            uint v129 = ctx.R1 - ctx.R0;
                            ctx.Z = v129 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                // The record passed both checks. R6 counts slots 0 to 3, R4 walks
                                // the same record array from R7 + 0x118 in 8-byte steps, and R10
                                // keeps R7 + 0x46 for the write after logging.
                                ctx.R6 = 0x0;
                                ctx.R0 = 0x46;
                                ctx.R0 = ctx.R0 + ctx.R7;
                                ctx.R10 = ctx.R0;
                                ctx.R1 = 0x8C;
                                ctx.R1 = ctx.R1 << 1;
                                ctx.R4 = ctx.R7 + ctx.R1;
                                while (true)
                                {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                        Recomp.HandleEvents(ctx);
                                    ctx.R0 = ctx.R6 << 3;
                                    ctx.R2 = 0x8C;
                                    ctx.R2 = ctx.R2 << 1;
                                    ctx.R0 = ctx.R0 + ctx.R2;
                                    // R5 points at the current slot's record and is what
                                    // CanMonsterUseMove and sub_80838EC receive. It equals R4 on
                                    // every pass, because both start at R7 + 0x118 and advance by
                                    // 8.
                                    ctx.R5 = ctx.R7 + ctx.R0;
                                    ctx.R1 = Read8(ctx.R4, 1074282504);
                                    ctx.R0 = 0x1;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    uint v130 = ctx.R0;
                                    ctx.Z = v130 == 0;
                                    if (ctx.Z)
                                    {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // Slots whose bit 0 is clear are skipped. When the byte at
                                        // R7 + 7 is zero, a slot also needs bit 2 (0x4) of its
                                        // flags; when that byte is nonzero, bit 2 is not checked.
                                        ctx.R0 = Read8(ctx.R7 + 0x7, 3506688259);
                                        uint v131 = ctx.R0;
                                        ctx.Z = v131 == 0;
                                        if (ctx.Z ==  false)
                                        {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                            ctx.R0 = 0x4;
                                            ctx.R0 = ctx.R0 & ctx.R1;
                                            uint v132 = ctx.R0;
                                            ctx.Z = v132 == 0;
                                            if (ctx.Z)
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                goto L_L1;
                                            }
                                        }
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // Only a slot whose halfword at offset 2 equals 0xE3 goes
                                        // to CanMonsterUseMove, called with the entity, the slot
                                        // pointer and 1.
                                        ctx.R0 = Loads.Halfword(ctx.R4 + 0x2, 3506950407);
                                        uint v133 = ctx.R0 - 0xE3;
                                        ctx.Z = v133 == 0;
                                        if (ctx.Z ==  false)
                                        {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R8;
                                            uint v134 = ctx.R5;
                                            uint v135 = 0;
                                            uint v136 = v134 + v135;
                                            ctx.C = v136 < v134;
                                            ctx.V = (((v134 ^ v136) & (v135 ^ v136)) >> 31) != 0;
                                            ctx.R1 = v136;
                                            uint v137 = 0x1;
                                            ctx.N = (int)v137 < 0;
                                            ctx.Z = v137 == 0;
                                            ctx.R2 = v137;
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x80733EF;
                                            Funcs.CanMonsterUseMove(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80733EE))
                                                return;
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            ctx.R0 = ctx.R0 << 24;
                                            uint v138 = ctx.R0;
                                            ctx.Z = v138 == 0;
                                            // A nonzero result leaves the slot loop through L_L3,
                                            // which calls sub_80838EC with the slot pointer plus 4
                                            // before joining L_L2. A zero result moves on to the
                                            // next slot.
                                            if (ctx.Z ==  false)
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                goto L_L3;
                                            }
                                        }
                                    }
                                    L_L1:;
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    // Steps to the next slot. The loop ends once R6 passes 3
                                    // (signed greater-than), so after slot 3 control reaches L_L2
                                    // even if no slot matched.
                                    ctx.R4 = ctx.R4 + 8;
                                    ctx.R6 = ctx.R6 + 0x1;
                                    uint v139 = ctx.R6;
                                    uint v140 = 0x3;
                                    uint v141 = v139 - v140;
                                    ctx.N = (int)v141 < 0;
                                    ctx.Z = v141 == 0;
                                    ctx.C = v139 >= v140;
                                    ctx.V = (((v139 ^ v140) & (v139 ^ v141)) >> 31) != 0;
                                    if (ctx.Z ==  false)
                                    {
                                        if (ctx.N == ctx.V)
                                        {
                                            goto L_L2;
                                        }
                                    }
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                L_L2:;
                                // Joined after the slot scan or after L_L3.
                                // SubstitutePlaceholderStringTags is called with the fixed address
                                // 0x202DF98, the entity and 0. Then the word loaded from 0x80FCF38
                                // is passed with the entity to
                                // LogMessageByIdWithPopupCheckUser_Async.
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);
                                ctx.R0 = 0x202DF98;
                                ctx.R1 = ctx.R8;
                                uint v142 = 0x0;
                                ctx.N = (int)v142 < 0;
                                ctx.Z = v142 == 0;
                                ctx.R2 = v142;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8073407;
                                Funcs.SubstitutePlaceholderStringTags(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073406))
                                    return;
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 0x80FCF38;
                                ctx.R1 = Loads.Word(ctx.R0, 4158584798);
                                ctx.R0 = ctx.R8;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8073411;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073410))
                                    return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 1, 0);
                                // The byte saved from R7 + 0x164, masked to its low three bits, is
                                // written at R7 + 0x46; for example, a byte of 0x0B stores 3.
                                ctx.R0 = 0x7;
                                ctx.R1 = ctx.R9;
                                ctx.R1 = ctx.R1 & ctx.R0;
                                ctx.R0 = 0x0;
                                ctx.R2 = ctx.R10;
                                Write8(ctx.R2, (byte)ctx.R1);
                                // Stack arguments for TryUseChosenMove: [R13] gets 0 and [R13+4]
                                // the address of the copied record at R13 + 8. The register
                                // arguments are the entity, 0, 0 and 1.
                                Write32(ctx.R13, ctx.R0);
                                ctx.R0 = ctx.R13 + 0x8;
                                Write32(ctx.R13 + 4, ctx.R0);
                                ctx.R0 = ctx.R8;
                                ctx.R1 = 0x0;
                                ctx.R2 = 0x0;
                                uint v143 = 0x1;
                                ctx.N = (int)v143 < 0;
                                ctx.Z = v143 == 0;
                                ctx.R3 = v143;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x807342F;
                                Funcs.TryUseChosenMove(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807342E))
                                    return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Setting R5 to 1 marks that a record was used, and the break
                                // leaves the record scan, skipping any remaining attempts.
                                ctx.R5 = 0x1;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                                // Reached only from a nonzero CanMonsterUseMove result. The add of
                                // 4 also sets all four flags.
                                L_L3:;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                uint v144 = ctx.R5;
                                uint v145 = 0x4;
                                uint v146 = v144 + v145;
                                ctx.N = (int)v146 < 0;
                                ctx.Z = v146 == 0;
                                ctx.C = v146 < v144;
                                ctx.V = (((v144 ^ v146) & (v145 ^ v146)) >> 31) != 0;
                                ctx.R0 = v146;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8073447;
                                Funcs.sub_80838EC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073446))
                                    return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_L2;
                            }
                        }
                    }
                    // The record was skipped: R3 steps forward and wraps from 4 back to 0, then
                    // the attempt is counted.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 0x1;
                    uint v147 = ctx.R3 - 0x4;
                    ctx.Z = v147 == 0;
                    if (ctx.Z ==  false)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = 0x0;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 0x1;
                    uint v148 = ctx.R4;
                    uint v149 = 0x3;
                    uint v150 = v148 - v149;
                    ctx.N = (int)v150 < 0;
                    ctx.Z = v150 == 0;
                    ctx.V = (((v148 ^ v149) & (v148 ^ v150)) >> 31) != 0;
                    if (ctx.Z ==  false)
                    {
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // After the scan, whether or not a record was used, the byte at R7 + 0x164 is
                // reset to 0xFF. If R5 is nonzero, sub_80421C0 is called with the entity and 0x2E0
                // (0xB8 shifted left by 2).
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R2 = 0xB2;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R7 + ctx.R2;
                ctx.R0 = Read8(ctx.R1, 1125139216);
                ctx.R2 = 0xFF;
                ctx.R0 = ctx.R0 | ctx.R2;
                Write8(ctx.R1, (byte)ctx.R0);
                uint v151 = ctx.R5;
                uint v152 = 0x0;
                uint v153 = v151 - v152;
                ctx.Z = v153 == 0;
                ctx.V = (((v151 ^ v152) & (v151 ^ v153)) >> 31) != 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = 0xB8;
                    uint v154 = ctx.R1 << 2;
                    ctx.N = (int)v154 < 0;
                    ctx.Z = v154 == 0;
                    ctx.C = (ctx.R1 & 0x40000000) != 0;
                    ctx.R1 = v154;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8073473;
                    Funcs.sub_80421C0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073472))
                        return;
                }
                L_L4:;
                // Every path of a pass joins here. R4 is reloaded from [R13+16], and the loop runs
                // again while it is at most 0x13 (signed), so indices 0 through 19 are handled;
                // after index 19 the stored value is 20 and the break is taken.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R4 = Loads.Word(ctx.R13 + 16, 3691043840);
                uint v155 = ctx.R4;
                uint v156 = 0x13;
                uint v157 = v155 - v156;
                ctx.N = (int)v157 < 0;
                ctx.Z = v157 == 0;
                ctx.C = v155 >= v156;
                ctx.V = (((v155 ^ v156) & (v155 ^ v157)) >> 31) != 0;
                if (ctx.Z ==  false)
                {
                    if (ctx.N == ctx.V)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The epilogue undoes the prologue in reverse. It drops the 20-byte frame, pops three
            // words into R3 to R5 and moves them back to R8 to R10, then pops R4 to R7.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 0x14;
            _sp = ctx.R13;
            ctx.R3 = Read32(_sp + 0x0, 1184974497);
            ctx.R4 = Read32(_sp + 0x4, 1184974497);
            ctx.R5 = Read32(_sp + 0x8, 1184974497);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            ctx.R13 = _sp + 0xC;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            _sp = ctx.R13;
            ctx.R4 = Read32(_sp + 0x0, 1191200512);
            ctx.R5 = Read32(_sp + 0x4, 1191200512);
            ctx.R6 = Read32(_sp + 0x8, 1191200512);
            ctx.R7 = Read32(_sp + 0xC, 1191200512);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            ctx.R13 = _sp + 0x10;
            _sp = ctx.R13;
            // The saved R14 is popped into R0 rather than jumped to directly. If it matches the
            // entry LR, the method simply returns to its C# caller.
            ctx.R0 = Read32(_sp + 0x0, 0);
            ctx.R13 = _sp + 0x4;
            uint v158 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(v158, (v158 & 1) != 0);
            if ((v158 & 0xFFFFFFFE) != LR)
            {
                // A target inside this routine's own span (0x80732F2 up to 0x198 bytes on) raises
                // JumpError. Any other target is handed to IndirectJump.
                if ((v158 & 0xFFFFFFFE) - 0x80732F2 < 0x198)
                    throw Recomp.JumpError("HandleSleepTalk", 0x8073488, v158);
                Recomp.IndirectJump(ctx, v158);
            }
        }
    }
}
