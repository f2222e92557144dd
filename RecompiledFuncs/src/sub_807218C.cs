/*
 * Runs one routine on an emulated CPU state held in RecompContext. It saves R4-R6 and the return
 * address on the emulated stack and reserves a 400-byte buffer there, then builds and shows
 * messages for the object whose address arrives in R0. It first points the camera at that object
 * and sets a message argument. It then fills the buffer through strcpy or sub_806A3D4, depending
 * on sub_8070BC0's result, and shows it with DisplayDungeonMessage_Async. Next it empties the
 * buffer, appends text for each of five words at 33742384 that is greater than zero, shows that
 * buffer if it is not empty, and finally points the camera at GetLeader's result; every step adds
 * its cost to AgbScheduler.Cycles.
 */
using System;
using LibRecomp;
using AgbMemory = AGBModern.Memory;
using AgbScheduler = AGBModern.Scheduler;
#pragma warning disable CS0219
#pragma warning disable CS0414

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Arguments and results pass only through ctx registers. R0 holds the object address on entry, and
/// R14 holds the return address, which is compared with the popped value at the end.
/// </summary>
public static void sub_807218C(RecompContext ctx) {
    // Entry return address with the low bit cleared. The final jump compares the popped target
    // against it, so a normal return needs no indirect jump.
    uint temp_r14 = ctx.R14 & ~1U;
    // Charges this block's fetch cost and lets pending scheduler events run before any memory is
    // touched.
    AgbScheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
    if (AgbScheduler.Cycles >= AgbScheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    {
    // Pushes R4, R5, R6 and R14 at ascending addresses below SP, the same order the epilogue reads
    // them back. SP moves down 16 only after all four writes.
    uint sp = ctx.R13;
    uint tmp1 = sp - 16U;
    AgbMemory.Write32(tmp1, ctx.R4);
    AgbMemory.Write32(tmp1 + 4U, ctx.R5);
    AgbMemory.Write32(tmp1 + 8U, ctx.R6);
    AgbMemory.Write32(tmp1 + 12U, ctx.R14);
    // Takes the amount reported by SequentialSaving for the four consecutive stores off the cycle
    // count.
    AgbScheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 4);
    ctx.R13 = sp - 16U;
    }
    // Reserves 400 bytes. From here SP (R13) is the start of the text buffer passed to strcpy,
    // strcat, sub_806A3D4 and DisplayDungeonMessage_Async.
    ctx.R13 = ctx.R13 - 400U;
    {
    // Copies R0 into R4 by adding zero, which also sets C and V; with a zero operand both always
    // come out false. R4 keeps the object address across the calls below.
    uint arg0 = ctx.R0;
    uint arg1 = 0U;
    uint result = arg0 + arg1;
    ctx.C = result < arg0;
    ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
    ctx.R4 = result;
    }
    // R6 counts the later words at 33742384 that were appended and serves as the index into the
    // byte table at 135294992.
    ctx.R6 = 0U;
    // R5 is the word at offset 0x70 of the object. It is passed to SetMessageArgument_2 and read
    // again at offsets 2 and 64 in the non-zero branch.
    ctx.R5 = LibRecomp.Loads.Word(ctx.R4 + 0x70U, 4160288760U);
    ctx.N = false;
    ctx.Z = true;
    // TryPointCameraToMonster receives R0, still equal to the object address, and R1 = 0.
    ctx.R1 = 0U;
    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the address just past the call, with the low bit set. If unwinding is in progress
    // when the callee returns, the routine returns at once unless TryResumeAt accepts that address
    // minus one. Every later call follows this same pattern.
    ctx.R14 = 134685085U;
    TryPointCameraToMonster(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685084U)) {
        return;
    }
    AgbScheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
    // Arguments for SetMessageArgument_2: R0 = 33742744, R1 = the word from offset 0x70, R2 = 0.
    ctx.R0 = 33742744U;
    {
    uint arg0 = ctx.R5;
    uint arg1 = 0U;
    uint result = arg0 + arg1;
    ctx.C = result < arg0;
    ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
    ctx.R1 = result;
    }
    ctx.N = false;
    ctx.Z = true;
    ctx.R2 = 0U;
    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134685095U;
    SetMessageArgument_2(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685094U)) {
        return;
    }
    // Passes the object address to sub_8070BC0; the flags set here are overwritten after the call.
    AgbScheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    {
    uint arg0 = ctx.R4;
    uint arg1 = 0U;
    uint result = arg0 + arg1;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0U;
    ctx.C = result < arg0;
    ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
    ctx.R0 = result;
    }
    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134685101U;
    sub_8070BC0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685100U)) {
        return;
    }
    AgbScheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Only the low byte of sub_8070BC0's result counts. Shifting left by 24 discards the rest, so
    // a result of 0x100 still takes the zero branch.
    ctx.R0 = ctx.R0 << 24;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.C = true;
    ctx.V = false;
    // Zero result: copies the string whose pointer is stored at 135253784 into the buffer, and
    // sub_806A3D4 is not called.
    if (ctx.Z) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 135253784U;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4030787648U);
        ctx.R0 = ctx.R13;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685195U;
        strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685194U)) {
            return;
        }
    }
    else {
        // Non-zero result: prepares sub_806A3D4's arguments, with R0 = buffer, R1 = a number
        // chosen below, R2 = 3 and R3 = 0 or 1.
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
        ctx.R3 = 0U;
        ctx.R0 = 2U;
        // Default R1 is the sign-extended halfword at offset 2 of the R5 block; R0 briefly holds 2
        // as the offset.
        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 809513024U);
        ctx.R0 = ctx.R5;
        ctx.R0 = ctx.R0 + 64U;
        // The byte at offset 64 of the R5 block picks R1. A value of 74 gives 420 and 71 gives
        // 421. A value of 65 keeps the halfword but may set R3, and any other value keeps the
        // halfword with R3 = 0.
        ctx.R0 = AgbMemory.Read8(ctx.R0, 3506753796U);
        {
        uint value = ctx.R0;
        uint result = value - 74U;
        ctx.Z = result == 0U;
        ctx.V = (int)((value ^ 74U) & (value ^ result)) < 0;
        }
        if (!ctx.Z) {
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AgbScheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
            uint value = ctx.R0;
            uint result = value - 71U;
            ctx.Z = result == 0U;
            ctx.C = value >= 71U;
            ctx.V = (int)((value ^ 71U) & (value ^ result)) < 0;
            }
            if (!ctx.Z) {
                AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AgbScheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                uint value = ctx.R0;
                uint result = value - 65U;
                ctx.Z = result == 0U;
                ctx.C = value >= 65U;
                ctx.V = (int)((value ^ 65U) & (value ^ result)) < 0;
                }
                if (!ctx.Z) {
                    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // For 65, reads the word at 33797144 as a base address and tests the byte 1628
                    // past it. R3 becomes 1 only when that byte is zero.
                    AgbScheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R0 = 33797144U;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064U);
                    ctx.R2 = 1628U;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = AgbMemory.Read8(ctx.R0, 3506491648U);
                    ctx.Z = ctx.R0 == 0U;
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z) {
                        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 = 1U;
                    }
                }
            }
            else {
                AgbScheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 421U;
                AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
        else {
            AgbScheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // For 74, R1 = 210 shifted left once, which is 420. C takes bit 31 of 210, which is
            // clear, so C is false.
            ctx.R1 = 210U;
            ctx.C = (ctx.R1 & 0x80000000U) != 0U;
            ctx.R1 = ctx.R1 << 1;
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        AgbScheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // All non-zero paths join here. The buffer is the destination argument and R2 is fixed at
        // 3.
        ctx.R0 = ctx.R13;
        ctx.N = false;
        ctx.Z = false;
        ctx.R2 = 3U;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685173U;
        sub_806A3D4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685172U)) {
            return;
        }
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // Shows the buffer built above with R0 = 0 and R2 = 1; both the strcpy path and the
    // sub_806A3D4 path arrive here.
    AgbScheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = 0U;
    ctx.R1 = ctx.R13;
    ctx.N = false;
    ctx.Z = false;
    ctx.R2 = 1U;
    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134685205U;
    DisplayDungeonMessage_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685204U)) {
        return;
    }
    AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
    // Writing a zero byte at the buffer start empties it, so the strcat calls below build a fresh
    // string.
    ctx.R0 = ctx.R13;
    ctx.R1 = 0U;
    AgbMemory.Write8(ctx.R0, (byte)ctx.R1);
    // R4 now holds 33742384, the base of five words at offsets 0, 4, 8, 12 and 16 that are each
    // tested in turn.
    ctx.R4 = 33742384U;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 3708148997U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.C = true;
    ctx.V = false;
    // The skip condition "Z or N != V", with V false, means the block runs only when the word is
    // greater than zero as a signed value. Zero and negative values such as 0xFFFFFFFF are
    // skipped.
    if (ctx.Z || ctx.N != ctx.V) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        // For the first word, only a single string is appended, pointed to by the word at
        // 135240396, and R6 advances to 1.
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 135240396U;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4030787648U);
        ctx.R0 = ctx.R13;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685229U;
        strcat(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685228U)) {
            return;
        }
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R6 = ctx.R6 + 1U;
    }
    AgbScheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4U, 3709000978U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.V = false;
    if (ctx.Z || ctx.N != ctx.V) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R0 = 135294992U;
        // Each of the next words first reads byte R6 of the table at 135294992. A non-zero byte
        // selects a string pointer from the word table at 135295000 to append before a fixed
        // string.
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = AgbMemory.Read8(ctx.R1, 3490172935U);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0U;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            AgbScheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 135295000U;
            ctx.R1 = AgbMemory.Read8(ctx.R1, 403249161U);
            // Scales the byte by four to index 4-byte pointers. For example, byte 3 gives 12, so
            // the pointer is read from 135295000 + 12 = 135295012.
            ctx.R1 = ctx.R1 << 2;
            {
            uint arg0 = ctx.R1;
            uint arg1 = ctx.R0;
            uint result = arg0 + arg1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = result < arg0;
            ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
            ctx.R1 = result;
            }
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 4030787648U);
            ctx.R0 = ctx.R13;
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134685263U;
            strcat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685262U)) {
                return;
            }
        }
        // The fixed string appended after the optional table entry comes from the pointer at
        // 135240428. Each later word uses its own pointer address: 135240464, 135240500 and
        // 135240536.
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 135240428U;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4030787648U);
        ctx.R0 = ctx.R13;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685273U;
        strcat(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685272U)) {
            return;
        }
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // R6 advances only when this word was positive, so the table index counts positive words
        // so far, not the word's position. For example, if the first word is 0 and the second is
        // positive, the second reads table byte 0.
        ctx.R6 = ctx.R6 + 1U;
    }
    AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    ctx.R0 = 33742384U;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 8U, 3709000978U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.V = false;
    if (ctx.Z || ctx.N != ctx.V) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R0 = 135294992U;
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = AgbMemory.Read8(ctx.R1, 3490172935U);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0U;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            AgbScheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 135295000U;
            ctx.R1 = AgbMemory.Read8(ctx.R1, 403249161U);
            ctx.R1 = ctx.R1 << 2;
            {
            uint arg0 = ctx.R1;
            uint arg1 = ctx.R0;
            uint result = arg0 + arg1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = result < arg0;
            ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
            ctx.R1 = result;
            }
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 4030787648U);
            ctx.R0 = ctx.R13;
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134685309U;
            strcat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685308U)) {
                return;
            }
        }
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 135240464U;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4030787648U);
        ctx.R0 = ctx.R13;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685319U;
        strcat(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685318U)) {
            return;
        }
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R6 = ctx.R6 + 1U;
    }
    AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    ctx.R0 = 33742384U;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 12U, 3709000978U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.V = false;
    if (ctx.Z || ctx.N != ctx.V) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R0 = 135294992U;
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = AgbMemory.Read8(ctx.R1, 3490172935U);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0U;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            AgbScheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 135295000U;
            ctx.R1 = AgbMemory.Read8(ctx.R1, 403249161U);
            ctx.R1 = ctx.R1 << 2;
            {
            uint arg0 = ctx.R1;
            uint arg1 = ctx.R0;
            uint result = arg0 + arg1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = result < arg0;
            ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
            ctx.R1 = result;
            }
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 4030787648U);
            ctx.R0 = ctx.R13;
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134685355U;
            strcat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685354U)) {
                return;
            }
        }
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 135240500U;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4030787648U);
        ctx.R0 = ctx.R13;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685365U;
        strcat(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685364U)) {
            return;
        }
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R6 = ctx.R6 + 1U;
    }
    AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
    ctx.R0 = 33742384U;
    // Fifth word, at offset 16. It follows the same steps as the previous three, but R6 is not
    // advanced afterwards because it is next overwritten by the restore.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 16U, 3708935441U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.V = false;
    if (ctx.Z || ctx.N != ctx.V) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R0 = 135294992U;
        ctx.R1 = ctx.R6 + ctx.R0;
        ctx.R0 = AgbMemory.Read8(ctx.R1, 3490172935U);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0U;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            AgbScheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 135295000U;
            ctx.R1 = AgbMemory.Read8(ctx.R1, 403249161U);
            ctx.R1 = ctx.R1 << 2;
            {
            uint arg0 = ctx.R1;
            uint arg1 = ctx.R0;
            uint result = arg0 + arg1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0U;
            ctx.C = result < arg0;
            ctx.V = (int)((arg0 ^ result) & (arg1 ^ result)) < 0;
            ctx.R1 = result;
            }
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 4030787648U);
            ctx.R0 = ctx.R13;
            AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134685401U;
            strcat(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685400U)) {
                return;
            }
        }
        AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 135240536U;
        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4030787648U);
        ctx.R0 = ctx.R13;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685411U;
        strcat(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685410U)) {
            return;
        }
    }
    // Shows the second buffer only when its first byte is not zero, that is, when some append
    // produced text.
    AgbScheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    ctx.R0 = ctx.R13;
    ctx.R0 = AgbMemory.Read8(ctx.R0, 3489976324U);
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0U;
    ctx.C = true;
    ctx.V = false;
    if (ctx.Z) {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        AgbScheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        ctx.R0 = 0U;
        ctx.R1 = ctx.R13;
        ctx.N = false;
        ctx.Z = false;
        ctx.R2 = 1U;
        AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134685429U;
        DisplayDungeonMessage_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685428U)) {
            return;
        }
    }
    AgbScheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134685433U;
    // GetLeader's result in R0 becomes the camera target for the second TryPointCameraToMonster
    // call, again with R1 = 0.
    GetLeader(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685432U)) {
        return;
    }
    AgbScheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.N = false;
    ctx.Z = true;
    ctx.R1 = 0U;
    AgbScheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134685439U;
    TryPointCameraToMonster(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685438U)) {
        return;
    }
    AgbScheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // Releases the 400-byte buffer, then restores R4, R5 and R6 from the three words pushed at
    // entry.
    ctx.R13 = ctx.R13 + 400U;
    {
    uint tmp1 = ctx.R13;
    ctx.R4 = AgbMemory.Read32(tmp1, 1191200512U);
    ctx.R5 = AgbMemory.Read32(tmp1 + 4U, 1191200512U);
    ctx.R6 = AgbMemory.Read32(tmp1 + 8U, 1191200512U);
    AgbScheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 3);
    ctx.R13 = tmp1 + 12U;
    }
    // Pops the saved R14 into R0 and uses it as the return target.
    uint stackTop = ctx.R13;
    ctx.R0 = AgbMemory.Read32(stackTop, 0U);
    ctx.R13 = stackTop + 4U;
    uint target = ctx.R0;
    // The low bit of the target is passed to JumpCycles as a flag for the jump's cost.
    AgbScheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
    // When the popped target equals the entry return address (ignoring bit 0), the method simply
    // returns to its C# caller.
    if ((target & ~1U) != temp_r14) {
        // A different target inside the 414-byte range starting at 134685070, which holds every
        // resume address used above, raises Recomp.JumpError. Any other target goes to
        // Recomp.IndirectJump.
        if ((target & ~1U) - 134685070U < 414U) {
            throw Recomp.JumpError("sub_807218C", 134685444U, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
}
}
}
}
