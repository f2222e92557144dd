/*
 * Recompiled handlers for dungeon background music and two dungeon random-number generators, all
 * working on a shared RecompContext register file and charging emulated cycles to Scheduler as
 * they run. UpdateDungeonMusic runs a state machine kept in a block reached through the pointer at
 * 0x0203b418. On each call it picks a wanted track, records a request, and then starts, fades in,
 * fades out or stops music through StartNewBGM, FadeInNewBGM, FadeOutBGM and StopBGM. The RNG
 * routines keep two 32-bit states at 0x0203b454 and 0x0203b458, each advanced as x * 0x5d588b65 +
 * 1. Arguments and results travel in R0 and R1, and each function ends by checking its return
 * address before jumping.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {

/// <summary>
/// Reads the fields at R2+0x66a to R2+0x699 to choose a wanted track id in R1, where 999 means no
/// track. The block at R2+0x1cecc holds the state word at +0, a countdown at +4, a value passed to
/// FadeInNewBGM at +8, the pending request at +0xa, the last started track at +0xc and a fallback
/// track at +0xe.
/// </summary>
public static void UpdateDungeonMusic(RecompContext ctx) {
    // The link register with its Thumb bit cleared; the epilogue compares the popped address
    // against it to decide whether a plain return is enough.
    var return_address = ctx.R14 & ~1u;
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 5, 3, 4, 2);
    // Pending scheduler events are serviced only here at entry, after the entry cost has been
    // added.
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint temp_r13 = ctx.R13;
    var temp_r13_1 = temp_r13 - 0x00000008;
    // Pushes R4 and the link register as a two-word frame, because R4 holds the music block
    // pointer across the calls below and must be restored for the caller.
    Write32(temp_r13_1, ctx.R4);
    Write32(temp_r13_1 + 0x00000004, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 2);
    ctx.R13 = temp_r13 - 0x00000008;
    ctx.R0 = 0x0203b418u; // 33797144
    // R2 is the base pointer loaded from 0x0203b418; every offset until track_selected is relative
    // to it.
    ctx.R2 = Loads.Word(ctx.R0, 0x18141814u);
    ctx.R0 = 0x0001ceccu; // 118476
    // R4 = base + 0x1cecc, the music state block used for the rest of the function.
    ctx.R4 = ctx.R2 + ctx.R0;
    ctx.R1 = 0x0000066au; // 1642
    ctx.R3 = ctx.R2 + ctx.R1;
    // The halfword at base+0x66a is the first candidate; any value other than 999 becomes the
    // wanted track as it stands.
    ctx.R1 = Loads.Halfword(ctx.R3, 0x42814281u);
    ctx.R0 = 0x000003e7u; // 999
    {
        var result = ctx.R1 - ctx.R0;
        ctx.Z = result == 0;
    }
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // With no direct track, the bytes at base+0x66f, +0x672 and +0x699 are tested in that
        // order, and the first nonzero one selects track 18, 128 or 17.
        ctx.R1 = 0x0000066fu; // 1647
        ctx.R0 = ctx.R2 + ctx.R1;
        ctx.R0 = Read8(ctx.R0, 0xd00bd00bu);
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 0x00000012u; // 18
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto track_selected;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R1 = 0x00000672u; // 1650
        ctx.R0 = ctx.R2 + ctx.R1;
        ctx.R0 = Read8(ctx.R0, 0xd004d004u);
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R1 = 0x00000080u; // 128
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto track_selected;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
        ctx.R1 = 0x00000699u; // 1689
        ctx.R0 = ctx.R2 + ctx.R1;
        ctx.R0 = Read8(ctx.R0, 0x28002800u);
        // R1 is preloaded with 17 so that a nonzero byte keeps it; a zero byte replaces it with
        // the fallback halfword at block+0xe.
        ctx.R1 = 0x00000011u; // 17
        ctx.Z = ctx.R0 == 0;
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R4 + 0xeu, 0x28042804u);
        }
    }
    // From here on R1 holds the wanted track. In state 4 it is compared with the last started
    // track at +0xc. In any other state, a request is recorded only when the wanted track is not
    // 999 and nothing is pending, that is when +0xa still equals 999.
    track_selected:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Loads.Word(ctx.R4, 0xd107d107u);
    {
        var result = ctx.R0 - 0x00000004u;
        ctx.Z = result == 0;
    }
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Loads.Halfword(ctx.R4 + 0xcu, 0xd00dd00du);
        {
            var result = ctx.R1 - ctx.R0;
            ctx.Z = result == 0;
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto run_state;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // A different wanted track while in state 4 moves the machine to state 2 and records the
        // new request.
        ctx.R0 = 0x00000002u; // 2
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto store_state;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
    ctx.R2 = 0x000003e7u; // 999
    {
        var result = ctx.R1 - ctx.R2;
        ctx.Z = result == 0;
    }
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto run_state;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Loads.Halfword(ctx.R4 + 0xau, 0xd102d102u);
    {
        var result = ctx.R0 - ctx.R2;
        ctx.Z = result == 0;
    }
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto run_state;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    // Example: with state 0, wanted track 17 and +0xa at 999, the machine gets state 1 and stores
    // 17 at +0xa.
    ctx.R0 = 0x00000001u; // 1
    store_state:
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
    // Writes the new state word and the pending request together, so a state change never happens
    // without its request.
    Write32(ctx.R4, ctx.R0);
    Write16(ctx.R4 + 0xau, (ushort)ctx.R1);
    run_state:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    // States above 4 compare as unsigned higher and go straight to the epilogue. States 0 to 4
    // index four-byte entries of a jump table at 0x08083ff4.
    ctx.R0 = Loads.Word(ctx.R4, 0xd851d851u);
    {
        var left = ctx.R0;
        var right = 0x00000004u;
        var result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    }
    if (ctx.C && !ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R0 = ctx.R0 << 0x2;
        ctx.R1 = 0x08083ff4u; // 134758388
        {
            var left = ctx.R0;
            var right = ctx.R1;
            var result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            ctx.R0 = result;
        }
        ctx.R0 = Loads.Word(ctx.R0, 0x00000000u);
        // Each table entry is a code address. Only the four addresses handled below are accepted;
        // any other value throws a switch error that names this function.
        var case_target = ctx.R0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        var case_address = case_target & ~1u;
        if (case_address <= 0x08084050u) {
            switch (case_address) {
                case 0x08084008u: goto state_start;
                case 0x08084050u: goto state_fade_out;
            }
        } else {
            switch (case_address) {
                case 0x0808405eu: goto state_wait;
                case 0x08084084u: goto epilogue;
            }
        }
        throw Recomp.SwitchError("UpdateDungeonMusic", 0x08083fe8u, case_target);
        // Consumes the pending request at +0xa. A request of 999 returns the machine to state 0;
        // any other request starts a track and enters state 4. On both paths set_state resets +0xa
        // to 999.
        state_start:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        ctx.R1 = Loads.Halfword(ctx.R4 + 0xau, 0x42814281u);
        ctx.R0 = 0x000003e7u; // 999
        {
            var left = ctx.R1;
            var right = ctx.R0;
            var result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        }
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var result = 0x00000000u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto set_state;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // 128 << 8 is 0x8000. With that bit set, StartNewBGM receives the low 15 bits directly;
        // otherwise FadeInNewBGM receives them along with the halfword at +8 in R1. Example:
        // request 128 has bit 15 clear, so track 128 is faded in.
        ctx.R0 = 0x00000080u; // 128
        ctx.R0 = ctx.R0 << 0x8;
        ctx.R0 = ctx.R0 & ctx.R1;
        {
            var left = ctx.R0;
            var right = 0x00000000u;
            var result = left - right;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 0x00007fffu; // 32767
            {
                var result = ctx.R0 & ctx.R1;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address just after the call so that the callee's return check
            // matches. If the call starts unwinding and the function cannot resume at this call
            // site, it returns at once and skips its own epilogue.
            ctx.R14 = 0x0808402bu; /*StartNewBGM*/
            Funcs.StartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808402au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto save_current;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
        ctx.R0 = 0x00007fffu; // 32767
        {
            var result = ctx.R0 & ctx.R1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        }
        ctx.R1 = Loads.Halfword(ctx.R4 + 0x8u, 0xff29ff29u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0808403bu; /*FadeInNewBGM*/
        Funcs.FadeInNewBGM(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808403au)) return;
        save_current:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // Copies the request just started into +0xc, so later passes in state 4 compare against
        // it.
        ctx.R0 = Loads.Halfword(ctx.R4 + 0xau, 0x20042004u);
        Write16(ctx.R4 + 0xcu, (ushort)ctx.R0);
        {
            var result = 0x00000004u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        }
        set_state:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 2, 0);
        Write32(ctx.R4, ctx.R0);
        ctx.R0 = 0x000003e7u; // 999
        Write16(ctx.R4 + 0xau, (ushort)ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto epilogue;
        // Calls FadeOutBGM with 30 in R0, sets the countdown at +4 to 30 and enters state 3.
        state_fade_out:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        {
            var result = 0x0000001eu;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08084057u; /*FadeOutBGM*/
        Funcs.FadeOutBGM(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084056u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        ctx.R0 = 0x0000001eu; // 30
        Write32(ctx.R4 + 0x4u, ctx.R0);
        {
            var result = 0x00000003u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto store_next_state;
        // Decrements the countdown once per call and leaves until it reaches zero. Starting from
        // 30, the thirtieth call brings it to 0 and carries on in the same call; a countdown
        // already at 0 carries on at once.
        state_wait:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4 + 0x4u, 0xd003d003u);
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            ctx.R0 = ctx.R0 - 0x00000001u;
            Write32(ctx.R4 + 0x4u, ctx.R0);
            {
                var left = ctx.R0;
                var right = 0x00000000u;
                var result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        // After the wait, a pending request (+0xa not 999) sets state 1 so a later pass starts it.
        // With no request pending, StopBGM is called and the state returns to 0.
        ctx.R1 = Loads.Halfword(ctx.R4 + 0xau, 0x42814281u);
        ctx.R0 = 0x000003e7u; // 999
        {
            var left = ctx.R1;
            var right = ctx.R0;
            var result = left - right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
        }
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08084079u; /*StopBGM*/
            Funcs.StopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084078u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var result = 0x00000000u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto store_next_state;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        {
            var result = 0x00000001u;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
        }
        store_next_state:
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
        // Only the state word is written here; the request at +0xa is left as it is.
        Write32(ctx.R4, ctx.R0);
    }
    epilogue:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint temp_r13_2 = ctx.R13;
    ctx.R4 = Read32(temp_r13_2, 0x47004700u);
    ctx.R13 = temp_r13_2 + 0x00000004;
    uint temp_r13_3 = ctx.R13;
    ctx.R0 = Read32(temp_r13_3, 0x00000000u);
    ctx.R13 = temp_r13_3 + 0x00000004;
    var jump_target = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
    var jump_dest = jump_target & ~1u;
    if (jump_dest != return_address) {
        if (jump_dest >= 0x08083f5au && jump_dest <= 0x08084089u) { throw Recomp.JumpError("UpdateDungeonMusic", 0x08084088u, jump_target); }
        Recomp.IndirectJump(ctx, jump_target);
    }
}
/// <summary>
/// Stores (R0 | 1) &amp; 0xffffff at 0x0203b458, the state that GenerateDungeonRNGSeed advances.
/// The OR keeps the stored state odd and the mask limits it to 24 bits. Example: R0 = 0x12345678
/// stores 0x345679.
/// </summary>
public static void SetDungeonRNGPreseed23Bit(RecompContext ctx) {
    var return_address = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 0, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    ctx.R2 = 0x0203b458u; // 33797208
    ctx.R1 = 0x00000001u; // 1
    ctx.R1 = ctx.R1 | ctx.R0;
    ctx.R0 = 0x00ffffffu; // 16777215
    {
        var result = ctx.R0 & ctx.R1;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R0 = result;
    }
    Write32(ctx.R2, ctx.R0);
    var jump_target = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
    var jump_dest = jump_target & ~1u;
    if (jump_dest != return_address) {
        if (jump_dest >= 0x0808408eu && jump_dest <= 0x080840a3u) { throw Recomp.JumpError("SetDungeonRNGPreseed23Bit", 0x08084098u, jump_target); }
        Recomp.IndirectJump(ctx, jump_target);
    }
}
/// <summary>
/// Advances the state at 0x0203b458 twice with x * 0x5d588b65 + 1 and stores only the second value.
/// The result in R0 takes its low 16 bits from the high half of the first value and bits 16 to 23
/// from the second. It is then masked to 24 bits and forced odd, so the result is always an odd
/// value below 0x1000000.
/// </summary>
public static void GenerateDungeonRNGSeed(RecompContext ctx) {
    var return_address = ctx.R14 & ~1u;
    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 5, 5, 3, 4);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    ctx.R3 = 0x0203b458u; // 33797208
    ctx.R0 = Loads.Word(ctx.R3, 0x1c011c01u);
    ctx.R2 = 0x5d588b65u; // 1566083941
    ctx.R1 = ctx.R0;
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
    // The uint multiply and add wrap modulo 2^32, giving the 32-bit state step.
    ctx.R1 = ctx.R2 * ctx.R1;
    ctx.R1 = ctx.R1 + 0x00000001u; // 1
    // The high half of the first step is kept in R0 before R1 is advanced a second time.
    ctx.R0 = ctx.R1 >> 0x10;
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
    ctx.R1 = ctx.R2 * ctx.R1;
    {
        var left = ctx.R1;
        var right = 0x00000001u;
        var result = left + right;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R1 = result;
    }
    Write32(ctx.R3, ctx.R1);
    ctx.R2 = 0xffff0000u; // 4294901760
    ctx.R1 = ctx.R1 & ctx.R2;
    ctx.R0 = ctx.R0 | ctx.R1;
    ctx.R1 = 0x00ffffffu; // 16777215
    ctx.R0 = ctx.R0 & ctx.R1;
    ctx.R1 = 0x00000001u; // 1
    {
        var result = ctx.R0 | ctx.R1;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R0 = result;
    }
    var jump_target = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
    var jump_dest = jump_target & ~1u;
    if (jump_dest != return_address) {
        if (jump_dest >= 0x080840a6u && jump_dest <= 0x080840d7u) { throw Recomp.JumpError("GenerateDungeonRNGSeed", 0x080840c6u, jump_target); }
        Recomp.IndirectJump(ctx, jump_target);
    }
}
/// <summary>
/// Seeds the state at 0x0203b454 with R0 | 1, with no 24-bit mask applied, so the stored value is
/// always odd. N and Z reflect the stored value.
/// </summary>
public static void InitDungeonRNG(RecompContext ctx) {
    var return_address = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    ctx.R2 = 0x0203b454u; // 33797204
    ctx.R1 = 0x00000001u; // 1
    uint temp_r0 = ctx.R1 | ctx.R0;
    ctx.N = (int)temp_r0 < 0;
    ctx.Z = temp_r0 == 0;
    ctx.R1 = temp_r0;
    Write32(ctx.R2, ctx.R1);
    var jump_target = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
    var jump_dest = jump_target & ~1u;
    if (jump_dest != return_address) {
        if (jump_dest >= 0x080840dau && jump_dest <= 0x080840e7u) { throw Recomp.JumpError("InitDungeonRNG", 0x080840e0u, jump_target); }
        Recomp.IndirectJump(ctx, jump_target);
    }
}
/// <summary>
/// Advances the state at 0x0203b454 by one step and returns its high 16 bits in R0, a value from 0
/// to 65535; C receives bit 15 of the new state. Example: state 1 becomes 0x5d588b66 and the
/// function returns 0x5d58.
/// </summary>
public static void DungeonRand16Bit(RecompContext ctx) {
    var return_address = ctx.R14 & ~1u;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    ctx.R2 = 0x0203b454u; // 33797204
    ctx.R1 = Loads.Word(ctx.R2, 0x43484348u);
    ctx.R0 = 0x5d588b65u; // 1566083941
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
    ctx.R0 = ctx.R1 * ctx.R0;
    {
        var left = ctx.R0;
        var right = 0x00000001u;
        var result = left + right;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        ctx.R0 = result;
    }
    Write32(ctx.R2, ctx.R0);
    {
        var shifted = ctx.R0 >> 0x10;
        ctx.N = (int)shifted < 0;
        ctx.Z = shifted == 0;
        ctx.C = (ctx.R0 & 0x8000) != 0;
        ctx.R0 = shifted;
    }
    var jump_target = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
    var jump_dest = jump_target & ~1u;
    if (jump_dest != return_address) {
        if (jump_dest >= 0x080840eau && jump_dest <= 0x080840ffu) { throw Recomp.JumpError("DungeonRand16Bit", 0x080840f6u, jump_target); }
        Recomp.IndirectJump(ctx, jump_target);
    }
}
/// <summary>
/// Returns a value in [0, n) for n in R0 from 1 to 65535, computed as (n * r) &gt;&gt; 16 where r
/// is a fresh draw from DungeonRand16Bit; n = 0 returns 0. Example: n = 10 and r = 0x8000 give
/// 327680 &gt;&gt; 16 = 5.
/// </summary>
public static void DungeonRandInt(RecompContext ctx) {
    var return_address = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint temp_r13 = ctx.R13;
    var temp_r13_1 = temp_r13 - 0x00000008;
    Write32(temp_r13_1, ctx.R4);
    Write32(temp_r13_1 + 0x00000004, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_1, 2);
    ctx.R13 = temp_r13 - 0x00000008;
    {
        var left = ctx.R0;
        var right = 0x00000000u;
        var result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        // n is kept in R4, which DungeonRand16Bit does not touch, so it survives the call.
        ctx.R4 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08084109u; /*DungeonRand16Bit*/
    Funcs.DungeonRand16Bit(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08084108u)) return;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 1, 3);
    ctx.R1 = 0x0000ffffu; // 65535
    ctx.R0 = ctx.R0 & ctx.R1;
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
    ctx.R0 = ctx.R4 * ctx.R0;
    {
        // The shift is arithmetic, so products of 2^31 or more sign-extend; the mask that follows
        // with 0xffff removes the extra bits. Example: n = r = 65535 gives 0xfffe0001, which
        // shifts to 0xfffffffe and masks to 65534.
        var shifted = (uint)((int)ctx.R0 >> 0x10);
        ctx.C = (ctx.R0 & 0x8000) != 0;
        ctx.R0 = shifted;
    }
    {
        var result = ctx.R0 & ctx.R1;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.R0 = result;
    }
    uint temp_r13_2 = ctx.R13;
    // The return address is popped into R1 rather than R0 so that the result in R0 survives the
    // epilogue.
    ctx.R4 = Read32(temp_r13_2, 0x47084708u);
    ctx.R13 = temp_r13_2 + 0x00000004;
    uint temp_r13_3 = ctx.R13;
    ctx.R1 = Read32(temp_r13_3, 0xffffffffu);
    ctx.R13 = temp_r13_3 + 0x00000004;
    var jump_target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1) != 0);
    var jump_dest = jump_target & ~1u;
    if (jump_dest != return_address) {
        if (jump_dest >= 0x08084102u && jump_dest <= 0x0808411bu) { throw Recomp.JumpError("DungeonRandInt", 0x08084116u, jump_target); }
        Recomp.IndirectJump(ctx, jump_target);
    }
}
} // Original
} // RecompiledFuncs
