/*
 * Each method runs one guest routine over the shared RecompContext registers, emulated memory and
 * the Cycles counter. Each method adds fetch and execute cycles, runs Recomp.HandleEvents once
 * Cycles reaches NextEvent, and returns through the address in R14. The two larger methods push
 * callee-saved registers and R14 onto the stack at R13 and pop them before returning.
 * MakuhitaDojo_DrawCourseList follows the pointer stored at 0x203B31C to a structure and, for each
 * index below a halfword count in it, calls lookup helpers, formats text into a stack buffer and
 * passes it to PrintStringOnWindow. sub_8030668 tests indices 0 through 22 with sub_8097504,
 * stores a halfword from sub_80A26CC for each hit into consecutive array slots through the same
 * pointer, and returns the hit count in R0. After every call, if Recomp.IsUnwinding is set and
 * TryResumeAt declines the resume address, the method returns at once.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void MakuhitaDojo_DrawCourseList(RecompContext ctx) {
            // jumpTarget is the caller's return address with the Thumb bit cleared. At the end the
            // popped address is compared against it, so a normal return just leaves the C# method
            // instead of going through Recomp.IndirectJump.
            uint jumpTarget = (ctx.R14 & ~1u);
            Cycles += 3 + CPUTiming.ROMFetch(2, 3, 4, 2, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and R14 below R13 with the lowest register at the lowest address,
                // the same order the epilogue pops them in. SequentialSaving credits back cycles
                // for the five sequential stores.
                uint ptr = ctx.R13;
                Write32(ptr - 20, ctx.R4);
                Write32(ptr - 16, ctx.R5);
                Write32(ptr - 12, ctx.R6);
                Write32(ptr - 8, ctx.R7);
                Write32(ptr - 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ptr - 20, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            // R8 and R9 are copied into R6 and R7 so the next block stores R8 at the lower and R9
            // at the higher address. The epilogue reverses this through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {
                uint ptr = ctx.R13;
                Write32(ptr - 8, ctx.R6);
                Write32(ptr - 4, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(ptr - 8, 2);
            }
            // Besides the 8 bytes for R8/R9, 264 bytes of locals are reserved. SP+0 and SP+4 carry
            // extra call arguments and SP+8 is the sprintfStatic output buffer, for a 292-byte
            // frame in total (20 + 8 + 264).
            ctx.R13 = ctx.R13 - 8;
            ctx.R13 = ctx.R13 - 264;
            // R4 holds 0x203B31C until the loop. Each access here loads the pointer stored there
            // and reads the word at offset 0x64 of that structure, which is passed in R0 to the
            // next call.
            ctx.R4 = 0x203B31C;
            ctx.R0 = Word(ctx.R4, 0xF7D8F7D8);
            ctx.R0 = Word(ctx.R0 + 0x64, 0xFB82FB82);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030551;
            // R14 gets the return address with bit 0 set. If the callee left the context
            // unwinding, TryResumeAt is asked to continue at that address with the bit cleared,
            // and a refusal ends this method.
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030550))
                return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Word(ctx.R4, 0xF7D6F7D6);
            ctx.R0 = Word(ctx.R0 + 0x64, 0xFF30FF30);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030559;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030558))
                return;
            Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            // PrintStringOnWindow arguments are R0 = 10, R1 = 0, R2 = 0x80E081C, R3 = word at
            // +0x64 and the stack word at SP+0 = 0. The N and Z updates belong to the flag-setting
            // move of zero into R1.
            ctx.R2 = 0x80E081C;
            ctx.R0 = Word(ctx.R4, 0x20002000);
            ctx.R3 = Word(ctx.R0 + 0x64, 0x90009000);
            ctx.R0 = 0;
            Write32(ctx.R13 + 0, ctx.R0);
            ctx.R0 = 0xa;
            ctx.R1 = 0;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803056B;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803056A))
                return;
            Cycles += 4 + CPUTiming.ROMFetch(9, 1, 4, 2, 3);
            // PrintNumOnWindow arguments come from the structure: R0 = byte at +0xCE times 8 plus
            // 4 (a byte of 3 gives 28), R2 = signed halfword at +0x4E plus 1, R1 = 0, R3 = 2, SP+0
            // = 7 and SP+4 = word at +0x64.
            ctx.R3 = Word(ctx.R4, 0x30CE30CE);
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 + 0xce;
            ctx.R0 = Read8(ctx.R0, 0x30043004);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R0 + 4;
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + 0x4e;
            ctx.R5 = 0;
            ctx.R2 = SignedHalfword(ctx.R1 + ctx.R5, 0x21072107);
            {
                uint op1 = ctx.R2;
                uint op2 = 1;
                uint b = op1 + op2;
                ctx.C = b < ctx.R2;
                ctx.V = (int)(((ctx.R2 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                ctx.R2 = b;
            }
            ctx.R1 = 7;
            Write32(ctx.R13 + 0, ctx.R1);
            ctx.R1 = Word(ctx.R3 + 0x64, 0x21002100);
            Write32(ctx.R13 + 4, ctx.R1);
            ctx.R1 = 0;
            ctx.R3 = 2;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030591;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030590))
                return;
            Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // R9 is the loop index starting at 0. N == V after the subtraction means signed R9 >=
            // count, so a count at +0x4A that is zero or negative skips the loop entirely.
            ctx.R0 = 0;
            ctx.R9 = ctx.R0;
            ctx.R0 = Word(ctx.R4, 0x21002100);
            ctx.R0 = ctx.R0 + 0x4a;
            ctx.R1 = 0;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDA4EDA4E);
            {
                uint op1 = ctx.R9;
                uint op2 = ctx.R0;
                uint b = op1 - op2;
                ctx.N = (int)b < 0;
                ctx.Z = b == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)(((op1 ^ op2) & (op1 ^ b)) & 0x80000000u) != 0;
            }
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R8 keeps the 0x203B31C address across every call in the loop, because R4 is
                // reused for per-item values.
                ctx.R8 = ctx.R4;
                while (true) {
                    Cycles += 4 + CPUTiming.ROMFetch(9, 0, 4, 1, 4);
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    // The item halfword is read at structure base + 2 * (h4E * h4C + R9), where
                    // h4E and h4C are the signed halfwords at +0x4E and +0x4C. For example, h4E 2,
                    // h4C 8 and R9 3 give offset 2 * 19 = 38.
                    ctx.R3 = ctx.R8;
                    ctx.R1 = Word(ctx.R3, 0x304E304E);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 0x4e;
                    ctx.R5 = 0;
                    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R5, 0x23002300);
                    ctx.R0 = ctx.R0 - 2;
                    ctx.R3 = 0;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0x44484448);
                    Cycles += CPUTiming.Multiply(ctx.R0);
                    uint mulResult = ctx.R2 * ctx.R0;
                    ctx.R0 = mulResult;
                    ctx.R0 = ctx.R0 + ctx.R9;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R5 = 0;
                    ctx.R4 = SignedHalfword(ctx.R1 + ctx.R5, 0xF072F072);
                    {
                        // The item value goes unchanged in R0 to ScriptDungeonIdToDungeonId. The
                        // flag updates come from a flag-setting move and are not read afterwards.
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R0 = b;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80305C7;
                    Funcs.ScriptDungeonIdToDungeonId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80305C6))
                        return;
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Shifting left then right by 24 keeps only the low byte of the result in R7,
                    // so 0x1234 becomes 0x34. R7 later feeds GetDungeonName1.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R7 = ctx.R0 >>> 24;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R0 = b;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80305D1;
                    Funcs.sub_80A2668(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80305D0))
                        return;
                    Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    // The result of sub_80A2668 is sign-extended from 16 bits into R4, so 0xFFFF
                    // becomes -1. R4 is then passed to IsMazeCompleted.
                    ctx.R4 = ctx.R0;
                    ctx.R4 = ctx.R4 << 16;
                    ctx.R4 = (uint)(((int)ctx.R4) >> 16);
                    ctx.R1 = ctx.R8;
                    // GetMenuEntryYCoord gets the structure address plus 0x30 in R0 and the index
                    // in R1. Its result stays in R6 and is passed as R1 to both prints below.
                    ctx.R0 = Word(ctx.R1, 0x46494649);
                    {
                        uint op1 = ctx.R0;
                        uint op2 = 0x30;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R0 = b;
                    }
                    ctx.R1 = ctx.R9;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80305E3;
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80305E2))
                        return;
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R6 = ctx.R0;
                    // R5 = 7 is the value handed to sprintfStatic in R2. It becomes 4 only when
                    // IsMazeCompleted returns a nonzero low byte and the extra string has been
                    // printed.
                    ctx.R5 = 7;
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R0 = b;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80305ED;
                    Funcs.IsMazeCompleted(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80305EC))
                        return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the return value is tested, through the shift by 24.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 1, 2);
                        // The extra print uses R0 = 8, R1 = R6, R2 = 0x80E0824, R3 = word at +0x64
                        // and SP+0 = 0.
                        ctx.R3 = ctx.R8;
                        ctx.R0 = Word(ctx.R3, 0x20002000);
                        ctx.R3 = Word(ctx.R0 + 0x64, 0x90009000);
                        ctx.R0 = 0;
                        Write32(ctx.R13 + 0, ctx.R0);
                        ctx.R0 = 8;
                        {
                            uint op1 = ctx.R6;
                            uint op2 = 0;
                            uint b = op1 + op2;
                            ctx.N = (int)b < 0;
                            ctx.Z = b == 0;
                            ctx.C = b < op1;
                            ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                            ctx.R1 = b;
                        }
                        ctx.R2 = 0x80E0824;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8030607;
                        Funcs.PrintStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030606))
                            return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 4;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R7;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R0 = b;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803060F;
                    Funcs.GetDungeonName1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803060E))
                        return;
                    Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    // The sprintfStatic call takes R0 = buffer at SP+8 inside the local area, R1 =
                    // 0x80E0828, R2 = R5 (7 or 4) and R3 = the GetDungeonName1 result.
                    ctx.R3 = ctx.R0;
                    ctx.R0 = ctx.R13 + 8;
                    ctx.R1 = 0x80E0828;
                    {
                        uint op1 = ctx.R5;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R2 = b;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803061B;
                    Funcs.sprintfStatic(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803061A))
                        return;
                    Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
                    // R5 takes the structure address copy, which is reused after the print to
                    // reload the count.
                    ctx.R5 = ctx.R8;
                    ctx.R0 = Word(ctx.R5, 0x20002000);
                    ctx.R3 = Word(ctx.R0 + 0x64, 0x90009000);
                    ctx.R0 = 0;
                    Write32(ctx.R13 + 0, ctx.R0);
                    ctx.R0 = 0x10;
                    {
                        uint op1 = ctx.R6;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R1 = b;
                    }
                    ctx.R2 = ctx.R13 + 8;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803062F;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803062E))
                        return;
                    Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    // The count at +0x4A is re-read on every pass rather than cached, and the loop
                    // ends once signed R9 >= count. A count of 3 runs R9 = 0, 1, 2.
                    ctx.R0 = 1;
                    ctx.R9 = ctx.R9 + ctx.R0;
                    ctx.R0 = Word(ctx.R5, 0x21002100);
                    ctx.R0 = ctx.R0 + 0x4a;
                    ctx.R1 = 0;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDBB1DBB1);
                    {
                        uint op1 = ctx.R9;
                        uint op2 = ctx.R0;
                        uint b = op1 - op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)(((op1 ^ op2) & (op1 ^ b)) & 0x80000000u) != 0;
                    }
                    if (ctx.N == ctx.V)
                        break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // R4 was overwritten inside the loop and R8 is only set on the loop path, so the
            // address is loaded again here.
            ctx.R0 = 0x203B31C;
            ctx.R0 = Word(ctx.R0, 0xF7D6F7D6);
            ctx.R0 = Word(ctx.R0 + 0x64, 0xFECCFECC);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030649;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030648))
                return;
            Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The epilogue frees the 264 local bytes, pops the R8/R9 block through R3/R4, then
            // R4–R7, then the return address into R0. This leaves R13 at its entry value.
            ctx.R13 = ctx.R13 + 264;
            {
                uint ptr = ctx.R13;
                ctx.R3 = Read32(ptr, 0x46A146A1);
                ctx.R4 = Read32(ptr + 4, 0x46A146A1);
                Cycles -= CPUTiming.SequentialSaving(ptr, 2);
                ctx.R13 = ptr + 8;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {
                uint ptr = ctx.R13;
                ctx.R4 = Read32(ptr, 0x47004700);
                ctx.R5 = Read32(ptr + 4, 0x47004700);
                ctx.R6 = Read32(ptr + 8, 0x47004700);
                ctx.R7 = Read32(ptr + 12, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(ptr, 4);
                ctx.R13 = ptr + 16;
            }
            {
                uint ptr = ctx.R13;
                ctx.R0 = Read32(ptr, 0);
                ctx.R13 = ptr + 4;
            }
            {
                // If the popped address matches jumpTarget, the method returns normally. A target
                // inside 0x803053E–0x8030667 throws JumpError, and any other target goes to
                // Recomp.IndirectJump. The unsigned subtraction wraps addresses below the range to
                // large values, so one comparison checks both ends.
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != jumpTarget) {
                    if ((target & ~1u) - 0x803053Eu < (0x8030667u - 0x803053Eu + 1)) throw Recomp.JumpError("MakuhitaDojo_DrawCourseList", 0x8030654, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        public static void sub_8030668(RecompContext ctx) {
            // Same return-address convention as above: a popped address equal to this value ends
            // the method normally.
            uint jumpTarget = (ctx.R14 & ~1u);
            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5, R6 and R14 (16 bytes), with no local area.
                uint ptr = ctx.R13;
                Write32(ptr - 16, ctx.R4);
                Write32(ptr - 12, ctx.R5);
                Write32(ptr - 8, ctx.R6);
                Write32(ptr - 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(ptr - 16, 4);
            }
            ctx.R13 = ctx.R13 - 16;
            // R6 counts stored results and is also the output slot index. R5 is the loop index.
            ctx.R6 = 0;
            ctx.R5 = 0;
            while (true) {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // R4 is R5 sign-extended from 16 bits. It is passed in R0 to sub_8097504 and kept
                // for the sub_80A26CC call.
                ctx.R0 = ctx.R5 << 16;
                ctx.R4 = (uint)(((int)ctx.R0) >> 16);
                {
                    uint op1 = ctx.R4;
                    uint op2 = 0;
                    uint b = op1 + op2;
                    ctx.N = (int)b < 0;
                    ctx.Z = b == 0;
                    ctx.C = b < op1;
                    ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                    ctx.R0 = b;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8030679;
                Funcs.sub_8097504(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030678))
                    return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the sub_8097504 result decides whether this index is
                // stored.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R4;
                        uint op2 = 0;
                        uint b = op1 + op2;
                        ctx.N = (int)b < 0;
                        ctx.Z = b == 0;
                        ctx.C = b < op1;
                        ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                        ctx.R0 = b;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8030685;
                    Funcs.sub_80A26CC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8030684))
                        return;
                    Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    // The output array is the word stored at 0x203B31C, and slot R6 at offset 2 *
                    // R6 gets the low 16 bits of the sub_80A26CC result. The third hit (R6 = 2)
                    // writes at offset 4.
                    ctx.R1 = 0x203B31C;
                    ctx.R1 = Word(ctx.R1, 0x18891889);
                    ctx.R2 = ctx.R6 << 1;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    {
                        uint addr = ctx.R1;
                        Write16(addr, (ushort)ctx.R0);
                    }
                    ctx.R6 = ctx.R6 + 1;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop exits when Z is clear and N == V, meaning R5 > 22 signed. At R5 = 22 Z
                // is set and one more pass runs, so indices 0 through 22 are tested (23 in all).
                ctx.R5 = ctx.R5 + 1;
                {
                    uint op1 = ctx.R5;
                    uint op2 = 22;
                    uint b = op1 - op2;
                    ctx.N = (int)b < 0;
                    ctx.Z = b == 0;
                    ctx.V = (int)(((op1 ^ op2) & (op1 ^ b)) & 0x80000000u) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            {
                // The return value in R0 is the hit count R6, between 0 and 23.
                uint op1 = ctx.R6;
                uint op2 = 0;
                uint b = op1 + op2;
                ctx.N = (int)b < 0;
                ctx.Z = b == 0;
                ctx.C = b < op1;
                ctx.V = (int)(((op1 ^ b) & (op2 ^ b)) & 0x80000000u) != 0;
                ctx.R0 = b;
            }
            {
                // R4–R6 are restored and the return address is popped into R1, so the result in R0
                // is preserved.
                uint ptr = ctx.R13;
                ctx.R4 = Read32(ptr, 0x47084708);
                ctx.R5 = Read32(ptr + 4, 0x47084708);
                ctx.R6 = Read32(ptr + 8, 0x47084708);
                Cycles -= CPUTiming.SequentialSaving(ptr, 3);
                ctx.R13 = ptr + 12;
            }
            {
                uint ptr = ctx.R13;
                ctx.R1 = Read32(ptr, 0);
                ctx.R13 = ptr + 4;
            }
            {
                // A target inside 0x803066A–0x80306A3 other than jumpTarget throws JumpError. Any
                // other target goes to Recomp.IndirectJump.
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != jumpTarget) {
                    if ((target & ~1u) - 0x803066Au < (0x80306A3u - 0x803066Au + 1)) throw Recomp.JumpError("sub_8030668", 0x803069C, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
        public static void MakuhitaDojo_ReturnFalse(RecompContext ctx) {
            uint jumpTarget = (ctx.R14 & ~1u);
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            // Sets R0 to 0 with N clear and Z set. The routine uses no stack.
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            {
                // The return target is R14 itself, compared against jumpTarget taken from R14 at
                // entry.
                uint target = ctx.R14;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != jumpTarget) {
                    // Once bit 0 is cleared, the only address this test rejects is the routine's
                    // own start, 0x80306A6.
                    if ((target & ~1u) - 0x80306A6u < 2u) throw Recomp.JumpError("MakuhitaDojo_ReturnFalse", 0x80306A6, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
