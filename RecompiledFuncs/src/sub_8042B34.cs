/*
 * Allocates a 204-byte record through MemoryAlloc, stores its pointer in the word at the fixed
 * address held in R7, and fills the record's header from the incoming R0, R1 and R2. After calling
 * sub_800EE5C, sub_800EF64 and DungeonRunFrameActions, it loops once per slot, up to the count in
 * the record's word at offset 8. Each pass fills per-slot record fields from RandInt results,
 * builds a 40-byte argument block on the stack and passes it to sub_800E890, then calls
 * sub_800ECA4 and sub_800F15C. Across the loop, R7 points at the record's pointer word, R10 holds
 * the CutsceneGetLeader result, R5 is the slot index and R8 is an entry index into a 24-byte table
 * row chosen by the first argument. Every run of emulated instructions adds its cost to
 * Scheduler.Cycles. After every call, a pending unwind ends the method unless TryResumeAt accepts
 * the resume address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Entry R0 selects a row of the table at 135226916, with 24 bytes per row. R1 sets the
        /// slot count to (R1 + 1) * 4, and R2 is stored at record offset 4.
        /// </summary>
        public static void sub_8042B34(RecompContext ctx)
        {
            // Return address from LR with the Thumb bit cleared, kept so the final jump can tell a
            // normal return apart from other targets.
            uint addr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as a 20-byte block below SP, with the lowest register at the
            // lowest address. The epilogue pops the same layout, so the two must stay matched.
            uint addr2 = ctx.R13;
            uint addr3 = addr2 - 20u;
            Memory.Write32(addr3, ctx.R4);
            Memory.Write32(addr3 + 4u, ctx.R5);
            Memory.Write32(addr3 + 8u, ctx.R6);
            Memory.Write32(addr3 + 12u, ctx.R7);
            Memory.Write32(addr3 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr3, 5);
            ctx.R13 = addr2 - 20u;
            // R8–R10 are copied into R5–R7 so they can be pushed as a second 12-byte block. The
            // epilogue's first pop restores them through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint addr4 = ctx.R13;
            uint addr5 = addr4 - 12u;
            Memory.Write32(addr5, ctx.R5);
            Memory.Write32(addr5 + 4u, ctx.R6);
            Memory.Write32(addr5 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr5, 3);
            ctx.R13 = addr4 - 12u;
            // Reserves a 40-byte local frame, whose offsets 0 to 39 form the argument block handed
            // to sub_800E890.
            ctx.R13 -= 40u;
            // Moves the first two arguments into R5 and R4 so they survive CutsceneGetLeader,
            // since calls overwrite R0–R3.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Adding 0 only sets flags, leaving C and V false. R6 holds the third argument until
            // it is stored into the record.
            uint val3 = ctx.R2;
            uint operand4 = 0u;
            uint val8 = val3 + operand4;
            ctx.C = val8 < val3;
            ctx.V = (int)(((val3 ^ val8) & (operand4 ^ val8))) < 0;
            ctx.R6 = val8;
            // R8, the entry index within the table row, starts at 0.
            uint val9 = 0u;
            ctx.N = (System.Int32)val9 < 0;
            ctx.Z = val9 == 0;
            ctx.R0 = val9;
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the odd return address for the callee. The resume address given to
            // TryResumeAt is the same value minus the Thumb bit.
            ctx.R14 = 134490959u;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490958u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // Keeps the leader result in R10; the loop reads its words at offsets 12 and 16.
            ctx.R10 = ctx.R0;
            // R7 is the address of the word that will hold the record pointer. Later code reloads
            // the pointer through it each time instead of keeping it in a register.
            ctx.R7 = 33797140u;
            // MemoryAlloc is called with size 204 in R0 and 7 in R1, and its R0 result is the
            // record pointer.
            ctx.R0 = 204u;
            uint val15 = 7u;
            ctx.N = (System.Int32)val15 < 0;
            ctx.Z = val15 == 0;
            ctx.R1 = val15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134490971u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490970u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 4, 2, 1);
            // Publishes the record pointer, then stores the first argument at offset 0 and the
            // slot count (R1 + 1) * 4 at offset 8; for example, R1 = 2 gives 12 slots.
            Memory.Write32(ctx.R7, ctx.R0);
            Memory.Write32(ctx.R0, ctx.R5);
            ctx.R4 += 1u;
            ctx.R4 <<= 2;
            Memory.Write32(ctx.R0 + 8u, ctx.R4);
            ctx.R4 = 135226916u;
            // The row address is table + arg0 * 24, computed as ((arg0 << 1) + arg0) << 3; for
            // example, arg0 = 3 gives offset 72. The signed halfword at the row's start goes to
            // sub_800EE5C.
            ctx.R0 = ctx.R5 << 1;
            ctx.R0 += ctx.R5;
            ctx.R0 <<= 3;
            uint val28 = ctx.R0;
            uint operand29 = ctx.R4;
            uint val33 = val28 + operand29;
            ctx.C = val33 < val28;
            ctx.V = (int)(((val28 ^ val33) & (operand29 ^ val33))) < 0;
            ctx.R0 = val33;
            uint val34 = 0u;
            ctx.N = (System.Int32)val34 < 0;
            ctx.Z = val34 == 0;
            ctx.R1 = val34;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4185127283u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134490999u;
            Funcs.sub_800EE5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490998u)) return;
            // sub_800EF64 receives whatever R0 sub_800EE5C left.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134491003u;
            Funcs.sub_800EF64(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491002u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // DungeonRunFrameActions is called with 70 in R0.
            uint val44 = 70u;
            ctx.N = (System.Int32)val44 < 0;
            ctx.Z = val44 == 0;
            ctx.R0 = val44;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134491009u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491008u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Reloads the record pointer and stores the third argument at offset 4.
            ctx.R0 = Loads.Word(ctx.R7, 620766464u);
            Memory.Write32(ctx.R0 + 4u, ctx.R6);
            // The loop runs only if 0 < count as signed 32-bit values. A count of zero, or one
            // read as negative, goes straight to the epilogue.
            ctx.R5 = 0u;
            ctx.R0 = Loads.Word(ctx.R0 + 8u, 3674266368u);
            uint val52 = ctx.R5;
            uint operand53 = ctx.R0;
            uint val54 = val52 - operand53;
            ctx.N = (System.Int32)val54 < 0;
            ctx.Z = val54 == 0;
            ctx.C = val52 >= operand53;
            ctx.V = (int)(((val52 ^ operand53) & (val52 ^ val54))) < 0;
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R9 keeps the frame base, so the halfword stores at offsets 12 to 18 land inside
                // the argument block.
                ctx.R9 = ctx.R13;
                while (true)
                {
                    // Each pass checks for due scheduler events at its head.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 2, 5, 3, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // The entry offset is R8 * 8, so a row holds three 8-byte entries. The row is
                    // recomputed from the first argument saved at record offset 0.
                    ctx.R2 = ctx.R8;
                    ctx.R6 = ctx.R2 << 3;
                    ctx.R0 = Loads.Word(ctx.R7, 4718664u);
                    ctx.R1 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 += ctx.R1;
                    ctx.R0 <<= 3;
                    ctx.R0 += ctx.R6;
                    ctx.R3 = 135226916u;
                    ctx.R0 += ctx.R3;
                    ctx.R1 = 0u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 2499908865u);
                    // The argument block starts with the entry's signed halfword as word 0, the
                    // slot index as word 4 and zero as word 8.
                    Memory.Write32(ctx.R13, ctx.R0);
                    Memory.Write32(ctx.R13 + 4u, ctx.R5);
                    ctx.R0 = 0u;
                    Memory.Write32(ctx.R13 + 8u, ctx.R0);
                    ctx.R2 = ctx.R10;
                    // Divides the leader's word at offset 12 by 256, rounding toward zero.
                    // Negatives get 255 added before the arithmetic shift, so -1 becomes 0 rather
                    // than -1, and -256 becomes -1. The low 16 bits go to block offset 12.
                    ctx.R0 = Loads.Word(ctx.R2 + 12u, 3657488896u);
                    uint val92 = ctx.R0;
                    uint operand93 = 0u;
                    uint val94 = val92 - operand93;
                    ctx.N = (System.Int32)val94 < 0;
                    ctx.V = (int)(((val92 ^ operand93) & (val92 ^ val94))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 += 255u;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R0 = (uint)((System.Int32)ctx.R0 >> 8);
                    ctx.R3 = ctx.R9;
                    Memory.Write16(ctx.R3 + 12u, (ushort)ctx.R0);
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ctx.R10;
                    // The same rounding division is applied to the leader's word at offset 16,
                    // with the result stored as a halfword at block offset 14.
                    ctx.R0 = Loads.Word(ctx.R2 + 16u, 3657488896u);
                    uint val100 = ctx.R0;
                    uint operand101 = 0u;
                    uint val102 = val100 - operand101;
                    ctx.N = (System.Int32)val102 < 0;
                    ctx.V = (int)(((val100 ^ operand101) & (val100 ^ val102))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        uint val107 = ctx.R0;
                        uint operand108 = 255u;
                        uint val109 = val107 + operand108;
                        ctx.V = (int)(((val107 ^ val109) & (operand108 ^ val109))) < 0;
                        ctx.R0 = val109;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    uint val118 = (uint)((System.Int32)ctx.R0 >> 8);
                    ctx.C = (ctx.R0 & 0x80) != 0;
                    ctx.R0 = val118;
                    Memory.Write16(ctx.R1 + 14u, (ushort)ctx.R0);
                    uint val119 = 2u;
                    ctx.N = (System.Int32)val119 < 0;
                    ctx.Z = val119 == 0;
                    ctx.R0 = val119;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134491095u;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491094u)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 2, 5, 0, 4);
                    ctx.R1 = Loads.Word(ctx.R7, 470490123u);
                    // R4 = slot index * 4 is the stride for the record's per-slot arrays at
                    // offsets 12, 76 and 140.
                    ctx.R4 = ctx.R5 << 2;
                    ctx.R3 = ctx.R1;
                    ctx.R3 += 76u;
                    ctx.R3 += ctx.R4;
                    // The slot word at 76 + 4i is set to twice the entry's word at offset 4, plus
                    // the result of RandInt called with 2.
                    ctx.R2 = Loads.Word(ctx.R1, 411637897u);
                    ctx.R1 = ctx.R2 << 1;
                    ctx.R1 += ctx.R2;
                    ctx.R1 <<= 3;
                    ctx.R1 += ctx.R6;
                    ctx.R2 = 135226916u;
                    ctx.R2 += 4u;
                    ctx.R1 += ctx.R2;
                    ctx.R1 = Loads.Word(ctx.R1, 403249161u);
                    ctx.R1 <<= 1;
                    uint val136 = ctx.R1;
                    uint operand137 = ctx.R0;
                    uint val138 = val136 + operand137;
                    ctx.C = val138 < val136;
                    ctx.V = (int)(((val136 ^ val138) & (operand137 ^ val138))) < 0;
                    ctx.R1 = val138;
                    Memory.Write32(ctx.R3, ctx.R1);
                    uint val139 = 240u;
                    ctx.N = (System.Int32)val139 < 0;
                    ctx.Z = val139 == 0;
                    ctx.R0 = val139;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134491135u;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491134u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                    // The halfword at 140 + 4i is set to the result of RandInt called with 240,
                    // plus 152.
                    ctx.R1 = Loads.Word(ctx.R7, 815280280u);
                    ctx.R1 += ctx.R4;
                    ctx.R0 += 152u;
                    ctx.R1 += 140u;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    // The RandInt argument grows with the slot as 2 * i + 8, for example 14 for
                    // slot 3.
                    ctx.R0 = ctx.R5 << 1;
                    uint val153 = ctx.R0;
                    uint operand154 = 8u;
                    uint val155 = val153 + operand154;
                    ctx.N = (System.Int32)val155 < 0;
                    ctx.Z = val155 == 0;
                    ctx.C = val155 < val153;
                    ctx.V = (int)(((val153 ^ val155) & (operand154 ^ val155))) < 0;
                    ctx.R0 = val155;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134491153u;
                    Funcs.RandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491152u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R7, 469965827u);
                    ctx.R2 = ctx.R1 + ctx.R4;
                    ctx.R3 = ctx.R0;
                    ctx.R3 += 24u;
                    ctx.R1 = ctx.R5;
                    uint val165 = ctx.R5;
                    uint operand166 = 0u;
                    uint val167 = val165 - operand166;
                    ctx.N = (System.Int32)val167 < 0;
                    ctx.V = (int)(((val165 ^ operand166) & (val165 ^ val167))) < 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R5 + 3u;
                    }
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 5, 5, 6, 2);
                    // Computes i % 4 by a signed shift, with a +3 bias only for negative i. For
                    // example, i = 6 gives 6 >> 2 = 1, 1 << 2 = 4 and 6 - 4 = 2.
                    ctx.R1 = (uint)((System.Int32)ctx.R1 >> 2);
                    ctx.R1 <<= 2;
                    ctx.R1 = ctx.R5 - ctx.R1;
                    // The halfword at 142 + 4i is set to result + 24 - 40 * (i % 4). For example,
                    // slot 5 with a result of 10 gives 10 + 24 - 40 = -6, stored as 0xFFFA.
                    ctx.R0 = ctx.R1 << 2;
                    ctx.R0 += ctx.R1;
                    ctx.R0 <<= 3;
                    ctx.R0 = ctx.R3 - ctx.R0;
                    ctx.R1 = ctx.R2;
                    ctx.R1 += 142u;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = ctx.R2;
                    uint val210 = ctx.R0;
                    uint operand211 = 140u;
                    uint val212 = val210 + operand211;
                    ctx.C = val212 < val210;
                    ctx.V = (int)(((val210 ^ val212) & (operand211 ^ val212))) < 0;
                    ctx.R0 = val212;
                    // Copies the two halfwords just written at 140 + 4i and 142 + 4i into block
                    // offsets 16 and 18.
                    ctx.R0 = Loads.Halfword(ctx.R0, 2182644248u);
                    ctx.R3 = ctx.R9;
                    Memory.Write16(ctx.R3 + 16u, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R1, 537141252u);
                    Memory.Write16(ctx.R3 + 18u, (ushort)ctx.R0);
                    uint val221 = 4u;
                    ctx.N = (System.Int32)val221 < 0;
                    ctx.Z = val221 == 0;
                    ctx.R0 = val221;
                    // Offsets 20 and 24 get 4 and 65535. The remaining 12 bytes at 28 to 39 are
                    // copied from the three words at 135227452, which fills the 40-byte frame
                    // exactly.
                    Memory.Write32(ctx.R13 + 20u, ctx.R0);
                    ctx.R0 = 65535u;
                    Memory.Write32(ctx.R13 + 24u, ctx.R0);
                    ctx.R1 = ctx.R13 + 28u;
                    ctx.R0 = 135227452u;
                    uint addr228 = ctx.R0;
                    uint addr229 = addr228;
                    ctx.R2 = Memory.Read32(addr229, 1181238888u);
                    ctx.R3 = Memory.Read32(addr229 + 4u, 1181238888u);
                    ctx.R6 = Memory.Read32(addr229 + 8u, 1181238888u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr229, 3);
                    ctx.R0 = addr228 + 12u;
                    uint addr233 = ctx.R1;
                    uint addr234 = addr233;
                    Memory.Write32(addr234, ctx.R2);
                    Memory.Write32(addr234 + 4u, ctx.R3);
                    Memory.Write32(addr234 + 8u, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr234, 3);
                    ctx.R1 = addr233 + 12u;
                    // sub_800E890 gets the block's address in R0. Its R0 result is stored in the
                    // record's slot word at 12 + 4i.
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134491225u;
                    Funcs.sub_800E890(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491224u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R7, 822882572u);
                    ctx.R1 = ctx.R2;
                    ctx.R1 += 12u;
                    ctx.R1 += ctx.R4;
                    Memory.Write32(ctx.R1, ctx.R0);
                    // Advances the entry index. An index past 2, or one landing on an entry whose
                    // first signed halfword is zero, wraps to 0, so R8 cycles through the row's
                    // leading non-empty entries. For example, if entry 2 is zero, R8 runs 0, 1, 0,
                    // 1.
                    ctx.R6 = 1u;
                    ctx.R8 = ctx.R8 + ctx.R6;
                    ctx.R0 = ctx.R8;
                    uint val254 = ctx.R0;
                    uint operand255 = 2u;
                    uint val256 = val254 - operand255;
                    ctx.N = (System.Int32)val256 < 0;
                    ctx.Z = val256 == 0;
                    ctx.C = val254 >= operand255;
                    ctx.V = (int)(((val254 ^ operand255) & (val254 ^ val256))) < 0;
                    bool resetIndex = true;
                    // Signed greater-than test: Z is clear and N equals V.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                        ctx.R0 = Loads.Word(ctx.R2, 403249161u);
                        ctx.R1 = ctx.R0 << 1;
                        ctx.R1 += ctx.R0;
                        ctx.R1 += ctx.R8;
                        ctx.R1 <<= 3;
                        ctx.R2 = 135226916u;
                        ctx.R1 += ctx.R2;
                        ctx.R3 = 0u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3506557185u);
                        uint val264 = ctx.R0;
                        uint operand265 = 0u;
                        uint val266 = val264 - operand265;
                        ctx.N = (System.Int32)val266 < 0;
                        ctx.Z = val266 == 0;
                        ctx.C = val264 >= operand265;
                        ctx.V = (int)(((val264 ^ operand265) & (val264 ^ val266))) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            resetIndex = false;
                        }
                    }
                    if (resetIndex)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint val273 = 0u;
                        ctx.N = (System.Int32)val273 < 0;
                        ctx.Z = val273 == 0;
                        ctx.R6 = val273;
                        ctx.R8 = ctx.R6;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The word at frame offset 0 is read after sub_800E890 has run and is passed
                    // to sub_800ECA4.
                    ctx.R0 = Loads.Word(ctx.R13, 4161599500u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134491277u;
                    Funcs.sub_800ECA4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491276u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The word at offset 4 of sub_800ECA4's result goes to sub_800F15C.
                    ctx.R0 = Loads.Word(ctx.R0 + 4u, 4200987237u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134491283u;
                    Funcs.sub_800F15C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134491282u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    // Moves to the next slot. The count is reread from record offset 8 on every
                    // pass, so the bound follows whatever that word holds at that moment.
                    ctx.R5 = ctx.R5 + 1u;
                    ctx.R0 = Loads.Word(ctx.R7, 1116029573u);
                    ctx.R0 = Loads.Word(ctx.R0 + 8u, 3657488896u);
                    uint val303 = ctx.R5;
                    uint operand304 = ctx.R0;
                    uint val305 = val303 - operand304;
                    ctx.N = (System.Int32)val305 < 0;
                    ctx.Z = val305 == 0;
                    ctx.C = val303 >= operand304;
                    ctx.V = (int)(((val303 ^ operand304) & (val303 ^ val305))) < 0;
                    // The loop ends once the signed slot index is no longer below the count.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The epilogue undoes the prologue in reverse. It drops the 40-byte frame, pops the
            // high-register block through R3–R5 into R8–R10, then pops R4–R7.
            ctx.R13 += 40u;
            uint addr314 = ctx.R13;
            uint addr315 = addr314;
            ctx.R3 = Memory.Read32(addr315, 1184974497u);
            ctx.R4 = Memory.Read32(addr315 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(addr315 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr315, 3);
            ctx.R13 = addr314 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint addr320 = ctx.R13;
            uint addr321 = addr320;
            ctx.R4 = Memory.Read32(addr321, 1191200512u);
            ctx.R5 = Memory.Read32(addr321 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(addr321 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(addr321 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr321, 4);
            ctx.R13 = addr320 + 16u;
            uint addr325 = ctx.R13;
            uint addr326 = addr325;
            // The saved LR is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(addr326, 0u);
            ctx.R13 = addr325 + 4u;
            uint targetPC = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetPC, (targetPC & 1) != 0);
            // A target equal to the entry return address is a normal return. A target inside this
            // function's own code range after its entry raises a jump error. Any other target is
            // dispatched through IndirectJump.
            if ((targetPC & ~1u) == addr) return;
            if ((targetPC & ~1u) >= 0x08042B36u && (targetPC & ~1u) <= 0x08042CBFu)
                throw Recomp.JumpError(nameof(sub_8042B34), 134491308u, targetPC);
            Recomp.IndirectJump(ctx, targetPC);
        }
    }
}
