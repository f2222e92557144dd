using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void SetDungeonMonsFromTeam(RecompContext ctx) {
            // Keep the return address before anything else runs, because each call below
            // overwrites R14. The Thumb bit is masked off so the final compare matches either
            // form.
            uint Match_entrypoint = (ctx.R14 & ~1u);
            // Entry cost is charged before the first memory access. Pending events get serviced
            // before the stores below touch memory.
            Cycles += 1 + ROMFetch(6, 3, 3, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // push {R4-R7, R14}
            uint pushBase = ctx.R13 - 20u;
            // R4 goes at the lowest address and R14 at the highest, the same order the two pops at
            // the end read back. Reordering these stores scrambles the restored registers.
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 4u, ctx.R5);
            Write32(pushBase + 8u, ctx.R6);
            Write32(pushBase + 12u, ctx.R7);
            Write32(pushBase + 16u, ctx.R14);
            // The five stores count as one sequential burst, so the saving is subtracted after
            // they are all written.
            Cycles -= SequentialSaving(pushBase, 5);
            // R13 = R13 + 0xffffffec
            ctx.R13 = pushBase;
            // R7 = R10
            ctx.R7 = ctx.R10;
            // R6 = R9
            ctx.R6 = ctx.R9;
            // R5 = R8
            ctx.R5 = ctx.R8;
            // push {R5-R7}
            pushBase = ctx.R13 - 12u;
            // Thumb push takes only low registers, so R8–R10 are saved through copies in R5–R7.
            // The epilogue undoes this through R3–R5.
            Write32(pushBase, ctx.R5);
            Write32(pushBase + 4u, ctx.R6);
            Write32(pushBase + 8u, ctx.R7);
            Cycles -= SequentialSaving(pushBase, 3);
            // R13 = R13 + 0xfffffff4
            ctx.R13 = pushBase;
            // R13 = R13 + 0xffffff9c
            ctx.R13 = ctx.R13 - 100u;
            // R0 = 0x0
            ctx.R0 = 0u;
            // R8 = R0
            ctx.R8 = ctx.R0;
            // R10 = R0
            ctx.R10 = ctx.R0;
            // R6 = 0x203B45C
            ctx.R6 = 0x0203B45Cu;
            // R5 = R13 + 0x8
            ctx.R5 = ctx.R13 + 8u;
            // Scans team records with R10 as the record index, while R8 counts the dungeon slots
            // filled so far. Both start at 0.
            while (true) {
                // The event check runs once per pass, so a long scan cannot run past the next
                // scheduled event.
                Cycles += 2 + ROMFetch(5, 0, 3, 0, 3);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                // R0 = 0x58
                ctx.R0 = 88u;
                // R1 = R10
                ctx.R1 = ctx.R10;
                // The multiply cost depends on the operand value, so it is charged from R1 before
                // the multiply.
                Cycles += Multiply(ctx.R1);
                // R1 = R0*R1
                ctx.R1 = ctx.R0 * ctx.R1;
                // R0 = R1
                ctx.R0 = ctx.R1;
                // R2 = [R6]
                ctx.R2 = Word(ctx.R6, 2285471801u);
                // R7 = R2 + R0
                ctx.R7 = ctx.R2 + ctx.R0;
                // R1 = [R7]:2
                ctx.R1 = Halfword(ctx.R7, 1074282504u);
                // R0 = 0x1
                ctx.R0 = 1u;
                // R0 = R0 & R1
                ctx.R0 = ctx.R0 & ctx.R1;
                // Z = R0 == 0x0
                ctx.Z = ctx.R0 == 0u;
                // A record is used only when both bit 0 and bit 1 of its first halfword are set. A
                // record failing either test is skipped without touching R8.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // R0 = R1 >> 1
                    ctx.R0 = ctx.R1 >> 1;
                    // R3 = 0x1
                    ctx.R3 = 1u;
                    // R0 = R0 & R3
                    ctx.R0 = ctx.R0 & ctx.R3;
                    // Z = R0 == 0x0
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(8, 1, 1, 1, 1);
                        // R0 = 0x64
                        ctx.R0 = 100u;
                        // R4 = R8
                        ctx.R4 = ctx.R8;
                        // Dungeon slots are 100 bytes apart, starting at offset 0x8DF8. For
                        // example, slot 2 sits at 0x8EC0 past the same base. R4 keeps this slot
                        // offset for every store below.
                        Cycles += Multiply(ctx.R4);
                        // R4 = R0*R4
                        ctx.R4 = ctx.R0 * ctx.R4;
                        // R0 = 0x8DF8
                        ctx.R0 = 36344u;
                        // R0 = R0 + R4
                        ctx.R0 = ctx.R0 + ctx.R4;
                        // R9 = R0
                        ctx.R9 = ctx.R0;
                        // R0 = R2 + R0 (flags)
                        {
                            uint rA = ctx.R2;
                            uint rB = ctx.R0;
                            uint result = rA + rB;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < rA;
                            ctx.V = (int)((rA ^ result) & (rB ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        // R1 = R10
                        ctx.R1 = ctx.R10;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R0 = Branch(RecruitedPokemonToDungeonMon)
                        ctx.R14 = 0x08068957u;
                        // Arguments are R0 = slot address and R1 = team record index.
                        Funcs.RecruitedPokemonToDungeonMon(ctx);
                        // When the callee is unwinding and cannot resume here, this routine
                        // returns at once and leaves its stack frame in place.
                        if (IsUnwinding && !TryResumeAt(0x08068956u)) { return; }
                        Cycles += 4 + ROMFetch(2, 2, 3, 2, 2);
                        // R0 = 0x203B418
                        ctx.R0 = 0x0203B418u;
                        // R0 = [R0]
                        ctx.R0 = Word(ctx.R0, 406853696u);
                        // R1 = 0x644
                        ctx.R1 = 1604u;
                        // R0 = R0 + R1 (flags)
                        {
                            uint rA = ctx.R0;
                            uint rB = ctx.R1;
                            uint result = rA + rB;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = result < rA;
                            ctx.V = (int)((rA ^ result) & (rB ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        // R0 = [R0]:1
                        ctx.R0 = Read8(ctx.R0, 4224777168u);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // R0 = Branch(IsLevelResetDungeon)
                        ctx.R14 = 0x08068965u;
                        Funcs.IsLevelResetDungeon(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08068964u)) { return; }
                        // Only the low byte of the result decides the branch, since the shift
                        // drops the upper 24 bits. A result of 0x100 counts as false.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // R0 = R0 << 0x18
                        ctx.R0 = ctx.R0 << 24;
                        // Z = R0 - 0x0
                        {
                            uint rA = ctx.R0;
                            uint rB = 0u;
                            uint result = rA - rB;
                            ctx.Z = result == 0u;
                            ctx.V = (int)((rA ^ rB) & (rA ^ result)) < 0;
                        }
                        // if (Z)
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Level-reset path. The member is rebuilt into the local buffer at
                            // SP+8, then selected fields are copied over the slot just filled.
                            Cycles += 1 + ROMFetch(5, 3, 4, 0, 1);
                            // R0 = 0x80
                            ctx.R0 = 128u;
                            // R0 = R0 << 0x1 [CF = R0[31]]
                            {
                                // 0x80 shifted left once gives 256, which is stored at SP+0x60.
                                // Its address becomes the first stack argument, and 0 the second.
                                uint shifted = ctx.R0 << 1;
                                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                                ctx.R0 = shifted;
                            }
                            // [R13 + 0x60]:4 = R0
                            Write32(ctx.R13 + 96u, ctx.R0);
                            // R2 = 0x8
                            ctx.R2 = 8u;
                            // R1 = [R7 + R2]:2 (signed)
                            ctx.R1 = SignedHalfword(ctx.R7 + ctx.R2, 2415955968u);
                            // R0 = R13 + 0x60
                            ctx.R0 = ctx.R13 + 96u;
                            // [R13]:4 = R0
                            Write32(ctx.R13, ctx.R0);
                            // R3 = 0x0
                            ctx.R3 = 0u;
                            // [R13 + 0x4]:4 = R3
                            Write32(ctx.R13 + 4u, ctx.R3);
                            // R0 = R13 + 0x8
                            ctx.R0 = ctx.R13 + 8u;
                            // R2 = 0x0 (flags)
                            ctx.N = false;
                            // Remaining arguments: R0 = buffer at SP+8, R1 = signed halfword at
                            // offset 8 of the team record, R2 = 0, R3 = 0.
                            ctx.Z = true;
                            ctx.R2 = 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // R0 = Branch(CreateLevel1Pokemon)
                            ctx.R14 = 0x08068985u;
                            Funcs.CreateLevel1Pokemon(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08068984u)) { return; }
                            // From here R3 and R2 carry running offsets (0x8E00, 0x8E08, 0x8E0A,
                            // 0x8E0D, 0x8E0F, 0x8E44, and 0x8E0C, 0x8E0E). Changing one step
                            // shifts every later store. Relative to the slot, buffer +3 goes to
                            // +3, +0x14 to +8, +0x16 to both +0x10 and +0x12, and +0x18 to +0x1B
                            // to +0x14 to +0x17.
                            Cycles += 22 + ROMFetch(18, 13, 18, 15, 9);
                            // R0 = [R6]
                            ctx.R0 = Word(ctx.R6, 2028566761u);
                            // R0 = R0 + R4
                            ctx.R0 = ctx.R0 + ctx.R4;
                            // R1 = [R5 + 0x3]:1
                            ctx.R1 = Read8(ctx.R5 + 3u, 411048064u);
                            // R2 = 0x8DFB
                            ctx.R2 = 36347u;
                            // R0 = R0 + R2
                            ctx.R0 = ctx.R0 + ctx.R2;
                            // [R0]:1 = R1
                            Write8(ctx.R0, (byte)ctx.R1);
                            // R1 = [R6]
                            ctx.R1 = Word(ctx.R6, 2326432426u);
                            // R1 = R1 + R4
                            ctx.R1 = ctx.R1 + ctx.R4;
                            // R2 = [R5 + 0x14]:2
                            ctx.R2 = Halfword(ctx.R5 + 20u, 35324443u);
                            // R3 = 0x8E
                            ctx.R3 = 142u;
                            // R3 = R3 << 0x8
                            ctx.R3 = ctx.R3 << 8;
                            // R0 = R1 + R3
                            ctx.R0 = ctx.R1 + ctx.R3;
                            // [R0]:2 = R2
                            Write16(ctx.R0, (ushort)ctx.R2);
                            // R2 = [R5 + 0x16]:2
                            ctx.R2 = Halfword(ctx.R5 + 22u, 415766728u);
                            // R3 = R3 + 0x8
                            ctx.R3 = ctx.R3 + 8u;
                            // R0 = R1 + R3
                            ctx.R0 = ctx.R1 + ctx.R3;
                            // [R0]:2 = R2
                            Write16(ctx.R0, (ushort)ctx.R2);
                            // R2 = [R5 + 0x16]:2
                            ctx.R2 = Halfword(ctx.R5 + 22u, 415766728u);
                            // R3 = R3 + 0x2
                            ctx.R3 = ctx.R3 + 2u;
                            // R0 = R1 + R3
                            ctx.R0 = ctx.R1 + ctx.R3;
                            // [R0]:2 = R2
                            Write16(ctx.R0, (ushort)ctx.R2);
                            // R0 = [R5 + 0x18]:1
                            ctx.R0 = Read8(ctx.R5 + 24u, 411637897u);
                            // R2 = 0x8E0C
                            ctx.R2 = 36364u;
                            // R1 = R1 + R2
                            ctx.R1 = ctx.R1 + ctx.R2;
                            // [R1]:1 = R0
                            Write8(ctx.R1, (byte)ctx.R0);
                            // R0 = [R6]
                            ctx.R0 = Word(ctx.R6, 2120842857u);
                            // R0 = R0 + R4
                            ctx.R0 = ctx.R0 + ctx.R4;
                            // R1 = [R5 + 0x19]:1
                            ctx.R1 = Read8(ctx.R5 + 25u, 415242432u);
                            // R3 = R3 + 0x3
                            ctx.R3 = ctx.R3 + 3u;
                            // R0 = R0 + R3
                            ctx.R0 = ctx.R0 + ctx.R3;
                            // [R0]:1 = R1
                            Write8(ctx.R0, (byte)ctx.R1);
                            // R0 = [R6]
                            ctx.R0 = Word(ctx.R6, 2125037225u);
                            // R0 = R0 + R4
                            ctx.R0 = ctx.R0 + ctx.R4;
                            // R1 = [R5 + 0x1A]:1
                            ctx.R1 = Read8(ctx.R5 + 26u, 411048064u);
                            // R2 = R2 + 0x2
                            ctx.R2 = ctx.R2 + 2u;
                            // R0 = R0 + R2
                            ctx.R0 = ctx.R0 + ctx.R2;
                            // [R0]:1 = R1
                            Write8(ctx.R0, (byte)ctx.R1);
                            // R0 = [R6]
                            ctx.R0 = Word(ctx.R6, 2129231593u);
                            // R0 = R0 + R4
                            ctx.R0 = ctx.R0 + ctx.R4;
                            // R1 = [R5 + 0x1B]:1
                            ctx.R1 = Read8(ctx.R5 + 27u, 415242432u);
                            // R3 = R3 + 0x2
                            ctx.R3 = ctx.R3 + 2u;
                            // R0 = R0 + R3
                            ctx.R0 = ctx.R0 + ctx.R3;
                            // [R0]:1 = R1
                            Write8(ctx.R0, (byte)ctx.R1);
                            // R2 = [R6]
                            ctx.R2 = Word(ctx.R6, 407902288u);
                            // R1 = 0x8E10
                            ctx.R1 = 36368u;
                            // R0 = R2 + R1
                            ctx.R0 = ctx.R2 + ctx.R1;
                            // R0 = R0 + R4
                            ctx.R0 = ctx.R0 + ctx.R4;
                            // R1 = [R13 + 0x24]
                            ctx.R1 = Word(ctx.R13 + 36u, 420616466u);
                            // [R0]:4 = R1
                            Write32(ctx.R0, ctx.R1);
                            // R2 = R2 + R4
                            ctx.R2 = ctx.R2 + ctx.R4;
                            // R3 = R3 + 0x35
                            ctx.R3 = ctx.R3 + 53u;
                            // R1 = R2 + R3
                            ctx.R1 = ctx.R2 + ctx.R3;
                            // R0 = [R13 + 0x28]
                            ctx.R0 = Word(ctx.R13 + 40u, 2819336203u);
                            // [R1]:4 = R0
                            Write32(ctx.R1, ctx.R0);
                            // R0 = R13 + 0x2C
                            ctx.R0 = ctx.R13 + 44u;
                            // R0 = [R0]:1
                            ctx.R0 = Read8(ctx.R0, 408033362u);
                            // R1 = 0x8E48
                            ctx.R1 = 36424u;
                            // R2 = R2 + R1
                            ctx.R2 = ctx.R2 + ctx.R1;
                            // [R2]:1 = R0
                            Write8(ctx.R2, (byte)ctx.R0);
                            // R0 = [R6]
                            ctx.R0 = Word(ctx.R6, 807153692u);
                            // R0 = R0 + R9
                            ctx.R0 = ctx.R0 + ctx.R9;
                            // R0 = R0 + 0x1C (flags)
                            {
                                uint rA = ctx.R0;
                                uint rB = 28u;
                                uint result = rA + rB;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < rA;
                                ctx.V = (int)((rA ^ result) & (rB ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            // R1 = R13 + 0x34
                            ctx.R1 = ctx.R13 + 52u;
                            // Arguments are R0 = slot +0x1C and R1 = buffer +0x2C (SP+0x34).
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // R0 = Branch(CopyAndResetMoves)
                            ctx.R14 = 0x08068A07u;
                            Funcs.CopyAndResetMoves(ctx);
                            if (IsUnwinding && !TryResumeAt(0x08068A06u)) { return; }
                        }
                        // Both paths join here. The slot number before the increment is written at
                        // slot +0xC.
                        Cycles += 2 + ROMFetch(6, 2, 3, 0, 2);
                        // R0 = [R6]
                        ctx.R0 = Word(ctx.R6, 1243433501u);
                        // R0 = R0 + R4
                        ctx.R0 = ctx.R0 + ctx.R4;
                        // R2 = 0x8E04
                        ctx.R2 = 36356u;
                        // R0 = R0 + R2
                        ctx.R0 = ctx.R0 + ctx.R2;
                        // R3 = R8
                        ctx.R3 = ctx.R8;
                        // [R0]:2 = R3
                        Write16(ctx.R0, (ushort)ctx.R3);
                        // R0 = 0x1
                        ctx.R0 = 1u;
                        // R8 = R8 + R0
                        ctx.R8 = ctx.R8 + ctx.R0;
                        // R1 = R8
                        ctx.R1 = ctx.R8;
                        // Z = R1 - 0x4 == 0x0
                        ctx.Z = ctx.R1 - 4u == 0u;
                        // if (Z)
                        if (ctx.Z) {
                            // Four slots are filled, so the scan stops without advancing R10. The
                            // clearing step below is then skipped because R8 is 4.
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                }
                // 0xCE shifted left once is 412. The scan covers records 0 through 412, 413 in
                // all, and ends once R10 exceeds 412 as a signed value.
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                // R2 = 0x1
                ctx.R2 = 1u;
                // R10 = R10 + R2
                ctx.R10 = ctx.R10 + ctx.R2;
                // R0 = 0xCE
                ctx.R0 = 206u;
                // R0 = R0 << 0x1
                ctx.R0 = ctx.R0 << 1;
                // flags = R10 - R0
                {
                    uint rA = ctx.R10;
                    uint rB = ctx.R0;
                    uint result = rA - rB;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((rA ^ rB) & (rA ^ result)) < 0;
                }
                // if (GT)
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Slots left empty by the scan are cleared, from slot R8 up to slot 3.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R3 = R8
            ctx.R3 = ctx.R8;
            // flags = R3 - 0x3
            {
                uint rA = ctx.R3;
                uint rB = 3u;
                uint result = rA - rB;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = rA >= rB;
                ctx.V = (int)((rA ^ rB) & (rA ^ result)) < 0;
            }
            // if (GT)
            if (!ctx.Z && ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Only the first halfword of each unused slot is zeroed. The rest of the slot is
                // left as it was.
                Cycles += 2 + ROMFetch(4, 2, 1, 1, 2);
                // R4 = 0x203B45C
                ctx.R4 = 0x0203B45Cu;
                // R3 = 0x8DF8
                ctx.R3 = 36344u;
                // R2 = 0x0
                ctx.R2 = 0u;
                // R0 = 0x64
                ctx.R0 = 100u;
                // R1 = R8
                ctx.R1 = ctx.R8;
                // This is the starting offset of the first empty slot. For example, R8 = 1 clears
                // offsets 0x8DF8+100, +200 and +300. With R8 = 0 all four slots are cleared.
                Cycles += Multiply(ctx.R1);
                // R1 = R0*R1
                ctx.R1 = ctx.R0 * ctx.R1;
                while (true) {
                    Cycles += 1 + ROMFetch(6, 1, 2, 0, 1);
                    if (Cycles >= NextEvent) {
                        HandleEvents(ctx);
                    }
                    // R0 = [R4]
                    ctx.R0 = Word(ctx.R4, 415242432u);
                    // R0 = R0 + R1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // R0 = R0 + R3
                    ctx.R0 = ctx.R0 + ctx.R3;
                    // [R0]:2 = R2
                    Write16(ctx.R0, (ushort)ctx.R2);
                    // R1 = R1 + 0x64
                    ctx.R1 = ctx.R1 + 100u;
                    // R0 = 0x1
                    ctx.R0 = 1u;
                    // R8 = R8 + R0
                    ctx.R8 = ctx.R8 + ctx.R0;
                    // R0 = R8
                    ctx.R0 = ctx.R8;
                    // flags = R0 - 0x3
                    {
                        uint rA = ctx.R0;
                        uint rB = 3u;
                        uint result = rA - rB;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = rA >= rB;
                        ctx.V = (int)((rA ^ rB) & (rA ^ result)) < 0;
                    }
                    // if (GT)
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Adding 100 drops the local frame, including the buffer at SP+8 and the value at
            // SP+0x60.
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // R13 = R13 + 0x64
            ctx.R13 = ctx.R13 + 100u;
            // pop {R3-R5}
            uint popBase = ctx.R13;
            // The saved R8, R9 and R10 come back through R3–R5, in the same order they were
            // pushed.
            ctx.R3 = Read32(popBase, 1184974497u);
            ctx.R4 = Read32(popBase + 4u, 1184974497u);
            ctx.R5 = Read32(popBase + 8u, 1184974497u);
            Cycles -= SequentialSaving(popBase, 3);
            // R13 = R13 + 0xC
            ctx.R13 = popBase + 12u;
            // R8 = R3
            ctx.R8 = ctx.R3;
            // R9 = R4
            ctx.R9 = ctx.R4;
            // R10 = R5
            ctx.R10 = ctx.R5;
            // pop {R4-R7}
            popBase = ctx.R13;
            ctx.R4 = Read32(popBase, 1191200512u);
            ctx.R5 = Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Read32(popBase + 8u, 1191200512u);
            ctx.R7 = Read32(popBase + 12u, 1191200512u);
            Cycles -= SequentialSaving(popBase, 4);
            // R13 = R13 + 0x10
            ctx.R13 = popBase + 16u;
            // pop {R0}
            popBase = ctx.R13;
            // The saved R14 comes back in R0 and becomes the jump target.
            ctx.R0 = Read32(popBase, 3025974364u);
            // R13 = R13 + 0x4
            ctx.R13 = popBase + 4u;
            // goto R0
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address is a normal return to the caller, so
            // nothing more is done.
            if ((target & ~1u) != Match_entrypoint) {
                // The unsigned subtraction wraps targets below 0x0806890E to large values, so one
                // compare tests the whole range 0x0806890E to 0x08068A83. A return into that range
                // raises an error instead of being dispatched.
                if ((target & ~1u) - 0x0806890Eu < 374u) {
                    throw JumpError("SetDungeonMonsFromTeam", 0x08068A5Eu, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
}
