/*
 * Fills the block that starts 0x1CE98 bytes past the pointer at 0x203B418, using three arguments.
 * R0 is a halfword code, and R1 and R2 are pointers whose word at offset 112 is read. Two strings
 * go into the block: first either a fixed ROM string or a name taken from R1's object, then a name
 * taken from R2's object. Each name is staged in a 20-byte stack buffer and then copied in. Scalar
 * fields from R2's object and a global word are copied next. Four counter bytes are cleared, then
 * raised by ROM table bytes chosen from a type byte. R4–R8 and the return address are saved and
 * restored around the work.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void SetUpDungeonExitData(RecompContext ctx) {
                // The entry return address with the Thumb bit cleared; on exit, the popped address
                // is checked against it.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 4, 3, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 = ctx.R13 - 20;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                // Subtracting SequentialSaving refunds cycles for the five consecutive stack
                // stores, so the earlier up-front charge is adjusted to match.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 5);

                // R8 cannot be stored directly by this push, so it is copied through R7, which was
                // already saved.
                ctx.R7 = ctx.R8;

                ctx.R13 = ctx.R13 - 4;
                Memory.Write32(ctx.R13, ctx.R7);

                // These 20 bytes are the scratch buffer at R13 that receives each name before it
                // is copied into the block.
                ctx.R13 = ctx.R13 - 20;

                ctx.R5 = ctx.R1;

                ctx.R7 = ctx.R2;

                ctx.R0 = ctx.R0 << 16;

                // The left shift by 16 followed by an arithmetic right shift by 16 sign-extends
                // the low halfword. For example, 0x0001FFFF becomes 0xFFFF0000 and then
                // 0xFFFFFFFF, which is -1. R8 keeps this value until it is stored at block offset
                // 20.
                ctx.R0 = (uint)((int)ctx.R0 >> 16);

                ctx.R8 = ctx.R0;

                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 407115844u);

                ctx.R1 = 0x1CE98;

                // R4 stays the block base through every call below. The callees must preserve it,
                // because all later field writes are relative to it.
                ctx.R4 = ctx.R0 + ctx.R1;

                // R6 defaults to 0, meaning there is no name source from R1. It becomes nonzero
                // only when the checks below succeed.
                ctx.R6 = 0;

                uint tmp_6 = ctx.R5;
                uint tmp_7 = ctx.R6;
                uint int_8 = tmp_6 + tmp_7;
                ctx.N = (int_8 & 0x80000000) != 0;
                ctx.Z = int_8 == 0;
                ctx.C = int_8 < tmp_6;
                ctx.V = ((tmp_6 ^ int_8) & (tmp_7 ^ int_8) & 0x80000000) != 0;
                ctx.R0 = int_8;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8083AD3;
                Funcs.EntityIsValid(ctx);
                // If the callee started unwinding, execution tries to resume at this call's return
                // point, which is the R14 value with bit 0 cleared. If that fails, this method
                // returns at once and the unwind keeps propagating. The same pattern follows every
                // call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083AD2)) return;

                // Shifting left by 24 keeps only the low byte of the EntityIsValid result, so a
                // zero low byte counts as false even when higher bits are set.
                ctx.R0 = ctx.R0 << 24;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint int_16 = ctx.R0;
                ctx.Z = int_16 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    uint tmp_27 = ctx.R5;
                    uint tmp_28 = 0;
                    uint tmp_29 = tmp_27 + tmp_28;
                    ctx.N = (tmp_29 & 0x80000000) != 0;
                    ctx.Z = tmp_29 == 0;
                    ctx.C = tmp_29 < tmp_27;
                    ctx.V = ((tmp_27 ^ tmp_29) & (tmp_28 ^ tmp_29) & 0x80000000) != 0;
                    ctx.R0 = tmp_29;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8083ADF;
                    Funcs.GetEntityType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083ADE)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint int_46 = ctx.R0 - 1;
                    ctx.Z = int_46 == 0;
                    // Only a GetEntityType result of exactly 1 loads R6 from offset 112 of R1's
                    // object. Any other result leaves R6 at 0.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);

                        ctx.R6 = Loads.Word(ctx.R5 + 112, 771763712u);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                // R5 now points at the object taken from offset 112 of the R2 argument. All field
                // copies further down read from R5.
                ctx.R5 = Loads.Word(ctx.R7 + 112, 3490500620u);

                uint int_76 = ctx.R6;
                ctx.Z = int_76 == 0;
                // When R6 is 0, the first string copied into the block comes from a fixed ROM
                // location. Otherwise a name is built from R6 through the stack buffer.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);

                    ctx.R0 = 0x80FE6F4;

                    // R1 receives the word stored at 0x80FE6F4 and is passed to CopyStringtoBuffer
                    // as the source.
                    ctx.R1 = Loads.Word(ctx.R0, 4027510798u);

                    uint tmp_120 = ctx.R4;
                    uint tmp_121 = 0;
                    uint int_122 = tmp_120 + tmp_121;
                    ctx.N = (int_122 & 0x80000000) != 0;
                    ctx.Z = int_122 == 0;
                    ctx.C = int_122 < tmp_120;
                    ctx.V = ((tmp_120 ^ int_122) & (tmp_121 ^ int_122) & 0x80000000) != 0;
                    ctx.R0 = int_122;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8083B0F;
                    Funcs.CopyStringtoBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083B0E)) return;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                    ctx.R0 = ctx.R13;

                    uint tmp_80 = ctx.R6;
                    uint tmp_81 = 0;
                    uint int_82 = tmp_80 + tmp_81;
                    ctx.N = (int_82 & 0x80000000) != 0;
                    ctx.Z = int_82 == 0;
                    ctx.C = int_82 < tmp_80;
                    ctx.V = ((tmp_80 ^ int_82) & (tmp_81 ^ int_82) & 0x80000000) != 0;
                    ctx.R1 = int_82;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8083AF3;
                    // The name is written into the stack buffer at R13, not straight into the
                    // block. The following CopyStringtoBuffer then moves it to the block base.
                    Funcs.CopyEntityNameForDungeonExitSummary(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083AF2)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    uint tmp_88 = ctx.R4;
                    uint tmp_89 = 0;
                    uint int_90 = tmp_88 + tmp_89;
                    ctx.N = (int_90 & 0x80000000) != 0;
                    ctx.Z = int_90 == 0;
                    ctx.C = int_90 < tmp_88;
                    ctx.V = ((tmp_88 ^ int_90) & (tmp_89 ^ int_90) & 0x80000000) != 0;
                    ctx.R0 = int_90;

                    ctx.R1 = ctx.R13;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8083AFB;
                    Funcs.CopyStringtoBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083AFA)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // From here both branches rejoin. The second name, from R5, reuses the same stack
                // buffer, so it must come only after the first string has already been copied out.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;

                uint tmp_124 = ctx.R5;
                uint tmp_125 = 0;
                uint int_126 = tmp_124 + tmp_125;
                ctx.N = (int_126 & 0x80000000) != 0;
                ctx.Z = int_126 == 0;
                ctx.C = int_126 < tmp_124;
                ctx.V = ((tmp_124 ^ int_126) & (tmp_125 ^ int_126) & 0x80000000) != 0;
                ctx.R1 = int_126;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8083B17;
                Funcs.CopyEntityNameForDungeonExitSummary(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083B16)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;

                uint tmp_136 = ctx.R0;
                uint tmp_137 = 10;
                // The second string's destination begins 10 bytes past the block base, right after
                // the region used by the first string.
                uint int_138 = tmp_136 + tmp_137;
                ctx.N = (int_138 & 0x80000000) != 0;
                ctx.Z = int_138 == 0;
                ctx.C = int_138 < tmp_136;
                ctx.V = ((tmp_136 ^ int_138) & (tmp_137 ^ int_138) & 0x80000000) != 0;
                ctx.R0 = int_138;

                ctx.R1 = ctx.R13;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8083B21;
                Funcs.CopyStringtoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8083B20)) return;

                Scheduler.Cycles += 13 + CPUTiming.ROMFetch(15, 12, 12, 15, 2);
                ctx.R2 = 0;

                ctx.R3 = ctx.R8;

                // Only the low 16 bits of the sign-extended code are stored, so -1 is written as
                // 0xFFFF.
                Memory.Write16(ctx.R4 + 20, (ushort)ctx.R3);

                ctx.R0 = Loads.Word(ctx.R5 + 96, 1772644776u);

                Memory.Write32(ctx.R4 + 28, ctx.R0);

                ctx.R0 = Loads.Word(ctx.R5 + 24, 2053667432u);

                Memory.Write32(ctx.R4 + 32, ctx.R0);

                ctx.R0 = Memory.Read8(ctx.R5 + 9, 824848682u);

                ctx.R1 = ctx.R4;

                // R1 becomes a moving pointer: it starts at offset 42, steps back 4 to offset 38,
                // then forward 1 to offset 39, matching the byte fields copied from R5+9, +20 and
                // +21.
                ctx.R1 = ctx.R1 + 42;
                Memory.Write8(ctx.R1, (byte)ctx.R0);

                ctx.R0 = Loads.Halfword(ctx.R5 + 16, 2099805480u);

                Memory.Write16(ctx.R4 + 36, (ushort)ctx.R0);

                ctx.R0 = Memory.Read8(ctx.R5 + 20, 1879601160u);

                ctx.R1 = ctx.R1 - 4;
                Memory.Write8(ctx.R1, (byte)ctx.R0);

                ctx.R0 = Memory.Read8(ctx.R5 + 21, 1879601160u);

                ctx.R1 = ctx.R1 + 1;
                Memory.Write8(ctx.R1, (byte)ctx.R0);

                ctx.R1 = Memory.Read8(ctx.R5 + 22, 807940136u);

                ctx.R0 = ctx.R4;

                ctx.R0 = ctx.R0 + 40;
                Memory.Write8(ctx.R0, (byte)ctx.R1);

                ctx.R0 = Memory.Read8(ctx.R5 + 23, 824783145u);

                ctx.R1 = ctx.R4;

                ctx.R1 = ctx.R1 + 41;
                Memory.Write8(ctx.R1, (byte)ctx.R0);

                ctx.R0 = 0x203B418;

                ctx.R0 = Loads.Word(ctx.R0, 406853696u);

                ctx.R1 = 0x644;
                ctx.R0 = ctx.R0 + ctx.R1;
                // This reads a second word from the same base pointer at 0x203B418, this time at
                // offset 0x644, and stores it at block offset 24.
                ctx.R0 = Loads.Word(ctx.R0, 472063011u);

                Memory.Write32(ctx.R4 + 24, ctx.R0);

                ctx.R3 = ctx.R4;

                ctx.R3 = ctx.R3 + 43;
                // R2 is 0 here, so offsets 43 through 46 are cleared. The pointers kept in R3, R6,
                // R12 and R4 let the later branches add to these four bytes in place.
                Memory.Write8(ctx.R3, (byte)ctx.R2);

                ctx.R6 = ctx.R4;

                ctx.R6 = ctx.R6 + 44;
                Memory.Write8(ctx.R6, (byte)ctx.R2);

                ctx.R0 = 45;

                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R12 = ctx.R0;

                Memory.Write8(ctx.R0, (byte)ctx.R2);

                // After this step R4 no longer holds the block base; it now addresses offset 46.
                // Nothing later needs the base.
                ctx.R4 = ctx.R4 + 46;
                Memory.Write8(ctx.R4, (byte)ctx.R2);

                ctx.R0 = ctx.R5;

                ctx.R0 = ctx.R0 + 96;
                // This byte is the first byte of the same word at R5+96 that was copied to block
                // offset 28.
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);

                ctx.R0 = 1;

                ctx.R0 = ctx.R0 & ctx.R1;

                uint tmp_414 = ctx.R0;
                uint tmp_415 = 0;
                uint int_416 = tmp_414 - tmp_415;
                ctx.N = (int_416 & 0x80000000) != 0;
                ctx.Z = int_416 == 0;
                ctx.C = tmp_414 >= tmp_415;
                ctx.V = ((tmp_414 ^ tmp_415) & (tmp_414 ^ int_416) & 0x80000000) != 0;
                // The counter bonuses apply only when bit 0 of that byte is set and bit 3 is
                // clear. In every other case all four counters stay 0.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                    ctx.R0 = 8;

                    ctx.R0 = ctx.R0 & ctx.R1;

                    uint tmp_426 = ctx.R0;
                    uint tmp_427 = 0;
                    uint int_428 = tmp_426 - tmp_427;
                    ctx.N = (int_428 & 0x80000000) != 0;
                    ctx.Z = int_428 == 0;
                    ctx.C = tmp_426 >= tmp_427;
                    ctx.V = ((tmp_426 ^ tmp_427) & (tmp_426 ^ int_428) & 0x80000000) != 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                        ctx.R1 = ctx.R5;

                        ctx.R1 = ctx.R1 + 98;

                        // The byte at R5+98 is read again before each test, and the tests run in
                        // order without early exit. A value can therefore match more than one
                        // case.
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);

                        uint int_432 = ctx.R0 - 19;
                        ctx.Z = int_432 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);

                            ctx.R0 = 0x810AC60;

                            ctx.R0 = Memory.Read8(ctx.R0, 411048064u);

                            ctx.R2 = Memory.Read8(ctx.R3, 1880649752u);

                            ctx.R0 = ctx.R0 + ctx.R2;

                            // Adds the ROM byte at 0x810AC60 to counter offset 43. The store keeps
                            // only 8 bits, so the sum wraps modulo 256.
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);

                        // Value 43 is tested for both offset 43 here and offset 44 below. For
                        // example, a byte of 43 adds the ROM byte at 0x810AC68 to both counters.
                        uint int_446 = ctx.R0 - 43;
                        ctx.Z = int_446 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);

                            ctx.R0 = 0x810AC68;

                            ctx.R0 = Memory.Read8(ctx.R0, 411048064u);

                            ctx.R2 = Memory.Read8(ctx.R3, 1880649752u);

                            ctx.R0 = ctx.R0 + ctx.R2;

                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);

                        uint int_461 = ctx.R0 - 33;
                        ctx.Z = int_461 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);

                            ctx.R0 = 0x810AC62;

                            ctx.R0 = Memory.Read8(ctx.R0, 415242432u);

                            ctx.R3 = Memory.Read8(ctx.R6, 1882222640u);

                            ctx.R0 = ctx.R0 + ctx.R3;

                            // Value 33 adds the ROM byte at 0x810AC62 to counter offset 44,
                            // through the pointer held in R6.
                            Memory.Write8(ctx.R6, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);

                        uint int_476 = ctx.R0 - 43;
                        ctx.Z = int_476 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);

                            ctx.R0 = 0x810AC68;

                            ctx.R0 = Memory.Read8(ctx.R0, 411048064u);

                            ctx.R2 = Memory.Read8(ctx.R6, 1882222640u);

                            ctx.R0 = ctx.R0 + ctx.R2;

                            Memory.Write8(ctx.R6, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                        ctx.R0 = Memory.Read8(ctx.R1, 3506884870u);

                        uint int_491 = ctx.R0 - 30;
                        ctx.Z = int_491 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 1, 2);

                            ctx.R0 = 0x810AC64;

                            ctx.R0 = Memory.Read8(ctx.R0, 2015066139u);

                            ctx.R3 = ctx.R12;

                            ctx.R3 = Memory.Read8(ctx.R3, 1180845666u);

                            ctx.R0 = ctx.R0 + ctx.R3;

                            ctx.R2 = ctx.R12;
                            // Value 30 adds the ROM byte at 0x810AC64 to counter offset 45,
                            // through the pointer saved in R12.
                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);

                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);

                        uint tmp_507 = ctx.R0;
                        uint tmp_508 = 34;
                        uint int_509 = tmp_507 - tmp_508;
                        ctx.N = (int_509 & 0x80000000) != 0;
                        ctx.Z = int_509 == 0;
                        ctx.C = tmp_507 >= tmp_508;
                        ctx.V = ((tmp_507 ^ tmp_508) & (tmp_507 ^ int_509) & 0x80000000) != 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 2, 1);

                            ctx.R0 = 0x810AC66;

                            ctx.R0 = Memory.Read8(ctx.R0, 415242432u);

                            ctx.R3 = Memory.Read8(ctx.R4, 1881174048u);

                            uint tmp_512 = ctx.R0;
                            uint tmp_513 = ctx.R3;
                            uint int_514 = tmp_512 + tmp_513;
                            ctx.N = (int_514 & 0x80000000) != 0;
                            ctx.Z = int_514 == 0;
                            ctx.C = int_514 < tmp_512;
                            ctx.V = ((tmp_512 ^ int_514) & (tmp_513 ^ int_514) & 0x80000000) != 0;
                            ctx.R0 = int_514;
                            // Value 34 adds the ROM byte at 0x810AC66 to counter offset 46, which
                            // R4 now addresses. The flags set here are not read afterward.
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                        }

                    }
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Releasing the 20-byte scratch buffer first puts R13 at the saved R8 slot,
                // because the pops must undo the pushes in reverse order.
                ctx.R13 = ctx.R13 + 20;

                uint addr_518 = ctx.R13;
                uint tmp_519 = addr_518;
                uint tmp_520 = Memory.Read32(tmp_519 + (0), 3169893616u);
                ctx.R13 = addr_518 + 4;
                ctx.R3 = tmp_520;

                // R8 is restored through R3, the counterpart of the earlier copy through R7.
                ctx.R8 = ctx.R3;

                uint addr_523 = ctx.R13;
                uint tmp_524 = addr_523;
                uint tmp_525 = Memory.Read32(tmp_524 + (0), 1191200512u);
                ctx.R4 = tmp_525;
                uint tmp_526 = Memory.Read32(tmp_524 + (4), 1191200512u);
                ctx.R5 = tmp_526;
                uint tmp_527 = Memory.Read32(tmp_524 + (8), 1191200512u);
                ctx.R6 = tmp_527;
                uint tmp_528 = Memory.Read32(tmp_524 + (12), 1191200512u);
                ctx.R7 = tmp_528;
                // This gives the same sequential-access cycle refund as the entry push, here for
                // the four consecutive loads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_524 + (0), 4);
                ctx.R13 = addr_523 + 16;

                uint addr_529 = ctx.R13;
                uint tmp_530 = addr_529;
                uint tmp_531 = Memory.Read32(tmp_530 + (0), 3874809588u);
                ctx.R13 = addr_529 + 4;
                ctx.R0 = tmp_531;

                uint tmp_532 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp_532, (tmp_532 & 0x1) != 0);
                if ((tmp_532 & ~1u) != lr) {
                    // A mismatched return address that lands inside 0x08083AB2–0x08083C24 throws
                    // JumpError. Any other mismatch goes to IndirectJump. The unsigned subtraction
                    // handles addresses below the span by wrapping them to large values.
                    if ((tmp_532 & ~1u) - 0x08083AB2 < (0x08083C24 - 0x08083AB2)) {
                        throw Recomp.JumpError("SetUpDungeonExitData", 0x8083C02, tmp_532);
                    }
                    Recomp.IndirectJump(ctx, tmp_532);
                }
            }
        }
    }
}
