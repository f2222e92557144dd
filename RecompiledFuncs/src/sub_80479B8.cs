/*
 * Runs one emulated Thumb routine against ctx and guest memory. After saving R4–R10 and the return
 * address on the emulated stack, it trims the first three arguments to their low bytes and loads
 * two stacked words into R5 and R7 as base pointers. Tests on those bytes, on bit 3 of the byte at
 * R7 and on repeated GetItemCategory results choose among check, message and drop helper calls.
 * Then the byte at R7+2 minus one indexes a 233-entry address table that selects one handler call.
 * Except for two early exits, the unwinding returns and the unknown-target throw, each path calls
 * EnemyEvolution(R4) before a shared epilogue restores registers and returns through the popped
 * address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0–R3 as its four register arguments plus two words on the caller's stack. R3 is
        /// parked in R4, and R5 holds the first stacked word. Together they become R0 and R1 of
        /// SetShopkeeperAggression, of every TryDisplayDungeonLoggableMessage3_Async and
        /// sub_806F370_Async call, and of every table handler, so changing how either register is
        /// set up affects all of those calls. Nothing is returned: on exit R0 holds the popped
        /// return address.
        /// </summary>
        public static void sub_80479B8(RecompContext ctx)
        {
            // OldPC is what the epilogue compares the popped return address against; equality
            // means an ordinary return to the caller, anything else goes through the jump checks
            // at the end.
            uint OldPC = ctx.R14 & ~1u; // return address without the Thumb bit
            // The entry cost is charged first, and Recomp.HandleEvents is called only here, when
            // the running total has reached Scheduler.NextEvent; no later charge in this routine
            // is checked against NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _sp_018 = ctx.R13;
            // Five words need 0x14 bytes below SP. With SP = 0x1000 the words land at 0xFEC,
            // 0xFF0, 0xFF4, 0xFF8 and 0xFFC, R4 lowest and the link register highest, and SP then
            // becomes 0xFEC.
            uint _tmp_024 = _sp_018 - 0x14;
            Memory.Write32(_tmp_024 + (4 * 0), ctx.R4);
            Memory.Write32(_tmp_024 + (4 * 1), ctx.R5);
            Memory.Write32(_tmp_024 + (4 * 2), ctx.R6);
            Memory.Write32(_tmp_024 + (4 * 3), ctx.R7);
            Memory.Write32(_tmp_024 + (4 * 4), ctx.R14);
            // After a multi-word transfer the SequentialSaving value for that block is subtracted
            // from the cycle total; every push and pop block in this routine follows the same
            // pattern.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_024, 4 + 1);
            // SP is lowered only after all five stores, which is why the stores use the value
            // captured in _sp_018 rather than reading ctx.R13 again.
            ctx.R13 = _sp_018 - 0x14; // PUSH
            // R8, R9 and R10 are copied into R5–R7 and pushed from there; the epilogue mirrors
            // this by popping three words into R3–R5 and copying them back to R8–R10.
            ctx.R7 = ctx.R10; // MOV
            ctx.R6 = ctx.R9; // MOV
            ctx.R5 = ctx.R8; // MOV
            // Second push: the copies of R8, R9 and R10 go into the 12 bytes below the new SP,
            // R8's copy lowest, so with SP = 0xFEC they occupy 0xFE0, 0xFE4 and 0xFE8.
            uint _sp_020 = ctx.R13;
            uint _tmp_028 = _sp_020 - 0xc;
            Memory.Write32(_tmp_028 + (4 * 0), ctx.R5);
            Memory.Write32(_tmp_028 + (4 * 1), ctx.R6);
            Memory.Write32(_tmp_028 + (4 * 2), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_028, 2 + 1);
            ctx.R13 = _sp_020 - 0xc; // PUSH
            // Reserves 0x1C (28) bytes. The words at SP+0 through SP+20 are filled as outgoing
            // stacked arguments before calls, and SP+24, SP+25 and SP+26 are passed as byte
            // addresses. The whole frame is 0x14 + 0xC + 0x1C = 0x3C bytes, which fixes the
            // offsets of the next two loads.
            ctx.R13 = ctx.R13 - (0x1c); // SUB SP
            // R3 is copied to R4 because R0–R3 are rewritten for every call's arguments, while R4
            // is passed again as R0 to the message calls and handlers.
            ctx.R4 = ctx.R3; // MOV
            // SP+0x3C equals SP on entry (0x3C is the whole frame), so R5 gets the caller's first
            // stacked word and R7, loaded from SP+0x40, the second. Both are then used as
            // pointers: R7 is read at offsets 0 and 2, and R5 at 0x70.
            ctx.R5 = Loads.Word(ctx.R13 + 0x3c, 0x6000600); // LDR R5, [SP, IMM 0x3c]
            ctx.R7 = Loads.Word(ctx.R13 + 0x40, 0xE060E06); // LDR R7, [SP, IMM 0x40]
            // Each LSL 24 / LSR 24 pair keeps only the low byte, so R0 = 0x1234 gives R6 = 0x34.
            // R6, R1 and R10 therefore range over 0–255 whatever the caller left in the upper
            // bits.
            ctx.R0 <<= (0x18); // LSL
            ctx.R6 = ctx.R0 >> (0x18); // LSR
            ctx.R1 <<= (0x18); // LSL
            ctx.R1 >>= (0x18); // LSR
            ctx.R2 <<= (0x18); // LSL
            ctx.R2 = ctx.R2 >> (0x18); // LSR
            // R10 holds the low byte of the third argument for the whole routine; the only later
            // reader is the HealSeedItemAction case, which passes it as R2.
            ctx.R10 = ctx.R2; // MOV
            // First gate: when R6, the low byte of the first argument, is zero, the whole check,
            // drop and shopkeeper block is skipped and control goes straight to the test on bit 3
            // of the byte at R7.
            ctx.Z = ctx.R6 == 0;
            if (ctx.Z)
            {
                // The taken side of a test adds ROMFetch(1, 1, 0, 0, 0), while the fall-through
                // adds ROMFetch(2, 0, 0, 0, 0) before its own instructions; this pairing recurs at
                // many branches below.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Only when R6 is non-zero and the second argument's low byte is zero does the
                // check-and-drop sequence run. A non-zero R1 skips it and goes to the R6 test that
                // guards sub_8042390 and SetShopkeeperAggression.
                ctx.Z = ctx.R1 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    // R8 starts at 0 and becomes the value tested after CheckConditions. Each path
                    // below either leaves it at 0 or sets it from a helper's result, and
                    // CheckVariousConditions can only clear it again.
                    ctx.R0 = 0; // MOV R0, IMM 0
                    ctx.R8 = ctx.R0; // MOV
                    // R9 keeps the word loaded from R5+0x70 and serves from here on as the base
                    // for the bytes at +6, +8 and +0x60, and for the word later stored at +0x60.
                    ctx.R1 = Loads.Word(ctx.R5 + 0x70, 0x79887988); // LDR R1, [R5, IMM 0x70]
                    ctx.R9 = ctx.R1; // MOV
                    // The byte at R9+6 decides how R8 is computed. Zero gives one GetItemCategory
                    // test followed by IqSkillIsEnabled; non-zero gives up to three
                    // GetItemCategory tests and no IqSkillIsEnabled call.
                    ctx.R0 = Memory.Read8(ctx.R1 + 6, 0xD018D018); // LDRB R0, [R1, IMM 0x6]
                    {
                        // Comparing with 0 always yields C true and V false. For example, R0 = 5
                        // gives _res = 5, 5 >= 0 holds, and (5^0) & (5^5) = 0, so only Z matters
                        // to the branch below.
                        uint _lhs = ctx.R0, _rhs = 0, _res = _lhs - _rhs; // CMP R0, IMM 0
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // GetItemCategory takes the byte at R7+2 in R0. Each of its calls in this
                        // routine is preceded by a fresh read of that same byte, which later also
                        // indexes the handler table.
                        ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF8EEF8EE); // LDRB R0, [R7, IMM 0x2]
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 is set to the odd return address, as a branch-with-link would leave
                        // it. If Recomp reports unwinding after the call, TryResumeAt gets the
                        // same address with bit 0 cleared (0x80479F5 → 0x80479F4). A false result
                        // makes this method return at once, skipping the epilogue and leaving SP
                        // at its lowered value.
                        ctx.R14 = 0x80479F5;
                        Funcs.GetItemCategory(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80479F4))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the result counts: after LSL 24 the value is zero
                        // exactly when that byte is zero, so 0x0300 shifts to 0 and is treated as
                        // zero.
                        ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                        {
                            uint _lhs = ctx.R0, _rhs = 0, _res = _lhs - _rhs; // CMP R0, IMM 0
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // A zero category byte leaves R8 at 0 and jumps to CheckConditions
                            // without further calls.
                            goto CheckConditions;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // Second call with the same byte: a category low byte of 2 also ends with
                        // R8 = 0 at CheckConditions.
                        ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF8E8F8E8); // LDRB R0, [R7, IMM 0x2]
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8047A01;
                        Funcs.GetItemCategory(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A00))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Here the full low byte is extracted (LSL then LSR), so 0x102 becomes 2
                        // and matches the compare with 2.
                        ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                        ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
                        {
                            uint _lhs = ctx.R0, _rhs = 2, _res = _lhs - _rhs; // CMP R0, IMM 2
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto CheckConditions;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF8E1F8E1); // LDRB R0, [R7, IMM 0x2]
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8047A0F;
                        // Third call: this time the low byte of the result alone sets R8, with no
                        // further branch.
                        Funcs.GetItemCategory(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A0E))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                        ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
                        ctx.R1 = 1; // MOV R1, IMM 1
                        // R8 becomes 1 unless the low byte equals 1. With x = byte ^ 1, (-x | x)
                        // >> 31 is 1 for any non-zero x. Byte 1 gives x = 0 and R8 = 0; byte 3
                        // gives x = 2, -2 | 2 = 0xFFFFFFFE, >> 31 = 1.
                        ctx.R0 = ctx.R0 ^ ctx.R1; // EOR R0, R1
                        ctx.R1 = 0 - ctx.R0; // NEG R1, R0
                        ctx.R1 = ctx.R1 | ctx.R0; // ORR R1, R0
                        ctx.R1 = ctx.R1 >> 31; // LSR R1, R1, IMM 31
                        // On this path R8 is exactly 0 or 1, whereas the IqSkillIsEnabled path
                        // stores the full low byte of that call's result (0–255).
                        ctx.R8 = ctx.R1; // MOV
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckConditions;
                    }
                    // Reached when the byte at R9+6 is zero. A single GetItemCategory test on the
                    // byte at R7+2 decides whether IqSkillIsEnabled is consulted.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF8D5F8D5); // LDRB R0, [R7, IMM 0x2]
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8047A27;
                    Funcs.GetItemCategory(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A26))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                    ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
                    // A category low byte of 2 leaves R8 = 0 and falls through to CheckConditions;
                    // any other value asks IqSkillIsEnabled(R5, 2) and stores its low byte in R8.
                    ctx.Z = ctx.R0 - 2 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            // Adding 0 copies R5 into R0 while C and V come out false: _sum equals
                            // _src, so _sum < _src fails, and (_src ^ _sum) is 0. N and Z are not
                            // set here because the MOV R1 block right after sets both.
                            uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R0, R5, IMM 0
                            ctx.C = _sum < _src;
                            ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                            ctx.R0 = _sum;
                        }
                        {
                            uint _imm = 2; // MOV R1, IMM 2
                            ctx.N = (int)_imm < 0;
                            ctx.Z = _imm == 0;
                            ctx.R1 = _imm;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8047A37;
                        // IqSkillIsEnabled gets R0 = R5 and R1 = 2. Only the low byte of its
                        // result is kept in R8, so a result of 0x100 would count as 0.
                        Funcs.IqSkillIsEnabled(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A36))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                        ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
                        ctx.R8 = ctx.R0; // MOV
                    }
                    // CheckConditions is reached from every path of the check block with R8
                    // already decided; the call below can only clear it.
                    CheckConditions:;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // R0 = R5 is the sole argument set for CheckVariousConditions. The ADD
                        // with 0 also sets N and Z from R5, with C and V false.
                        uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R0, R5, IMM 0
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0;
                        ctx.C = _sum < _src;
                        ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                        ctx.R0 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8047A43;
                    Funcs.CheckVariousConditions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A42))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                    // A non-zero low byte from CheckVariousConditions forces R8 to 0. The drop or
                    // message sequence therefore runs only when that call yields a zero low byte
                    // and the earlier tests left R8 non-zero.
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0; // MOV R0, IMM 0
                        ctx.R8 = ctx.R0; // MOV
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // With R8 zero, the rest of this block is skipped and control reaches the R6
                    // test before sub_8042390.
                    ctx.R1 = ctx.R8; // MOV
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R0 = ctx.R9; // MOV
                        ctx.R0 = ctx.R0 + 0x60; // ADD R0, IMM 0x60
                        // Bit 0 of the byte at R9+0x60 being set also skips the sequence: 0x03 & 1
                        // = 1 skips, while 0x02 & 1 = 0 continues.
                        ctx.R1 = Memory.Read8(ctx.R0, 0x40084008); // LDRB R1, [R0]
                        ctx.R0 = 1; // MOV R0, IMM 1
                        ctx.R0 = ctx.R0 & ctx.R1; // AND R0, R1
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = ctx.R9; // MOV
                            // The byte at R9+8 chooses between two exits, and both end at the
                            // epilogue without EnemyEvolution. Value 1 calls
                            // SpawnDroppedItemWrapper; any other value runs the sound, text and
                            // message sequence below.
                            ctx.R0 = Memory.Read8(ctx.R1 + 8, 0xD106D106); // LDRB R0, [R1, IMM 0x8]
                            {
                                uint _lhs = ctx.R0, _rhs = 1, _res = _lhs - _rhs; // CMP R0, IMM 1
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _lhs >= _rhs;
                                ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
                            }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // SpawnDroppedItemWrapper gets R0 = R4, R1 = R5 + 4 and R2 = R7.
                                // This is the only call here that passes an offset into the R5
                                // structure rather than R5 itself.
                                ctx.R1 = ctx.R5 + 4; // ADD R1, R5, IMM 4
                                ctx.R0 = ctx.R4; // MOV
                                {
                                    uint _src = ctx.R7, _imm = 0, _sum = _src + _imm; // ADD R2, R7, IMM 0
                                    ctx.N = (int)_sum < 0;
                                    ctx.Z = _sum == 0;
                                    ctx.C = _sum < _src;
                                    ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                                    ctx.R2 = _sum;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8047A73;
                                Funcs.SpawnDroppedItemWrapper(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A72))
                                    return;
                                // After SpawnDroppedItemWrapper returns, this exit jumps straight
                                // to the epilogue, bypassing the category checks, the table
                                // dispatch and EnemyEvolution.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8047A77;
                                goto Epilogue;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // 0x14D (333) is the only argument set for PlaySoundEffect. The
                            // following calls then run in this order: sub_8045BF8,
                            // SubstitutePlaceholderStringTags,
                            // TryDisplayDungeonLoggableMessage3_Async and sub_806A6E8.
                            ctx.R0 = 0x14D; // LDR R0, =0x14D
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8047A7D;
                            Funcs.PlaySoundEffect(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A7C))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                            // sub_8045BF8 receives the constant 0x202DE58 and R7; the bit-3 path
                            // later makes the same call with the same two values.
                            ctx.R0 = 0x202DE58; // LDR R0, PTR
                            {
                                uint _src = ctx.R7, _imm = 0, _sum = _src + _imm; // ADD R1, R7, IMM 0
                                ctx.N = (int)_sum < 0;
                                ctx.Z = _sum == 0;
                                ctx.C = _sum < _src;
                                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                                ctx.R1 = _sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8047A85;
                            Funcs.sub_8045BF8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A84))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            // SubstitutePlaceholderStringTags receives 0x202DF98, R5 and 0. The
                            // ADD for R1 leaves N and Z alone because the MOV R2 block sets them.
                            ctx.R0 = 0x202DF98; // LDR R0, PTR
                            {
                                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                                ctx.C = _sum < _src;
                                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                                ctx.R1 = _sum;
                            }
                            {
                                uint _imm = 0; // MOV R2, IMM 0
                                ctx.N = (int)_imm < 0;
                                ctx.Z = _imm == 0;
                                ctx.R2 = _imm;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8047A8F;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A8E))
                                return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x80FDBB8; // LDR R0, PTR
                            // R2 receives the word stored at 0x80FDBB8, not the address itself. R0
                            // = R4 and R1 = R5 follow the same layout as the other message calls.
                            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29); // LDR R2, [R0, IMM 0x0]
                            ctx.R0 = ctx.R4; // MOV
                            {
                                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                                ctx.N = (int)_sum < 0;
                                ctx.Z = _sum == 0;
                                ctx.C = _sum < _src;
                                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                                ctx.R1 = _sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8047A9B;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047A9A))
                                return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            // The first word at R7 is copied to R9+0x60, the location whose bit 0
                            // gated this path. On the little-endian target the byte at R9+0x60
                            // becomes the byte at R7, so a word 0x00000009 at R7 leaves that byte
                            // at 9 with bit 0 set.
                            ctx.R0 = Loads.Word(ctx.R7, 0x66086608); // LDR R0, [R7, IMM 0x0]
                            ctx.R1 = ctx.R9; // MOV R1, R9
                            Memory.Write32(ctx.R1 + 0x60, ctx.R0); // STR R0, [R1, IMM 0x60]
                            {
                                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R0, R5, IMM 0
                                ctx.N = (int)_sum < 0;
                                ctx.Z = _sum == 0;
                                ctx.C = _sum < _src;
                                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                                ctx.R0 = _sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8047AA7;
                            // sub_806A6E8 receives R5 and is the last call before this exit jumps
                            // to the epilogue, again without EnemyEvolution.
                            Funcs.sub_806A6E8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047AA6))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8047AAB;
                            goto Epilogue;
                        }
                    }
                }
                // Entered when R6 was non-zero and either R1 was non-zero or a test above skipped
                // the drop sequence. A non-zero R6 here leads to sub_8042390 and
                // SetShopkeeperAggression.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R6 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // sub_8042390 gets the two stacked pointers, R0 = R5 and R1 = R7;
                    // SetShopkeeperAggression then gets R0 = R4 and R1 = R5.
                    ctx.R0 = ctx.R5; // MOV
                    {
                        uint _src = ctx.R7, _imm = 0, _sum = _src + _imm; // ADD R1, R7, IMM 0
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0;
                        ctx.C = _sum < _src;
                        ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8047AC9;
                    Funcs.sub_8042390(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047AC8))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4; // MOV
                    {
                        uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0;
                        ctx.C = _sum < _src;
                        ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8047AD1;
                    Funcs.SetShopkeeperAggression(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047AD0))
                        return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Bit 3 (mask 8) of the first byte at R7 picks the branch. For example, 0x0C & 8 = 8
            // takes the message-and-evolve path below, while 0x04 & 8 = 0 goes on to the R6 test
            // before ReactToItem.
            ctx.R1 = Memory.Read8(ctx.R7, 0x40084008); // LDRB R1, [R7, IMM 0x0]
            ctx.R0 = 8; // MOV R0, IMM 8
            ctx.R0 = ctx.R0 & ctx.R1; // AND R0, R0, R1
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // sub_8045BF8 gets 0x202DE58 and R7, as in the drop sequence, before the message
                // built from the word at 0x80FE3E8 is displayed.
                ctx.R0 = 0x202DE58; // LDR R0, PTR
                {
                    uint _src = ctx.R7, _imm = 0, _sum = _src + _imm; // ADD R1, R7, IMM 0
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _src;
                    ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8047AE3;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047AE2))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R2 is the word stored at 0x80FE3E8, a different word from those at 0x80FDBB8 and
                // 0x80FE458 used by the other TryDisplayDungeonLoggableMessage3_Async calls.
                ctx.R0 = 0x80FE3E8; // LDR R0, PTR
                ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29); // LDR R2, [R0, IMM 0x0]
                ctx.R0 = ctx.R4; // MOV
                {
                    uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _src;
                    ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8047AEF;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047AEE))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // If R6 is zero, this path joins ReactToItem and the category checks. Otherwise it
                // shows a second message through sub_806F370_Async and ends after EnemyEvolution
                // without reaching the table dispatch.
                ctx.Z = ctx.R6 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReactToItem;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 4, 5, 2);
                ctx.R0 = 0x80F4FAE; // LDR R0, PTR
                ctx.R1 = 0; // MOV R1, IMM 0
                // R2 is the signed halfword at 0x80F4FAE; R1 = 0 makes the register offset zero. A
                // stored 0xFFFE would arrive as 0xFFFFFFFE (-2).
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x90009000); // LDRSH R2, [R0, R1]
                // Six outgoing words are written at SP+0 through SP+20 before the call: a pointer
                // to SP+24, then 0, 0x217, 0, 0, 0. They sit at the bottom of the 28-byte frame,
                // so they serve as the stacked arguments after R0–R3.
                ctx.R0 = ctx.R13 + 24; // ADD R0, SP, IMM 24
                Memory.Write32(ctx.R13, ctx.R0); // STR R0, [SP, IMM 0x0]
                ctx.R1 = 0; // MOV R1, IMM 0
                Memory.Write32(ctx.R13 + 4, ctx.R1); // STR R1, [SP, IMM 0x4]
                // 0x217 is 535 decimal; the same value is the third outgoing word on both
                // sub_806F370_Async paths.
                ctx.R0 = 0x217; // LDR R0, =535
                Memory.Write32(ctx.R13 + 8, ctx.R0); // STR R0, [SP, IMM 0x8]
                Memory.Write32(ctx.R13 + 12, ctx.R1); // STR R1, [SP, IMM 0xc]
                Memory.Write32(ctx.R13 + 16, ctx.R1); // STR R1, [SP, IMM 0x10]
                Memory.Write32(ctx.R13 + 20, ctx.R1); // STR R1, [SP, IMM 0x14]
                ctx.R0 = ctx.R4; // MOV
                {
                    uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                    ctx.C = _sum < _src;
                    ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                {
                    uint _imm = 1; // MOV R3, IMM 1
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R3 = _imm;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8047B15;
                // The register arguments are R0 = R4, R1 = R5, R2 = the signed halfword and R3 =
                // 1, the same layout ShowMessage uses.
                Funcs.sub_806F370_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B14))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _src = ctx.R4, _imm = 0, _sum = _src + _imm; // ADD R0, R4, IMM 0
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _src;
                    ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                    ctx.R0 = _sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8047B1B;
                // EnemyEvolution(R4) is called here directly and control then goes to the
                // epilogue. This path therefore skips ReactToItem, both category checks and the
                // table dispatch.
                Funcs.EnemyEvolution(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B1A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // With bit 3 clear, a non-zero R6 skips ReactToItem. sub_804245C therefore runs
                // only when R6 is zero, whether reached here or from the bit-3 path.
                uint _lhs = ctx.R6, _rhs = 0, _res = _lhs - _rhs; // CMP R6, IMM 0
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CheckCategory;
            }
            ReactToItem:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ReactToItem calls sub_804245C with R0 = R5 and R1 = R7, the two stacked pointers,
            // then falls through into CheckCategory.
            ctx.R0 = ctx.R5; // MOV
            {
                uint _src = ctx.R7, _imm = 0, _sum = _src + _imm; // ADD R1, R7, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047B39;
            Funcs.sub_804245C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B38))
                return;
            CheckCategory:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // CheckCategory: a category low byte of 2 calls sub_8078B5C before the second category
            // test; any other value skips straight to that test.
            ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF849F849); // LDRB R0, [R7, IMM 0x2]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047B3F;
            Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B3E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
            ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
            {
                uint _lhs = ctx.R0, _rhs = 2, _res = _lhs - _rhs; // CMP R0, IMM 2
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R0 = 0; // MOV R0, IMM 0
                // Only SP+0 is written before this call, so sub_8078B5C sees one zeroed stacked
                // word, while SP+4 through SP+20 keep whatever earlier stores left there.
                Memory.Write32(ctx.R13, ctx.R0); // STR R0, [SP, IMM 0x0]
                ctx.R0 = ctx.R4; // MOV
                {
                    uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                    ctx.C = _sum < _src;
                    ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                    ctx.R1 = _sum;
                }
                ctx.R2 = 5; // MOV R2, IMM 5
                {
                    uint _imm = 0; // MOV R3, IMM 0
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R3 = _imm;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8047B57;
                // sub_8078B5C receives R0 = R4, R1 = R5, R2 = 5 and R3 = 0 in registers.
                Funcs.sub_8078B5C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B56))
                    return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // The category is fetched afresh after the optional sub_8078B5C call and compared
            // first with 5, then, through one more call, with 10.
            ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF83AF83A); // LDRB R0, [R7, IMM 0x2]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047B5D;
            Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B5C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
            ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
            {
                // Categories 5 and 10 bypass the per-item table and go to the R6 test below. R6
                // non-zero shows a message through ShowMessage with SP+25, and R6 zero shows the
                // message from the word at 0x80FE458. Any other category goes to DispatchByItem.
                uint _lhs = ctx.R0, _rhs = 5, _res = _lhs - _rhs; // CMP R0, IMM 5
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res))) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R7 + 2, 0xF833F833); // LDRB R0, [R7, IMM 0x2]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8047B6B;
                Funcs.GetItemCategory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B6A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << (0x18); // LSL R0, R0, IMM 0x18
                ctx.R0 = ctx.R0 >> (0x18); // LSR R0, R0, IMM 0x18
                // Reached only when the category is not 5. Equality with 10 joins the same path as
                // 5; anything else branches to DispatchByItem.
                ctx.Z = ctx.R0 - 10 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto DispatchByItem;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R6 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                // R2 is the signed halfword at 0x80F4FAC and R0 is SP+25. ShowMessage stores R0 as
                // the first outgoing word, so this path and the non-zero-R6 fallback differ only
                // in that pointer (SP+25 versus SP+26).
                ctx.R0 = 0x80F4FAC; // LDR R0, PTR
                ctx.R1 = 0; // MOV R1, IMM 0
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x30193019); // LDRSH R2, [R0, R1]
                ctx.R0 = ctx.R13; // MOV R0, SP
                ctx.R0 = ctx.R0 + 25; // ADD R0, IMM 25
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowMessage;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FE458; // LDR R0, PTR
            // With R6 zero, the message takes its R2 from the word at 0x80FE458, with R0 = R4 and
            // R1 = R5, and control then goes to Evolve. ShowFallbackMessage uses the same word.
            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29); // LDR R2, [R0, IMM 0x0]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047B95;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047B94))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            DispatchByItem:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // DispatchByItem re-reads the byte at R7+2 and subtracts 1, so byte values 1 through
            // 0xE9 map to indices 0 through 0xE8. Byte 0 wraps to 0xFFFFFFFF, and bytes from 0xEA
            // up give indices above 0xE8; all of these take the L8048276 fallback.
            ctx.R0 = Memory.Read8(ctx.R7 + 2, 0x28E828E8); // LDRB R0, [R7, IMM 0x2]
            ctx.R0 = ctx.R0 - 1; // SUB R0, IMM 1
            {
                // Only Z and C are computed because the following branch reads just those two.
                // Index 0xE8 gives Z true and stays in the table; 0x10 gives C false and stays;
                // 0xE9 gives C true and Z false, the only combination that leaves the table.
                uint _lhs = ctx.R0, _rhs = 0xE8, _res = _lhs - _rhs; // CMP R0, IMM 0xE8
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
            }
            if (!ctx.C || ctx.Z) // B_HI
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8048276;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The index is scaled by 4 and added to 0x8047BB4, the start of the address table.
            // Index 0 reads 0x8047BB4, index 3 reads 0x8047BC0, and index 0xE8 reads 0x8047F54, so
            // the last entry ends just before the L8047F58 handler.
            ctx.R0 = ctx.R0 << 2; // LSL R0, R0, IMM 2
            ctx.R1 = 0x8047BB4; // LDR R1, PTR
            ctx.R0 = ctx.R0 + ctx.R1; // ADD R0, R0, R1
            ctx.R0 = Loads.Word(ctx.R0, 0x7BB47BB4); // LDR R0, [R0, IMM 0x0]
            // _target keeps the raw table word for the error path below; only the switch
            // expression clears bit 0.
            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the loaded address is cleared before matching, so 0x8047F59 and 0x8047F58
            // both select L8047F58. Each listed target appears once, including 0x8048276, the same
            // fallback used for out-of-range indices.
            switch (_target & ~1u)
            {
                case 0x8047F58: goto L8047F58;
                case 0x8047F70: goto L8047F70;
                case 0x8047F88: goto L8047F88;
                case 0x8047FA0: goto L8047FA0;
                case 0x8047FB8: goto L8047FB8;
                case 0x8047FD0: goto L8047FD0;
                case 0x8047FE8: goto L8047FE8;
                case 0x8047FF0: goto L8047FF0;
                case 0x8048004: goto L8048004;
                case 0x8048010: goto L8048010;
                case 0x804801A: goto L804801A;
                case 0x8048024: goto L8048024;
                case 0x804802E: goto L804802E;
                case 0x8048038: goto L8048038;
                case 0x8048042: goto L8048042;
                case 0x804804C: goto L804804C;
                case 0x8048056: goto L8048056;
                case 0x8048060: goto L8048060;
                case 0x804806A: goto L804806A;
                case 0x8048074: goto L8048074;
                case 0x804807E: goto L804807E;
                case 0x8048088: goto L8048088;
                case 0x8048092: goto L8048092;
                case 0x804809C: goto L804809C;
                case 0x80480A6: goto L80480A6;
                case 0x80480B0: goto L80480B0;
                case 0x80480BA: goto L80480BA;
                case 0x80480C4: goto L80480C4;
                case 0x80480CE: goto L80480CE;
                case 0x80480D8: goto L80480D8;
                case 0x80480E4: goto L80480E4;
                case 0x80480EE: goto L80480EE;
                case 0x80480F8: goto L80480F8;
                case 0x8048102: goto L8048102;
                case 0x804810C: goto L804810C;
                case 0x8048116: goto L8048116;
                case 0x8048122: goto L8048122;
                case 0x804812A: goto L804812A;
                case 0x804813C: goto L804813C;
                case 0x8048146: goto L8048146;
                case 0x8048152: goto L8048152;
                case 0x804815E: goto L804815E;
                case 0x804816A: goto L804816A;
                case 0x8048176: goto L8048176;
                case 0x8048182: goto L8048182;
                case 0x804818E: goto L804818E;
                case 0x804819A: goto L804819A;
                case 0x80481A6: goto L80481A6;
                case 0x80481B2: goto L80481B2;
                case 0x80481BE: goto L80481BE;
                case 0x80481CA: goto L80481CA;
                case 0x80481D6: goto L80481D6;
                case 0x80481E2: goto L80481E2;
                case 0x80481EE: goto L80481EE;
                case 0x80481FA: goto L80481FA;
                case 0x8048206: goto L8048206;
                case 0x8048212: goto L8048212;
                case 0x8048220: goto L8048220;
                case 0x804822E: goto L804822E;
                case 0x804823A: goto L804823A;
                case 0x8048246: goto L8048246;
                case 0x8048252: goto L8048252;
                case 0x804825E: goto L804825E;
                case 0x804826A: goto L804826A;
                case 0x8048276: goto L8048276;
            }
            // A loaded address not in the list raises the exception built by Recomp.SwitchError
            // from this method's name, the table-branch site 0x8047BAE and the unmodified target
            // word.
            throw Recomp.SwitchError("sub_80479B8", 0x8047BAE, _target);
            L8047F58:;
            // Cases L8047F58 through L8047FD0 share one shape: for k = 0 to 5, R2 is the signed
            // halfword at 0x80F503A + 2k and R3 is k + 1, then sub_80482FC(R4, R5, R2, R3) is
            // called. Here k = 0: the halfword at 0x80F503A, with R3 = 1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F503A; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                // N and Z are skipped in this ADD because the MOV R3 block that follows sets both;
                // C and V still come out false, since the added value is 0.
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 1; // MOV R3, IMM 1
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047F69;
            Funcs.sub_80482FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047F68))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every table case ends by jumping to Evolve, so EnemyEvolution(R4) runs after
            // whichever handler was chosen.
            goto Evolve;
            L8047F70:;
            // k = 1: the halfword at 0x80F503C is read, and R3 = 2.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F503C; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 2; // MOV R3, IMM 2
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047F81;
            Funcs.sub_80482FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047F80))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8047F88:;
            // k = 2: the halfword at 0x80F503E is read, and R3 = 3.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F503E; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 3; // MOV R3, IMM 3
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047F99;
            Funcs.sub_80482FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047F98))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8047FA0:;
            // k = 3: the halfword at 0x80F5040 is read, and R3 = 4.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F5040; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 4; // MOV R3, IMM 4
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047FB1;
            Funcs.sub_80482FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047FB0))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8047FB8:;
            // k = 4: the halfword at 0x80F5042 is read, and R3 = 5.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F5042; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 5; // MOV R3, IMM 5
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047FC9;
            Funcs.sub_80482FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047FC8))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8047FD0:;
            // k = 5: the halfword at 0x80F5044 is read, and R3 = 6, the last case of this shape.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F5044; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 6; // MOV R3, IMM 6
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047FE1;
            Funcs.sub_80482FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047FE0))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8047FE8:;
            // L8047FE8 and L8047FF0 differ only in the halfword address: 0x80F5048 here and
            // 0x80F5046 for the next label. This case jumps past the next label's load straight
            // into ApplyStatChange.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x80F5048; // LDR R0, PTR
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ApplyStatChange;
            L8047FF0:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80F5046; // LDR R0, PTR
            ApplyStatChange:;
            // ApplyStatChange reads the signed halfword at R0 into R2 and calls sub_8048340(R4,
            // R5, R2). Unlike the sub_80482FC cases, R3 is not set here.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C291C29); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8047FFF;
            Funcs.sub_8048340(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8047FFE))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048004:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            // This is the only handler given R10, the low byte of the routine's third argument, as
            // its R2.
            ctx.R2 = ctx.R10; // MOV
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804800F;
            Funcs.HealSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804800E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048010:;
            // From here through L80480CE, each case sets only R0 = R4 and R1 = R5 and differs only
            // in the function it calls; none of them sets R2 or R3.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048019;
            Funcs.OranBerryItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048018))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804801A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048023;
            Funcs.SitrusBerryItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048022))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048024:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804802D;
            Funcs.LifeSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804802C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804802E:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048037;
            Funcs.BlinkerSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048036))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048038:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048041;
            Funcs.AllureSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048040))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048042:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804804B;
            Funcs.QuickSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804804A))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804804C:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048055;
            Funcs.EyedropSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048054))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048056:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804805F;
            Funcs.TotterSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804805E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048060:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048069;
            Funcs.CheriBerryItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048068))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804806A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048073;
            Funcs.PechaBerryItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048072))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048074:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804807D;
            // WarpSeedItemAction follows the same two-argument form; as with its neighbours, a
            // return while unwinding uses the address one below the R14 value.
            Funcs.WarpSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804807C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804807E:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048087;
            Funcs.SleepSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048086))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048088:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048091;
            Funcs.ChestoBerryItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048090))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048092:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804809B;
            Funcs.JoySeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804809A))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804809C:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480A5;
            Funcs.DoomSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480A4))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480A6:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480AF;
            Funcs.StunSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480AE))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480B0:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480B9;
            Funcs.PlainSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480B8))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480BA:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480C3;
            Funcs.RawstBerryItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480C2))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480C4:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480CD;
            Funcs.HungerSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480CC))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480CE:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480D7;
            Funcs.GinsengItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480D6))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480D8:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                // BlastSeedItemAction also gets R2 = R6, the low byte of the first argument. The
                // ADD with 0 copies it and sets Z when that byte is 0.
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480E3;
            Funcs.BlastSeedItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480E2))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480E4:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480ED;
            Funcs.MaxElixirAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480EC))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480EE:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80480F7;
            Funcs.ProteinItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80480F6))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80480F8:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048101;
            Funcs.CalciumItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048100))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048102:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804810B;
            Funcs.IronItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804810A))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804810C:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048115;
            Funcs.ZincItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048114))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048116:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048121;
            // nullsub_94 receives the same three arguments as BlastSeedItemAction, and control
            // still passes to EnemyEvolution afterwards.
            Funcs.nullsub_94(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048120))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048122:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            // L8048122 and L804812A both reach sub_80487CC through Restore with R3 = 10 and differ
            // only in R2: 100 here, and 999 in the next case.
            ctx.R2 = 100; // MOV R2, IMM 100
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Restore;
            L804812A:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // R2 is loaded before R0 and R1 here, but the values reaching Restore match the
            // previous case apart from R2 = 999 (0x3E7).
            ctx.R2 = 0x3E7; // LDR R2, =999
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Restore:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // R3 = 10 is the fourth argument shared by the two Restore cases; the later
                // sub_80487CC cases pass R2/R3 pairs of (50, 5) and (10, 0) instead.
                uint _imm = 10; // MOV R3, IMM 10
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048137;
            // sub_80487CC receives R4, R5, R2 and R3, and control then goes to Evolve like every
            // other table case.
            Funcs.sub_80487CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048136))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804813C:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048145;
            Funcs.GrimyFoodItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048144))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048146:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                // Seventeen consecutive cases, L8048146 through L8048206, call
                // HandleGummiItemAction(R4, R5, n) with n = 1 to 17 in label order; each label
                // lies 0xC bytes after the previous one. This case passes 1.
                uint _imm = 1; // MOV R2, IMM 1
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048151;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048150))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048152:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                // n = 2; the only difference from the previous case is this immediate.
                uint _imm = 2; // MOV R2, IMM 2
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804815D;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804815C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804815E:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 3; // MOV R2, IMM 3
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048169;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048168))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804816A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 4; // MOV R2, IMM 4
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048175;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048174))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048176:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 5; // MOV R2, IMM 5
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048181;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048180))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048182:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 6; // MOV R2, IMM 6
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804818D;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804818C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804818E:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 7; // MOV R2, IMM 7
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048199;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048198))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804819A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 8; // MOV R2, IMM 8
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481A5;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481A4))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481A6:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 9; // MOV R2, IMM 9
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481B1;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481B0))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481B2:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                // n = 10 for L80481B2, which is 9 labels of 0xC bytes after L8048146 (0x8048146 +
                // 9 × 0xC = 0x80481B2).
                uint _imm = 10; // MOV R2, IMM 10
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481BD;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481BC))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481BE:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 11; // MOV R2, IMM 11
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481C9;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481C8))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481CA:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 12; // MOV R2, IMM 12
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481D5;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481D4))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481D6:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 13; // MOV R2, IMM 13
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481E1;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481E0))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481E2:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 14; // MOV R2, IMM 14
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481ED;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481EC))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481EE:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 15; // MOV R2, IMM 15
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80481F9;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80481F8))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L80481FA:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 16; // MOV R2, IMM 16
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048205;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048204))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048206:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                // n = 17 for L8048206, the last case of this group.
                uint _imm = 17; // MOV R2, IMM 17
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R2 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048211;
            Funcs.HandleGummiItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048210))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048212:;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            // This case calls the same callee as Restore, sub_80487CC, with R2 = 50 and R3 = 5.
            ctx.R2 = 50; // MOV R2, IMM 50
            {
                uint _imm = 5; // MOV R3, IMM 5
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804821F;
            Funcs.sub_80487CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804821E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048220:;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            // The next sub_80487CC case uses R2 = 10 and R3 = 0.
            ctx.R2 = 10; // MOV R2, IMM 10
            {
                uint _imm = 0; // MOV R3, IMM 0
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804822D;
            Funcs.sub_80487CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804822C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804822E:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The last six table handlers, from KeyItemAction to MusicBoxItemAction, all take R0 =
            // R4, R1 = R5 and R2 = R6, like BlastSeedItemAction.
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048239;
            Funcs.KeyItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048238))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804823A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048245;
            Funcs.IcePartItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048244))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048246:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048251;
            Funcs.RockPartItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048250))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048252:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804825D;
            Funcs.SteelPartItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804825C))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804825E:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048269;
            Funcs.WishStoneItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048268))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L804826A:;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4; // MOV
            ctx.R1 = ctx.R5; // MOV
            {
                uint _src = ctx.R6, _imm = 0, _sum = _src + _imm; // ADD R2, R6, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R2 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8048275;
            Funcs.MusicBoxItemAction(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8048274))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            L8048276:;
            // L8048276 is reached from the range check for indices above 0xE8 and from any table
            // entry holding 0x8048276. With R6 zero it shows the message from the word at
            // 0x80FE458; otherwise it loads the halfword at 0x80F4FAC and passes SP+26 through
            // ShowMessage.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R6 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ShowFallbackMessage;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = 0x80F4FAC; // LDR R0, PTR
            ctx.R1 = 0; // MOV R1, IMM 0
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x301A301A); // LDRSH R2, [R0, R1]
            ctx.R0 = ctx.R13; // MOV R0, SP
            ctx.R0 = ctx.R0 + 26; // ADD R0, IMM 26
            // ShowMessage writes six outgoing words: R0 (SP+25 or SP+26, depending on the path),
            // 0, 0x217, 0, 0, 0. It then calls sub_806F370_Async(R4, R5, R2, 1), the same layout
            // as the bit-3 path, which passed SP+24.
            ShowMessage:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 5, 0);
            Memory.Write32(ctx.R13, ctx.R0); // STR R0, [SP, IMM 0x0]
            ctx.R1 = 0; // MOV R1, IMM 0
            Memory.Write32(ctx.R13 + 4, ctx.R1); // STR R1, [SP, IMM 0x4]
            ctx.R0 = 0x217; // LDR R0, =535
            Memory.Write32(ctx.R13 + 8, ctx.R0); // STR R0, [SP, IMM 0x8]
            Memory.Write32(ctx.R13 + 12, ctx.R1); // STR R1, [SP, IMM 0xc]
            Memory.Write32(ctx.R13 + 16, ctx.R1); // STR R1, [SP, IMM 0x10]
            Memory.Write32(ctx.R13 + 20, ctx.R1); // STR R1, [SP, IMM 0x14]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            {
                uint _imm = 1; // MOV R3, IMM 1
                ctx.N = (int)_imm < 0;
                ctx.Z = _imm == 0;
                ctx.R3 = _imm;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x804829F;
            Funcs.sub_806F370_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804829E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Evolve;
            // ShowFallbackMessage falls straight into Evolve after the message, so EnemyEvolution
            // still runs on this path.
            ShowFallbackMessage:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FE458; // LDR R0, PTR
            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29); // LDR R2, [R0, IMM 0x0]
            ctx.R0 = ctx.R4; // MOV
            {
                uint _src = ctx.R5, _imm = 0, _sum = _src + _imm; // ADD R1, R5, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R1 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80482B5;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80482B4))
                return;
            // Evolve is the common tail for the table cases, the category 5 and 10 paths and the
            // fallback; EnemyEvolution(R4) runs here and control falls into the epilogue.
            Evolve:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _src = ctx.R4, _imm = 0, _sum = _src + _imm; // ADD R0, R4, IMM 0
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _src;
                ctx.V = ((int)((_src ^ _sum) & (_imm ^ _sum))) < 0;
                ctx.R0 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80482BB;
            Funcs.EnemyEvolution(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80482BA))
                return;
            Epilogue:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The 28-byte frame is released first, leaving SP at the three saved R8–R10 words; the
            // pops then undo the prologue's pushes in reverse order.
            ctx.R13 = ctx.R13 + 28; // ADD SP, IMM 28
            uint _sp_028 = ctx.R13;
            uint _tmp_02c = _sp_028;
            // The saved R8, R9 and R10 come back through R3, R4 and R5 and are copied across, so
            // on return R3 holds the old R8 value.
            ctx.R3 = Memory.Read32(_tmp_02c + (4 * 0), 0x46A146A1);
            ctx.R4 = Memory.Read32(_tmp_02c + (4 * 1), 0x46A146A1);
            ctx.R5 = Memory.Read32(_tmp_02c + (4 * 2), 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_02c, 3);
            ctx.R13 = _sp_028 + 0xc; // POP
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp_024 = ctx.R13;
            uint _tmp_030 = _sp_024;
            // R4–R7 are restored from the first five-word block; its fifth word, the saved link
            // register, is popped into R0 below.
            ctx.R4 = Memory.Read32(_tmp_030 + (4 * 0), 0x47004700);
            ctx.R5 = Memory.Read32(_tmp_030 + (4 * 1), 0x47004700);
            ctx.R6 = Memory.Read32(_tmp_030 + (4 * 2), 0x47004700);
            ctx.R7 = Memory.Read32(_tmp_030 + (4 * 3), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_030, 4);
            ctx.R13 = _sp_024 + 0x10; // POP
            uint _sp_02c = ctx.R13;
            uint _tmp_034 = _sp_02c;
            // R0 takes the saved return address, replacing whatever a helper left there, so the
            // caller receives the popped address in R0.
            ctx.R0 = Memory.Read32(_tmp_034 + (4 * 0), 0u);
            ctx.R13 = _sp_02c + 0x4; // POP
            uint _ret = ctx.R0;
            // The jump cost is computed from the popped address and from whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(_ret, (_ret & 1u) != 0);
            // A popped address equal to OldPC is the normal return. Any other address in the range
            // 0x80479BA to 0x80482CF lies inside this routine and raises Recomp.JumpError.
            // Addresses below 0x80479BA wrap to large values in the unsigned subtraction and, like
            // all other outside addresses, go to Recomp.IndirectJump.
            if ((_ret & ~1u) != OldPC)
            {
                // check if it is an internal jump or not
                if ((_ret & ~1u) - 0x80479BAu < 0x916u)
                    throw Recomp.JumpError("sub_80479B8", 0x80482C8u, _ret);
                else
                    Recomp.IndirectJump(ctx, _ret);
            }
        }
    }
}
