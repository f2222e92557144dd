/*
 * Implements four routines that manage a memory block whose address is kept in the word at
 * 0x0203B204. They work only through the register and flag fields of ctx, emulated memory in
 * AGBModern.Memory, and the AGBModern.Scheduler cycle counter. CreateFelicityBank allocates and
 * fills the block, then calls UpdateFelicityBankState, which writes a state number at block offset
 * 4; FelicityBankCallback reads that number to pick one handler per call, and DestroyFelicityBank
 * hands the word at offset 0x94 to CloseFile and frees the block. FelicityBankCallback and
 * UpdateFelicityBankState read the pointer without testing it for zero, so CreateFelicityBank must
 * run before either of them. Each method pushes its return address on the stack at R13, charges
 * cycles as it goes, and checks Recomp.IsUnwinding after every call.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes one argument in R0 and stores it at offset 0 of a 0x108-byte block obtained from
        /// MemoryAlloc. It publishes the block at 0x0203B204, fills the name, string and sprite
        /// fields, sets state 0 through UpdateFelicityBankState, and returns 1 in R0. R4, R5 and R6
        /// are saved on entry and restored before the return.
        /// </summary>
        public static void CreateFelicityBank(RecompContext ctx) {
            // This is the caller's return address with bit 0 cleared. The epilogue compares the
            // popped address with it to decide whether a plain C# return is enough.
            uint funcname = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled before the push, so they see the registers
            // exactly as the caller left them.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_SP_0 = ctx.R13;
            uint new_sp = temp_SP_0 - 16;
            {
                // Pushes R4, R5, R6 and R14 as four consecutive words, lowest register at the
                // lowest address. The epilogue therefore finds R4–R6 at +0..+8 and the return
                // address at +12. SequentialSaving is subtracted because the four accesses are
                // consecutive.
                uint addr = new_sp;
                AGBModern.Memory.Write32(addr + 0, ctx.R4);
                AGBModern.Memory.Write32(addr + 4, ctx.R5);
                AGBModern.Memory.Write32(addr + 8, ctx.R6);
                AGBModern.Memory.Write32(addr + 12, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            }
            ctx.R13 = temp_SP_0 - 16;
            // R4 keeps the caller's argument, because R0 is reused for the calls that follow and
            // is overwritten by MemoryAlloc's result before the argument is stored.
            ctx.R4 = ctx.R0;
            // Adding zero leaves the value unchanged and only sets flags: N and Z come from the
            // value, and C and V always come out false.
            uint temp_sum_0xaaaa = (uint)0x0;
            uint sum_0xaaaa = ctx.R4 + temp_sum_0xaaaa;
            ctx.N = unchecked((int)sum_0xaaaa) < 0;
            ctx.Z = sum_0xaaaa == 0;
            ctx.C = sum_0xaaaa < ctx.R4;
            ctx.V = unchecked((int)((ctx.R4 ^ sum_0xaaaa) & (temp_sum_0xaaaa ^ sum_0xaaaa))) < 0;
            ctx.R4 = sum_0xaaaa;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return point is given with bit 0 set, while TryResumeAt receives the same
            // address with bit 0 clear. If a callee leaves IsUnwinding set, this method returns at
            // once unless TryResumeAt accepts this point.
            ctx.R14 = 0x080162ED;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080162EC)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows is called with R0 = 0, R1 = 1, R2 = 1; N and Z follow the last move.
            ctx.R0 = (uint)0x0;
            ctx.R1 = (uint)0x1;
            uint temp_shifted = (uint)0x1;
            ctx.N = unchecked((int)temp_shifted) < 0;
            ctx.Z = temp_shifted == 0;
            ctx.R2 = temp_shifted;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080162F7;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080162F6)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R5 = 0x0203B204u;
            ctx.R0 = (uint)0x84;
            // 0x84 << 1 = 0x108, so MemoryAlloc gets a size of 264 with R1 = 8. Carry takes bit 31
            // of 0x84, which is 0.
            uint temp_shifted_1 = ctx.R0 << 1;
            ctx.C = (uint)(int)( ctx.R0 >> 32-1 ) != 0;
            ctx.R0 = temp_shifted_1;
            uint temp_shifted_2 = (uint)0x8;
            ctx.N = unchecked((int)temp_shifted_2) < 0;
            ctx.Z = temp_shifted_2 == 0;
            ctx.R1 = temp_shifted_2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016303;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016302)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 2, 2, 0);
            AGBModern.Memory.Write32(ctx.R5, ctx.R0);
            ctx.R6 = (uint)0x0;
            AGBModern.Memory.Write32(ctx.R0 + 0x0010, ctx.R6);
            AGBModern.Memory.Write32(ctx.R0, ctx.R4);
            // CopyYellowMonsterNametoBuffer runs twice with R1 = 0x35: first into 0x0202E5D8, then
            // into 0x0202E1C8 below.
            ctx.R0 = 0x0202E5D8u;
            uint temp_shifted_3 = (uint)0x35;
            ctx.N = unchecked((int)temp_shifted_3) < 0;
            ctx.Z = temp_shifted_3 == 0;
            ctx.R1 = temp_shifted_3;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016313;
            Funcs.CopyYellowMonsterNametoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016312)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 0x0202E1C8u;
            // Adding zero copies R4 into R0; C and V come out false, and N and Z are set by the
            // next move.
            uint temp_sum_0 = ctx.R4 + (uint)0x0;
            ctx.C = temp_sum_0 < ctx.R4;
            ctx.V = unchecked((int)((ctx.R4 ^ temp_sum_0) & ((uint)0x0 ^ temp_sum_0))) < 0;
            ctx.R0 = temp_sum_0;
            uint temp_shifted_4 = (uint)0x35;
            ctx.N = unchecked((int)temp_shifted_4) < 0;
            ctx.Z = temp_shifted_4 == 0;
            ctx.R1 = temp_shifted_4;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801631D;
            Funcs.CopyYellowMonsterNametoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801631C)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // GetMonSpecies receives R0 = 0x35, and its R0 result becomes strcpy's source below.
            uint temp_shifted_5 = (uint)0x35;
            ctx.N = unchecked((int)temp_shifted_5) < 0;
            ctx.Z = temp_shifted_5 == 0;
            ctx.R0 = temp_shifted_5;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016323;
            Funcs.GetMonSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016322)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            // The strcpy destination is 0x0202E1C8 − 0x50 = 0x0202E178, with source R1 taken from
            // GetMonSpecies' result.
            ctx.R4 = ctx.R4 - (uint)0x50;
            uint temp_sum_2 = ctx.R4 + (uint)0x0;
            ctx.N = unchecked((int)temp_sum_2) < 0;
            ctx.Z = temp_sum_2 == 0;
            ctx.C = temp_sum_2 < ctx.R4;
            ctx.V = unchecked((int)((ctx.R4 ^ temp_sum_2) & ((uint)0x0 ^ temp_sum_2))) < 0;
            ctx.R0 = temp_sum_2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801632D;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801632C)) { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // R5 now holds the block pointer, and R0 reads back the argument stored at offset 0.
            // Adding 0xFFFFFFFF is the same as subtracting 1, so Z is set only when the argument
            // was 1.
            ctx.R5 = Loads.Word(ctx.R5, 671164417u);
            ctx.R0 = Loads.Word(ctx.R5, 3507081481u);
            uint temp_sum_4 = ctx.R0 + (uint)0xffffffff;
            ctx.Z = temp_sum_4 == 0;
            // For any argument other than 1 (for example 0 or 2), offset 0xA4 receives the address
            // block+0x94, the field filled with the sprite pointer further down. Both fetch
            // charges apply on this path.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + (uint)0xa4;
                ctx.R0 = ctx.R5;
                uint temp_sum_11 = ctx.R0 + (uint)0x94;
                ctx.C = temp_sum_11 < ctx.R0;
                ctx.V = unchecked((int)((ctx.R0 ^ temp_sum_11) & ((uint)0x94 ^ temp_sum_11))) < 0;
                ctx.R0 = temp_sum_11;
                AGBModern.Memory.Write32(ctx.R1 + 0, ctx.R0);
            } else {
                // For an argument of exactly 1, offset 0xA4 is set to 0 from R6 instead of to a
                // field address.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = ctx.R5;
                uint temp_sum_1 = ctx.R0 + (uint)0xa4;
                ctx.C = temp_sum_1 < ctx.R0;
                ctx.V = unchecked((int)((ctx.R0 ^ temp_sum_1) & ((uint)0xa4 ^ temp_sum_1))) < 0;
                ctx.R0 = temp_sum_1;
                AGBModern.Memory.Write32(ctx.R0 + 0, ctx.R6);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // GetDialogueSpriteDataPtr gets R0 = 0x35, and the pointer it leaves in R0 is stored
            // into the block next.
            uint temp_shifted_6 = (uint)0x35;
            ctx.N = unchecked((int)temp_shifted_6) < 0;
            ctx.Z = temp_shifted_6 == 0;
            ctx.R0 = temp_shifted_6;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016359;
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016358)) { return; }
            // One combined charge covers all stores below. The block pointer is reread from
            // 0x0203B204 for each field group. Writes: 0x94 = returned pointer, 0x98 = word at
            // returned pointer + 4, bytes 0xA0–0xA2 = 0, halfword 0x9C = 2, halfword 0x9E = 8.
            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 7, 8, 5, 2);
            ctx.R2 = 0x0203B204u;
            ctx.R3 = Loads.Word(ctx.R2, 831795604u);
            ctx.R1 = ctx.R3;
            ctx.R1 = ctx.R1 + (uint)0x94;
            AGBModern.Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R1 = ctx.R1 + 4;
            ctx.R0 = Loads.Word(ctx.R0 + 4, 471342104u);
            AGBModern.Memory.Write32(ctx.R1 + 0, ctx.R0);
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 + (uint)0xa0;
            ctx.R1 = (uint)0x0;
            AGBModern.Memory.Write8(ctx.R0 + 0, (byte)(ctx.R1 >> 0));
            ctx.R0 = Loads.Word(ctx.R2, 1879142401u);
            ctx.R0 = ctx.R0 + (uint)0xa1;
            AGBModern.Memory.Write8(ctx.R0 + 0, (byte)(ctx.R1 >> 0));
            ctx.R0 = Loads.Word(ctx.R2, 1879142401u);
            ctx.R0 = ctx.R0 + (uint)0xa2;
            AGBModern.Memory.Write8(ctx.R0 + 0, (byte)(ctx.R1 >> 0));
            ctx.R1 = Loads.Word(ctx.R2, 849097372u);
            ctx.R2 = ctx.R1;
            ctx.R2 = ctx.R2 + (uint)0x9c;
            ctx.R0 = (uint)0x2;
            AGBModern.Memory.Write16(ctx.R2 + 0, (ushort)(ctx.R0 >> 0));
            uint temp_sum_25 = ctx.R1 + (uint)0x9e;
            ctx.C = temp_sum_25 < ctx.R1;
            ctx.V = unchecked((int)((ctx.R1 ^ temp_sum_25) & ((uint)0x9e ^ temp_sum_25))) < 0;
            ctx.R1 = temp_sum_25;
            ctx.R0 = (uint)0x8;
            AGBModern.Memory.Write16(ctx.R1 + 0, (ushort)(ctx.R0 >> 0));
            // UpdateFelicityBankState runs with R0 = 0, so state 0 is stored at block offset 4
            // before this method returns.
            uint temp_shifted_7 = (uint)0x0;
            ctx.N = unchecked((int)temp_shifted_7) < 0;
            ctx.Z = temp_shifted_7 == 0;
            ctx.R0 = temp_shifted_7;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016393;
            Funcs.UpdateFelicityBankState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016392)) { return; }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The method's return value is 1, and the pops below leave R0 untouched.
            uint temp_shifted_8 = (uint)0x1;
            ctx.N = unchecked((int)temp_shifted_8) < 0;
            ctx.Z = temp_shifted_8 == 0;
            ctx.R0 = temp_shifted_8;
            uint temp_r13 = ctx.R13;
            {
                // Restores R4–R6 from the first three pushed words. Advancing R13 by 12 makes the
                // next pop read the return address saved at +12, releasing all 16 bytes.
                uint addr = temp_r13;
                ctx.R4 = AGBModern.Memory.Read32(addr + 0, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32(addr + 4, 1191724808u);
                ctx.R6 = AGBModern.Memory.Read32(addr + 8, 1191724808u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
            }
            ctx.R13 = temp_r13 + 12;
            uint temp_r13_1 = ctx.R13;
            {
                uint addr = temp_r13_1;
                ctx.R1 = AGBModern.Memory.Read32(addr + 0, 0u);
            }
            ctx.R13 = temp_r13_1 + 4;
            // If the popped address equals funcname, the method simply returns. An address inside
            // this method's own range, 0x080162E6 to 0x0801639F, throws JumpError; any other
            // address goes to Recomp.IndirectJump.
            uint jumpaddr = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpaddr, (jumpaddr & 1) != 0);
            if ((jumpaddr & 0xFFFFFFFE) != funcname) {
                // The unsigned subtraction makes addresses below the start wrap to large values,
                // so one compare checks both ends. For example, 0x080162E5 − 0x080162E6 =
                // 0xFFFFFFFF, which is not below 0xBA.
                if ((jumpaddr & 0xFFFFFFFE) - 0x080162E6u < 0xBA) {
                    throw Recomp.JumpError("CreateFelicityBank", 0x08016398u, jumpaddr);
                }
                Recomp.IndirectJump(ctx, jumpaddr);
            }
        }

        /// <summary>
        /// Dispatches on the state at block offset 4 written by UpdateFelicityBankState and runs
        /// exactly one handler. It returns R0 = 3 from the 0x0801640C case and R0 = 0 from every
        /// other case.
        /// </summary>
        public static void FelicityBankCallback(RecompContext ctx) {
            uint funcname = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_r13 = ctx.R13;
            {
                uint addr = temp_r13;
                // Only R14 is pushed, since no callee-saved register is used here.
                AGBModern.Memory.Write32(addr - 4, ctx.R14);
            }
            ctx.R13 = temp_r13 - 4;
            ctx.R0 = 0x0203B204u;
            ctx.R0 = Loads.Word(ctx.R0, 671885324u);
            ctx.R0 = Loads.Word(ctx.R0 + 0x0004, 3627145265u);
            // This is an unsigned compare with 12. C set with Z clear means the state is above 12,
            // including values that are negative as signed, and those go straight to the
            // sub_8016B00 case. States 0 to 12 index the table.
            uint temp_sub_12 = ctx.R0 - (uint)0xc;
            ctx.N = unchecked((int)temp_sub_12) < 0;
            ctx.Z = temp_sub_12 == 0;
            ctx.C = ctx.R0 >= (uint)0xc;
            ctx.V = unchecked((int)((ctx.R0 ^ (uint)0xc) & (ctx.R0 ^ temp_sub_12))) < 0;
            uint jump_target;
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                jump_target = 0x08016410u;
            } else {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The table entry is read at 0x080163C0 + state × 4; for example, state 3 reads
                // the word at 0x080163CC. Bit 0 is cleared so the entry matches the even case
                // labels.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x080163C0u;
                uint temp_sum_124 = ctx.R0 + ctx.R1;
                ctx.N = unchecked((int)temp_sum_124) < 0;
                ctx.Z = temp_sum_124 == 0;
                ctx.C = temp_sum_124 < ctx.R0;
                ctx.V = unchecked((int)((ctx.R0 ^ temp_sum_124) & (ctx.R1 ^ temp_sum_124))) < 0;
                ctx.R0 = temp_sum_124;
                ctx.R0 = Loads.Word(ctx.R0 + 0, 0u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                jump_target = ctx.R0 & 0xFFFFFFFE;
            }
            // Cleared only by the 0x0801640C case. Every other case falls into the R0 = 0 block
            // after the switch.
            bool clear_result = true;
            switch (jump_target) {
                case 0x080163F4u:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080163F9;
                    Funcs.sub_8016B24(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080163F8)) { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x080163FAu:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080163FF;
                    Funcs.HandleFelicityBankShopMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080163FE)) { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x08016400u:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08016405;
                    Funcs.Felicity_DepositMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016404)) { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x08016406u:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801640B;
                    Funcs.Felicity_WithdrawMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801640A)) { return; }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x0801640Cu:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // This case calls nothing and keeps R0 = 3 as the result.
                    uint temp_shifted_3 = (uint)0x3;
                    ctx.N = unchecked((int)temp_shifted_3) < 0;
                    ctx.Z = temp_shifted_3 == 0;
                    ctx.R0 = temp_shifted_3;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    clear_result = false;
                    break;
                // Reached directly for states above 12, or through a table entry. After
                // sub_8016B00 returns, R0 is still cleared to 0.
                case 0x08016410u:
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08016415;
                    Funcs.sub_8016B00(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016414)) { return; }
                    break;
                default:
                    // A table word that matches no label throws SwitchError carrying that loaded
                    // word.
                    throw Recomp.SwitchError("FelicityBankCallback", 0x080163B4u, ctx.R0);
            }
            if (clear_result) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint temp_shifted_0 = (uint)0x0;
                ctx.N = unchecked((int)temp_shifted_0) < 0;
                ctx.Z = temp_shifted_0 == 0;
                ctx.R0 = temp_shifted_0;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_1 = ctx.R13;
            {
                uint addr = temp_r13_1;
                // The return address is popped into R1 so that R0 keeps the result. The own-range
                // check below covers 0x080163A2 to 0x08016419.
                ctx.R1 = AGBModern.Memory.Read32(addr + 0, 0u);
            }
            ctx.R13 = temp_r13_1 + 4;
            uint jumpaddr = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpaddr, (jumpaddr & 1) != 0);
            if ((jumpaddr & 0xFFFFFFFE) != funcname) {
                if ((jumpaddr & 0xFFFFFFFE) - 0x080163A2u < 0x78 ) {
                    throw Recomp.JumpError("FelicityBankCallback", 0x08016418u, jumpaddr);
                }
                Recomp.IndirectJump(ctx, jumpaddr);
            }
        }

        /// <summary>
        /// If the slot at 0x0203B204 is non-zero, passes the word at block offset 0x94 to
        /// CloseFile, frees the block with MemoryFree, and zeroes the slot. When the slot is
        /// already zero, only the push and pop run, so a second call after one CreateFelicityBank
        /// reaches CloseFile and MemoryFree just once.
        /// </summary>
        public static void DestroyFelicityBank(RecompContext ctx) {
            uint funcname = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_r13 = ctx.R13;
            {
                // Pushes R4 and R14 to R13−8 and R13−4; R4 then holds the slot address across both
                // calls.
                uint addr = temp_r13 - 8;
                AGBModern.Memory.Write32(addr + 0, ctx.R4);
                AGBModern.Memory.Write32(addr + 4, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
            }
            ctx.R13 = temp_r13 - 8;
            ctx.R4 = 0x0203B204u;
            ctx.R0 = Loads.Word(ctx.R4, 3490238472u);
            // Subtracting zero only tests for zero; C is always true and V always false.
            uint temp_sub_5 = ctx.R0 - (uint)0x0;
            ctx.N = unchecked((int)temp_sub_5) < 0;
            ctx.Z = temp_sub_5 == 0;
            ctx.C = ctx.R0 >= (uint)0x0;
            ctx.V = unchecked((int)((ctx.R0 ^ (uint)0x0) & (ctx.R0 ^ temp_sub_5))) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                uint temp_sum_128 = ctx.R0 + (uint)0x94;
                ctx.N = unchecked((int)temp_sum_128) < 0;
                ctx.Z = temp_sum_128 == 0;
                ctx.C = temp_sum_128 < ctx.R0;
                ctx.V = unchecked((int)((ctx.R0 ^ temp_sum_128) & ((uint)0x94 ^ temp_sum_128))) < 0;
                ctx.R0 = temp_sum_128;
                // Loads the pointer that CreateFelicityBank stored at offset 0x94 from
                // GetDialogueSpriteDataPtr.
                ctx.R0 = Loads.Word(ctx.R0, 4210293491u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801642F;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801642E)) { return; }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The slot is reread through R4, because R0 was overwritten with the offset-0x94
                // word before CloseFile.
                ctx.R0 = Loads.Word(ctx.R4, 4292673500u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08016435;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016434)) { return; }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint temp_shifted_0 = (uint)0x0;
                ctx.N = unchecked((int)temp_shifted_0) < 0;
                ctx.Z = temp_shifted_0 == 0;
                ctx.R0 = temp_shifted_0;
                // Zeroing the slot after the free makes any later DestroyFelicityBank take the
                // empty branch.
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_r13_1 = ctx.R13;
            {
                uint addr = temp_r13_1;
                // Pops R4, then the return address into R0. The own-range check covers 0x0801641E
                // to 0x08016443.
                ctx.R4 = AGBModern.Memory.Read32(addr + 0, 1191200512u);
            }
            ctx.R13 = temp_r13_1 + 4;
            uint temp_r13_2 = ctx.R13;
            {
                uint addr = temp_r13_2;
                ctx.R0 = AGBModern.Memory.Read32(addr + 0, 0u);
            }
            ctx.R13 = temp_r13_2 + 4;
            uint jumpaddr = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpaddr, (jumpaddr & 1) != 0);
            if ((jumpaddr & 0xFFFFFFFE) != funcname) {
                if ((jumpaddr & 0xFFFFFFFE) - 0x0801641Eu < 0x26) {
                    throw Recomp.JumpError("DestroyFelicityBank", 0x0801643Cu, jumpaddr);
                }
                Recomp.IndirectJump(ctx, jumpaddr);
            }
        }

        /// <summary>
        /// Stores R0 as the new state at block offset 4, then calls sub_801645C and then
        /// UpdateFelicityBankDialogue, so both see the new state. CreateFelicityBank calls it with
        /// 0; the pointer at 0x0203B204 is used without a zero test.
        /// </summary>
        public static void UpdateFelicityBankState(RecompContext ctx) {
            uint funcname = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint temp_r13 = ctx.R13;
            {
                uint addr = temp_r13;
                AGBModern.Memory.Write32(addr - 4, ctx.R14);
            }
            ctx.R13 = temp_r13 - 4;
            ctx.R1 = 0x0203B204u;
            ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
            AGBModern.Memory.Write32(ctx.R1 + 0x0004, ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016451;
            Funcs.sub_801645C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016450)) { return; }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08016455;
            Funcs.UpdateFelicityBankDialogue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08016454)) { return; }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_r13_1 = ctx.R13;
            {
                uint addr = temp_r13_1;
                // Pops the return address into R0. The own-range check covers 0x08016446 to
                // 0x0801645B.
                ctx.R0 = AGBModern.Memory.Read32(addr + 0, 2986652164u);
            }
            ctx.R13 = temp_r13_1 + 4;
            uint jumpaddr = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpaddr, (jumpaddr & 1) != 0);
            if ((jumpaddr & 0xFFFFFFFE) != funcname) {
                if ((jumpaddr & 0xFFFFFFFE) - 0x08016446u < 0x16) {
                    throw Recomp.JumpError("UpdateFelicityBankState", 0x08016456u, jumpaddr);
                }
                Recomp.IndirectJump(ctx, jumpaddr);
            }
        }
    }
}
