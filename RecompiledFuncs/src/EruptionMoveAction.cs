/*
 * Five move-action routines, each running a fixed instruction sequence against the shared
 * RecompContext registers and condition flags, reading and writing emulated memory and adding
 * cycle costs to Scheduler.Cycles. Each one charges its entry fetch and lets Recomp.HandleEvents
 * run once the count reaches Scheduler.NextEvent. It then pushes the registers it needs and the
 * link value onto the stack addressed by R13, and calls one or more Funcs helpers with arguments
 * in R0–R3. After every call, if Recomp.IsUnwinding is set and TryResumeAt refuses the matching
 * address, the method returns at once. Results leave in R0, and the epilogue pops the saved
 * registers and the return target.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original
{

    /// <summary>
    /// Calls SendThawedMessage with the incoming R0–R3, then HandleDamagingMove with a word picked
    /// from a four-word table at 0x080F51C4. The table index comes from comparing two signed
    /// halfwords reached through the word at R4+0x70. R0 returns 1 when the damage call returned
    /// nonzero, otherwise 0.
    /// </summary>
    public static void EruptionMoveAction(RecompContext ctx) {
        // Caller's return address with bit 0 cleared; the epilogue compares the popped target
        // against it, so an ordinary return needs no indirect jump.
        uint r14 = ctx.R14 & 0xFFFFFFFEu;
        // Charges the entry fetch and lets pending scheduler events run before any register or
        // memory is changed.
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint r13 = ctx.R13;

        // Pushes R4–R7 and R14 as five consecutive words, lowest address first, then subtracts
        // CPUTiming.SequentialSaving for that run of five.
        uint addrA = r13 - 0x14u;
        Memory.Write32(addrA + 0x00u, ctx.R4);
        Memory.Write32(addrA + 0x04u, ctx.R5);
        Memory.Write32(addrA + 0x08u, ctx.R6);
        Memory.Write32(addrA + 0x0Cu, ctx.R7);
        Memory.Write32(addrA + 0x10u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addrA, 5);
        ctx.R13 = r13 - 0x14u;
        // R8 is pushed by way of R7 as one more word; the second 4-byte drop of R13 reserves a
        // slot used later for a stack-passed argument.
        ctx.R7 = ctx.R8;
        uint addrB = ctx.R13;
        Memory.Write32(addrB - 0x04u, ctx.R7);
        ctx.R13 = addrB - 4u;
        ctx.R13 = ctx.R13 - 4u;
        // Arguments move into registers kept across the calls: R0 to R4, R1 to R5, R2 to R8, and
        // R3 (through the add below) to R6.
        ctx.R4 = ctx.R0;
        ctx.R5 = ctx.R1;
        ctx.R8 = ctx.R2;
        {
            // Adding zero is a flag-setting copy: N and Z follow the value, while C and V always
            // end up clear.
            uint op1 = ctx.R3;
            uint op2 = 0x00000000u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R6 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The marker put in R14 is the resume address with bit 0 set, so TryResumeAt is given the
        // same address with that bit clear.
        ctx.R14 = 0x0805AFB9u;
        Funcs.SendThawedMessage(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AFB8u)) {
            return;
        }

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
        // R3 becomes the word at R4+0x70; the signed halfwords at R3+0x10 and R3+0xE are the two
        // values compared below, called A and B here.
        ctx.R3 = Loads.Word(ctx.R4 + 0x70u, 0x5E1A5E1Au);
        ctx.R0 = 0x00000010u;
        ctx.R2 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0x2A002A00u);
        ctx.R0 = ctx.R2;
        {
            // Only N and V are set. N != V means A is negative, and then 3 is added so the
            // arithmetic shift by 2 rounds A/4 toward zero, e.g. A = -5 gives -2 >> 2 = -1.
            uint op1 = ctx.R2;
            uint op2 = 0x00000000u;
            uint result = op1 - op2;
            ctx.N = (int)result < 0;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
        }
        if (!(ctx.N == ctx.V)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R2 + 3u;
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        ctx.R7 = 0x0000000Eu;
        ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R7, 0x42814281u);
        ctx.R0 = (uint)((int)ctx.R0 >> 2);
        {
            // Signed compare of B against A/4; Z set or N != V means B <= A/4, which selects table
            // index 0.
            uint op1 = ctx.R1;
            uint op2 = ctx.R0;
            uint result = op1 - op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
        }
        if (ctx.Z || ctx.N != ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R2 = 0x00000000u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = 0x0000000Eu;
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0x18011810u);
            // Adding the sign bit before shifting right by 1 rounds A/2 toward zero, e.g. A = -5
            // gives -4 >> 1 = -2; if B <= A/2 the index is 1.
            ctx.R0 = ctx.R2 >> 0x1F;
            ctx.R0 = ctx.R2 + ctx.R0;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = 0x00000001u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 becomes 3A, built as A shifted left once plus A, then rounded toward zero
                // with the same add-3 rule before the shift by 2.
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R2;
                {
                    uint op1 = ctx.R0;
                    uint op2 = 0x00000000u;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                if (!(ctx.N == ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 3u;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 2);
                // R2 is set to 3 before the compare, so B above 3A/4 keeps index 3, while B <=
                // 3A/4 overwrites it with 2. Example: A = 100, B = 60 is above 25 and 50 but not
                // above 75, giving index 2.
                ctx.R2 = 0x00000003u;
                {
                    uint op1 = ctx.R1;
                    uint op2 = ctx.R0;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 0x00000002u;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
        // Index times 4 plus the table base selects one word for R3, e.g. index 2 reads from
        // 0x080F51CC.
        ctx.R1 = 0x080F51C4u;
        ctx.R0 = ctx.R2 << 2;
        ctx.R0 = ctx.R0 + ctx.R1;
        ctx.R3 = Loads.Word(ctx.R0, 0x1C201C20u);
        // The reserved stack slot receives the caller's fourth argument, kept in R6, as
        // HandleDamagingMove's stack-passed argument; R0, R1 and R2 get the saved first, second
        // and third arguments.
        Memory.Write32(ctx.R13, ctx.R6);
        ctx.R0 = ctx.R4;
        {
            uint op1 = ctx.R5;
            uint op2 = 0x00000000u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        ctx.R2 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805B00Fu;
        Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B00Eu)) {
            return;
        }

        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
        // Negating R0 and OR-ing with it sets bit 31 for every nonzero value, so the shift by 31
        // gives 1 for any nonzero result and 0 for zero; 0x80000000 negates to itself and still
        // yields 1.
        ctx.R1 = ctx.R0;
        {
            uint op1 = ctx.R1;
            uint op2 = 0x00000000u;
            uint result = op2 - op1;
            ctx.V = (int)((op2 ^ op1) & (op2 ^ result)) < 0;
            ctx.R0 = result;
        }
        ctx.R0 = ctx.R0 | ctx.R1;
        uint shifted = ctx.R0 >> 0x1F;
        ctx.N = (int)shifted < 0;
        ctx.Z = shifted == 0;
        ctx.C = (ctx.R0 & 0x40000000u) != 0x0u;
        ctx.R0 = shifted;
        // Releases the argument slot, then pops the saved R8 through R3 before popping R4–R7,
        // reversing the order of the pushes.
        ctx.R13 = ctx.R13 + 4u;
        uint addrC = ctx.R13;
        ctx.R3 = Memory.Read32(addrC + 0x00u, 0xBCF0BCF0u);
        ctx.R13 = addrC + 4u;
        ctx.R8 = ctx.R3;
        uint addrD = ctx.R13;
        ctx.R4 = Memory.Read32(addrD + 0x00u, 0x47084708u);
        ctx.R5 = Memory.Read32(addrD + 0x04u, 0x47084708u);
        ctx.R6 = Memory.Read32(addrD + 0x08u, 0x47084708u);
        ctx.R7 = Memory.Read32(addrD + 0x0Cu, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addrD, 4);
        ctx.R13 = addrD + 0x10u;
        uint addrE = ctx.R13;
        // The return target is popped into R1, so the result stays in R0 only.
        ctx.R1 = Memory.Read32(addrE + 0x00u, 0u);
        ctx.R13 = addrE + 4u;
        var targetE = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(targetE, (targetE & 0b1u) != 0u);
        // A target equal to the entry R14 just returns to the C# caller. Any other target goes
        // through Recomp.IndirectJump, unless it lies in the range checked here, which raises
        // Recomp.JumpError instead.
        if ((targetE & ~0x1u) != r14) {
            if ((targetE & ~0x1u) >= 0x0805AFA6u && (targetE & ~0x1u) < 0x0805B028u) throw Recomp.JumpError("EruptionMoveAction", 0x0805B020u, targetE);
            Recomp.IndirectJump(ctx, targetE);
        }
    }
    

    /// <summary>
    /// Calls TryInflictParalysisStatus with R0, R1 and R3 as received and R2 set to 1, then returns
    /// 1 in R0 whatever that call produced. Only R14 is pushed.
    /// </summary>
    public static void GlareMoveAction(RecompContext ctx) {
        uint r14 = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint r13 = ctx.R13;
        uint addrF = r13 - 0x04u;
        Memory.Write32(addrF + 0x00u, ctx.R14);
        ctx.R13 = r13 - 4u;
        ctx.R2 = 0x00000001u;
        {
            // Mirrors a flag-setting move: N and Z follow the constant, while C and V keep their
            // earlier values.
            uint result = ctx.R2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805B031u;
        Funcs.TryInflictParalysisStatus(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B030u)) {
            return;
        }

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = 0x00000001u;
        {
            uint result = ctx.R0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
        }
        uint addr10 = ctx.R13;
        ctx.R1 = Memory.Read32(addr10 + 0x00u, 0u);
        ctx.R13 = addr10 + 4u;
        var target10 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target10, (target10 & 0b1u) != 0u);
        if ((target10 & ~0x1u) != r14) {
            if ((target10 & ~0x1u) >= 0x0805B02Au && (target10 & ~0x1u) < 0x0805B036u) throw Recomp.JumpError("GlareMoveAction", 0x0805B034u, target10);
            Recomp.IndirectJump(ctx, target10);
        }
    }
    

    /// <summary>
    /// Keeps R0 and R1 in R5 and R6 and R2 in R4, calls IsFloorwideFixedRoom with the incoming R0
    /// and R1, and branches on the low byte of its answer.
    /// </summary>
    public static void TransformMoveAction(RecompContext ctx) {
        uint r14 = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint r13 = ctx.R13;

        uint addr12 = r13 - 0x10u;
        Memory.Write32(addr12 + 0x00u, ctx.R4);
        Memory.Write32(addr12 + 0x04u, ctx.R5);
        Memory.Write32(addr12 + 0x08u, ctx.R6);
        Memory.Write32(addr12 + 0x0Cu, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr12, 4);
        ctx.R13 = r13 - 0x10u;
        ctx.R5 = ctx.R0;
        ctx.R6 = ctx.R1;
        {
            uint op1 = ctx.R2;
            uint op2 = 0x00000000u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R4 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805B045u;
        Funcs.IsFloorwideFixedRoom(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B044u)) {
            return;
        }

        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // Shifting left then right by 24 keeps only the low byte, so e.g. 0x00000100 counts as
        // zero and takes the transform path.
        ctx.R0 = ctx.R0 << 24;
        ctx.R0 = ctx.R0 >> 24;
        ctx.Z = ctx.R0 == 0x0u;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // R0 is zero on this path, so this clears the byte at offset 4 from the address passed
            // in R2. TransformStatusTarget then runs with the saved R0 and R1, and the method
            // returns 1.
            Memory.Write8(ctx.R4 + 0x00000004u, (byte)ctx.R0);
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R6;
                uint op2 = 0x00000000u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B057u;
            Funcs.TransformStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B056u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x00000001u;
            {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // On a nonzero answer, the word at 0x080FEFF4 goes to
            // TryDisplayDungeonLoggableMessage3_Async as its third argument with the saved R0 and
            // R1, and the method returns 0.
            ctx.R0 = 0x080FEFF4u;
            ctx.R2 = Loads.Word(ctx.R0, 0x1C311C31u);
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R6;
                uint op2 = 0x00000000u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B067u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B066u)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u;
            {
                uint result = ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
            }
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // Pops R4–R6 as three consecutive words, then the return target, as in the other methods.
        var addr13 = ctx.R13;
        ctx.R4 = Memory.Read32(addr13 + 0x00u, 0x47084708u);
        ctx.R5 = Memory.Read32(addr13 + 0x04u, 0x47084708u);
        ctx.R6 = Memory.Read32(addr13 + 0x08u, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr13, 3);
        ctx.R13 = addr13 + 0xCu;
        uint addr14 = ctx.R13;
        ctx.R1 = Memory.Read32(addr14 + 0x00u, 0u);
        ctx.R13 = addr14 + 4u;
        var target14 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target14, (target14 & 0b1u) != 0u);
        if ((target14 & ~0x1u) != r14) {
            if ((target14 & ~0x1u) >= 0x0805B03Au && (target14 & ~0x1u) < 0x0805B074u) throw Recomp.JumpError("TransformMoveAction", 0x0805B06Cu, target14);
            Recomp.IndirectJump(ctx, target14);
        }
    }
    

    /// <summary>
    /// Calls HandleDamagingMove with R0–R2 as received, R3 set to 0x100 and the caller's R3 as
    /// stack-passed argument. R0 returns 1 when that call returned nonzero and 0 otherwise, using
    /// R7 as the flag, whatever the follow-up calls return.
    /// </summary>
    public static void PoisonTailMoveAction(RecompContext ctx) {
        uint r14 = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint r13 = ctx.R13;

        uint addr15 = r13 - 0x14u;
        Memory.Write32(addr15 + 0x00u, ctx.R4);
        Memory.Write32(addr15 + 0x04u, ctx.R5);
        Memory.Write32(addr15 + 0x08u, ctx.R6);
        Memory.Write32(addr15 + 0x0Cu, ctx.R7);
        Memory.Write32(addr15 + 0x10u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr15, 5);
        ctx.R13 = r13 - 0x14u;
        // After R4–R7 and R14 are pushed, 4 more bytes hold the caller's R3, written at the new
        // stack top before R3 is reused.
        ctx.R13 = ctx.R13 - 4u;
        ctx.R5 = ctx.R0;
        ctx.R6 = ctx.R1;
        ctx.R7 = 0x00000000u;
        // 0x80 shifted left once gives 0x100, that is 256, passed in R3.
        ctx.R4 = 0x00000080u;
        ctx.R4 = ctx.R4 << 1;
        uint addr16 = ctx.R13;
        Memory.Write32(addr16 + 0x00u, ctx.R3);
        {
            uint op1 = ctx.R4;
            uint op2 = 0x00000000u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R3 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805B08Bu;
        Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B08Au)) {
            return;
        }

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // A zero result from HandleDamagingMove skips both follow-up calls and leaves R7 at 0.
        ctx.Z = ctx.R0 == 0;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // R7 is set to 1 before sub_805727C runs, so the return value already reflects the
            // nonzero damage result regardless of what follows.
            ctx.R7 = 0x00000001u;
            ctx.R0 = 0x080F4DC6u;
            ctx.R1 = 0x00000000u;
            // R2 is the signed halfword at 0x080F4DC6 plus a zero offset, passed with the saved R0
            // and R1 to sub_805727C.
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31u);
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R6;
                uint op2 = 0x00000000u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B09Fu;
            Funcs.sub_805727C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B09Eu)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of sub_805727C's result is tested; when it is nonzero,
            // PoisonedStatusTarget runs with the saved R0 and R1 and R2 = 0.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                {
                    uint op1 = ctx.R6;
                    uint op2 = 0x00000000u;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                    ctx.R1 = result;
                }
                ctx.R2 = 0x00000000u;
                {
                    uint result = ctx.R2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B0AFu;
                Funcs.PoisonedStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B0AEu)) {
                    return;
                }
            }
        }

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        {
            // Copies R7 into R0 as the return value before the saved registers, R7 included, are
            // reloaded.
            uint op1 = ctx.R7;
            uint op2 = 0x00000000u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R0 = result;
        }
        // Drops the 4-byte slot holding the caller's R3 before popping R4–R7.
        ctx.R13 = ctx.R13 + 4u;
        var addr17 = ctx.R13;
        ctx.R4 = Memory.Read32(addr17 + 0x00u, 0x47084708u);
        ctx.R5 = Memory.Read32(addr17 + 0x04u, 0x47084708u);
        ctx.R6 = Memory.Read32(addr17 + 0x08u, 0x47084708u);
        ctx.R7 = Memory.Read32(addr17 + 0x0Cu, 0x47084708u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(addr17, 4);
        ctx.R13 = addr17 + 0x10u;
        uint addr18 = ctx.R13;
        ctx.R1 = Memory.Read32(addr18 + 0x00u, 0x4DC64DC6u);
        ctx.R13 = addr18 + 4u;
        var target18 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target18, (target18 & 0b1u) != 0u);
        if ((target18 & ~0x1u) != r14) {
            if ((target18 & ~0x1u) >= 0x0805B076u && (target18 & ~0x1u) < 0x0805B0BCu) throw Recomp.JumpError("PoisonTailMoveAction", 0x0805B0B6u, target18);
            Recomp.IndirectJump(ctx, target18);
        }
    }
    

    /// <summary>
    /// Reads the word at R0+0x70, adds 0x46 and loads the byte at that address into R2. It then
    /// calls BlowAwayTarget with R0, R1 and that byte, and returns 1 in R0.
    /// </summary>
    public static void RoarMoveAction(RecompContext ctx) {
        uint r14 = ctx.R14 & 0xFFFFFFFEu;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 3, 1, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        uint r13 = ctx.R13;

        uint addr19 = r13 - 0x04u;
        Memory.Write32(addr19 + 0x00u, ctx.R14);
        ctx.R13 = r13 - 4u;
        ctx.R2 = Loads.Word(ctx.R0 + 0x70u, 0x78127812u);
        {
            uint op1 = ctx.R2;
            uint op2 = 0x00000046u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R2 = result;
        }
        ctx.R2 = Memory.Read8(ctx.R2, 0xFE6AFE6Au);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0805B0C9u;
        Funcs.BlowAwayTarget(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B0C8u)) {
            return;
        }

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = 0x00000001u;
        {
            uint result = ctx.R0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
        }
        uint addr1A = ctx.R13;
        ctx.R1 = Memory.Read32(addr1A + 0x00u, 0u);
        ctx.R13 = addr1A + 4u;
        var target1A = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target1A, (target1A & 0b1u) != 0u);
        if ((target1A & ~0x1u) != r14) {
            if ((target1A & ~0x1u) >= 0x0805B0BEu && (target1A & ~0x1u) < 0x0805B0CEu) throw Recomp.JumpError("RoarMoveAction", 0x0805B0CCu, target1A);
            Recomp.IndirectJump(ctx, target1A);
        }
    }
    

}
}
}
