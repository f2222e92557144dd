/*
 * Five routines that run guest machine code against a shared RecompContext: registers R0–R14 and
 * the N, Z, C, V flags live in ctx, the stack is emulated memory addressed through R13, and
 * Scheduler.Cycles collects a cost for each instruction group, handing control to
 * Recomp.HandleEvents once NextEvent is reached. Each routine saves the link register, and R4–R7
 * where it uses them, on that stack. It passes arguments in R0–R3 plus stack slots and calls other
 * Funcs members after setting R14 to a resume address. After every call, if Recomp is unwinding
 * and cannot resume at that address, the routine returns at once. Each routine ends by popping the
 * saved return address and then either returning, passing the address to Recomp.IndirectJump, or
 * throwing when the address lands inside its own code range.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Puts the word loaded from 0x080FAC74 in a stack slot, passes the caller's R2 in R3 and 1
        /// in R2 to SetChargeStatusTarget, and returns 1 in R0 whatever that call returns; R0 and
        /// R1 reach the callee unchanged from entry.
        /// </summary>
        public static void BideMoveAction(RecompContext ctx) {
            // The low bit is cleared so that the popped return address, whose low bit may be set,
            // is compared by address alone.
            uint return_address = ctx.R14 & ~1U;
            // Cycles are charged before the event check, so a pending scheduler event is handled
            // before any guest state changes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint deltaSp_0 = ctx.R13;
            // Pushes the caller's link register one word below the stack pointer; it is read back
            // into R1 at the end and decides where control goes.
            Memory.Write32(deltaSp_0 - 4, ctx.R14);
            ctx.R13 = deltaSp_0 - 4;
            // One more word is reserved; it becomes the stack slot for the word loaded below.
            ctx.R13 = ctx.R13 - 4;
            uint op1_0 = ctx.R2;
            uint op2_0 = 0;
            // Adding zero copies R2 into R3 unchanged; C and V can only come out false, and N and
            // Z keep their earlier values.
            uint op3_0 = op1_0 + op2_0;
            ctx.C = op3_0 < op1_0;
            ctx.V = ((int)(((op1_0 ^ op3_0) & (op2_0 ^ op3_0))) < 0);
            ctx.R3 = op3_0;
            ctx.R2 = 0x080FAC74;
            // The literal address is dereferenced, so R2 holds the word stored at 0x080FAC74, not
            // the address itself.
            ctx.R2 = (uint)Loads.Word(ctx.R2, 0x22012201);
            Memory.Write32(ctx.R13, ctx.R2);
            uint res_0 = 1;
            ctx.N = ((int)(res_0) < 0);
            ctx.Z = res_0 == 0;
            ctx.R2 = res_0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with its low bit set; TryResumeAt below checks the same
            // address with that bit cleared.
            ctx.R14 = 0x0805835F;
            Funcs.SetChargeStatusTarget(ctx);
            // If the callee started unwinding and this frame cannot resume at 0x0805835E, the
            // routine returns immediately without restoring R13, leaving the unwind to continue
            // outward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805835E)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The result is fixed at 1; whatever SetChargeStatusTarget left in R0 is discarded.
            uint res_1 = 1;
            ctx.N = ((int)(res_1) < 0);
            ctx.Z = res_1 == 0;
            ctx.R0 = res_1;
            // Drops the argument slot so R13 points at the saved link register again.
            ctx.R13 = ctx.R13 + 4;
            uint deltaSp_1 = ctx.R13;
            uint spAligned_0 = deltaSp_1;
            ctx.R1 = Memory.Read32(spAligned_0, 0);
            ctx.R13 = deltaSp_1 + 4;
            uint jumpAddress_0 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress_0, (jumpAddress_0 & 1) != 0);
            // A popped address equal to the entry return address is a normal return; any other
            // address is treated as an indirect jump.
            if ((jumpAddress_0 & ~1U) != return_address) {
                // The unsigned subtraction folds both bounds into one test: targets from
                // 0x0805834E to 0x0805836B (30 bytes) throw, while an address below 0x0805834E
                // wraps to a huge value and goes on to IndirectJump.
                if ((jumpAddress_0 & ~1U) - 0x0805834EU < 30) {
                    throw Recomp.JumpError("BideMoveAction", 0x08058364, jumpAddress_0);
                }
                Recomp.IndirectJump(ctx, jumpAddress_0);
            }
        }
        /// <summary>
        /// Reads a word two pointer hops from R0, doubles it and caps it at 999, then calls
        /// GetMoveType on the caller's R2. It passes both results, plus a pointer to a local flag
        /// byte, to sub_806F370_Async and returns that flag byte negated to 0 or 1 in R0.
        /// </summary>
        public static void Bide2MoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint deltaSp_0 = ctx.R13;
            uint spAligned_0 = deltaSp_0 - 20;
            // R4–R7 and LR go into a 20-byte block at rising addresses; the reload at the end
            // reads R4–R7 from the same layout and takes LR into R1.
            Memory.Write32(spAligned_0, ctx.R4);
            Memory.Write32(spAligned_0 + 4, ctx.R5);
            Memory.Write32(spAligned_0 + 8, ctx.R6);
            Memory.Write32(spAligned_0 + 12, ctx.R7);
            Memory.Write32(spAligned_0 + 16, ctx.R14);
            // The SequentialSaving amount for the five-word block is taken off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_0, 5);
            ctx.R13 = deltaSp_0 - 20;
            // 28 more bytes: six argument words at offsets 0–20 and the local flag byte at offset
            // 24.
            ctx.R13 = ctx.R13 - 28;
            // R6 and R7 keep the incoming R0 and R1 across both calls; R5 stays 0 and serves as
            // the zero source for the stores below.
            ctx.R6 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R5 = 0;
            ctx.R0 = ctx.R13 + 24;
            // The flag byte starts at 0, so if the callee leaves it untouched the routine returns
            // 1.
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            // First hop reads the word at R0+112, second reads the word at that value plus 160.
            ctx.R0 = (uint)Loads.Word(ctx.R6 + 112, 0x68006800);
            ctx.R0 = ctx.R0 + 160;
            ctx.R0 = (uint)Loads.Word(ctx.R0, 0x48134813);
            // The doubled value is compared with 999 as a signed number.
            ctx.R4 = ctx.R0 << 1;
            ctx.R0 = 999;
            uint op1_0 = ctx.R4;
            uint op2_0 = ctx.R0;
            uint res_0 = op1_0 - op2_0;
            ctx.N = ((int)(res_0) < 0);
            ctx.Z = res_0 == 0;
            ctx.V = ((int)(((op1_0 ^ op2_0) & (op1_0 ^ res_0))) < 0);
            // Signed less-or-equal test: R4 is kept when it is at most 999 as a signed int, else
            // replaced by 999. For example, a loaded 400 doubles to 800 and is kept, 600 doubles
            // to 1200 and becomes 999, and a doubled value with bit 31 set counts as negative and
            // is kept.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Copies the caller's third argument into R0 as GetMoveType's argument.
            uint op1_2 = ctx.R2;
            uint op2_2 = 0;
            uint op3_2 = op1_2 + op2_2;
            ctx.N = ((int)(op3_2) < 0);
            ctx.Z = op3_2 == 0;
            ctx.C = op3_2 < op1_2;
            ctx.V = ((int)(((op1_2 ^ op3_2) & (op2_2 ^ op3_2))) < 0);
            ctx.R0 = op3_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08058391;
            Funcs.GetMoveType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058390)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 2, 5, 0);
            // Shifting left then logically right by 24 keeps only the zero-extended low byte, e.g.
            // 0x1234 becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // Six stack arguments in order: the pointer to the flag byte, the type byte, 511, 0, 1
            // and 0.
            ctx.R1 = ctx.R13 + 24;
            Memory.Write32(ctx.R13, ctx.R1);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = 511;
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            Memory.Write32(ctx.R13 + 12, ctx.R5);
            ctx.R0 = 1;
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            Memory.Write32(ctx.R13 + 20, ctx.R5);
            // Register arguments are the saved incoming R0 and R1, the capped value in R2 and 1 in
            // R3.
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R7;
            uint op1_7 = ctx.R4;
            uint op2_7 = 0;
            uint op3_7 = op1_7 + op2_7;
            ctx.C = op3_7 < op1_7;
            ctx.V = ((int)(((op1_7 ^ op3_7) & (op2_7 ^ op3_7))) < 0);
            ctx.R2 = op3_7;
            uint res_7 = 1;
            ctx.N = ((int)(res_7) < 0);
            ctx.Z = res_7 == 0;
            ctx.R3 = res_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080583B3;
            Funcs.sub_806F370_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080583B2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = ctx.R13 + 24;
            // R2 defaults to 0 and becomes 1 only when the flag byte reads 0, so the byte is
            // rewritten as its logical negation: 0 becomes 1 and any nonzero value becomes 0.
            ctx.R2 = 0;
            ctx.R0 = ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100);
            uint op1_9 = ctx.R0;
            uint op2_9 = 0;
            uint res_9 = op1_9 - op2_9;
            ctx.N = ((int)(res_9) < 0);
            ctx.Z = res_9 == 0;
            ctx.C = op1_9 >= op2_9;
            ctx.V = ((int)(((op1_9 ^ op2_9) & (op1_9 ^ res_9))) < 0);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint res_10 = 1;
                ctx.N = ((int)(res_10) < 0);
                ctx.Z = res_10 == 0;
                ctx.R2 = res_10;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 1, 2);
            Memory.Write8(ctx.R1, (byte)ctx.R2);
            // The return value is the flag byte just written, so it is 0 or 1.
            ctx.R0 = ctx.R13 + 24;
            ctx.R0 = Memory.Read8(ctx.R0, 0xBCF0BCF0);
            // Frees the 28-byte frame, then reloads R4–R7; the word after them holds the saved
            // link register.
            ctx.R13 = ctx.R13 + 28;
            uint deltaSp_76 = ctx.R13;
            uint spAligned_1 = deltaSp_76;
            ctx.R4 = Memory.Read32(spAligned_1, 0x47084708);
            ctx.R5 = Memory.Read32(spAligned_1 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(spAligned_1 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(spAligned_1 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_1, 4);
            ctx.R13 = deltaSp_76 + 16;
            uint deltaSp_77 = ctx.R13;
            uint spAligned_2 = deltaSp_77;
            ctx.R1 = Memory.Read32(spAligned_2, 0);
            ctx.R13 = deltaSp_77 + 4;
            uint jumpAddress_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress_1, (jumpAddress_1 & 1) != 0);
            if ((jumpAddress_1 & ~1U) != return_address) {
                // Targets from 0x0805836E to 0x080583D7 (106 bytes) throw JumpError.
                if ((jumpAddress_1 & ~1U) - 0x0805836EU < 106) {
                    throw Recomp.JumpError("Bide2MoveAction", 0x080583CC, jumpAddress_1);
                }
                Recomp.IndirectJump(ctx, jumpAddress_1);
            }
        }
        /// <summary>
        /// Calls HandleDamagingMove with 256 in R3 and the caller's R3 on the stack. On a nonzero
        /// result it calls sub_805727C with a halfword from 0x080F4DC2, and if that result's low
        /// byte is nonzero it calls LowerDefensiveStat. R0 returns 1 exactly when
        /// HandleDamagingMove returned nonzero.
        /// </summary>
        public static void ShadowBallMoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint deltaSp_0 = ctx.R13;
            uint spAligned_3 = deltaSp_0 - 20;
            Memory.Write32(spAligned_3, ctx.R4);
            Memory.Write32(spAligned_3 + 4, ctx.R5);
            Memory.Write32(spAligned_3 + 8, ctx.R6);
            Memory.Write32(spAligned_3 + 12, ctx.R7);
            Memory.Write32(spAligned_3 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_3, 5);
            ctx.R13 = deltaSp_0 - 20;
            // 8 bytes of stack: slot 0 first carries the caller's R3 to HandleDamagingMove, then
            // slots 0 and 4 become the stack arguments of LowerDefensiveStat.
            ctx.R13 = ctx.R13 - 8;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // R7 holds the result and stays 0 unless HandleDamagingMove returns nonzero.
            ctx.R7 = 0;
            ctx.R4 = 128;
            // 128 shifted left by one gives 256 for R3; R0–R2 reach HandleDamagingMove unchanged
            // from entry.
            ctx.R4 = ctx.R4 << 1;
            Memory.Write32(ctx.R13, ctx.R3);
            uint op1_10 = ctx.R4;
            uint op2_12 = 0;
            uint op3_12 = op1_10 + op2_12;
            ctx.N = ((int)(op3_12) < 0);
            ctx.Z = op3_12 == 0;
            ctx.C = op3_12 < op1_10;
            ctx.V = ((int)(((op1_10 ^ op3_12) & (op2_12 ^ op3_12))) < 0);
            ctx.R3 = op3_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080583EF;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080583EE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint op1_13 = ctx.R0;
            ctx.Z = op1_13 == 0;
            // A zero return from HandleDamagingMove skips both follow-up calls, and the routine
            // returns 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                ctx.R0 = 0x080F4DC2;
                ctx.R1 = 0;
                // R1 is zero, so this reads the sign-extended halfword at 0x080F4DC2 itself into
                // R2.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                ctx.R0 = ctx.R5;
                uint op1_16 = ctx.R6;
                uint op2_16 = 0;
                uint op3_16 = op1_16 + op2_16;
                ctx.N = ((int)(op3_16) < 0);
                ctx.Z = op3_16 == 0;
                ctx.C = op3_16 < op1_16;
                ctx.V = ((int)(((op1_16 ^ op3_16) & (op2_16 ^ op3_16))) < 0);
                ctx.R1 = op3_16;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08058403;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058402)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the sub_805727C result decides, e.g. 0x100 shifts to 0 and
                // skips the next call.
                ctx.R0 = ctx.R0 << 24;
                uint op1_18 = ctx.R0;
                ctx.Z = op1_18 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R0 = 0x08106A50;
                    // LowerDefensiveStat gets the word at 0x08106A50 in R2, 1 in R3, stack slots
                    // holding 1 and 0, and the saved incoming R0 and R1.
                    ctx.R2 = (uint)Loads.Word(ctx.R0, 0x20002000);
                    Memory.Write32(ctx.R13, ctx.R7);
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13 + 4, ctx.R0);
                    ctx.R0 = ctx.R5;
                    uint op1_25 = ctx.R6;
                    uint op2_25 = 0;
                    uint op3_25 = op1_25 + op2_25;
                    ctx.C = op3_25 < op1_25;
                    ctx.V = ((int)(((op1_25 ^ op3_25) & (op2_25 ^ op3_25))) < 0);
                    ctx.R1 = op3_25;
                    uint res_25 = 1;
                    ctx.N = ((int)(res_25) < 0);
                    ctx.Z = res_25 == 0;
                    ctx.R3 = res_25;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805841D;
                    Funcs.LowerDefensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805841C)) {
                        return;
                    }
                }
            }
            // Whatever the follow-up calls returned is replaced here by R7.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint op1_29 = ctx.R7;
            uint op2_29 = 0;
            uint op3_29 = op1_29 + op2_29;
            ctx.N = ((int)(op3_29) < 0);
            ctx.Z = op3_29 == 0;
            ctx.C = op3_29 < op1_29;
            ctx.V = ((int)(((op1_29 ^ op3_29) & (op2_29 ^ op3_29))) < 0);
            ctx.R0 = op3_29;
            // Frees the 8-byte frame before reloading R4–R7.
            ctx.R13 = ctx.R13 + 8;
            uint deltaSp_213 = ctx.R13;
            uint spAligned_4 = deltaSp_213;
            ctx.R4 = Memory.Read32(spAligned_4, 0x47084708);
            ctx.R5 = Memory.Read32(spAligned_4 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(spAligned_4 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(spAligned_4 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_4, 4);
            ctx.R13 = deltaSp_213 + 16;
            uint deltaSp_214 = ctx.R13;
            uint spAligned_5 = deltaSp_214;
            ctx.R1 = Memory.Read32(spAligned_5, 0);
            ctx.R13 = deltaSp_214 + 4;
            uint jumpAddress_2 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress_2, (jumpAddress_2 & 1) != 0);
            if ((jumpAddress_2 & ~1U) != return_address) {
                // Targets from 0x080583DA to 0x0805842F (86 bytes) throw JumpError.
                if ((jumpAddress_2 & ~1U) - 0x080583DAU < 86) {
                    throw Recomp.JumpError("ShadowBallMoveAction", 0x08058424, jumpAddress_2);
                }
                Recomp.IndirectJump(ctx, jumpAddress_2);
            }
        }
        /// <summary>
        /// Follows the same steps as ShadowBallMoveAction with a 4-byte frame, a halfword from
        /// 0x080F4DEE, and TryInflictCringeStatus with R2 = 0 as the last call. R0 returns 1
        /// exactly when HandleDamagingMove returned nonzero.
        /// </summary>
        public static void BiteMoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint deltaSp_0 = ctx.R13;
            uint spAligned_6 = deltaSp_0 - 20;
            Memory.Write32(spAligned_6, ctx.R4);
            Memory.Write32(spAligned_6 + 4, ctx.R5);
            Memory.Write32(spAligned_6 + 8, ctx.R6);
            Memory.Write32(spAligned_6 + 12, ctx.R7);
            Memory.Write32(spAligned_6 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_6, 5);
            ctx.R13 = deltaSp_0 - 20;
            // A single stack word holds the caller's R3 for HandleDamagingMove; the later calls
            // take no stack arguments.
            ctx.R13 = ctx.R13 - 4;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            ctx.R4 = 128;
            ctx.R4 = ctx.R4 << 1;
            Memory.Write32(ctx.R13, ctx.R3);
            uint op1_33 = ctx.R4;
            uint op2_35 = 0;
            uint op3_35 = op1_33 + op2_35;
            ctx.N = ((int)(op3_35) < 0);
            ctx.Z = op3_35 == 0;
            ctx.C = op3_35 < op1_33;
            ctx.V = ((int)(((op1_33 ^ op3_35) & (op2_35 ^ op3_35))) < 0);
            ctx.R3 = op3_35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08058447;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058446)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint op1_36 = ctx.R0;
            ctx.Z = op1_36 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                ctx.R0 = 0x080F4DEE;
                ctx.R1 = 0;
                // Reads the sign-extended halfword at 0x080F4DEE into R2 for sub_805727C.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                ctx.R0 = ctx.R5;
                uint op1_39 = ctx.R6;
                uint op2_39 = 0;
                uint op3_39 = op1_39 + op2_39;
                ctx.N = ((int)(op3_39) < 0);
                ctx.Z = op3_39 == 0;
                ctx.C = op3_39 < op1_39;
                ctx.V = ((int)(((op1_39 ^ op3_39) & (op2_39 ^ op3_39))) < 0);
                ctx.R1 = op3_39;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805845B;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805845A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the sub_805727C result decides whether
                // TryInflictCringeStatus runs.
                ctx.R0 = ctx.R0 << 24;
                uint op1_41 = ctx.R0;
                ctx.Z = op1_41 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // TryInflictCringeStatus gets the saved incoming R0 and R1 with R2 = 0; its
                    // return value is later overwritten by R7.
                    ctx.R0 = ctx.R5;
                    uint op1_48 = ctx.R6;
                    uint op2_48 = 0;
                    uint op3_48 = op1_48 + op2_48;
                    ctx.C = op3_48 < op1_48;
                    ctx.V = ((int)(((op1_48 ^ op3_48) & (op2_48 ^ op3_48))) < 0);
                    ctx.R1 = op3_48;
                    uint res_48 = 0;
                    ctx.N = ((int)(res_48) < 0);
                    ctx.Z = res_48 == 0;
                    ctx.R2 = res_48;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805846B;
                    Funcs.TryInflictCringeStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805846A)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The result is 1 after a nonzero HandleDamagingMove return, even when the later
            // checks skipped the last call.
            uint op1_50 = ctx.R7;
            uint op2_50 = 0;
            uint op3_50 = op1_50 + op2_50;
            ctx.N = ((int)(op3_50) < 0);
            ctx.Z = op3_50 == 0;
            ctx.C = op3_50 < op1_50;
            ctx.V = ((int)(((op1_50 ^ op3_50) & (op2_50 ^ op3_50))) < 0);
            ctx.R0 = op3_50;
            // Frees the one-word frame so R13 points at the saved R4.
            ctx.R13 = ctx.R13 + 4;
            uint deltaSp_232 = ctx.R13;
            uint spAligned_7 = deltaSp_232;
            ctx.R4 = Memory.Read32(spAligned_7, 0x47084708);
            ctx.R5 = Memory.Read32(spAligned_7 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(spAligned_7 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(spAligned_7 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_7, 4);
            ctx.R13 = deltaSp_232 + 16;
            uint deltaSp_233 = ctx.R13;
            uint spAligned_8 = deltaSp_233;
            ctx.R1 = Memory.Read32(spAligned_8, 0x4DEE4DEE);
            ctx.R13 = deltaSp_233 + 4;
            uint jumpAddress_3 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress_3, (jumpAddress_3 & 1) != 0);
            if ((jumpAddress_3 & ~1U) != return_address) {
                // Targets from 0x08058432 to 0x08058477 (70 bytes) throw JumpError.
                if ((jumpAddress_3 & ~1U) - 0x08058432U < 70) {
                    throw Recomp.JumpError("BiteMoveAction", 0x08058472, jumpAddress_3);
                }
                Recomp.IndirectJump(ctx, jumpAddress_3);
            }
        }
        /// <summary>
        /// Follows the same steps as BiteMoveAction, but loads its halfword from 0x080F4DE6 and
        /// makes TryInflictParalysisStatus, with R2 = 0, its last call. R0 returns 1 exactly when
        /// HandleDamagingMove returned nonzero.
        /// </summary>
        public static void ThunderMoveAction(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint deltaSp_0 = ctx.R13;
            uint spAligned_9 = deltaSp_0 - 20;
            Memory.Write32(spAligned_9, ctx.R4);
            Memory.Write32(spAligned_9 + 4, ctx.R5);
            Memory.Write32(spAligned_9 + 8, ctx.R6);
            Memory.Write32(spAligned_9 + 12, ctx.R7);
            Memory.Write32(spAligned_9 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_9, 5);
            ctx.R13 = deltaSp_0 - 20;
            ctx.R13 = ctx.R13 - 4;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            ctx.R4 = 128;
            // 256 goes in R3 and the caller's R3 in the single stack slot, as in the other damage
            // routines.
            ctx.R4 = ctx.R4 << 1;
            Memory.Write32(ctx.R13, ctx.R3);
            uint op1_56 = ctx.R4;
            uint op2_58 = 0;
            uint op3_58 = op1_56 + op2_58;
            ctx.N = ((int)(op3_58) < 0);
            ctx.Z = op3_58 == 0;
            ctx.C = op3_58 < op1_56;
            ctx.V = ((int)(((op1_56 ^ op3_58) & (op2_58 ^ op3_58))) < 0);
            ctx.R3 = op3_58;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805848F;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805848E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint op1_59 = ctx.R0;
            ctx.Z = op1_59 == 0;
            // A zero from HandleDamagingMove leaves R7 at 0 and skips both follow-up calls.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R7 = 1;
                ctx.R0 = 0x080F4DE6;
                ctx.R1 = 0;
                // Reads the sign-extended halfword at 0x080F4DE6 into R2 for sub_805727C.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31);
                ctx.R0 = ctx.R5;
                uint op1_62 = ctx.R6;
                uint op2_62 = 0;
                uint op3_62 = op1_62 + op2_62;
                ctx.N = ((int)(op3_62) < 0);
                ctx.Z = op3_62 == 0;
                ctx.C = op3_62 < op1_62;
                ctx.V = ((int)(((op1_62 ^ op3_62) & (op2_62 ^ op3_62))) < 0);
                ctx.R1 = op3_62;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080584A3;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080584A2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A result whose low byte is zero skips TryInflictParalysisStatus.
                ctx.R0 = ctx.R0 << 24;
                uint op1_64 = ctx.R0;
                ctx.Z = op1_64 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // TryInflictParalysisStatus gets the saved incoming R0 and R1 with R2 = 0; its
                    // return value is not used.
                    ctx.R0 = ctx.R5;
                    uint op1_71 = ctx.R6;
                    uint op2_71 = 0;
                    uint op3_71 = op1_71 + op2_71;
                    ctx.C = op3_71 < op1_71;
                    ctx.V = ((int)(((op1_71 ^ op3_71) & (op2_71 ^ op3_71))) < 0);
                    ctx.R1 = op3_71;
                    uint res_71 = 0;
                    ctx.N = ((int)(res_71) < 0);
                    ctx.Z = res_71 == 0;
                    ctx.R2 = res_71;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080584B3;
                    Funcs.TryInflictParalysisStatus(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080584B2)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // R0 takes R7, so the return value reflects only the HandleDamagingMove result.
            uint op1_73 = ctx.R7;
            uint op2_73 = 0;
            uint op3_73 = op1_73 + op2_73;
            ctx.N = ((int)(op3_73) < 0);
            ctx.Z = op3_73 == 0;
            ctx.C = op3_73 < op1_73;
            ctx.V = ((int)(((op1_73 ^ op3_73) & (op2_73 ^ op3_73))) < 0);
            ctx.R0 = op3_73;
            ctx.R13 = ctx.R13 + 4;
            uint deltaSp_251 = ctx.R13;
            uint spAligned_10 = deltaSp_251;
            ctx.R4 = Memory.Read32(spAligned_10, 0x47084708);
            ctx.R5 = Memory.Read32(spAligned_10 + 4, 0x47084708);
            ctx.R6 = Memory.Read32(spAligned_10 + 8, 0x47084708);
            ctx.R7 = Memory.Read32(spAligned_10 + 12, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAligned_10, 4);
            ctx.R13 = deltaSp_251 + 16;
            uint deltaSp_252 = ctx.R13;
            uint spAligned_11 = deltaSp_252;
            ctx.R1 = Memory.Read32(spAligned_11, 0x4DE64DE6);
            ctx.R13 = deltaSp_252 + 4;
            uint jumpAddress_4 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress_4, (jumpAddress_4 & 1) != 0);
            if ((jumpAddress_4 & ~1U) != return_address) {
                // Targets from 0x0805847A to 0x080584BF (70 bytes) throw JumpError; other
                // addresses go to IndirectJump.
                if ((jumpAddress_4 & ~1U) - 0x0805847AU < 70) {
                    throw Recomp.JumpError("ThunderMoveAction", 0x080584BA, jumpAddress_4);
                }
                Recomp.IndirectJump(ctx, jumpAddress_4);
            }
        }
    }
}
