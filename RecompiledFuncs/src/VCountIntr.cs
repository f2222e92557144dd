/*
 * Models a set of ARM routines on a RecompContext register file: each one charges cycles to
 * Scheduler, saves and restores registers through Memory, computes flags by hand before each
 * branch, and returns either directly or through IndirectJump. VCountIntr walks a table of 8-byte
 * entries at 0x0202D648. Its halfword index is at 0x0203B0AE and its limit at 0x0203B0AC, and it
 * calls each entry's nonzero word until the index reaches the limit or an entry's key exceeds a
 * sign-extended halfword read from 0x04000006. sub_800BA5C and xxx_update_bg_sound_input share the
 * bytes at 0x0203B099, 0x0203B09A and 0x0203B09B and the counter word at 0x0203B09C.
 * xxx_update_bg_sound_input either bumps that counter or clears the flags and calls the
 * background, sound and input updates. Timer3Intr optionally calls the word at 0x0202D5F0+0x10 and
 * acknowledges with R0 = 0x40, while sub_800BB34 just returns the word at 0x0203B0A0 in R0.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {

/// <summary>
/// Runs the table walk described above, then calls AckInterrupt with R0 = 4. It keeps R4–R8 intact
/// for its caller by saving them on the stack and restoring them before returning.
/// </summary>
public static void VCountIntr(RecompContext ctx) {
    // The caller's return address with bit 0 cleared. The exit code compares the popped return
    // address against it to decide between a plain return and IndirectJump.
    uint lastLR = ctx.R14 & ~1u;
    // Entry cost is charged first, and any Scheduler event that has come due is handled before the
    // routine touches memory.
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 4, 2, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    // Pushes five words: R4 at the lowest address up to R14 at sp+16. The epilogue pops them in
    // the same order after first popping R8.
    uint sp = ctx.R13 - 0x00000014u;
    Memory.Write32(sp, ctx.R4);
    Memory.Write32(sp + 4, ctx.R5);
    Memory.Write32(sp + 8, ctx.R6);
    Memory.Write32(sp + 12, ctx.R7);
    Memory.Write32(sp + 16, ctx.R14);
    // Credits back part of the cost, since the five stores go to consecutive addresses.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
    ctx.R13 = sp;
    // R8 can only be saved through a low register, so it is copied to R7 and pushed in its own
    // 4-byte slot below the others.
    ctx.R7 = ctx.R8;
    ctx.R13 -= 0x00000004u;
    Memory.Write32(ctx.R13 - 0, ctx.R7);
    ctx.R0 = 0x04000006u;
    ctx.R0 = Loads.Halfword(ctx.R0, 335942662u);
    // The shift left then arithmetic shift right by 16 sign-extends the halfword. For example,
    // 0x0000FFFF becomes 0xFFFFFFFF (-1) and 0x00A0 stays 0xA0. R6 keeps this value for every key
    // comparison below.
    ctx.R0 = ctx.R0 << 16;
    ctx.R6 = (uint)((int)ctx.R0 >> 16);
    ctx.R0 = 0x0203B0AEu;
    ctx.R2 = 0x00000000u;
    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 687876352u);
    ctx.R7 = ctx.R0;
    {
        // Compares the index with zero. N == V means signed greater or equal, so a nonnegative
        // index skips the block, while a stored 0xFFFF (loaded as -1) enters it.
        uint tmp = (uint)((int)(ctx.R1) - 0x00000000);
        ctx.N = (int)(tmp) < 0;
        ctx.V = (int)((ctx.R1 ^ 0x00000000) & (ctx.R1 ^ tmp)) < 0;
    }
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        ctx.R0 = 0x0202D5F0u;
        // A zero word skips the call; a nonzero word is passed in R0 to _call_via_r0.
        ctx.R0 = Loads.Word(ctx.R0 + 0x00000008u, 3489779713u);
        {
            uint tmp = (uint)((int)(ctx.R0) - 0x00000000);
            ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
            ctx.C = ctx.R0 >= 0x00000000; ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ tmp)) < 0;
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value has bit 0 set, and the resume address given to TryResumeAt is that
            // same value minus 1.
            ctx.R14 = 0x0800B9AF;
            Funcs._call_via_r0(ctx);
            // If the callee left the context unwinding and execution cannot resume here, this
            // routine exits at once, without restoring its stack frame.
            if (IsUnwinding && !TryResumeAt(0x0800B9AEu))
                return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 0x00000000u;
        // Resets the negative index to 0 so the walk below starts at the first entry.
        Memory.Write16(ctx.R7, (ushort)(ctx.R0));
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 0, 3);
    ctx.R0 = 0x0203B0ACu;
    ctx.R3 = 0x00000000u;
    // R2 is the current index and R1 the limit. R8 now holds the limit's address for the later
    // recheck, since the saved R8 is already on the stack.
    ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 1589731009u);
    ctx.R3 = 0x00000000u;
    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1116357258u);
    ctx.R8 = ctx.R0;
    {
        uint tmp = (uint)((int)(ctx.R2) - (int)(ctx.R1));
        ctx.N = (int)(tmp) < 0;
        ctx.C = ctx.R2 >= ctx.R1; ctx.V = (int)((ctx.R2 ^ ctx.R1) & (ctx.R2 ^ tmp)) < 0;
    }
    // An index already at or past the limit (signed) skips all table work and goes straight to the
    // acknowledge.
    if (ctx.N == ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
        ctx.R1 = 0x0202D648u;
        ctx.R0 = ctx.R2;
        // Entry address is base + index*8. For example, index 3 gives 0x0202D648 + 24 =
        // 0x0202D660, with the key halfword at +2 (0x0202D662).
        ctx.R0 = ctx.R0 << 3;
        ctx.R0 = ctx.R0 + ctx.R1;
        ctx.R3 = 0x00000002u;
        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3693009950u);
        {
            uint tmp = (uint)((int)(ctx.R0) - (int)(ctx.R6));
            ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ tmp)) < 0;
        }
        bool done = false;
        // The first key is checked before any call: if it is strictly greater than R6, the loop is
        // skipped and done stays false.
        if (!ctx.Z && ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R7;
            // Each pass calls the current entry's word, increments the index, then stops with done
            // = true if the index has reached the limit. Otherwise it breaks with done = false
            // when the next entry's key exceeds R6, or loops again.
            for (; ; ) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // Events are checked on every pass, so a long run of entries still lets due
                // Scheduler events run.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                ctx.R1 = 0x00000000u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 489233705u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R5 + 0x00000004u;
                ctx.R0 = ctx.R0 + ctx.R1;
                // The word at entry+4 is the callee. As above, zero skips the call.
                ctx.R0 = Loads.Word(ctx.R0, 3489779713u);
                {
                    uint tmp = (uint)((int)(ctx.R0) - 0x00000000);
                    ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
                    ctx.C = ctx.R0 >= 0x00000000; ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ tmp)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800B9EB;
                    Funcs._call_via_r0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0800B9EAu))
                        return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
                // The increment is stored as 16 bits, so 0xFFFF + 1 wraps to 0. The value is then
                // sign-extended so the limit comparison is signed.
                ctx.R0 = Loads.Halfword(ctx.R4, 2149613600u);
                ctx.R0 = ctx.R0 + 0x00000001u;
                Memory.Write16(ctx.R4, (ushort)(ctx.R0));
                ctx.R1 = 0x0203B0ACu;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R2 = 0x00000000u;
                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3659192858u);
                {
                    uint tmp = (uint)((int)(ctx.R0) - (int)(ctx.R1));
                    ctx.N = (int)(tmp) < 0;
                    ctx.C = ctx.R0 >= ctx.R1; ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ tmp)) < 0;
                }
                // Reaching the limit sets done, which skips the register write after the loop.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    done = true;
                    break;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                ctx.R3 = 0x00000000u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 423631168u);
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R1 = 0x00000002u;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1118847664u);
                // R7 is reset to the index address because the code after the loop reads the index
                // through R7.
                ctx.R7 = 0x0203B0AEu;
                {
                    uint tmp = (uint)((int)(ctx.R0) - (int)(ctx.R6));
                    ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
                    ctx.V = (int)((ctx.R0 ^ ctx.R6) & (ctx.R0 ^ tmp)) < 0;
                }
                // Same strict greater-than test as before the loop: a key above R6 ends the walk,
                // leaving the index pointing at that entry.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        // Reached when the first key already exceeded R6 or the loop broke on a key. The index is
        // rechecked against the limit before the write.
        if (!done) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R2 = 0x00000000u;
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 570434048u);
            ctx.R3 = ctx.R8;
            ctx.R2 = 0x00000000u;
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 3658144266u);
            {
                uint tmp = (uint)((int)(ctx.R1) - (int)(ctx.R0));
                ctx.N = (int)(tmp) < 0;
                ctx.C = ctx.R1 >= ctx.R0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ tmp)) < 0;
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 1, 3);
                ctx.R2 = 0x04000004u;
                ctx.R1 = 0x0202D648u;
                ctx.R3 = 0x00000000u;
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 406853696u);
                ctx.R0 = ctx.R0 << 3;
                {
                    uint tmp;
                    tmp = ctx.R0 + ctx.R1;
                    ctx.V = (int)((ctx.R0 ^ tmp) & (ctx.R1 ^ tmp)) < 0;
                    ctx.R0 = tmp;
                }
                // This load is unsigned, unlike the signed key loads above, so the key's low 8
                // bits land in bits 8–15 after the shift.
                ctx.R0 = Loads.Halfword(ctx.R0 + 0x00000002u, 556278056u);
                uint shifted = ctx.R0 << 8;
                if ((ctx.R0 & 0x01000000u) != 0)
                    ctx.C = true;
                else
                    ctx.C = false;
                ctx.R0 = shifted;
                ctx.R1 = 0x00000028u;
                // For example, a key of 0x0050 gives 0x5000 | 0x28 = 0x5028, which is written as a
                // halfword to 0x04000004.
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R2, (ushort)(ctx.R0));
            }
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // R0 = 4 is the argument for AckInterrupt, whereas Timer3Intr passes 0x40.
    ctx.R0 = 0x00000004u;
    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800BA3B;
    Funcs.AckInterrupt(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800BA3Au))
        return;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
    uint r13 = ctx.R13;
    // R8 comes off first because it was pushed last, then R4–R7 are restored from the five-word
    // block.
    ctx.R3 = Memory.Read32(r13, 3169893616u);
    ctx.R13 = ctx.R13 + 0x00000004u;
    ctx.R8 = ctx.R3;
    uint r134 = ctx.R13;
    ctx.R4 = Memory.Read32(r134, 1191200512u);
    ctx.R5 = Memory.Read32(r134 + 4, 1191200512u);
    ctx.R6 = Memory.Read32(r134 + 8, 1191200512u);
    ctx.R7 = Memory.Read32(r134 + 12, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(r134, 4);
    ctx.R13 = ctx.R13 + 0x00000010u;
    uint r135 = ctx.R13;
    // The saved R14 is popped into R0 and used as the return target, so R0 does not carry a result
    // out of this routine.
    ctx.R0 = Memory.Read32(r135, 393222u);
    ctx.R13 = ctx.R13 + 0x00000004u;
    uint r136 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(r136, (r136 & 1) != 0);
    // Matching the entry link is a plain return. Any other target goes through IndirectJump.
    if ((r136 & ~1u) != lastLR) {
        // Unsigned subtraction makes this a range test: a target inside [0x0800B98A, 0x0800B98A +
        // 0xD2) throws, while an address below the base wraps to a huge value and passes.
        if (((r136 & ~1u) - 0x0800B98Au) < 0xD2)
            throw JumpError("VCountIntr", 0x800BA42u, r136);
        IndirectJump(ctx, r136);
    }
    return;
}
/// <summary>
/// Runs one frame step. It flushes a pending update through xxx_update_bg_sound_input if the byte
/// at 0x0203B09A is set, then resets the shared flags and counter. It then waits until the halfword
/// at 0x04000006 is at most 0x9F, sets the byte at 0x0203B099 to 1 and calls VBlankIntrWait.
/// </summary>
public static void sub_800BA5C(RecompContext ctx) { // 0x800BA5C
    uint lastLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    uint sp = ctx.R13 - 0x00000008u;
    Memory.Write32(sp, ctx.R4);
    Memory.Write32(sp + 4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
    ctx.R13 = sp;
    ctx.R4 = 0x0203B09Au;
    // R4 keeps this byte's address so the reset below can write 1 to it.
    ctx.R0 = Memory.Read8(ctx.R4, 3490041861u);
    {
        uint tmp = (uint)((int)(ctx.R0) - 0x00000000);
        ctx.Z = tmp == 0;
        ctx.C = ctx.R0 >= 0x00000000; ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ tmp)) < 0;
    }
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
        ctx.R1 = 0x0203B09Cu;
        // Increments the counter at 0x0203B09C before the update call. The counter is cleared
        // again right after.
        ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
        {
            uint tmp;
            tmp = ctx.R0 + 0x00000001u;
            ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
            ctx.C = tmp < ctx.R0; ctx.V = (int)((ctx.R0 ^ tmp) & (0x00000001u ^ tmp)) < 0;
            ctx.R0 = tmp;
        }
        Memory.Write32(ctx.R1, ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800BA73;
        Funcs.xxx_update_bg_sound_input(ctx);
        if (IsUnwinding && !TryResumeAt(0x0800BA72u))
            return;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 5, 4, 2, 0);
    ctx.R0 = 0x00000001u;
    // Resets: 0x0203B09A = 1, 0x0203B09B = 0 and the counter at 0x0203B09C = 0.
    Memory.Write8(ctx.R4, (byte)(ctx.R0));
    ctx.R1 = 0x0203B09Bu;
    ctx.R0 = 0x00000000u;
    Memory.Write8(ctx.R1, (byte)(ctx.R0));
    ctx.R1 = 0x0203B09Cu;
    ctx.R0 = 0x00000000u;
    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
    Memory.Write32(ctx.R1, ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800BA87;
    Funcs.nullsub_25(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800BA86u))
        return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
    ctx.R1 = 0x04000006u;
    // Busy-waits on the halfword at 0x04000006 (unsigned) and checks for due events on every pass.
    for (; ; ) {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent)
            HandleEvents(ctx);
        ctx.R0 = Loads.Halfword(ctx.R1, 3640449276u);
        {
            uint tmp = (uint)((int)(ctx.R0) - 0x0000009F);
            ctx.Z = tmp == 0;
            ctx.C = ctx.R0 >= 0x0000009F; ctx.V = (int)((ctx.R0 ^ 0x0000009F) & (ctx.R0 ^ tmp)) < 0;
        }
        // C clear means below 0x9F and Z means equal, so the loop exits at or below 0x9F. For
        // example, 0x9F exits while 0xA0 keeps looping.
        if (!ctx.C || ctx.Z) {
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
    ctx.R1 = 0x0203B099u;
    ctx.R0 = 0x00000001u;
    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
    // Setting this byte makes the next xxx_update_bg_sound_input call run UpdateSound, which then
    // clears the byte.
    Memory.Write8(ctx.R1, (byte)(ctx.R0));
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800BA99;
    Funcs.VBlankIntrWait(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800BA98u))
        return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800BA9D;
    Funcs.nullsub_18(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800BA9Cu))
        return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint r13 = ctx.R13;
    ctx.R4 = Memory.Read32(r13, 1191200512u);
    ctx.R13 = ctx.R13 + 0x00000004u;
    uint r134 = ctx.R13;
    ctx.R0 = Memory.Read32(r134, 0u);
    ctx.R13 = ctx.R13 + 0x00000004u;
    uint r135 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(r135, (r135 & 1) != 0);
    if ((r135 & ~1u) != lastLR) {
        // For example, a target of 0x0800BA60 gives 2 < 0x5A and throws, while 0x0800BA5C wraps to
        // 0xFFFFFFFE and goes to IndirectJump.
        if (((r135 & ~1u) - 0x0800BA5Eu) < 0x5A)
            throw JumpError("sub_800BA5C", 0x800BAA0u, r135);
        IndirectJump(ctx, r135);
    }
    return;
}
/// <summary>
/// If the byte at 0x0203B09B is set, it only increments the counter at 0x0203B09C. Otherwise it
/// sets that byte, clears 0x0203B09A and the counter, and calls UpdateBGControlRegisters,
/// UpdateSound (only when the byte at 0x0203B099 is nonzero) and UpdateInput. It then clears
/// 0x0203B099 and copies the word at 0x0203B0A0 to 0x0203B0A4.
/// </summary>
public static void xxx_update_bg_sound_input(RecompContext ctx) {
    uint lastLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    uint sp = ctx.R13 - 0x0000000Cu;
    Memory.Write32(sp, ctx.R4);
    Memory.Write32(sp + 4, ctx.R5);
    Memory.Write32(sp + 8, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
    ctx.R13 = sp;
    ctx.R1 = 0x0203B09Bu;
    // R1 keeps this address for the write in the zero branch, and R4 holds the byte value.
    ctx.R4 = Memory.Read8(ctx.R1, 3490238472u);
    {
        uint tmp = (uint)((int)(ctx.R4) - 0x00000000);
        ctx.Z = tmp == 0;
        ctx.C = ctx.R4 >= 0x00000000; ctx.V = (int)((ctx.R4 ^ 0x00000000) & (ctx.R4 ^ tmp)) < 0;
    }
    if (!ctx.Z) {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
        ctx.R1 = 0x0203B09Cu;
        ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
        {
            uint tmp;
            tmp = ctx.R0 + 0x00000001u;
            ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
            ctx.C = tmp < ctx.R0; ctx.V = (int)((ctx.R0 ^ tmp) & (0x00000001u ^ tmp)) < 0;
            ctx.R0 = tmp;
        }
        Memory.Write32(ctx.R1, ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 4, 0);
        ctx.R0 = 0x00000001u;
        ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
        // Marks 0x0203B09B as taken, so a second call before sub_800BA5C clears it only bumps the
        // counter.
        Memory.Write8(ctx.R1, (byte)(ctx.R0));
        ctx.R0 = 0x0203B09Au;
        // R4 was zero on entry to this branch, so this store and the word store below both write
        // zero.
        Memory.Write8(ctx.R0, (byte)(ctx.R4));
        ctx.R0 = 0x0203B09Cu;
        Memory.Write32(ctx.R0, ctx.R4);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800BAE5;
        Funcs.UpdateBGControlRegisters(ctx);
        if (IsUnwinding && !TryResumeAt(0x0800BAE4u))
            return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        ctx.R5 = 0x0203B099u;
        ctx.R0 = Memory.Read8(ctx.R5, 3489779713u);
        {
            uint tmp = (uint)((int)(ctx.R0) - 0x00000000);
            ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
            ctx.C = ctx.R0 >= 0x00000000; ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ tmp)) < 0;
        }
        // UpdateSound is skipped unless sub_800BA5C has set the byte at 0x0203B099 since the last
        // update.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800BAF1;
            Funcs.UpdateSound(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800BAF0u))
                return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800BAF5;
        Funcs.UpdateInput(ctx);
        if (IsUnwinding && !TryResumeAt(0x0800BAF4u))
            return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 0, 4, 0);
        // Clears 0x0203B099 through R5, using the zero in R4, which R4 still holds only if the
        // calls above preserve it.
        Memory.Write8(ctx.R5, (byte)(ctx.R4));
        ctx.R0 = 0x0203B0A4u;
        ctx.R1 = 0x0203B0A0u;
        ctx.R1 = Loads.Word(ctx.R1, 3157310512u);
        // Copies the word at 0x0203B0A0 into 0x0203B0A4.
        Memory.Write32(ctx.R0, ctx.R1);
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint r13 = ctx.R13;
    ctx.R4 = Memory.Read32(r13, 1191200512u);
    ctx.R5 = Memory.Read32(r13 + 4, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13, 2);
    ctx.R13 = ctx.R13 + 0x00000008u;
    uint r134 = ctx.R13;
    // The popped link goes into R0 and is used as the return target, as in the other epilogues.
    ctx.R0 = Memory.Read32(r134, 2962927770u);
    ctx.R13 = ctx.R13 + 0x00000004u;
    uint r135 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(r135, (r135 & 1) != 0);
    if ((r135 & ~1u) != lastLR) {
        if (((r135 & ~1u) - 0x0800BABAu) < 0x5E)
            throw JumpError("xxx_update_bg_sound_input", 0x800BB02u, r135);
        IndirectJump(ctx, r135);
    }
    return;
}
/// <summary>
/// Calls the nonzero word at 0x0202D5F0+0x10 through _call_via_r0, then acknowledges with R0 = 0x40
/// and returns through the saved link.
/// </summary>
public static void Timer3Intr(RecompContext ctx) {
    uint lastLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    uint r13 = ctx.R13;
    // Only R14 is saved, because this routine keeps nothing in R4–R8 across its calls.
    Memory.Write32(r13 - 4, ctx.R14);
    ctx.R13 = r13 - 0x00000004u;
    ctx.R0 = 0x0202D5F0u;
    ctx.R0 = Loads.Word(ctx.R0 + 0x00000010u, 3489779713u);
    {
        uint tmp = (uint)((int)(ctx.R0) - 0x00000000);
        ctx.N = (int)(tmp) < 0; ctx.Z = tmp == 0;
        ctx.C = ctx.R0 >= 0x00000000; ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ tmp)) < 0;
    }
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0800BB27;
        Funcs._call_via_r0(ctx);
        if (IsUnwinding && !TryResumeAt(0x0800BB26u))
            return;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Argument for AckInterrupt, set after the optional call so the callee cannot disturb it.
    ctx.R0 = 0x00000040u;
    ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800BB2D;
    Funcs.AckInterrupt(ctx);
    if (IsUnwinding && !TryResumeAt(0x0800BB2Cu))
        return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
    uint r134 = ctx.R13;
    ctx.R0 = Memory.Read32(r134, 3589330416u);
    ctx.R13 = ctx.R13 + 0x00000004u;
    uint r135 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(r135, (r135 & 1) != 0);
    if ((r135 & ~1u) != lastLR) {
        if (((r135 & ~1u) - 0x0800BB1Au) < 0x1A)
            throw JumpError("Timer3Intr", 0x800BB2Eu, r135);
        IndirectJump(ctx, r135);
    }
    return;
}
/// <summary>
/// Returns the word at 0x0203B0A0 in R0. It uses no stack and no calls, so it returns straight
/// through R14.
/// </summary>
public static void sub_800BB34(RecompContext ctx) { // 0x800BB34
    uint lastLR = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    ctx.R0 = 0x0203B0A0u;
    ctx.R0 = Loads.Word(ctx.R0, 0u);
    {
        // With no frame, the live R14 is the return target, and any address inside [0x0800BB36,
        // 0x0800BB40) throws.
        uint r135 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(r135, (r135 & 1) != 0);
        if ((r135 & ~1u) != lastLR) {
            if (((r135 & ~1u) - 0x0800BB36u) < 0xA)
                throw JumpError("sub_800BB34", 0x800BB38u, r135);
            IndirectJump(ctx, r135);
        }
        return;
    }
}
/// <summary>
/// Only charges a fetch, handles due events and returns through R14.
/// </summary>
public static void nullsub_178(RecompContext ctx) {
    uint lastLR = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent)
        HandleEvents(ctx);
    uint r135 = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(r135, (r135 & 1) != 0);
    // Unlike the other routines, there is no range check before IndirectJump here.
    if ((r135 & ~1u) != lastLR) {
        IndirectJump(ctx, r135);
    }
    return;
}
} // end of Original
}
