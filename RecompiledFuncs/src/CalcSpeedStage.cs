/*
 * Two routines that work on the register context ctx and guest memory, charging every step to the
 * shared Cycles counter and running HandleEvents whenever Cycles reaches NextEvent. CalcSpeedStage
 * adds and subtracts counts from bytes and halfwords of the record at word [R0+0x70], plus the
 * result of GetMovementSpeed, then clamps the total to 0..4, stores it at record+0x104 and returns
 * it in R0. sub_8070828 returns 0, 1 or 2 in R0 from EntityIsValid, AbilityIsActive and
 * GetApparentWeather results, and when R1's low byte is nonzero it may also call SetVisualFlags
 * and log a message. Both push R4–R6 and R14 at entry, pop them at exit, and return through the
 * popped address.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {

/// <summary>
/// Takes the entity address in R0 and returns the clamped stage in R0. R4 holds the running total,
/// R5 the record pointer and R6 the entity across the nested calls, which is why those three
/// registers are saved first.
/// </summary>
public static void CalcSpeedStage(RecompContext ctx) {
    // The return target expected at exit, with the low bit cleared so it can be compared to the
    // popped address.
    uint _jt = ctx.R14 & 0xFFFFFFFEu;
    Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
    if (Cycles >= NextEvent)
        HandleEvents(ctx);
    // Pushes R4, R5, R6 and R14 into a 16-byte frame below SP, lowest register at the lowest
    // address, so the epilogue can pop them in the same order.
    uint sp = ctx.R13;
    uint frame = sp - 16u;
    Write32(frame, ctx.R4);
    Write32(frame + 4u, ctx.R5);
    Write32(frame + 8u, ctx.R6);
    Write32(frame + 12u, ctx.R14);
    Cycles -= SequentialSaving(frame, 4);
    ctx.R13 = sp - 16u;
    ctx.R6 = ctx.R0;
    // R5 becomes the record pointer read from entity+0x70. Every later offset in this function is
    // relative to it.
    ctx.R5 = Word(ctx.R6 + 0x70, 545529988u);
    ctx.R4 = 0x00000000;
    // 0x84 << 1 = 0x108, so R1 starts at record+0x108 and R2 is the loop counter.
    ctx.R0 = 0x00000084;
    ctx.R0 <<= 1;
    ctx.R1 = ctx.R5 + ctx.R0;
    ctx.R2 = 0x00000004;
    // Each pass compares one byte at R1 with the byte five places later: a nonzero later byte
    // subtracts 1 and a nonzero earlier byte adds 1.
    while (true) {
        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        if (Cycles >= NextEvent)
            HandleEvents(ctx);
        ctx.R0 = Read8(ctx.R1 + 5, 3489714176u);
        uint _pre0 = ctx.R0;
        ctx.Z = _pre0 == 0;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 - 1;
        }
        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Read8(ctx.R1, 3489714176u);
        uint _pre1 = ctx.R0;
        ctx.Z = _pre1 == 0;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
        }
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        ctx.R1 = ctx.R1 + 1;
        ctx.R2 = ctx.R2 - 1;
        // The loop exits only when R2 becomes signed negative (N != V). Starting from 4, R2 runs
        // 3, 2, 1, 0, -1, so there are five passes, covering bytes 0x108..0x10C against
        // 0x10D..0x111.
        uint _uNZCV = ctx.R2 - 0U;
        ctx.N = (int)_uNZCV < 0;
        ctx.V = (int)((ctx.R2 ^ 0U) & (ctx.R2 ^ _uNZCV)) < 0;
        if (ctx.N != ctx.V)
            break;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    ctx.R0 = ctx.R5;
    ctx.R0 = ctx.R0 + 0xAC;
    // A byte of 4 at record+0xAC takes one more off the total.
    ctx.R0 = Read8(ctx.R0, 3506491648u);
    uint _uNZCV1 = ctx.R0 - 4U;
    ctx.Z = _uNZCV1 == 0;
    ctx.C = ctx.R0 >= 4U;
    ctx.V = (int)((ctx.R0 ^ 4U) & (ctx.R0 ^ _uNZCV1)) < 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        uint _pre3 = ctx.R4;
        ctx.R4 = _pre3 - 1U;
        ctx.C = _pre3 >= 1U;
        ctx.V = (int)((_pre3 ^ 1U) & (_pre3 ^ ctx.R4)) < 0;
    }
    Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
    ctx.R1 = 0x00000002;
    ctx.N = (int)2 < 0;
    ctx.Z = 2 == 0;
    // GetMovementSpeed receives the signed halfword at record+2 in R0 and 2 in R1, and its R0
    // result is added to the total.
    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 4188469670u);
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x080707B1;
    Funcs.GetMovementSpeed(ctx);
    // If IsUnwinding is set and TryResumeAt fails, the function returns at once, leaving the
    // pushed frame and registers as they are.
    if (IsUnwinding && !TryResumeAt(0x080707B0))
        return;
    Cycles += ROMFetch(5, 0, 0, 0, 0);
    ctx.R4 = ctx.R4 + ctx.R0;
    uint _pre4 = ctx.R6;
    ctx.R0 = _pre4 + 0U;
    ctx.C = ctx.R0 < _pre4;
    ctx.V = (int)((_pre4 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
    ctx.R1 = 0x00000006;
    ctx.N = (int)6 < 0;
    ctx.Z = 6 == 0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x080707BB;
    // MonsterIsType receives the entity in R0 and 6 in R1. Only the low byte of its result counts,
    // because the shift by 24 discards the rest.
    Funcs.MonsterIsType(ctx);
    if (IsUnwinding && !TryResumeAt(0x080707BA))
        return;
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    ctx.Z = ctx.R0 == 0;
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        uint _pre5 = ctx.R6;
        ctx.R0 = _pre5 + 0U;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = ctx.R0 < _pre5;
        ctx.V = (int)((_pre5 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080707C7;
        Funcs.GetApparentWeather(ctx);
        if (IsUnwinding && !TryResumeAt(0x080707C6))
            return;
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 24;
        ctx.R0 = ctx.R0 >> 24;
        // A weather value of 7, after masking to one byte, adds 1. This is checked only when
        // MonsterIsType returned nonzero.
        uint _uNZCV2 = ctx.R0 - 7U;
        ctx.Z = _uNZCV2 == 0;
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1;
        }
    }
    Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
    ctx.R0 = 0x00000004;
    // A signed halfword at record+4 equal to 0x1A3 adds 1.
    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1115767425u);
    ctx.R0 = 0x1A3;
    ctx.Z = (ctx.R1 - 0x1A3U) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        ctx.R4 = ctx.R4 + 1;
    }
    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
    ctx.R0 = 0x00000002;
    // 0xBE << 1 = 0x17C. When record+2 holds 0x17C and the byte at record+6 is nonzero, the
    // function follows the word stored at 0x0203B418, adds 0x66E, and adds 1 to the total if the
    // byte there is nonzero.
    ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 4194368u);
    ctx.R0 = 0x000000BE;
    ctx.R0 <<= 1;
    ctx.Z = (ctx.R1 - 0x17CU) == 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Read8(ctx.R5 + 6, 3490172935u);
        uint _pre6 = ctx.R0;
        ctx.Z = _pre6 == 0;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 0x0203B418;
            ctx.R0 = Word(ctx.R0, 406853696u);
            ctx.R1 = 0x66E;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Read8(ctx.R0, 3489714176u);
            uint _pre7 = ctx.R0;
            ctx.Z = _pre7 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
            }
        }
    }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    // Lower clamp: a signed negative total becomes 0.
    uint _uNZCV3 = ctx.R4 - 0U;
    ctx.N = (int)_uNZCV3 < 0;
    ctx.V = (int)((ctx.R4 ^ 0U) & (ctx.R4 ^ _uNZCV3)) < 0;
    if (ctx.N == ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        ctx.R4 = 0x00000000;
    }
    Cycles += ROMFetch(2, 0, 0, 0, 0);
    // Upper clamp: any total greater than 4 becomes 4. Example: loop result 1, speed 2, weather 7
    // (+1) and halfword 0x1A3 (+1) give 5, which is stored as 4.
    uint _uNZCV4 = ctx.R4 - 4U;
    ctx.N = (int)_uNZCV4 < 0;
    ctx.Z = _uNZCV4 == 0;
    ctx.V = (int)((ctx.R4 ^ 4U) & (ctx.R4 ^ _uNZCV4)) < 0;
    if (ctx.Z || ctx.N != ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        ctx.R4 = 0x00000004;
    }
    Cycles += 2 + ROMFetch(3, 1, 2, 1, 1);
    // 0x82 << 1 = 0x104. The clamped total is written as a 32-bit word at record+0x104 and also
    // returned in R0.
    ctx.R1 = 0x00000082;
    ctx.R1 <<= 1;
    ctx.R0 = ctx.R5 + ctx.R1;
    Write32(ctx.R0, ctx.R4);
    uint _pre8 = ctx.R4;
    ctx.R0 = _pre8 + 0U;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    ctx.C = ctx.R0 < _pre8;
    ctx.V = (int)((_pre8 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
    // Pops R4–R6 from the frame, then the saved R14 into R1, leaving SP 16 bytes higher, as it was
    // on entry.
    uint top = ctx.R13;
    ctx.R4 = Read32(top, 1191724808u);
    ctx.R5 = Read32(top + 4u, 1191724808u);
    ctx.R6 = Read32(top + 8u, 1191724808u);
    Cycles -= SequentialSaving(top, 3);
    ctx.R13 = top + 12u;
    uint retSlot = ctx.R13;
    ctx.R1 = Read32(retSlot, 0u);
    ctx.R13 = retSlot + 4u;
    uint rt = ctx.R1;
    Cycles += JumpCycles(rt, (rt & 1) != 0);
    // If the popped address matches the entry R14, the function simply returns to its caller.
    // Otherwise a target inside this routine's own address range raises JumpError, and any other
    // target goes through IndirectJump.
    if ((rt & ~1u) != _jt) {
        if ((rt & ~1u) - 0x08070776u < 0x00B2u)
            throw JumpError("CalcSpeedStage", 0x08070818u, rt);
        IndirectJump(ctx, rt);
    }
}

/// <summary>
/// Takes an entity in R0 and a flag in R1's low byte. It returns 0 when EntityIsValid reports
/// false, 2 when either ability-and-weather pair matches, and 1 otherwise.
/// </summary>
public static void sub_8070828(RecompContext ctx) {
    uint _jt = ctx.R14 & 0xFFFFFFFEu;
    Cycles += ROMFetch(5, 1, 1, 0, 0);
    if (Cycles >= NextEvent)
        HandleEvents(ctx);
    uint sp = ctx.R13;
    uint frame = sp - 16u;
    Write32(frame, ctx.R4);
    Write32(frame + 4u, ctx.R5);
    Write32(frame + 8u, ctx.R6);
    Write32(frame + 12u, ctx.R14);
    Cycles -= SequentialSaving(frame, 4);
    ctx.R13 = sp - 16u;
    uint _pre0 = ctx.R0;
    // R4 keeps the entity, R6 keeps only the flag's low byte via the shift left then right by 24,
    // and R5 starts as the match marker, 0.
    ctx.R4 = _pre0 + 0U;
    ctx.V = (int)((_pre0 ^ ctx.R4) & (0U ^ ctx.R4)) < 0;
    ctx.R1 = ctx.R1 << 24;
    uint _pre1 = ctx.R1 >> 24;
    ctx.C = (ctx.R1 & 0x00800000) != 0;
    ctx.R6 = _pre1;
    uint _pre2 = 0x00000000;
    ctx.N = (int)_pre2 < 0;
    ctx.Z = _pre2 == 0;
    ctx.R5 = _pre2;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08070837;
    // EntityIsValid receives the entity still in R0. A zero low byte in its result skips
    // everything and returns 0.
    Funcs.EntityIsValid(ctx);
    if (IsUnwinding && !TryResumeAt(0x08070836))
        return;
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    uint _uNZCV0 = ctx.R0 - 0U;
    ctx.Z = _uNZCV0 == 0;
    ctx.C = ctx.R0 >= 0U;
    ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ _uNZCV0)) < 0;
    if (!ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        uint _pre3 = ctx.R4;
        ctx.R0 = _pre3 + 0U;
        ctx.C = ctx.R0 < _pre3;
        ctx.V = (int)((_pre3 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
        ctx.R1 = 0x0000001B;
        ctx.N = (int)27 < 0;
        ctx.Z = 27 == 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08070849;
        // First pair: AbilityIsActive with 0x1B in R1, then weather 4 sets R5 to 1.
        Funcs.AbilityIsActive(ctx);
        if (IsUnwinding && !TryResumeAt(0x08070848))
            return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 24;
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint _pre4 = ctx.R4;
            ctx.R0 = _pre4 + 0U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < _pre4;
            ctx.V = (int)((_pre4 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08070855;
            Funcs.GetApparentWeather(ctx);
            if (IsUnwinding && !TryResumeAt(0x08070854))
                return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint _uNZCV = ctx.R0 - 4U;
            ctx.Z = _uNZCV == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0x00000001;
            }
        }
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        uint _pre5 = ctx.R4;
        ctx.R0 = _pre5 + 0U;
        ctx.C = ctx.R0 < _pre5;
        ctx.V = (int)((_pre5 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
        ctx.R1 = 0x0000004A;
        ctx.N = (int)74 < 0;
        ctx.Z = 74 == 0;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08070867;
        // Second pair: AbilityIsActive with 0x4A in R1, then weather 1 sets R5 to 1. R5 is never
        // cleared, so a match from the first pair is kept.
        Funcs.AbilityIsActive(ctx);
        if (IsUnwinding && !TryResumeAt(0x08070866))
            return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = ctx.R0 << 24;
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint _pre6 = ctx.R4;
            ctx.R0 = _pre6 + 0U;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < _pre6;
            ctx.V = (int)((_pre6 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08070873;
            Funcs.GetApparentWeather(ctx);
            if (IsUnwinding && !TryResumeAt(0x08070872))
                return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint _uNZCV1 = ctx.R0 - 1U;
            ctx.Z = _uNZCV1 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0x00000001;
            }
        }
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        // The visual and message path runs only when the flag byte is nonzero.
        ctx.Z = ctx.R6 == 0;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // SetVisualFlags receives the record at entity+0x70, 0x40 and the match marker R5.
            // Only if its low byte is nonzero do sub_80429B4 and the logging call run.
            ctx.R0 = Word(ctx.R4 + 0x70, 472521770u);
            ctx.R1 = 0x00000040;
            uint _pre7 = ctx.R5;
            ctx.R2 = _pre7 + 0U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.C = ctx.R2 < _pre7;
            ctx.V = (int)((_pre7 ^ ctx.R2) & (0U ^ ctx.R2)) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0807088B;
            Funcs.SetVisualFlags(ctx);
            if (IsUnwinding && !TryResumeAt(0x0807088A))
                return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _pre8 = ctx.R4;
                ctx.R0 = _pre8 + 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < _pre8;
                ctx.V = (int)((_pre8 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08070897;
                Funcs.sub_80429B4(ctx);
                if (IsUnwinding && !TryResumeAt(0x08070896))
                    return;
                Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                // The message argument in R1 is the word read from 0x080FEE80, and the entity goes
                // in R0.
                ctx.R0 = 0x080FEE80;
                ctx.R1 = Word(ctx.R0, 4158781409u);
                uint _pre9 = ctx.R4;
                ctx.R0 = _pre9 + 0U;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < _pre9;
                ctx.V = (int)((_pre9 ^ ctx.R0) & (0U ^ ctx.R0)) < 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080708A1;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x080708A0))
                    return;
            }
        }
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        // The result is chosen from R5: nonzero gives 2 and zero gives 1, regardless of whether
        // the visual path ran.
        uint _uNZCV2 = ctx.R5 - 0U;
        ctx.Z = _uNZCV2 == 0;
        ctx.C = ctx.R5 >= 0U;
        ctx.V = (int)((ctx.R5 ^ 0U) & (ctx.R5 ^ _uNZCV2)) < 0;
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            uint _pre10 = 0x00000002;
            ctx.N = (int)_pre10 < 0;
            ctx.Z = _pre10 == 0;
            ctx.R0 = _pre10;
        }
        else {
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint _pre11 = 0x00000001;
            ctx.N = (int)_pre11 < 0;
            ctx.Z = _pre11 == 0;
            ctx.R0 = _pre11;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
    }
    else {
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        uint _pre12 = 0x00000000;
        ctx.N = (int)_pre12 < 0;
        ctx.Z = _pre12 == 0;
        ctx.R0 = _pre12;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    // Same epilogue as CalcSpeedStage: pop R4–R6, pop the return address into R1, and restore SP.
    Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
    uint top = ctx.R13;
    ctx.R4 = Read32(top, 1191724808u);
    ctx.R5 = Read32(top + 4u, 1191724808u);
    ctx.R6 = Read32(top + 8u, 1191724808u);
    Cycles -= SequentialSaving(top, 3);
    ctx.R13 = top + 12u;
    uint retSlot = ctx.R13;
    ctx.R1 = Read32(retSlot, 3039868208u);
    ctx.R13 = retSlot + 4u;
    uint rt = ctx.R1;
    Cycles += JumpCycles(rt, (rt & 1) != 0);
    if ((rt & ~1u) != _jt) {
        // A mismatched return target inside 0x0807082A..0x080708B3 raises JumpError. Any other
        // mismatched target goes through IndirectJump.
        if ((rt & ~1u) - 0x0807082Au < 0x008Au)
            throw JumpError("sub_8070828", 0x080708B2u, rt);
        IndirectJump(ctx, rt);
    }
}
}}
