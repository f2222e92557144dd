/*
 * Six routines that emulate ARM Thumb code against a RecompContext, using its registers, the
 * Memory read and write calls and the Scheduler cycle counter. Each routine starts the same way.
 * It adds its entry cost to Scheduler.Cycles, runs Recomp.HandleEvents once Cycles reaches
 * NextEvent, and saves registers below R13. Calls to SetScriptVarValue, GetScriptVarValue,
 * GetScriptDungeonInfo and sub_8095494 pass arguments in R0–R2 and load R14 with the resume
 * address plus one. After each call a Recomp.IsUnwinding check either resumes the routine or
 * returns at once. Four routines read values through GetScriptVarValue and write a result through
 * pointers given in R0 or R1, returning 1 or 0 in R0; the other two write fixed locations. Each
 * routine ends by popping its saved registers and a return target, then deciding between a plain
 * C# return, a JumpError and Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {

    public static partial class Funcs {

        public static partial class Original {
            /// <summary>
            /// Takes a value in R0 and keeps only its low byte. It writes fixed bytes and a
            /// halfword, stores that byte at 0x02039950 and makes two SetScriptVarValue calls, with
            /// r2 = 0x50 and then r2 = the stored byte. It then calls sub_8095494 and clears or
            /// sets four bytes around 0x020398C8.
            /// </summary>
            public static void sub_809927C(LibRecomp.RecompContext ctx) {
                // The caller's return address with the Thumb bit cleared. At the end it is
                // compared with the popped target: a match means this call simply returns to its
                // C# caller.
                uint pc = (ctx.R14 & ~1u);
                // The entry cost is charged first, so a scheduler event that falls due runs
                // through HandleEvents before any register or memory of this routine changes.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 7, 4, 5, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // stmdb r13!,{r4,r5,r14}
                unchecked {
                    // The three words are stored upward from R13 - 12: r4 at offset 0, r5 at 4 and
                    // r14 at 8. The pops at the end read them back from the same offsets, so the
                    // two layouts must stay in step.
                    uint rn = ctx.R13;
                    uint addr = rn - 12;
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R14);
                    // The three stores form one sequential burst, so SequentialSaving takes cycles
                    // back off the count rather than adding them.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    // R13 moves down only after all three writes, matching a full-descending stack
                    // in which the lowest saved word sits at the new top.
                    ctx.R13 = rn - 12;
                }
                // adds r5,r0,#0x0
                unchecked {
                    uint op1 = ctx.R0;
                    uint result = op1 + 0x0;
                    // Only V is updated by this adds. The result equals op1, so op1 ^ result is
                    // zero and V always comes out false, while N, Z and C keep their earlier
                    // values.
                    ctx.V = ((((op1 ^ result) & (0x0 ^ result)) & 0x80000000) != 0);
                    ctx.R5 = result;
                }
                // lsls r5,r5,#0x18
                unchecked {
                    // This left shift by 24 and the right shift by 24 below keep just the low
                    // byte. For example, r0 = 0x1234ABCD leaves r5 = 0x000000CD.
                    ctx.R5 = ctx.R5 << 0x18;
                }
                // lsrs r5,r5,#0x18
                unchecked { 
                    uint rm = ctx.R5;
                    ctx.R5 = rm >> 0x18;  
                    // Bit 23 of rm is always zero, because rm's low 24 bits were cleared by the
                    // left shift, so C comes out false here.
                    ctx.C = ((rm & 0x00800000) != 0); 
                }
                // ldr r0,=0x0203B49C
                ctx.R0 = 0x0203B49C;
                // movs r1,#0x1
                ctx.R1 = 0x1;
                // strb r1,[r0,#0x0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // ldr r0,=0x0203B49D
                ctx.R0 = 0x0203B49D;
                // strb r1,[r0,#0x0]
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // ldr r1,=0x020398C4
                ctx.R1 = 0x020398C4;
                // movs r0,#0x50
                ctx.R0 = 0x50;
                // strh r0,[r1,#0x0]
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // ldr r4,=0x02039950
                ctx.R4 = 0x02039950;
                // strb r5,[r4,#0x0]
                Memory.Write8(ctx.R4, (byte)ctx.R5);
                // movs r0,#0x0
                ctx.R0 = 0x0;
                // movs r1,#0x13
                ctx.R1 = 0x13;
                // movs r2,#0x50
                uint result_2 = 0x50;
                // movs sets N and Z from 0x50, so both end false. The call that follows receives
                // r0 = 0, r1 = 0x13 and r2 = 0x50.
                ctx.N = (result_2 & 0x80000000) != 0;
                ctx.Z = result_2 == 0;
                ctx.R2 = result_2;
                // bl SetScriptVarValue
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is the resume address 0x080992A2 with the Thumb bit set. The routines in
                // this file treat a popped target equal to their entry R14 & ~1 as a plain return
                // to their C# caller.
                ctx.R14 = 0x080992A3;
                Funcs.SetScriptVarValue(ctx);
                // If the callee left an unwinding in progress, TryResumeAt decides whether
                // execution continues at the address after the call. When it refuses, this routine
                // returns at once, so the unwinding reaches outer callers without the rest of the
                // body running.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080992A2))  { return; }
                // ldrb r2,[r4,#0x0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Re-reads the byte stored through r4 before the call (0x02039950 when r4 is
                // unchanged). It becomes r2 for the second SetScriptVarValue call, which gets r0 =
                // 0 and r1 = 0x14.
                ctx.R2 = Memory.Read8(ctx.R4, 0x21142114);
                // movs r0,#0x0
                ctx.R0 = 0x0;
                // movs r1,#0x14
                uint result_3 = 0x14;
                ctx.N = (result_3 & 0x80000000) != 0;
                ctx.Z = result_3 == 0;
                ctx.R1 = result_3;
                // bl SetScriptVarValue
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080992AD;
                Funcs.SetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080992AC))  { return; }
                // ldrb r1,[r4,#0x0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // ldr r4,=0x020398D8
                ctx.R4 = 0x020398D8;
                // mov r0,r4
                ctx.R0 = ctx.R4;
                // adds r1,r5,#0x0
                unchecked {
                    // The ldrb r1 above is charged in cycles only, with no memory read. r1 is set
                    // here from r5 anyway, so sub_8095494 receives r0 = 0x020398D8 and r1 = the
                    // byte argument.
                    uint op1_4 = ctx.R5;
                    uint result_4 = op1_4 + 0x0;
                    ctx.N = (result_4 & 0x80000000) != 0;
                    ctx.Z = result_4 == 0;
                    // Adding zero never carries or overflows, so C and V both end false. N and Z
                    // follow r5.
                    ctx.C = (result_4 < op1_4);
                    ctx.V = ((((op1_4 ^ result_4) & (0x0 ^ result_4)) & 0x80000000) != 0);
                    ctx.R1 = result_4;
                }
                // bl sub_8095494
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080992B7;
                // sub_8095494 runs with the return address set just above. Its result registers
                // are not read afterwards, except that r4 is reused as the base for the next
                // subtraction.
                Funcs.sub_8095494(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080992B6))  { return; }
                // subs r4,#0x10
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 5, 0);
                unchecked {
                    uint op1 = ctx.R4;
                    uint op2 = 0x10;
                    // With r4 still at 0x020398D8 after the call, the subtraction gives
                    // 0x020398C8, the base for the four byte stores below.
                    uint result = op1 - op2;
                    // For 0x020398D8 - 0x10 no borrow occurs, so C is true. N and Z are not
                    // updated by this subtraction.
                    ctx.C = (op1 >= op2);
                    ctx.V = (((op1 ^ op2) & (op1 ^ result)) >> 31) != 0;
                    ctx.R4 = result;
                }
                // movs r1,#0x0
                ctx.R1 = 0x0;
                // movs r0,#0x1
                uint result_6 = 0x1;
                ctx.N = (result_6 & 0x80000000) != 0;
                ctx.Z = result_6 == 0;
                ctx.R0 = result_6;
                // strb r0,[r4,#0xb]
                unchecked {
                    // With base 0x020398C8 the stores hit 0x020398D3 (value 1), 0x020398D4,
                    // 0x020398CC and 0x020398D5 (value 0 each). Only the low byte of r0 or r1 is
                    // written.
                    Memory.Write8((uint)(ctx.R4 + 0xb), (byte)ctx.R0);
                    // strb r1,[r4,#0xc]
                    Memory.Write8((uint)(ctx.R4 + 0xc), (byte)ctx.R1);
                    // strb r1,[r4,#0x4]
                    Memory.Write8((uint)(ctx.R4 + 0x4), (byte)ctx.R1);
                    // strb r1,[r4,#0xd]
                    Memory.Write8((uint)(ctx.R4 + 0xd), (byte)ctx.R1);
                    // pop {r4,r5}
                    uint addr = ctx.R13;
                    // Restores r4 and r5 from offsets 0 and 4, where the stmdb at entry saved
                    // them.
                    ctx.R4 = Memory.Read32(addr + 0, 0x47004700);
                    ctx.R5 = Memory.Read32(addr + 4, 0x47004700);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    // Moving R13 up by 8 leaves the saved r14 word as the new stack top for the
                    // next pop.
                    ctx.R13 = addr + 8;
                } 
                // pop {r0}
                uint addr_5 = ctx.R13;
                // The saved r14 is popped into r0 rather than the program counter, so on return r0
                // holds that address and not any value computed above.
                ctx.R0 = Memory.Read32(addr_5 + 0, 0);
                ctx.R13 = addr_5 + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to pc ends the routine as a normal C# return. A target inside
                // this routine's own address range throws JumpError. Any other target goes through
                // Recomp.IndirectJump, followed by an immediate return.
                if (((target & ~1u) != (pc))) {
                    { if (((target & ~1u) >= 0x0809927E) && ((target & ~1u) <= 0x080992DF)) { throw Recomp.JumpError("sub_809927C", 0x080992C8, target); } }
                    Recomp.IndirectJump(ctx, ctx.R0);
                    return;
                }
            }

    /// <summary>
    /// Takes two halfword pointers, r0 into r4 and r1 into r5. If the sign-extended value from
    /// GetScriptVarValue(0, 0x13) is none of -1, 0x50, 0x51 or 0x52, it stores that value at [r4],
    /// stores the low halfword of GetScriptVarValue(0, 0x14) at [r5] and returns 1. Otherwise both
    /// halfwords become 0xFFFF and it returns 0.
    /// </summary>
    public static void sub_80992E0(LibRecomp.RecompContext ctx) {
                // Entry return address with the Thumb bit cleared, compared with the popped target
                // in the epilogue.
                uint pc = (ctx.R14 & ~1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // stmdb r13!,{r4,r5,r14}
                unchecked {
                    uint rn = ctx.R13;
                    uint addr = rn - 12;
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = rn - 12;
                }
                // adds r4,r0,#0x0
                unchecked {
                    // Copies r0 into r4 with no flag update, keeping the first pointer across the
                    // calls below.
                    ctx.R4 = (0x0 + ctx.R0);
                } 
                // adds r5,r1,#0x0
                unchecked {
                    uint op1 = ctx.R1;
                    uint result = op1 + 0x0;
                    // The result equals op1, so C and V both come out false.
                    ctx.C = (result < op1);
                    ctx.V = (((op1 ^ result) & (0x0 ^ result)) >> 31) != 0;
                    ctx.R5 = result;
                } 
                // movs r0,#0x0
                ctx.R0 = 0x0;
                // movs r1,#0x13
                uint result_3 = 0x13;
                ctx.N = (result_3 & 0x80000000) != 0;
                ctx.Z = result_3 == 0;
                ctx.R1 = result_3;
                // bl GetScriptVarValue
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080992EF;
                // Reads the value for r0 = 0, r1 = 0x13. The result comes back in r0.
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080992EE))  { return; }
                // lsls r0,r0,#0x10
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // This shift and the arithmetic shift below sign-extend the low halfword. For
                // example, 0x0000FFFF becomes 0xFFFFFFFF (-1), 0x00018000 becomes 0xFFFF8000 and
                // 0x00000050 stays 0x50.
                ctx.R0 = ctx.R0 << 0x10;
                // asrs r1,r0,#0x10
                unchecked { 
                    ctx.R1 = (uint)((int)ctx.R0 >> 0x10);
                } 
                // movs r0,#0x1
                // negs r0,r0
                unchecked { 
                    ctx.R0 = 0x1;
                    // 0 - 1 wraps to 0xFFFFFFFF, the value compared against next.
                    ctx.R0 = 0 - ctx.R0;
                } 
                // cmp r1,r0
                unchecked {
                    // Only Z is computed, because the beq after it reads nothing else.
                    uint result_5 = ctx.R1 - ctx.R0;
                    ctx.Z = result_5 == 0;
                } 
                // found ends true only on the path where the value matched none of the four
                // compares. It makes the routine skip the block that writes 0xFFFF and returns 0.
                bool found = false;
                // beq
                if ((ctx.Z)) {
                    // Each beq that is taken charges a taken-branch fetch and leaves found false,
                    // which sends control to that 0xFFFF block.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r1,#0x50
                    unchecked {
                        uint result = ctx.R1 - 0x50;
                        ctx.Z = result == 0;
                    } 
                    // beq
                    if ((ctx.Z)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r1,#0x51
                        unchecked {
                            uint result = ctx.R1 - 0x51;
                            ctx.Z = result == 0;
                        } 
                        // beq
                        if ((ctx.Z)) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // cmp r1,#0x52
                            unchecked {
                                // All four flags are set by this last compare, but only Z decides
                                // the branch.
                                uint op1 = ctx.R1;
                                uint op2 = 0x52;
                                uint result = op1 - op2;
                                ctx.Z = result == 0;
                                ctx.C = op1 >= op2;
                                ctx.V = ((((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0);
                            } 
                            // beq
                            if ((ctx.Z)) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // No match, so the sign-extended value is stored as a halfword
                                // through r4, the first pointer argument.
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                                // strh r1,[r4,#0x0]
                                Memory.Write16(ctx.R4, (ushort)ctx.R1);
                                // movs r0,#0x0
                                ctx.R0 = 0x0;
                                // movs r1,#0x14
                                uint result_11 = 0x14;
                                // movs sets N and Z from 0x14, so both end false.
                                ctx.N = (result_11 & 0x80000000) != 0;
                                ctx.Z = result_11 == 0;
                                ctx.R1 = result_11;
                                // bl GetScriptVarValue
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08099311;
                                Funcs.GetScriptVarValue(ctx);
                                // If unwinding does not resume at 0x08099310, the routine returns
                                // before writing through r5.
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099310))  { return; }
                                // strh r0,[r5,#0x0]
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                // Stores the low 16 bits of the second value at the second
                                // pointer. This value is not sign-extended or compared.
                                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                                // movs r0,#0x1
                                uint result_13 = 0x1;
                                // Success result: r0 = 1, with N and Z cleared.
                                ctx.N = (result_13 & 0x80000000) != 0;
                                ctx.Z = result_13 == 0;
                                ctx.R0 = result_13;
                                // b
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                            }
                        }
                    }
                }
                if (!found) {
                    // Reached when the first value was -1, 0x50, 0x51 or 0x52.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                    // movs r1,#0x1
                    // negs r1,r1
                    unchecked {
                        ctx.R1 = 0x1;
                        // r1 becomes 0 - 1 = 0xFFFFFFFF.
                        ctx.R1 = 0 - ctx.R1;
                    }
                    // adds r0,r1,#0x0
                    unchecked {
                        uint op1 = ctx.R1;
                        uint result = op1 + 0x0;
                        // Adding zero leaves r0 equal to r1, so C and V end false.
                        ctx.C = (result < op1);
                        ctx.V = ((((op1 ^ result) & (0x0 ^ result)) & 0x80000000) != 0);
                        ctx.R0 = result;
                    }
                    // strh r0,[r4,#0x0]
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    // strh r0,[r5,#0x0]
                    Memory.Write16(ctx.R5, (ushort)ctx.R0);
                    // movs r0,#0x0
                    uint result_16 = 0x0;
                    // Both pointed-to halfwords have just been set to 0xFFFF. r0 becomes 0 and Z
                    // becomes true as the failure result.
                    ctx.N = (result_16 & 0x80000000) != 0;
                    ctx.Z = result_16 == 0;
                    ctx.R0 = result_16;
                }
                // The epilogue cost is charged on both the success and the failure paths.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4,r5}
                unchecked {
                    uint addr = ctx.R13;
                    // Restores r4 and r5 from the two lowest saved words.
                    ctx.R4 = Memory.Read32(addr + 0, 0x47084708);
                    ctx.R5 = Memory.Read32(addr + 4, 0x47084708);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = addr + 8;
                } 
                // pop {r1}
                uint addr_20 = ctx.R13;
                // The return target is popped into r1, so r0 still carries the 1 or 0 result to
                // the caller.
                ctx.R1 = Memory.Read32(addr_20 + 0, 0xB510B510);
                ctx.R13 = addr_20 + 4;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A match with pc is a plain C# return. Targets between 0x080992E2 and 0x08099327
                // throw JumpError, and any other target goes through IndirectJump.
                if (((target & ~1u) != (pc))) {
                    { if (((target & ~1u) >= 0x080992E2) && ((target & ~1u) <= 0x08099327)) { throw Recomp.JumpError("sub_80992E0", 0x08099326, target); } }
                    Recomp.IndirectJump(ctx, ctx.R1);
                    return;
                }
            }

    /// <summary>
    /// Takes a byte pointer in r0. It returns 1 and stores a byte through that pointer only when
    /// GetScriptVarValue(0, 0x13) is 0x51 and the byte at offset 0xC of GetScriptDungeonInfo's
    /// result is at most 0x3E; otherwise it returns 0 and writes nothing.
    /// </summary>
    public static void sub_8099328(LibRecomp.RecompContext ctx) {
                uint pc = (ctx.R14 & ~1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // stmdb r13!,{r4,r14}
                unchecked {
                    uint rn = ctx.R13;
                    uint addr = rn - 8;
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = rn - 8;
                }
                // adds r4,r0,#0x0
                unchecked {
                    // r4 keeps the output pointer across the calls below. C and V end false
                    // because the value is unchanged.
                    uint op1 = ctx.R0;
                    uint result = op1 + 0x0;
                    ctx.C = (result < op1);
                    ctx.V = ((((op1 ^ result) & (0x0 ^ result)) & 0x80000000) != 0);
                    ctx.R4 = result;
                }
                // movs r0,#0x0
                ctx.R0 = 0x0;
                // movs r1,#0x13
                uint result_2 = 0x13;
                ctx.N = (result_2 & 0x80000000) != 0;
                ctx.Z = result_2 == 0;
                ctx.R1 = result_2;
                // bl GetScriptVarValue
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08099335;
                // First value read, with r0 = 0 and r1 = 0x13.
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099334))  { return; }
                // lsls r0,r0,#0x10
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 0x10;
                // asrs r0,r0,#0x10
                unchecked { 
                    // Sign-extends the low halfword of the returned value, as in sub_80992E0.
                    ctx.R0 = (uint)((int)ctx.R0 >> 0x10);
                } 
                // cmp r0,#0x51
                unchecked {
                    uint op1 = ctx.R0;
                    uint op2 = 0x51;
                    uint result = op1 - op2;
                    // Only Z is read by the bne after this compare. Equality with 0x51 is needed
                    // to continue.
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0);
                } 
                // found is set true only after the byte has been stored. When it stays false, the
                // routine takes the r0 = 0 block instead.
                bool found = false;
                // bne
                if ((!ctx.Z)) {
                    // A value other than 0x51 skips straight to returning 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // movs r0,#0x0
                    ctx.R0 = 0x0;
                    // movs r1,#0x14
                    uint result_7 = 0x14;
                    ctx.N = (result_7 & 0x80000000) != 0;
                    ctx.Z = result_7 == 0;
                    ctx.R1 = result_7;
                    // bl GetScriptVarValue
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08099345;
                    // Second value read, with r0 = 0 and r1 = 0x14.
                    Funcs.GetScriptVarValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099344))  { return; }
                    // lsls r0,r0,#0x10
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 0x10;
                    // asrs r0,r0,#0x10
                    unchecked {
                        uint op1 = ctx.R0;
                        uint result = (uint)((int)op1 >> 0x10);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        // Carry is bit 15 of op1, which is always zero because op1's low 16 bits
                        // were cleared by the left shift, so C ends false. N and Z follow the
                        // sign-extended value.
                        ctx.C = (op1 & 0x8000) != 0;
                        ctx.R0 = result;
                    }
                    // bl GetScriptDungeonInfo
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0809934D;
                    // The sign-extended value is passed in r0, and the r0 that comes back is used
                    // as a base address for the byte read.
                    Funcs.GetScriptDungeonInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809934C))  { return; }
                    // ldrb r0,[r0,#0xc]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The byte at result + 0xC is read and zero-extended into r0.
                    ctx.R0 = Memory.Read8((uint)(ctx.R0 + 0xc), 0xD802D802);
                    // cmp r0,#0x3e
                    unchecked {
                        uint op1 = ctx.R0;
                        uint op2 = 0x3e;
                        uint result = op1 - op2;
                        ctx.Z = result == 0;
                        // C is set for an unsigned compare, so bhi is taken only when the byte
                        // exceeds 0x3E. For example, 0x3F gives C true and Z false, so nothing is
                        // stored; 0x3E gives Z true and the store goes ahead; 0x05 gives C false
                        // and the store goes ahead.
                        ctx.C = op1 >= op2;
                        ctx.V = ((((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0);
                    }
                    // bhi
                    if ((ctx.C && !(ctx.Z))) {
                        // The byte is above 0x3E, so no store happens, found stays false and the
                        // result is 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The byte is at most 0x3E, so it is written through the pointer argument
                        // and r0 becomes 1.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // strb r0,[r4,#0x0]
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                        // movs r0,#0x1
                        uint result_10 = 0x1;
                        ctx.N = (result_10 & 0x80000000) != 0;
                        ctx.Z = result_10 == 0;
                        ctx.R0 = result_10;
                        // b
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                    }
                }
                if (!found) {
                    // Failure result: r0 = 0, with Z set.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // movs r0,#0x0
                    uint result_12 = 0x0;
                    ctx.N = (result_12 & 0x80000000) != 0;
                    ctx.Z = result_12 == 0;
                    ctx.R0 = result_12;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4}
                // pop {r1}
                unchecked {
                    uint addr = ctx.R13;
                    // r4 and the return target are popped as two separate steps, and no
                    // SequentialSaving refund is applied here.
                    ctx.R4 = Memory.Read32(addr + 0, 0x47084708);
                    ctx.R13 = addr + 4;
                    uint addr_8 = ctx.R13;
                    ctx.R1 = Memory.Read32(addr_8 + 0, 0xB510B510);
                    ctx.R13 = addr_8 + 4;
                    uint target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // Targets between 0x0809932A and 0x0809935F throw JumpError. Any other target
                    // that differs from pc goes through IndirectJump.
                    if (((target & ~1u) != (pc))) {
                        { if (((target & ~1u) >= 0x0809932A) && ((target & ~1u) <= 0x0809935F)) { throw Recomp.JumpError("sub_8099328", 0x0809935E, target); } }
                        Recomp.IndirectJump(ctx, ctx.R1);
                        return;
                    }
                } 
            }

    /// <summary>
    /// Like sub_8099328 but keyed on 0x52. When GetScriptVarValue(0, 0x13) is 0x52, the byte at
    /// offset 0xC of GetScriptDungeonInfo's result is stored through the r0 pointer with no range
    /// check, and the result is 1. Otherwise the result is 0.
    /// </summary>
    public static void sub_8099360(LibRecomp.RecompContext ctx) {
                uint pc = (ctx.R14 & ~1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // stmdb r13!,{r4,r14}
                unchecked {
                    uint rn = ctx.R13;
                    uint addr = rn - 8;
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = rn - 8;
                }
                // adds r4,r0,#0x0
                unchecked {
                    uint op1 = ctx.R0;
                    uint result = op1 + 0x0;
                    // The pointer argument moves into r4 unchanged, so C and V end false.
                    ctx.C = (result < op1);
                    ctx.V = ((((op1 ^ result) & (0x0 ^ result)) & 0x80000000) != 0);
                    ctx.R4 = result;
                }
                // movs r0,#0x0
                ctx.R0 = 0x0;
                // movs r1,#0x13
                uint result_2 = 0x13;
                ctx.N = (result_2 & 0x80000000) != 0;
                ctx.Z = result_2 == 0;
                ctx.R1 = result_2;
                // bl GetScriptVarValue
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809936D;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809936C))  { return; }
                // lsls r0,r0,#0x10
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 0x10;
                // asrs r0,r0,#0x10
                unchecked { 
                    // Sign-extends the low halfword, as in the other readers.
                    ctx.R0 = (uint)((int)ctx.R0 >> 0x10);
                } 
                // cmp r0,#0x52
                unchecked {
                    uint op1 = ctx.R0;
                    uint op2 = 0x52;
                    uint result = op1 - op2;
                    // Only Z is read. A value of 0x52 takes the branch into the matching block.
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0);
                } 
                // beq
                if ((ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Two charges apply on this path: the taken beq, then the fetch of the block
                    // it lands on.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // movs r0,#0x0
                    ctx.R0 = 0x0;
                    // movs r1,#0x14
                    uint result_9 = 0x14;
                    ctx.N = (result_9 & 0x80000000) != 0;
                    ctx.Z = result_9 == 0;
                    ctx.R1 = result_9;
                    // bl GetScriptVarValue
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08099381;
                    Funcs.GetScriptVarValue(ctx);
                    // A refused resume returns here before anything is written through r4.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099380))  { return; }
                    // lsls r0,r0,#0x10
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 0x10;
                    // asrs r0,r0,#0x10
                    unchecked {
                        uint op1 = ctx.R0;
                        uint result = (uint)((int)op1 >> 0x10);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        // C is bit 15 of op1, which is always zero after the shift by 16, so it
                        // ends false.
                        ctx.C = (op1 & 0x8000) != 0;
                        ctx.R0 = result;
                    } 
                    // bl GetScriptDungeonInfo
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08099389;
                    Funcs.GetScriptDungeonInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08099388))  { return; }
                    // ldrb r0,[r0,#0xc]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    // The byte at GetScriptDungeonInfo's result + 0xC, zero-extended, becomes the
                    // stored value.
                    ctx.R0 = Memory.Read8((uint)(ctx.R0 + 0xc), 0x20012001);
                    // strb r0,[r4,#0x0]
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    // movs r0,#0x1
                    uint result_11 = 0x1;
                    // The byte is now written through the pointer argument, and the result is 1.
                    ctx.N = (result_11 & 0x80000000) != 0;
                    ctx.Z = result_11 == 0;
                    ctx.R0 = result_11;
                } else {
                    // The value was not 0x52, so the routine returns 0 and writes nothing through
                    // r4.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r0,#0x0
                    uint result_7 = 0x0;
                    ctx.N = (result_7 & 0x80000000) != 0;
                    ctx.Z = result_7 == 0;
                    ctx.R0 = result_7;
                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4}
                // pop {r1}
                unchecked {
                    uint addr = ctx.R13;
                    // r4 and the return target are popped separately, with no sequential refund,
                    // as in sub_8099328.
                    ctx.R4 = Memory.Read32(addr + 0, 0x47084708);
                    ctx.R13 = addr + 4;
                    uint addr_9 = ctx.R13;
                    ctx.R1 = Memory.Read32(addr_9 + 0, 0xB510B510);
                    ctx.R13 = addr_9 + 4;
                    uint target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // Targets between 0x08099362 and 0x08099393 throw JumpError. Any other target
                    // that differs from pc goes through IndirectJump.
                    if (((target & ~1u) != (pc))) {
                        { if (((target & ~1u) >= 0x08099362) && ((target & ~1u) <= 0x08099393)) { throw Recomp.JumpError("sub_8099360", 0x08099392, target); } }
                        Recomp.IndirectJump(ctx, ctx.R1);
                        return;
                    }
                } 
            }

    /// <summary>
    /// Takes a byte pointer in r0. When GetScriptVarValue(0, 0x13) sign-extends to 0x50, it stores
    /// the low byte of GetScriptVarValue(0, 0x14) through the pointer and returns 1; otherwise it
    /// returns 0.
    /// </summary>
    public static void sub_8099394(LibRecomp.RecompContext ctx) {
                uint pc = (ctx.R14 & ~1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // stmdb r13!,{r4,r14}
                unchecked {
                    uint rn = ctx.R13;
                    uint addr = rn - 8;
                    Memory.Write32(addr + 0, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = rn - 8;
                }
                // adds r4,r0,#0x0
                unchecked {
                    uint op1 = ctx.R0;
                    uint result = op1 + 0x0;
                    ctx.C = (result < op1);
                    ctx.V = ((((op1 ^ result) & (0x0 ^ result)) & 0x80000000) != 0);
                    // The pointer stays in r4 across both calls.
                    ctx.R4 = result;
                }
                // movs r0,#0x0
                ctx.R0 = 0x0;
                // movs r1,#0x13
                uint result_2 = 0x13;
                ctx.N = (result_2 & 0x80000000) != 0;
                ctx.Z = result_2 == 0;
                ctx.R1 = result_2;
                // bl GetScriptVarValue
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080993A1;
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080993A0))  { return; }
                // lsls r0,r0,#0x10
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 0x10;
                // asrs r0,r0,#0x10
                unchecked { 
                    // The same halfword sign extension as the other readers. Only the extended
                    // value is compared.
                    ctx.R0 = (uint)((int)ctx.R0 >> 0x10);
                } 
                // cmp r0,#0x50
                unchecked {
                    uint op1 = ctx.R0;
                    uint op2 = 0x50;
                    uint result = op1 - op2;
                    // Z alone decides the beq. Equality with 0x50 selects the store path.
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0);
                } 
                // beq
                if ((ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Taken-branch cost plus the fetch of the matching block.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // movs r0,#0x0
                    ctx.R0 = 0x0;
                    // movs r1,#0x14
                    uint result_7 = 0x14;
                    ctx.N = (result_7 & 0x80000000) != 0;
                    ctx.Z = result_7 == 0;
                    ctx.R1 = result_7;
                    // bl GetScriptVarValue
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080993B5;
                    // The second value is not sign-extended and no dungeon lookup is made for it.
                    Funcs.GetScriptVarValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080993B4))  { return; }
                    // strb r0,[r4,#0x0]
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // Only the low byte is stored, so a result of 0x1234 writes 0x34.
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                    // movs r0,#0x1
                    uint result_8 = 0x1;
                    ctx.N = (result_8 & 0x80000000) != 0;
                    ctx.Z = result_8 == 0;
                    ctx.R0 = result_8;
                } else {
                    // A value other than 0x50 returns 0 with nothing written.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r0,#0x0
                    uint result_5 = 0x0;
                    ctx.N = (result_5 & 0x80000000) != 0;
                    ctx.Z = result_5 == 0;
                    ctx.R0 = result_5;
                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4}
                // pop {r1}
                unchecked {
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr + 0, 0x47084708);
                    ctx.R13 = addr + 4;
                    uint addr_8 = ctx.R13;
                    // The saved return address is popped into r1, so r0 still holds the 1 or 0
                    // result.
                    ctx.R1 = Memory.Read32(addr_8 + 0, 0);
                    ctx.R13 = addr_8 + 4;
                    uint target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // Targets between 0x08099396 and 0x080993BD throw JumpError. Any other target
                    // that differs from pc goes through IndirectJump.
                    if (((target & ~1u) != (pc))) {
                        { if (((target & ~1u) >= 0x08099396) && ((target & ~1u) <= 0x080993BD)) { throw Recomp.JumpError("sub_8099394", 0x080993BC, target); } }
                        Recomp.IndirectJump(ctx, ctx.R1);
                        return;
                    }
                } 
            }

    /// <summary>
    /// Writes a flag byte at 0x020398B8: 1 when the low byte of r0 is zero and 0 otherwise. Only
    /// r14 is saved, because no callee-saved register is used.
    /// </summary>
    public static void sub_80993C0(LibRecomp.RecompContext ctx) {
                uint pc = (ctx.R14 & ~1u);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r14}
                unchecked {
                    uint rn = ctx.R13;
                    // A single word, the return address, is stored at R13 - 4.
                    Memory.Write32(rn - 4, ctx.R14);
                    ctx.R13 = rn - 4;
                }
                // lsls r0,r0,#0x18
                unchecked {
                    // Shifting left by 24 keeps only the low byte, in the top bits. For example,
                    // 0x00000100 becomes 0, and 0x000001FF becomes 0xFF000000.
                    ctx.R0 = ctx.R0 << 0x18;
                }
                // ldr r2,=0x020398B8
                ctx.R2 = 0x020398B8;
                // movs r1,#0x0
                ctx.R1 = 0x0;
                // cmp r0,#0x0
                unchecked {
                    uint op1 = ctx.R0;
                    uint op2 = 0x0;
                    uint result = op1 - op2;
                    ctx.N = (result & 0x80000000) != 0;
                    // Z is true exactly when the argument's low byte is zero. C is always true
                    // because any value is at least 0.
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((((op1 ^ op2) & (op1 ^ result)) & 0x80000000) != 0);
                } 
                // bne
                if ((!ctx.Z)) {
                    // The low byte is nonzero, so r1 keeps its 0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // movs r1,#0x1
                    uint result_2 = 0x1;
                    // The low byte is zero, so r1 becomes 1, with N and Z cleared.
                    ctx.N = (result_2 & 0x80000000) != 0;
                    ctx.Z = result_2 == 0;
                    ctx.R1 = result_2;
                }
                // strb r1,[r2,#0x0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                // Stores the 0 or 1 flag computed above to 0x020398B8.
                Memory.Write8(ctx.R2, (byte)ctx.R1);
                // pop {r0}
                uint addr = ctx.R13;
                // The saved r14 is popped into r0, so on return r0 holds the return address rather
                // than a result.
                ctx.R0 = Memory.Read32(addr + 0, 0x98B898B8);
                ctx.R13 = addr + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // Targets between 0x080993C2 and 0x080993D7 throw JumpError. Any other target that
                // differs from pc goes through IndirectJump.
                if (((target & ~1u) != (pc))) {
                    { if (((target & ~1u) >= 0x080993C2) && ((target & ~1u) <= 0x080993D7)) { throw Recomp.JumpError("sub_80993C0", 0x080993D2, target); } }
                    Recomp.IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
        }
    }

}
