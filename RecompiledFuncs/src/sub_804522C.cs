namespace RecompiledFuncs;

using System.Runtime.CompilerServices;

using LibRecomp;
using AGBModern;
using static Recomp;
using static Funcs;
using static Funcs.Original;
using static CPUTiming;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        // 0x0804522C: PUSH {r4-r7, lr}
        public static void sub_804522C(RecompContext ctx)
        {
            // sub_804522C draws from the object whose address is stored at 0x0203B418. The byte at
            // +0x1820A chooses the path. When it is nonzero, the twenty-entry list at +0x135CC is
            // walked. When it is zero, the path walks four entries at +0x1357C, then sixteen at
            // +0x1358C, then the counted list at +0x1361C, and ends with sub_807FA9C if the
            // +0x18210 byte is nonzero. The entry lr, with the Thumb bit masked, is kept so the
            // final BX can be checked against it.
            uint r14_return = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + ROMFetch(4, 4, 4, 3, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            {
                uint __temp = ctx.R13 - 20u; Memory.Write32(__temp, ctx.R4); Memory.Write32(__temp + 4u, ctx.R5); Memory.Write32(__temp + 8u, ctx.R6); Memory.Write32(__temp + 12u, ctx.R7); Memory.Write32(__temp + 16u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(__temp, 5);
                // SP drops one more word below the saved registers. That word at [SP] is the
                // fifth-argument slot under the ARM calling convention, and it later carries the
                // zero passed to sub_80462AC.
                ctx.R13 -= 20u;
            }
            // 0x0804522E: SUB SP, SP, #4
            ctx.R13 = ctx.R13 - 4u;
            // 0x08045230: LDR R2, =0x0203B418
            ctx.R2 = 33797144u;
            // 0x08045232: LDR R0, [R2, #0x0]
            ctx.R0 = Loads.Word(ctx.R2, 415307969u);
            // 0x08045234: LDR R3, =0x00018210
            ctx.R3 = 98832u;
            // 0x08045236: ADD R1, R0, R3
            ctx.R1 = ctx.R0 + ctx.R3;
            // 0x08045238: LDRB R7, [R1, #0x0]
            ctx.R7 = Memory.Read8(ctx.R1, 406853696u);
            // 0x0804523A: LDR R1, =0x0001820A
            ctx.R1 = 98826u;
            // 0x0804523C: ADD R0, R0, R1
            ctx.R0 = ctx.R0 + ctx.R1;
            // 0x0804523E: LDRB R0, [R0, #0x0]
            ctx.R0 = Memory.Read8(ctx.R0, 3492991026u);
            uint cfe05813 = ctx.R0;
            ctx.Z = cfe05813 == 0;
            // 0x08045240: CMP R0, #0
            // 0x08045242: BEQ 0x080452AA
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // 0x080452AA: MOVS R6, #0
                ctx.R6 = 0u;
                // The first list is four words at +0x1357C, indices 0 to 3. Empty slots are
                // filtered by EntityIsValid, not by a null test here.
                while (true)
                {
                    Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                    // Pending events are serviced at each loop head, so a long pass cannot run far
                    // beyond NextEvent. The global pointer is re-read on every pass rather than
                    // cached.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                    // 0x080452AC: LDR R0, =0x0203B418
                    ctx.R0 = 33797144u;
                    // 0x080452AE: LDR R0, [R0, #0x0]
                    ctx.R0 = Loads.Word(ctx.R0, 1244023334u);
                    // 0x080452B0: LSL R1, R6, #2
                    ctx.R1 = ctx.R6 << 2;
                    // 0x080452B2: LDR R2, =0x0001357C
                    ctx.R2 = 79228u;
                    // 0x080452B4: ADD R0, R0, R2
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // 0x080452B6: ADD R0, R0, R1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // 0x080452B8: LDR R4, [R0, #0x0]
                    ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                    uint cfe05834 = ctx.R4;
                    uint cfe05835 = 0;
                    uint cfe05836 = cfe05834 + cfe05835;
                    ctx.N = (int)(cfe05836) < 0;
                    ctx.Z = cfe05836 == 0;
                    ctx.C = cfe05836 < cfe05834;
                    ctx.V = (int)((cfe05834 ^ cfe05836) & (cfe05835 ^ cfe05836)) < 0;
                    // 0x080452BA: ADDS R0, R4, #0
                    ctx.R0 = cfe05836;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x080452BC: BL EntityIsValid
                    ctx.R14 = 0x080452C1u;
                    // EntityIsValid receives the slot word in R0. R4 keeps that word across the
                    // call because r4 is callee-saved.
                    EntityIsValid(ctx);
                    // When the callee is unwinding and cannot resume at this return address, this
                    // frame returns at once, and its remaining steps, including the register pop,
                    // never run.
                    if (IsUnwinding && !TryResumeAt(0x080452C0u)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x080452C0: LSL R0, R0, #24
                    ctx.R0 = ctx.R0 << 24;
                    // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so
                    // bits above it never make an entity count as valid.
                    uint cfe05837 = ctx.R0;
                    ctx.Z = cfe05837 == 0;
                    // 0x080452C2: CMP R0, #0
                    // 0x080452C4: BEQ 0x080452CC
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint cfe05838 = ctx.R4;
                        uint cfe05839 = 0;
                        uint cfe05840 = cfe05838 + cfe05839;
                        ctx.N = (int)(cfe05840) < 0;
                        ctx.Z = cfe05840 == 0;
                        ctx.C = cfe05840 < cfe05838;
                        ctx.V = (int)((cfe05838 ^ cfe05840) & (cfe05839 ^ cfe05840)) < 0;
                        // 0x080452C6: ADDS R0, R4, #0
                        ctx.R0 = cfe05840;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // 0x080452C8: BL UpdateMonsterSprite
                        ctx.R14 = 0x080452CDu;
                        UpdateMonsterSprite(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080452CCu)) return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x080452CC: ADDS R6, R6, #1
                    ctx.R6 = ctx.R6 + 1u;
                    // CMP with 3 then BLE. The break is the greater-than case, Z clear with N
                    // equal to V, so the body runs exactly for indices 0 to 3. C is not computed
                    // here because BLE does not read it.
                    uint cfe05841 = ctx.R6;
                    uint cfe05842 = 3;
                    uint cfe05843 = cfe05841 - cfe05842;
                    ctx.N = (int)(cfe05843) < 0;
                    ctx.Z = cfe05843 == 0;
                    ctx.V = (int)((cfe05841 ^ cfe05842) & (cfe05841 ^ cfe05843)) < 0;
                    // 0x080452CE: CMP R6, #3
                    // 0x080452D0: BLE 0x080452AC
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // 0x080452D2: MOVS R6, #0
                ctx.R6 = 0u;
                // The list at +0x1358C starts exactly 16 bytes past +0x1357C, right after the four
                // words of the first list. Indices run from 0 to 15.
                while (true)
                {
                    Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                    // 0x080452D4: LDR R5, =0x0203B418
                    ctx.R5 = 33797144u;
                    // 0x080452D6: LDR R0, [R5, #0x0]
                    ctx.R0 = Loads.Word(ctx.R5, 1260210973u);
                    // 0x080452D8: LSL R1, R6, #2
                    ctx.R1 = ctx.R6 << 2;
                    // 0x080452DA: LDR R3, =0x0001358C
                    ctx.R3 = 79244u;
                    // 0x080452DC: ADD R0, R0, R3
                    ctx.R0 = ctx.R0 + ctx.R3;
                    // 0x080452DE: ADD R0, R0, R1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // 0x080452E0: LDR R4, [R0, #0x0]
                    ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                    uint cfe05844 = ctx.R4;
                    uint cfe05845 = 0;
                    uint cfe05846 = cfe05844 + cfe05845;
                    ctx.N = (int)(cfe05846) < 0;
                    ctx.Z = cfe05846 == 0;
                    ctx.C = cfe05846 < cfe05844;
                    ctx.V = (int)((cfe05844 ^ cfe05846) & (cfe05845 ^ cfe05846)) < 0;
                    // 0x080452E2: ADDS R0, R4, #0
                    ctx.R0 = cfe05846;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x080452E4: BL EntityIsValid
                    ctx.R14 = 0x080452E9u;
                    EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080452E8u)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x080452E8: LSL R0, R0, #24
                    ctx.R0 = ctx.R0 << 24;
                    uint cfe05847 = ctx.R0;
                    ctx.Z = cfe05847 == 0;
                    // 0x080452EA: CMP R0, #0
                    // 0x080452EC: BEQ 0x080452F4
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint cfe05848 = ctx.R4;
                        uint cfe05849 = 0;
                        uint cfe05850 = cfe05848 + cfe05849;
                        ctx.N = (int)(cfe05850) < 0;
                        ctx.Z = cfe05850 == 0;
                        ctx.C = cfe05850 < cfe05848;
                        ctx.V = (int)((cfe05848 ^ cfe05850) & (cfe05849 ^ cfe05850)) < 0;
                        // 0x080452EE: ADDS R0, R4, #0
                        ctx.R0 = cfe05850;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // 0x080452F0: BL UpdateMonsterSprite
                        ctx.R14 = 0x080452F5u;
                        UpdateMonsterSprite(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080452F4u)) return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x080452F4: ADDS R6, R6, #1
                    ctx.R6 = ctx.R6 + 1u;
                    // Same BLE test with limit 15, giving sixteen passes.
                    uint cfe05851 = ctx.R6;
                    uint cfe05852 = 15;
                    uint cfe05853 = cfe05851 - cfe05852;
                    ctx.N = (int)(cfe05853) < 0;
                    ctx.Z = cfe05853 == 0;
                    ctx.V = (int)((cfe05851 ^ cfe05852) & (cfe05851 ^ cfe05853)) < 0;
                    // 0x080452F6: CMP R6, #15
                    // 0x080452F8: BLE 0x080452D4
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // R5 still holds the address 0x0203B418 from the last pass of the loop above. It
                // is callee-saved, so it survived UpdateMonsterSprite, and [R5] gives the global
                // pointer again without reloading the literal.
                Scheduler.Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
                // 0x080452FA: MOVS R6, #0
                ctx.R6 = 0u;
                // 0x080452FC: LDR R0, [R5, #0]
                ctx.R0 = Loads.Word(ctx.R5, 406853696u);
                // 0x080452FE: LDR R1, =0x00003904
                ctx.R1 = 14596u;
                // 0x08045300: ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // 0x08045302: MOVS R2, #0
                ctx.R2 = 0u;
                // 0x08045304: LDRSH R0, [R0, R2]
                ctx.R0 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R2, 3658865173u);
                // This is a signed compare against the halfword count at +0x3904. A count of zero
                // or a negative count takes the BGE and skips every sub_80462AC call; otherwise
                // the loop runs as a do-while.
                uint cfe05854 = ctx.R6;
                uint cfe05855 = ctx.R0;
                uint cfe05856 = cfe05854 - cfe05855;
                ctx.N = (int)(cfe05856) < 0;
                ctx.V = (int)((cfe05854 ^ cfe05855) & (cfe05854 ^ cfe05856)) < 0;
                // 0x08045306: CMP R6, R0
                // 0x08045308: BGE 0x08045336
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // 0x0804530A: MOV R4, R5
                    ctx.R4 = ctx.R5;
                    // R4 becomes the address 0x0203B418, not the object itself. Each pass
                    // dereferences it again.
                    while (true)
                    {
                        Scheduler.Cycles += 3 + ROMFetch(6, 2, 4, 0, 3);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                        // 0x0804530C: LDR R0, [R4, #0x0]
                        ctx.R0 = Loads.Word(ctx.R4, 1259424529u);
                        // 0x0804530E: LSL R1, R6, #2
                        ctx.R1 = ctx.R6 << 2;
                        // 0x08045310: LDR R3, =0x0001361C
                        ctx.R3 = 79388u;
                        // 0x08045312: ADD R0, R0, R3
                        ctx.R0 = ctx.R0 + ctx.R3;
                        // 0x08045314: ADD R0, R0, R1
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // 0x08045316: LDR R0, [R0, #0x0]
                        ctx.R0 = Loads.Word(ctx.R0, 2432733440u);
                        // 0x08045318: MOVS R1, #0
                        ctx.R1 = 0u;
                        // 0x0804531A: STR R1, [SP, #0x0]
                        Memory.Write32(ctx.R13, ctx.R1);
                        // The ADDS copy places the +0x18210 byte from R7 into R1.
                        uint cfe05857 = ctx.R7;
                        uint cfe05858 = 0;
                        uint cfe05859 = cfe05857 + cfe05858;
                        ctx.C = cfe05859 < cfe05857;
                        ctx.V = (int)((cfe05857 ^ cfe05859) & (cfe05858 ^ cfe05859)) < 0;
                        // 0x0804531C: ADDS R1, R7, #0
                        ctx.R1 = cfe05859;
                        // 0x0804531E: MOVS R2, #1
                        ctx.R2 = 1u;
                        uint cfe05860 = 255;
                        ctx.N = (int)(cfe05860) < 0;
                        ctx.Z = cfe05860 == 0;
                        // 0x08045320: MOVS R3, #255
                        ctx.R3 = cfe05860;
                        // The arguments to sub_80462AC are R0 = the word at +0x1361C + 4*i, R1 =
                        // the +0x18210 byte, R2 = 1, R3 = 255, and the stack word = 0.
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // 0x08045322: BL sub_80462AC
                        ctx.R14 = 0x08045327u;
                        sub_80462AC(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08045326u)) return;
                        Scheduler.Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
                        // 0x08045326: ADDS R6, R6, #1
                        ctx.R6 = ctx.R6 + 1u;
                        // 0x08045328: LDR R0, [R4, #0x0]
                        ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                        // 0x0804532A: LDR R1, =0x00003904
                        ctx.R1 = 14596u;
                        // 0x0804532C: ADD R0, R0, R1
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // 0x0804532E: MOVS R2, #0
                        ctx.R2 = 0u;
                        // 0x08045330: LDRSH R0, [R0, R2]
                        ctx.R0 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R2, 3689602026u);
                        // The count at +0x3904 is re-read after every call, so the loop follows
                        // any change sub_80462AC makes to it. The signed compare exits as soon as
                        // the index reaches or passes the count.
                        uint cfe05861 = ctx.R6;
                        uint cfe05862 = ctx.R0;
                        uint cfe05863 = cfe05861 - cfe05862;
                        ctx.N = (int)(cfe05863) < 0;
                        ctx.V = (int)((cfe05861 ^ cfe05862) & (cfe05861 ^ cfe05863)) < 0;
                        // 0x08045332: CMP R6, R0
                        // 0x08045334: BLT 0x0804530C
                        if (ctx.N == ctx.V)
                            break;
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // R7 is tested only on this zero path, where it still holds the +0x18210 byte.
                // Zero skips sub_807FA9C.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint cfe05864 = ctx.R7;
                uint cfe05865 = 0;
                uint cfe05866 = cfe05864 - cfe05865;
                ctx.N = (int)(cfe05866) < 0;
                ctx.Z = cfe05866 == 0;
                ctx.C = cfe05864 >= cfe05865;
                ctx.V = (int)((cfe05864 ^ cfe05865) & (cfe05864 ^ cfe05866)) < 0;
                // 0x08045336: CMP R7, #0
                // 0x08045338: BEQ 0x0804533E
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x0804533A: BL sub_807FA9C
                    ctx.R14 = 0x0804533Fu;
                    sub_807FA9C(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0804533Eu)) return;
                }
            }
            else
            {
                // On this path R7 takes the address 0x0203B418 from R2 and loses the +0x18210 byte
                // loaded at entry, so that byte is never consulted when the +0x1820A byte is
                // nonzero.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 0x08045244: MOVS R6, #0
                ctx.R6 = 0u;
                // 0x08045246: MOV R7, R2
                ctx.R7 = ctx.R2;
                while (true)
                {
                    Scheduler.Cycles += 3 + ROMFetch(4, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
                    // 0x08045248: LDR R0, [R7, #0x0]
                    ctx.R0 = Loads.Word(ctx.R7, 1242319372u);
                    // 0x0804524A: LSL R1, R6, #2
                    ctx.R1 = ctx.R6 << 2;
                    // 0x0804524C: LDR R2, =0x000135CC
                    ctx.R2 = 79308u;
                    // 0x0804524E: ADD R0, R0, R2
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // 0x08045250: ADD R0, R0, R1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // 0x08045252: LDR R5, [R0, #0x0]
                    ctx.R5 = Loads.Word(ctx.R0, 4160747519u);
                    uint cfe05814 = ctx.R5;
                    uint cfe05815 = 0;
                    uint cfe05816 = cfe05814 + cfe05815;
                    ctx.N = (int)(cfe05816) < 0;
                    ctx.Z = cfe05816 == 0;
                    ctx.C = cfe05816 < cfe05814;
                    ctx.V = (int)((cfe05814 ^ cfe05816) & (cfe05815 ^ cfe05816)) < 0;
                    // 0x08045254: ADDS R0, R5, #0
                    ctx.R0 = cfe05816;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // 0x08045256: BL EntityIsValid
                    ctx.R14 = 0x0804525Bu;
                    EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0804525Au)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x0804525A: LSL R0, R0, #24
                    ctx.R0 = ctx.R0 << 24;
                    uint cfe05817 = ctx.R0;
                    ctx.Z = cfe05817 == 0;
                    // 0x0804525C: CMP R0, #0
                    // 0x0804525E: BEQ 0x080452A2
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                        // 0x08045260: LDR R0, [R7, #0x0]
                        ctx.R0 = Loads.Word(ctx.R7, 415242432u);
                        // 0x08045262: LDR R3, =0x000181F8
                        ctx.R3 = 98808u;
                        // 0x08045264: ADD R0, R0, R3
                        ctx.R0 = ctx.R0 + ctx.R3;
                        // 0x08045266: LDR R0, [R0, #0x0]
                        ctx.R0 = Loads.Word(ctx.R0, 3507343629u);
                        // The one entity equal to the word at +0x181F8 is drawn by
                        // UpdateMonsterSprite. Every other valid entity goes through
                        // UpdateDungeonPokemonSprite with its status sprites.
                        uint cfe05818 = ctx.R5;
                        uint cfe05819 = ctx.R0;
                        uint cfe05820 = cfe05818 - cfe05819;
                        ctx.Z = cfe05820 == 0;
                        // 0x08045268: CMP R5, R0
                        // 0x0804526A: BNE 0x08045288
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // R4 is loaded from [R5+112] before EntityGetStatusSprites because it
                            // is callee-saved and must still hold that pointer after the call. The
                            // call's result returns in R0 and is moved to R2.
                            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                            // 0x08045288: LDR R4, [R5, #112]
                            ctx.R4 = Loads.Word(ctx.R5 + 112u, 4160550908u);
                            uint cfe05824 = ctx.R5;
                            uint cfe05825 = 0;
                            uint cfe05826 = cfe05824 + cfe05825;
                            ctx.N = (int)(cfe05826) < 0;
                            ctx.Z = cfe05826 == 0;
                            ctx.C = cfe05826 < cfe05824;
                            ctx.V = (int)((cfe05824 ^ cfe05826) & (cfe05825 ^ cfe05826)) < 0;
                            // 0x0804528A: ADDS R0, R5, #0
                            ctx.R0 = cfe05826;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // 0x0804528C: BL EntityGetStatusSprites
                            ctx.R14 = 0x08045291u;
                            EntityGetStatusSprites(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08045290u)) return;
                            Scheduler.Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
                            // 0x08045290: MOV R2, R0
                            ctx.R2 = ctx.R0;
                            // 0x08045292: MOV R0, R4
                            ctx.R0 = ctx.R4;
                            uint cfe05827 = ctx.R0;
                            uint cfe05828 = 152;
                            uint cfe05829 = cfe05827 + cfe05828;
                            ctx.C = cfe05829 < cfe05827;
                            ctx.V = (int)((cfe05827 ^ cfe05829) & (cfe05828 ^ cfe05829)) < 0;
                            // 0x08045294: ADDS R0, #152
                            ctx.R0 = cfe05829;
                            // 0x08045296: LDR R0, [R0, #0]
                            ctx.R0 = Loads.Word(ctx.R0, 1591828193u);
                            // 0x08045298: MOVS R3, #4
                            ctx.R3 = 4u;
                            // 0x0804529A: LDRSH R1, [R4, R3]
                            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R4 + ctx.R3, 4157274058u);
                            uint cfe05830 = 0;
                            ctx.N = (int)(cfe05830) < 0;
                            ctx.Z = cfe05830 == 0;
                            // 0x0804529C: MOVS R3, #0
                            ctx.R3 = cfe05830;
                            // The arguments to UpdateDungeonPokemonSprite are R0 = the word at
                            // [R4+152], R1 = the sign-extended halfword at [R4+4], R2 = the status
                            // sprites and R3 = 0.
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // 0x0804529E: BL UpdateDungeonPokemonSprite
                            ctx.R14 = 0x080452A3u;
                            UpdateDungeonPokemonSprite(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080452A2u)) return;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint cfe05821 = ctx.R5;
                            uint cfe05822 = 0;
                            uint cfe05823 = cfe05821 + cfe05822;
                            ctx.N = (int)(cfe05823) < 0;
                            ctx.Z = cfe05823 == 0;
                            ctx.C = cfe05823 < cfe05821;
                            ctx.V = (int)((cfe05821 ^ cfe05823) & (cfe05822 ^ cfe05823)) < 0;
                            // 0x0804526C: ADDS R0, R5, #0
                            ctx.R0 = cfe05823;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // 0x0804526E: BL UpdateMonsterSprite
                            ctx.R14 = 0x08045273u;
                            UpdateMonsterSprite(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08045272u)) return;
                            // The taken branch joins the shared index increment that the
                            // UpdateDungeonPokemonSprite path also reaches.
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            // 0x08045272: B 0x080452A2
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // 0x080452A2: ADDS R6, R6, #1
                    ctx.R6 = ctx.R6 + 1u;
                    // Same BLE test with limit 19, giving twenty passes over +0x135CC.
                    uint cfe05831 = ctx.R6;
                    uint cfe05832 = 19;
                    uint cfe05833 = cfe05831 - cfe05832;
                    ctx.N = (int)(cfe05833) < 0;
                    ctx.Z = cfe05833 == 0;
                    ctx.C = cfe05831 >= cfe05832;
                    ctx.V = (int)((cfe05831 ^ cfe05832) & (cfe05831 ^ cfe05833)) < 0;
                    // 0x080452A4: CMP R6, #19
                    // 0x080452A6: BLE 0x08045248
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // 0x080452A8: B 0x0804533E
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Both paths meet here. Adding 4 to SP drops the argument slot, so the POP finds the
            // saved r4 first.
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // 0x0804533E: ADD SP, SP, #4
            ctx.R13 = ctx.R13 + 4u;
            // 0x08045340: POP {r4-r7}
            {
                // r4-r7 are restored from the words pushed at entry, in the same ascending order,
                // giving the caller back its callee-saved values.
                uint __temp = ctx.R13;
                ctx.R4 = Memory.Read32(__temp, 1191200512u);
                ctx.R5 = Memory.Read32(__temp + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(__temp + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(__temp + 12u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(__temp, 4);
                ctx.R13 = __temp + 16u;
            }
            // 0x08045342: POP {r0}
            {
                // The saved lr is popped into R0, so on exit R0 holds the return address and
                // carries no result.
                uint __temp = ctx.R13;
                ctx.R0 = Memory.Read32(__temp, 0u);
                ctx.R13 = __temp + 4u;
            }
            // 0x08045344: BX R0
            uint __temp0 = ctx.R0;
            Scheduler.Cycles += JumpCycles(__temp0, (__temp0 & 1u) != 0);
            // A return to anywhere other than the entry lr is checked first. A target inside this
            // function's own body, from 0x0804522E up to 0x0804535C, cannot be entered mid-way and
            // throws. Any other target goes to IndirectJump. Bit 0, the Thumb state bit, is masked
            // on both sides.
            if ((__temp0 & ~1u) != r14_return)
            {
                if ((__temp0 & ~1u) >= 0x0804522Eu && (__temp0 & ~1u) < 0x0804535Cu)
                { throw JumpError(nameof(sub_804522C), 0x08045344u, __temp0); }
                IndirectJump(ctx, __temp0);
            }
        }
        // 0x0804535C: PUSH {lr}
        public static void UpdateEntityPixelPos(RecompContext ctx)
        {
            // UpdateEntityPixelPos takes R0 = the entity and R1 = an optional source. With R1
            // non-null it copies the words at R1 and R1+4 into entity +12 and +16. With R1 null it
            // derives both from the signed halfwords at entity +4 and +6.
            uint r14_return = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            {
                uint __temp = ctx.R13 -= 4u; Memory.Write32(__temp, ctx.R14);
            }
            // 0x0804535E: MOV R2, R0
            ctx.R2 = ctx.R0;
            uint cfe05878 = ctx.R1;
            uint cfe05879 = 0;
            uint cfe05880 = cfe05878 - cfe05879;
            ctx.N = (int)(cfe05880) < 0;
            ctx.Z = cfe05880 == 0;
            ctx.C = cfe05878 >= cfe05879;
            ctx.V = (int)((cfe05878 ^ cfe05879) & (cfe05878 ^ cfe05880)) < 0;
            // 0x08045360: CMP R1, #0
            // 0x08045362: BEQ 0x0804536C
            if (!ctx.Z)
            {
                // In the copy path the +12 word is written here. The +4 word stays in R0 for the
                // shared store to +16.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
                // 0x08045364: LDR R0, [R1, #0x0]
                ctx.R0 = Loads.Word(ctx.R1, 1749575752u);
                // 0x08045366: STR R0, [R2, #0x0C]
                Memory.Write32(ctx.R2 + 12u, ctx.R0);
                // 0x08045368: LDR R0, [R1, #0x4]
                ctx.R0 = Loads.Word(ctx.R1 + 4u, 537141252u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // 0x0804536A: B 0x0804538E
            }
            else
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Worked numbers: each halfword is multiplied by 6144 (times 3, then shifted left
                // 11). The +12 word adds 3072 and the +16 word adds 4096. A value of 2 gives 15360
                // and 16384; a value of -1 is sign-extended and gives -3072 and -2048 as
                // two's-complement words. The extreme 32767 gives 201,320,448 plus the offset, so
                // the result stays inside 32 bits.
                Scheduler.Cycles += 2 + ROMFetch(11, 1, 3, 0, 2);
                // 0x0804536C: MOV R0, #4
                ctx.R0 = 4u;
                // 0x0804536E: LDRSH R1, [R2, R0]
                ctx.R1 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R0, 406853696u);
                // 0x08045370: LSL R0, R1, #1
                ctx.R0 = ctx.R1 << 1;
                // 0x08045372: ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // 0x08045374: LSL R0, R0, #11
                ctx.R0 = ctx.R0 << 11;
                // 0x08045376: MOV R1, #192
                ctx.R1 = 192u;
                // 0x08045378: LSL R1, R1, #4
                ctx.R1 = ctx.R1 << 4;
                // 0x0804537A: ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // 0x0804537C: STR R0, [R2, #0x0C]
                Memory.Write32(ctx.R2 + 12u, ctx.R0);
                // 0x0804537E: MOV R0, #6
                ctx.R0 = 6u;
                // 0x08045380: LDRSH R1, [R2, R0]
                ctx.R1 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R0, 406853696u);
                // 0x08045382: LSL R0, R1, #1
                ctx.R0 = ctx.R1 << 1;
                // 0x08045384: ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // 0x08045386: LSL R0, R0, #11
                ctx.R0 = ctx.R0 << 11;
                // 0x08045388: MOV R1, #128
                ctx.R1 = 128u;
                // 0x0804538A: LSL R1, R1, #5
                ctx.R1 = ctx.R1 << 5;
                // The sum is the +16 value. It stays in R0 for the store in the shared tail.
                uint cfe05881 = ctx.R0;
                uint cfe05882 = ctx.R1;
                uint cfe05883 = cfe05881 + cfe05882;
                ctx.N = (int)(cfe05883) < 0;
                ctx.Z = cfe05883 == 0;
                ctx.C = cfe05883 < cfe05881;
                ctx.V = (int)((cfe05881 ^ cfe05883) & (cfe05882 ^ cfe05883)) < 0;
                // 0x0804538C: ADD R0, R0, R1
                ctx.R0 = cfe05883;
            }
            // Both paths leave the +16 value in R0, and this shared tail stores it. Only the +12
            // store differs between them.
            Scheduler.Cycles += 1 + ROMFetch(0, 1, 1, 1, 0);
            // 0x0804538E: STR R0, [R2, #0x10]
            Memory.Write32(ctx.R2 + 16u, ctx.R0);
            // 0x08045390: POP {r0}
            { uint __temp = ctx.R13; ctx.R0 = Memory.Read32(__temp, 1623285953u); ctx.R13 = __temp + 4u;
            }
            // 0x08045392: BX R0
            uint __temp0 = ctx.R0;
            Scheduler.Cycles += JumpCycles(__temp0, (__temp0 & 1u) != 0);
            if ((__temp0 & ~1u) != r14_return)
            {
                // This is the same rule as above: returning into this function's own body after
                // its first instruction throws, and any other mismatched target is dispatched.
                if ((__temp0 & ~1u) >= 0x0804535Eu && (__temp0 & ~1u) < 0x08045394u)
                { throw JumpError(nameof(UpdateEntityPixelPos), 0x08045392u, __temp0); }
                IndirectJump(ctx, __temp0);
            }
        }
        // 0x08045394: STR R1, [R0, #0x0C]
        public static void SetEntityPixelPos(RecompContext ctx)
        {
            // SetEntityPixelPos is a leaf with no prologue. It writes R1 to +12 and R2 to +16,
            // then returns straight through LR.
            uint r14_return = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            // Offsets +12 and +16 are the same two words that UpdateEntityPixelPos fills.
            Memory.Write32(ctx.R0 + 12u, ctx.R1);
            // 0x08045396: STR R2, [R0, #0x10]
            Memory.Write32(ctx.R0 + 16u, ctx.R2);
            // 0x08045398: BX LR
            uint __temp0 = ctx.R14;
            Scheduler.Cycles += JumpCycles(__temp0, (__temp0 & 1u) != 0);
            if ((__temp0 & ~1u) != r14_return)
            {
                if ((__temp0 & ~1u) >= 0x08045396u && (__temp0 & ~1u) < 0x0804539Au)
                { throw JumpError(nameof(SetEntityPixelPos), 0x08045398u, __temp0); }
                IndirectJump(ctx, __temp0);
            }
        }
        // 0x0804539C: LDR R3, [R0, #0xC]
        public static void IncreaseEntityPixelPos(RecompContext ctx)
        {
            // IncreaseEntityPixelPos adds R1 to the word at +12 and R2 to the word at +16. Each
            // sum wraps modulo 2^32, so a two's-complement negative delta moves back. For example,
            // 15360 plus -3072 stores 12288. On return R3 and R1 hold the new values.
            uint r14_return = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(0, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            ctx.R3 = Loads.Word(ctx.R0 + 12u, 1623417027u);
            // 0x0804539E: ADD R3, R3, R1
            ctx.R3 = ctx.R3 + ctx.R1;
            // 0x080453A0: STR R3, [R0, #0xC]
            Memory.Write32(ctx.R0 + 12u, ctx.R3);
            // 0x080453A2: LDR R1, [R0, #0x10]
            ctx.R1 = Loads.Word(ctx.R0 + 16u, 1627480321u);
            uint cfe05887 = ctx.R1;
            uint cfe05888 = ctx.R2;
            uint cfe05889 = cfe05887 + cfe05888;
            ctx.N = (int)(cfe05889) < 0;
            ctx.Z = cfe05889 == 0;
            ctx.C = cfe05889 < cfe05887;
            ctx.V = (int)((cfe05887 ^ cfe05889) & (cfe05888 ^ cfe05889)) < 0;
            // 0x080453A4: ADD R1, R1, R2
            ctx.R1 = cfe05889;
            // 0x080453A6: STR R1, [R0, #0x10]
            Memory.Write32(ctx.R0 + 16u, ctx.R1);
            // 0x080453A8: BX LR
            uint __temp0 = ctx.R14;
            Scheduler.Cycles += JumpCycles(__temp0, (__temp0 & 1u) != 0);
            if ((__temp0 & ~1u) != r14_return)
            {
                if ((__temp0 & ~1u) >= 0x0804539Eu && (__temp0 & ~1u) < 0x080453AAu)
                { throw JumpError(nameof(IncreaseEntityPixelPos), 0x080453A8u, __temp0); }
                IndirectJump(ctx, __temp0);
            }
        }
    }
}
