/*
 * Five move-effect routines, each running a sequence of ARM Thumb instructions (quoted in the
 * comments) against a RecompContext register set: arguments come in R0 and R1, the result leaves
 * in R0, and the stack is held in memory through R13 with Memory reads and writes. Every routine
 * adds instruction costs to Scheduler.Cycles and runs Recomp.HandleEvents once the count reaches
 * Scheduler.NextEvent, at entry and, in ConversionMoveAction, on each loop pass. Before each call
 * to another Funcs routine, R14 is set to a return address; after it, Recomp.IsUnwinding is
 * checked, and the routine leaves at once, skipping its epilogue, when TryResumeAt refuses to
 * resume. Each routine ends by popping its saved return address into R1. It returns normally only
 * when that address matches the R14 seen on entry; otherwise it throws for a target inside its own
 * address range or passes the target to Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Picks at random one of up to four eight-byte entries reached through the word at R1+0x70
        /// whose first byte has bit 0 set and for which GetMoveTypeForMonster gives a nonzero low
        /// byte, records that entry's result, names it and shows a message; returns 1 in R0 if an
        /// entry was picked, 0 otherwise.
        /// </summary>
        public static void ConversionMoveAction(RecompContext ctx)
        {
            // The entry R14 with bit 0 cleared is the address the final bx must reach to count as
            // an ordinary return; bit 0 only marks Thumb state, so it is masked on both sides of
            // the comparison at the end.
            var _ret = ctx.R14 & ~1u;
            // The entry fetch cost is charged and pending events are serviced before any register
            // or memory is touched.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push r4-r7, lr
            {
                // The block starts 20 bytes below the old R13 with R4 at the lowest address and
                // R14 at the highest; pop r4-r7 and pop r1 in the epilogue read it back in this
                // same layout.
                var _v0=ctx.R13 - 20; Memory.Write32(_v0+0, ctx.R4); Memory.Write32(_v0+4, ctx.R5); Memory.Write32(_v0+8, ctx.R6); Memory.Write32(_v0+12, ctx.R7); Memory.Write32(_v0+16, ctx.R14);
                // After the five consecutive word writes, the amount CPUTiming.SequentialSaving
                // returns for that run is taken back off the cycle count.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_v0), 5);
                ctx.R13 = ctx.R13 - 20;
            }
            // movs r7, r10
            ctx.R7 = ctx.R10;
            // movs r6, r9
            ctx.R6 = ctx.R9;
            // movs r5, r8
            ctx.R5 = ctx.R8;
            // push r5-r7
            {
                // The caller's R8, R9 and R10, copied through R7, R6 and R5, go below the first
                // block, giving 32 bytes of saved registers; below these, 16 bytes are then
                // reserved as a four-word array at the new R13.
                var _v1=ctx.R13 - 12; Memory.Write32(_v1+0, ctx.R5); Memory.Write32(_v1+4, ctx.R6); Memory.Write32(_v1+8, ctx.R7);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_v1), 3);
                ctx.R13 = ctx.R13 - 12;
            }
            // sub sp, sp, #16
            ctx.R13 = ((ctx.R13)-(16));
            // movs r10, r0
            ctx.R10 = ctx.R0;
            // movs r5, r1
            ctx.R5 = ctx.R1;
            // movs r0, #0
            ctx.R0 = 0;
            // mov r8, r0
            ctx.R8 = ctx.R0;
            // ldr r7, [r5, #0x70]
            ctx.R7 = LibRecomp.Loads.Word(ctx.R5 + 112, 0x21252125u);
            // adds r0, r5, #0
            {
                // From here on R10 holds the caller's R0, R5 the caller's R1, R7 the word read at
                // R5+0x70 (112) and R8 a candidate count starting at zero; none of R5, R7 or R10
                // is reassigned later. Adding zero just copies R5 into R0, and carry and overflow
                // always come out false.
                var _rhs = 0u;
                var _lhs = ctx.R5;
                var _res = ((uint)(_lhs))+((uint)(_rhs));
                ctx.C = _res < _lhs;
                ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                ctx.R0 = (uint)(_res);
            }
            // movs r1, #0x25
            ctx.R1 = 37;
            // Only N and Z are set by movs; for 37 both are false.
            ctx.N = ((int)(ctx.R1) < 0); ctx.Z = (ctx.R1 == 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address just past the call with bit 0 set, and TryResumeAt receives the
            // same address with bit 0 cleared; every call below follows this pattern.
            ctx.R14 = 0x8059BCBu;
            // AbilityIsActive is called with R0 = R5 and R1 = 37.
            Funcs.AbilityIsActive(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059BCAu)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // Shifting left by 24 keeps only the low byte of the result, so for example 0x100
            // becomes 0 and is taken as false.
            ctx.Z = (ctx.R0 == 0);
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // A nonzero result skips the whole selection: R0 gets 0x81006F8 and control joins
                // the shared tail at L0, which returns 0.
                ctx.R0 = (0x81006F8u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Next, R4 = R7 + (0x8C << 1) = R7 + 280 becomes the first entry, R9 = R13 marks the
            // next free slot of the array, and R6 = 3 is the loop counter.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // movs r1, #0x8c
            ctx.R1 = 140;
            // lsls r1, r1, #1
            ctx.R1 = ctx.R1 << 1;
            // adds r4, r7, r1
            ctx.R4 = ctx.R7 + ctx.R1;
            // mov r9, sp
            ctx.R9 = ctx.R13;
            // movs r6, #3
            ctx.R6 = 3;
            // The body runs four times, not three: R6 goes 3, 2, 1, 0, -1, and the loop ends only
            // when the decremented value is negative. R4 therefore visits R7+280, +288, +296 and
            // +304, one entry for each of the four array slots.
            while (true)
            {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Events are checked at the top of every pass, as for any backward branch target.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // ldrb r1, [r4]
                ctx.R1 = AGBModern.Memory.Read8(ctx.R4, 0x40084008u);
                // movs r0, #1
                ctx.R0 = 1;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // Bit 0 of the entry's first byte is tested; when it is clear, the entry is
                // skipped with no call and no count change.
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // GetMoveTypeForMonster gets R0 = R5 and R1 = R4, the address of the current
                    // entry.
                    ctx.R0 = ctx.R5;
                    // adds r1, r4, #0
                    {
                        var _rhs = 0u;
                        var _lhs = ctx.R4;
                        var _res = ((uint)(_lhs))+((uint)(_rhs));
                        ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                        ctx.C = _res < _lhs;
                        ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                        ctx.R1 = (uint)(_res);
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8059BF5u;
                    Funcs.GetMoveTypeForMonster(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059BF4u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsls r0, r0, #0x18
                    ctx.R0 = ctx.R0 << 24;
                    // Again only the low byte of the result decides; zero leaves the entry out.
                    ctx.Z = (ctx.R0 == 0);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // R9 advances by 4, and the entry address is written into the slot at the
                        // old R9. Because at most four entries qualify, the writes stay within the
                        // 16 reserved bytes.
                        ctx.R0 = ctx.R9;
                        ctx.R0 = ctx.R0 + 4;
                        // mov r9, r0
                        ctx.R9 = ctx.R0;
                        {
                            var _v0=ctx.R0 - 4;
                            Memory.Write32(_v0, ctx.R4);
                            ctx.R0 = _v0 + 4;
                        }
                        // movs r1, #1
                        ctx.R1 = 1;
                        // add r8, r1
                        ctx.R8 = ctx.R8 + ctx.R1;
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // adds r4, #8
                ctx.R4 = ctx.R4 + 8;
                // subs r6, #1
                ctx.R6 = ctx.R6 - 1;
                // cmp r6, #0
                {
                    // Comparing with zero can never overflow: V is always false, and C and Z are
                    // not needed for the following branch.
                    var _lhs = ctx.R6;
                    var _rhs = 0u;
                    var _res = _lhs - _rhs;
                    ctx.N = ((int)(_res) < 0);
                    ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0);
                }
                // With V false, N != V means that R6 has its sign bit set, which first happens
                // after the fourth pass.
                if (ctx.N != ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R8 now holds the number of entries stored in the array, from 0 to 4.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, r8
            ctx.R0 = ctx.R8;
            // cmp r0, #0
            {
                // Only Z matters for the branch below; it is set when no entry qualified.
                var _lhs = ctx.R0;
                var _rhs = 0u;
                var _res = _lhs - _rhs;
                ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                ctx.C = _lhs >= _rhs;
                ctx.V = ((int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0);
            }
            // A zero count falls through to the failure path after this block, which loads
            // 0x80FE36C into R0.
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059C1Bu;
                // DungeonRandInt gets the count in R0, since R0 was loaded from R8 before the
                // compare.
                Funcs.DungeonRandInt(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059C1Au)) {
                    return;
                }
                // The result is used as a word index into the array: R4 = R13 + 4 * result. For
                // example, result 2 gives R13+8, the third stored entry, and the word loaded from
                // there is that entry's address.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // lsls r0, r0, #2
                ctx.R0 = ctx.R0 << 2;
                // mov r1, sp
                ctx.R1 = ctx.R13;
                // adds r4, r1, r0
                ctx.R4 = ctx.R1 + ctx.R0;
                // ldr r1, [r4]
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0xF017F017u);
                // adds r0, r5, #0
                {
                    var _rhs = 0u;
                    var _lhs = ctx.R5;
                    var _res = ((uint)(_lhs))+((uint)(_rhs));
                    ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                    ctx.C = _res < _lhs;
                    ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                    ctx.R0 = (uint)(_res);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059C29u;
                // GetMoveTypeForMonster is called again, now only for the chosen entry (R0 = R5,
                // R1 = entry address), and its result is stored just below.
                Funcs.GetMoveTypeForMonster(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059C28u)) {
                    return;
                }
                // The low byte of the result goes to R7+0x5C (92), a zero byte goes to R7+0x5D
                // (93), and after adding 0x9A a byte 1 is written at R7+92+154 = R7+246.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 4, 4, 2, 0);
                ctx.R1 = ctx.R7;
                // adds r1, #0x5c
                ctx.R1 = ctx.R1 + 92;
                // movs r2, #0
                ctx.R2 = 0;
                // strb r0, [r1]
                Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
                ctx.R0 = ctx.R7;
                // adds r0, #0x5d
                ctx.R0 = ctx.R0 + 93;
                // strb r2, [r0]
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R2);
                // adds r1, #0x9a
                {
                    // This add updates only C and V; N and Z are set by the movs that follows.
                    var _rhs = 154u;
                    var _lhs = ctx.R1;
                    var _res = ((uint)(_lhs))+((uint)(_rhs));
                    ctx.C = _res < _lhs;
                    ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                    ctx.R1 = (uint)(_res);
                }
                // movs r0, #1
                {
                    var _v0=(1u);
                    ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                    ctx.R0 = (uint)(_v0);
                }
                // strb r0, [r1]
                Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
                // BufferMoveName gets R0 = 0x202DE58 and R1 = the chosen entry address, reloaded
                // through R4, which still points at its slot.
                ctx.R0 = (0x202DE58u);
                // ldr r1, [r4]
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 0xFE3EFE3Eu);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059C45u;
                Funcs.BufferMoveName(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059C44u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R2 = the word stored at 0x80FE330, and R0 and R1 get the caller's original R0
                // and R1 again (from R10 and R5) for the message call.
                ctx.R0 = (0x80FE330u);
                // ldr r2, [r0]
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0x1C291C29u);
                ctx.R0 = ctx.R10;
                // adds r1, r5, #0
                {
                    var _rhs = 0u;
                    var _lhs = ctx.R5;
                    var _res = ((uint)(_lhs))+((uint)(_rhs));
                    ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                    ctx.C = _res < _lhs;
                    ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                    ctx.R1 = (uint)(_res);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059C51u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059C50u)) {
                    return;
                }
                // The success path sets R0 = 1 and jumps past the failure tail to the shared
                // epilogue at L1.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // movs r0, #1
                {
                    var _v0=(1u);
                    ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                    ctx.R0 = (uint)(_v0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            // Reached only when no entry qualified; R0 gets 0x80FE36C, the address the tail at L0
            // reads from.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = (0x80FE36Cu);

        // Shared failure tail for the active-ability path (R0 = 0x81006F8) and the empty-candidate
        // path (R0 = 0x80FE36C). It loads R2 from the word at R0, passes the caller's original R0
        // and R1, and returns 0.
        L0:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // ldr r2, [r0]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0x1C291C29u);
            ctx.R0 = ctx.R10;
            // adds r1, r5, #0
            {
                var _rhs = 0u;
                var _lhs = ctx.R5;
                var _res = ((uint)(_lhs))+((uint)(_rhs));
                ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                ctx.C = _res < _lhs;
                ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                ctx.R1 = (uint)(_res);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059C69u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059C68u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // movs r0, #0
            {
                var _v0=(0u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R0 = (uint)(_v0);
            }

        // Common epilogue; R0 already holds the result, 1 or 0, and nothing below changes it.
        L1:;
            // Discarding the 16-byte array first leaves R13 at the saved R8-R10 copies.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, #0x10
            ctx.R13 = ctx.R13 + 16;
            // pop r3-r5
            {
                // The three saved copies are read into R3-R5 and then moved back into R8-R10; R3
                // ends up holding the saved R8 value.
                var _v0 = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(_v0+0, 0x46A146A1u);
                ctx.R4 = AGBModern.Memory.Read32(_v0+4, 0x46A146A1u);
                ctx.R5 = AGBModern.Memory.Read32(_v0+8, 0x46A146A1u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_v0), 3);
                ctx.R13 = ctx.R13 + 12;
            }
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop r4-r7
            {
                // Restores R4-R7 from the first pushed block, leaving R13 at the saved return
                // address.
                var _v0 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(_v0+0, 0x47084708u);
                ctx.R5 = AGBModern.Memory.Read32(_v0+4, 0x47084708u);
                ctx.R6 = AGBModern.Memory.Read32(_v0+8, 0x47084708u);
                ctx.R7 = AGBModern.Memory.Read32(_v0+12, 0x47084708u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_v0), 4);
                ctx.R13 = ctx.R13 + 16;
            }
            // pop r1
            {
                // The saved R14 is read into R1, and R13 is now back at its value on entry.
                var _v0 = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(_v0+0, 0u);
                ctx.R13 = ctx.R13 + 4;
            }
            // bx r1
            var _jt = ctx.R1;
            // The branch cost depends on whether bit 0 of the target selects Thumb state.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0);
            if ((_jt & ~1u) != _ret)
            {
                // One unsigned compare checks both bounds: targets below 0x8059BAE wrap to large
                // values. For example, 0x8059BB0 - 0x8059BAE = 2 < 210, so it throws, while
                // 0x8059C80 gives 210 and goes to IndirectJump.
                if ((_jt & ~1u) - 0x8059BAEu < 210u)
                    throw LibRecomp.Recomp.JumpError("ConversionMoveAction", 0x8059C78u, _jt);
                LibRecomp.Recomp.IndirectJump(ctx, _jt);
            }
            return;
        }
        /// <summary>
        /// Saves R14, calls Conversion2StatusTarget with R0 and R1 exactly as received, and returns
        /// 1 whatever that call produced.
        /// </summary>
        public static void Conversion2MoveAction(RecompContext ctx)
        {
            var _ret = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {lr}
            {
                // Only R14 is saved, so R13 moves down by a single word and is restored by the
                // later pop.
                var _v0 = ctx.R13 - 4;
                Memory.Write32(_v0 + 0, ctx.R14);
                ctx.R13 = _v0;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059C87u;
            Funcs.Conversion2StatusTarget(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059C86u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // movs r0, #1
            {
                var _v0=(1u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R0 = (uint)(_v0);
            }
            // pop r1
            {
                var _v0 = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(_v0+0, 0xB570B570u);
                ctx.R13 = ctx.R13 + 4;
            }
            // bx r1
            var _jt = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0);
            if ((_jt & ~1u) != _ret)
            {
                // The same one-compare range test, covering the 10 bytes from 0x8059C82.
                if ((_jt & ~1u) - 0x8059C82u < 10u)
                    throw LibRecomp.Recomp.JumpError("Conversion2MoveAction", 0x8059C8Au, _jt);
                LibRecomp.Recomp.IndirectJump(ctx, _jt);
            }
            return;
        }
        /// <summary>
        /// When R0 and R1 are equal, shows a message and returns 0; otherwise calls
        /// BoostOffensiveStat twice, with the words stored at 0x8106A4C and 0x8106A50, and returns
        /// 1.
        /// </summary>
        public static void HelpingHandMoveAction(RecompContext ctx)
        {
            var _ret = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {r4-r6,lr}
            {
                // Four words are saved: R4-R6 for the arguments and result kept across calls, and
                // R14 for the return.
                var _v0 = ctx.R13 - 16;
                Memory.Write32(_v0 + 0, ctx.R4);
                Memory.Write32(_v0 + 4, ctx.R5);
                Memory.Write32(_v0 + 8, ctx.R6);
                Memory.Write32(_v0 + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_v0), 4);
                ctx.R13 = ctx.R13 - 16;
            }
            // movs r5, r0
            ctx.R5 = ctx.R0;
            // movs r4, r1
            ctx.R4 = ctx.R1;
            // movs r6, #0
            ctx.R6 = 0;
            // cmp r5, r4
            {
                // Only Z is computed, which is all the equality branch needs.
                var _lhs = ctx.R5;
                var _rhs = ctx.R4;
                var _res = _lhs-_rhs;
                ctx.Z = (((uint)(_res)) == 0u);
            }
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // Equal arguments: R2 = the word at 0x80FEB60 and R0 = R4. R1 still holds the
                // caller's R1, which equals R4, and R6 stays 0 as the result.
                ctx.R0 = (0x80FEB60u);
                // ldr r2, [r0]
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0xF7F8F7F8u);
                // adds r0, r4, #0
                {
                    var _rhs = 0u;
                    var _lhs = ctx.R4;
                    var _res = ((uint)(_lhs))+((uint)(_rhs));
                    ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                    ctx.C = _res < _lhs;
                    ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                    ctx.R0 = (uint)(_res);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8059CA3u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059CA2u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Different arguments: each BoostOffensiveStat call gets R0 = R5, R1 = R4, R3 = 1, and
            // R2 = the word at 0x8106A4C for the first call and at 0x8106A50, four bytes further
            // on, for the second.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = (0x8106A4Cu);
            // ldr r2, [r0]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0x1C211C21u);
            ctx.R0 = ctx.R5;
            // adds r1, r4, #0
            {
                var _rhs = 0u;
                var _lhs = ctx.R4;
                var _res = ((uint)(_lhs))+((uint)(_rhs));
                ctx.C = _res < _lhs;
                ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                ctx.R1 = (uint)(_res);
            }
            // movs r3, #1
            {
                var _v0=(1u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R3 = (uint)(_v0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059CB7u;
            Funcs.BoostOffensiveStat(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059CB6u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = (0x8106A50u);
            // ldr r2, [r0]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 0x1C211C21u);
            ctx.R0 = ctx.R5;
            // adds r1, r4, #0
            {
                var _rhs = 0u;
                var _lhs = ctx.R4;
                var _res = ((uint)(_lhs))+((uint)(_rhs));
                ctx.C = _res < _lhs;
                ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                ctx.R1 = (uint)(_res);
            }
            // movs r3, #1
            {
                var _v0=(1u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R3 = (uint)(_v0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059CC5u;
            Funcs.BoostOffensiveStat(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059CC4u)) {
                return;
            }
            // R6 = 1 marks success, since both calls completed.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // movs r6, #1
            ctx.R6 = 1;

        L0:;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // adds r0, r6, #0
            {
                // R6 is copied into R0 before the pop overwrites R6, so the result survives the
                // restore.
                var _rhs = 0u;
                var _lhs = ctx.R6;
                var _res = ((uint)(_lhs))+((uint)(_rhs));
                ctx.N = ((int)(_res) < 0); ctx.Z = (_res == 0);
                ctx.C = _res < _lhs;
                ctx.V = ((int)((_lhs ^ _res) & (_rhs ^ _res)) < 0);
                ctx.R0 = (uint)(_res);
            }
            // pop r4-r6
            {
                // Restores the caller's R4-R6 from the block pushed on entry.
                var _v0 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(_v0+0, 0x47084708u);
                ctx.R5 = AGBModern.Memory.Read32(_v0+4, 0x47084708u);
                ctx.R6 = AGBModern.Memory.Read32(_v0+8, 0x47084708u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_v0), 3);
                ctx.R13 = ctx.R13 + 12;
            }
            // pop r1
            {
                var _v0 = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(_v0+0, 0u);
                ctx.R13 = ctx.R13 + 4;
            }
            // bx r1
            var _jt = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0);
            if ((_jt & ~1u) != _ret)
            {
                // Throws only for return targets within the 74 bytes from 0x8059C8E.
                if ((_jt & ~1u) - 0x8059C8Eu < 74u)
                    throw LibRecomp.Recomp.JumpError("HelpingHandMoveAction", 0x8059CCCu, _jt);
                LibRecomp.Recomp.IndirectJump(ctx, _jt);
            }
            return;
        }
        /// <summary>
        /// Calls BoostDefensiveStat with R0 and R1 as received, R2 = the word at 0x8106A4C (the
        /// same word HelpingHandMoveAction passes first) and R3 = 2, then returns 1.
        /// </summary>
        public static void sub_8059CD8(RecompContext ctx)
        {
            var _ret = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {lr}
            {
                var _v0 = ctx.R13 - 4;
                Memory.Write32(_v0 + 0, ctx.R14);
                ctx.R13 = _v0;
            }
            // R2 first holds the address and is then overwritten by the word stored there.
            ctx.R2 = (0x8106A4Cu);
            // ldr r2, [r2]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 0xF01DF01Du);
            // movs r3, #2
            {
                var _v0=(2u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R3 = (uint)(_v0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059CE5u;
            Funcs.BoostDefensiveStat(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059CE4u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // movs r0, #1
            {
                var _v0=(1u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R0 = (uint)(_v0);
            }
            // pop r1
            {
                var _v0 = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(_v0+0, 0u);
                ctx.R13 = ctx.R13 + 4;
            }
            // bx r1
            var _jt = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0);
            if ((_jt & ~1u) != _ret)
            {
                // Throws only for return targets within the 22 bytes from 0x8059CDA.
                if ((_jt & ~1u) - 0x8059CDAu < 22u)
                    throw LibRecomp.Recomp.JumpError("sub_8059CD8", 0x8059CE8u, _jt);
                LibRecomp.Recomp.IndirectJump(ctx, _jt);
            }
            return;
        }
        /// <summary>
        /// Calls WarpTarget with R0 and R1 as received and R2 = R3 = 0, then returns 1 whatever
        /// WarpTarget did.
        /// </summary>
        public static void WarpMoveAction(RecompContext ctx)
        {
            var _ret = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // push {lr}
            {
                var _v0 = ctx.R13 - 4;
                Memory.Write32(_v0 + 0, ctx.R14);
                ctx.R13 = _v0;
            }
            // movs r2, #0
            ctx.R2 = 0;
            // movs r3, #0
            {
                var _v0=(0u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R3 = (uint)(_v0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8059CFBu;
            Funcs.WarpTarget(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8059CFAu)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // movs r0, #1
            {
                var _v0=(1u);
                ctx.N = (int)(_v0) < 0; ctx.Z = (_v0 == 0);
                ctx.R0 = (uint)(_v0);
            }
            // pop r1
            {
                var _v0 = ctx.R13;
                // The saved R14 is popped into R1, which feeds the return check below.
                ctx.R1 = AGBModern.Memory.Read32(_v0+0, 0xB5F0B5F0u);
                ctx.R13 = ctx.R13 + 4;
            }
            // bx r1
            var _jt = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jt, (_jt & 1u) != 0);
            if ((_jt & ~1u) != _ret)
            {
                // Throws only for return targets within the 14 bytes from 0x8059CF2.
                if ((_jt & ~1u) - 0x8059CF2u < 14u)
                    throw LibRecomp.Recomp.JumpError("WarpMoveAction", 0x8059CFEu, _jt);
                LibRecomp.Recomp.IndirectJump(ctx, _jt);
            }
            return;
        }
    }
}
