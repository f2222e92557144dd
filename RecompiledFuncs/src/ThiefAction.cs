/*
 * Runs a guest routine on ctx's registers that first calls HandleDamagingMove and, only if that
 * returns nonzero, continues with a follow-up step between the two pointers passed in R0 and R1.
 * It calls sub_805727C and fills two placeholder strings. It then either stops silently
 * (AbilityIsActive with 44), or shows one of three messages (HasHeldItem with 36, or bit 0 of byte
 * 96 in either pointer's data). Otherwise it copies the word at offset 96 from the second
 * pointer's data to the first's, clears three bytes of the second, and shows another message. R0
 * returns 0 when HandleDamagingMove returns 0 and 1 on every other path. R4–R10 are saved on entry
 * and restored before the return.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ThiefAction(RecompContext ctx)
        {
            // Bit 0 is cleared so that the popped return target can be compared with it at the
            // end.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint addr = ctx.R13;
                // Pushes R4–R7 and R14, 20 bytes in all.
                Write32(addr - 20, ctx.R4);
                Write32(addr - 16, ctx.R5);
                Write32(addr - 12, ctx.R6);
                Write32(addr - 8, ctx.R7);
                Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            // R8–R10 are moved into R5–R7 and pushed as well, so the epilogue can restore the
            // caller's high registers through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint addr = ctx.R13;
                Write32(addr - 12, ctx.R5);
                Write32(addr - 8, ctx.R6);
                Write32(addr - 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
            }
            ctx.R13 = ctx.R13 - 12;
            // Reserves eight bytes: [R13+0] receives the caller's R3, and [R13+4] later receives
            // the pointer loaded from the second argument's offset 112.
            ctx.R13 = ctx.R13 - 8;
            // R6 and R5 keep the two incoming pointers for every later call.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 0;
            // R9 = 0 is the result until HandleDamagingMove returns nonzero.
            ctx.R9 = ctx.R0;
            ctx.R4 = 128;
            // 128 << 1 = 256 goes into R3 for HandleDamagingMove while the caller's R3 sits at
            // [R13+0]; R1 and R2 reach that call unchanged from the caller.
            ctx.R4 = ctx.R4 << 1;
            Write32(ctx.R13 + 0, ctx.R3);
            ctx.R0 = ctx.R6;
            {
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R3 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BA73;
            // A zero R0 from HandleDamagingMove jumps straight to the exit with R0 = R9 = 0.
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BA72)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BB4C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // From here on, every exit returns 1.
            ctx.R1 = 1;
            ctx.R9 = ctx.R1;
            ctx.R0 = ctx.R6;
            {
                uint op1 = ctx.R5;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x805727c
            ctx.R14 = 0x0805BA85;
            // Called with R6, R5 and 0; a zero low byte in its result ends the routine with no
            // message and returns 1.
            Funcs.sub_805727C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BA84)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BB4C;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 2, 2);
            // Loads the pointer at offset 112 of each incoming pointer. The first is kept in R8
            // and R10; the second goes into R7 and also into [R13+4], which is read again before
            // the copy.
            ctx.R0 = Loads.Word(ctx.R6 + 112, 0x46C246C2);
            ctx.R8 = ctx.R0;
            ctx.R10 = ctx.R8;
            ctx.R7 = Loads.Word(ctx.R5 + 112, 0x4C0A4C0A);
            Write32(ctx.R13 + 4, ctx.R7);
            // The fixed address in R4 goes to SubstitutePlaceholderStringTags with R6 and 0; the
            // next call uses R4 + 80 with R5, so the two filled areas sit 80 bytes apart.
            ctx.R4 = 33742744;
            ctx.R0 = ctx.R4;
            {
                uint op1 = ctx.R6;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BAA1;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BAA0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 80;
            ctx.R0 = ctx.R4;
            {
                uint op1 = ctx.R5;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BAAD;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BAAC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 44;
            {
                uint value = ctx.R1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BAB5;
            // AbilityIsActive(R5, 44) with a nonzero low byte returns 1 at once without showing
            // anything.
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BAB4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 - op2;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint value = 1;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R0 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BB4E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 36;
            {
                uint value = ctx.R1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BACD;
            // HasHeldItem(R5, 36) with a nonzero low byte selects the message word at 0x080FD574.
            Funcs.HasHeldItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BACC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint value = ctx.R0;
                ctx.Z = value == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080FD574;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BB04;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 96;
            ctx.R3 = ctx.R7;
            ctx.R3 = ctx.R3 + 96;
            {
                // Bit 0 of byte 96 in the first pointer's data is tested by ANDing it with R9,
                // which holds 1 here; if the bit is set, the word at 0x080FC654 is shown.
                uint value = Read8(ctx.R0, 0x40024002) & 0xFFu;
                ctx.R0 = value;
            }
            ctx.R2 = ctx.R9;
            ctx.R2 = ctx.R2 & ctx.R0;
            {
                uint value = ctx.R2;
                ctx.Z = value == 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080FC654;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BB04;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            {
                // Falling through here means the previous AND was zero, so R2 is 0 when the
                // l_805BB18 path later stores it. Bit 0 of byte 96 in the second pointer's data
                // must be set to reach that path; otherwise the word at 0x080FC678 is shown.
                uint value = Read8(ctx.R3, 0x40084008) & 0xFFu;
                ctx.R1 = value;
            }
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint value = ctx.R0;
                ctx.Z = value == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805BB18;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x080FC678;
        l_805BB04:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            {
                // Shared message block: R2 gets the word at the chosen address and R0 and R1 get
                // the two incoming pointers, then the routine returns 1.
                uint value = Loads.Word(ctx.R0, 0x1C291C29);
                ctx.R2 = value;
            }
            ctx.R0 = ctx.R6;
            {
                uint op1 = ctx.R5;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BB0F;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BB0E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_805BB4E;
        l_805BB18:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 4, 1);
            // Reloads the second data pointer from [R13+4] and copies its word at offset 96 into
            // the same offset of the first pointer's data (R10).
            ctx.R1 = Loads.Word(ctx.R13 + 4, 0x46514651);
            ctx.R0 = Loads.Word(ctx.R1 + 96, 0x66086608);
            ctx.R1 = ctx.R10;
            Write32(ctx.R1 + 96, ctx.R0);
            // Stores R2, which is 0 from the earlier bit test, into bytes 98, 97 and 96 of the
            // second pointer's data. For example, bytes 01 05 07 09 at 96..99 end up copied whole
            // into the first, while the second becomes 00 00 00 09.
            Write8(ctx.R3 + 2, (byte)ctx.R2);
            Write8(ctx.R3 + 1, (byte)ctx.R2);
            Write8(ctx.R3 + 0, (byte)ctx.R2);
            ctx.R0 = ctx.R6;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x806a6e8
            ctx.R14 = 0x0805BB2D;
            // sub_806A6E8 runs on each incoming pointer in turn, R6 first and then R5.
            Funcs.sub_806A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BB2C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint op1 = ctx.R0;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x806a6e8
            ctx.R14 = 0x0805BB33;
            Funcs.sub_806A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BB32)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            // Byte 251 of the first pointer's data is set to R9 (1) only when it reads 0; a
            // nonzero value is kept.
            ctx.R1 = ctx.R1 + 251;
            {
                uint value = Read8(ctx.R1, 0xD101D101) & 0xFFu;
                ctx.R0 = value;
            }
            {
                uint value = ctx.R0;
                ctx.Z = value == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = ctx.R9;
                Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x080FC614;
            // Loads the message word at 0x080FC614 and shows it with the two pointers; execution
            // then falls into l_805BB4C and returns R9 = 1.
            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29);
            ctx.R0 = ctx.R6;
            {
                uint op1 = ctx.R5;
                uint op2 = 0;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805BB4D;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805BB4C)) return;
        l_805BB4C:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R0 = R9, which is 0 when reached straight after HandleDamagingMove returned 0 and 1
            // otherwise.
            ctx.R0 = ctx.R9;
        l_805BB4E:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the eight-byte local area before popping.
            ctx.R13 = ctx.R13 + 8;
            {
                uint addr = ctx.R13;
                ctx.R3 = Read32(addr + 0, 0x46A146A1);
                ctx.R4 = Read32(addr + 4, 0x46A146A1);
                ctx.R5 = Read32(addr + 8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = addr + 12;
            }
            // The three words popped into R3–R5 are the saved R8–R10, so they are moved back to
            // those registers before R4–R7 are reloaded.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint addr = ctx.R13;
                ctx.R4 = Read32(addr + 0, 0x47084708);
                ctx.R5 = Read32(addr + 4, 0x47084708);
                ctx.R6 = Read32(addr + 8, 0x47084708);
                ctx.R7 = Read32(addr + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                uint addr = ctx.R13;
                // Pops the saved R14 into R1 as the return target.
                ctx.R1 = Read32(addr + 0, 0x00000000);
                ctx.R13 = addr + 4;
            }
            {
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                var target = ctx.R1;
                // Targets other than the caller's return address throw if they lie inside this
                // routine (0x0805BA52 up to 0x0805BB64) and otherwise go through IndirectJump. For
                // example, 0x0805BB00 − 0x0805BA52 = 174, which is below 274, so it throws.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x0805BA52u < 274u) { throw Recomp.JumpError("ThiefAction", 0x0805BB5Cu, target); }
                    Recomp.IndirectJump(ctx, target);
                    return;
                }
            }
        }
    }
}
