/*
 * Walks a rectangle of grid cells described by four signed halfwords at the pointer passed in R0.
 * For each cell it asks sub_80511F0 for a byte, fetches the cell with GetTileMut and passes cell
 * or slot, byte and coordinates to sub_805124C. Bit 0 of a byte in a record, picked through a
 * pointer table by the index in R1, selects one of two paths. The bit-set path also records the
 * rectangle, fills a 24-byte slot per cell, copies it into the cell and marks cells at least two
 * from every edge. Registers and flags live in ctx, and R13 is the stack pointer.
 */
#nullable disable
#pragma warning disable CS8625

using LibRecomp;

namespace RecompiledFuncs;

// Function signature: 0x8051438
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the rectangle pointer in R0 and a table index in R1, and leaves through the return
        /// value popped from its own stack frame. All results are memory writes: no register is set
        /// for the caller except those the epilogue restores.
        /// </summary>
        public static void sub_8051438(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared. The epilogue compares the popped return
            // value against it to tell an ordinary return from a jump elsewhere.
            uint __ctx_pc = ctx.R14 & ~1u;
            // The entry block's cost is charged before any register changes, so pending events are
            // serviced while the caller's state is still intact.
            AGBModern.Scheduler.Cycles += 12 + LibRecomp.CPUTiming.ROMFetch(11, 8, 8, 9, 4);
            if(AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 in ascending address order into 20 bytes. R14 sits at the
            // highest word and is the last value popped at exit.
            ctx.R13 = ctx.R13 - 20;
            {
                uint __addr = ctx.R13 + 0;
                {
                    uint a_ = ctx.R4; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                {
                    __addr = __addr + 4; 
                    uint a_ = ctx.R5; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                {
                    __addr = __addr + 4; 
                    uint a_ = ctx.R6; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                {
                    __addr = __addr + 4; 
                    uint a_ = ctx.R7; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                {
                    __addr = __addr + 4; 
                    uint a_ = ctx.R14; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                // The five stores count as one burst, so the saving for sequential access is
                // refunded from the cycles.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13 + 0, 5);
            }
            // R8–R10 are saved by copying them into R5–R7 and pushing those. The epilogue reverses
            // this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // R5–R7 now hold the caller's R8–R10, so these 12 bytes are what restores them at
            // exit.
            ctx.R13 = ctx.R13 - 12;
            {
                uint __addr = ctx.R13 + 0;
                {
                    uint a_ = ctx.R5; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                {
                    __addr = __addr + 4; 
                    uint a_ = ctx.R6; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                {
                    __addr = __addr + 4; 
                    uint a_ = ctx.R7; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                }
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            }
            // Reserves 28 bytes of locals. Their roles: +0 is the stack argument for sub_805124C,
            // +4 the base word, +8 a row counter, +12 the next R8, +16 the next row counter, +20 a
            // slot pointer and +24 a slot offset.
            ctx.R13 = ctx.R13 - 28;
            // R9 keeps the rectangle pointer for the whole function. Halfwords at offsets 0 and 4
            // bound R7, and those at 2 and 6 bound R8. Each start is inclusive and each end is
            // exclusive.
            ctx.R9 = ctx.R0;
            // Every later table address is this base plus a constant. It is kept at [sp+4] and
            // reloaded each time, because the calls and the loops reuse every low register.
            ctx.R0 = LibRecomp.Loads.Word(33797144u, 1247300184u);
            { AGBModern.Memory.Write32(ctx.R13 + 4, (uint)(ctx.R0)); }
            ctx.R2 = 33747420u;
            ctx.R4 = 79208u;
            // R3 stays pointed at base+79208 so the same two-level lookup can be repeated below.
            ctx.R3 = ctx.R0 + ctx.R4;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 8978569u);
            // Two pointer hops reach the table start: first the word at R3, then the word 4 bytes
            // into what that points to.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 4, 403183624u);
            // Scales the index to a word offset, for example index 3 becomes 12. R1 stays scaled
            // for the second lookup as well.
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R1 + ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1611685904u);
            // Stores the table entry plus 3 as a word at a fixed address. An entry of 0x2000 is
            // written as 0x2003.
            ctx.R0 = ctx.R0 + 3;
            { AGBModern.Memory.Write32(ctx.R2, (uint)(ctx.R0)); }
            // This byte lies five bytes past the word just written, inside the same area, and is
            // cleared to zero.
            ctx.R2 = 33747425u;
            ctx.R0 = 0u;
            { AGBModern.Memory.Write8(ctx.R2, (byte)(ctx.R0)); }
            // Repeats the lookup because R0 was overwritten. This time R1 becomes the address of
            // the table slot instead of an offset.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 403249161u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 4, 1745381384u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 536944641u);
            // Reads the byte at offset 2 of the record the slot points to. Only its bit 0 matters,
            // and any nonzero result takes the first path.
            ctx.R1 = AGBModern.Memory.Read8(ctx.R0 + 2, 1074282504u);
            ctx.R0 = 1u;
            ctx.R0 = ctx.R0 & ctx.R1;
            { ctx.Z = ctx.R0 == 0; }
            if(!ctx.Z) {
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 13 + LibRecomp.CPUTiming.ROMFetch(14, 5, 8, 10, 7);
                // The four rectangle halfwords are copied sign-extended into consecutive words at
                // base+57936 through base+57948. A halfword of 0xFFFE is stored as 0xFFFFFFFE,
                // that is -2.
                ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 4, 405346345u);
                ctx.R0 = 57936u;
                ctx.R1 = ctx.R5 + ctx.R0;
                ctx.R2 = ctx.R9;
                ctx.R3 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1280134221u);
                { AGBModern.Memory.Write32(ctx.R1, (uint)(ctx.R0)); }
                ctx.R4 = 57940u;
                ctx.R1 = ctx.R5 + ctx.R4;
                ctx.R5 = 2u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R5, 2550241281u);
                { AGBModern.Memory.Write32(ctx.R1, (uint)(ctx.R0)); }
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4, 411113601u);
                ctx.R2 = 57944u;
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R3 = ctx.R9;
                ctx.R4 = 4u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 2634128641u);
                { AGBModern.Memory.Write32(ctx.R1, (uint)(ctx.R0)); }
                ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 4, 405346345u);
                ctx.R0 = 57948u;
                ctx.R1 = ctx.R5 + ctx.R0;
                ctx.R2 = 6u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R2, 587211520u);
                { AGBModern.Memory.Write32(ctx.R1, (uint)(ctx.R0)); }
                // The row counter at [sp+8] starts at 0 whatever the starting R8 is. It counts
                // rows visited and drives the slot and byte-table offsets.
                ctx.R3 = 0u;
                { AGBModern.Memory.Write32(ctx.R13 + 8, (uint)(ctx.R3)); }
                ctx.R4 = ctx.R9;
                ctx.R5 = 2u;
                // R8 starts at the halfword at offset 2. R8 is compared with the end at offset 6,
                // and N != V after the subtraction is a signed less-than. Equal bounds, such as 3
                // and 3, skip the loop entirely.
                ctx.R4 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 1179207241u);
                ctx.R8 = ctx.R4;
                ctx.R1 = ctx.R9;
                ctx.R2 = 6u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 3674266368u);
                { uint a_ = ctx.R8; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = a_ >= b_; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                if(ctx.N != ctx.V) {
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // One pass per row. The event check at the top of each pass lets scheduled
                    // events run during a tall rectangle instead of after it.
                    while(true) {
                        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 4, 1, 2);
                        if(AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                        {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        ctx.R3 = ctx.R9;
                        ctx.R4 = 0u;
                        // R7 is reset to the starting column at the start of every row.
                        ctx.R7 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 1599627096u);
                        ctx.R5 = 4u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R5, 822161665u);
                        // The next row counter and next R8 are stored on the stack because the
                        // inner loop reuses every low register. They are reloaded once the row is
                        // done.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 8, 2432995588u);
                        ctx.R1 = ctx.R1 + 1;
                        { AGBModern.Memory.Write32(ctx.R13 + 16, (uint)(ctx.R1)); }
                        ctx.R2 = ctx.R8;
                        ctx.R2 = ctx.R2 + 1;
                        { AGBModern.Memory.Write32(ctx.R13 + 12, (uint)(ctx.R2)); }
                        { uint a_ = ctx.R7; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                        // When the column start is not below the column end, the row has no cells
                        // and the inner loop is skipped.
                        if(ctx.N == ctx.V) {
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else {
                            {
                                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 3, 3, 2, 1);
                                // [sp+20] starts at base+57980, the first 24-byte slot. [sp+24]
                                // starts at 0.
                                ctx.R4 = 57980u;
                                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 4, 2483393541u);
                                { uint a_ = ctx.R3; uint b_ = ctx.R4; uint c_ = a_ + b_; ctx.C = c_ < a_; ctx.V = (int)((a_ ^ c_) & (b_ ^ c_)) < 0; ctx.R4 = c_; }
                                { AGBModern.Memory.Write32(ctx.R13 + 20, (uint)(ctx.R4)); }
                                ctx.R5 = 0u;
                                { ctx.N = (int)ctx.R5 < 0; { ctx.Z = ctx.R5 == 0; } }
                                { AGBModern.Memory.Write32(ctx.R13 + 24, (uint)(ctx.R5)); }
                                // R10 starts at the row counter and grows by 8 per column, so it
                                // indexes a byte table with 8 entries per column.
                                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8, 4160747519u);
                                ctx.R10 = ctx.R0;
                                // One pass per cell of the current row. There is an event check at
                                // the top of each pass.
                                while(true) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    if(AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                                    {
                                        LibRecomp.Recomp.HandleEvents(ctx);
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // R14 holds the link value for the call. If an unwind is under
                                    // way, TryResumeAt is tried at this value minus one. When that
                                    // fails, the function returns at once without popping its
                                    // frame, and the unwind carries on outward.
                                    ctx.R14 = 134550771u;
                                    Funcs.sub_80511F0(ctx);
                                    if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134550770)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                    ctx.R5 = ctx.R0;
                                    // The left and then right shift by 24 keeps only the low byte
                                    // of the result. For example, 0x1234 becomes 0x34.
                                    ctx.R5 = ctx.R5 << 24;
                                    ctx.R5 = ctx.R5 >> 24;
                                    { uint a_ = ctx.R7; uint b_ = 0; uint c_ = a_ + b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = c_ < a_; ctx.V = (int)((a_ ^ c_) & (b_ ^ c_)) < 0; ctx.R0 = c_; }
                                    ctx.R1 = ctx.R8;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134550785u;
                                    Funcs.GetTileMut(ctx);
                                    if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134550784)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(10, 3, 4, 2, 2);
                                    // The cell pointer from GetTileMut is kept in R6 for the rest
                                    // of this pass.
                                    ctx.R6 = ctx.R0;
                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4, 411572360u);
                                    ctx.R2 = 59516u;
                                    ctx.R0 = ctx.R1 + ctx.R2;
                                    // Stores the byte at base+59516+R10. For row counter 1 in the
                                    // third column, R10 is 1+8+8 = 17.
                                    ctx.R0 = ctx.R0 + ctx.R10;
                                    { AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R5)); }
                                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 8, 417601764u);
                                    // Computes R4 = row*24 as (row*2+row)*8. Row counter 2 gives
                                    // 48.
                                    ctx.R4 = ctx.R3 << 1;
                                    ctx.R4 = ctx.R4 + ctx.R3;
                                    ctx.R4 = ctx.R4 << 3;
                                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 20, 570434048u);
                                    // R0 is the cell's 24-byte slot, [sp+20]+row*24. It is the
                                    // first argument of sub_805124C.
                                    ctx.R0 = ctx.R1 + ctx.R4;
                                    // The stack argument at [sp+0] is 0 on this path and 1 on the
                                    // other one.
                                    ctx.R2 = 0u;
                                    { AGBModern.Memory.Write32(ctx.R13 + 0, (uint)(ctx.R2)); }
                                    // R1 gets the byte, R2 the column and R3 the row, completing
                                    // the arguments.
                                    ctx.R1 = ctx.R5;
                                    { uint a_ = ctx.R7; uint b_ = 0; uint c_ = a_ + b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = c_ < a_; ctx.V = (int)((a_ ^ c_) & (b_ ^ c_)) < 0; ctx.R2 = c_; }
                                    ctx.R3 = ctx.R8;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134550823u;
                                    Funcs.sub_805124C(ctx);
                                    if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134550822)) {
                                        return;
                                    }
                                    AGBModern.Scheduler.Cycles += 7 + LibRecomp.CPUTiming.ROMFetch(5, 1, 5, 4, 5);
                                    // The byte at cell+9 is saved before the copy below overwrites
                                    // it. It is written back after the edge check.
                                    ctx.R1 = AGBModern.Memory.Read8(ctx.R6 + 9, 417601764u);
                                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 24, 2634128641u);
                                    ctx.R4 = ctx.R4 + ctx.R3;
                                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 4, 472914992u);
                                    // Builds base+57980+[sp+24]+row*24. This is the same slot
                                    // address that was passed to sub_805124C, because [sp+20] and
                                    // [sp+24] start at base+57980 and 0 and both grow by 192.
                                    ctx.R4 = ctx.R5 + ctx.R4;
                                    // The copy goes into the cell from GetTileMut, not into the
                                    // slot.
                                    ctx.R0 = ctx.R6;
                                    ctx.R2 = 57980u;
                                    ctx.R4 = ctx.R4 + ctx.R2;
                                    { uint __addr = ctx.R4; ctx.R2 = AGBModern.Memory.Read32(__addr, 3425487916u); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                                    {
                                        __addr = __addr + 4;
                                        ctx.R3 = AGBModern.Memory.Read32(__addr, 3425487916u);
                                    }
                                    {
                                        __addr = __addr + 4;
                                        ctx.R5 = AGBModern.Memory.Read32(__addr, 3425487916u);
                                    } }
                                    ctx.R4 = ctx.R4 + 12;
                                    { uint __addr = ctx.R0; { uint a_ = ctx.R2; AGBModern.Memory.Write32(__addr, (uint)(a_)); } AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                                        {
                                            __addr = __addr + 4;
                                            uint a_ = ctx.R3; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                                        }
                                        {
                                            __addr = __addr + 4;
                                            uint a_ = ctx.R5; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                                        }
                                        ctx.R0 = ctx.R0 + 12;
                                    }
                                    { uint __addr = ctx.R4; ctx.R2 = AGBModern.Memory.Read32(__addr, 1179338315u); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                                    {
                                        __addr = __addr + 4;
                                        ctx.R3 = AGBModern.Memory.Read32(__addr, 1179338315u);
                                    }
                                    {
                                        __addr = __addr + 4;
                                        ctx.R5 = AGBModern.Memory.Read32(__addr, 1179338315u);
                                    } }
                                    ctx.R4 = ctx.R4 + 12;
                                    { uint __addr = ctx.R0; { uint a_ = ctx.R2; AGBModern.Memory.Write32(__addr, (uint)(a_)); } AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                                        {
                                            __addr = __addr + 4;
                                            uint a_ = ctx.R3; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                                        }
                                        {
                                            __addr = __addr + 4;
                                            uint a_ = ctx.R5; AGBModern.Memory.Write32(__addr, (uint)(a_)); 
                                        }
                                        ctx.R0 = ctx.R0 + 12;
                                    }
                                    // The first of four signed tests. The cell is marked only when
                                    // the column is at least start+2 and below end-2, and the row
                                    // is the same. A column range of 0 to 10 marks columns 2
                                    // through 7.
                                    ctx.R3 = ctx.R9;
                                    ctx.R4 = 0u;
                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 1116160647u);
                                    ctx.R0 = ctx.R0 + 2;
                                    { uint a_ = ctx.R7; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                                    if(ctx.N != ctx.V) {
                                        {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                    else {
                                        {
                                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                            ctx.R5 = 4u;
                                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R5, 1116160647u);
                                            ctx.R0 = ctx.R0 - 2;
                                            { uint a_ = ctx.R7; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                                            if(ctx.N == ctx.V) {
                                                {
                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                            }
                                            else {
                                                {
                                                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                    ctx.R2 = 2u;
                                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R2, 1166034304u);
                                                    ctx.R0 = ctx.R0 + 2;
                                                    { uint a_ = ctx.R8; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                                                    if(ctx.N != ctx.V) {
                                                        {
                                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                    }
                                                    else {
                                                        {
                                                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                            ctx.R4 = 6u;
                                                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R3 + ctx.R4, 1166034304u);
                                                            ctx.R0 = ctx.R0 - 2;
                                                            { uint a_ = ctx.R8; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                                                            if(ctx.N == ctx.V) {
                                                                {
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                }
                                                            }
                                                            else {
                                                                {
                                                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 0, 0);
                                                                    // 136 shifted left by 1 gives 272. It is written as
                                                                    // a halfword at cell+0, and 14 is written as a byte
                                                                    // at cell+14, over the copied data.
                                                                    ctx.R0 = 136u;
                                                                    ctx.R0 = ctx.R0 << 1;
                                                                    { AGBModern.Memory.Write16(ctx.R6, (ushort)(ctx.R0)); }
                                                                    ctx.R0 = 14u;
                                                                    { AGBModern.Memory.Write8(ctx.R6 + 14, (byte)(ctx.R0)); }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Puts the saved cell+9 byte back into the cell.
                                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(6, 5, 5, 4, 1);
                                    { AGBModern.Memory.Write8(ctx.R6 + 9, (byte)(ctx.R1)); }
                                    ctx.R5 = LibRecomp.Loads.Word(ctx.R13 + 4, 413669544u);
                                    ctx.R2 = 59580u;
                                    // Also writes the byte to base+59580. That is one address for
                                    // every cell, so after the loops it holds the last cell's
                                    // value.
                                    ctx.R0 = ctx.R5 + ctx.R2;
                                    { AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R1)); }
                                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20, 2466616069u);
                                    // Both slot values advance by 192, which is eight 24-byte
                                    // slots, per column. This matches the step of 8 in R10.
                                    ctx.R3 = ctx.R3 + 192;
                                    { AGBModern.Memory.Write32(ctx.R13 + 20, (uint)(ctx.R3)); }
                                    ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 24, 2483459078u);
                                    ctx.R4 = ctx.R4 + 192;
                                    { AGBModern.Memory.Write32(ctx.R13 + 24, (uint)(ctx.R4)); }
                                    ctx.R5 = 8u;
                                    // The byte-table index moves by 8 to the next column.
                                    ctx.R10 = ctx.R10 + ctx.R5;
                                    // Moves to the next column. The loop ends once R7 is signed
                                    // greater than or equal to the column end at offset 4.
                                    ctx.R7 = ctx.R7 + 1;
                                    ctx.R1 = ctx.R9;
                                    ctx.R2 = 4u;
                                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 3685407658u);
                                    { uint a_ = ctx.R7; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = a_ >= b_; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                                    if(ctx.N == ctx.V) {
                                        break;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                        AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 2, 2);
                        // Reloads the row counter and R8 saved before the inner loop, both one
                        // higher than at the start of the row.
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 16, 2617482243u);
                        { AGBModern.Memory.Write32(ctx.R13 + 8, (uint)(ctx.R3)); }
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 12, 1179469389u);
                        ctx.R8 = ctx.R4;
                        ctx.R5 = ctx.R9;
                        ctx.R1 = 6u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R1, 3683441548u);
                        { uint a_ = ctx.R8; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = a_ >= b_; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                        // The row loop ends once R8 is signed greater than or equal to the row end
                        // at offset 6.
                        if(ctx.N == ctx.V) {
                            break;
                        }
                        else {
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // Cost of leaving the first path. Both paths reach the shared epilogue.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            else {
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The second path records no rectangle, fills no slots and keeps no row counter.
                // R8 starts at the halfword at offset 2.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = ctx.R9;
                ctx.R3 = 2u;
                ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 3760840745u);
                ctx.R8 = ctx.R2;
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // The row test is at the top, so a start not below the end at offset 6 exits with
                // no work.
                while(true) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R9;
                    ctx.R5 = 6u;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 3687898064u);
                    { uint a_ = ctx.R8; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = a_ >= b_; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                    if(ctx.N == ctx.V) {
                        break;
                    }
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                    // Events are serviced once per row, before the row's cells.
                    if(AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R9;
                    ctx.R1 = 0u;
                    // R7 is reset to the starting column. The next R8 is kept at [sp+12] across
                    // the cell loop.
                    ctx.R7 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 1585471104u);
                    ctx.R2 = 4u;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 855716609u);
                    ctx.R3 = ctx.R8;
                    ctx.R3 = ctx.R3 + 1;
                    { AGBModern.Memory.Write32(ctx.R13 + 12, (uint)(ctx.R3)); }
                    { uint a_ = ctx.R7; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = a_ >= b_; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                    // An empty row, where the column start is not below the end, skips straight to
                    // the next row.
                    if(ctx.N == ctx.V) {
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else {
                        while(true) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            if(AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            {
                                LibRecomp.Recomp.HandleEvents(ctx);
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // A failed resume after an unwind returns immediately without
                            // restoring the frame. The same applies to the two calls below.
                            ctx.R14 = 134551035u;
                            Funcs.sub_80511F0(ctx);
                            if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134551034)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            ctx.R4 = ctx.R0;
                            // Only the low byte of the result is kept, in R4.
                            ctx.R4 = ctx.R4 << 24;
                            ctx.R4 = ctx.R4 >> 24;
                            { uint a_ = ctx.R7; uint b_ = 0; uint c_ = a_ + b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = c_ < a_; ctx.V = (int)((a_ ^ c_) & (b_ ^ c_)) < 0; ctx.R0 = c_; }
                            ctx.R1 = ctx.R8;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134551049u;
                            Funcs.GetTileMut(ctx);
                            if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134551048)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                            // R5 holds the cell, and R6 keeps its byte at offset 9 so it can be
                            // written back after sub_805124C.
                            ctx.R5 = ctx.R0;
                            ctx.R6 = AGBModern.Memory.Read8(ctx.R5 + 9, 2415955968u);
                            // Stack argument 1 distinguishes this path's calls from those of the
                            // first path.
                            ctx.R0 = 1u;
                            { AGBModern.Memory.Write32(ctx.R13 + 0, (uint)(ctx.R0)); }
                            // Here the cell itself, not a 24-byte slot, is the first argument. It
                            // is followed by the byte, the column and the row.
                            ctx.R0 = ctx.R5;
                            ctx.R1 = ctx.R4;
                            { uint a_ = ctx.R7; uint b_ = 0; uint c_ = a_ + b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = c_ < a_; ctx.V = (int)((a_ ^ c_) & (b_ ^ c_)) < 0; ctx.R2 = c_; }
                            ctx.R3 = ctx.R8;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134551069u;
                            Funcs.sub_805124C(ctx);
                            if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134551068)) {
                                return;
                            }
                            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 3, 3, 2, 1);
                            { AGBModern.Memory.Write8(ctx.R5 + 9, (byte)(ctx.R6)); }
                            ctx.R4 = LibRecomp.Loads.Word(ctx.R13 + 4, 425728352u);
                            ctx.R5 = 59580u;
                            ctx.R0 = ctx.R4 + ctx.R5;
                            { AGBModern.Memory.Write8(ctx.R0, (byte)(ctx.R6)); }
                            // Next column; the loop exits once R7 is signed greater than or equal
                            // to the end at offset 4.
                            ctx.R7 = ctx.R7 + 1;
                            ctx.R1 = ctx.R9;
                            ctx.R2 = 4u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 3689012193u);
                            { uint a_ = ctx.R7; uint b_ = ctx.R0; uint c_ = a_ - b_; ctx.N = (int)c_ < 0; { ctx.Z = c_ == 0; } ctx.C = a_ >= b_; ctx.V = (int)((a_ ^ b_) & (a_ ^ c_)) < 0; }
                            if(ctx.N == ctx.V) {
                                break;
                            }
                            else {
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // Continues with the next row from the value stored before the cell loop.
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 12, 1179403852u);
                    ctx.R8 = ctx.R3;
                }
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 28-byte local area. R13 now points at the three words holding the caller's
            // R8–R10.
            ctx.R13 = ctx.R13 + 28;
            { uint __addr = ctx.R13 + 0; ctx.R3 = AGBModern.Memory.Read32(__addr, 1184974497u); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
            {
                __addr = __addr + 4;
                ctx.R4 = AGBModern.Memory.Read32(__addr, 1184974497u);
            }
            {
                __addr = __addr + 4;
                ctx.R5 = AGBModern.Memory.Read32(__addr, 1184974497u);
            } }
            ctx.R13 = ctx.R13 + 12;
            // Moves the popped values back into R8–R10, reversing the copy done on entry.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            { uint __addr = ctx.R13 + 0; ctx.R4 = AGBModern.Memory.Read32(__addr, 1191200512u); AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 4);
            {
                __addr = __addr + 4;
                ctx.R5 = AGBModern.Memory.Read32(__addr, 1191200512u);
            }
            {
                __addr = __addr + 4;
                ctx.R6 = AGBModern.Memory.Read32(__addr, 1191200512u);
            }
            {
                __addr = __addr + 4;
                ctx.R7 = AGBModern.Memory.Read32(__addr, 1191200512u);
            } }
            ctx.R13 = ctx.R13 + 16;
            { uint __addr = ctx.R13 + 0; ctx.R0 = AGBModern.Memory.Read32(__addr, 3904694460u); ctx.R13 = ctx.R13 + 4;
            uint _target = ctx.R0;
            // The jump cost depends on the target and its bit 0.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            // A target equal to the entry return address ends the method normally.
            if((_target & ~1u) != __ctx_pc) {
                // The unsigned subtraction makes this a range test: targets from 134550586 up to
                // 134551123 throw. Lower targets wrap to huge values and fail the test.
                if((_target & ~1u) - 134550586u < 538u) { throw LibRecomp.Recomp.JumpError("sub_8051438", 134551118u, _target); }
                // Any other target is handed to IndirectJump with the current ctx.
                LibRecomp.Recomp.IndirectJump(ctx, _target);
            } }
        }
    }
}
