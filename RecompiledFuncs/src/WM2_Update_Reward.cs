/*
 * Four Thumb routines run against a shared RecompContext register file and the AGBModern memory
 * and scheduler: three steps of a WM2 state machine and one routine that scales a colour and hands
 * it to SetBGPaletteBufferColor. Each routine charges ROM-fetch cycles to Scheduler.Cycles and
 * runs pending events at entry once Cycles reaches NextEvent. Each saves registers on the emulated
 * stack and calls other routines by loading R14 with the resume address plus bit 0. After every
 * call, an unwind that TryResumeAt cannot resume ends the routine at once. At exit the saved
 * return word is popped into R0 and compared with the entry R14: a match returns normally, a
 * mismatch inside the routine's own address range throws JumpError, and any other mismatch goes to
 * IndirectJump.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls MR_Update. A result of 3 runs MR_Destroy, CopyYellowMonsterNametoBuffer,
        /// GetMonSpecies and strcpy, then sets WM2 state 2. Any other result goes straight to the
        /// epilogue.
        /// </summary>
        public static void WM2_Update_Reward(LibRecomp.RecompContext ctx)
        {
            // Bit 0 is cleared so that the exit comparison ignores the Thumb bit. For example, an
            // R14 of 0x802B583 gives 0x802B582.
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }

            // This is push {R4, LR}: R4 goes at SP-8 and R14 at SP-4, and SP is lowered only after
            // both stores. SequentialSaving credits back cycles for the two consecutive stores.
            uint TEMP_SP = ctx.R13;
            uint push_addr = TEMP_SP - 8u;
            AGBModern.Memory.Write32(push_addr, ctx.R4);
            AGBModern.Memory.Write32(push_addr + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(push_addr, 2);
            ctx.R13 = TEMP_SP - 8u;

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The value stored in R14 is the resume point 0x802B582 with bit 0 set. It must stay
            // in step with the TryResumeAt argument that follows the call.
            ctx.R14 = 0x802B583u;
            Funcs.MR_Update(ctx);
            // The routine returns without running its epilogue here, so the pushed frame stays on
            // the emulated stack.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B582u)) { return; }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // This is CMP R0, #3 on MR_Update's result. Only Z is read below, but all four flags
            // are written into ctx. For example, R0 = 3 sets Z, and R0 = 5 clears Z and sets C.
            uint cmp_lhs = ctx.R0;
            uint cmp_rhs = 3u;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)cmp_result < 0;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            // Each arm charges its own fetch cost before both arms reach the shared epilogue.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B58Bu;
                Funcs.MR_Destroy(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B58Au)) { return; }

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R0 = 0x202E5D8u;
                // R4 = 152 << 1 = 304. R4 was saved in the prologue, so the value survives the
                // next call and is reused as GetMonSpecies' argument.
                ctx.R4 = 152u;
                ctx.R4 = ctx.R4 << 1;
                {
                    // This is a flag-setting register copy. The result always equals src, so C and
                    // V always end up cleared. The calls receive R0 as the fixed address and R1 =
                    // 304.
                    uint src = ctx.R4;
                    uint result = src + 0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < src;
                    ctx.V = (int)((src ^ result) & result) < 0;
                    ctx.R1 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B597u;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B596u)) { return; }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // R0 is set to 304 again, because CopyYellowMonsterNametoBuffer may have
                    // changed R0 while R4 kept the value.
                    uint src = ctx.R4;
                    uint result = src + 0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < src;
                    ctx.V = (int)((src ^ result) & result) < 0;
                    ctx.R0 = result;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B59Du;
                Funcs.GetMonSpecies(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B59Cu)) { return; }

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                {
                    // GetMonSpecies' result becomes R1, the strcpy source. R0 is the destination,
                    // following strcpy's (dest, src) order.
                    uint src = ctx.R0;
                    uint result = src + 0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < src;
                    ctx.V = (int)((src ^ result) & result) < 0;
                    ctx.R1 = result;
                }
                ctx.R0 = 0x202DF98u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5A5u;
                Funcs.strcpy(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5A4u)) { return; }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // This is MOVS R0, #2: only N and Z change, and C and V keep their earlier
                    // values. WM2_SetState therefore receives 2.
                    uint imm = 2u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5ABu;
                Funcs.WM2_SetState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5AAu)) { return; }
            }

            // This is pop {R4, PC}: R4 comes from SP, the return word comes from SP+4, and SP ends
            // where it was at entry. Because the return word lands in R0, no call result is left
            // in R0 for the caller.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop_r4_addr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(pop_r4_addr, 0x47004700u);
            ctx.R13 = pop_r4_addr + 4u;
            uint pop_pc_addr = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(pop_pc_addr, 0xE5D8E5D8u);
            ctx.R13 = pop_pc_addr + 4u;
            uint target = ctx.R0;
            // The jump cost depends on the target and on whether its bit 0 (Thumb) is set.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != return_addr)
            {
                // The unsigned subtraction turns the range test into one comparison, because
                // targets below 0x802B57E wrap to large values. Only 0x802B57E through 0x802B5B7
                // throw; for example, 0x802B590 - 0x802B57E = 0x12 < 0x3A.
                if ((target & ~1u) - 0x802B57Eu < 0x3Au) { throw LibRecomp.Recomp.JumpError("WM2_Update_Reward", 0x802B5AEu, target); }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Passes the address of a 4-byte stack slot to sub_80144A4. When that returns 0, it takes
        /// a value from sub_8011C34 and writes it into a mail entry. It then sets WM2 state 3 and
        /// calls sub_8011C28(1) and PrepareSavePakWrite(0) in that order.
        /// </summary>
        public static void WM2_Update_MustSave(LibRecomp.RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }

            uint TEMP_SP = ctx.R13;
            uint push_addr = TEMP_SP - 8u;
            AGBModern.Memory.Write32(push_addr, ctx.R4);
            AGBModern.Memory.Write32(push_addr + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(push_addr, 2);
            ctx.R13 = TEMP_SP - 8u;
            // A 4-byte local slot is reserved below the saved R4 and LR, and its address becomes
            // R0, the argument to sub_80144A4.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802B5C3u;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5C2u)) { return; }

            // This is CMP R0, #0. Any non-zero result skips straight to the epilogue.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmp_lhs = ctx.R0;
            uint cmp_rhs = 0u;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)cmp_result < 0;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5CBu;
                Funcs.sub_8011C34(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5CAu)) { return; }

                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 2, 1);
                {
                    uint src = ctx.R0;
                    uint result = src + 0u;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < src;
                    ctx.V = (int)((src ^ result) & result) < 0;
                    // R4 holds sub_8011C34's result across the loads and the GetMailatIndex call,
                    // so it can be stored at offset 40 afterwards.
                    ctx.R4 = result;
                }
                // There are two loads: a pointer word is read from 0x203B2C8, then the byte at
                // that pointer plus 1 becomes the index passed to GetMailatIndex. For example, if
                // the word is P, R0 becomes the byte at P+1.
                ctx.R0 = 0x203B2C8u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xF069F069u);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 1u, 0xFE29FE29u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5D7u;
                Funcs.GetMailatIndex(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5D6u)) { return; }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                // GetMailatIndex's returned R0 is used as a base address: the byte 4 is written at
                // offset 0, and the saved R4 word at offset 40.
                ctx.R1 = 4u;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                AGBModern.Memory.Write32(ctx.R0 + 40u, ctx.R4);
                {
                    // WM2_SetState receives 3.
                    uint imm = 3u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5E3u;
                Funcs.WM2_SetState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5E2u)) { return; }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint imm = 1u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5E9u;
                Funcs.sub_8011C28(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5E8u)) { return; }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // PrepareSavePakWrite receives 0 in R0, after sub_8011C28 has received 1.
                    uint imm = 0u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B5EFu;
                Funcs.PrepareSavePakWrite(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B5EEu)) { return; }
            }

            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // This releases the local slot reserved at entry, so that the pops read the saved R4
            // and LR.
            ctx.R13 = ctx.R13 + 4u;
            uint pop_r4_addr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(pop_r4_addr, 0x47004700u);
            ctx.R13 = pop_r4_addr + 4u;
            uint pop_pc_addr = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(pop_pc_addr, 0u);
            ctx.R13 = pop_pc_addr + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != return_addr)
            {
                // Only targets from 0x802B5BA through 0x802B5FB throw; others that differ from the
                // entry R14 go to IndirectJump.
                if ((target & ~1u) - 0x802B5BAu < 0x42u) { throw LibRecomp.Recomp.JumpError("WM2_Update_MustSave", 0x802B5F4u, target); }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Uses the same sub_80144A4 poll as WM2_Update_MustSave. On 0 it calls WriteSavePak, and
        /// when that result's low byte is 0 it calls FinishWriteSavePak and sets WM2 state 4.
        /// </summary>
        public static void WM2_Update_Saving(LibRecomp.RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }

            // Only LR is pushed, because this routine keeps nothing in R4 to R7. A 4-byte local
            // slot is then reserved, and its address becomes R0.
            uint addr_0 = ctx.R13;
            AGBModern.Memory.Write32(addr_0 - 4u, ctx.R14);
            ctx.R13 = addr_0 - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802B607u;
            Funcs.sub_80144A4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B606u)) { return; }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmp_lhs = ctx.R0;
            uint cmp_rhs = 0u;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)cmp_result < 0;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802B60Fu;
                Funcs.WriteSavePak(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B60Eu)) { return; }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of WriteSavePak's result decides the branch, because shifting
                // left by 24 drops the upper bits. For example, 0x100 becomes 0 and counts as
                // zero, while 0x01 becomes 0x01000000. R0 keeps the shifted value.
                ctx.R0 = ctx.R0 << 24;
                uint written_lhs = ctx.R0;
                uint written_rhs = 0u;
                uint written_result = written_lhs - written_rhs;
                ctx.N = (int)written_result < 0;
                ctx.Z = written_result == 0u;
                ctx.C = written_lhs >= written_rhs;
                ctx.V = (int)((written_lhs ^ written_rhs) & (written_lhs ^ written_result)) < 0;
                // A non-zero low byte leaves the state unchanged and skips FinishWriteSavePak.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802B619u;
                    Funcs.FinishWriteSavePak(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B618u)) { return; }

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // WM2_SetState receives 4, but only on the path where both sub_80144A4 and the
                    // low byte of WriteSavePak returned zero.
                    uint imm = 4u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0u;
                    ctx.R0 = imm;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802B61Fu;
                    Funcs.WM2_SetState(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802B61Eu)) { return; }
                }
            }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Dropping the local slot first leaves SP on the saved LR, which is then popped into
            // R0.
            ctx.R13 = ctx.R13 + 4u;
            uint addr_13 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(addr_13, 0xB500B500u);
            ctx.R13 = addr_13 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != return_addr)
            {
                // Only targets from 0x802B5FE through 0x802B623 throw.
                if ((target & ~1u) - 0x802B5FEu < 0x26u) { throw LibRecomp.Recomp.JumpError("WM2_Update_Saving", 0x802B622u, target); }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Reads a 20-byte entry selected by R0 and a 4-byte colour record selected by R1. It
        /// scales the entry's three bytes by a level capped at 256, then multiplies each record
        /// byte by its scaled value and divides by 255. The top five bits of each result are packed
        /// into a 15-bit colour, which is passed with R1's index to SetBGPaletteBufferColor.
        /// </summary>
        public static void ModulatePaletteSingle(LibRecomp.RecompContext ctx)
        {
            uint return_addr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(14, 4, 5, 2, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }

            // The frame is built in three steps. First R4 to R7 and LR are pushed (20 bytes). Then
            // R8 and R9 are pushed through R6 and R7 (8 bytes). Finally 8 bytes of locals are
            // reserved: [SP] holds the copied entry word and [SP+4] the finished colour halfword.
            uint TEMP_SP = ctx.R13;
            uint push_addr = TEMP_SP - 20u;
            AGBModern.Memory.Write32(push_addr, ctx.R4);
            AGBModern.Memory.Write32(push_addr + 4u, ctx.R5);
            AGBModern.Memory.Write32(push_addr + 8u, ctx.R6);
            AGBModern.Memory.Write32(push_addr + 12u, ctx.R7);
            AGBModern.Memory.Write32(push_addr + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(push_addr, 5);
            ctx.R13 = TEMP_SP - 20u;
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;

            uint high_sp = ctx.R13;
            uint high_push_addr = high_sp - 8u;
            AGBModern.Memory.Write32(high_push_addr, ctx.R6);
            AGBModern.Memory.Write32(high_push_addr + 4u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(high_push_addr, 2);
            ctx.R13 = high_sp - 8u;
            ctx.R13 = ctx.R13 - 8u;

            // Both arguments are cut to 16 bits by shifting left then right. The second one is
            // kept in R9 because it is later passed as R0 to SetBGPaletteBufferColor.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            ctx.R9 = ctx.R1;
            // This computes R1 = (R0*4 + R0)*4 = R0*20, plus 0x3000C00. For example, R0 = 3 gives
            // 12 + 3 = 15, then 60, so the entry is at 0x3000C3C.
            ctx.R1 = ctx.R0 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = 0x3000C00u;
            ctx.R1 = ctx.R1 + ctx.R0;
            // The halfword at entry+2 becomes the level in R2. The word at entry+4 is copied to
            // [SP] so that its bytes 0 to 2 can be read one at a time.
            ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1 + 2u, 0x90009000u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 4u, 0x46484648u);
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R9;
            // This computes R6 = R9*4 + 0x3000400, a 4-byte record whose bytes 0 to 2 are read
            // below. For example, R9 = 5 gives 0x3000414.
            ctx.R1 = ctx.R0 << 2;
            ctx.R0 = 0x3000400u;
            ctx.R6 = ctx.R1 + ctx.R0;

            // This is an unsigned compare: a level of 255 or less is kept, and anything higher
            // becomes 128 << 1 = 256. For example, 300 becomes 256 and 200 stays 200.
            uint cmp_lhs = ctx.R2;
            uint cmp_rhs = 255u;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            if (!ctx.C || ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = 128u;
                ctx.R2 = ctx.R2 << 1;
            }

            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(9, 0, 4, 4, 4);
            ctx.R0 = ctx.R13;
            // Byte 0 of the copied word is multiplied by the level. Shifting left 8 then right 16
            // keeps bits 8 to 23, that is (product >> 8) & 0xFFFF. For example, 200 × 128 = 25600
            // gives 100, which goes to R8.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0x2000200u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R2 * ctx.R0;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 >> 16;
            ctx.R8 = ctx.R0;

            ctx.R0 = ctx.R13;
            // Byte 1 is scaled the same way, and the result goes to R7.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 1u, 0x2000200u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R2 * ctx.R0;
            ctx.R0 = ctx.R0 << 8;
            ctx.R7 = ctx.R0 >> 16;

            ctx.R0 = ctx.R13;
            // Byte 2 is scaled the same way and multiplied by byte 2 of the R6 record. __divsi3
            // then divides R0 by R1 = 255, leaving the quotient in R0.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 2u, 0x2000200u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R2 * ctx.R0;
            ctx.R0 = ctx.R0 << 8;
            uint shifted_blue = ctx.R0 >> 16;
            ctx.C = (ctx.R0 & 0x8000u) != 0u;
            ctx.R0 = shifted_blue;
            ctx.R1 = AGBModern.Memory.Read8(ctx.R6 + 2u, 0x21FF21FFu);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R1 * ctx.R0;
            {
                uint imm = 255u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R1 = imm;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80043E7u;
            Funcs.__divsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80043E6u)) { return; }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 1, 1);
            uint quotient = ctx.R0;
            uint quotient_copy = quotient + 0u;
            ctx.V = (int)((quotient ^ quotient_copy) & quotient_copy) < 0;
            ctx.R4 = quotient_copy;
            // R5 = 248 is reused by all three masks. R5, R7 and R8 are expected to survive the
            // __divsi3 calls under the usual ARM convention for those registers.
            ctx.R5 = 248u;
            ctx.R4 = ctx.R4 & ctx.R5;
            // The mask 248 keeps the top five bits of the quotient, and the shift by 7 places them
            // at bits 10 to 14. For example, 78 becomes 72, and 72 << 7 = 9216, which is 9 << 10.
            uint blue_bits = ctx.R4 << 7;
            ctx.C = (ctx.R4 & 0x2000000u) != 0u;
            ctx.R4 = blue_bits;
            // Byte 1 of the record is multiplied by R7's scaled value and divided by 255.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 1u, 0x21FF21FFu);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R7 * ctx.R0;
            {
                uint imm = 255u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R1 = imm;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80043F9u;
            Funcs.__divsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80043F8u)) { return; }

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 2, 0, 2);
            // The mask and a shift by 2 place this result at bits 5 to 9. For example, 78 becomes
            // 72, then 288, which is 9 << 5.
            ctx.R0 = ctx.R0 & ctx.R5;
            ctx.R0 = ctx.R0 << 2;
            ctx.R4 = ctx.R4 | ctx.R0;
            // Byte 0 of the record is multiplied by R8's scaled value and divided by 255.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R6, 0x43414341u);
            ctx.R1 = ctx.R8;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R1);
            ctx.R1 = ctx.R0 * ctx.R1;
            uint product = ctx.R1;
            uint product_copy = product + 0u;
            ctx.C = product_copy < product;
            ctx.V = (int)((product ^ product_copy) & product_copy) < 0;
            ctx.R0 = product_copy;
            {
                uint imm = 255u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0u;
                ctx.R1 = imm;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800440Du;
            Funcs.__divsi3(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x800440Cu)) { return; }

            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // The mask and a shift right by 3 place this result at bits 0 to 4. For example, 200 ×
            // 100 = 20000, and 20000 / 255 = 78, which becomes 72 and then 9. After the OR, bit 15
            // is always 0, because the largest term is 248 << 7 = 0x7C00.
            ctx.R0 = ctx.R0 & ctx.R5;
            uint red_bits = ctx.R0 >> 3;
            ctx.C = (ctx.R0 & 4u) != 0u;
            ctx.R0 = red_bits;
            uint color = ctx.R4 | ctx.R0;
            ctx.N = (int)color < 0;
            ctx.Z = color == 0u;
            ctx.R4 = color;
            // The colour halfword is stored at SP+4 and passed by address in R1, with R9's index
            // in R0.
            ctx.R1 = ctx.R13 + 4u;
            AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R4);
            ctx.R0 = ctx.R9;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800441Du;
            Funcs.SetBGPaletteBufferColor(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x800441Cu)) { return; }

            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Dropping the 8 local bytes puts SP on the saved R8 and R9. They are read into R3 and
            // R4 and moved back to R8 and R9, which leaves R3 holding the old R8.
            ctx.R13 = ctx.R13 + 8u;
            uint addr_28 = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(addr_28, 0x46A146A1u);
            ctx.R4 = AGBModern.Memory.Read32(addr_28 + 4u, 0x46A146A1u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr_28, 2);
            ctx.R13 = addr_28 + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint addr_29 = ctx.R13;
            // R4 to R7 are restored from the next 16 bytes, in the same order they were pushed.
            ctx.R4 = AGBModern.Memory.Read32(addr_29, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(addr_29 + 4u, 0x47004700u);
            ctx.R6 = AGBModern.Memory.Read32(addr_29 + 8u, 0x47004700u);
            ctx.R7 = AGBModern.Memory.Read32(addr_29 + 12u, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr_29, 4);
            ctx.R13 = addr_29 + 16u;
            uint addr_30 = ctx.R13;
            // The saved LR word is popped into R0 and becomes the jump target.
            ctx.R0 = AGBModern.Memory.Read32(addr_30, 0u);
            ctx.R13 = addr_30 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != return_addr)
            {
                // Only targets from 0x800438A through 0x8004433 throw.
                if ((target & ~1u) - 0x800438Au < 0xAAu) { throw LibRecomp.Recomp.JumpError("ModulatePaletteSingle", 0x8004428u, target); }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
