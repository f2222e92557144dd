/*
 * Picks a run of zero bytes sized to the id in R0, claims the first of 16 entity slots that
 * EntityIsValid reports as zero, fills that entity in for the id, and returns its pointer in R0,
 * or 0 on failure. GetBodySize supplies the run length. A scan of a 16-byte window at a fixed base
 * chooses the start index. GetMonsterApparentID and GetSpriteData supply field values, and
 * sub_8045ACC runs before a shared counter is stamped into the entity. All arguments and results
 * travel in ctx registers. R4–R7, R8–R10 and the return address are pushed on the emulated stack
 * and popped on exit.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {

public static partial class Funcs {
public static partial class Original {
    public static void sub_804550C(RecompContext ctx)
    {
    // The low bit is cleared so this can be compared with the popped target at exit, which is
    // masked the same way.
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Pushes R4–R7 then R14 upward from sp-20, 20 bytes; the final pop reads them back in the same
    // order.
    uint _sp = ctx.R13;
    uint _base = _sp - 20u;
    Memory.Write32(_base, ctx.R4);
    Memory.Write32(_base + 4u, ctx.R5);
    Memory.Write32(_base + 8u, ctx.R6);
    Memory.Write32(_base + 12u, ctx.R7);
    Memory.Write32(_base + 16u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_base, 5);
    ctx.R13 = _sp - 20u;
    // R8–R10 are copied into R5–R7 so they can be pushed as a second 12-byte block; on exit they
    // come back through R3–R5.
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
    uint _sp_1 = ctx.R13;
    uint _base_1 = _sp_1 - 12u;
    Memory.Write32(_base_1, ctx.R5);
    Memory.Write32(_base_1 + 4u, ctx.R6);
    Memory.Write32(_base_1 + 8u, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_base_1, 3);
    ctx.R13 = _sp_1 - 12u;
    // Reserves 8 scratch bytes: [sp] holds the value later written to entity+104, and [sp+4] keeps
    // the table offset across calls.
    ctx.R13 = ctx.R13 - 8u;
    // Sign-extends the low 16 bits of the argument, e.g. 0x0001FFFF becomes 0xFFFFFFFF. R8 then
    // holds this id unchanged until the epilogue.
    ctx.R0 <<= 16;
    ctx.R0 = (uint)((int)ctx.R0 >> 16);
    ctx.R8 = ctx.R0;
    // R9 = -1 (0xFFFFFFFF) means no start index found; the scan below overwrites it only on
    // success.
    ctx.R0 = 1u;
    uint negOperand = ctx.R0;
    uint negResult = 0u - negOperand;
    ctx.N = (int)negResult < 0;
    ctx.Z = negResult == 0u;
    ctx.C = 0u >= negOperand;
    ctx.V = (int)(negOperand & negResult) < 0;
    ctx.R0 = negResult;
    ctx.R9 = ctx.R0;
    ctx.R0 = ctx.R8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 is set to the address the callee returns to. If unwinding is in progress and resuming
    // there fails, the function returns at once and skips the rest.
    ctx.R14 = 134501675u;
// FUNC GetBodySize();
    Funcs.GetBodySize(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134501674u)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
    // The size is truncated to a byte, 0..255. R3 = 16 - size is the last start index tried, so a
    // run never passes index 15. Example: size 3 gives starts 0..13, and a run at 13 covers 13, 14
    // and 15. If size exceeds 16, R3 is negative and the loop exits at once, leaving R9 at -1.
    ctx.R0 <<= 24;
    ctx.R7 = ctx.R0 >> 24;
    ctx.R5 = 0u;
    ctx.R0 = 16u;
    ctx.R3 = ctx.R0 - ctx.R7;
    ctx.R4 = 33746550u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    while (true) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint index = ctx.R5;
        uint limit = ctx.R3;
        // Signed compare: the scan stops once index > limit.
        uint indexDiff = index - limit;
        ctx.N = (int)indexDiff < 0;
        ctx.Z = indexDiff == 0u;
        ctx.V = (int)((index ^ limit) & (index ^ indexDiff)) < 0;
        if (!ctx.Z && ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R2 = 0u;
        // The inner count is skipped when size <= 0. Since size is a byte, that means only 0, in
        // which case R2 = 0 matches and start 0 is chosen.
        uint run = ctx.R2;
        uint size = ctx.R7;
        uint runDiff = run - size;
        ctx.N = (int)runDiff < 0;
        ctx.V = (int)((run ^ size) & (run ^ runDiff)) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = ctx.R5 + ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Counts consecutive zero bytes from base+index. It stops at the first nonzero byte or
            // when the count reaches size.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R1, 3505967352u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R1 + 1u;
                ctx.R2 = ctx.R2 + 1u;
                uint count = ctx.R2;
                uint needed = ctx.R7;
                uint countDiff = count - needed;
                ctx.N = (int)countDiff < 0;
                ctx.V = (int)((count ^ needed) & (count ^ countDiff)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
            }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // A start is accepted only when the count equals size. Example: size 2, bytes 1,0,0 →
        // index 0 counts 0, index 1 counts 2, so R9 = 1.
        ctx.Z = ctx.R2 - ctx.R7 == 0u;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R9 = ctx.R5;
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R5 = ctx.R5 + 1u;
    }
    // Compares R9 with -1 to tell whether a run was found.
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    ctx.R0 = 1u;
    ctx.R0 = 0u - ctx.R0;
    uint start = ctx.R9;
    uint notFound = ctx.R0;
    uint startDiff = start - notFound;
    ctx.Z = startDiff == 0u;
    ctx.C = start >= notFound;
    ctx.V = (int)((start ^ notFound) & (start ^ startDiff)) < 0;
    bool spawned = false;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 0, 1);
        // Slot-loop state: R5 is the slot 0..15 and R10 holds 1, written to several fields. R2 is
        // the info offset, starting at 3772 and growing by 520 per slot. [sp] gets start*16+160,
        // e.g. start 2 gives 192.
        ctx.R5 = 0u;
        ctx.R1 = 1u;
        ctx.R10 = ctx.R1;
        ctx.R2 = 3772u;
        ctx.R3 = ctx.R9;
        ctx.R0 = ctx.R3 << 4;
        ctx.R0 = ctx.R0 + 160u;
        Memory.Write32(ctx.R13, ctx.R0);
        while (true) {
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 5, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The entity pointer is the word at (word at 33797144) + 79244 + slot*4.
            ctx.R1 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R1, 1261783861u);
            ctx.R1 = ctx.R5 << 2;
            ctx.R3 = 79244u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R4 = Loads.Word(ctx.R0, 2449576449u);
            uint entity = ctx.R4;
            ctx.N = (int)entity < 0;
            ctx.Z = entity == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = entity;
            // R2 is saved because the call may change it; it is reloaded right after.
            Memory.Write32(ctx.R13 + 4u, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134501777u;
// FUNC EntityIsValid();
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134501776u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 <<= 24;
            ctx.R6 = ctx.R0 >> 24;
            ctx.R2 = Loads.Word(ctx.R13 + 4u, 3513045348u);
            ctx.Z = ctx.R6 == 0u;
            // A nonzero result moves on to the next slot; a zero result claims this one.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 6, 5, 2, 0);
                ctx.R0 = ctx.R10;
                // Writes 1 at entity+0, the slot number at +36, and R6 (zero here) at +34.
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 36u;
                Memory.Write8(ctx.R0, (byte)ctx.R5);
                ctx.R0 = ctx.R0 - 2u;
                Memory.Write8(ctx.R0, (byte)ctx.R6);
                ctx.R1 = 33797144u;
                // The info pointer is (word at 33797144) + R2, i.e. + 3772 + 520*slot; slot 1
                // gives +4292. It is stored at entity+112, and the id goes in its halfword at +2.
                ctx.R0 = Loads.Word(ctx.R1, 1730176800u);
                uint tableBase = ctx.R0;
                uint tableOffset = ctx.R2;
                uint tableEntry = tableBase + tableOffset;
                ctx.C = tableEntry < tableBase;
                ctx.V = (int)((tableBase ^ tableEntry) & (tableOffset ^ tableEntry)) < 0;
                ctx.R0 = tableEntry;
                Memory.Write32(ctx.R4 + 112u, ctx.R0);
                ctx.R2 = ctx.R8;
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R2);
                ctx.N = false;
                ctx.Z = true;
                // GetMonsterApparentID gets R0 = 0 and R1 = id; its result is stored as a halfword
                // at info+4, and 1 is written at info+6.
                ctx.R0 = 0u;
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134501821u;
// FUNC GetMonsterApparentID();
                Funcs.GetMonsterApparentID(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134501820u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                ctx.R1 = Loads.Word(ctx.R4 + 112u, 1864396576u);
                Memory.Write16(ctx.R1 + 4u, (ushort)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 1904439683u);
                ctx.R3 = ctx.R10;
                Memory.Write8(ctx.R0 + 6u, (byte)ctx.R3);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                // The same call is repeated. Its result is sign-extended from 16 bits and passed
                // to GetSpriteData, whose result goes to entity+100.
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134501839u;
// FUNC GetMonsterApparentID();
                Funcs.GetMonsterApparentID(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134501838u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 16;
                uint apparentId = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)apparentId < 0;
                ctx.Z = apparentId == 0u;
                ctx.C = (ctx.R0 & 32768u) != 0u;
                ctx.R0 = apparentId;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134501847u;
// FUNC GetSpriteData();
                Funcs.GetSpriteData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134501846u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(15, 9, 9, 5, 1);
                Memory.Write32(ctx.R4 + 100u, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 104u;
                ctx.R5 = ctx.R13;
                // Only the low halfword of start*16+160 is copied to entity+104. The bytes at
                // +106..+111 then get fixed values: 7, 255, 0 and 1.
                ctx.R5 = Loads.Halfword(ctx.R5, 471931937u);
                Memory.Write16(ctx.R0, (ushort)ctx.R5);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 106u;
                ctx.R0 = 7u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 108u;
                ctx.R1 = 0u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 107u;
                ctx.R0 = 255u;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 109u;
                ctx.R2 = ctx.R10;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = ctx.R0 + 2u;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // R6 is zero on this path, so entity+28 is cleared.
                Memory.Write32(ctx.R4 + 28u, ctx.R6);
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 415242432u);
                // info+359 receives the start index and info+360 (180<<1) receives the size, both
                // truncated to bytes.
                ctx.R3 = 359u;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R5 = ctx.R9;
                Memory.Write8(ctx.R0, (byte)ctx.R5);
                ctx.R0 = Loads.Word(ctx.R4 + 112u, 4784201u);
                ctx.R1 = 180u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)ctx.R7);
                ctx.N = (int)ctx.R7 < 0;
                ctx.Z = ctx.R7 == 0u;
                ctx.C = true;
                ctx.V = false;
                // Writes 1 into size bytes beginning at the start index, so this function's scan
                // will not choose them again. Example: start 2, size 3 marks 2, 3 and 4. R9 ends
                // one past the run.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R3 = 33746550u;
                    ctx.R2 = 1u;
                    ctx.R1 = ctx.R7;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R5 = ctx.R9;
                        ctx.R0 = ctx.R5 + ctx.R3;
                        Memory.Write8(ctx.R0, (byte)ctx.R2);
                        ctx.R0 = 1u;
                        ctx.R9 = ctx.R9 + ctx.R0;
                        ctx.R1 = ctx.R1 - 1u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134501947u;
// FUNC sub_8045ACC();
                Funcs.sub_8045ACC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134501946u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 2, 2);
                // The halfword at (word at 33797144) + 1640 (205<<3) is post-incremented; the old
                // value is stored at entity+38. The 16-bit store wraps 65535 to 0.
                ctx.R1 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R1, 13762770u);
                ctx.R2 = 205u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R2 = Loads.Halfword(ctx.R0, 2147581953u);
                ctx.R1 = ctx.R2 + 1u;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                Memory.Write16(ctx.R4 + 38u, (ushort)ctx.R2);
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0u;
                ctx.C = false;
                ctx.V = false;
                // The entity pointer becomes the result, and spawned skips the zero-result path.
                ctx.R0 = ctx.R4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                spawned = true;
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Advances the offset by 520 and the slot by 1. The loop exits when the slot reaches
            // 16, so slots 0..15 are tried.
            ctx.R3 = 130u;
            ctx.R3 = ctx.R3 << 2;
            ctx.R2 = ctx.R2 + ctx.R3;
            ctx.R5 = ctx.R5 + 1u;
            uint slot = ctx.R5;
            uint slotLimit = 15u;
            uint slotDiff = slot - slotLimit;
            ctx.N = (int)slotDiff < 0;
            ctx.Z = slotDiff == 0u;
            ctx.C = slot >= slotLimit;
            ctx.V = (int)((slot ^ slotLimit) & (slot ^ slotDiff)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    } else {
        // No run was found, so no slot is examined.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // Returns 0 with Z set when no run was found or every slot tested nonzero.
    if (!spawned) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.N = false;
        ctx.Z = true;
        ctx.R0 = 0u;
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    // Drops the 8 scratch bytes, then pops R8–R10 (through R3–R5) before R4–R7, the reverse of the
    // push order.
    ctx.R13 = ctx.R13 + 8u;
    uint _sp_2 = ctx.R13;
    ctx.R3 = Memory.Read32(_sp_2, 1184974497u);
    ctx.R4 = Memory.Read32(_sp_2 + 4u, 1184974497u);
    ctx.R5 = Memory.Read32(_sp_2 + 8u, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_2, 3);
    ctx.R13 = _sp_2 + 12u;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
    uint _sp_3 = ctx.R13;
    ctx.R4 = Memory.Read32(_sp_3, 1191724808u);
    ctx.R5 = Memory.Read32(_sp_3 + 4u, 1191724808u);
    ctx.R6 = Memory.Read32(_sp_3 + 8u, 1191724808u);
    ctx.R7 = Memory.Read32(_sp_3 + 12u, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp_3, 4);
    ctx.R13 = _sp_3 + 16u;
    uint _sp_4 = ctx.R13;
    // Pops the saved R14 as the return target. A plain return to the caller needs no further
    // action.
    ctx.R1 = Memory.Read32(_sp_4, 0u);
    ctx.R13 = _sp_4 + 4u;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
    if ((target & ~1u) != returnAddress) {
        // A target elsewhere raises JumpError if it lies within 372 bytes from 134501646;
        // otherwise it goes through IndirectJump.
        if ((target & ~1u) - 134501646u < 372u) {
            throw Recomp.JumpError("sub_804550C", 134502016u, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
    }
}
}
}
