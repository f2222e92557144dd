namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
// PUSH {R4-R7, LR}
public static void sub_8023144(RecompContext ctx)
{
    // The caller's return address with the Thumb bit cleared, kept so the final BX can tell a
    // normal return from any other jump.
    uint sub_8023144_return = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
    // Pending scheduler events run as soon as the cycle count reaches the next event, before any
    // stack write.
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint pushSp = ctx.R13;
    uint pushBase = pushSp - 20;
    // The frame is 20 bytes: R4-R7, then LR at the highest address.
    Memory.Write32(pushBase + 0, ctx.R4);
    Memory.Write32(pushBase + 4, ctx.R5);
    Memory.Write32(pushBase + 8, ctx.R6);
    Memory.Write32(pushBase + 12, ctx.R7);
    Memory.Write32(pushBase + 16, ctx.R14);
    // Five consecutive stores, so the sequential-access saving is taken off the cycles just
    // charged.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
    ctx.R13 = pushSp - 20;

    // MOV R7, R10
    ctx.R7 = ctx.R10;

    // MOV R6, R9
    ctx.R6 = ctx.R9;

    // MOV R5, R8
    ctx.R5 = ctx.R8;

    // PUSH {R5-R7}
    uint highPushSp = ctx.R13;
    // Thumb PUSH cannot name R8-R10, so their values were moved into R5-R7 first. This second
    // 12-byte frame sits below the first one.
    uint highPushBase = highPushSp - 12;
    Memory.Write32(highPushBase + 0, ctx.R5);
    Memory.Write32(highPushBase + 4, ctx.R6);
    Memory.Write32(highPushBase + 8, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
    ctx.R13 = highPushSp - 12;

    // MOV R7, R1
    ctx.R7 = ctx.R1;

    // MOV R9, R2
    ctx.R9 = ctx.R2;

    // MOV R10, R3
    ctx.R10 = ctx.R3;

    // LSL R0, R0, #24
    ctx.R0 = ctx.R0 << 24;

    // LSR R0, R0, #24
    ctx.R0 = ctx.R0 >> 24;

    // ADD R4, R0, #0
    {
        // Keeps the first argument's low byte in R4. Adding 0 always leaves C and V false.
        uint lhs = ctx.R0;
        uint rhs = 0;
        uint result = lhs + rhs;
        ctx.N = (int)result < 0;
        ctx.Z = (result == 0);
        ctx.C = (result < lhs);
        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
        ctx.R4 = result;
    }

    // BL sub_8023704
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the return address with the Thumb bit set. TryResumeAt uses the even address.
    ctx.R14 = 0x0802315F; Funcs.sub_8023704(ctx);
    // If an unwind is in progress and cannot resume here, leave at once without popping the frame.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802315Eu)) return;

    // LSL R0, R0, #24
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Only the low byte of sub_8023704's result counts. Zero opens the screen; nonzero goes to the
    // return-0 path.
    ctx.R0 = ctx.R0 << 24;

    // CMP R0, #0
    {
        uint lhs = ctx.R0;
        uint rhs = 0;
        uint result = lhs - rhs;
        ctx.Z = (result == 0);
        ctx.C = (lhs >= rhs);
        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    }

    // BEQ
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        // LDR R6, =0x03001B5C
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        // This word holds the pointer to the screen's state block. Zero means no block yet.
        ctx.R6 = 0x03001B5C;

        // LDR R0, [R6]
        ctx.R0 = Loads.Word(ctx.R6, 3506819333u);

        // CMP R0, #0
        {
            uint lhs = ctx.R0;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.Z = (result == 0);
            // Only Z is set here because only BNE reads it. N and C keep their earlier values.
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
        }

        // BNE
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else
        {
            // An empty slot gets a new block of 0xFF << 2 = 0x3FC = 1020 bytes.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

            // MOV R0, #0xFF
            ctx.R0 = 0xFF;

            // LSL R0, R0, #2
            {
                uint shifted = ctx.R0 << 2;
                // For LSL #2 the carry is bit 30, the last bit shifted out.
                ctx.C = (ctx.R0 & 0x40000000u) != 0;
                ctx.R0 = shifted;
            }

            // MOV R1, #8
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 8;

            // BL MemoryAlloc
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0802317B; Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802317Au)) return;

            // STR R0, [R6]
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // The new block is stored back so every later read through R6 sees it.
            Memory.Write32(ctx.R6, ctx.R0);
        }

        // LDR R0, [R6]
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(15, 3, 3, 5, 1);
        // Block layout written next: byte 0 = first argument, +4 = word from 0x0203B298, +0x390 =
        // second argument (an index), +0x394 = pointer to 24-byte entry [index] in an array at
        // +0x398. With index 2, +0x394 = state + 0x398 + 48 = state + 0x3C8.
        ctx.R0 = Loads.Word(ctx.R6, 1748002864u);

        // STRB R4, [R0]
        Memory.Write8(ctx.R0, (byte)ctx.R4);

        // LDR R0, [R6]
        ctx.R0 = Loads.Word(ctx.R6, 1745446921u);

        // LDR R1, =0x0203B298
        ctx.R1 = 0x0203B298;

        // LDR R1, [R1]
        ctx.R1 = Loads.Word(ctx.R1, 618931428u);

        // STR R1, [R0, #0x4]
        Memory.Write32(ctx.R0 + 0x4, ctx.R1);

        // MOV R4, #0xE4
        ctx.R4 = 0xE4;

        // LSL R4, R4, #2
        ctx.R4 = ctx.R4 << 2;

        // ADD R1, R0, R4
        ctx.R1 = ctx.R0 + ctx.R4;

        // STR R7, [R1]
        Memory.Write32(ctx.R1, ctx.R7);

        // MOV R1, #0xE5
        ctx.R1 = 0xE5;

        // LSL R1, R1, #2
        ctx.R1 = ctx.R1 << 2;

        // MOV R8, R1
        ctx.R8 = ctx.R1;

        // ADD R2, R0, R1
        ctx.R2 = ctx.R0 + ctx.R1;

        // LSL R1, R7, #1
        ctx.R1 = ctx.R7 << 1;

        // ADD R1, R1, R7
        ctx.R1 = ctx.R1 + ctx.R7;

        // LSL R1, R1, #3
        ctx.R1 = ctx.R1 << 3;

        // MOV R5, #0xE6
        ctx.R5 = 0xE6;

        // LSL R5, R5, #2
        ctx.R5 = ctx.R5 << 2;

        // ADD R1, R1, R5
        ctx.R1 = ctx.R1 + ctx.R5;

        // ADD R1, R0, R1
        ctx.R1 = ctx.R0 + ctx.R1;

        // STR R1, [R2]
        Memory.Write32(ctx.R2, ctx.R1);

        // ADD R0, R0, R5
        {
            // R0 = state + 0x398, the entry array given to RestoreSavedWindows.
            uint lhs = ctx.R0;
            uint rhs = ctx.R5;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = (result < lhs);
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
        }

        // BL RestoreSavedWindows
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080231AF; Funcs.RestoreSavedWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080231AEu)) return;

        // LDR R1, [R6]
        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(10, 2, 5, 5, 4);
        // The block pointer and the index are read again because the call does not keep R0-R3. R4
        // becomes state + 0x390. R5 still holds 0x398 because R4-R7 survive calls.
        ctx.R1 = Loads.Word(ctx.R6, 1747085346u);

        // ADD R4, R1, R4
        ctx.R4 = ctx.R1 + ctx.R4;

        // LDR R2, [R4]
        ctx.R2 = Loads.Word(ctx.R4, 411048064u);

        // LSL R0, R2, #1
        ctx.R0 = ctx.R2 << 1;

        // ADD R0, R0, R2
        ctx.R0 = ctx.R0 + ctx.R2;

        // LSL R0, R0, #3
        ctx.R0 = ctx.R0 << 3;

        // ADD R1, R1, R0
        ctx.R1 = ctx.R1 + ctx.R0;

        // ADD R1, R1, R5
        ctx.R1 = ctx.R1 + ctx.R5;

        // LDR R0, =0x080DC91C
        ctx.R0 = 0x080DC91C;

        // LDMIA R0!, {R2-R4}
        uint firstSource = ctx.R0;
        // Copies the 24-byte default entry at 0x080DC91C into entry [index], as two 12-byte
        // LDMIA/STMIA pairs.
        ctx.R2 = Memory.Read32(firstSource + 0, 3357329436u);
        ctx.R3 = Memory.Read32(firstSource + 4, 3357329436u);
        ctx.R4 = Memory.Read32(firstSource + 8, 3357329436u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(firstSource, 3);
        ctx.R0 = firstSource + 12;

        // STMIA R1!, {R2-R4}
        uint firstTarget = ctx.R1;
        Memory.Write32(firstTarget + 0, ctx.R2);
        Memory.Write32(firstTarget + 4, ctx.R3);
        Memory.Write32(firstTarget + 8, ctx.R4);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(firstTarget, 3);
        ctx.R1 = firstTarget + 12;

        // LDMIA R0!, {R2-R4}
        uint secondSource = ctx.R0;
        // Continues from source + 12, left in R0 by the first load's write-back.
        ctx.R2 = Memory.Read32(secondSource + 0, 1748133938u);
        ctx.R3 = Memory.Read32(secondSource + 4, 1748133938u);
        ctx.R4 = Memory.Read32(secondSource + 8, 1748133938u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(secondSource, 3);
        ctx.R0 = secondSource + 12;

        // STMIA R1!, {R2-R4}
        uint secondTarget = ctx.R1;
        Memory.Write32(secondTarget + 0, ctx.R2);
        Memory.Write32(secondTarget + 4, ctx.R3);
        Memory.Write32(secondTarget + 8, ctx.R4);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(secondTarget, 3);
        ctx.R1 = secondTarget + 12;

        // LDR R2, [R6]
        ctx.R2 = Loads.Word(ctx.R6, 407902288u);

        // MOV R1, R8
        ctx.R1 = ctx.R8;

        // ADD R0, R2, R1
        ctx.R0 = ctx.R2 + ctx.R1;

        // LDR R1, [R0]
        ctx.R1 = Loads.Word(ctx.R0, 10158235u);

        // MOV R3, #0xFE
        ctx.R3 = 0xFE;

        // LSL R3, R3, #2
        ctx.R3 = ctx.R3 << 2;

        // ADD R0, R2, R3
        ctx.R0 = ctx.R2 + ctx.R3;

        // STR R0, [R1, #0x14]
        Memory.Write32(ctx.R1 + 0x14, ctx.R0);

        // MOV R4, R9
        ctx.R4 = ctx.R9;

        // CMP R4, #0
        {
            // Entry field +0x14 now points at state + 0x3F8 (0xFE << 2 = 1016), the last word of a
            // 0x3FC-byte block. R9 holds the third argument; zero skips the next copy.
            uint lhs = ctx.R4;
            uint rhs = 0;
            uint result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = (lhs >= rhs);
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
        }

        // BEQ
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else
        {
            // 0x3F8 - 0x58 = 0x3A0 = 0x398 + 8, so the word the third argument points to goes into
            // field +8 of entry [index].
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 1, 1, 2);

            // MOV R1, #0xE4
            ctx.R1 = 0xE4;

            // LSL R1, R1, #2
            ctx.R1 = ctx.R1 << 2;

            // ADD R0, R2, R1
            ctx.R0 = ctx.R2 + ctx.R1;

            // LDR R1, [R0]
            ctx.R1 = Loads.Word(ctx.R0, 406853696u);

            // LSL R0, R1, #1
            ctx.R0 = ctx.R1 << 1;

            // ADD R0, R0, R1
            ctx.R0 = ctx.R0 + ctx.R1;

            // LSL R0, R0, #3
            ctx.R0 = ctx.R0 << 3;

            // SUB R3, #0x58
            ctx.R3 = ctx.R3 - 0x58;

            // ADD R1, R2, R3
            ctx.R1 = ctx.R2 + ctx.R3;

            // ADD R1, R1, R0
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = (result == 0);
                ctx.C = (result < lhs);
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R1 = result;
            }

            // LDR R0, [R4]
            ctx.R0 = Loads.Word(ctx.R4, 1748002864u);

            // STR R0, [R1]
            Memory.Write32(ctx.R1, ctx.R0);
        }

        // LDR R0, [R6]
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
        // sub_8012D08 receives the entry pointer from +0x394 and the fourth argument.
        ctx.R0 = Loads.Word(ctx.R6, 1744857088u);

        // ADD R0, R8
        ctx.R0 = ctx.R0 + ctx.R8;

        // LDR R0, [R0]
        ctx.R0 = Loads.Word(ctx.R0, 4159698927u);

        // MOV R1, R10
        ctx.R1 = ctx.R10;

        // BL sub_8012D08
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08023203; Funcs.sub_8012D08(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023202u)) return;

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // BL ResetUnusedInputStruct
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08023207; Funcs.ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023206u)) return;

        // LDR R0, [R6]
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        // ShowWindows(state + 0x398, 1, 1).
        ctx.R0 = Loads.Word(ctx.R6, 553722113u);

        // ADD R0, R0, R5
        {
            uint lhs = ctx.R0;
            uint rhs = ctx.R5;
            uint result = lhs + rhs;
            ctx.C = (result < lhs);
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
        }

        // MOV R1, #0x1
        ctx.R1 = 0x1;

        // MOV R2, #0x1
        ctx.N = false;
        ctx.Z = false;
        ctx.R2 = 0x1;

        // BL ShowWindows
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08023213; Funcs.ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023212u)) return;

        // LDR R4, [R6]
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        // R4 = state + 0x35C (0xD7 << 2 = 860), the menu area used by CreateMenuOnWindow and
        // MenuUpdatePagesData. R5 now holds 0x35C in place of 0x398.
        ctx.R4 = Loads.Word(ctx.R6, 11337901u);

        // MOV R5, #0xD7
        ctx.R5 = 0xD7;

        // LSL R5, R5, #2
        ctx.R5 = ctx.R5 << 2;

        // ADD R4, R4, R5
        {
            uint lhs = ctx.R4;
            uint rhs = ctx.R5;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = (result < lhs);
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R4 = result;
        }

        // BL sub_80236A4
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0802321F; Funcs.sub_80236A4(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802321Eu)) return;

        // MOV R1, R0
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        ctx.R1 = ctx.R0;

        // MOV R0, R4
        ctx.R0 = ctx.R4;

        // MOV R2, R10
        ctx.R2 = ctx.R10;

        // ADD R3, R7, #0
        {
            // CreateMenuOnWindow arguments: R0 = state + 0x35C, R1 = sub_80236A4's result, R2 =
            // fourth argument, R3 = second argument.
            uint lhs = ctx.R7;
            uint rhs = 0;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = (result < lhs);
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R3 = result;
        }

        // BL CreateMenuOnWindow
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0802322B; Funcs.CreateMenuOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802322Au)) return;

        // LDR R0, [R6]
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 5, 3, 5, 1);
        // After the menu is built, halfwords from 0x0203B29C and 0x0203B29E go to +0x374 (0xDD <<
        // 2 = 884) and +0x37A.
        ctx.R0 = Loads.Word(ctx.R6, 2282391562u);

        // LDR R1, =0x0203B29C
        ctx.R1 = 0x0203B29C;

        // LDRH R2, [R1]
        ctx.R2 = Loads.Halfword(ctx.R1, 10748068u);

        // MOV R4, #0xDD
        ctx.R4 = 0xDD;

        // LSL R4, R4, #2
        ctx.R4 = ctx.R4 << 2;

        // ADD R1, R0, R4
        ctx.R1 = ctx.R0 + ctx.R4;

        // STRH R2, [R1]
        Memory.Write16(ctx.R1, (ushort)ctx.R2);

        // LDR R1, =0x0203B29E
        ctx.R1 = 0x0203B29E;

        // LDRH R2, [R1]
        ctx.R2 = Loads.Halfword(ctx.R1, 415307969u);

        // LDR R3, =0x37A
        ctx.R3 = 0x37A;

        // ADD R1, R0, R3
        ctx.R1 = ctx.R0 + ctx.R3;

        // STRH R2, [R1]
        Memory.Write16(ctx.R1, (ushort)ctx.R2);

        // ADD R0, R0, R5
        {
            // R5 is 0x35C here, so MenuUpdatePagesData gets the menu area.
            uint lhs = ctx.R0;
            uint rhs = ctx.R5;
            uint result = lhs + rhs;
            ctx.N = (int)result < 0;
            ctx.Z = (result == 0);
            ctx.C = (result < lhs);
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
        }

        // BL MenuUpdatePagesData
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08023249; Funcs.MenuUpdatePagesData(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023248u)) return;

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // BL sub_8023420
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0802324D; Funcs.sub_8023420(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802324Cu)) return;

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // BL sub_80234BC
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08023251; Funcs.sub_80234BC(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08023250u)) return;

        // MOV R0, #0x1
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // Returns 1: the screen was opened.
        ctx.N = false;
        ctx.Z = false;
        ctx.R0 = 0x1;
    } else
    {
        // Returns 0. The state block and the argument values are not touched on this path.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

        // MOV R0, #0x0
        ctx.N = false;
        ctx.Z = true;
        ctx.R0 = 0x0;

        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }

    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
    // POP {R3-R5}
    uint highPopSp = ctx.R13;
    // The saved R8-R10 come back through R3-R5, since Thumb POP cannot name high registers.
    ctx.R3 = Memory.Read32(highPopSp + 0, 1184974497u);
    ctx.R4 = Memory.Read32(highPopSp + 4, 1184974497u);
    ctx.R5 = Memory.Read32(highPopSp + 8, 1184974497u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopSp, 3);
    ctx.R13 = highPopSp + 12;

    // MOV R8, R3
    ctx.R8 = ctx.R3;

    // MOV R9, R4
    ctx.R9 = ctx.R4;

    // MOV R10, R5
    ctx.R10 = ctx.R5;

    // POP {R4-R7}
    uint popSp = ctx.R13;
    ctx.R4 = Memory.Read32(popSp, 1191724808u);
    ctx.R5 = Memory.Read32(popSp + 4, 1191724808u);
    ctx.R6 = Memory.Read32(popSp + 8, 1191724808u);
    ctx.R7 = Memory.Read32(popSp + 12, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp, 4);
    ctx.R13 = popSp + 16;

    // POP {R1}
    uint returnPopSp = ctx.R13;
    // R0 carries the result, so R1 takes the return address.
    ctx.R1 = Memory.Read32(returnPopSp, 459021148u);
    ctx.R13 = returnPopSp + 4;

    // BX R1
    uint target = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
    // A target inside this function's own 0x132-byte range is an error. Any other target that does
    // not match the saved return is dispatched as an indirect jump.
    if ((target & ~1u) != sub_8023144_return) { if ((target & ~1u) - 0x08023146u < 0x132u) throw Recomp.JumpError("sub_8023144", 0x0802325Eu, target); Recomp.IndirectJump(ctx, target); }
}
}
}
