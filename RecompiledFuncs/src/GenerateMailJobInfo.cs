using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Builds one entry at the address passed in R0 and returns 1 in R0, or 0 when
            /// GenerateMailJobDungeonInfo reports failure. It writes entry offsets +0, +1, +2, +8,
            /// +12, +14, +16 and +19, and passes +4 and +18 to callees. R4 to R9 and R13 are
            /// restored before the return, and R1 and R3 are overwritten by the epilogue.
            /// </summary>
            public static void GenerateMailJobInfo(RecompContext ctx) {
                // Bit 0 is cleared so the final return check compares code addresses only and
                // ignores the Thumb state bit carried in LR.
                uint return_address = (ctx.R14 & ~1U);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 2, 1, 0);
                // Due scheduler events are handled before the prologue, so no event waits behind
                // the whole body.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Layout matters to the epilogue: R4 goes at the lowest address and the entry
                    // LR at the highest. The last pop reads that LR back as the return target.
                    Memory.Write32(ctx.R13 - 20, ctx.R4);
                    Memory.Write32(ctx.R13 - 16, ctx.R5);
                    Memory.Write32(ctx.R13 - 12, ctx.R6);
                    Memory.Write32(ctx.R13 - 8, ctx.R7);
                    Memory.Write32(ctx.R13 - 4, ctx.R14);
                    // The cycle count is reduced for the five consecutive word stores.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20, 5);
                    ctx.R13 = ctx.R13 - 20;
                // R8 and R9 are pushed through R6 and R7 because this push form only stores low
                // registers. The epilogue pops them into R3 and R4 and moves them back, so this
                // copy order and that restore order must match.
                ctx.R7 = (ctx.R9 + 0x00000000);
                ctx.R6 = (ctx.R8 + 0x00000000);
                    Memory.Write32(ctx.R13 - 8, ctx.R6);
                    Memory.Write32(ctx.R13 - 4, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 8, 2);
                    ctx.R13 = ctx.R13 - 8;
                ctx.R4 = 4294966448;
                // Add // Signed = 0, Unsigned = 0 Rd sp, Ra sp, Rb r4
                ctx.R13 = ctx.R13 + ctx.R4;

                // Add // Signed = 0, Unsigned = 0 Rd r4, Ra r0, Rb 0x00000000
                {
                    // R4 keeps the entry pointer for the rest of the routine. R0 is reused for
                    // arguments and results.
                    uint a = ctx.R0;
                    uint b = (0x00000000u);
                    uint res = a + b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < a;
                    ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                    ctx.R4 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the guest return address with bit 0 set, as a Thumb BL would leave it.
                // TryResumeAt takes the same address with bit 0 cleared, and a failed resume while
                // unwinding leaves this routine at once.
                ctx.R14 = 134830907;
                Funcs.GenerateMailJobDungeonInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830906u)) return;

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the returned value is tested. Shifting left by 24 discards
                // bits 8 to 31, so 0x100 counts as zero.
                ctx.R0 = ctx.R0 << 24;

                // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000000
                {
                    uint a = ctx.R0;
                    uint b = (0x00000000u);
                    ctx.Z = (a - b) == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ (a - b))) & 0x80000000u) != 0;
                }
                //Beq // Cond: EQ
                if (ctx.Z) {
                    // A zero result returns 0 at once. Nothing further is written to the entry,
                    // and the 848-byte frame is still released at L8.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = (0x00000000u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Strb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000000
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // Entry byte +0 is always set to 5 once the dungeon step succeeds.
                ctx.R0 = (0x00000005u);
                Memory.Write8(ctx.R4, (byte)ctx.R0);

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000008
                {
                    // RandInt receives 8. Its result is added as a byte offset to the table at
                    // 0x08109984, and the byte read there becomes entry +1.
                    uint res = (0x00000008u);
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830931;
                Funcs.RandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830930u)) return;
                // Add // Signed = 0, Unsigned = 0 Rd r1, Ra pc, Rb 0x00000000
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                // This is the PC-relative literal resolved to a fixed address, so moving the table
                // also means changing this constant.
                ctx.R1 = 0x08109984;

                // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb r1
                ctx.R0 = ctx.R0 + ctx.R1;

                // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000000
                ctx.R0 = Memory.Read8(ctx.R0, 671229954u);
                Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);

                // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000002
                {
                    // Only a drawn value of 2 consults GetRescueTeamRank. Other values stay in
                    // entry +1 unchanged.
                    uint a = ctx.R0;
                    uint b = (0x00000002u);
                    uint res = a - b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Bne // Cond: NE
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134830947;
                    Funcs.GetRescueTeamRank(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830946u)) return;

                    // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low byte of the rank is kept. If it is zero, that zero overwrites
                    // entry +1, because R0 is 0 at the store.
                    ctx.R0 = ctx.R0 << 24;

                    // Lsr // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                    ctx.R0 = ctx.R0 >> 24;

                    // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000000
                    {
                        uint a = ctx.R0;
                        uint b = (0x00000000u);
                        ctx.Z = (a - b) == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ (a - b))) & 0x80000000u) != 0;
                    }
                    //Bne // Cond: NE
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Strb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000001
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
                    }
                }

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000000
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                {
                    // Entry byte +2 is cleared on every success path.
                    uint res = (0x00000000u);
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.R0 = res;
                }

                // Strb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000002
                Memory.Write8(ctx.R4 + 2, (byte)ctx.R0);

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830965;
                Funcs.Rand32Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830964u)) return;

                // Ldr // Signed = 0, Unsigned = 0 Rd r1, Rn 0x00FFFFFF
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 2, 0, 1);
                // The mask keeps the low 24 bits, so entry +8 lies in 0..0xFFFFFF (0..16,777,215).
                ctx.R1 = (0x00FFFFFFu);

                // And // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                ctx.R1 = ctx.R1 & ctx.R0;

                // Str // Signed = 0, Unsigned = 0 Rd r1, Ra r4, Rb 0x00000008
                Memory.Write32(ctx.R4 + 8, ctx.R1);

                // Mov // Signed = 0, Unsigned = 0 Rd r7, Rn 0x00000000
                ctx.R7 = (0x00000000u);

                // Mov // Signed = 0, Unsigned = 0 Rd r5, Rn 0x00000001
                ctx.R5 = (0x00000001u);

                // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000004
                ctx.R0 = ctx.R4 + 0x00000004;
                // R8 keeps entry+4 and R9 keeps entry+18 across calls. Both are pushed at entry
                // and restored at exit, so they survive the BL calls below.
                ctx.R8 = ctx.R0;

                // Mov // Signed = 0, Unsigned = 0 Rd r1, Rn 0x00000012
                ctx.R1 = (0x00000012u);

                // Add // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r4
                {
                    uint a = ctx.R1;
                    uint b = ctx.R4;
                    uint res = a + b;
                    ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                    ctx.R1 = res;
                }
                ctx.R9 = ctx.R1;
                // R6 walks a halfword list at the bottom of the frame, and R7 counts entries. The
                // IDs tested are 1..423, so at most 423 × 2 = 846 bytes are written, which stays
                // within the 848-byte frame.
                ctx.R6 = (ctx.R13 + 0x00000000);
                while (true) {
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Events are serviced on every pass, because this loop makes 423 calls.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

                    // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r5, Rs 0x00000010
                    ctx.R0 = ctx.R5 << 16;

                    // Asr // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000010
                    {
                        // Shifting left 16 and then arithmetic right 16 sign-extends bits 0..15.
                        // IDs 1..423 pass through unchanged.
                        uint res = (uint)((int)ctx.R0 >> 16);
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = (ctx.R0 & 0x00008000u) != 0;
                        ctx.R0 = res;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134830995;
                    Funcs.sub_803C110(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830994u)) return;

                    // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;

                    // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000000
                    ctx.Z = ctx.R0 == 0;

                    // Beq // Cond: EQ
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);

                        // Strh // Signed = 0, Unsigned = 0 Rd r5, Ra r6, Rb 0x00000000
                        Memory.Write16(ctx.R6, (ushort)ctx.R5);

                        // Add // Signed = 0, Unsigned = 0 Rd r6, Ra r6, Rb 0x00000002
                        ctx.R6 = ctx.R6 + 0x00000002;

                        // Add // Signed = 0, Unsigned = 0 Rd r7, Ra r7, Rb 0x00000001
                        ctx.R7 = ctx.R7 + 0x00000001;
                    }

                    // Add // Signed = 0, Unsigned = 0 Rd r5, Ra r5, Rb 0x00000001
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // The loop continues while R5 ≤ 0x1A7 (423) as a signed compare. It stops
                    // after ID 423 has been tested.
                    ctx.R5 = ctx.R5 + 0x00000001;

                    // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x000001A7
                    ctx.R0 = (0x000001A7u);

                    // Cmp // Signed = 0, Unsigned = 0 Rd r5, Ra r5, Rb r0
                    {
                        uint a = ctx.R5;
                        uint b = ctx.R0;
                        uint res = a - b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                    }
                    //Ble // Cond: LE
                    if (!(!ctx.Z && ctx.N == ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue; }
                    break;
                }
                // Cmp // Signed = 0, Unsigned = 0 Rd r7, Ra r7, Rb 0x00000000
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // An empty list takes the fixed fallback: entry +12 = 0x10 (16) and entry +14 =
                // 0x91 << 1 = 0x122 (290).
                ctx.Z = ctx.R7 == 0;
                //Beq // Cond: EQ
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r7, Rb 0x00000000
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // RandInt receives the list length. Only slots 0..R7-1 were written in
                        // this call, so the returned index must lie in that range to read a
                        // collected ID. The index is doubled because each slot is a halfword.
                        uint a = ctx.R7;
                        uint b = (0x00000000u);
                        uint res = a + b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < a;
                        ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                        ctx.R0 = res;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831025;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831024u)) return;

                    // Ldrh // Signed = 0, Unsigned = 0 Rd r0, Ra r13, Rb r0
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 473439288u);
                    Memory.Write16(ctx.R4 + 12, (ushort)ctx.R0);

                    // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r7, Rb 0x00000000
                    {
                        uint a = ctx.R7;
                        uint b = (0x00000000u);
                        uint res = a + b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < a;
                        ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                        ctx.R0 = res;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // This is a second independent draw, so entry +14 can equal entry +12. The
                    // jump to L0 skips the fallback values.
                    ctx.R14 = 134831039;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831038u)) return;

                    // Ldrh // Signed = 0, Unsigned = 0 Rd r0, Ra r13, Rb r0
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R0 = Loads.Halfword(ctx.R0, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000010
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = (0x00000010u);

                // Strh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000C
                Memory.Write16(ctx.R4 + 12, (ushort)ctx.R0);

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000091
                ctx.R0 = (0x00000091u);

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000001
                ctx.R0 = ctx.R0 << 1;
L0: ;

                // Strh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000E
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 0);
                // L0 joins both paths. R0 holds either the drawn ID or 290.
                Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);

                // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000001
                ctx.R0 = Memory.Read8(ctx.R4 + 1, 100664832u);

                // Sub // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000001
                ctx.R0 = ctx.R0 - 0x00000001;

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                ctx.R0 = ctx.R0 << 24;

                // Lsr // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                ctx.R0 = ctx.R0 >> 24;

                // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000001
                {
                    // The byte subtraction wraps, so 0 - 1 becomes 255. Only stored values 1 and 2
                    // give a result ≤ 1 and keep a separate entry +14. Any other value, including
                    // 0, copies entry +12 into entry +14.
                    uint a = ctx.R0;
                    uint b = (0x00000001u);
                    uint res = a - b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Bls // Cond: LS
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);

                    // Ldrh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000C
                    ctx.R0 = Loads.Halfword(ctx.R4 + 12, 2032171296u);

                    // Strh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000E
                    Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);
                }

                // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000004
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The byte at entry +4 goes to sub_8095F28. Its full return value is stored as a
                // byte at entry +16 before the low byte is tested.
                ctx.R0 = Memory.Read8(ctx.R4 + 4, 4187683226u);

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831093;
                Funcs.sub_8095F28(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831092u)) return;

                // Strb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000010
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                Memory.Write8(ctx.R4 + 16, (byte)ctx.R0);

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                ctx.R0 = ctx.R0 << 24;

                // Lsr // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000018
                ctx.R0 = ctx.R0 >> 24;

                // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000000
                {
                    uint a = ctx.R0;
                    uint b = (0x00000000u);
                    uint res = a - b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Bne // Cond: NE
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // A zero low byte resets entry +1 to 0 (R0 is 0 here) and copies entry +12
                    // into entry +14. It then calls sub_803C37C with R0 = entry+4, R1 = 0 and R2 =
                    // entry+16.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 2, 0);

                    // Strb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000001
                    Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);

                    // Ldrh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000C
                    ctx.R0 = Loads.Halfword(ctx.R4 + 12, 471997474u);

                    // Strh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000E
                    Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);

                    // Add // Signed = 0, Unsigned = 0 Rd r2, Ra r4, Rb 0x00000010
                    ctx.R2 = ctx.R4;

                    // Add // Signed = 0, Unsigned = 0 Rd r2, Ra r2, Rb 0x00000010
                    {
                        uint a = ctx.R2;
                        uint b = (0x00000010u);
                        uint res = a + b;
                        ctx.C = res < a;
                        ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                        ctx.R2 = res;
                    }

                    // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn r8
                    ctx.R0 = ctx.R8;

                    // Mov // Signed = 0, Unsigned = 0 Rd r1, Rn 0x00000000
                    {
                        uint res = (0x00000000u);
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.R1 = res;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831121;
                    Funcs.sub_803C37C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831120u)) return;
                }

                // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000004
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 4, 4202691199u);

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831127;
                // GetMaxItemsAllowed takes the byte at entry +4. A zero result only matters when
                // entry +1 is 4.
                Funcs.GetMaxItemsAllowed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831126u)) return;

                // Mov // Signed = 0, Unsigned = 0 Rd r1, Rn r0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;

                // Cmp // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb 0x00000000
                {
                    uint a = ctx.R1;
                    uint b = (0x00000000u);
                    uint res = a - b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Bne // Cond: NE
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                    // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000001
                    ctx.R0 = Memory.Read8(ctx.R4 + 1, 3506622722u);

                    // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000004
                    {
                        uint a = ctx.R0;
                        uint b = (0x00000004u);
                        uint res = a - b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                    }
                    //Bne // Cond: NE
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Strb // Signed = 0, Unsigned = 0 Rd r1, Ra r4, Rb 0x00000001
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                        // R1 still holds the zero result, so entry +1 becomes 0, and entry +14 is
                        // again copied from entry +12.
                        Memory.Write8(ctx.R4 + 1, (byte)ctx.R1);

                        // Ldrh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000C
                        ctx.R0 = Loads.Halfword(ctx.R4 + 12, 2019653729u);

                        // Strh // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x0000000E
                        Memory.Write16(ctx.R4 + 14, (ushort)ctx.R0);
                    }
                }
                // Each pass rereads entry +1 and calls sub_803C37C with R0 = entry+4 and R2 =
                // entry+18. Passes repeat until the byte at +18 differs from the byte at +16.
                while (true) {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }

                    // Ldrb // Signed = 0, Unsigned = 0 Rd r1, Ra r4, Rb 0x00000001
                    ctx.R1 = Memory.Read8(ctx.R4 + 1, 1179272778u);

                    // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn r8
                    ctx.R0 = ctx.R8;

                    // Mov // Signed = 0, Unsigned = 0 Rd r2, Rn r9
                    ctx.R2 = ctx.R9;

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831155;
                    Funcs.sub_803C37C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831154u)) return;

                    // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000010
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // This compares the byte stored at +16 earlier with the byte at +18 written
                    // through R9.
                    ctx.R0 = Memory.Read8(ctx.R4 + 16, 1116226184u);

                    // Ldrb // Signed = 0, Unsigned = 0 Rd r1, Ra r4, Rb 0x00000012
                    ctx.R1 = Memory.Read8(ctx.R4 + 18, 3505836278u);

                    // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb r1
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R1;
                        uint res = a - b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                    }
                    //Bne // Cond: NE
                    if (!ctx.Z) {
                    break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000000
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                // Entry +19 is cleared before the final dispatch. Callees below may set it again.
                ctx.R0 = (0x00000000u);

                // Strb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000013
                Memory.Write8(ctx.R4 + 19, (byte)ctx.R0);

                // Ldrb // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000001
                ctx.R0 = Memory.Read8(ctx.R4 + 1, 3492139045u);

                // Cmp // Signed = 0, Unsigned = 0 Rd r0, Ra r0, Rb 0x00000002
                {
                    // The final dispatch depends on entry +1. Value 1 draws from bits 4..6, value
                    // 2 from bits 12..13, and values 3 and 4 from bits 8..10. Values 0 and above 4
                    // take no extra call and go to L7.
                    uint a = ctx.R0;
                    uint b = (0x00000002u);
                    uint res = a - b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Beq // Cond: EQ
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R0;
                        uint b = (0x00000002u);
                        uint res = a - b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                    }
                    //Bgt // Cond: GT
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint a = ctx.R0;
                            uint b = (0x00000001u);
                            uint res = a - b;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = a >= b;
                            ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                        }
                        //Beq // Cond: EQ
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R0;
                        uint b = (0x00000004u);
                        uint res = a - b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                    }
                    //Bgt // Cond: GT
                    if (!ctx.Z && ctx.N == ctx.V) {
                        // Values above 4 skip the extra call. Values 3 and 4 fall through to the
                        // draw below.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831191;
                    Funcs.Rand32Bit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831190u)) return;

                    // Mov // Signed = 0, Unsigned = 0 Rd r1, Rn r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                    // The mask 0xE0 << 3 = 0x700 keeps bits 8..10, which gives 8 outcomes. An
                    // outcome of 0x300 calls sub_803C610 (L6). Larger outcomes go to L4 and
                    // smaller ones to L3.
                    ctx.R1 = ctx.R0;

                    // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x000000E0
                    ctx.R0 = (0x000000E0u);

                    // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000003
                    ctx.R0 = ctx.R0 << 3;

                    // And // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                    ctx.R1 = ctx.R1 & ctx.R0;

                    // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x000000C0
                    ctx.R0 = (0x000000C0u);

                    // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000002
                    ctx.R0 = ctx.R0 << 2;

                    // Cmp // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                    ctx.Z = (ctx.R1 - ctx.R0) == 0;
                    //Beq // Cond: EQ
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L6;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint res = a - b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                    }
                    //Bgt // Cond: GT
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                    L1: ;

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831217;
                    Funcs.Rand32Bit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831216u)) return;

                    // Mov // Signed = 0, Unsigned = 0 Rd r1, Rn r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // The mask 0x70 keeps bits 4..6, which gives 8 outcomes. 0x10 calls
                    // sub_803C3E0, 0x30 calls sub_803C45C, and the other six call nothing.
                    ctx.R1 = ctx.R0;

                    // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000070
                    ctx.R0 = (0x00000070u);

                    // And // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                    ctx.R1 = ctx.R1 & ctx.R0;

                    // Cmp // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb 0x00000010
                    ctx.Z = (ctx.R1 - 0x00000010u) == 0;
                    //Beq // Cond: EQ
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint a = ctx.R1;
                            uint b = (0x00000030u);
                            uint res = a - b;
                            ctx.Z = res == 0;
                            ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                        }
                        //Beq // Cond: EQ
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }

                    // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000000
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Every dispatch callee receives the entry pointer in R0.
                        uint a = ctx.R4;
                        uint b = (0x00000000u);
                        uint res = a + b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < a;
                        ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                        ctx.R0 = res;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831239;
                    Funcs.sub_803C3E0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831238u)) return;

                    // Branch // Signed = 0, Unsigned = 0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                    L2: ;

                    // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000000
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint a = ctx.R4;
                        uint b = (0x00000000u);
                        uint res = a + b;
                        ctx.N = (int)res < 0;
                        ctx.Z = res == 0;
                        ctx.C = res < a;
                        ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                        ctx.R0 = res;
                    }

                    // Bl // Signed = 0, Unsigned = 0 Rd r0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134831247;
                    Funcs.sub_803C45C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831246u)) return;

                    // Branch // Signed = 0, Unsigned = 0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831253;
                Funcs.Rand32Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831252u)) return;

                // Mov // Signed = 0, Unsigned = 0 Rd r1, Rn 0x000000C0
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // 0xC0 << 6 = 0x3000 keeps bits 12..13, which gives 4 outcomes. Only 0x1000 (0x80
                // << 5) calls sub_803C4F0.
                ctx.R1 = (0x000000C0u);

                // Lsl // Signed = 0, Unsigned = 0 Rd r1, Rm r1, Rs 0x00000006
                ctx.R1 = ctx.R1 << 6;

                // And // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                ctx.R1 = ctx.R1 & ctx.R0;

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000080
                ctx.R0 = (0x00000080u);

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000005
                ctx.R0 = ctx.R0 << 5;

                // Cmp // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint res = a - b;
                    ctx.Z = res == 0;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Bne // Cond: NE
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }

                // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000000
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = (0x00000000u);
                    uint res = a + b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < a;
                    ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                    ctx.R0 = res;
                }

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831273;
                Funcs.sub_803C4F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831272u)) return;

                // Branch // Signed = 0, Unsigned = 0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
                L3: ;

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000080
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0x80 << 1 = 0x100. Among the outcomes below 0x300, only this one reaches
                // sub_803C580.
                ctx.R0 = (0x00000080u);

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000001
                ctx.R0 = ctx.R0 << 1;

                // Cmp // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint res = a - b;
                    ctx.Z = res == 0;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Beq // Cond: EQ
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
                L4: ;

                // Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x000000C0
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0xC0 << 3 = 0x600. Among the outcomes above 0x300, only this one reaches
                // sub_803C580. Together with 0x100, that is 2 of the 8 outcomes.
                ctx.R0 = (0x000000C0u);

                // Lsl // Signed = 0, Unsigned = 0 Rd r0, Rm r0, Rs 0x00000003
                ctx.R0 = ctx.R0 << 3;

                // Cmp // Signed = 0, Unsigned = 0 Rd r1, Ra r1, Rb r0
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint res = a - b;
                    ctx.Z = res == 0;
                    ctx.V = (int)(((a ^ b) & (a ^ res)) & 0x80000000u) != 0;
                }
                //Bne // Cond: NE
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L7;
                }
                L5: ;

                // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000000
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = (0x00000000u);
                    uint res = a + b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < a;
                    ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                    ctx.R0 = res;
                }

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831299;
                Funcs.sub_803C580(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831298u)) return;

                // Branch // Signed = 0, Unsigned = 0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
                L6: ;

                // Add // Signed = 0, Unsigned = 0 Rd r0, Ra r4, Rb 0x00000000
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = (0x00000000u);
                    uint res = a + b;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < a;
                    ctx.V = (int)(((a ^ res) & (b ^ res)) & 0x80000000u) != 0;
                    ctx.R0 = res;
                }

                // Bl // Signed = 0, Unsigned = 0 Rd r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134831307;
                Funcs.sub_803C610(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831306u)) return;
                L7: ;

                //Mov // Signed = 0, Unsigned = 0 Rd r0, Rn 0x00000001
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Every path that passed the dungeon check returns 1, whether or not a dispatch
                // callee ran.
                ctx.R0 = (0x00000001u);
L8: ;

                // Mov // Signed = 0, Unsigned = 0 Rd r3, Rn 0x000000D4
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
                ctx.R3 = (0x000000D4u);

                // Lsl // Signed = 0, Unsigned = 0 Rd r3, Rm r3, Rs 0x00000002
                {
                    uint res = ctx.R3 << 2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = (ctx.R3 & 0x40000000u) != 0;
                    ctx.R3 = res;
                }

                // Add // Signed = 0, Unsigned = 1 Rd r13, Ra r13, Rb r3
                ctx.R13 = ctx.R13 + ctx.R3;

                // Pop // Signed = 0, Unsigned = 1
                {
                    uint addr = ctx.R13 + 0;
            
                    ctx.R3 = Memory.Read32(addr, 1184974497u);
                    ctx.R4 = Memory.Read32(addr+0x4, 1184974497u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);

                    ctx.R13 += 8;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;

                // Pop // Signed = 0, Unsigned = 1
                {
                    uint addr = ctx.R13 + 0;
            
                    ctx.R4 = Memory.Read32(addr, 1191724808u);
                    ctx.R5 = Memory.Read32(addr+0x4, 1191724808u);
                    ctx.R6 = Memory.Read32(addr+0x8, 1191724808u);
                    ctx.R7 = Memory.Read32(addr+0xC, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);

                    ctx.R13 += 16;
                }

                // Pop // Signed = 0, Unsigned = 1
                {
                    uint addr = ctx.R13 + 0;
            
                    // The saved LR is popped into R1, so R1 is overwritten on return while R0
                    // keeps the result.
                    ctx.R1 = Memory.Read32(addr, 0u);
                    ctx.R13 += 4;
                }
                var return_target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (int)(ctx.R1 & 1) != 0);
                // A target equal to the entry LR returns normally to the caller. Any other target
                // is either rejected or dispatched as an indirect jump.
                if ((ctx.R1 & ~1U) != return_address) {
                        // Unsigned subtraction makes targets below 134830890 wrap to large values,
                        // so one compare covers both bounds of the 0x1B4-byte range. A target
                        // inside it raises JumpError instead of being dispatched.
                        if ((return_target & ~1U) - 134830890u < 0x1B4) {
                            throw Recomp.JumpError("GenerateMailJobInfo", 134831324u, return_target);
                        }
                        Recomp.IndirectJump(ctx, return_target);
                    }
            }
        }
    }

}
