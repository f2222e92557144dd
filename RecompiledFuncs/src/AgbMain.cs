/*
 * Runs a fixed setup sequence on the emulated machine, with all state passing through the shared
 * RecompContext registers and flags, the emulated Memory, and Scheduler.Cycles. It saves R4, R5
 * and R14 on the emulated stack and writes constant values to a run of memory-mapped halfwords. It
 * then runs four block transfers through CpuSet, each guarded by a size check, and calls a chain
 * of setup routines before GameLoop_Async and finally Hang. Before each stretch of code,
 * Scheduler.Cycles is charged an estimated cost. Each call stores a return address in R14, and
 * afterwards the method checks Recomp.IsUnwinding, so an unwind either resumes at that call site
 * or makes this method return at once.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static System.Math;
using static RecompiledFuncs.Funcs;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // AgbMain
            public static void AgbMain(RecompContext ctx) {
                // Charges the entry cost, then lets pending scheduler events run. Cycles are
                // compared against NextEvent only here, at entry; later blocks only add to the
                // count.
                Scheduler.Cycles += 20 + ROMFetch(16, 18, 13, 17, 3);
                if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Saves R4, R5 and R14 as three consecutive words just below the caller's stack
                // pointer, with R4 at the lowest address. The method later reuses R4 and R5 as
                // scratch registers.
                uint _tmp = ctx.R13;
                uint _tmp_3 = _tmp - 12;
                Memory.Write32(_tmp_3, ctx.R4);
                Memory.Write32(_tmp_3 + 4, ctx.R5);
                Memory.Write32(_tmp_3 + 8, ctx.R14);
                // The three stores are consecutive words, and SequentialSaving's result is
                // deducted from the cycle count charged for them.
                Scheduler.Cycles -= SequentialSaving(_tmp_3, 3);
                ctx.R13 = _tmp - 12;
                // Reserves another 12 bytes of locals, for a 24-byte frame. The word at R13 is
                // used as a zero source for CpuSet, and R13+4 holds a 6-byte buffer for memcpy.
                ctx.R13 -= 12;
                // Writes the constant 16404 as a halfword to 67109380, moving it through R0 as the
                // emitted code does.
                ctx.R1 = 67109380;
                ctx.R2 = 16404;
                ctx.R0 = ctx.R2;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                // Four read-modify-write passes follow, each on the halfword at base+10, for bases
                // 67109040, 67109052, 67109064 and 67109076. These give addresses 67109050,
                // 67109062, 67109074 and 67109086, 12 bytes apart. Each pass first ANDs with
                // 50687, which clears bits 9, 11, 12 and 13. It then ANDs with 32767, which clears
                // bit 15, and finally reads the halfword again. The two masks are written
                // separately and in this order.
                ctx.R1 = 67109040;
                ctx.R2 = Loads.Halfword(ctx.R1 + 10,  471866400);
                ctx.R4 = 50687;
                ctx.R0 = ctx.R4;
                ctx.R0 &= ctx.R2;
                Memory.Write16(ctx.R1 + 10, (ushort)(ctx.R0));
                ctx.R2 = Loads.Halfword(ctx.R1 + 10,  471342104);
                ctx.R3 = 32767;
                ctx.R0 = ctx.R3;
                ctx.R0 &= ctx.R2;
                Memory.Write16(ctx.R1 + 10, (ushort)(ctx.R0));
                ctx.R0 = Loads.Halfword(ctx.R1 + 10, 2303363402);
                ctx.R1 += 12;
                ctx.R2 = Loads.Halfword(ctx.R1 + 10,  1074806800);
                ctx.R0 = ctx.R4;
                ctx.R0 &= ctx.R2;
                Memory.Write16(ctx.R1 + 10, (ushort)(ctx.R0));
                ctx.R2 = Loads.Halfword(ctx.R1 + 10,  1074806800);
                ctx.R0 = ctx.R3;
                ctx.R0 &= ctx.R2;
                Memory.Write16(ctx.R1 + 10, (ushort)(ctx.R0));
                ctx.R0 = Loads.Halfword(ctx.R1 + 10, 2303363402);
                ctx.R1 += 12;
                ctx.R2 = Loads.Halfword(ctx.R1 + 10,  1074806800);
                ctx.R0 = ctx.R4;
                ctx.R0 &= ctx.R2;
                Memory.Write16(ctx.R1 + 10, (ushort)(ctx.R0));
                ctx.R2 = Loads.Halfword(ctx.R1 + 10,  1074806800);
                ctx.R0 = ctx.R3;
                ctx.R0 &= ctx.R2;
                Memory.Write16(ctx.R1 + 10, (ushort)(ctx.R0));
                ctx.R0 = Loads.Halfword(ctx.R1 + 10, 2302773569);
                ctx.R0 = 67109076;
                ctx.R1 = Loads.Halfword(ctx.R0 + 10,  2168750404);
                // The last pass ANDs straight into R4 and R3, so the mask constants do not survive
                // past here. R4 is reloaded before its next use.
                ctx.R4 &= ctx.R1;
                Memory.Write16(ctx.R0 + 10, (ushort)(ctx.R4));
                ctx.R1 = Loads.Halfword(ctx.R0 + 10,  2168684867);
                ctx.R3 &= ctx.R1;
                Memory.Write16(ctx.R0 + 10, (ushort)(ctx.R3));
                ctx.R0 = Loads.Halfword(ctx.R0 + 10, 1263946582);
                ctx.R0 = 33799172;
                ctx.R3 = 33796152;
                // Byte length of the first region: 33799172 - 33796152 = 3020.
                ctx.R2 = ctx.R0 - ctx.R3;
                {
                    // Compares R2 with zero. V is always false when the subtrahend is 0, so the
                    // branch below reduces to Z || N. The transfer is skipped when the length is
                    // zero or negative as a signed value.
                    uint _v1_5 = ctx.R2;
                    uint _v2_5 = 0;
                    uint _result_5 = _v1_5 - _v2_5;
                    ctx.N = ((int)(_result_5) < 0);
                    ctx.Z = ((uint)(_result_5) == 0);
                    ctx.V = ((((_v1_5 ^ _v2_5) & (_v1_5 ^ _result_5)) & 0x80000000) != 0); 
                }
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + ROMFetch(8, 1, 1, 0, 1);
                    // Sets up CpuSet with R0 = 136773632 as the source and R1 = R3 = 33796152 as
                    // the destination. R2 becomes the length with its top 9 bits cleared, divided
                    // by 4 (3020 -> 755), then ORed with 128<<19 = 67108864, giving 67109619.
                    ctx.R0 = 136773632;
                    ctx.R2 <<= 9;
                    ctx.R2 >>= 11;
                    ctx.R1 = 128;
                    ctx.R1 <<= 19;
                    ctx.R2 |= ctx.R1;
                    // Adding zero copies R3 into R1 and sets the flags from it; C and V are always
                    // false here.
                    uint _v1_6 = ctx.R3;
                    uint _v2_6 = 0;
                    uint _result_6 = _v1_6 + _v2_6;
                    ctx.N = ((int)(_result_6) < 0);
                    ctx.Z = ((uint)(_result_6) == 0);
                    ctx.C = ((uint)(_result_6) < _v1_6); 
                    ctx.V = ((~(_v1_6 ^ _v2_6) & (_v1_6 ^ _result_6) & 0x80000000) != 0); 
                    ctx.R1 = _result_6;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 is the resume point plus one (134263717). TryResumeAt below receives the
                    // even address, 134263716.
                    ctx.R14 = 134263717;
                    CpuSet(ctx);
                    // If an unwind is under way and cannot resume at this call site, the method
                    // returns at once and the unwind passes on to its caller.
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263716)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + ROMFetch(4, 2, 1, 1, 1);
                // Second region: 33796152 - 33554432 = 241720 bytes, which goes through the same
                // non-positive check.
                ctx.R0 = 33796152;
                ctx.R1 = 33554432;
                ctx.R2 = ctx.R0 - ctx.R1;
                {
                    uint _v1_8 = ctx.R2;
                    uint _v2_8 = 0;
                    uint _result_8 = _v1_8 - _v2_8;
                    ctx.N = ((int)(_result_8) < 0);
                    ctx.Z = ((uint)(_result_8) == 0);
                    ctx.V = ((((_v1_8 ^ _v2_8) & (_v1_8 ^ _result_8)) & 0x80000000) != 0); 
                }
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += ROMFetch(8, 1, 1, 0, 0);
                    // Stores a zero word at R13 and passes R13 in R0 as the source, so the
                    // destination R1 = 33554432 is filled from that word. R2 = 241720/4 = 60430,
                    // ORed with 160<<19 = 83886080 (bits 24 and 26), giving 83946510.
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R2 <<= 9;
                    ctx.R2 >>= 11;
                    ctx.R0 = 160;
                    uint _tmp_10 = ctx.R0 << 19;
                    // C takes bit 13 of R0, the last bit shifted out by a left shift of 19. For
                    // 160 that bit is 0, so C ends up false.
                    ctx.C = ((ctx.R0 & 0x2000) != 0);
                    ctx.R0 = _tmp_10;
                    uint _result_10 = ctx.R2 | ctx.R0;
                    ctx.N = ((int)(_result_10) < 0);
                    ctx.Z = ((uint)(_result_10) == 0);
                    ctx.R2 = _result_10;
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134263747;
                    CpuSet(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263746)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + ROMFetch(4, 2, 1, 1, 1);
                // Third region: 50339696 - 50338648 = 1048 bytes. It is copied from 136783652 to
                // R3 = 50338648 with R2 = 262 | 67108864 = 67109126.
                ctx.R0 = 50339696;
                ctx.R3 = 50338648;
                ctx.R2 = ctx.R0 - ctx.R3;
                {
                    uint _v1_12 = ctx.R2;
                    uint _v2_12 = 0;
                    uint _result_12 = _v1_12 - _v2_12;
                    ctx.N = ((int)(_result_12) < 0);
                    ctx.Z = ((uint)(_result_12) == 0);
                    ctx.V = ((((_v1_12 ^ _v2_12) & (_v1_12 ^ _result_12)) & 0x80000000) != 0); 
                }
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + ROMFetch(8, 1, 1, 0, 1);
                    ctx.R0 = 136783652;
                    ctx.R2 <<= 9;
                    ctx.R2 >>= 11;
                    ctx.R1 = 128;
                    ctx.R1 <<= 19;
                    ctx.R2 |= ctx.R1;
                    uint _v1_13 = ctx.R3;
                    uint _v2_13 = 0;
                    uint _result_13 = _v1_13 + _v2_13;
                    ctx.N = ((int)(_result_13) < 0);
                    ctx.Z = ((uint)(_result_13) == 0);
                    ctx.C = ((uint)(_result_13) < _v1_13); 
                    ctx.V = ((~(_v1_13 ^ _v2_13) & (_v1_13 ^ _result_13) & 0x80000000) != 0); 
                    ctx.R1 = _result_13;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134263775;
                    CpuSet(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263774)) {
                        return;
                    }
                }
                Scheduler.Cycles += 2 + ROMFetch(4, 2, 1, 1, 1);
                // Fourth region: 50338648 - 50331648 = 7000 bytes. It is filled from the zero word
                // at R13 into 50331648 with R2 = 1750 | 83886080 = 83887830.
                ctx.R0 = 50338648;
                ctx.R1 = 50331648;
                ctx.R2 = ctx.R0 - ctx.R1;
                {
                    uint _v1_15 = ctx.R2;
                    uint _v2_15 = 0;
                    uint _result_15 = _v1_15 - _v2_15;
                    ctx.N = ((int)(_result_15) < 0);
                    ctx.Z = ((uint)(_result_15) == 0);
                    ctx.V = ((((_v1_15 ^ _v2_15) & (_v1_15 ^ _result_15)) & 0x80000000) != 0); 
                }
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += ROMFetch(8, 1, 1, 0, 0);
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R2 <<= 9;
                    ctx.R2 >>= 11;
                    ctx.R0 = 160;
                    uint _tmp_17 = ctx.R0 << 19;
                    ctx.C = ((ctx.R0 & 0x2000) != 0);
                    ctx.R0 = _tmp_17;
                    uint _result_17 = ctx.R2 | ctx.R0;
                    ctx.N = ((int)(_result_17) < 0);
                    ctx.Z = ((uint)(_result_17) == 0);
                    ctx.R2 = _result_17;
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134263805;
                    CpuSet(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263804)) {
                        return;
                    }
                }
                // Writes zero to the four halfwords 67108928 through 67108934. R2 stays 0 for the
                // byte store further down.
                Scheduler.Cycles += 12 + ROMFetch(18, 24, 20, 7, 7);
                ctx.R0 = 67108928;
                ctx.R2 = 0;
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                ctx.R0 += 2;
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                ctx.R0 += 2;
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                ctx.R0 += 2;
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                // Writes 16191 to 67108936 and 61 to 67108938.
                ctx.R1 = 67108936;
                ctx.R3 = 16191;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 += 2;
                ctx.R0 = 61;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R3 = 33740796;
                // R1 becomes 67108944. The value 15426 is written there, read back, and copied
                // into 33740796, so the halfword in RAM holds whatever the location returned.
                ctx.R1 += 6;
                ctx.R4 = 15426;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R0 = Loads.Halfword(ctx.R1,  822227202);
                Memory.Write16(ctx.R3, (ushort)(ctx.R0));
                // Writes 1546 to 67108946, then a zero byte (from R2) to 33740798.
                ctx.R1 += 2;
                ctx.R3 = 1546;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R0 = 33740798;
                Memory.Write8(ctx.R0, (byte)(ctx.R2));
                // Steps back to 67108946 - 74 = 67108872. It then writes 11264 (176<<6), 11521,
                // 11786 and 12043 to the halfwords 67108872 through 67108878.
                ctx.R1 -= 74;
                ctx.R4 = 176;
                ctx.R4 <<= 6;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 += 2;
                ctx.R2 = 11521;
                ctx.R0 = ctx.R2;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 += 2;
                ctx.R3 = 11786;
                ctx.R0 = ctx.R3;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 += 2;
                ctx.R4 = 12043;
                ctx.R0 = ctx.R4;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                // R5 = 128<<19 = 67108864 receives 32704 now. It is written again after the setup
                // calls, so the code relies on every callee in between leaving R5 unchanged.
                ctx.R5 = 128;
                ctx.R5 <<= 19;
                ctx.R1 = 32704;
                uint _v1_19 = ctx.R1;
                uint _v2_19 = 0;
                uint _result_19 = _v1_19 + _v2_19;
                ctx.C = ((uint)(_result_19) < _v1_19); 
                ctx.V = ((~(_v1_19 ^ _v2_19) & (_v1_19 ^ _result_19) & 0x80000000) != 0); 
                ctx.R0 = _result_19;
                Memory.Write16(ctx.R5, (ushort)(ctx.R0));
                // Loads 1 into R0 with N and Z set from it, as the argument to sub_800CDA8.
                uint _result_21 = 1;
                ctx.N = ((int)(_result_21) < 0);
                ctx.Z = ((uint)(_result_21) == 0);
                ctx.R0 = _result_21;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263913;
                sub_800CDA8(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263912)) {
                    return;
                }
                // Each call site charges the cost of the instruction after the returning call,
                // then the cost of the next call instruction, then sets R14 and performs the same
                // unwind check.
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263917;
                sub_800B540(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263916)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263921;
                InitFlash(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263920)) {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                // R4 = R13+4, the 6-byte local buffer. memcpy receives destination R0 = R4, source
                // R1 = 134978545 and length R2 = 6.
                ctx.R4 = ctx.R13 + 4;
                ctx.R1 = 134978545;
                uint _v1_23 = ctx.R4;
                uint _v2_23 = 0;
                uint _result_23 = _v1_23 + _v2_23;
                ctx.C = ((uint)(_result_23) < _v1_23); 
                ctx.V = ((~(_v1_23 ^ _v2_23) & (_v1_23 ^ _result_23) & 0x80000000) != 0); 
                ctx.R0 = _result_23;
                uint _result_24 = 6;
                ctx.N = ((int)(_result_24) < 0);
                ctx.Z = ((uint)(_result_24) == 0);
                ctx.R2 = _result_24;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263933;
                memcpy(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263932)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Passes the same buffer to SeedRng. It reads the address back from R4, which
                // relies on memcpy preserving R4.
                uint _v1_25 = ctx.R4;
                uint _v2_25 = 0;
                uint _result_25 = _v1_25 + _v2_25;
                ctx.N = ((int)(_result_25) < 0);
                ctx.Z = ((uint)(_result_25) == 0);
                ctx.C = ((uint)(_result_25) < _v1_25); 
                ctx.V = ((~(_v1_25 ^ _v2_25) & (_v1_25 ^ _result_25) & 0x80000000) != 0); 
                ctx.R0 = _result_25;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263939;
                SeedRng(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263938)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263943;
                // From here to InitGraphics the calls take no register arguments, so the order of
                // the calls is all that this stretch sets up.
                InitSprites(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263942)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263947;
                nullsub_9(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263946)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263951;
                nullsub_6(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263950)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263955;
                InitInput(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263954)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263959;
                InitBGPaletteBuffer(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263958)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263963;
                WindowBgBufferInit(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263962)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263967;
                InitFileSystem(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263966)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263971;
                LoadCharmaps(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263970)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263975;
                ResetScheduledMemCopies(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263974)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263979;
                InitGraphics(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263978)) {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // SetInterruptCallback receives R0 = 1 and R1 = 134270549.
                ctx.R1 = 134270549;
                uint _result_31 = 1;
                ctx.N = ((int)(_result_31) < 0);
                ctx.Z = ((uint)(_result_31) == 0);
                ctx.R0 = _result_31;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263987;
                SetInterruptCallback(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263986)) {
                    return;
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
                // Rewrites the halfword at R5 (67108864) with 32576. Compared with the earlier
                // 32704, this value differs only in bit 7, which is now clear.
                ctx.R2 = 32576;
                uint _v1_33 = ctx.R2;
                uint _v2_33 = 0;
                uint _result_33 = _v1_33 + _v2_33;
                ctx.N = ((int)(_result_33) < 0);
                ctx.Z = ((uint)(_result_33) == 0);
                ctx.C = ((uint)(_result_33) < _v1_33); 
                ctx.V = ((~(_v1_33 ^ _v2_33) & (_v1_33 ^ _result_33) & 0x80000000) != 0); 
                ctx.R0 = _result_33;
                Memory.Write16(ctx.R5, (ushort)(ctx.R0));
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134263997;
                // GameLoop_Async runs only after every setup call above has returned without an
                // unresolved unwind.
                GameLoop_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134263996)) {
                    return;
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134264001;
                // Hang is the final call. No resume check or other code follows it in this method.
                Hang(ctx);
            }
            
        }
    }
}
