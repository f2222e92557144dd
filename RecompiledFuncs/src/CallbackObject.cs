using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // --- Original Functions ---
        public static void CallbackObjectGetPosHeightAndUnk(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            // Prefetch and execution cycles for the whole routine are charged up front. Pending
            // events are serviced only here at entry, before any memory access.
            Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2); // prefetch: 5 Seq, 1 NonSeq, 3 ALU, 4 LDR, 2 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp4 = ctx.R4;
            uint __tmp5 = ctx.R13; // LR mangled to prevent conflicts.
            uint __tmp6 = __tmp5 - 0x8; // 2 regs to push
            Write32(__tmp6, (uint)(__tmp4)); // Push {R4,LR}
            Write32(__tmp6 + 0x4, (uint)(ctx.R14)); // Push {R4,LR}
            // A multi-register push makes one nonsequential then sequential accesses. This gives
            // back the sequential saving for the two-word push already charged above.
            Cycles -= CPUTiming.SequentialSaving(__tmp6, 2); // pushing: 1 N, 1 S
            ctx.R13 = __tmp5 - 8;
            // R0 is copied to R3 so the object base survives once R0 is reused for the first
            // loaded word.
            ctx.R3 = ctx.R0;
            ctx.R4 = (uint)(0x9A << 1); // It's a shifted value
            ctx.R0 = unchecked(ctx.R3 + ctx.R4);
            ctx.R0 = Loads.Word(ctx.R0, 563880348u);
            // R1 and R2 are output pointers. The word at object+0x134 goes to [R1] and the word at
            // object+0x138 goes to [R2].
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = (uint)(0x9C << 1); // It's a shifted value
            { // ADD_T2_0
                uint lhs = ctx.R3;
                uint rhs = ctx.R1;
                uint result = unchecked(lhs + rhs);
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.C = (result < lhs);
                ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                ctx.R0 = result;
            }
            ctx.R0 = Loads.Word(ctx.R0, 3155213328u);
            Write32(ctx.R2, ctx.R0);
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            ctx.R4 = (uint)(Read32(poppedRegsAddress, 1191200512u));
            ctx.R13 = poppedRegsAddress + 0x4;
            poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // The saved return address is popped into R0, so R0 carries no result back. The values
            // reach the caller only through the R1 and R2 pointers.
            ctx.R0 = (uint)(Read32(poppedRegsAddress, 0u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp7 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__tmp7, (__tmp7 & 1u) != 0);
            // A return target that differs from the entry LR, ignoring the Thumb bit, goes through
            // IndirectJump. A target inside this routine's own range (0x080AC8E6 up to 28 bytes
            // on) throws instead. The unsigned subtraction wraps for targets below the start, so
            // one compare checks both bounds.
            if ((__tmp7 & ~1u) != entryLr) {
                if ((__tmp7 & ~1u) - 0x080AC8E6u < 28u) {
                    throw Recomp.JumpError("CallbackObjectGetPosHeightAndUnk", 0x080AC900u, __tmp7);
                }
                Recomp.IndirectJump(ctx, __tmp7);
            }
        }
        /// <summary>
        /// This routine has no stack frame and returns through R14 directly. R0 comes back as the
        /// field address object+0x134.
        /// </summary>
        public static void CallbackObjectSetPosHeight(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // prefetch: 3 Seq, 1 NonSeq, 1 ALU
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            { // ADD_T2_0
                ctx.R2 = (uint)(0x9A << 1); // It's a shifted value
                uint modeOperand = ctx.R2;
                uint rhs = modeOperand;
                uint lhs = ctx.R0;
                uint result = unchecked(lhs + rhs);
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.C = (result < lhs);
                ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                ctx.R0 = result;
            }
            Write32(ctx.R0, (uint)(ctx.R1));
            uint __tmp8 = ctx.R14;
            Cycles += CPUTiming.JumpCycles(__tmp8, (__tmp8 & 1u) != 0);
            if ((__tmp8 & ~1u) != entryLr) {
                if ((__tmp8 & ~1u) - 0x080AC906u < 8u) {
                    throw Recomp.JumpError("CallbackObjectSetPosHeight", 0x080AC90Cu, __tmp8);
                }
                Recomp.IndirectJump(ctx, __tmp8);
            }
        }
        public static void CallbackObjectGetDirection(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); // prefetch: 3 Seq, 1 ALU, 1 LDR, 1 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            { // ADD_T2_0
                ctx.R2 = (uint)(0x90 << 1); // It's a shifted value
                uint modeOperand = ctx.R2;
                uint rhs = modeOperand;
                uint lhs = ctx.R0;
                uint result = unchecked(lhs + rhs);
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.C = (result < lhs);
                ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                ctx.R0 = result;
            }
            // The byte at object+0x120 is zero-extended into R0, which is also what the caller
            // sees in R0.
            ctx.R0 = (uint)(Read8(ctx.R0, 1198540656u));
            // Only the low byte reaches the output pointer in R1.
            Write8(ctx.R1, (byte)(ctx.R0));
            uint __tmp10 = ctx.R14;
            Cycles += CPUTiming.JumpCycles(__tmp10, (__tmp10 & 1u) != 0);
            if ((__tmp10 & ~1u) != entryLr) {
                if ((__tmp10 & ~1u) - 0x080AC912u < 10u) {
                    throw Recomp.JumpError("CallbackObjectGetDirection", 0x080AC91Au, __tmp10);
                }
                Recomp.IndirectJump(ctx, __tmp10);
            }
        }
        public static void CallbackObjectSetDirection(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 0 + CPUTiming.ROMFetch(6, 1, 1, 0, 0); // prefetch: 6 Seq, 1 NonSeq, 1 ALU
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp12 = ctx.R14;
            uint __tmp13 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp13 - 0x4, (uint)(__tmp12));
            ctx.R13 = __tmp13 - 4;
            ctx.R2 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            // Shifting up 24 and arithmetic-shifting back sign-extends the low byte, so only bits
            // 0-7 of R1 count. Both 0xFF and 0x1FF become -1.
            ctx.R1 = (uint)((int)ctx.R1 >> 24);
            ctx.R0 = 0x1;
            // R0 = 0 - 1 = 0xFFFFFFFF, the sign-extended -1 that the argument is compared against.
            ctx.R0 = 0u - ctx.R0; // RSB_T1_0
            { // CMP_T2
                var cmpLhs = ctx.R1;
                var cmpRhs = ctx.R0;
                uint cmpResult = unchecked(cmpLhs - cmpRhs);
                ctx.N = ((int)cmpResult < 0);
                ctx.Z = (cmpResult == 0);
                ctx.C = (cmpLhs >= cmpRhs);
                ctx.V = ((int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0);
            }
            // A direction of -1 leaves the byte at object+0x120 untouched. Any other value stores
            // its low byte.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0); // prefetch: 3 Seq, 1 NonSeq
                ctx.R3 = (uint)(0x90 << 1); // It's a shifted value
                { // ADD_T2_0
                    uint modeOperand = ctx.R3;
                    uint rhs = modeOperand;
                    uint lhs = ctx.R2;
                    uint result = unchecked(lhs + rhs);
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < lhs);
                    ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                    ctx.R0 = result;
                }
                Write8(ctx.R0, (byte)(ctx.R1));
            }
            else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // prefetch: 1 ALU, 1 BX
            uint __tmp16 = ctx.R13; // LR mangled to prevent conflicts.
            ctx.R0 = (uint)(Read32(__tmp16, 3039868208u));
            ctx.R13 = __tmp16 + 0x4;
            uint __tmp14 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__tmp14, (__tmp14 & 1u) != 0);
            if ((__tmp14 & ~1u) != entryLr) {
                if ((__tmp14 & ~1u) - 0x080AC91Eu < 26u) {
                    throw Recomp.JumpError("CallbackObjectSetDirection", 0x080AC936u, __tmp14);
                }
                Recomp.IndirectJump(ctx, __tmp14);
            }
        }
        public static void CallbackObjectSetEventIndex(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0); // prefetch: 7 Seq, 1 NonSeq, 1 ALU
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R4 and R5 are saved because this routine uses them as scratch. LR is saved with them
            // because the return goes through a pop.
            uint __tmp18 = ctx.R14;
            uint __tmp19 = ctx.R13; // LR mangled to prevent conflicts.
            uint __tmp20 = __tmp19 - 0xC; // 3 regs to push
            Write32(__tmp20, (uint)(ctx.R4)); // Push {R4,R5,LR}
            Write32(__tmp20 + 0x4, (uint)(ctx.R5)); // Push {R4,R5,LR}
            Write32(__tmp20 + 0x8, (uint)(__tmp18)); // Push {R4,R5,LR}
            Cycles -= CPUTiming.SequentialSaving(__tmp20, 3); // pushing: 1 N, 2 S
            ctx.R13 = __tmp19 - 12;
            ctx.R1 = ctx.R1 << 16;
            ctx.R3 = ctx.R0;
            ctx.R0 = 0xFF;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 & ctx.R1;
            // Shifting up 16, masking with 0xFF << 16 and shifting back keeps only the low byte of
            // R1. For example, R1 = 0x1203 gives index 3. A zero low byte takes the branch that
            // re-reads the object's own field.
            ctx.R0 = ctx.R0 >> 16;
            var tmp21 = ctx.R0;
            ctx.Z = (tmp21 == 0);
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            }
            else {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1); // prefetch: 3 Seq, 1 NonSeq, 1 ALU, 1 BX
                ctx.R1 = (uint)(0x081183A0);
                ctx.R0 = ctx.R0 << 1;
                // A nonzero index picks a halfword from the table at 0x081183A0, two bytes per
                // entry, so index 3 reads 0x081183A6.
                ctx.R0 = ctx.R0 + ctx.R1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                goto line_AC638__0;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // prefetch: 3 Seq
            ctx.R5 = (uint)(0x9F << 1); // It's a shifted value
            // With index zero the source is the object's own halfword at +0x13E, so the compare
            // below always finds the value unchanged.
            ctx.R0 = unchecked(ctx.R3 + ctx.R5);
        line_AC638__0:
            Cycles += 3 + CPUTiming.ROMFetch(4, 0, 3, 0, 3); // prefetch: 4 Seq, 3 ALU, 3 BX
            ctx.R1 = 0x0;
            ctx.R2 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 7143533u);
            ctx.R5 = (uint)(0x9F << 1); // It's a shifted value
            ctx.R1 = unchecked(ctx.R3 + ctx.R5);
            // R4 keeps the unsigned value read before any store, so the bit test further down sees
            // the value as it was on entry.
            ctx.R4 = Loads.Halfword(ctx.R1, 1598578504u);
            ctx.R5 = 0x0;
            ctx.R0 = Loads.SignedHalfword((ctx.R1 + ctx.R5), 3489976324u);
            // CMP_T2
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R2;
                uint result = unchecked(lhs - rhs);
                // Only Z is updated because only the equality branch reads the flags. N, C and V
                // keep what the earlier flag-setting steps left.
                ctx.Z = (result == 0);
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            }
            else {
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // prefetch: 3 Seq, 1 NonSeq, 1 ALU
                // A changed value is stored at object+0x13E, and then the byte at object+0x13C is
                // set to 1.
                Write16(ctx.R1, (ushort)ctx.R2);
                ctx.R0 = (uint)(0x9E << 1); // It's a shifted value
                { // ADD_T2_0
                    uint lhs = ctx.R3;
                    uint rhs = ctx.R0;
                    uint result = unchecked(lhs + rhs);
                    ctx.C = (result < lhs);
                    ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                    ctx.R1 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                goto line_AC678__0;
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // prefetch: 5 Seq
            // 0x80 << 5 is 0x1000, bit 12 of the unchanged value. When that bit is clear nothing
            // is written and control goes straight to the pop.
            ctx.R0 = (uint)(0x80 << 5); // It's a shifted value
            ctx.R0 = ctx.R0 & ctx.R4;
            { // CMP_T1
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = unchecked(lhs - rhs);
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ result)) < 0);
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                goto line_AC6B6__0;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // prefetch: 3 Seq
            ctx.R5 = (uint)(0x9E << 1); // It's a shifted value
            { // ADD_T2_0
                uint modeOperand = ctx.R5;
                uint rhs = modeOperand;
                uint lhs = ctx.R3;
                uint result = unchecked(lhs + rhs);
                ctx.C = (result < lhs);
                ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                ctx.R1 = result;
            }
        line_AC678__0:
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            ctx.N = ((int)0x1 < 0);
            ctx.Z = (0x1 == 0);
            ctx.R0 = 0x1;
            // Both the changed-value path and the bit-12 path end here, storing 1 at object+0x13C.
            Write8(ctx.R1, (byte)(ctx.R0));
        line_AC6B6__0:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // prefetch: 1 ALU, 1 LDR, 1 BX
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            ctx.R4 = (uint)(Read32(poppedRegsAddress, 1191200512u));
            ctx.R5 = (uint)(Read32(poppedRegsAddress + 0x4, 1191200512u));
            // The two-register pop gets the same sequential-access saving as the push.
            Cycles -= CPUTiming.SequentialSaving(poppedRegsAddress, 2);
            ctx.R13 = poppedRegsAddress + 0x8;
            poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // The return address is popped into R0, so R0 holds no result after return.
            ctx.R0 = (uint)(Read32(poppedRegsAddress, 0u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp22 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__tmp22, (__tmp22 & 1u) != 0);
            if ((__tmp22 & ~1u) != entryLr) {
                if ((__tmp22 & ~1u) - 0x080AC93Au < 92u) {
                    throw Recomp.JumpError("CallbackObjectSetEventIndex", 0x080AC994u, __tmp22);
                }
                Recomp.IndirectJump(ctx, __tmp22);
            }
        }
        public static void CallbackObjectSetUnk_80AC998(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); // prefetch: 4 Seq, 1 NonSeq, 1 ALU
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp24 = ctx.R14;
            uint __tmp25 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp25 - 0x4, (uint)(__tmp24));
            ctx.R13 = __tmp25 - 4;
            ctx.R1 = ctx.R1 << 16;
            // The argument is sign-extended from 16 bits, so only its low halfword decides the
            // zero test.
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = ctx.R1;
            var tmp26 = ctx.R1;
            ctx.Z = (tmp26 == 0);
            if (!ctx.Z) {
                Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            }
            else {
                Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0); // prefetch: 3 Seq
                // A zero argument is replaced by 0xE0 << 1 = 0x1C0, so this routine never stores
                // zero at object+0x140.
                ctx.R1 = (uint)(0xE0 << 1); // It's a shifted value
                ctx.R2 = ctx.R1;
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0); // prefetch: 3 Seq, 1 NonSeq, 1 ALU, 1 LDR
            ctx.R1 = (uint)(0xA0 << 1); // It's a shifted value
            { // ADD_T2_0
                uint modeOperand = ctx.R1;
                uint rhs = modeOperand;
                uint lhs = ctx.R0;
                uint result = unchecked(lhs + rhs);
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.C = (result < lhs);
                ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                ctx.R0 = result;
            }
            // The halfword store keeps only the low 16 bits of R2, so 0x1C0 is stored as is.
            Write16(ctx.R0, (ushort)ctx.R2);
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            ctx.R0 = (uint)(Read32(poppedRegsAddress, 0u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp27 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__tmp27, (__tmp27 & 1u) != 0);
            if ((__tmp27 & ~1u) != entryLr) {
                if ((__tmp27 & ~1u) - 0x080AC99Au < 28u) {
                    throw Recomp.JumpError("CallbackObjectSetUnk_80AC998", 0x080AC9B4u, __tmp27);
                }
                Recomp.IndirectJump(ctx, __tmp27);
            }
        }
        public static void CallbackObjectSpriteRelatedCheck_80AC9B8(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1); // prefetch: 4 Seq, 1 NonSeq, 2 ALU, 1 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp29 = ctx.R14;
            uint __tmp30 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp30 - 0x4, (uint)(__tmp29));
            ctx.R13 = __tmp30 - 4;
            ctx.R1 = ctx.R0;
            ctx.R2 = 0x9E << 1; // It's a shifted value
            ctx.R0 = unchecked(ctx.R1 + ctx.R2);
            ctx.R0 = Read8(ctx.R0, 3506884870u);
            { // CMP_T1
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = unchecked(lhs - rhs);
                ctx.Z = (result == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ result)) < 0);
            }
            // A nonzero byte at object+0x13C gives a result of 1 without calling the helper.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            }
            else {
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // prefetch: 4 Seq
                // 0x13C + 8 = 0x144, so the helper receives object+0x144 in R0.
                ctx.R2 = ctx.R2 + 8;
                { // ADD_T2_0
                    uint modeOperand = ctx.R2;
                    uint rhs = modeOperand;
                    uint lhs = ctx.R1;
                    uint result = unchecked(lhs + rhs);
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < lhs);
                    ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                    ctx.R0 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                // R14 holds the resume address with bit 0 set for Thumb. TryResumeAt below takes
                // the same address with that bit cleared.
                ctx.R14 = 0x80AC9D1;
                Funcs.sub_80A66F8(ctx);
                // If the callee is unwinding and execution cannot resume right after the call,
                // this routine returns at once and leaves its saved return address on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC9D0)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // prefetch: 3 Seq
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0 >> 24;
                ctx.N = ((int)shifted < 0);
                ctx.Z = (shifted == 0);
                // This emulates LSR #24 on the value shifted left by 24. C is the last bit shifted
                // out, which is bit 23 of the intermediate, and R0 ends as the callee's low byte,
                // 0 to 255.
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = shifted;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                goto line_ACA12__0;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // prefetch: 1 Seq
            ctx.N = ((int)0x1 < 0);
            ctx.Z = (0x1 == 0);
            ctx.R0 = 0x1;
        line_ACA12__0:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // prefetch: 1 ALU, 1 BX
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // The return address is popped into R1 rather than R0, so the 1 or the helper's byte
            // in R0 reaches the caller.
            ctx.R1 = (uint)(Read32(poppedRegsAddress, 3036722432u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp32 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(__tmp32, (__tmp32 & 1u) != 0);
            if ((__tmp32 & ~1u) != entryLr) {
                if ((__tmp32 & ~1u) - 0x080AC9BAu < 34u) {
                    throw Recomp.JumpError("CallbackObjectSpriteRelatedCheck_80AC9B8", 0x080AC9DAu, __tmp32);
                }
                Recomp.IndirectJump(ctx, __tmp32);
            }
        }
        public static void CallbackObjectSpriteRelated_80AC9DC(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1); // prefetch: 5 Seq, 1 NonSeq, 2 ALU, 1 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp34 = ctx.R14;
            uint __tmp35 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp35 - 0x4, (uint)(__tmp34));
            ctx.R13 = __tmp35 - 4;
            ctx.R1 = ctx.R0;
            ctx.R2 = (uint)(0xA0 << 1); // It's a shifted value
            ctx.R0 = unchecked(ctx.R1 + ctx.R2);
            ctx.R2 = 0x0;
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R2), 3506950407u);
            { // CMP_T1
                uint lhs = ctx.R0;
                uint rhs = 0u;
                uint result = unchecked(lhs - rhs);
                ctx.Z = (result == 0);
                ctx.C = (lhs >= rhs);
                ctx.V = ((int)((lhs ^ rhs) & (lhs ^ result)) < 0);
            }
            // A nonzero signed halfword at object+0x140 gives 1 without calling sub_80A671C. This
            // is the field CallbackObjectSetUnk_80AC998 writes.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            }
            else {
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // prefetch: 5 Seq
                // 0xA2 << 1 = 0x144, the same address the byte-flag check passes to its helper.
                ctx.R2 = (uint)(0xA2 << 1); // It's a shifted value
                { // ADD_T2_0
                    uint modeOperand = ctx.R2;
                    uint rhs = modeOperand;
                    uint lhs = ctx.R1;
                    uint result = unchecked(lhs + rhs);
                    ctx.N = ((int)result < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < lhs);
                    ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                    ctx.R0 = result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                ctx.R14 = 0x80AC9F9;
                Funcs.sub_80A671C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC9F8)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // prefetch: 3 Seq
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0 >> 24;
                ctx.N = ((int)shifted < 0);
                ctx.Z = (shifted == 0);
                ctx.C = (ctx.R0 & 0x800000) != 0;
                ctx.R0 = shifted;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
                goto line_ACA26__0;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // prefetch: 1 Seq
            ctx.N = ((int)0x1 < 0);
            ctx.Z = (0x1 == 0);
            ctx.R0 = 0x1;
        line_ACA26__0:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // prefetch: 1 ALU, 1 BX
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // The return address is popped into R1 so the result in R0 survives the return.
            ctx.R1 = (uint)(Read32(poppedRegsAddress, 579740302u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp37 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(__tmp37, (__tmp37 & 1u) != 0);
            if ((__tmp37 & ~1u) != entryLr) {
                if ((__tmp37 & ~1u) - 0x080AC9DEu < 38u) {
                    throw Recomp.JumpError("CallbackObjectSpriteRelated_80AC9DC", 0x080ACA02u, __tmp37);
                }
                Recomp.IndirectJump(ctx, __tmp37);
            }
        }
        public static void CallbackObjectGetFlags(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1); // prefetch: 3 Seq, 1 ALU, 1 LDR, 1 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            { // ADD_T2_0
                ctx.R2 = (uint)(0x8E << 1); // It's a shifted value
                uint modeOperand = ctx.R2;
                uint rhs = modeOperand;
                uint lhs = ctx.R0;
                uint result = unchecked(lhs + rhs);
                ctx.N = ((int)result < 0);
                ctx.Z = (result == 0);
                ctx.C = (result < lhs);
                ctx.V = ((int)((lhs ^ result) & (rhs ^ result)) < 0);
                ctx.R0 = result;
            }
            // The word at object+0x11C (0x8E << 1) is copied to the pointer in R1 and also stays
            // in R0.
            ctx.R0 = Loads.Word(ctx.R0, 1198540656u);
            Write32(ctx.R1, (uint)(ctx.R0));
            uint __tmp39 = ctx.R14;
            Cycles += CPUTiming.JumpCycles(__tmp39, (__tmp39 & 1u) != 0);
            if ((__tmp39 & ~1u) != entryLr) {
                if ((__tmp39 & ~1u) - 0x080ACA06u < 10u) {
                    throw Recomp.JumpError("CallbackObjectGetFlags", 0x080ACA0Eu, __tmp39);
                }
                Recomp.IndirectJump(ctx, __tmp39);
            }
        }
        public static void CallbackObjectSetFlags(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1); // prefetch: 1 NonSeq, 3 ALU, 1 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp41 = ctx.R14;
            uint __tmp42 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp42 - 0x4, (uint)(__tmp41));
            ctx.R13 = __tmp42 - 4;
            ctx.N = ((int)0x4 < 0);
            ctx.Z = (0x4 == 0);
            ctx.R2 = 0x4;
            // R0 becomes the signed halfword at object+4. R1 passes through unchanged as the
            // second argument to sub_80AC1B0. R2 only serves as the offset.
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R2), 4224449483u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            ctx.R14 = 0x80ACA1B;
            Funcs.sub_80AC1B0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ACA1A)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // prefetch: 1 ALU, 1 BX
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // Popping into R0 discards whatever sub_80AC1B0 left in R0.
            ctx.R0 = (uint)(Read32(poppedRegsAddress, 0u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp43 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__tmp43, (__tmp43 & 1u) != 0);
            if ((__tmp43 & ~1u) != entryLr) {
                if ((__tmp43 & ~1u) - 0x080ACA12u < 12u) {
                    throw Recomp.JumpError("CallbackObjectSetFlags", 0x080ACA1Cu, __tmp43);
                }
                Recomp.IndirectJump(ctx, __tmp43);
            }
        }
        public static void CallbackObjectClearFlags(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1); // prefetch: 1 NonSeq, 3 ALU, 1 BX
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp45 = ctx.R14;
            uint __tmp46 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp46 - 0x4, (uint)(__tmp45));
            ctx.R13 = __tmp46 - 4;
            ctx.N = ((int)0x4 < 0);
            ctx.Z = (0x4 == 0);
            ctx.R2 = 0x4;
            // The argument setup is the same as CallbackObjectSetFlags: the signed halfword at
            // object+4 in R0, R1 unchanged, passed to sub_80AC1F4.
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R2), 4226153445u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            ctx.R14 = 0x80ACA2B;
            Funcs.sub_80AC1F4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ACA2A)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // prefetch: 1 ALU, 1 BX
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // Popping into R0 discards the callee's R0.
            ctx.R0 = (uint)(Read32(poppedRegsAddress, 0u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp47 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(__tmp47, (__tmp47 & 1u) != 0);
            if ((__tmp47 & ~1u) != entryLr) {
                if ((__tmp47 & ~1u) - 0x080ACA22u < 12u) {
                    throw Recomp.JumpError("CallbackObjectClearFlags", 0x080ACA2Cu, __tmp47);
                }
                Recomp.IndirectJump(ctx, __tmp47);
            }
        }
        public static void CallbackObjectMoveRelative(RecompContext ctx) {
            // Store entry LR to check for tail call optimizations
            uint entryLr = (uint)(ctx.R14 & ~1);

            Cycles += 0 + CPUTiming.ROMFetch(0, 1, 2, 0, 0); // prefetch: 1 NonSeq, 2 ALU
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint __tmp49 = ctx.R14;
            uint __tmp50 = ctx.R13; // LR mangled to prevent conflicts.
            Write32(__tmp50 - 0x4, (uint)(__tmp49));
            ctx.R13 = __tmp50 - 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // prefetch: 1 Seq, 1 NonSeq
            ctx.R14 = 0x80ACA37;
            // All argument registers reach TryMoveRelative_80AC720 unchanged, since only LR was
            // pushed.
            Funcs.TryMoveRelative_80AC720(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ACA36)) {
                return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // prefetch: 1 ALU, 1 BX
            uint poppedRegsAddress = ctx.R13; // No need to mangle the LR variable since its immediately overwritten.
            // The return address is popped into R1, so whatever TryMoveRelative_80AC720 left in R0
            // reaches the caller.
            ctx.R1 = (uint)(Read32(poppedRegsAddress, 0u));
            ctx.R13 = poppedRegsAddress + 0x4;
            uint __tmp51 = ctx.R1;
            Cycles += CPUTiming.JumpCycles(__tmp51, (__tmp51 & 1u) != 0);
            if ((__tmp51 & ~1u) != entryLr) {
                if ((__tmp51 & ~1u) - 0x080ACA32u < 8u) {
                    throw Recomp.JumpError("CallbackObjectMoveRelative", 0x080ACA38u, __tmp51);
                }
                Recomp.IndirectJump(ctx, __tmp51);
            }
        }
    }
}
