using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Scans 45 twelve-byte entries at 0x80E9F8C and picks one that passes. Entry is taken only
        /// if sub_803C110 accepts both its halfwords. Writes the two halfwords (order random) to
        /// R7+12/R7+14 and kind 8 to R7+2, and returns 1 in R0. Returns 0 with the record untouched
        /// when none pass.
        /// </summary>
        public static void sub_803C45C(RecompContext ctx) {
    // Address: 134464604
    uint r14_ = ctx.R14 & 0xFFFFFFFE;
    Cycles += 1 + ROMFetch(4, 3, 3, 0, 1);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    // PUSH {R4-R7,R14}
    {
        // Saved registers go in ascending order from the lowest address; the POPs at the end read
        // them back in that same layout.
        uint addr = ctx.R13 - 20;
        Write32(addr, ctx.R4);
        Write32(addr + 4, ctx.R5);
        Write32(addr + 8, ctx.R6);
        Write32(addr + 12, ctx.R7);
        Write32(addr + 16, ctx.R14);
        Cycles -= SequentialSaving(addr, 5);
    }
    ctx.R13 = ctx.R13 - 20;
    // MOV R7, R8
    ctx.R7 = ctx.R8;
    // PUSH {R7}
    {
        // Thumb PUSH cannot name R8, so it is copied through R7 first; the matching POP restores
        // it through R3.
        var __t = ctx.R7;
        uint addr = ctx.R13 - 4;
        Write32(addr, __t);
        ctx.R13 = addr;
    }
    // SUB SP, SP, #180
    ctx.R13 = ctx.R13 - 180;
    // ADD R7, R0, #0
    {
        // R7 keeps the target record pointer across all calls, since callees preserve R4-R7.
        uint a = ctx.R0; uint b = 0u; uint s = a + b;
        ctx.C = s < a; ctx.V = (((int)a ^ (int)s) & ((int)b ^ (int)s)) < 0;
        ctx.R7 = s;
    }
    // MOV R6, #0
    ctx.R6 = 0u;
    // LDR R5, =0x80E9F8C
    ctx.R5 = 135176076u;
    // MOV R4, #0
    ctx.R4 = 0u;
    // MOV R8, R13
    ctx.R8 = (uint)ctx.R13;
    // R8 is the write cursor into the 180-byte stack buffer, starting at SP; R6 counts the indices
    // stored there.
    while (true) {
        Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
        if (Cycles >= NextEvent) HandleEvents(ctx);
        // MOV R1, #0
        uint r0_2 = 0u;
        ctx.N = (int)r0_2 < 0; ctx.Z = r0_2 == 0;
        ctx.R1 = r0_2;
        // LDRSH R0, [R5, R1]
        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xFE4DFE4D);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // BL sub_803C110
        ctx.R14 = 134464631u;
        // Only the low byte of the result counts: the shift by 24 drops the rest before the zero
        // test.
        Funcs.sub_803C110(ctx);
        if (IsUnwinding && !TryResumeAt(134464630u)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // LSL R0, R0, #24
        ctx.R0 = ctx.R0 << 24;
        // CMP R0, #0
        ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 >= 0u; ctx.V = (((int)ctx.R0 ^ (int)0u) & ((int)ctx.R0 ^ (int)(ctx.R0 - 0u))) < 0;
        // BEQ
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            // MOV R1, #2
            uint r1_2 = 2u;
            ctx.N = (int)r1_2 < 0; ctx.Z = r1_2 == 0;
            ctx.R1 = r1_2;
            // LDRSH R0, [R5, R1]
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xFE46FE46);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // BL sub_803C110
            ctx.R14 = 134464645u;
            // The second halfword is checked only if the first passed, so sub_803C110 runs once or
            // twice per entry.
            Funcs.sub_803C110(ctx);
            if (IsUnwinding && !TryResumeAt(134464644u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // LSL R0, R0, #24
            ctx.R0 = ctx.R0 << 24;
            // CMP R0, #0
            ctx.Z = ctx.R0 == 0u;
            // BEQ
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Appends the entry index R4 at the cursor and moves the cursor 4 bytes. At most
                // 45 indices fit, exactly the 180 bytes reserved.
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                // MOV R0, R8
                ctx.R0 = (uint)ctx.R8;
                // ADD R0, R0, #4
                ctx.R0 = ctx.R0 + 4u;
                // MOV R8, R0
                ctx.R8 = (uint)ctx.R0;
                // SUB R0, R0, #4
                ctx.R0 = ctx.R0 - 4u;
                // STMIA R0!, {R4}
                {
                    uint addr = ctx.R0;
                    Write32(addr, ctx.R4);
                    ctx.R0 = addr + 4;
                }
                // ADD R6, R6, #1
                ctx.R6 = ctx.R6 + 1u;
            }
        }
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        // ADD R5, #12
        ctx.R5 = ctx.R5 + 12;
        // ADD R4, R4, #1
        ctx.R4 = ctx.R4 + 1u;
        // CMP R4, #44
        {
            // The loop keeps going while R4 <= 44, covering indices 0..44.
            uint r0_3 = ctx.R4, r1_3 = 44u, r2_3 = r0_3 - r1_3;
            ctx.N = (int)r2_3 < 0; ctx.Z = r2_3 == 0; ctx.C = r0_3 >= r1_3; ctx.V = (((int)r0_3 ^ (int)r1_3) & ((int)r0_3 ^ (int)r2_3)) < 0;
        }
        // BLE
        if (!ctx.Z && ctx.N == ctx.V) break;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    // R5 has moved 45*12 bytes past the table during the loop, so it is reset to the base.
    Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
    // LDR R5, =0x80E9F8C
    ctx.R5 = 135176076u;
    // CMP R6, #0
    {
        // With no passing entry, nothing is written to the record.
        uint r0_4 = ctx.R6, r1_4 = 0u, r2_4 = r0_4 - r1_4;
        ctx.Z = r2_4 == 0; ctx.C = r0_4 >= r1_4; ctx.V = (((int)r0_4 ^ (int)r1_4) & ((int)r0_4 ^ (int)r2_4)) < 0;
    }
    // BNE
    if (!ctx.Z) {
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // ADD R0, R6, #0
        {
            uint a = ctx.R6; uint b = 0u; uint s = a + b;
            ctx.N = (int)s < 0; ctx.Z = s == 0; ctx.C = s < a; ctx.V = (((int)a ^ (int)s) & ((int)b ^ (int)s)) < 0;
            ctx.R0 = s;
        }
        // BL RandInt
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134464683u;
        // RandInt gets the count of stored indices; its result picks one of the stored slots.
        Funcs.RandInt(ctx);
        if (IsUnwinding && !TryResumeAt(134464682u)) return;
        // LSL R0, R0, #2
        Cycles += 1 + ROMFetch(7, 0, 1, 0, 1);
        // Slot offset is result*4. The stored index is then scaled by 12 as (i*2+i)*4: index 5
        // gives 60 bytes into the table.
        ctx.R0 = ctx.R0 << 2;
        // ADD R0, R0, R13
        ctx.R0 = ctx.R0 + (uint)ctx.R13;
        // LDR R4, [R0]
        ctx.R4 = Word(ctx.R0, 0x19001900);
        // LSL R0, R4, #1
        ctx.R0 = ctx.R4 << 1;
        // ADD R0, R0, R4
        ctx.R0 = ctx.R0 + ctx.R4;
        // LSL R0, R0, #2
        ctx.R0 = ctx.R0 << 2;
        // ADD R5, R5, R0
        {
            uint a = ctx.R0; uint b = ctx.R5; uint s = a + b;
            ctx.N = (int)s < 0; ctx.Z = s == 0; ctx.C = s < a; ctx.V = (((int)a ^ (int)s) & ((int)b ^ (int)s)) < 0;
            ctx.R5 = s;
        }
        // BL Rand32Bit
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134464701u;
        // Bit 4 of the random word decides which halfword goes to R7+12 and which to R7+14.
        Funcs.Rand32Bit(ctx);
        if (IsUnwinding && !TryResumeAt(134464700u)) return;
        // MOV R1, #16
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        ctx.R1 = 16u;
        // AND R1, R0
        ctx.R1 = ctx.R1 & ctx.R0;
        // CMP R1, #0
        {
            uint r0_5 = ctx.R1, r1_5 = 0u, r2_5 = r0_5 - r1_5;
            ctx.Z = r2_5 == 0; ctx.C = r0_5 >= r1_5; ctx.V = (((int)r0_5 ^ (int)r1_5) & ((int)r0_5 ^ (int)r2_5)) < 0;
        }
        // BEQ
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Bit clear: halfword +2 goes to R7+12 and halfword +0 to R7+14; the set branch does
            // the reverse.
            Cycles += 2 + ROMFetch(0, 0, 0, 2, 1);
            // LDRH R0, [R5, #2]
            ctx.R0 = Halfword(ctx.R5 + 2, 0x88288828);
            // STRH R0, [R7, #12]
            Write16(ctx.R7 + 12, (ushort)ctx.R0);
            // LDRH R0, [R5]
            ctx.R0 = Halfword(ctx.R5, 0x20082008);
        } else {
            Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
            // LDRH R0, [R5]
            ctx.R0 = Halfword(ctx.R5, 0x88688868);
            // STRH R0, [R7, #12]
            Write16(ctx.R7 + 12, (ushort)ctx.R0);
            // LDRH R0, [R5, #2]
            ctx.R0 = Halfword(ctx.R5 + 2, 0x9F8C9F8C);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        // Kind code 8 is stored only on success, after both coordinates.
        Cycles += ROMFetch(1, 2, 2, 0, 0);
        // STRH R0, [R7, #14]
        Write16(ctx.R7 + 14, (ushort)ctx.R0);
        // MOV R0, #8
        ctx.R0 = 8u;
        // STRB R0, [R7, #2]
        Write8(ctx.R7 + 2, (byte)ctx.R0);
        // MOV R0, #1
        uint r0_6 = 1u;
        ctx.N = (int)r0_6 < 0; ctx.Z = r0_6 == 0;
        ctx.R0 = r0_6;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // MOV R0, #0
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        uint r0_7 = 0u;
        ctx.N = (int)r0_7 < 0; ctx.Z = r0_7 == 0;
        ctx.R0 = r0_7;
    }
    // ADD SP, SP, #180
    Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
    // Releases exactly the 180 bytes reserved on entry before popping saved registers.
    ctx.R13 = ctx.R13 + 180;
    // POP {R3}
    {
        uint addr = ctx.R13;
        ctx.R3 = Read32(addr, 0xBCF0BCF0);
        ctx.R13 = addr + 4;
        // MOV R8, R3
        ctx.R8 = ctx.R3;
    }
    // POP {R4-R7}
    {
        uint addr = ctx.R13;
        ctx.R4 = Read32(addr, 0x47084708);
        ctx.R5 = Read32(addr + 4, 0x47084708);
        ctx.R6 = Read32(addr + 8, 0x47084708);
        ctx.R7 = Read32(addr + 12, 0x47084708);
        Cycles -= SequentialSaving(addr, 4);
        ctx.R13 = addr + 16;
    }
    {
        // POP {R1}
        uint addr = ctx.R13;
        // The return address pushed from R14 on entry is popped into R1.
        ctx.R1 = Read32(addr, 0x00000000);
        ctx.R13 = addr + 4;
        // BX R1
        uint target = ctx.R1;
        Cycles += JumpCycles(target, (target & 1u) != 0);
        // A target equal to the entry R14 without its Thumb bit is a normal return.
        if ((target & ~1u) != r14_) {
            // A popped target inside this routine's own body is raised as an error. Any other
            // target is dispatched as an indirect jump.
            if ((target & ~1u) - 134464606 < 144) throw JumpError("sub_803C45C", 134464748, target);
            IndirectJump(ctx, target);
        }
    }
}
        /// <summary>
        /// Same scheme over 6 four-byte entries at 0x80E8168, with a 24-byte index buffer and kind
        /// code 9 on success.
        /// </summary>
        public static void sub_803C4F0(RecompContext ctx) {
    // Address: 134464752
    uint r14_ = ctx.R14 & 0xFFFFFFFE;
    Cycles += 1 + ROMFetch(4, 3, 3, 0, 1);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    // PUSH {R4-R7,R14}
    {
        uint addr = ctx.R13 - 20;
        Write32(addr, ctx.R4);
        Write32(addr + 4, ctx.R5);
        Write32(addr + 8, ctx.R6);
        Write32(addr + 12, ctx.R7);
        Write32(addr + 16, ctx.R14);
        Cycles -= SequentialSaving(addr, 5);
    }
    ctx.R13 = ctx.R13 - 20;
    // MOV R7, R8
    ctx.R7 = ctx.R8;
    // PUSH {R7}
    {
        var __t = ctx.R7;
        uint addr = ctx.R13 - 4;
        Write32(addr, __t);
        ctx.R13 = addr;
    }
    // SUB SP, SP, #24
    ctx.R13 = ctx.R13 - 24;
    // ADD R7, R0, #0
    {
        uint a = ctx.R0; uint b = 0u; uint s = a + b;
        ctx.C = s < a; ctx.V = (((int)a ^ (int)s) & ((int)b ^ (int)s)) < 0;
        ctx.R7 = s;
    }
    // MOV R6, #0
    ctx.R6 = 0u;
    // LDR R5, =0x80E8168
    ctx.R5 = 135168360u;
    // MOV R4, #0
    ctx.R4 = 0u;
    // MOV R8, R13
    ctx.R8 = (uint)ctx.R13;
    // R8 is the cursor into the 24-byte buffer and R6 the match count; 6 indices of 4 bytes fill
    // it exactly.
    while (true) {
        Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
        if (Cycles >= NextEvent) HandleEvents(ctx);
        // MOV R1, #0
        uint r0_2 = 0u;
        ctx.N = (int)r0_2 < 0; ctx.Z = r0_2 == 0;
        ctx.R1 = r0_2;
        // LDRSH R0, [R5, R1]
        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xFE03FE03);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // BL sub_803C110
        ctx.R14 = 134464779u;
        // Only the low byte of the result is tested, as in sub_803C45C.
        Funcs.sub_803C110(ctx);
        if (IsUnwinding && !TryResumeAt(134464778u)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // LSL R0, R0, #24
        ctx.R0 = ctx.R0 << 24;
        // CMP R0, #0
        ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 >= 0u; ctx.V = (((int)ctx.R0 ^ (int)0u) & ((int)ctx.R0 ^ (int)(ctx.R0 - 0u))) < 0;
        // BEQ
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            // MOV R1, #2
            uint r1_2 = 2u;
            ctx.N = (int)r1_2 < 0; ctx.Z = r1_2 == 0;
            ctx.R1 = r1_2;
            // LDRSH R0, [R5, R1]
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xFDFCFDFC);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // BL sub_803C110
            ctx.R14 = 134464793u;
            Funcs.sub_803C110(ctx);
            if (IsUnwinding && !TryResumeAt(134464792u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // LSL R0, R0, #24
            ctx.R0 = ctx.R0 << 24;
            // CMP R0, #0
            ctx.Z = ctx.R0 == 0u;
            // BEQ
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 1, 1, 0, 0);
                // MOV R0, R8
                ctx.R0 = (uint)ctx.R8;
                // ADD R0, R0, #4
                ctx.R0 = ctx.R0 + 4u;
                // MOV R8, R0
                ctx.R8 = (uint)ctx.R0;
                // SUB R0, R0, #4
                ctx.R0 = ctx.R0 - 4u;
                // STMIA R0!, {R4}
                {
                    uint addr = ctx.R0;
                    Write32(addr, ctx.R4);
                    ctx.R0 = addr + 4;
                }
                // ADD R6, R6, #1
                ctx.R6 = ctx.R6 + 1u;
            }
        }
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        // ADD R5, #4
        ctx.R5 = ctx.R5 + 4;
        // ADD R4, R4, #1
        ctx.R4 = ctx.R4 + 1u;
        // CMP R4, #5
        {
            // The loop keeps going while R4 <= 5, covering indices 0..5.
            uint r0_3 = ctx.R4, r1_3 = 5u, r2_3 = r0_3 - r1_3;
            ctx.N = (int)r2_3 < 0; ctx.Z = r2_3 == 0; ctx.C = r0_3 >= r1_3; ctx.V = (((int)r0_3 ^ (int)r1_3) & ((int)r0_3 ^ (int)r2_3)) < 0;
        }
        // BLE
        if (!ctx.Z && ctx.N == ctx.V) break;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    // R5 is reset because the loop advanced it by 6*4 bytes.
    Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
    // LDR R5, =0x80E8168
    ctx.R5 = 135168360u;
    // CMP R6, #0
    {
        uint r0_4 = ctx.R6, r1_4 = 0u, r2_4 = r0_4 - r1_4;
        ctx.Z = r2_4 == 0; ctx.C = r0_4 >= r1_4; ctx.V = (((int)r0_4 ^ (int)r1_4) & ((int)r0_4 ^ (int)r2_4)) < 0;
    }
    // BNE
    if (!ctx.Z) {
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // ADD R0, R6, #0
        {
            uint a = ctx.R6; uint b = 0u; uint s = a + b;
            ctx.N = (int)s < 0; ctx.Z = s == 0; ctx.C = s < a; ctx.V = (((int)a ^ (int)s) & ((int)b ^ (int)s)) < 0;
            ctx.R0 = s;
        }
        // BL RandInt
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134464831u;
        Funcs.RandInt(ctx);
        if (IsUnwinding && !TryResumeAt(134464830u)) return;
        // LSL R0, R0, #2
        Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
        // Entries are 4 bytes, so the stored index is scaled by 4: index 3 gives offset 12.
        ctx.R0 = ctx.R0 << 2;
        // ADD R0, R0, R13
        ctx.R0 = ctx.R0 + (uint)ctx.R13;
        // LDR R4, [R0]
        ctx.R4 = Word(ctx.R0, 0x19451945);
        // LSL R0, R4, #2
        ctx.R0 = ctx.R4 << 2;
        // ADD R5, R5, R0
        {
            uint a = ctx.R0; uint b = ctx.R5; uint s = a + b;
            ctx.N = (int)s < 0; ctx.Z = s == 0; ctx.C = s < a; ctx.V = (((int)a ^ (int)s) & ((int)b ^ (int)s)) < 0;
            ctx.R5 = s;
        }
        // BL Rand32Bit
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134464845u;
        // Bit 4 of the random word picks the coordinate order, with the same layout as
        // sub_803C45C.
        Funcs.Rand32Bit(ctx);
        if (IsUnwinding && !TryResumeAt(134464844u)) return;
        // MOV R1, #16
        Cycles += ROMFetch(4, 0, 0, 0, 0);
        ctx.R1 = 16u;
        // AND R1, R0
        ctx.R1 = ctx.R1 & ctx.R0;
        // CMP R1, #0
        {
            uint r0_5 = ctx.R1, r1_5 = 0u, r2_5 = r0_5 - r1_5;
            ctx.Z = r2_5 == 0; ctx.C = r0_5 >= r1_5; ctx.V = (((int)r0_5 ^ (int)r1_5) & ((int)r0_5 ^ (int)r2_5)) < 0;
        }
        // BEQ
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            Cycles += 2 + ROMFetch(0, 0, 0, 2, 1);
            // LDRH R0, [R5, #2]
            ctx.R0 = Halfword(ctx.R5 + 2, 0x88288828);
            // STRH R0, [R7, #12]
            Write16(ctx.R7 + 12, (ushort)ctx.R0);
            // LDRH R0, [R5]
            ctx.R0 = Halfword(ctx.R5, 0x20092009);
        } else {
            Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
            // LDRH R0, [R5]
            ctx.R0 = Halfword(ctx.R5, 0x88688868);
            // STRH R0, [R7, #12]
            Write16(ctx.R7 + 12, (ushort)ctx.R0);
            // LDRH R0, [R5, #2]
            ctx.R0 = Halfword(ctx.R5 + 2, 0x81688168);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        // Kind code 9 is written at R7+2 and 1 is returned.
        Cycles += ROMFetch(1, 2, 2, 0, 0);
        // STRH R0, [R7, #14]
        Write16(ctx.R7 + 14, (ushort)ctx.R0);
        // MOV R0, #9
        ctx.R0 = 9u;
        // STRB R0, [R7, #2]
        Write8(ctx.R7 + 2, (byte)ctx.R0);
        // MOV R0, #1
        uint r0_6 = 1u;
        ctx.N = (int)r0_6 < 0; ctx.Z = r0_6 == 0;
        ctx.R0 = r0_6;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        // No entry passed: 0 is returned and the record is not written.
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        // MOV R0, #0
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        uint r0_7 = 0u;
        ctx.N = (int)r0_7 < 0; ctx.Z = r0_7 == 0;
        ctx.R0 = r0_7;
    }
    // ADD SP, SP, #24
    Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
    // Releases the 24 bytes reserved on entry.
    ctx.R13 = ctx.R13 + 24;
    // POP {R3}
    {
        uint addr = ctx.R13;
        ctx.R3 = Read32(addr, 0xBCF0BCF0);
        ctx.R13 = addr + 4;
        // MOV R8, R3
        ctx.R8 = ctx.R3;
    }
    // POP {R4-R7}
    {
        uint addr = ctx.R13;
        ctx.R4 = Read32(addr, 0x47084708);
        ctx.R5 = Read32(addr + 4, 0x47084708);
        ctx.R6 = Read32(addr + 8, 0x47084708);
        ctx.R7 = Read32(addr + 12, 0x47084708);
        Cycles -= SequentialSaving(addr, 4);
        ctx.R13 = addr + 16;
    }
    {
        // POP {R1}
        uint addr = ctx.R13;
        ctx.R1 = Read32(addr, 0x00000000);
        ctx.R13 = addr + 4;
        // BX R1
        uint target = ctx.R1;
        Cycles += JumpCycles(target, (target & 1u) != 0);
        if ((target & ~1u) != r14_) {
            // A popped target inside this routine's own body is raised as an error rather than
            // jumped to.
            if ((target & ~1u) - 134464754 < 140) throw JumpError("sub_803C4F0", 134464892, target);
            IndirectJump(ctx, target);
        }
    }
}
    }
}
