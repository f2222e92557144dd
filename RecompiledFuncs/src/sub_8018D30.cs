/*
 * Saves r4–r7 and lr on the emulated stack, then calls RestoreSavedWindows with r0 set to 0xE8
 * bytes past the base word stored at 0x203B210. It then picks a path from the word at base+8: the
 * paths at L0, L1, L2 (through L3) and L9 each copy 24-byte groups from guest memory at
 * 0x80DB840..0x80DB89F into the block that starts at base+0xE8. All paths meet at L5, which calls
 * ResetUnusedInputStruct and then ShowWindows(base+0xE8, 1, 1), restores the saved registers and
 * returns through the saved lr. Guest registers, the N/Z/C/V flags and Scheduler.Cycles are shared
 * state that changes in guest instruction order. Each of the three nested calls is followed by an
 * unwinding check that can end the method early.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Runs the routine against ctx and returns nothing in C#. Its results are the guest
            /// memory writes and the register values it leaves. Control ends in one of three ways:
            /// a normal return when the popped address matches the entry LR, a hand-off through
            /// IndirectJump, or an early return while unwinding.
            /// </summary>
            public static void sub_8018D30(RecompContext ctx)
            {
                // Bit 0 is cleared so that the return address popped at the end can be compared
                // with this value whether or not the Thumb bit is set. A match is treated as a
                // plain return to the caller.
                var func_entry_lr = ctx.R14 & ~1u; // entry-time LR preserved across nested bl's
                // Each block first adds its cycle cost. Here the entry cost is added, and if the
                // total has reached Scheduler.NextEvent, pending events are handled before any
                // guest state changes.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(3), (uint)(2), (uint)(1), (uint)(2), (uint)(0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes r4, r5, r6, r7 and then lr as five words (0x14 bytes), with the
                    // lowest register at the lowest address. The epilogue reads the first four
                    // words back into r4–r7 and the fifth into r0 as the return address.
                    var _va = ctx.R13;
                    var _r13 = (uint)(_va);
                    _r13 = (uint)(_r13 - (uint)(0x14)); /* r13 -= 0x14 */
                    Memory.Write32((uint)(_r13), (uint)(ctx.R4));
                    Memory.Write32((uint)(_r13 + 4u), (uint)(ctx.R5));
                    Memory.Write32((uint)(_r13 + 8u), (uint)(ctx.R6));
                    Memory.Write32((uint)(_r13 + 12u), (uint)(ctx.R7));
                    Memory.Write32((uint)(_r13 + 16u), (uint)(ctx.R14));
                    // The five stores count as one burst, so the sequential-access saving for five
                    // words is taken off the cycle total.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13, 5);
                    // R13 is lowered only after all five stores and is computed from the value
                    // read on entry. For example, 0x03007F00 becomes 0x03007EEC.
                    ctx.R13 = _va - (uint)(0x14);
                }
                // Every path below reads the word at 0x203B210 again before using it as a base,
                // rather than keeping the loaded value in a register across calls.
                ctx.R4 = (uint)((0x203B210)); /* r4 = 0x203b210 */
                ctx.R0 = (uint)(Word(ctx.R4, 0xF7EDF7EDu)); /* r0 = [r4] */
                {
                    var _vk = ctx.R0;
                    var _v0 = (0xE8u);
                    // Makes r0 = base + 0xE8, the argument passed to RestoreSavedWindows. The
                    // flags follow ADD rules.
                    var _sum = (uint)(_vk + _v0); /* r0 += 0xe8 */
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    // Carry means the 32-bit sum wrapped. For example, 0xFFFFFF20 + 0xE8 gives
                    // 0x00000008, which is below the first operand, so C is set.
                    ctx.C = _sum < _vk;
                    // Overflow means both operands had the same sign and the sum does not. For
                    // example, 0x7FFFFFF0 + 0xE8 = 0x800000D8 sets V.
                    ctx.V = (int)((_vk ^ _sum) & (_v0 ^ _sum)) < 0;
                    ctx.R0 = (uint)(_sum);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                // The callee receives a return address with bit 0 set. The resume check below uses
                // the same address with bit 0 clear.
                ctx.R14 = 0x8018D3Du; /* lr = 0x8018d3d */
                Funcs.RestoreSavedWindows(ctx);
                // If the call ended by unwinding, execution continues here only when TryResumeAt
                // accepts 0x8018D3C. Otherwise the method returns at once, skipping everything
                // after this point, including the register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018D3Cu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(2), (uint)(0), (uint)(1), (uint)(1), (uint)(1));
                ctx.R0 = (uint)(Word(ctx.R4, 0x38123812u)); /* r0 = [r4] */
                // Reads the base again, then the word at base+8. This word chooses which copy path
                // runs.
                ctx.R0 = (uint)(Word(ctx.R0 + 8u, 0x280A280Au)); /* r0 = [r0, 8] */
                // Subtracting 18 maps selector values 18..28 to 0..10. Smaller values wrap to
                // large unsigned numbers; for example, 5 - 18 gives 0xFFFFFFF3.
                ctx.R0 = (uint)(ctx.R0 - (((18)) & 0xFFFFFFFF)); /* r0 -= 0x12 */
                {
                    var _vb = ctx.R0;
                    var _vc = ((10u));
                    // Only Z and C are produced, because the branch below tests just these two. C
                    // is set when no borrow occurs, that is, when r0 >= 10 unsigned.
                    var _vd = (uint)(_vb - _vc);
                    ctx.Z = _vd == 0;
                    ctx.C = _vb >= _vc;
                }
                // C && !Z is the unsigned "higher" test, so r0 > 10 goes straight to L9; this
                // covers a selector below 18 or above 28. A selector of 28 gives r0 = 10, which
                // sets Z and stays on the table path.
                if (ctx.C && !ctx.Z)
                {
                    // The taken branch is charged here before the jump; the fall-through pays its
                    // own charge below.
                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(0), (uint)(0), (uint)(0), (uint)(0));
                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                    goto L9;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(2), (uint)(1), (uint)(2), (uint)(0), (uint)(2));
                // Turns the index into a byte offset into a table of 32-bit entries at 0x8018D5C.
                // For example, a selector of 20 gives index 2, which reads the entry at 0x8018D64.
                ctx.R0 = (uint)(ctx.R0 << 2); /* r0 <<= 2 */
                ctx.R1 = (uint)((0x08018D5Cu)); /* r1 = 0x8018d5c */
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                }
                // Reads the target address from the table. For indices 0..10 the read falls within
                // 0x8018D5C..0x8018D87.
                ctx.R0 = (uint)(Word(ctx.R0, 0x00000000u)); /* r0 = [r0] */
                // Keeps the raw entry, including bit 0, for the error report below.
                var _ve = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                // Bit 0 of the entry is masked off before matching, so an entry with or without
                // the Thumb bit picks the same label. Only four targets are listed; any other
                // value throws SwitchError with the dispatch address 0x8018D50 and the raw entry.
                switch (_ve & ~1u)
                {
                    case 0x8018D88u: goto L0;
                    case 0x8018DDCu: goto L1;
                    case 0x8018E24u: goto L2;
                    // This entry leads to the same L9 path as the out-of-range case above.
                    case 0x8018E44u: goto L9;
                    default: throw SwitchError("sub_8018D30", 0x8018D50u, _ve);
                }
                // L0 makes four 24-byte copies. Each is two 12-byte three-register load/store
                // pairs that advance the source and destination pointers. The net result is
                // base+0xE8 from 0x80DB870, base+0x100 from 0x80DB888 and base+0x118 from
                // 0x80DB840.
                L0:
                Scheduler.Cycles += 16 + CPUTiming.ROMFetch((uint)(9), (uint)(4), (uint)(5), (uint)(19), (uint)(5));
                // r3 holds 0x203B210 until it is reused as 0x100 further down, so each destination
                // is rebuilt from the current base word.
                ctx.R3 = (uint)((0x203B210)); /* r3 = 0x203b210 */
                ctx.R1 = (uint)(Word(ctx.R3, 0x31E831E8u)); /* r1 = [r3] */
                ctx.R2 = 0x80DB840u; /* r2 = 0x80db840 */
                {
                    // The first destination is base+0xE8. This add leaves the flags alone.
                    ctx.R1 = (uint)(ctx.R1 + ((0xE8) /* r1 += 0xe8 */));
                }
                // The copy walks r0, not r2. r2 therefore still holds 0x80DB840 afterwards, and
                // the second copy below reads the same 24 bytes again.
                ctx.R0 = (uint)(ctx.R2); /* r0 = r2 */
                {
                    // Loads three words from the source in ascending address order, takes off the
                    // three-word sequential saving, and leaves the source pointer 12 bytes further
                    // on.
                    var _vf = ctx.R0;
                    var _addr = (uint)(_vf);
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC8B0C8B0u))); /* r4 = [r0] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC8B0C8B0u))); /* r5 = [r0, 4] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC8B0C8B0u))); /* r6 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_vf + ((12) /* r0 += 0xc */));
                }
                {
                    // Stores the three loaded words at the destination in the same order and
                    // advances it by 12. Two such load/store pairs move one 24-byte group.
                    var _vu = ctx.R1;
                    var _addr = (uint)(_vu);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R4)); /* [r1] = r4 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R5)); /* [r1, 4] = r5 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R6)); /* [r1, 8] = r6 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_vu + ((12) /* r1 += 0xc */));
                }
                {
                    var _vg = ctx.R0;
                    var _addr = (uint)(_vg);
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x68186818u))); /* r4 = [r0] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x68186818u))); /* r5 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x68186818u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_vg + ((12) /* r0 += 0xc */));
                }
                {
                    var _vv = ctx.R1;
                    var _addr = (uint)(_vv);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R4)); /* [r1] = r4 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R5)); /* [r1, 4] = r5 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_vv + ((12) /* r1 += 0xc */));
                }
                ctx.R0 = (uint)(Word(ctx.R3, 0x760076u)); /* r0 = [r3] */
                ctx.R6 = (uint)((0x8C)); /* r6 = 0x8c */
                // 0x8C << 1 = 0x118, so this destination is base+0x118.
                ctx.R6 = (uint)(ctx.R6 << 1); /* r6 <<= 1 */
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R6);
                }
                {
                    // r2 is used as the source pointer here, starting from 0x80DB840.
                    var _vw = ctx.R2;
                    var _addr = (uint)(_vw);
                    ctx.R1 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xCAE0CAE0u))); /* r1 = [r2] */
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xCAE0CAE0u))); /* r4 = [r2, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xCAE0CAE0u))); /* r7 = [r2, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    // This is the first step that advances r2; after two steps it reaches
                    // 0x80DB858. This path overwrites r2 with data before reading from it again.
                    ctx.R2 = (uint)(_vw + ((12) /* r2 += 0xc */));
                }
                {
                    var _vx = ctx.R0;
                    var _addr = (uint)(_vx);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R1)); /* [r0] = r1 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R4)); /* [r0, 4] = r4 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r0, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_vx + ((12) /* r0 += 0xc */));
                }
                {
                    var _vy = ctx.R2;
                    var _addr = (uint)(_vy);
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x68196819u))); /* r5 = [r2] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x68196819u))); /* r6 = [r2, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x68196819u))); /* r7 = [r2, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R2 = (uint)(_vy + ((12) /* r2 += 0xc */));
                }
                {
                    var _vz = ctx.R0;
                    var _addr = (uint)(_vz);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R5)); /* [r0] = r5 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r0, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r0, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_vz + ((12) /* r0 += 0xc */));
                }
                // r1 returns to base+0xE8, so the group copied from 0x80DB870 replaces the 24
                // bytes the first copy wrote there.
                ctx.R1 = (uint)(Word(ctx.R3, 0x48094809u)); /* r1 = [r3] */
                {
                    ctx.R1 = (uint)(ctx.R1 + ((0xE8) /* r1 += 0xe8 */));
                }
                // The third source group starts at 0x80DB870 and the fourth, below, at 0x80DB888.
                ctx.R0 = (uint)((0x80DB870u)); /* r0 = 0x80db870 */
                {
                    var _aa = ctx.R0;
                    var _addr = (uint)(_aa);
                    ctx.R2 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC8C4C8C4u))); /* r2 = [r0] */
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC8C4C8C4u))); /* r4 = [r0, 4] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC8C4C8C4u))); /* r5 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_aa + ((12) /* r0 += 0xc */));
                }
                {
                    var _ab = ctx.R1;
                    var _addr = (uint)(_ab);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R2)); /* [r1] = r2 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R4)); /* [r1, 4] = r4 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R5)); /* [r1, 8] = r5 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ab + ((12) /* r1 += 0xc */));
                }
                {
                    var _ac = ctx.R0;
                    var _addr = (uint)(_ac);
                    ctx.R2 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x68196819u))); /* r2 = [r0] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x68196819u))); /* r6 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x68196819u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ac + ((12) /* r0 += 0xc */));
                }
                {
                    var _ad = ctx.R1;
                    var _addr = (uint)(_ad);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R2)); /* [r1] = r2 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r1, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ad + ((12) /* r1 += 0xc */));
                }
                ctx.R1 = (uint)(Word(ctx.R3, 0x5B005Bu)); /* r1 = [r3] */
                // 0x80 << 1 = 0x100. From here r3 no longer holds 0x203B210, which is why the base
                // word was loaded into r1 first.
                ctx.R3 = (uint)((0x80)); /* r3 = 0x80 */
                ctx.R3 = (uint)(ctx.R3 << 1); /* r3 <<= 1 */
                {
                    var _ay = ctx.R1;
                    var _v0 = ctx.R3;
                    // Flag-setting add giving r1 = base+0x100. It uses the same ADD rules as the
                    // add before RestoreSavedWindows, and this method does not read these flags
                    // afterwards.
                    var _sum = (uint)(_ay + _v0);
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _ay;
                    ctx.V = (int)((_ay ^ _sum) & (_v0 ^ _sum)) < 0;
                    ctx.R1 = (uint)(_sum);
                }
                ctx.R0 = (uint)((0x80DB888u)); /* r0 = 0x80db888 */
                {
                    var _az = ctx.R0;
                    var _addr = (uint)(_az);
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC88CC88Cu))); /* r4 = [r0] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC88CC88Cu))); /* r5 = [r0, 4] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC88CC88Cu))); /* r6 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_az + ((12) /* r0 += 0xc */));
                }
                {
                    var _ba = ctx.R1;
                    var _addr = (uint)(_ba);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R4)); /* [r1] = r4 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R5)); /* [r1, 4] = r5 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R6)); /* [r1, 8] = r6 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ba + ((12) /* r1 += 0xc */));
                }
                {
                    var _bb = ctx.R0;
                    var _addr = (uint)(_bb);
                    // r3 is reused as a plain data register for the middle word of this group.
                    ctx.R2 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xE04DE04Du))); /* r2 = [r0] */
                    ctx.R3 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xE04DE04Du))); /* r3 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xE04DE04Du))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_bb + ((12) /* r0 += 0xc */));
                }
                {
                    var _bc = ctx.R1;
                    var _addr = (uint)(_bc);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R2)); /* [r1] = r2 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R3)); /* [r1, 4] = r3 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_bc + ((12) /* r1 += 0xc */));
                }
                // L0 ends by joining the shared tail at L5.
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                goto L5;
                // L1 writes 0x80DB840 to base+0xE8, base+0x100 and base+0x118. It then enters L3,
                // which overwrites base+0x100 with the group from 0x80DB888.
                L1:
                Scheduler.Cycles += 13 + CPUTiming.ROMFetch((uint)(9), (uint)(3), (uint)(5), (uint)(14), (uint)(5));
                ctx.R3 = (uint)((0x203B210)); /* r3 = 0x203b210 */
                ctx.R1 = (uint)(Word(ctx.R3, 0x31E831E8u)); /* r1 = [r3] */
                ctx.R2 = 0x80DB840u; /* r2 = 0x80db840 */
                {
                    // Destination base+0xE8, as in L0.
                    ctx.R1 = (uint)(ctx.R1 + ((0xE8) /* r1 += 0xe8 */));
                }
                // r2 is not moved by this copy, so it still points at 0x80DB840 for the copies
                // that follow.
                ctx.R0 = (uint)(ctx.R2); /* r0 = r2 */
                {
                    var _ae = ctx.R0;
                    var _addr = (uint)(_ae);
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC8B0C8B0u))); /* r4 = [r0] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC8B0C8B0u))); /* r5 = [r0, 4] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC8B0C8B0u))); /* r6 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ae + ((12) /* r0 += 0xc */));
                }
                {
                    var _af = ctx.R1;
                    var _addr = (uint)(_af);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R4)); /* [r1] = r4 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R5)); /* [r1, 4] = r5 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R6)); /* [r1, 8] = r6 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_af + ((12) /* r1 += 0xc */));
                }
                {
                    var _ag = ctx.R0;
                    var _addr = (uint)(_ag);
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x68196819u))); /* r4 = [r0] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x68196819u))); /* r5 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x68196819u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ag + ((12) /* r0 += 0xc */));
                }
                {
                    var _ah = ctx.R1;
                    var _addr = (uint)(_ah);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R4)); /* [r1] = r4 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R5)); /* [r1, 4] = r5 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ah + ((12) /* r1 += 0xc */));
                }
                ctx.R1 = (uint)(Word(ctx.R3, 0x640064u)); /* r1 = [r3] */
                // r4 = 0x100 is kept after this add, because the last destination, base+0x100
                // again, is rebuilt from it before L3.
                ctx.R4 = (uint)((0x80)); /* r4 = 0x80 */
                ctx.R4 = (uint)(ctx.R4 << 1); /* r4 <<= 1 */
                {
                    ctx.R1 = (uint)(ctx.R1 + ctx.R4);
                }
                // The source is reset to 0x80DB840, so base+0x100 first gets the same bytes as
                // base+0xE8.
                ctx.R0 = (uint)(ctx.R2); /* r0 = r2 */
                {
                    var _ai = ctx.R0;
                    var _addr = (uint)(_ai);
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC8E0C8E0u))); /* r5 = [r0] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC8E0C8E0u))); /* r6 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC8E0C8E0u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ai + ((12) /* r0 += 0xc */));
                }
                {
                    var _aj = ctx.R1;
                    var _addr = (uint)(_aj);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R5)); /* [r1] = r5 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r1, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_aj + ((12) /* r1 += 0xc */));
                }
                {
                    var _ak = ctx.R0;
                    var _addr = (uint)(_ak);
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x68186818u))); /* r5 = [r0] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x68186818u))); /* r6 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x68186818u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ak + ((12) /* r0 += 0xc */));
                }
                {
                    var _al = ctx.R1;
                    var _addr = (uint)(_al);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R5)); /* [r1] = r5 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r1, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_al + ((12) /* r1 += 0xc */));
                }
                ctx.R0 = (uint)(Word(ctx.R3, 0x760076u)); /* r0 = [r3] */
                ctx.R6 = (uint)((0x8C)); /* r6 = 0x8c */
                // Destination base+0x118 (0x8C << 1), the same offset L0 uses.
                ctx.R6 = (uint)(ctx.R6 << 1); /* r6 <<= 1 */
                {
                    ctx.R0 = (uint)(ctx.R0 + ctx.R6);
                }
                {
                    // r2 still equals 0x80DB840 here. These two steps move it to 0x80DB858.
                    var _bd = ctx.R2;
                    var _addr = (uint)(_bd);
                    ctx.R1 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xCAC2CAC2u))); /* r1 = [r2] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xCAC2CAC2u))); /* r5 = [r2, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xCAC2CAC2u))); /* r7 = [r2, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R2 = (uint)(_bd + ((12) /* r2 += 0xc */));
                }
                {
                    var _be = ctx.R0;
                    var _addr = (uint)(_be);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R1)); /* [r0] = r1 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R5)); /* [r0, 4] = r5 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r0, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_be + ((12) /* r0 += 0xc */));
                }
                {
                    var _bf = ctx.R2;
                    var _addr = (uint)(_bf);
                    ctx.R1 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x68196819u))); /* r1 = [r2] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x68196819u))); /* r6 = [r2, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x68196819u))); /* r7 = [r2, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R2 = (uint)(_bf + ((12) /* r2 += 0xc */));
                }
                {
                    var _bg = ctx.R0;
                    var _addr = (uint)(_bg);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R1)); /* [r0] = r1 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r0, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r0, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_bg + ((12) /* r0 += 0xc */));
                }
                ctx.R1 = (uint)(Word(ctx.R3, 0x48024802u)); /* r1 = [r3] */
                {
                    var _am = ctx.R1;
                    var _v0 = ctx.R4;
                    // Rebuilds base+0x100 in r1 with a flag-setting add. This method does not read
                    // these flags before they are set again.
                    var _sum = (uint)(_am + _v0);
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _am;
                    ctx.V = (int)((_am ^ _sum) & (_v0 ^ _sum)) < 0;
                    ctx.R1 = (uint)(_sum);
                }
                // Enters L3 with r0 = 0x80DB888 and r1 = base+0x100, so that group overwrites the
                // copy just made to base+0x100.
                ctx.R0 = (uint)((0x80DB888u)); /* r0 = 0x80db888 */
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                goto L3;
                // L2 sets r1 = base+0x118 and r0 = 0x80DB858, then runs the L3 copy, so only this
                // one 24-byte group is written on this path.
                L2:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch((uint)(4), (uint)(2), (uint)(1), (uint)(1), (uint)(2));
                ctx.R0 = (uint)((0x203B210)); /* r0 = 0x203b210 */
                ctx.R1 = (uint)(Word(ctx.R0, 0x400040u)); /* r1 = [r0] */
                ctx.R0 = (uint)((0x8C)); /* r0 = 0x8c */
                ctx.R0 = (uint)(ctx.R0 << 1); /* r0 <<= 1 */
                {
                    var _an = ctx.R1;
                    var _v0 = ctx.R0;
                    // The operands are added as r0 + r1. The sum is the same either way, and the
                    // carry is tested against r0.
                    var _sum = (uint)(_v0 + _an);
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _v0;
                    ctx.V = (int)((_v0 ^ _sum) & (_an ^ _sum)) < 0;
                    ctx.R1 = (uint)(_sum);
                }
                ctx.R0 = 0x080DB858u; /* r0 = 0x80db858 */
                // Shared copy of one 24-byte group from r0 to r1. L1 and L2 enter it with
                // different source and destination values. It overwrites r2–r7 and leaves r0 and
                // r1 each 24 bytes further on.
                L3:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(0), (uint)(0), (uint)(1), (uint)(3), (uint)(1));
                {
                    var _ao = ctx.R0;
                    var _addr = (uint)(_ao);
                    ctx.R2 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC8E0C8E0u))); /* r2 = [r0] */
                    ctx.R3 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC8E0C8E0u))); /* r3 = [r0, 4] */
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC8E0C8E0u))); /* r4 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ao + ((12) /* r0 += 0xc */));
                }
                {
                    var _ap = ctx.R1;
                    var _addr = (uint)(_ap);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R2)); /* [r1] = r2 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R3)); /* [r1, 4] = r3 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R4)); /* [r1, 8] = r4 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ap + ((12) /* r1 += 0xc */));
                }
                {
                    var _aq = ctx.R0;
                    var _addr = (uint)(_aq);
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xE016E016u))); /* r5 = [r0] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xE016E016u))); /* r6 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xE016E016u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_aq + ((12) /* r0 += 0xc */));
                }
                {
                    var _ar = ctx.R1;
                    var _addr = (uint)(_ar);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R5)); /* [r1] = r5 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r1, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ar + ((12) /* r1 += 0xc */));
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                // L3 continues into the shared tail at L5.
                goto L5;
                // L9 fills four consecutive 24-byte groups, starting at base+0xE8, with the same
                // bytes from 0x80DB840.
                L9:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(3), (uint)(2), (uint)(2), (uint)(0), (uint)(2));
                ctx.R0 = (uint)((0x203B210)); /* r0 = 0x203b210 */
                // r12 keeps the address 0x203B210 so that r5 can be reloaded from it on each
                // iteration, because r5 is reused as a data register inside the copy.
                ctx.R12 = (uint)(ctx.R0); /* r12 = r0 */
                ctx.R4 = 0x080DB840u; /* r4 = 0x80db840 */
                // r3 is the running byte offset and r2 the counter. With r2 starting at 3, the
                // body runs four times at offsets 0, 24, 48 and 72, writing base+0xE8 through
                // base+0x147.
                ctx.R3 = (uint)((0u)); /* r3 = 0 */
                ctx.R2 = (uint)((3u)); /* r2 = 3 */
                L10:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch((uint)(6), (uint)(0), (uint)(2), (uint)(3), (uint)(2));
                // Pending events are handled at the top of every iteration, so the loop never runs
                // more than one iteration past Scheduler.NextEvent without handling them.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R5 = (uint)(ctx.R12); /* r5 = r12 */
                ctx.R1 = (uint)(Word(ctx.R5, 0x31E831E8u)); /* r1 = [r5] */
                {
                    // The destination for this iteration is base + offset + 0xE8, and the base
                    // word is read again on every pass.
                    ctx.R1 = (uint)(ctx.R1 + ctx.R3);
                }
                {
                    ctx.R1 = (uint)(ctx.R1 + ((0xE8) /* r1 += 0xe8 */));
                }
                // r4 is never advanced, so every iteration copies the same 24 source bytes.
                ctx.R0 = (uint)(ctx.R4); /* r0 = r4 */
                {
                    var _ao = ctx.R0;
                    var _addr = (uint)(_ao);
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr), (uint)(0xC8E0C8E0u))); /* r5 = [r0] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0xC8E0C8E0u))); /* r6 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0xC8E0C8E0u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_ao + ((12) /* r0 += 0xc */));
                }
                {
                    var _ap = ctx.R1;
                    var _addr = (uint)(_ap);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R5)); /* [r1] = r5 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r1, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ap + ((12) /* r1 += 0xc */));
                }
                {
                    var _aq = ctx.R0;
                    var _addr = (uint)(_aq);
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x33183318u))); /* r5 = [r0] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x33183318u))); /* r6 = [r0, 4] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x33183318u))); /* r7 = [r0, 8] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R0 = (uint)(_aq + ((12) /* r0 += 0xc */));
                }
                {
                    var _ar = ctx.R1;
                    var _addr = (uint)(_ar);
                    Memory.Write32((uint)(_addr), (uint)(ctx.R5)); /* [r1] = r5 */
                    Memory.Write32((uint)(_addr + 4u), (uint)(ctx.R6)); /* [r1, 4] = r6 */
                    Memory.Write32((uint)(_addr + 8u), (uint)(ctx.R7)); /* [r1, 8] = r7 */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 3);
                    ctx.R1 = (uint)(_ar + ((12) /* r1 += 0xc */));
                }
                // The offset moves on by one 24-byte group before the counter is decremented and
                // tested.
                ctx.R3 = (uint)(ctx.R3 + ((24) /* r3 += 0x18 */));
                ctx.R2 = (uint)(ctx.R2 - 1u); /* r2 -= 1 */
                {
                    var _at = ctx.R2;
                    var _v0 = ((0u));
                    // Compare with 0. For a zero operand V always comes out clear, so the N == V
                    // test below reduces to r2 being non-negative.
                    var _diff = (uint)(_at - _v0);
                    ctx.N = (int)_diff < 0;
                    ctx.Z = _diff == 0;
                    ctx.C = _at >= _v0;
                    ctx.V = (int)((_at ^ _v0) & (_at ^ _diff)) < 0;
                }
                // N == V is the signed greater-or-equal test, so the loop repeats while r2 >= 0.
                // Trace: r2 goes to 2, 1 and 0, repeating each time, then to 0xFFFFFFFF, which
                // sets N and ends the loop.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                    goto L10;
                }
                // Shared tail, reached from L0, from L3 and when the L9 loop ends.
                L5:
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(2), (uint)(0), (uint)(0), (uint)(0), (uint)(0));
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                // Same call pattern as the first call: an odd return address for the callee and
                // the even address for the resume check.
                ctx.R14 = 0x8018E6Du; /* lr = 0x8018e6d */
                // No arguments are prepared for this call, so r0–r7 hold whatever the chosen path
                // left in them.
                Funcs.ResetUnusedInputStruct(ctx);
                // An unwinding call that TryResumeAt does not accept at 0x8018E6C ends this method
                // here, without restoring r4–r7 or popping the frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018E6Cu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(5), (uint)(1), (uint)(1), (uint)(1), (uint)(1));
                ctx.R0 = (uint)((0x203B210)); /* r0 = 0x203b210 */
                ctx.R0 = (uint)(Word(ctx.R0, 0x21012101u)); /* r0 = [r0] */
                {
                    var _au = ctx.R0;
                    var _v0 = ((0xE8));
                    // r0 = base + 0xE8 again, the same value passed to RestoreSavedWindows. Only C
                    // and V are set by this add; N and Z are set just after by the move of 1 into
                    // r2.
                    var _sum = (uint)(_v0 + _au);
                    ctx.C = _sum < _v0;
                    ctx.V = (int)((_v0 ^ _sum) & (_au ^ _sum)) < 0;
                    ctx.R0 = (uint)(_sum);
                }
                // ShowWindows receives r0 = base+0xE8, r1 = 1 and r2 = 1.
                ctx.R1 = (uint)((1)); /* r1 = 1 */
                {
                    var _v = (1u);
                    ctx.N = (int)_v < 0;
                    ctx.Z = _v == 0;
                    ctx.R2 = (uint)(_v);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch((uint)(1), (uint)(1), (uint)(0), (uint)(0), (uint)(0));
                ctx.R14 = 0x8018E7Bu; /* lr = 0x8018e7b */
                Funcs.ShowWindows(ctx);
                // Same resume check for the ShowWindows call, at 0x8018E7A.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8018E7Au)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch((uint)(0), (uint)(0), (uint)(1), (uint)(1), (uint)(1));
                {
                    // Restores r4–r7 from the first four words the prologue pushed, then raises
                    // R13 by 16 so it points at the saved lr.
                    var _av = ctx.R13;
                    var _addr = (uint)(_av);
                    ctx.R4 = (uint)(Memory.Read32((uint)(_addr), (uint)(0x47004700u))); /* r4 = [r13] */
                    ctx.R5 = (uint)(Memory.Read32((uint)(_addr + 4u), (uint)(0x47004700u))); /* r5 = [r13, 4] */
                    ctx.R6 = (uint)(Memory.Read32((uint)(_addr + 8u), (uint)(0x47004700u))); /* r6 = [r13, 8] */
                    ctx.R7 = (uint)(Memory.Read32((uint)(_addr + 12u), (uint)(0x47004700u))); /* r7 = [r13, 12] */
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(_addr), 4);
                    ctx.R13 = (uint)(_av + ((16) /* r13 += 0x10 */));
                }
                ctx.R0 = (uint)(Memory.Read32(ctx.R13, 0xB210B210u)); // pop {r0} — return slot for the entry LR
                // After this pop R13 is back at its value on entry, 0x14 above the lowered value
                // the prologue set.
                ctx.R13 = (uint)(ctx.R13 + ((4)));
                var _rr = ctx.R0;
                // The jump cost depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(_rr, (_rr & 1u) != 0u);
                // A target equal to the entry LR is a normal return, so the C# method simply ends.
                if ((_rr & ~1u) == func_entry_lr) { goto L_exit; }
                // The unsigned subtraction lets one compare cover 0x8018D32..0x8018E87, which is
                // 342 bytes. A target inside that range, other than the entry LR, throws JumpError
                // with the return site 0x8018E7E. Targets below 0x8018D32 wrap to large values and
                // pass this test.
                if ((_rr & ~1u) - 0x8018D32u < 342u) { throw JumpError("sub_8018D30", 0x8018E7Eu, _rr); }
                // Any other target is handed to IndirectJump with the current context, so
                // execution continues wherever that address leads.
                IndirectJump(ctx, _rr);
                L_exit:;
                ;
            }

        }
    }
}
