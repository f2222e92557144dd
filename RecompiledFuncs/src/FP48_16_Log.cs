/*
 * Implements a small file table over emulated memory: CPU registers live in ctx, the stack is
 * reached through R13, and each step charges Cycles, calling HandleEvents once Cycles reaches
 * NextEvent. InitFileSystem zeroes 64 eight-byte slots, resets a slot-index word and sets a flag
 * word to 1. SetFileSystemUnk swaps that flag word. OpenFile binary-searches a sorted entry array
 * for a name and claims the next slot whose first word is zero, the state InitFileSystem leaves
 * every slot in. GetFileDataPtr fills a claimed slot's second word. FP48_16_Log clamps an index to
 * 1..299 and writes a table word into a two-word record.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a destination pointer in R0 and an index in R1. It writes 0 to the first word
            /// at R0 and a table word chosen by the clamped index to the second word. It returns
            /// through a pushed copy of R14, so R0 ends up holding that return address, not a
            /// result.
            /// </summary>
            public static void FP48_16_Log(RecompContext ctx) {
                // Entry return address with bit 0 cleared, kept so the final jump can tell a plain
                // return from a jump elsewhere.
                uint _0x08000CCE_0x08000CCF = ctx.R14 & ~1u;
                // Charges the entry fetch cost before anything else, so a pending event is handled
                // before any register or memory changes.
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Pushes R14 with a full-descending stack: it writes at R13 - 4, then lowers R13
                // by 4.
                uint _0x08000CCE_0x08000CD0_0x12 = ctx.R13;
                Memory.Write32(_0x08000CCE_0x08000CD0_0x12 - 4, ctx.R14);
                ctx.R13 = _0x08000CCE_0x08000CD0_0x12 - 4;
                // R2 keeps the destination pointer, because R0 is about to be reused for the
                // index.
                ctx.R2 = ctx.R0;
                ctx.R0 = ctx.R1;
                uint _0x08000CD0_0x08000CD2_r0 = ctx.R0;
                uint _0x08000CD0_0x08000CD2_uimm = 0;
                uint _0x08000CD0_0x08000CD2_reg_diff = _0x08000CD0_0x08000CD2_r0 - _0x08000CD0_0x08000CD2_uimm;
                ctx.N = (int)_0x08000CD0_0x08000CD2_reg_diff < 0;
                ctx.Z = _0x08000CD0_0x08000CD2_reg_diff == 0;
                ctx.V = (int)((_0x08000CD0_0x08000CD2_r0 ^ _0x08000CD0_0x08000CD2_uimm) & (_0x08000CD0_0x08000CD2_r0 ^ _0x08000CD0_0x08000CD2_reg_diff)) < 0;
                // Signed greater-than test against 0. Zero or negative indexes become 1; for
                // example, R1 = -5 gives R0 = 1. Only N, Z and V are written here, and the test
                // needs no other flag.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x00000001;
                }
                Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                ctx.R1 = 299;
                uint _0x08000CD4_0x08000CD6_r0 = ctx.R0;
                uint _0x08000CD4_0x08000CD6_r1 = ctx.R1;
                uint _0x08000CD4_0x08000CD6_reg_diff = _0x08000CD4_0x08000CD6_r0 - _0x08000CD4_0x08000CD6_r1;
                ctx.N = (int)_0x08000CD4_0x08000CD6_reg_diff < 0;
                ctx.Z = _0x08000CD4_0x08000CD6_reg_diff == 0;
                ctx.V = (int)((_0x08000CD4_0x08000CD6_r0 ^ _0x08000CD4_0x08000CD6_r1) & (_0x08000CD4_0x08000CD6_r0 ^ _0x08000CD4_0x08000CD6_reg_diff)) < 0;
                // Signed less-or-equal test against 299. Larger values are clamped down to 299;
                // for example, 500 becomes 299. Together with the earlier step, R0 ends in 1..299.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R1;
                }
                Cycles += 3 + ROMFetch(2, 2, 3, 2, 2);
                // R1 is the table base, and R0 << 2 turns the index into a byte offset for 4-byte
                // words. For example, index 5 reads base + 20.
                ctx.R1 = 134977252;
                ctx.R0 <<= 2;
                uint _0x08000CDC_0x08000CDE_r0 = ctx.R0;
                uint _0x08000CDC_0x08000CDE_r1 = ctx.R1;
                uint _0x08000CDC_0x08000CDE_result = _0x08000CDC_0x08000CDE_r0 + _0x08000CDC_0x08000CDE_r1;
                // The add sets only C and V; N and Z keep the values from the 299 comparison.
                ctx.C = _0x08000CDC_0x08000CDE_result < _0x08000CDC_0x08000CDE_r0;
                ctx.V = (int)((_0x08000CDC_0x08000CDE_r0 ^ _0x08000CDC_0x08000CDE_result) & (_0x08000CDC_0x08000CDE_r1 ^ _0x08000CDC_0x08000CDE_result)) < 0;
                ctx.R0 = _0x08000CDC_0x08000CDE_result;
                ctx.R0 = Loads.Word(ctx.R0, 536879104u);
                // The table word goes to offset 4 of the record, and the movs that follows stores
                // 0 at offset 0 and sets N and Z from that 0.
                Memory.Write32(ctx.R2 + 4, ctx.R0);
                uint _0x08000CE2_r0 = 0;
                ctx.N = (int)_0x08000CE2_r0 < 0;
                ctx.Z = _0x08000CE2_r0 == 0;
                ctx.R0 = _0x08000CE2_r0;
                Memory.Write32(ctx.R2, ctx.R0);
                uint _0x08000CE4_r13 = ctx.R13;
                uint _0x08000CE4_0x08000CE6_0x08C6 = _0x08000CE4_r13;
                // Pops the pushed return address into R0 rather than into the program counter,
                // which is why R0 is not a result on exit.
                ctx.R0 = Memory.Read32(_0x08000CE4_0x08000CE6_0x08C6, 0u);
                ctx.R13 = _0x08000CE4_r13 + 4;
                uint _0x08000CE6_0x08000CE8_r14 = ctx.R0;
                Cycles += JumpCycles(_0x08000CE6_0x08000CE8_r14, (_0x08000CE6_0x08000CE8_r14 & 1) != 0);
                // A target equal to the entry return address needs no action: returning from this
                // C# method lands back in the caller.
                if ((_0x08000CE6_0x08000CE8_r14 & ~1u) != _0x08000CCE_0x08000CCF) {
                    // A target inside the fixed 46-byte window starting at 134260886 is rejected
                    // with JumpError. Any other target is handed to IndirectJump.
                    if ((_0x08000CE6_0x08000CE8_r14 & ~1u) - 134260886u < 46u) {
                        throw JumpError("FP48_16_Log", 134260920u, _0x08000CE6_0x08000CE8_r14);
                    }
                    IndirectJump(ctx, _0x08000CE6_0x08000CE8_r14);
                }
            }
            /// <summary>
            /// Clears 64 slot pairs, stores 0 in the slot-index word at R3, stores 1 in the flag
            /// word at R4, then restores R4 and returns through the pushed link value.
            /// </summary>
            public static void InitFileSystem(RecompContext ctx) {
                uint _0x08001330_0x08001332 = ctx.R14 & ~1u;
                Cycles += 3 + ROMFetch(3, 4, 2, 2, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                uint _0x08001330_0x08001336_0x32 = ctx.R13;
                // Pushes R4 and R14 as one 8-byte block. SequentialSaving then takes back part of
                // the cycle cost, which was charged per word.
                Memory.Write32(_0x08001330_0x08001336_0x32 - 8, ctx.R4);
                Memory.Write32(_0x08001330_0x08001336_0x32 - 8 + 4, ctx.R14);
                Cycles -= SequentialSaving(_0x08001330_0x08001336_0x32 - 8, 2);
                ctx.R13 = _0x08001330_0x08001336_0x32 - 8;
                ctx.R3 = 33796244;
                ctx.R4 = 33739428;
                ctx.R2 = 0;
                // The slot table starts 4 bytes above the flag word held in R4. R1 = 63 is a
                // down-counter for the loop.
                ctx.R0 = 33739432;
                ctx.R1 = 63;
                // Each pass zeroes both words of one 8-byte slot. R1 runs 62, 61 and so on down to
                // -1 after its decrements, so exactly 64 slots (512 bytes) are cleared.
                while (true) {
                    Cycles += ROMFetch(3, 1, 1, 1, 0);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    Memory.Write32(ctx.R0, ctx.R2);
                    Memory.Write32(ctx.R0 + 4, ctx.R2);
                    ctx.R0 += 8;
                    ctx.R1 -= 1;
                    uint _0x080013B0_r1 = ctx.R1;
                    uint _0x080013B0_0x080013B2_uimm = 0;
                    uint _0x080013B0_0x080013B2_reg_diff = _0x080013B0_r1 - _0x080013B0_0x080013B2_uimm;
                    ctx.N = (int)_0x080013B0_0x080013B2_reg_diff < 0;
                    ctx.C = _0x080013B0_r1 >= _0x080013B0_0x080013B2_uimm;
                    ctx.V = (int)((_0x080013B0_r1 ^ _0x080013B0_0x080013B2_uimm) & (_0x080013B0_r1 ^ _0x080013B0_0x080013B2_reg_diff)) < 0;
                    // Exits when R1 goes signed-negative (N differs from V). A counter of 0
                    // therefore still clears one more slot before the loop ends.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    // Extra cost charged only when the loop branch is taken back to the top.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + ROMFetch(1, 2, 2, 2, 0);
                ctx.R0 = 0;
                // Resets the index word that OpenFile reads as the last-used slot, then stores 1
                // in the flag word that SetFileSystemUnk swaps.
                Memory.Write32(ctx.R3, ctx.R0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R4, ctx.R0);
                uint _0x080013C2_r13 = ctx.R13;
                uint _0x080013C2_0x080013C4_0x03F0 = _0x080013C2_r13;
                // Restores the caller's R4 from the stack, then pops the return address into R0
                // for the jump below.
                ctx.R4 = Memory.Read32(_0x080013C2_0x080013C4_0x03F0, 1191200512u);
                ctx.R13 = _0x080013C2_r13 + 4;
                uint _0x080013C4_r13 = ctx.R13;
                uint _0x080013C4_0x080013C6_0x0459 = _0x080013C4_r13;
                ctx.R0 = Memory.Read32(_0x080013C4_0x080013C6_0x0459, 0u);
                ctx.R13 = _0x080013C4_r13 + 4;
                uint _0x080013C6_0x080013C8_r14 = ctx.R0;
                Cycles += JumpCycles(_0x080013C6_0x080013C8_r14, (_0x080013C6_0x080013C8_r14 & 1) != 0);
                // A return address that matches the entry one ends the method normally. Otherwise,
                // a target in the 50-byte window at 134260934 throws, and any other target goes to
                // IndirectJump.
                if ((_0x080013C6_0x080013C8_r14 & ~1u) != _0x08001330_0x08001332) {
                    if ((_0x080013C6_0x080013C8_r14 & ~1u) - 134260934u < 50u) {
                        throw JumpError("InitFileSystem", 134260968u, _0x080013C6_0x080013C8_r14);
                    }
                    IndirectJump(ctx, _0x080013C6_0x080013C8_r14);
                }
            }
            /// <summary>
            /// Swaps the flag word at 33739428: the value passed in R0 is stored there and the
            /// previous value comes back in R0. It has no stack frame and returns straight through
            /// R14.
            /// </summary>
            public static void SetFileSystemUnk(RecompContext ctx) {
                uint _0x080013CC_0x080013CE = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(2, 1, 1, 2, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = 33739428;
                // The old value is read before the new one is written, so the swap does not lose
                // it.
                ctx.R2 = Loads.Word(ctx.R1, 470817808u);
                Memory.Write32(ctx.R1, ctx.R0);
                uint _0x080013D2_r2 = ctx.R2;
                uint _0x080013D2_0x080013D4_uimm = 0;
                uint _0x080013D2_0x080013D4_result = _0x080013D2_r2 + _0x080013D2_0x080013D4_uimm;
                ctx.N = (int)_0x080013D2_0x080013D4_result < 0;
                ctx.Z = _0x080013D2_0x080013D4_result == 0;
                ctx.C = _0x080013D2_0x080013D4_result < _0x080013D2_r2;
                ctx.V = (int)((_0x080013D2_r2 ^ _0x080013D2_0x080013D4_result) & (_0x080013D2_0x080013D4_uimm ^ _0x080013D2_0x080013D4_result)) < 0;
                // The move is done as an add of 0, so C and V come out false while N and Z
                // describe the returned old value.
                ctx.R0 = _0x080013D2_0x080013D4_result;
                uint _0x080013D4_r14 = ctx.R14;
                Cycles += JumpCycles(_0x080013D4_r14, (_0x080013D4_r14 & 1) != 0);
                if ((_0x080013D4_r14 & ~1u) != _0x080013CC_0x080013CE) {
                    if ((_0x080013D4_r14 & ~1u) - 134260986u < 14u) {
                        throw JumpError("SetFileSystemUnk", 134260992u, _0x080013D4_r14);
                    }
                    IndirectJump(ctx, _0x080013D4_r14);
                }
            }
            /// <summary>
            /// Takes a name in R0 and a directory record in R1, and returns the address of a
            /// claimed 8-byte slot in R0, or 0. Three cases return 0: a failed first string check,
            /// a name not found in the sorted entries, or no free slot among the 64.
            /// </summary>
            public static void OpenFile(RecompContext ctx) {
                uint _0x080013DA_0x080013DC = ctx.R14 & ~1u;
                Cycles += 1 + ROMFetch(5, 3, 3, 0, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                uint _0x080013DA_0x080013E0_0x3C = ctx.R13;
                // Pushes R4-R7 and R14 as one 20-byte block. R8 is pushed separately below through
                // R7, because this push cannot name R8.
                Memory.Write32(_0x080013DA_0x080013E0_0x3C - 20, ctx.R4);
                Memory.Write32(_0x080013DA_0x080013E0_0x3C - 20 + 4, ctx.R5);
                Memory.Write32(_0x080013DA_0x080013E0_0x3C - 20 + 8, ctx.R6);
                Memory.Write32(_0x080013DA_0x080013E0_0x3C - 20 + 12, ctx.R7);
                Memory.Write32(_0x080013DA_0x080013E0_0x3C - 20 + 16, ctx.R14);
                Cycles -= SequentialSaving(_0x080013DA_0x080013E0_0x3C - 20, 5);
                ctx.R13 = _0x080013DA_0x080013E0_0x3C - 20;
                ctx.R7 = ctx.R8;
                uint _0x080013E6_r13 = ctx.R13;
                Memory.Write32(_0x080013E6_r13 - 4, ctx.R7);
                ctx.R13 = _0x080013E6_r13 - 4;
                // Reserves a 300-byte buffer at R13, which the not-found path passes to sprintf.
                // The epilogue must add the same 300 back before popping the saved registers.
                ctx.R13 -= 300;
                // R8 holds the name across every strcmp call, and R4 holds the record pointer.
                ctx.R8 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R1 = 134978452;
                uint _0x080013F6_r4 = ctx.R4;
                uint _0x080013F6_0x080013F8_imm = 0;
                uint _0x080013F6_0x080013F8_result = _0x080013F6_r4 + _0x080013F6_0x080013F8_imm;
                ctx.N = (int)_0x080013F6_0x080013F8_result < 0;
                ctx.Z = _0x080013F6_0x080013F8_result == 0;
                ctx.C = _0x080013F6_0x080013F8_result < _0x080013F6_r4;
                ctx.V = (int)((_0x080013F6_r4 ^ _0x080013F6_0x080013F8_result) & (_0x080013F6_0x080013F8_imm ^ _0x080013F6_0x080013F8_result)) < 0;
                ctx.R0 = _0x080013F6_0x080013F8_result;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the return address with bit 0 set, while TryResumeAt receives the
                // same address with that bit cleared.
                ctx.R14 = 134261021; Funcs.strcmp(ctx);
                // If an unwind is in progress and cannot resume here, this method returns at once
                // without running its epilogue.
                if (IsUnwinding && !TryResumeAt(134261020u)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _0x080013FC_r0 = ctx.R0;
                ctx.Z = _0x080013FC_r0 == 0;
                // Converts the strcmp result into a boolean in two steps. R0 becomes 1 for a
                // mismatch and 0 for a match, and the shift by 24 then tests only its low byte. R1
                // ends as 1 only when the record's string matched the constant.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint _0x0800140C_r1 = ctx.R1;
                uint _0x0800140C_0x0800140E_uimm = 0;
                uint _0x0800140C_0x0800140E_reg_diff = _0x0800140C_r1 - _0x0800140C_0x0800140E_uimm;
                ctx.Z = _0x0800140C_0x0800140E_reg_diff == 0;
                ctx.C = _0x0800140C_r1 >= _0x0800140C_0x0800140E_uimm;
                ctx.V = (int)((_0x0800140C_r1 ^ _0x0800140C_0x0800140E_uimm) & (_0x0800140C_r1 ^ _0x0800140C_0x0800140E_reg_diff)) < 0;
                bool slotFound = false;
                // A mismatch skips the whole search and falls through to the zero return.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    // Search setup: R7 is the entry array base (record offset 12), R6 is the low
                    // bound 0, and R5 is the high bound count - 1 (count is at record offset 8).
                    // With a count of 1, R5 is 0 and the loop exits at once, leaving entry 0 for
                    // the final check.
                    ctx.R7 = Loads.Word(ctx.R4 + 12, 1755343008u);
                    ctx.R6 = 0;
                    ctx.R0 = Loads.Word(ctx.R4 + 8, 3758612487u);
                    ctx.R5 = ctx.R0 - 1;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    while (true) {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint _0x080013F6_l3_r6 = ctx.R6;
                        uint _0x080013F6_l3_r5 = ctx.R5;
                        uint _0x080013F6_l3_reg_diff = _0x080013F6_l3_r6 - _0x080013F6_l3_r5;
                        ctx.N = (int)_0x080013F6_l3_reg_diff < 0;
                        ctx.V = (int)((_0x080013F6_l3_r6 ^ _0x080013F6_l3_r5) & (_0x080013F6_l3_r6 ^ _0x080013F6_l3_reg_diff)) < 0;
                        // Stops when low >= high (signed). The candidate is then whatever index R6
                        // holds.
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Cycles += 1 + ROMFetch(8, 0, 1, 0, 1);
                        // Signed midpoint: the sign bit is added before the arithmetic shift so
                        // that halving rounds toward zero. For example, low 3 and high 4 give 7 >>
                        // 1 = 3.
                        ctx.R0 = ctx.R6 + ctx.R5;
                        ctx.R1 = ctx.R0 >> 31;
                        ctx.R0 += ctx.R1;
                        ctx.R4 = (uint)((int)ctx.R0 >> 1);
                        // Each entry is 8 bytes, and its first word is the string pointer compared
                        // with the name. For example, mid 2 reads the word at R7 + 16.
                        ctx.R0 = ctx.R4 << 3;
                        uint _0x08001496_0x08001498_r0 = ctx.R0;
                        uint _0x08001496_0x08001498_r1 = ctx.R7;
                        uint _0x08001496_0x08001498_result = _0x08001496_0x08001498_r0 + _0x08001496_0x08001498_r1;
                        ctx.N = (int)_0x08001496_0x08001498_result < 0;
                        ctx.Z = _0x08001496_0x08001498_result == 0;
                        ctx.C = _0x08001496_0x08001498_result < _0x08001496_0x08001498_r0;
                        ctx.V = (int)((_0x08001496_0x08001498_r0 ^ _0x08001496_0x08001498_result) & (_0x08001496_0x08001498_r1 ^ _0x08001496_0x08001498_result)) < 0;
                        ctx.R0 = _0x08001496_0x08001498_result;
                        ctx.R0 = Loads.Word(ctx.R0, 4037537959u);
                        ctx.R1 = ctx.R8;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134261091; Funcs.strcmp(ctx);
                        if (IsUnwinding && !TryResumeAt(134261090u)) { return; }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint _0x080014B0_r0 = ctx.R0;
                        ctx.Z = _0x080014B0_r0 == 0;
                        // An exact match pins the low bound to mid and leaves the loop. The
                        // candidate is still checked again after the loop.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R6 = ctx.R4;
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        uint _0x08001474_r0 = ctx.R0;
                        uint _0x08001474_0x08001476_uimm = 0;
                        uint _0x08001474_0x08001476_reg_diff = _0x08001474_r0 - _0x08001474_0x08001476_uimm;
                        ctx.N = (int)_0x08001474_0x08001476_reg_diff < 0;
                        ctx.V = (int)((_0x08001474_r0 ^ _0x08001474_0x08001476_uimm) & (_0x08001474_r0 ^ _0x08001474_0x08001476_reg_diff)) < 0;
                        // Entry >= name moves the high bound to mid; entry < name moves the low
                        // bound to mid + 1. For example, with low 0, high 4 and entry 2 greater
                        // than the name, high becomes 2.
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = ctx.R4;
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.R6 = ctx.R4 + 1;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // R6 turns from an index into the candidate entry's address, which is later
                    // stored into the claimed slot.
                    ctx.R0 = ctx.R6 << 3;
                    uint _0x080014B6_0x080014BA_r0 = ctx.R0;
                    uint _0x080014B6_0x080014BA_r1 = ctx.R7;
                    uint _0x080014B6_0x080014BA_result = _0x080014B6_0x080014BA_r0 + _0x080014B6_0x080014BA_r1;
                    ctx.N = (int)_0x080014B6_0x080014BA_result < 0;
                    ctx.Z = _0x080014B6_0x080014BA_result == 0;
                    ctx.C = _0x080014B6_0x080014BA_result < _0x080014B6_0x080014BA_r1;
                    ctx.V = (int)((_0x080014B6_0x080014BA_r0 ^ _0x080014B6_0x080014BA_result) & (_0x080014B6_0x080014BA_r1 ^ _0x080014B6_0x080014BA_result)) < 0;
                    ctx.R6 = _0x080014B6_0x080014BA_result;
                    ctx.R0 = Loads.Word(ctx.R6, 4037537959u);
                    ctx.R1 = ctx.R8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134261109; Funcs.strcmp(ctx);
                    if (IsUnwinding && !TryResumeAt(134261108u)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint _0x080014C6_r0 = ctx.R0;
                    uint _0x080014C6_0x080014C8_uimm = 0;
                    uint _0x080014C6_0x080014C8_reg_diff = _0x080014C6_r0 - _0x080014C6_0x080014C8_uimm;
                    ctx.N = (int)_0x080014C6_0x080014C8_reg_diff < 0;
                    ctx.Z = _0x080014C6_0x080014C8_reg_diff == 0;
                    ctx.C = _0x080014C6_r0 >= _0x080014C6_0x080014C8_uimm;
                    ctx.V = (int)((_0x080014C6_r0 ^ _0x080014C6_0x080014C8_uimm) & (_0x080014C6_r0 ^ _0x080014C6_0x080014C8_reg_diff)) < 0;
                    // Only a confirmed match reaches slot allocation. A mismatch formats the name
                    // into the stack buffer and returns 0.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 3 + ROMFetch(2, 2, 2, 1, 2);
                        // R0 starts at the stored last-used slot index, R4 counts the slots tried,
                        // and both R5 and R7 hold the slot table base.
                        ctx.R0 = 33796244;
                        ctx.R0 = Loads.Word(ctx.R0, 1292586251u);
                        ctx.R4 = 0;
                        ctx.R5 = 33739432;
                        ctx.R7 = ctx.R5;
                        while (true) {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) {
                                HandleEvents(ctx);
                            }
                            // Steps to the next slot index and wraps after 63. For example, a
                            // stored index of 63 makes slot 0 the first one tried.
                            ctx.R0 += 1;
                            uint _0x080014EA_r0 = ctx.R0;
                            uint _0x080014EA_0x080014EC_uimm = 63;
                            uint _0x080014EA_0x080014EC_reg_diff = _0x080014EA_r0 - _0x080014EA_0x080014EC_uimm;
                            ctx.N = (int)_0x080014EA_0x080014EC_reg_diff < 0;
                            ctx.Z = _0x080014EA_0x080014EC_reg_diff == 0;
                            ctx.V = (int)((_0x080014EA_r0 ^ _0x080014EA_0x080014EC_uimm) & (_0x080014EA_r0 ^ _0x080014EA_0x080014EC_reg_diff)) < 0;
                            if (ctx.Z || ctx.N != ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = 0;
                            }
                            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            // R3 is the slot's byte offset (index * 8), and R2 is its address. A
                            // zero first word marks the slot as free.
                            ctx.R3 = ctx.R0 << 3;
                            ctx.R2 = ctx.R3 + ctx.R5;
                            ctx.R1 = Loads.Word(ctx.R2, 3505115371u);
                            uint _0x08001500_r1 = ctx.R1;
                            uint _0x08001500_0x08001502_uimm = 0;
                            uint _0x08001500_0x08001502_reg_diff = _0x08001500_r1 - _0x08001500_0x08001502_uimm;
                            ctx.Z = _0x08001500_0x08001502_reg_diff == 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                Cycles += ROMFetch(2, 2, 2, 0, 0);
                                if (Cycles >= NextEvent) {
                                    HandleEvents(ctx);
                                }
                                // Claims the slot: the first word gets the entry address, and the
                                // second word gets R1, which is known to be 0 here.
                                // _GetFileDataPtr fills the second word later.
                                Memory.Write32(ctx.R2, ctx.R6);
                                ctx.R0 = ctx.R7 + 4;
                                ctx.R0 = ctx.R3 + ctx.R0;
                                Memory.Write32(ctx.R0, ctx.R1);
                                uint _0x080014CC_0x080014CE_0x06 = ctx.R2;
                                uint _0x080014CC_0x080014CE_0x06_uimm = 0;
                                uint _0x080014CC_0x080014CE_0x06_result = _0x080014CC_0x080014CE_0x06 + _0x080014CC_0x080014CE_0x06_uimm;
                                ctx.N = (int)_0x080014CC_0x080014CE_0x06_result < 0;
                                ctx.Z = _0x080014CC_0x080014CE_0x06_result == 0;
                                ctx.C = _0x080014CC_0x080014CE_0x06_result < _0x080014CC_0x080014CE_0x06;
                                ctx.V = (int)((_0x080014CC_0x080014CE_0x06 ^ _0x080014CC_0x080014CE_0x06_result) & (_0x080014CC_0x080014CE_0x06_uimm ^ _0x080014CC_0x080014CE_0x06_result)) < 0;
                                // Returns the slot address in R0 and sets flags from it; slotFound
                                // keeps the zero-return step below from overwriting it.
                                ctx.R0 = _0x080014CC_0x080014CE_0x06_result;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                slotFound = true;
                                break;
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Gives up once R4 exceeds 63, that is, after all 64 slots were found
                            // busy.
                            ctx.R4 = ctx.R4 + 1;
                            uint _0x0800150A_r4 = ctx.R4;
                            uint _0x0800150A_0x0800150C_uimm = 63;
                            uint _0x0800150A_0x0800150C_reg_diff = _0x0800150A_r4 - _0x0800150A_0x0800150C_uimm;
                            ctx.N = (int)_0x0800150A_0x0800150C_reg_diff < 0;
                            ctx.Z = _0x0800150A_0x0800150C_reg_diff == 0;
                            ctx.C = _0x0800150A_r4 >= _0x0800150A_0x0800150C_uimm;
                            ctx.V = (int)((_0x0800150A_r4 ^ _0x0800150A_0x0800150C_uimm) & (_0x0800150A_r4 ^ _0x0800150A_0x0800150C_reg_diff)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        // sprintf arguments: R0 is the 300-byte stack buffer, R1 is a fixed format
                        // string address, and R2 is the name from R8.
                        Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R1 = 134978460;
                        ctx.R0 = ctx.R13;
                        ctx.R2 = ctx.R8;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134261123; Funcs.sprintf(ctx);
                        if (IsUnwinding && !TryResumeAt(134261122u)) { return; }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Every path that did not claim a slot returns 0 and sets N and Z from it.
                if (!slotFound) {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                // Frees the 300-byte buffer, then pops the saved R8 (by way of R3) and R4-R7 in
                // the reverse of the push order.
                ctx.R13 += 300;
                uint _0x0800151A_r13 = ctx.R13;
                uint _0x0800151A_0x0800151C_0x51A = _0x0800151A_r13;
                ctx.R3 = Memory.Read32(_0x0800151A_0x0800151C_0x51A, 3169893616u);
                ctx.R13 = _0x0800151A_r13 + 4;
                ctx.R8 = ctx.R3;
                uint _0x0800151C_r13 = ctx.R13;
                uint _0x0800151C_0x0800151E_0x024C = _0x0800151C_r13;
                ctx.R4 = Memory.Read32(_0x0800151C_0x0800151E_0x024C, 1191724808u);
                ctx.R5 = Memory.Read32(_0x0800151C_0x0800151E_0x024C + 4, 1191724808u);
                ctx.R6 = Memory.Read32(_0x0800151C_0x0800151E_0x024C + 8, 1191724808u);
                ctx.R7 = Memory.Read32(_0x0800151C_0x0800151E_0x024C + 12, 1191724808u);
                Cycles -= SequentialSaving(_0x0800151C_0x0800151E_0x024C, 4);
                ctx.R13 = _0x0800151C_r13 + 16;
                uint _0x08001524_r13 = ctx.R13;
                uint _0x08001524_0x08001526_0x0450 = _0x08001524_r13;
                // The return address is popped into R1, so R0 keeps the result.
                ctx.R1 = Memory.Read32(_0x08001524_0x08001526_0x0450, 2962534548u);
                ctx.R13 = _0x08001524_r13 + 4;
                uint _0x08001526_0x08001528_r14 = ctx.R1;
                Cycles += JumpCycles(_0x08001526_0x08001528_r14, (_0x08001526_0x08001528_r14 & 1) != 0);
                // Only a target in the 194-byte window at 134261002 throws; any other non-matching
                // target goes to IndirectJump.
                if ((_0x08001526_0x08001528_r14 & ~1u) != _0x080013DA_0x080013DC) {
                    if ((_0x08001526_0x08001528_r14 & ~1u) - 134261002u < 194u) {
                        throw JumpError("OpenFile", 134261186u, _0x08001526_0x08001528_r14);
                    }
                    IndirectJump(ctx, _0x08001526_0x08001528_r14);
                }
            }
            /// <summary>
            /// Given a slot in R0, follows its first word to the entry and copies the entry's word
            /// at offset 4 into the slot's second word. That copied value is also returned in R0.
            /// It has no stack frame and returns through R14.
            /// </summary>
            public static void _GetFileDataPtr(RecompContext ctx) {
                uint _0x0800153A_0x0800153C = ctx.R14 & ~1u;
                Cycles += 2 + ROMFetch(1, 0, 1, 2, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // Two loads in a row: first the slot's entry pointer, then the entry's second
                // field.
                ctx.R1 = Loads.Word(ctx.R0, 1614897217u);
                ctx.R1 = Loads.Word(ctx.R1 + 4, 470293512u);
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                uint _0x08001546_r1 = ctx.R1;
                uint _0x08001546_0x08001548_uimm = 0;
                uint _0x08001546_0x08001548_result = _0x08001546_r1 + _0x08001546_0x08001548_uimm;
                ctx.N = (int)_0x08001546_0x08001548_result < 0;
                ctx.Z = _0x08001546_0x08001548_result == 0;
                ctx.C = _0x08001546_0x08001548_result < _0x08001546_r1;
                ctx.V = (int)((_0x08001546_r1 ^ _0x08001546_0x08001548_result) & (_0x08001546_0x08001548_uimm ^ _0x08001546_0x08001548_result)) < 0;
                // Moving the value with an add of 0 sets N and Z from the returned value and
                // clears C and V.
                ctx.R0 = _0x08001546_0x08001548_result;
                uint _0x08001548_r14 = ctx.R14;
                Cycles += JumpCycles(_0x08001548_r14, (_0x08001548_r14 & 1) != 0);
                if ((_0x08001548_r14 & ~1u) != _0x0800153A_0x0800153C) {
                    if ((_0x08001548_r14 & ~1u) - 134261198u < 8u) {
                        throw JumpError("_GetFileDataPtr", 134261204u, _0x08001548_r14);
                    }
                    IndirectJump(ctx, _0x08001548_r14);
                }
            }
            /// <summary>
            /// Fills the slot's data word through _GetFileDataPtr, then passes the same slot to
            /// GetSiroPtr. R0 on return is whatever GetSiroPtr left there.
            /// </summary>
            public static void GetFileDataPtr(RecompContext ctx) {
                uint _0x08001552_0x08001554 = ctx.R14 & ~1u;
                Cycles += ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                uint _0x08001552_0x08001556_0x54 = ctx.R13;
                // Pushes R4 and R14 as an 8-byte block, so that R4 can hold the slot across both
                // calls.
                Memory.Write32(_0x08001552_0x08001556_0x54 - 8, ctx.R4);
                Memory.Write32(_0x08001552_0x08001556_0x54 - 8 + 4, ctx.R14);
                Cycles -= SequentialSaving(_0x08001552_0x08001556_0x54 - 8, 2);
                ctx.R13 = _0x08001552_0x08001556_0x54 - 8;
                uint _0x0800155A_r0 = ctx.R0;
                uint _0x0800155A_0x0800155C_uimm = 0;
                uint _0x0800155A_0x0800155C_result = _0x0800155A_r0 + _0x0800155A_0x0800155C_uimm;
                ctx.N = (int)_0x0800155A_0x0800155C_result < 0;
                ctx.Z = _0x0800155A_0x0800155C_result == 0;
                ctx.C = _0x0800155A_0x0800155C_result < _0x0800155A_r0;
                ctx.V = (int)((_0x0800155A_r0 ^ _0x0800155A_0x0800155C_result) & (_0x0800155A_0x0800155C_uimm ^ _0x0800155A_0x0800155C_result)) < 0;
                // R4 keeps the slot address, because _GetFileDataPtr replaces R0 with the data
                // word.
                ctx.R4 = _0x0800155A_0x0800155C_result;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134261217; Funcs._GetFileDataPtr(ctx);
                if (IsUnwinding && !TryResumeAt(134261216u)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint _0x08001560_r4 = ctx.R4;
                uint _0x08001560_0x08001562_uimm = 0;
                uint _0x08001560_0x08001562_result = _0x08001560_r4 + _0x08001560_0x08001562_uimm;
                ctx.N = (int)_0x08001560_0x08001562_result < 0;
                ctx.Z = _0x08001560_0x08001562_result == 0;
                ctx.C = _0x08001560_0x08001562_result < _0x08001560_r4;
                ctx.V = (int)((_0x08001560_r4 ^ _0x08001560_0x08001562_result) & (_0x08001560_0x08001562_uimm ^ _0x08001560_0x08001562_result)) < 0;
                // Reloads the slot pointer into R0 so GetSiroPtr receives the slot rather than the
                // data word.
                ctx.R0 = _0x08001560_0x08001562_result;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134261223; Funcs.GetSiroPtr(ctx);
                if (IsUnwinding && !TryResumeAt(134261222u)) { return; }
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint _0x08001568_0x0800156A_0x54 = ctx.R13;
                uint _0x08001568_0x0800156A_0x54_0x568 = _0x08001568_0x0800156A_0x54;
                // Restores R4, then pops the return address into R1, leaving GetSiroPtr's R0
                // untouched as the result.
                ctx.R4 = Memory.Read32(_0x08001568_0x0800156A_0x54_0x568, 1191724808u);
                ctx.R13 = _0x08001568_0x0800156A_0x54 + 4;
                uint _0x0800156A_r13 = ctx.R13;
                uint _0x0800156A_0x0800156C_0x4E6 = _0x0800156A_r13;
                ctx.R1 = Memory.Read32(_0x0800156A_0x0800156C_0x4E6, 3037771024u);
                ctx.R13 = _0x0800156A_r13 + 4;
                uint _0x0800156C_0x0800156E_r14 = ctx.R1;
                Cycles += JumpCycles(_0x0800156C_0x0800156E_r14, (_0x0800156C_0x0800156E_r14 & 1) != 0);
                // A return address that matches the entry one ends the method normally. Otherwise,
                // a target in the 18-byte window at 134261210 throws, and any other target goes to
                // IndirectJump.
                if ((_0x0800156C_0x0800156E_r14 & ~1u) != _0x08001552_0x08001554) {
                    if ((_0x0800156C_0x0800156E_r14 & ~1u) - 134261210u < 18u) {
                        throw JumpError("GetFileDataPtr", 134261226u, _0x0800156C_0x0800156E_r14);
                    }
                    IndirectJump(ctx, _0x0800156C_0x0800156E_r14);
                }
            }
        }
    }
}
