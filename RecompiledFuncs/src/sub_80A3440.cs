/*
 * Runs a routine against the emulated register context ctx, with R0 as the base of a large state
 * block, R1 as a signed 16-bit index, and R2 and R3 as two more arguments kept on the stack. If
 * the index is -1, or the byte at R2 is 99, it only passes the block to sub_80A2E64. Otherwise it
 * opens three files named by a 28-byte table entry and copies fields from them into the block,
 * then runs BmaLayerNrlDecompressor, sub_80ADD9C and an indirect call. It then feeds rows of
 * entries to sub_8003810, clears two runs of records and finishes with sub_80A3BB0 and
 * CallMapTilemapRenderFunc. Every step adds to the shared Cycles counter and services events once
 * Cycles reaches NextEvent; after each call it returns at once if Recomp is unwinding and cannot
 * resume. R4-R10 and R14 are saved on the emulated stack at entry and restored at exit, and the
 * popped return address decides between a plain return and Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes every input from ctx registers and leaves its results in emulated memory, mostly
        /// at fixed offsets from the R0 it was given; ctx itself carries the restored registers
        /// back to the caller.
        /// </summary>
        public static void sub_80A3440(RecompContext ctx) {
    // Entry link register with the Thumb bit cleared; at exit it is compared with the popped
    // return address, and a match means a plain C# return.
    uint originalReg = ctx.R14 & ~1u;
    Cycles += CPUTiming.ROMFetch(8, 3, 3, 1, 0);
    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
    uint a = ctx.R13;
    // Pushes R4-R7 and R14 as 20 bytes with R4 at the lowest address; the R14 slot at sa+16 is
    // what the epilogue finally pops into R0.
    uint sa = a - 20;
    Write32(sa, (uint)ctx.R4); Write32(sa+4, (uint)ctx.R5); Write32(sa+8, (uint)ctx.R6);
    Write32(sa+12, (uint)ctx.R7); Write32(sa+16, (uint)ctx.R14);
    Cycles -= CPUTiming.SequentialSaving(sa, 5);
    ctx.R13 = a - 20;
    // R8-R10 can only be stored through low registers, so they are copied into R5-R7 and pushed as
    // a second 12-byte block.
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
    uint b = ctx.R13;
    uint sb = b - 12;
    Write32(sb, (uint)ctx.R5); Write32(sb+4, (uint)ctx.R6); Write32(sb+8, (uint)ctx.R7);
    Cycles -= CPUTiming.SequentialSaving(sb, 3);
    ctx.R13 = b - 12;
    // Reserves 76 bytes of locals: sp+0..sp+27 hold stack arguments for sub_80ADD9C, sp+28..sp+51
    // are scratch words and bytes, and sp+52..sp+75 keep saved arguments and pointers.
    ctx.R13 = ctx.R13 - 76;
    // R9 holds the block base for the rest of the routine, and every offset such as R9+1092 is
    // relative to it.
    ctx.R9 = (uint)ctx.R0;
    // R2 and R3 are reused as scratch at once, so they are saved at sp+52 and sp+56 and later
    // copied to sp+4 and sp+8 as stack arguments.
    Write32(ctx.R13 + 52, (uint)ctx.R2);
    Write32(ctx.R13 + 56, (uint)ctx.R3);
    // Shift left 16, then arithmetic shift right 16, sign-extends the low halfword: R1 =
    // 0x0001FFFF gives R5 = 0xFFFFFFFF (-1), and R1 = 0x0005 gives 5.
    ctx.R1 = (uint)((int)ctx.R1 << 16);
    ctx.R5 = (uint)((int)ctx.R1 >> 16);
    ctx.R0 = 1;
    // R0 becomes 0xFFFFFFFF, so the compare sets Z only when the sign-extended index is -1.
    ctx.R0 = (uint)(0 - ctx.R0);
    {
        uint __lhs = ctx.R5;
        uint __rhs = ctx.R0;
        uint __res = __lhs - __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __lhs >= __rhs;
        ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
    }
    if (ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        ctx.R0 = Read8(ctx.R2, 3506688259u);
        {
            uint __lhs = ctx.R0;
            uint __rhs = 99u;
            uint __res = __lhs - __rhs;
            ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __lhs >= __rhs;
            ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
        }
        if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
    if (ctx.Z) {
    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R9;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the odd-valued return point before each call, and TryResumeAt receives that same
    // value minus one.
    ctx.R14 = 134886507u;
    Funcs.sub_80A2E64(ctx);
    // While Recomp is unwinding, the routine stops here unless execution can resume at the return
    // point; it then skips the epilogue and any stack restore.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886506u)) return;
    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // Adding zero through the flag block is a move that sets flags: R1 = R5, the sign-extended
    // index.
    ctx.R0 = ctx.R9;
    {
        uint __lhs = ctx.R5;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886517u;
    Funcs.sub_80A2FBC(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886516u)) return;
    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R9;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886523u;
    Funcs.CloseOpenedFiles(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886522u)) return;
    Cycles += 4 + CPUTiming.ROMFetch(7, 4, 4, 1, 3);
    ctx.R0 = 1092u;
    ctx.R0 = ctx.R0 + ctx.R9;
    // Records the index as a halfword at R9+1092.
    Write16(ctx.R0, (ushort)ctx.R5);
    // Computes R5*8 - R5 = R5*7, then shifts by 2 for R5*28: index 2 gives 56, so R4 addresses the
    // entry 56 bytes past the table base.
    ctx.R4 = ctx.R5 << 3;
    ctx.R4 = ctx.R4 - ctx.R5;
    ctx.R4 = ctx.R4 << 2;
    ctx.R0 = 0x081188F0u;
    ctx.R4 = ctx.R4 + ctx.R0;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 472456233u);
    // R5 keeps this constant as R1 for all three OpenFileAndGetFileDataPtr calls, so the value
    // must survive each call in R5.
    ctx.R5 = 0x09890000u;
    {
        uint __lhs = ctx.R5;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886549u;
    Funcs.OpenFileAndGetFileDataPtr(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886548u)) return;
    Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 0);
    ctx.R1 = 0x86;
    ctx.R1 = (uint)((int)ctx.R1 << 3);
    ctx.R1 = ctx.R1 + ctx.R9;
    ctx.R8 = ctx.R1;
    Write32(ctx.R1, ctx.R0);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4, 4150785895u);
    {
        uint __lhs = ctx.R5;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886567u;
    Funcs.OpenFileAndGetFileDataPtr(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886566u)) return;
    Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
    ctx.R6 = 1076u;
    ctx.R6 = ctx.R6 + ctx.R9;
    Write32(ctx.R6, ctx.R0);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 8, 4150785895u);
    {
        uint __lhs = ctx.R5;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886581u;
    Funcs.OpenFileAndGetFileDataPtr(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886580u)) return;
    Cycles += 13 + CPUTiming.ROMFetch(10, 6, 9, 12, 6);
    ctx.R1 = 0x87;
    ctx.R1 = (uint)((int)ctx.R1 << 3);
    ctx.R1 = ctx.R1 + ctx.R9;
    Write32(ctx.R1, ctx.R0);
    ctx.R2 = ctx.R8;
    // Each stored pointer is followed to the word at its +4, giving R2, R3 and R7 as read cursors
    // into the three files' data.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 1748068401u);
    ctx.R2 = LibRecomp.Loads.Word(ctx.R1 + 4, 1749772363u);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 1749510215u);
    ctx.R3 = LibRecomp.Loads.Word(ctx.R1 + 4, 1236289968u);
    ctx.R7 = LibRecomp.Loads.Word(ctx.R0 + 4, 1145652297u);
    ctx.R1 = 1124u;
    ctx.R1 = ctx.R1 + ctx.R9;
    ctx.R4 = 1108u;
    ctx.R4 = ctx.R4 + ctx.R9;
    Write32(ctx.R13 + 60, (uint)ctx.R4);
    ctx.R0 = 0x89;
    ctx.R0 = (uint)((int)ctx.R0 << 3);
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R10 = ctx.R0;
    // Bytes 0 and 2 of the first file's data are widened to halfwords at R9+1124 and R9+1126.
    ctx.R0 = Read8(ctx.R2, 2022733968u);
    Write16(ctx.R1, (ushort)ctx.R0);
    ctx.R0 = Read8(ctx.R2 + 2, 2283309080u);
    Write16(ctx.R1 + 2, (ushort)ctx.R0);
    // Three halfwords from the second file's data go to R9+1108, +1110 and +1112, with R3 advanced
    // past each one.
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
    Write16(ctx.R4, (ushort)ctx.R0);
    ctx.R3 = ctx.R3 + 2u;
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
    Write16(ctx.R4 + 2, (ushort)ctx.R0);
    ctx.R3 = ctx.R3 + 2u;
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
    Write16(ctx.R4 + 4, (ushort)ctx.R0);
    ctx.R3 = ctx.R3 + 2u;
    // R5 = sp+44, the parameter pair whose address is passed to BmaLayerNrlDecompressor.
    ctx.R5 = ctx.R13 + 0x2Cu;
    ctx.R1 = 1114u;
    ctx.R1 = ctx.R1 + ctx.R9;
    Write32(ctx.R13 + 72, (uint)ctx.R1);
    // R2 counts 3, 2, 1, 0 and the loop exits once it reaches -1, so four halfwords are copied to
    // R9+1114..R9+1120.
    ctx.R2 = 3;
    while (true) {
        Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 855782146u);
        Write16(ctx.R1, (ushort)ctx.R0);
        ctx.R3 = ctx.R3 + 2u;
        ctx.R1 = ctx.R1 + 2u;
        ctx.R2 = ctx.R2 - 1u;
        {
            uint __lhs = ctx.R2;
            uint __rhs = 0u;
            uint __res = __lhs - __rhs;
            ctx.N = __res >> 31 != 0;
            ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
        }
        // N != V after subtracting zero is a signed less-than-zero test on R2.
        if (ctx.N != ctx.V) break;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += 14 + CPUTiming.ROMFetch(10, 3, 13, 13, 12);
    // The eighth consecutive halfword from R3 goes to R9+1108+14 = R9+1122, so R9+1108..R9+1123
    // now hold eight halfwords in order.
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R3, 1183860368u);
    ctx.R2 = 0;
    ctx.R8 = ctx.R2;
    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 60, 2016966712u);
    Write16(ctx.R4 + 14, (ushort)ctx.R0);
    // Copies a 12-byte group (six bytes, then three halfwords) from the third file's data to
    // R9+1096..R9+1107, leaving R7 12 bytes further on.
    ctx.R0 = Read8(ctx.R7, 1879601160u);
    ctx.R1 = ctx.R10;
    Write8(ctx.R1, (byte)ctx.R0);
    ctx.R7 = ctx.R7 + 1u;
    ctx.R0 = Read8(ctx.R7, 922826497u);
    Write8(ctx.R1 + 1, (byte)ctx.R0);
    ctx.R7 = ctx.R7 + 1u;
    ctx.R0 = Read8(ctx.R7, 922826497u);
    Write8(ctx.R1 + 2, (byte)ctx.R0);
    ctx.R7 = ctx.R7 + 1u;
    ctx.R0 = Read8(ctx.R7, 922826497u);
    Write8(ctx.R1 + 3, (byte)ctx.R0);
    ctx.R7 = ctx.R7 + 1u;
    ctx.R0 = Read8(ctx.R7, 922826497u);
    Write8(ctx.R1 + 4, (byte)ctx.R0);
    ctx.R7 = ctx.R7 + 1u;
    ctx.R0 = Read8(ctx.R7, 922826497u);
    Write8(ctx.R1 + 5, (byte)ctx.R0);
    ctx.R7 = ctx.R7 + 1u;
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7, 922892034u);
    Write16(ctx.R1 + 6, (ushort)ctx.R0);
    ctx.R7 = ctx.R7 + 2u;
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7, 922892034u);
    Write16(ctx.R1 + 8, (ushort)ctx.R0);
    ctx.R7 = ctx.R7 + 2u;
    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R7, 922892034u);
    Write16(ctx.R1 + 10, (ushort)ctx.R0);
    ctx.R7 = ctx.R7 + 2u;
    // R4 keeps R9+1348; its word becomes sp+44, the first of the pair passed in R0, and sp+48 is
    // zero.
    ctx.R4 = 1348u;
    ctx.R4 = ctx.R4 + ctx.R9;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1617584234u);
    Write32(ctx.R13 + 44, (uint)ctx.R0);
    Write32(ctx.R5 + 4, (uint)ctx.R2);
    ctx.R2 = 1324u;
    ctx.R2 = ctx.R2 + ctx.R9;
    ctx.R3 = 0x89;
    ctx.R3 = (uint)((int)ctx.R3 << 3);
    ctx.R3 = ctx.R3 + ctx.R9;
    ctx.R0 = ctx.R5;
    {
        // R1 = R7, the third file's data just past the 12 copied bytes; R2 = R9+1324 and R3 =
        // R9+1096 complete the arguments.
        uint __lhs = ctx.R7;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886763u;
    Funcs.BmaLayerNrlDecompressor(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886762u)) return;
    Cycles += 9 + CPUTiming.ROMFetch(15, 6, 7, 10, 4);
    // The decompressor's result is kept in R7 for the indirect call and also stored at R9+1128.
    ctx.R7 = ctx.R0;
    ctx.R0 = 0x8D;
    ctx.R0 = (uint)((int)ctx.R0 << 3);
    ctx.R0 = ctx.R0 + ctx.R9;
    Write32(ctx.R0, ctx.R7);
    // R0 = R9+1084 and R1 = R9+1088 are register arguments to sub_80ADD9C, and R3 is the word at
    // R9+1352.
    ctx.R5 = 1084u;
    ctx.R5 = ctx.R5 + ctx.R9;
    ctx.R6 = 0x88;
    ctx.R6 = (uint)((int)ctx.R6 << 3);
    ctx.R6 = ctx.R6 + ctx.R9;
    ctx.R2 = 0x06008000u;
    ctx.R0 = 0xA9;
    ctx.R0 = (uint)((int)ctx.R0 << 3);
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 1145586760u);
    ctx.R0 = 1356u;
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2551027725u);
    // Stack arguments are written from sp+0 up to sp+24: the word at R9+1356, the saved R2 and R3,
    // 0x40, one byte, the word at R9+1348 and zero.
    Write32(ctx.R13, (uint)ctx.R0);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 52, 2567870734u);
    Write32(ctx.R13 + 4, (uint)ctx.R0);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 56, 541073472u);
    Write32(ctx.R13 + 8, (uint)ctx.R1);
    ctx.R0 = 0x40;
    Write32(ctx.R13 + 12, (uint)ctx.R0);
    ctx.R1 = ctx.R10;
    // R10+5 is R9+1101, the sixth byte of the 12-byte group copied earlier.
    ctx.R0 = Read8(ctx.R1 + 5, 1746954272u);
    Write32(ctx.R13 + 16, (uint)ctx.R0);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1178617408u);
    Write32(ctx.R13 + 20, (uint)ctx.R0);
    ctx.R0 = ctx.R8;
    Write32(ctx.R13 + 24, (uint)ctx.R0);
    ctx.R0 = ctx.R5;
    {
        uint __lhs = ctx.R6;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886835u;
    Funcs.sub_80ADD9C(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886834u)) return;
    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    // R5 and R6 still hold R9+1084 and R9+1088, so GetFileDataPtr gets each stored word in turn
    // with R1 = 0; the N and Z writes mirror a flag-setting move.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 4150785895u);
    ctx.R1 = 0;
    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886843u;
    Funcs.GetFileDataPtr(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886842u)) return;
    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 4150785895u);
    ctx.R1 = 0;
    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886851u;
    Funcs.GetFileDataPtr(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886850u)) return;
    Cycles += 4 + CPUTiming.ROMFetch(8, 1, 2, 2, 2);
    ctx.R2 = 0xA8;
    ctx.R2 = (uint)((int)ctx.R2 << 3);
    ctx.R2 = ctx.R2 + ctx.R9;
    // Sets up _call_via_r4: R0 = word at R9+1348, R1 = decompressor result, R2 = R9+1096, R3 =
    // signed halfword at R9+1338, and R4 = word at R9+1344, loaded last.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1145652297u);
    ctx.R1 = 1338u;
    ctx.R1 = ctx.R1 + ctx.R9;
    ctx.R4 = 0;
    ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 473504825u);
    ctx.R4 = LibRecomp.Loads.Word(ctx.R2, 1179797074u);
    {
        uint __lhs = ctx.R7;
        uint __rhs = 0u;
        uint __res = __lhs + __rhs;
        ctx.N = __res >> 31 != 0; ctx.Z = __res == 0; ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R1 = __res;
    }
    ctx.R2 = ctx.R10;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134886877u;
    Funcs._call_via_r4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134886876u)) return;
    Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
    ctx.R0 = 0x80;
    ctx.R0 = (uint)((int)ctx.R0 << 2);
    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 60, 2568132882u);
    Write16(ctx.R1 + 4, (ushort)ctx.R0);
    // Clears halfwords from R9+1120 downward: 1120, 1118, 1116 and 1114 are written, then R0 =
    // 1112 drops below R1 = 1114 and the loop ends.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 72, 495459720u);
    ctx.R2 = 0;
    ctx.R0 = ctx.R1;
    ctx.R0 = ctx.R0 + 6u;
    while (true) {
        Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        Write16(ctx.R0, (ushort)ctx.R2);
        ctx.R0 = ctx.R0 - 2u;
        {
            uint __lhs = ctx.R0;
            uint __rhs = ctx.R1;
            uint __res = __lhs - __rhs;
            ctx.N = __res >> 31 != 0;
            ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
        }
        if (ctx.N != ctx.V) break;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += 5 + CPUTiming.ROMFetch(7, 5, 4, 4, 2);
    ctx.R2 = 0;
    ctx.R0 = 0xFA;
    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 60, 1231309156u);
    // R9+1122 becomes 0xFA, R9+1124 becomes 12 and R9+1126 becomes 0, replacing values copied
    // earlier.
    Write16(ctx.R4 + 14, (ushort)ctx.R0);
    ctx.R1 = 1124u;
    ctx.R1 = ctx.R1 + ctx.R9;
    ctx.R0 = 0xC;
    Write16(ctx.R1, (ushort)ctx.R0);
    ctx.R0 = 1126u;
    ctx.R0 = ctx.R0 + ctx.R9;
    Write16(ctx.R0, (ushort)ctx.R2);
    ctx.R0 = 1084u;
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3496595561u);
    uint lr_tbl = ctx.R0;
    ctx.Z = lr_tbl == 0;
    if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
        Cycles += 3 + CPUTiming.ROMFetch(5, 5, 7, 1, 3);
    // R4 walks the data starting at the word found at +4 of that pointer, four bytes per entry.
    ctx.R4 = LibRecomp.Loads.Word(ctx.R0 + 4, 2533857031u);
    ctx.R7 = 0;
    // sp+28 holds a zero word used as R1 for the first call of each row, and sp+32..35 hold bytes
    // 0xFF, 0xFF, 0xFF, 0x00 for rows beyond the twelfth.
    Write32(ctx.R13 + 28, (uint)ctx.R7);
    ctx.R1 = ctx.R13 + 0x20u;
    ctx.R0 = 0xFF;
    Write8(ctx.R1, (byte)ctx.R0);
    ctx.R0 = 1;
    ctx.R0 = (uint)(0 - ctx.R0);
    Write8(ctx.R1 + 1, (byte)ctx.R0);
    Write8(ctx.R1 + 2, (byte)ctx.R0);
    ctx.R0 = 0;
    Write8(ctx.R1 + 3, (byte)ctx.R0);
    // R5 is the row number, compared signed against the row count at R9+1326; a count of zero or
    // less skips both row loops.
    ctx.R5 = 0;
    ctx.R0 = 1326u;
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R1 = 0;
    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3663125078u);
    {
        uint __lhs = ctx.R5;
        uint __rhs = ctx.R0;
        uint __res = __lhs - __rhs;
        ctx.N = __res >> 31 != 0;
        ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
    }
    if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
        Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
    // sp+64 and sp+68 store the addresses sp+40 and sp+41, and R10 and R8 hold sp+42 and sp+43,
    // the four byte slots that assemble one entry.
    ctx.R2 = ctx.R13;
    ctx.R2 = ctx.R2 + 40u;
    Write32(ctx.R13 + 64, (uint)ctx.R2);
    ctx.R0 = ctx.R13;
    ctx.R0 = ctx.R0 + 0x29u;
    Write32(ctx.R13 + 68, (uint)ctx.R0);
    ctx.R1 = 0x2Au;
    ctx.R1 = ctx.R1 + ctx.R13;
    ctx.R10 = ctx.R1;
    ctx.R2 = 0x2Bu;
    ctx.R2 = ctx.R2 + ctx.R13;
    ctx.R8 = ctx.R2;
    while (true) {
        Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        // R0 keeps the current R7 as the call's index while R7 becomes (R7 + 1) & 0xFFFF; 0xFFFF
        // wraps to 0.
        ctx.R0 = ctx.R7;
        {
            uint __lhs = ctx.R0;
            uint __rhs = 1u;
            uint __res = __lhs + __rhs;
            ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
            ctx.R1 = __res;
        }
        ctx.R1 = ctx.R1 << 16;
        {
            uint __half = ctx.R1 >> 16;
            ctx.N = __half >> 31 != 0; ctx.Z = __half == 0;
            ctx.C = (ctx.R1 & 0x8000u) != 0;
            ctx.R7 = __half;
        }
        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 28, 4175034585u);
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134887007u;
        Funcs.sub_8003810(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887006u)) return;
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // The first four-byte entry of each row is skipped and that slot gets zero; R6 keeps the
        // next row number; R5 = 14 gives 15 inner iterations.
        ctx.R4 = ctx.R4 + 4u;
        ctx.R6 = ctx.R5 + 1u;
        ctx.R5 = 0xE;
        while (true) {
            Cycles += 7 + CPUTiming.ROMFetch(5, 2, 3, 9, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Four bytes are copied one at a time into sp+40..43, and the word formed there
            // becomes R1 (also stored at sp+36) for sub_8003810.
            ctx.R0 = Read8(ctx.R4, 1879601160u);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 64, 2019588192u);
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = Read8(ctx.R4 + 1, 1880125456u);
            ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 68, 2023782560u);
            Write8(ctx.R2, (byte)ctx.R0);
            ctx.R0 = Read8(ctx.R4 + 2, 1879601160u);
            ctx.R1 = ctx.R10;
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = Read8(ctx.R4 + 3, 1880125456u);
            ctx.R2 = ctx.R8;
            Write8(ctx.R2, (byte)ctx.R0);
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 40, 473439288u);
            Write32(ctx.R13 + 36, (uint)ctx.R1);
            ctx.R0 = ctx.R7;
            {
                uint __lhs = ctx.R0;
                uint __rhs = 1u;
                uint __res = __lhs + __rhs;
                ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
                ctx.R2 = __res;
            }
            ctx.R2 = ctx.R2 << 16;
            {
                uint __half = ctx.R2 >> 16;
                ctx.N = __half >> 31 != 0; ctx.Z = __half == 0;
                ctx.C = (ctx.R2 & 0x8000u) != 0;
                ctx.R7 = __half;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134887053u;
            Funcs.sub_8003810(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887052u)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 4u;
            ctx.R5 = ctx.R5 - 1u;
            {
                uint __lhs = ctx.R5;
                uint __rhs = 0u;
                uint __res = __lhs - __rhs;
                ctx.N = __res >> 31 != 0;
                ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
            }
            // With the leading call, each row makes 16 calls and advances R4 by 64 bytes.
            if (ctx.N != ctx.V) break;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R5 = ctx.R6;
        {
            uint __lhs = ctx.R5;
            uint __rhs = 11u;
            uint __res = __lhs - __rhs;
            ctx.N = __res >> 31 != 0; ctx.Z = __res == 0;
            ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
        }
        // A row number above 11 ends this loop, so at most 12 rows take data from the table; with
        // a count of 20, rows 0..11 run and R5 leaves as 12.
        if (!ctx.Z && ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break; }
        Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
        ctx.R0 = 1326u;
        ctx.R0 = ctx.R0 + ctx.R9;
        ctx.R1 = 0;
        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3688160212u);
        {
            uint __lhs = ctx.R5;
            uint __rhs = ctx.R0;
            uint __res = __lhs - __rhs;
            ctx.N = __res >> 31 != 0;
            ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
        }
        // Otherwise the loop stops once the row number reaches the count, so a count of 5 ends
        // here with R5 = 5 and the next check skips the second loop.
        if (ctx.N == ctx.V) break;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
    ctx.R0 = 1326u;
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R2 = 0;
    // Rows from 12 up to the count get a zero entry and then 15 copies of the word at sp+32; with
    // a count of 14, rows 12 and 13 run.
    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 3659127321u);
    {
        uint __lhs = ctx.R5;
        uint __rhs = ctx.R0;
        uint __res = __lhs - __rhs;
        ctx.N = __res >> 31 != 0;
        ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
    }
    if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
        while (true) {
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = ctx.R7;
            {
                uint __lhs = ctx.R0;
                uint __rhs = 1u;
                uint __res = __lhs + __rhs;
                ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
                ctx.R1 = __res;
            }
            ctx.R1 = ctx.R1 << 16;
            {
                uint __half = ctx.R1 >> 16;
                ctx.N = __half >> 31 != 0; ctx.Z = __half == 0;
                ctx.C = (ctx.R1 & 0x8000u) != 0;
                ctx.R7 = __half;
            }
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 28, 4171823272u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134887105u;
            Funcs.sub_8003810(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887104u)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R6 = ctx.R5 + 1u;
            ctx.R5 = 0xE;
            while (true) {
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R7;
                {
                    uint __lhs = ctx.R0;
                    uint __rhs = 1u;
                    uint __res = __lhs + __rhs;
                    ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
                    ctx.R1 = __res;
                }
                ctx.R1 = ctx.R1 << 16;
                {
                    uint __half = ctx.R1 >> 16;
                    ctx.N = __half >> 31 != 0; ctx.Z = __half == 0;
                    ctx.C = (ctx.R1 & 0x8000u) != 0;
                    ctx.R7 = __half;
                }
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 32, 4171233439u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134887123u;
                Funcs.sub_8003810(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887122u)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 - 1u;
                {
                    uint __lhs = ctx.R5;
                    uint __rhs = 0u;
                    uint __res = __lhs - __rhs;
                    ctx.N = __res >> 31 != 0;
                    ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
                }
                if (ctx.N != ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            ctx.R5 = ctx.R6;
            ctx.R0 = 1326u;
            ctx.R0 = ctx.R0 + ctx.R9;
            // R4 is only a zero index here, and this loop does not read table data through R4.
            ctx.R4 = 0;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 3689274341u);
            {
                uint __lhs = ctx.R5;
                uint __rhs = ctx.R0;
                uint __res = __lhs - __rhs;
                ctx.N = __res >> 31 != 0;
                ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
            }
            if (ctx.N == ctx.V) break;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
    }
    }
    }
    Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
    ctx.R4 = ctx.R9;
    ctx.R0 = 0x88;
    ctx.R0 = (uint)((int)ctx.R0 << 3);
    ctx.R0 = ctx.R0 + ctx.R9;
    // Word at R9+1088; ReadAnimatedColorData is called only when it is nonzero.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 3489976324u);
    ctx.Z = ctx.R1 == 0;
    if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
        Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    // R0 = R9+224 (0xE0) and R2 = 32; the flag writes mirror flag-setting adds and moves.
    ctx.R0 = ctx.R9;
    {
        uint __lhs = ctx.R0;
        uint __rhs = 0xE0u;
        uint __res = __lhs + __rhs;
        ctx.C = __res < __lhs;
        ctx.V = ((__lhs ^ __res) & (__rhs ^ __res)) >> 31 != 0;
        ctx.R0 = __res;
    }
    ctx.R2 = 0x20;
    ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134887167u;
    Funcs.ReadAnimatedColorData(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887166u)) return;
    }
    Cycles += 2 + CPUTiming.ROMFetch(6, 5, 4, 1, 1);
    ctx.R0 = 1132u;
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R1 = 0;
    // Zeroes the word at R9+1132 and the bytes at R9+1136 (0x8E << 3) and R9+1137.
    Write32(ctx.R0, ctx.R1);
    ctx.R0 = 0x8E;
    ctx.R0 = (uint)((int)ctx.R0 << 3);
    ctx.R0 = ctx.R0 + ctx.R9;
    Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = 1137u;
    ctx.R0 = ctx.R0 + ctx.R9;
    Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = 0;
    // R1 counts 13 down to -1, so 14 records of 16 bytes are cleared from R9 to R9+223 (bytes
    // +12..+15 of each record are not written), ending where R9+224 starts.
    ctx.R1 = 13;
    while (true) {
        Cycles += CPUTiming.ROMFetch(3, 1, 1, 3, 0);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        Write16(ctx.R4, (ushort)ctx.R0);
        Write16(ctx.R4 + 2, (ushort)ctx.R0);
        Write32(ctx.R4 + 8, ctx.R0);
        Write32(ctx.R4 + 4, ctx.R0);
        ctx.R1 = ctx.R1 - 1u;
        ctx.R4 = ctx.R4 + 0x10u;
        {
            uint __lhs = ctx.R1;
            uint __rhs = 0u;
            uint __res = __lhs - __rhs;
            ctx.N = __res >> 31 != 0;
            ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
        }
        if (ctx.N != ctx.V) break;
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R1 = 0;
    // R0 = R9+992 (0xF8 << 2); with R2 = 1 there are two 40-byte records, covering
    // R9+992..R9+1071, which ends just below the pointer at R9+1072. Bytes +6 and +7 of each
    // record are not written.
    ctx.R0 = 0xF8;
    ctx.R0 = (uint)((int)ctx.R0 << 2);
    ctx.R0 = ctx.R0 + ctx.R9;
    ctx.R2 = 1;
    while (true) {
    Cycles += CPUTiming.ROMFetch(3, 1, 1, 11, 0);
    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
    Write8(ctx.R0, (byte)ctx.R1);
    Write8(ctx.R0 + 1, (byte)ctx.R1);
    Write16(ctx.R0 + 4, (ushort)ctx.R1);
    Write16(ctx.R0 + 2, (ushort)ctx.R1);
    Write32(ctx.R0 + 8, ctx.R1);
    Write32(ctx.R0 + 12, ctx.R1);
    Write32(ctx.R0 + 20, ctx.R1);
    Write32(ctx.R0 + 16, ctx.R1);
    Write32(ctx.R0 + 28, ctx.R1);
    Write32(ctx.R0 + 24, ctx.R1);
    Write32(ctx.R0 + 32, ctx.R1);
    Write32(ctx.R0 + 36, ctx.R1);
    ctx.R0 = ctx.R0 + 0x28u;
    ctx.R2 = ctx.R2 - 1u;
    {
        uint __lhs = ctx.R2;
        uint __rhs = 0u;
        uint __res = __lhs - __rhs;
        ctx.N = __res >> 31 != 0; ctx.C = __lhs >= __rhs;
        ctx.V = ((__lhs ^ __rhs) & (__lhs ^ __res)) >> 31 != 0;
    }
    if (ctx.N != ctx.V) break;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // Calls sub_80A3BB0 with R0 = block base and R1 = 0.
    ctx.R0 = ctx.R9;
    ctx.R1 = 0;
    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134887259u;
    Funcs.sub_80A3BB0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887258u)) return;
    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = 0x91;
    {
        // Flag-setting shift: 0x91 << 3 = 1160, so CallMapTilemapRenderFunc gets R9+1160; C takes
        // bit 29 of R0, the last bit shifted out.
        uint __shifted = ctx.R0 << 3;
        ctx.N = __shifted >> 31 != 0; ctx.Z = __shifted == 0;
        ctx.C = (ctx.R0 & 0x20000000u) != 0;
        ctx.R0 = __shifted;
    }
    ctx.R0 = ctx.R0 + ctx.R9;
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134887269u;
    Funcs.CallMapTilemapRenderFunc(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134887268u)) return;
    Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
    ctx.R1 = 1322u;
    ctx.R1 = ctx.R1 + ctx.R9;
    ctx.R0 = 1;
    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
    // Only the long path sets the byte at R9+1322 to 1.
    Write8(ctx.R1, (byte)ctx.R0);
    }
    // Both paths join here to release the 76 bytes of locals and pop the saved registers.
    Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    ctx.R13 = ctx.R13 + 76u;
    uint popC = ctx.R13;
    var popSp = popC;
    ctx.R3 = Read32(popSp, 1184974497u);
    ctx.R4 = Read32(popSp + 4, 1184974497u);
    ctx.R5 = Read32(popSp + 8, 1184974497u);
    Cycles -= CPUTiming.SequentialSaving(popSp, 3);
    ctx.R13 = popC + 12; /* pop 12 bytes */
    // The three words pushed from R8-R10 come back through R3-R5 and are then moved into R8-R10.
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
    uint popC2 = ctx.R13;
    var popSp2 = popC2;
    ctx.R4 = Read32(popSp2, 1191200512u);
    ctx.R5 = Read32(popSp2 + 4, 1191200512u);
    ctx.R6 = Read32(popSp2 + 8, 1191200512u);
    ctx.R7 = Read32(popSp2 + 12, 1191200512u);
    Cycles -= CPUTiming.SequentialSaving(popSp2, 4);
    ctx.R13 = popC2 + 16; /* pop 16 bytes */
    uint popC3 = ctx.R13;
    var popSp3 = popC3;
    // The popped R14 becomes R0, the address to continue at.
    ctx.R0 = Read32(popSp3, 71566404u);
    ctx.R13 = popC3 + 4; /* pop 4 bytes */
    uint t = ctx.R0;
    Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
    // A return address equal to the one seen at entry ends the routine with a plain C# return; any
    // other value inside the fixed address range throws Recomp.JumpError, and any value outside it
    // goes to Recomp.IndirectJump.
    if ((t & ~1u) != originalReg) {
        if ((t & ~1u) >= 134886466 && (t & ~1u) < 134887364) {
            throw Recomp.JumpError("sub_80A3440", 134887290u, t);
        }
        Recomp.IndirectJump(ctx, t);
    }
}
    }
}
