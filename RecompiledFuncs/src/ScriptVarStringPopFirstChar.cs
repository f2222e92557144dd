/*
 * Two Thumb routines run as C# against a shared RecompContext register file, Memory and a
 * Scheduler cycle counter. The first asks GetScriptVarRef to fill an 8-byte stack area. It then
 * shifts a byte string at the returned pointer one place left, stopping at the count passed in r2
 * or at the first zero byte, and zero-pads it up to a signed halfword read at offset 8 of the
 * other returned word. The second fetches two values through GetScriptVarArrayValue, with r2 set
 * to 0 and then 1, and stores them through the pointers passed in r1 and r2. Both charge cycles as
 * they go, run pending events once the counter reaches the next event, and check the popped return
 * address before leaving.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ScriptVarStringPopFirstChar(RecompContext ctx)
        {
            // Bit 0 (the Thumb flag) is cleared so the address popped at exit can be compared with
            // it; a match means a plain return to the caller.
            uint saved_return_address = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Prologue: PUSH {r4, lr}
            {
                uint r13 = ctx.R13;
                uint addr = r13 - 8;
                Memory.Write32(addr + 0, ctx.R4);
                Memory.Write32(addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = r13 - 8;
            }
            // Reserves an 8-byte local area at sp. Its address goes to GetScriptVarRef in r0, and
            // the words at sp and sp+4 are read back after the call.
            ctx.R13 -= 8;

            // Function body
            ctx.R3 = ctx.R0;
            // r4 keeps the incoming r2 as the upper bound on characters shifted by the first loop.
            ctx.R4 = ctx.R2;
            ctx.R3 <<= 16;
            // Shifting left then arithmetic right sign-extends the low 16 bits: 0x0000FFFF becomes
            // 0xFFFFFFFF (-1), while 0x00001234 stays 0x1234.
            ctx.R3 = (uint)((int)ctx.R3 >> 16);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0;
            // ADD r2, r3, #0
            ctx.C = (ctx.R3 + 0) > 0xFFFFFFFF;
            // Adding zero can neither carry nor overflow, so C and V both come out false; only N
            // and Z reflect the value.
            ctx.V = ((~(ctx.R3 ^ (0U + 0))) & ((ctx.R3 ^ (ctx.R3 + 0)))) >> 31 != 0;
            ctx.N = ((ctx.R3 + 0) >> 31) != 0;
            ctx.Z = (ctx.R3 + 0) == 0;
            ctx.R2 = (uint)ctx.R3 + (uint)0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // The return address carries the Thumb bit. After an unwind, the resume point is the
            // same address with bit 0 clear, and the function returns if resuming there fails.
            ctx.R14 = 0x8001B4Bu;
            { // bl GetScriptVarRef
                Funcs.GetScriptVarRef(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001B4Au)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1,0,1,0,1);
            // r1 becomes the string pointer taken from the second local word; r2 counts the
            // characters shifted.
            ctx.R1 = Loads.Word(ctx.R13 + 4, 3758284802u);
            ctx.R2 = 0;

            // Unconditional branch to the loop condition
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                // CMP r2, r4
                {
                    uint a = ctx.R2;
                    uint b = ctx.R4;
                    uint r = a - b;
                    ctx.N = (int)r < 0;
                    ctx.V = ((a ^ b) & (a ^ r)) >> 31 != 0;
                }
                // N equal to V is the signed greater-or-equal test, so the loop stops once r2
                // reaches r4; with r4 zero or negative, no byte is moved.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
                // LDRB r0, [r1, #1]
                ctx.R0 = Memory.Read8(ctx.R1 + 1, 671098880u);
                // CMP r0, #0
                ctx.Z = ctx.R0 == 0;
                // On a zero byte r1 points just past the shifted characters and r2 is not counted,
                // so zero filling starts at the new end of the string.
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);

                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,1,0,0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Each pass copies the byte at r1+1 down to r1. For example, "ABC\0" with a large
                // bound writes 'B' and 'C' to positions 0 and 1, then stops at the zero with r1 at
                // position 2 and r2 equal to 2.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = ctx.R1 + 1;
                ctx.R2 = ctx.R2 + 1;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,2,0,2);
            // The first local word points to a record whose signed halfword at offset 8 sets the
            // padded length.
            ctx.R0 = Loads.Word(ctx.R13, 1589665472u);
            ctx.R3 = 8;
            // LDRSH r0, [r0, r3]
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R3, 3658013192u);
            // CMP r2, r0
            {
                uint a = (uint)ctx.R2;
                uint b = (uint)ctx.R0;
                uint r = a - b;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = a >= b;
                ctx.V = ((a ^ b) & (a ^ r)) >> 31 != 0;
            }
            // No padding happens when r2 is already at or above that length, compared signed.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                ctx.R3 = 0;
                // The pad loop writes before it compares and reloads the length on each pass.
                // Continuing the example with length 8, zeros go to positions 2 through 7, and the
                // loop ends when r2 reaches 8.
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2,1,3,0,2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // STRB r3, [r1, #0]
                    Memory.Write8(ctx.R1, (byte)ctx.R3);
                    ctx.R1 = ctx.R1 + 1;
                    ctx.R2 = ctx.R2 + 1;
                    ctx.R0 = Loads.Word(ctx.R13, 1593859840u);
                    // r4 is reused as the offset register here; the caller's value comes back from
                    // the stack in the pop below.
                    ctx.R4 = 8;
                    // LDRSH r0, [r0, r4]
                    ctx.R0 = (uint)Loads.SignedHalfword(ctx.R0 + ctx.R4, 3690454007u);
                    // CMP r2, r0
                    {
                        uint a = (uint)ctx.R2;
                        uint b = (uint)ctx.R0;
                        uint r = a - b;
                        ctx.N = (int)r < 0;
                        ctx.Z = r == 0;
                        ctx.C = a >= b;
                        ctx.V = ((a ^ b) & (a ^ r)) >> 31 != 0;
                    }
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1,0,1,1,1);
            // ADD r13, #8
            ctx.R13 = ctx.R13 + 8U;
            // POP {r4, pc}
            {
                uint r13 = ctx.R13;
                uint c_2 = r13;
                ctx.R4 = Memory.Read32(c_2, 1191200512u);
                ctx.R13 = r13 + 4;
                uint c_3 = ctx.R13;
                ctx.R0 = Memory.Read32(c_3, 0u);
                ctx.R13 = c_3 + 4;
                uint r = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                // A different target inside the range starting at 0x8001B36 and spanning 80 bytes
                // throws a JumpError; any other different target is handed to Recomp.IndirectJump.
                if ((r & ~1U) != saved_return_address)
                {
                    if ((r & ~1U) - 0x8001B36u < 80)
                    {
                        throw Recomp.JumpError("ScriptVarStringPopFirstChar", 0x8001B84u, r);
                    }
                    Recomp.IndirectJump(ctx, r);
                }
            }
        }

        /// <summary>
        /// Sign-extends the id in r0 to 16 bits and keeps it and the two output pointers in r4-r6
        /// across both GetScriptVarArrayValue calls; r4-r6 are restored from the stack on exit.
        /// </summary>
        public static void GetScriptVarScenario(RecompContext ctx)
        {
            uint saved_return_address = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Prologue: PUSH {r4-r6, lr}
            {
                uint r13 = ctx.R13;
                uint addr = r13 - 16;
                Memory.Write32(addr + 0, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = r13 - 16;
            }

            // Function body
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R4 <<= 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = 0;
            // ADD r1, r4, #0
            ctx.C = (ctx.R4 + 0) > 0xFFFFFFFF;
            ctx.V = ((~(ctx.R4 ^ (0U + 0))) & ((ctx.R4 ^ (ctx.R4 + 0)))) >> 31 != 0;
            ctx.N = ((ctx.R4 + 0) >> 31) != 0;
            ctx.Z = (ctx.R4 + 0) == 0;
            ctx.R1 = (uint)ctx.R4 + (uint)0;
            // MOV r2, #0
            ctx.R2 = 0;
            // MOV clears N and sets Z from the zero, leaving C and V as the preceding ADD set
            // them.
            ctx.N = false;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x8001B9Fu;
            { // bl GetScriptVarArrayValue
                Funcs.GetScriptVarArrayValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001B9Eu)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,1,1,0,0);
            // The first call's result is written as a 32-bit word to the address that came in r1.
            Memory.Write32(ctx.R5, (uint)ctx.R0);
            ctx.R0 = 0;
            // ADD r1, r4, #0
            ctx.C = (ctx.R4 + 0) > 0xFFFFFFFF;
            ctx.V = ((~(ctx.R4 ^ (0U + 0))) & ((ctx.R4 ^ (ctx.R4 + 0)))) >> 31 != 0;
            ctx.N = ((ctx.R4 + 0) >> 31) != 0;
            ctx.Z = (ctx.R4 + 0) == 0;
            ctx.R1 = (uint)ctx.R4 + (uint)0;
            // MOV r2, #1
            ctx.R2 = 1;
            ctx.N = false;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x8001BABu;
            { // bl GetScriptVarArrayValue
                Funcs.GetScriptVarArrayValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8001BAAu)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,1,1,2,0);
            // The second call's result goes to the address that came in r2.
            Memory.Write32(ctx.R6, (uint)ctx.R0);
            // POP {r4-r6, pc}
            {
                uint r13 = ctx.R13;
                uint c_4 = r13;
                ctx.R4 = Memory.Read32(c_4 + 0, 1191200512u);
                ctx.R5 = Memory.Read32(c_4 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(c_4 + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(c_4, 3);
                ctx.R13 = r13 + (3 * 4);
                uint c_5 = ctx.R13;
                ctx.R0 = Memory.Read32(c_5, 0u);
                ctx.R13 = c_5 + 4;
                uint r = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r, (r & 1) != 0);
                // Here the error range starts at 0x8001B8A and spans 40 bytes; targets outside it
                // are passed to Recomp.IndirectJump.
                if ((r & ~1U) != saved_return_address)
                {
                    if ((r & ~1U) - 0x8001B8Au < 40)
                    {
                        throw Recomp.JumpError("GetScriptVarScenario", 0x8001BB0u, r);
                    }
                    Recomp.IndirectJump(ctx, r);
                }
            }
        }
    }
}
