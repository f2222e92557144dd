/*
 * Runs a routine on an emulated CPU register context. It takes a pointer in R0, a record pointer
 * in R1 and a value in R2, and works out a move id and related values through weather and move-id
 * lookups. It fills a 20-byte block on the emulated stack, passes that block to a chain of
 * helpers, then runs a frame loop. The loop calls DungeonRunFrameActions until sub_800E9A8 returns
 * zero or a countdown word runs out, and on each pass it sets a byte flag to 1 and steps a
 * halfword toward a fixed value. R4–R9 and the return address are pushed on entry and popped on
 * the normal exit path.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
public static partial class Funcs
{
public static partial class Original {
public static void sub_8040C4C(RecompContext ctx)
{
    // The return address is kept with its low bit cleared so the final pop can be compared with
    // it. A match means a plain return rather than an indirect jump.
    var savedReturnAddress = ctx.R14 & ~1u;
    // The cycle cost is charged first. If that reaches the scheduler's next event, pending events
    // run before any work.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 4, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    // Pushes R4–R7 and R14 as five words below R13, with the lowest register at the lowest
    // address, and then lowers R13 by 20. SequentialSaving is subtracted from the cycle count for
    // the burst store.
    var tmp_cur = ctx.R13;
    uint tmp_addr = tmp_cur - 20;
    Memory.Write32(tmp_addr + 0, (uint)ctx.R4);
    Memory.Write32(tmp_addr + 4, (uint)ctx.R5);
    Memory.Write32(tmp_addr + 8, (uint)ctx.R6);
    Memory.Write32(tmp_addr + 12, (uint)ctx.R7);
    Memory.Write32(tmp_addr + 16, (uint)ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr, 5);
    ctx.R13 = tmp_cur - 20;
    // R8 and R9 are copied into R6 and R7 and pushed from there. The epilogue reverses this
    // through R3 and R4.
    ctx.R7 = ctx.R9;
    ctx.R6 = ctx.R8;
    var tmp_cur_2 = ctx.R13;
    uint tmp_addr_2 = tmp_cur_2 - 8;
    Memory.Write32(tmp_addr_2 + 0, (uint)ctx.R6);
    Memory.Write32(tmp_addr_2 + 4, (uint)ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_2, 2);
    ctx.R13 = tmp_cur_2 - 8;
    // Reserves 20 bytes of locals: halfwords at offsets 0, 2, 4 and 6, and words at offsets 8, 12
    // and 16.
    ctx.R13 -= 20;
    // The arguments move into callee-saved registers: R7 keeps R0, R4 keeps R1, and R6 gets R2
    // through an add of zero that also sets the flags.
    ctx.R7 = ctx.R0;
    ctx.R4 = ctx.R1;
    uint tmp1_3 = ctx.R2;
    uint tmp2_3 = 0;
    var temp2_3 = tmp1_3 + tmp2_3;
    ctx.N = ((int)temp2_3) < 0;
    ctx.Z = temp2_3 == 0;
    ctx.C = temp2_3 < tmp1_3;
    ctx.V = (((tmp1_3 ^ temp2_3) & (tmp2_3 ^ temp2_3)) & 0x80000000) != 0;
    ctx.R6 = temp2_3;
    // This halfword at offset 2 of the R1 record is read again before sub_800EC94 and before the
    // second move-id lookup.
    ctx.R5 = Loads.Halfword(ctx.R4 + 2, 4237294735u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 holds the resume address. After the call, if the context is unwinding and TryResumeAt
    // rejects that address minus one, the routine returns at once without restoring registers. R0
    // still holds the first argument here.
    ctx.R14 = 134483043u;
    Funcs.GetApparentWeather(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483042u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
    // The weather result is cut to its low byte by shifting left and then right by 24. R0 gets the
    // record halfword and R2 gets the third argument.
    ctx.R1 = ctx.R0;
    ctx.R1 <<= 24;
    ctx.R1 >>= 24;
    ctx.R0 = ctx.R5;
    uint tmp1_2 = ctx.R6;
    uint tmp2_2 = 0;
    var temp2_2 = tmp1_2 + tmp2_2;
    ctx.N = ((int)temp2_2) < 0;
    ctx.Z = temp2_2 == 0;
    ctx.C = temp2_2 < tmp1_2;
    ctx.V = (((tmp1_2 ^ temp2_2) & (tmp2_2 ^ temp2_2)) & 0x80000000) != 0;
    ctx.R2 = temp2_2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483057u;
    Funcs.GetEffectiveMoveId(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483056u)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 1);
    // Only the low 16 bits of the result are kept. R9 holds this first move id until it is stored
    // as local halfword 0 and passed to sub_800EEC8.
    ctx.R0 <<= 16;
    var temp_r0 = ctx.R0 >> 16;
    ctx.N = ((int)temp_r0) < 0;
    ctx.Z = temp_r0 == 0;
    ctx.C = ((ctx.R0 & 0x8000)) != 0;
    ctx.R0 = temp_r0;
    ctx.R9 = ctx.R0;
    // R6 now points to the word at offset 112 of the first argument. Its fields at offsets 4 and
    // 70 are read later.
    ctx.R6 = Loads.Word(ctx.R7 + 112, 4157536206u);
    ctx.R0 = Loads.Halfword(ctx.R4 + 2, 4161533963u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483071u;
    Funcs.sub_800EC94(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483070u)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 1, 1);
    // The low byte of sub_800EC94's result goes into R8, which acts as the loop's keep-going flag.
    // If it is zero, the loop exits right after its first sub_800E9A8 check.
    ctx.R0 <<= 24;
    ctx.R0 >>= 24;
    ctx.R8 = ctx.R0;
    ctx.R0 = 4;
    // R5 gets the signed halfword at R6+4 for sub_800E710. R4's record pointer is replaced by the
    // record's halfword here, because the record is not read again.
    ctx.R5 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 473439288u);
    ctx.R4 = Loads.Halfword(ctx.R4 + 2, 4030591037u);
    uint tmp1_1 = ctx.R7;
    uint tmp2_1 = 0;
    var temp2_1 = tmp1_1 + tmp2_1;
    ctx.N = ((int)temp2_1) < 0;
    ctx.Z = temp2_1 == 0;
    ctx.C = temp2_1 < tmp1_1;
    ctx.V = (((tmp1_1 ^ temp2_1) & (tmp2_1 ^ temp2_1)) & 0x80000000) != 0;
    ctx.R0 = temp2_1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483089u;
    // The second lookup repeats the weather and move-id pair, but passes R2 = 1 instead of the
    // caller's third argument.
    Funcs.GetApparentWeather(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483088u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
    ctx.R1 = ctx.R0;
    ctx.R1 <<= 24;
    ctx.R1 >>= 24;
    uint tmp1_0 = ctx.R4;
    uint tmp2_0 = 0;
    var temp2_0 = tmp1_0 + tmp2_0;
    ctx.C = temp2_0 < tmp1_0;
    ctx.V = (((tmp1_0 ^ temp2_0) & (tmp2_0 ^ temp2_0)) & 0x80000000) != 0;
    ctx.R0 = temp2_0;
    ctx.N = ((int)1) < 0;
    ctx.Z = 1 == 0;
    ctx.R2 = 1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483103u;
    Funcs.GetEffectiveMoveId(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483102u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
    // The 16-bit move id goes into R1 and the signed halfword into R0 as the inputs to
    // sub_800E710.
    ctx.R1 = ctx.R0;
    ctx.R1 <<= 16;
    ctx.R1 >>= 16;
    uint tmp1_2_2 = ctx.R5;
    uint tmp2_2_2 = 0;
    var temp2_2_2 = tmp1_2_2 + tmp2_2_2;
    ctx.N = ((int)temp2_2_2) < 0;
    ctx.Z = temp2_2_2 == 0;
    ctx.C = temp2_2_2 < tmp1_2_2;
    ctx.V = (((tmp1_2_2 ^ temp2_2_2) & (tmp2_2_2 ^ temp2_2_2)) & 0x80000000) != 0;
    ctx.R0 = temp2_2_2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483115u;
    Funcs.sub_800E710(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483114u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R2 = ctx.R0;
    // R0 becomes 0xFFFFFFFF (0 minus 1), so the EQ branch is taken only when sub_800E710 returns
    // -1. In that case the word at local offset 8 is set to zero rather than filled in.
    ctx.R0 = 1;
    ctx.R0 = 0u - ctx.R0;
    var cmp_minus_one = ctx.R2 - ctx.R0;
    ctx.Z = cmp_minus_one == 0;
    if (ctx.Z) // EQ
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 0;
        Memory.Write32(ctx.R13 + 8, (uint)ctx.R0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
        // Otherwise sub_800569C receives the address of local offset 8, the first argument plus
        // 40, and the low byte of sub_800E710's result.
        ctx.R0 = ctx.R13 + 8;
        ctx.R1 = ctx.R7;
        uint add_lhs = ctx.R1;
        uint add_rhs = 40;
        var add_sum = add_lhs + add_rhs;
        ctx.V = (((add_lhs ^ add_sum) & (add_rhs ^ add_sum)) & 0x80000000) != 0;
        ctx.R1 = add_sum;
        ctx.R2 <<= 24;
        var temp_r2 = ctx.R2 >> 24;
        ctx.N = ((int)temp_r2) < 0;
        ctx.Z = temp_r2 == 0;
        ctx.C = ((ctx.R2 & 0x800000)) != 0;
        ctx.R2 = temp_r2;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134483139u;
        Funcs.sub_800569C(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483138u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
    // Local halfword 0 receives the first move id from R9, and halfword 2 receives the halfword at
    // R6+4. R1 keeps the block's base address for the next store.
    ctx.R0 = ctx.R13;
    ctx.R1 = ctx.R9;
    Memory.Write16(ctx.R0, (ushort)((ushort)ctx.R1));
    ctx.R1 = ctx.R13;
    ctx.R0 = Loads.Halfword(ctx.R6 + 4, 1761110264u);
    Memory.Write16(ctx.R1 + 2, (ushort)((ushort)ctx.R0));
    // The word at offset 12 is divided by 256, rounding toward zero, because negative values get
    // 255 added before the arithmetic shift. For example, -300 becomes -45, and -45 >> 8 = -1; a
    // plain shift would give -2. A positive 300 gives 1.
    ctx.R0 = Loads.Word(ctx.R7 + 12, 3657488896u);
    uint tmp1_2_3 = ctx.R0;
    uint tmp2_2_3 = 0;
    var temp2_2_3 = tmp1_2_3 - tmp2_2_3;
    ctx.N = ((int)temp2_2_3) < 0;
    ctx.V = (((tmp1_2_3 ^ tmp2_2_3) & (tmp1_2_3 ^ temp2_2_3)) & 0x80000000) != 0;
    if (ctx.N == ctx.V) // GE
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R0 += 255;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
    ctx.R0 = unchecked((uint)((int)ctx.R0 >> 8));
    Memory.Write16(ctx.R1 + 4, (ushort)((ushort)ctx.R0));
    ctx.R1 = ctx.R13;
    // The word at offset 16 gets the same signed division and is stored as halfword 6.
    ctx.R0 = Loads.Word(ctx.R7 + 16, 3657488896u);
    uint tmp1_2_3_2 = ctx.R0;
    uint tmp2_2_3_2 = 0;
    var temp2_2_3_2 = tmp1_2_3_2 - tmp2_2_3_2;
    ctx.N = ((int)temp2_2_3_2) < 0;
    ctx.V = (((tmp1_2_3_2 ^ tmp2_2_3_2) & (tmp1_2_3_2 ^ temp2_2_3_2)) & 0x80000000) != 0;
    if (ctx.N == ctx.V) // GE
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R0 += 255;
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
    ctx.R0 = unchecked((uint)((int)ctx.R0 >> 8));
    Memory.Write16(ctx.R1 + 6, (ushort)((ushort)ctx.R0));
    // The byte at R6+70 is widened into the word at local offset 12, and the word at offset 16 is
    // zeroed. The block's base address is then passed in R0 to sub_8041500.
    ctx.R0 = ctx.R6;
    uint tmp1_offset = ctx.R0;
    uint tmp2_offset = 70;
    var temp2_offset = tmp1_offset + tmp2_offset;
    ctx.C = temp2_offset < tmp1_offset;
    ctx.V = (((tmp1_offset ^ temp2_offset) & (tmp2_offset ^ temp2_offset)) & 0x80000000) != 0;
    ctx.R0 = temp2_offset;
    ctx.R0 = Memory.Read8(ctx.R0, 536879104u);
    Memory.Write32(ctx.R13 + 12, (uint)ctx.R0);
    ctx.R0 = 0;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = ctx.R0 == 0;
    Memory.Write32(ctx.R13 + 16, (uint)ctx.R0);
    ctx.R0 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483201u;
    Funcs.sub_8041500(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483200u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // sub_800EEC8 receives the first move id. sub_800EF64 is then called with whatever R0 the
    // previous call left.
    ctx.R0 = ctx.R9;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483207u;
    Funcs.sub_800EEC8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483206u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483211u;
    Funcs.sub_800EF64(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483210u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // DungeonRunFrameActions is called once with 88 before the loop; inside the loop it gets 38.
    ctx.R0 = 88;
    ctx.N = ((int)ctx.R0) < 0;
    ctx.Z = ctx.R0 == 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483217u;
    Funcs.DungeonRunFrameActions(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483216u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // sub_800EA84 also receives the block. Its result stays in R4 for the loop's checks, and it is
    // also the R0 passed to sub_8042DD4, along with the first argument in R1 and 5 in R2.
    ctx.R0 = ctx.R13;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483223u;
    Funcs.sub_800EA84(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483222u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R4 = ctx.R0;
    uint tmp1_copy = ctx.R7;
    uint tmp2_copy = 0;
    var temp2_copy = tmp1_copy + tmp2_copy;
    ctx.C = temp2_copy < tmp1_copy;
    ctx.V = (((tmp1_copy ^ temp2_copy) & (tmp2_copy ^ temp2_copy)) & 0x80000000) != 0;
    ctx.R1 = temp2_copy;
    ctx.N = ((int)5) < 0;
    ctx.Z = 5 == 0;
    ctx.R2 = 5;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134483233u;
    Funcs.sub_8042DD4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483232u)) return;
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
    // The byte at 0x203B40D is saved in R5 so it can be written back after the loop, since the
    // loop keeps setting it to 1. R6 holds the halfword target 0x1010.
    ctx.R0 = 0x203B40D;
    ctx.R5 = Memory.Read8(ctx.R0, 3760709671u);
    ctx.R6 = 0x1010;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    while (true)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint tmp1_wait = ctx.R4;
        uint tmp2_wait = 0;
        var temp2_wait = tmp1_wait + tmp2_wait;
        ctx.N = ((int)temp2_wait) < 0;
        ctx.Z = temp2_wait == 0;
        ctx.C = temp2_wait < tmp1_wait;
        ctx.V = (((tmp1_wait ^ temp2_wait) & (tmp2_wait ^ temp2_wait)) & 0x80000000) != 0;
        ctx.R0 = temp2_wait;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134483327u;
        // The loop exits when sub_800E9A8, given the value in R4, returns zero in its low byte.
        Funcs.sub_800E9A8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483326u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 <<= 24;
        uint tmp1_result = ctx.R0;
        uint tmp2_result = 0;
        var temp2_result = tmp1_result - tmp2_result;
        ctx.N = ((int)temp2_result) < 0;
        ctx.Z = temp2_result == 0;
        ctx.C = tmp1_result >= tmp2_result;
        ctx.V = (((tmp1_result ^ tmp2_result) & (tmp1_result ^ temp2_result)) & 0x80000000) != 0;
        if (ctx.Z) // EQ
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The loop also exits once R8 is zero, either because sub_800EC94 returned zero at the
        // start or because the countdown below ran out.
        ctx.R0 = ctx.R8;
        uint tmp1_flag = ctx.R0;
        uint tmp2_flag = 0;
        var temp2_flag = tmp1_flag - tmp2_flag;
        ctx.N = ((int)temp2_flag) < 0;
        ctx.Z = temp2_flag == 0;
        ctx.C = tmp1_flag >= tmp2_flag;
        ctx.V = (((tmp1_flag ^ tmp2_flag) & (tmp1_flag ^ temp2_flag)) & 0x80000000) != 0;
        if (ctx.Z) // EQ
        {
            break;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 3, 2, 2);
        // Pending events are checked once per pass here, in addition to any checks inside the
        // called helpers.
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        ctx.R0 = 0x203B40D;
        ctx.R1 = 1;
        Memory.Write8(ctx.R0, (byte)((byte)ctx.R1));
        ctx.R1 = 0x2026E4E;
        ctx.R2 = Loads.Halfword(ctx.R1, 1590189768u);
        ctx.R3 = 0;
        // If the halfword at 0x2026E4E, read as signed, differs from 0x1010, it is raised by 0x101
        // on each pass. Starting from 0 it reaches 0x1010 after 16 passes and then stays there.
        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3489845250u);
        var cmp_marker = ctx.R0 - ctx.R6;
        ctx.Z = cmp_marker == 0;
        if (ctx.Z) // EQ
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
            ctx.R3 = 0x101;
            ctx.R0 = ctx.R2 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)((ushort)ctx.R0));
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        ctx.R1 = 0x202EDC8;
        // The countdown word at 0x202EDC8 drops by 4 on each pass. A signed value of 4 or less is
        // set to 0 and also clears R8, so the next pass exits. For example, 10 becomes 6, then 2,
        // then 0, and the loop exits on the fourth pass.
        ctx.R0 = Loads.Word(ctx.R1, 3708542219u);
        uint tmp1_timer = ctx.R0;
        uint tmp2_timer = 4;
        var temp2_timer = tmp1_timer - tmp2_timer;
        ctx.N = ((int)temp2_timer) < 0;
        ctx.Z = temp2_timer == 0;
        ctx.C = tmp1_timer >= tmp2_timer;
        ctx.V = (((tmp1_timer ^ tmp2_timer) & (tmp1_timer ^ temp2_timer)) & 0x80000000) != 0;
        if (ctx.Z || ctx.N != ctx.V) // LE
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = 0;
            ctx.N = ((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            ctx.R8 = ctx.R0;
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            uint tmp1_timer_2 = ctx.R0;
            uint tmp2_timer_2 = 4;
            var temp2_timer_2 = tmp1_timer_2 - tmp2_timer_2;
            ctx.N = ((int)temp2_timer_2) < 0;
            ctx.Z = temp2_timer_2 == 0;
            ctx.C = tmp1_timer_2 >= tmp2_timer_2;
            ctx.V = (((tmp1_timer_2 ^ tmp2_timer_2) & (tmp1_timer_2 ^ temp2_timer_2)) & 0x80000000) != 0;
            ctx.R0 = temp2_timer_2;
            Memory.Write32(ctx.R1, (uint)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134483315u;
        // Each pass ends with sub_803EA10 and then DungeonRunFrameActions with 38, before the exit
        // checks run again.
        Funcs.sub_803EA10(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483314u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = 38;
        ctx.N = ((int)ctx.R0) < 0;
        ctx.Z = ctx.R0 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134483321u;
        Funcs.DungeonRunFrameActions(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134483320u)) return;
    }
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 2, 3);
    // The saved flag byte is restored whichever check ended the loop.
    ctx.R0 = 0x203B40D;
    Memory.Write8(ctx.R0, (byte)((byte)ctx.R5));
    // Frees the locals, pops R8 and R9 through R3 and R4, pops R4–R7, and then pops the saved
    // return address into R0.
    ctx.R13 += 20;
    var tmp_cur_2_2 = ctx.R13;
    uint tmp_addr_2_2 = tmp_cur_2_2;
    ctx.R3 = Memory.Read32(tmp_addr_2_2 + 0, 1184974497u);
    ctx.R4 = Memory.Read32(tmp_addr_2_2 + 4, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_2_2, 2);
    ctx.R13 = tmp_cur_2_2 + 8;
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    var tmp_cur_2_3 = ctx.R13;
    uint tmp_addr_2_3 = tmp_cur_2_3;
    ctx.R4 = Memory.Read32(tmp_addr_2_3 + 0, 1191200512u);
    ctx.R5 = Memory.Read32(tmp_addr_2_3 + 4, 1191200512u);
    ctx.R6 = Memory.Read32(tmp_addr_2_3 + 8, 1191200512u);
    ctx.R7 = Memory.Read32(tmp_addr_2_3 + 12, 1191200512u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_2_3, 4);
    ctx.R13 = tmp_cur_2_3 + 16;
    var tmp_cur_2_4 = ctx.R13;
    uint tmp_addr_2_4 = tmp_cur_2_4;
    ctx.R0 = Memory.Read32(tmp_addr_2_4 + 0, 3020796941u);
    ctx.R13 = tmp_cur_2_4 + 4;
    uint tmp_r0 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(tmp_r0, (tmp_r0 & 1u) != 0);
    // If the popped address differs from the one saved on entry, control goes through
    // IndirectJump. Targets within the 338 bytes starting at 134483022 throw a JumpError instead.
    if ((tmp_r0 & ~1u) != savedReturnAddress)
    {
        if ((tmp_r0 & ~1u) - 134483022 < 338) throw Recomp.JumpError("sub_8040C4C", 134483354, tmp_r0);
        Recomp.IndirectJump(ctx, tmp_r0);
    }
}
}
}
}
