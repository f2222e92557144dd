/*
 * Runs an emulated routine against the shared RecompContext registers, AGBModern memory and the
 * scheduler cycle counter. It saves R4–R6 and the return address on the emulated stack, keeps its
 * first argument (R0) in R4 and the low byte of its second (R1) in R6, and then runs a chain of
 * checks. Each check either continues or falls through to the single epilogue. Only if every check
 * passes does it call LogMessageByIdWithPopupCheckUser_Async, set a byte flag, call
 * TriggerMonsterHouse_Async and sub_8041888, and possibly wait frames. Each call into another
 * routine sets R14 first and reads its result back from R0.
 */
using LibRecomp;
using System;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void TryTriggerMonsterHouseWithMsg_Async(LibRecomp.RecompContext ctx)
            {
                // Holds the return target seen at entry, with bit 0 cleared. The epilogue compares
                // the popped return address with it to choose between a plain C# return and an
                // indirect jump.
                uint r14 = ctx.R14 & 0xFFFFFFFE;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events are serviced only here at entry. The later cycle
                // charges in this method are never compared against NextEvent.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint addr;
                // Pushes four words below the current stack pointer, with the return address
                // highest. For example, with R13 = 1000, R4, R5, R6 and R14 go to 984, 988, 992
                // and 996, and R13 becomes 984.
                addr = sp - 16u;
                AGBModern.Memory.Write32(addr, ctx.R4);
                AGBModern.Memory.Write32(addr + 4, ctx.R5);
                AGBModern.Memory.Write32(addr + 8, ctx.R6);
                AGBModern.Memory.Write32(addr + 12, ctx.R14);
                // Takes back the timing saving for the four-word sequential store starting at
                // addr, as computed by CPUTiming.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = sp - 16u;
                // Copies the first argument into R4 so it is still available after the calls
                // below, which return their results in R0.
                uint a = ctx.R0;
                uint b = 0u;
                uint res_0 = a + b;
                ctx.V = (int)((a ^ res_0) & (b ^ res_0)) < 0; // overflow from ADD
                ctx.R4 = res_0;
                // Keeps only the low byte of the second argument. For example, R1 = 0x1234 becomes
                // 0x34000000 in R1 and 0x34 in R6. R6 is later passed as R1 to
                // TriggerMonsterHouse_Async.
                ctx.R1 = ctx.R1 << 24;
                uint res = ctx.R1 >> 24;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = (ctx.R1 & 0x800000u) != 0u;
                ctx.R6 = res;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets an address one higher than the one later given to TryResumeAt. If the
                // call leaves the stack unwinding and TryResumeAt cannot resume there, this method
                // returns at once and skips its epilogue, the same as after every other call here.
                ctx.R14 = 134699277u;
                EntityIsValid(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699276u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Tests only the low byte of EntityIsValid's result. Shifting left by 24 leaves
                // zero exactly when that byte is 0, so 0x100 counts as false and 0x01 as true.
                ctx.R0 = ctx.R0 << 24;
                uint c = ctx.R0;
                uint d = 0u;
                uint res_1 = c - d;
                ctx.N = (int)res_1 < 0;
                ctx.Z = res_1 == 0;
                ctx.C = c >= d; // unsigned greater than or equal
                ctx.V = (int)((c ^ d) & (c ^ res_1)) < 0; // overflow from SUB
                // A zero low byte sends control straight to the epilogue, and none of the
                // remaining checks or calls run.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // Reads a pointer stored at offset 112 from the first argument, then the byte
                    // at offset 6 of what that pointer addresses. The chain continues only when
                    // that byte is 0.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112u, 0x28002800u);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 6u, 0xD12FD12Fu);
                    uint e = ctx.R0;
                    uint f = 0u;
                    uint res_2 = e - f;
                    ctx.N = (int)res_2 < 0;
                    ctx.Z = res_2 == 0;
                    ctx.C = e >= f; // unsigned greater than or equal
                    ctx.V = (int)((e ^ f) & (e ^ res_2)) < 0; // overflow from SUB
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134699295u;
                        // IsFloorOver takes whatever R0 holds here and must return a low byte of 0
                        // for the chain to continue.
                        IsFloorOver(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699294u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint g = ctx.R0;
                        uint h = 0u;
                        uint res_3 = g - h;
                        ctx.N = (int)res_3 < 0;
                        ctx.Z = res_3 == 0;
                        ctx.C = g >= h; // unsigned greater than or equal
                        ctx.V = (int)((g ^ h) & (g ^ res_3)) < 0; // overflow from SUB
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            // R5 gets a fixed address whose word is a pointer. The byte at offset
                            // 1649 from that pointer must be 0 to go on. R5 is read again later to
                            // reach offset 1650 of the same structure, so it must still hold this
                            // address then.
                            ctx.R5 = 33797144u;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0x18401840u);
                            ctx.R1 = 1649u;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD123D123u);
                            uint i = ctx.R0;
                            uint j = 0u;
                            uint res_4 = i - j;
                            ctx.N = (int)res_4 < 0;
                            ctx.Z = res_4 == 0;
                            ctx.C = i >= j; // unsigned greater than or equal
                            ctx.V = (int)((i ^ j) & (i ^ res_4)) < 0; // overflow from SUB
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Passes the first argument to GetTileAtEntitySafe in R0. The
                                // flags set by this add of zero are not tested before the call.
                                uint k = ctx.R4;
                                uint l = 0u;
                                uint res_5 = k + l;
                                ctx.N = (int)res_5 < 0;
                                ctx.Z = res_5 == 0;
                                ctx.C = res_5 < k;
                                ctx.V = (int)((k ^ res_5) & (l ^ res_5)) < 0; // overflow from ADD
                                ctx.R0 = res_5;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134699321u;
                                GetTileAtEntitySafe(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699320u)) return;
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // Reads a halfword through the pointer GetTileAtEntitySafe
                                // returned and keeps bit 6 (mask 64). For example, 0x0041 gives 64
                                // and proceeds, while 0x0001 gives 0 and goes to the epilogue.
                                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 0x40084008u);
                                ctx.R0 = 64u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                uint m = ctx.R0;
                                uint n = 0u;
                                uint res_6 = m - n;
                                ctx.N = (int)res_6 < 0;
                                ctx.Z = res_6 == 0;
                                ctx.C = m >= n; // unsigned greater than or equal
                                ctx.V = (int)((m ^ n) & (m ^ res_6)) < 0; // overflow from SUB
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134699335u;
                                    // GetLeader's result stays in R0 as the first argument of the
                                    // logging call. R1 then receives the word loaded from a fixed
                                    // address.
                                    GetLeader(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699334u)) return;
                                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                                    ctx.R1 = 135258888u;
                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0xFCADFCADu);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134699343u;
                                    LogMessageByIdWithPopupCheckUser_Async(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699342u)) return;
                                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                                    // Writes 1 to the byte at offset 1650, next to the byte at
                                    // 1649 that had to be 0. The base pointer is reloaded through
                                    // R5, which the code expects to still hold the fixed address
                                    // after GetTileAtEntitySafe, GetLeader and the logging call.
                                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 0x18401840u);
                                    ctx.R1 = 1650u;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R1 = 1u;
                                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                                    // R0 gets the first argument and R1 the saved low byte of the
                                    // second, which are the two inputs of
                                    // TriggerMonsterHouse_Async.
                                    ctx.R0 = ctx.R4;
                                    uint o = ctx.R6;
                                    uint p = 0u;
                                    uint res_7 = o + p;
                                    ctx.N = (int)res_7 < 0;
                                    ctx.Z = res_7 == 0;
                                    ctx.C = res_7 < o;
                                    ctx.V = (int)((o ^ res_7) & (p ^ res_7)) < 0; // overflow from ADD
                                    ctx.R1 = res_7;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134699361u;
                                    TriggerMonsterHouse_Async(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699360u)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Calls sub_8041888 with R0 = 0, which also sets N clear and Z
                                    // set.
                                    uint q = 0u;
                                    ctx.N = (int)q < 0;
                                    ctx.Z = q == 0;
                                    ctx.R0 = q;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134699367u;
                                    sub_8041888(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699366u)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Calls sub_803F428 with the first argument plus 4. Only a
                                    // nonzero low byte in its result leads to the frame wait. A
                                    // zero byte goes straight to the epilogue.
                                    uint r = ctx.R4;
                                    uint s = 0x4u;
                                    uint res_8 = r + s;
                                    ctx.N = (int)res_8 < 0;
                                    ctx.Z = res_8 == 0;
                                    ctx.C = res_8 < r;
                                    ctx.V = (int)((r ^ res_8) & (s ^ res_8)) < 0; // overflow from ADD
                                    ctx.R0 = res_8;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134699373u;
                                    sub_803F428(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699372u)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    uint t = ctx.R0;
                                    uint u = 0u;
                                    uint res_9 = t - u;
                                    ctx.N = (int)res_9 < 0;
                                    ctx.Z = res_9 == 0;
                                    ctx.C = t >= u; // unsigned greater than or equal
                                    ctx.V = (int)((t ^ u) & (t ^ res_9)) < 0; // overflow from SUB
                                    if (ctx.Z)
                                    {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        // Calls DungeonWaitFrames_Async with R0 = 120 and R1 = 57.
                                        ctx.R0 = 120u;
                                        uint v = 57u;
                                        ctx.N = (int)v < 0;
                                        ctx.Z = v == 0;
                                        ctx.R1 = v;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134699387u;
                                        DungeonWaitFrames_Async(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134699386u)) return;
                                    }
                                }
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Every path that is not cut short by unwinding reaches this epilogue, whichever
                // check stopped the chain.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint w = ctx.R13;
                uint aw;
                aw = w;
                // Pops R4–R6 and then the saved return address into R0. Continuing the example,
                // with R13 = 984, R4–R6 come from 984, 988 and 992, R0 comes from 996, and R13
                // ends at 1000, its value on entry.
                ctx.R4 = AGBModern.Memory.Read32(aw, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(aw + 4u, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(aw + 8u, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(aw, 3);
                ctx.R13 = w + 12u;
                uint x = ctx.R13;
                uint bw = x;
                ctx.R0 = AGBModern.Memory.Read32(bw, 0xB418B418u);
                ctx.R13 = x + 4u;
                uint y = ctx.R0;
                // Charges jump cycles from the target address and from whether its bit 0 is set.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(y, (y & 1) != 0);
                // A popped address that matches the entry return target, ignoring bit 0, means the
                // C# method simply returns to its caller.
                if ((y & 0xFFFFFFFEu) != r14)
                {
                    // A mismatched target inside this range, which contains every resume address
                    // used above, throws JumpError carrying the routine name, an address and the
                    // target. Any other mismatch is passed to IndirectJump.
                    if ((y & 0xFFFFFFFEu) >= 134699266u && (y & 0xFFFFFFFEu) < 134699408u)
                    {
                        throw LibRecomp.Recomp.JumpError("TryTriggerMonsterHouseWithMsg_Async", 134699390u, y);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, y);
                }
            }
        }
    }
}
