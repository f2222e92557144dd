/*
 * Runs a Thumb routine on a register context that switches the ground map to the 16-bit selector
 * passed in R0, advancing the shared Cycles counter for each block and servicing scheduled events
 * when it passes NextEvent. It first frees any buffer whose pointer is held in the word at
 * 0x03001B70, allocates a new one, stores that pointer back, and records the selector at offset
 * 0xE4 of the structure at the word in 0x03001B6C. A selector of -1 takes a short init path. Any
 * other selector picks a 12-byte entry at 0x0811BAF4 and dispatches through a ROM jump table to
 * one of four paths: plain init, dungeon lookup, fatal error or default init. The init paths meet
 * at LoadMapData, which clears part of that structure, runs per-selector calls to sub_80A3BB0 and
 * sub_80A3B80 with halfword stores to 0x02026E4E, selects weather, and calls sub_80A56D8. Each
 * call except FatalError sets R14 and checks IsUnwinding and TryResumeAt, and Epilogue pops the
 * saved registers before returning or jumping indirectly.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Works directly on the caller's register context: R0 carries the selector, R13 must leave
        /// room below it for the 16-byte frame, and R14 holds the return address that Epilogue
        /// checks against.
        /// </summary>
        public static void GroundMap_Select(RecompContext ctx)
        {
            // Keeps the caller's return address with the Thumb bit cleared, so Epilogue can tell a
            // plain return from a redirected one.
            uint lr = ctx.R14 & ~(uint)1;
            // Charges the prologue fetch and runs pending events before any memory is touched if
            // the counter has already reached the next scheduled event.
            Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint r13 = ctx.R13;
            // Pushes R4, R5, R6 and R14 to SP-16 through SP-4 in register order and lowers SP only
            // after the stores, so Epilogue finds R4–R6 at SP, SP+4 and SP+8 and the return
            // address at SP+12.
            uint ea = r13 - 16;
            Write32(ea + 0, ctx.R4);
            Write32(ea + 4, ctx.R5);
            Write32(ea + 8, ctx.R6);
            Write32(ea + 12, ctx.R14);
            // Adjusts the count for a sequential run of four stores starting at ea.
            Cycles -= CPUTiming.SequentialSaving(ea, 4);
            ctx.R13 = r13 - 16;
            // Sign-extends the low 16 bits of R0. For example, 0x0000FFFF becomes 0xFFFF0000 after
            // the left shift and 0xFFFFFFFF (-1) after the arithmetic shift back, which is the
            // value tested by CMP r5, r0 below. R5 holds this selector until LoadMapData reuses
            // the register.
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            // Arguments for Log: R0 = 0, R1 = the ROM address 0x081176A4, and R2 = a copy of the
            // selector made by the ADDS below.
            ctx.R1 = 0x081176A4;
            ctx.R0 = 0;
            // ADDS r2, r5, #0
            {
                // ADDS with #0 copies a register and also sets flags. N and Z come from the value,
                // and C and V always end up false because adding zero can neither carry nor
                // overflow. The same holds for every ADDS #0 block in this method.
                uint reg0_32 = ctx.R5;
                uint reg1_32 = 0u;
                uint or0 = reg0_32 + reg1_32;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.C = or0 < reg0_32;
                ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                ctx.R2 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Call pattern used for every call except FatalError: charge the branch fetch, set R14
            // to the return point with bit 0 set for Thumb, and call. If an unwind is in progress
            // that can't resume at this return point, the method leaves at once without popping
            // its frame.
            ctx.R14 = 0x080a4ddc + 1;
            Log(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4ddc)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 is set to 0 again before each ClearScriptVarArray call because the callee before
            // it may leave anything in R0. R1 selects array 0x37 here and 0x38 next.
            ctx.R0 = 0;
            // MOVS r1, #0x37
            {
                uint or0 = 55;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4de4 + 1;
            ClearScriptVarArray(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4de4)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            // MOVS r1, #0x38
            {
                uint or0 = 56;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4dec + 1;
            ClearScriptVarArray(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4dec)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // MOVS r0, #0
            {
                uint or0 = 0;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R0 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4df2 + 1;
            // First call to sub_80A5EDC, with R0 = 0. The default-kind path at LAB_080a4f20 calls
            // it again with R0 = 1.
            sub_80A5EDC(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4df2)) return;
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // The word at 0x03001B70 holds the current buffer pointer, or 0 when there is none.
            // Later code relies on the callees preserving R4 to reload it, just as this method
            // preserves R4–R6 for its own caller.
            ctx.R4 = 0x03001B70;
            ctx.R0 = Word(ctx.R4, 3490107398u);
            // CMP r0, #0
            {
                uint reg0_32 = ctx.R0;
                uint reg1_32 = 0u;
                uint or0 = reg0_32 - reg1_32;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                // In each CMP block, C is set when the subtraction needs no borrow (first operand
                // >= second, unsigned). V is set when the operands have different signs and the
                // result's sign differs from the first operand.
                ctx.C = reg0_32 >= reg1_32;
                ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
            }
            // A zero pointer means there is nothing to release, so control goes straight to the
            // allocation.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4dfe + 1;
                // GroundBg_FreeAll gets the pointer still in R0. The pointer is then reloaded from
                // 0x03001B70 for MemoryFree because the first call may overwrite R0.
                GroundBg_FreeAll(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4dfe)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Word(ctx.R4, 4210359028u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4e04 + 1;
                MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4e04)) return;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Clearing the stored pointer right after the free keeps the word from naming
                // released memory if the method unwinds before the new pointer is stored.
                ctx.R0 = 0;
                Write32(ctx.R4, ctx.R0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 0x55C;
            // MOVS r1, #0x6
            {
                uint or0 = 6;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4e10 + 1;
            // The new buffer arrives in R0 and is stored at 0x03001B70 at once. Later calls read
            // their buffer argument back from that word; only the -1 path uses the copy kept in
            // R2.
            MemoryAlloc(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4e10)) return;
            Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
            ctx.R2 = ctx.R0;
            Write32(ctx.R4, ctx.R2);
            // Stores the selector's low 16 bits at offset 0xE4 of the structure addressed by the
            // word at 0x03001B6C. LoadMapData later reads this halfword back, sign-extended, to
            // drive its comparison tree.
            ctx.R0 = 0x03001B6C;
            ctx.R0 = Word(ctx.R0, 2147844101u);
            ctx.R0 = ctx.R0 + 0xE4;
            Write16(ctx.R0, (ushort)(ctx.R5));
            // R0 = 0 - 1 = 0xFFFFFFFF, so the comparison below is true only for a selector of
            // 0xFFFF.
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            // CMP r5, r0
            {
                // Computes only Z because only the equality test follows.
                uint or0 = ctx.R5 - ctx.R0;
                ctx.Z = or0 == 0;
            }
            // A selector other than -1 skips this block and goes on to the table lookup.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // For selector -1, the background is set up from the new buffer (R0, copied from
                // R2) with the ROM address 0x08117324. The buffer and -1 then go to sub_80A2FBC,
                // and control jumps to Epilogue. This path never touches the table at 0x0811BAF4,
                // the comparison tree, weather or sub_80A56D8.
                ctx.R1 = 0x08117324;
                // ADDS r0, r2, #0
                {
                    uint reg0_32 = ctx.R2;
                    uint reg1_32 = 0u;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R0 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4e2c + 1;
                GroundBg_Init(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4e2c)) return;
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R4 still holds 0x03001B70, so this reloads the buffer pointer after
                // GroundBg_Init.
                ctx.R0 = Word(ctx.R4, 4160681982u);
                // ADDS r1, r5, #0
                {
                    uint reg0_32 = ctx.R5;
                    uint reg1_32 = 0u;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R1 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4e34 + 1;
                sub_80A2FBC(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4e34)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }
            Cycles += 2 + CPUTiming.ROMFetch(8, 1, 2, 0, 2);
            // R6 = 0x0811BAF4 + selector * 12, computed as ((s << 1) + s) << 2. For selector 3
            // that is (6 + 3) * 4 = 36, giving 0x0811BB18. R6 stays the entry pointer from here
            // on, and the code reads the halfwords at offsets 0, 4 and 6 from it.
            ctx.R0 = ctx.R5 << 1;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x0811BAF4;
            ctx.R6 = ctx.R0 + ctx.R1;
            // Jump-table index = entry halfword + 1, wrapped to 16 bits and sign-extended. A
            // stored 0xFFFF becomes 0x10000, and the shift pair turns that into 0, so kind -1 uses
            // slot 0.
            ctx.R0 = Halfword(ctx.R6, 67109888u);
            ctx.R0 = ctx.R0 + 1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // CMP r0, #0xC
            {
                uint reg0_32 = ctx.R0;
                uint reg1_32 = 0xCu;
                uint or0 = reg0_32 - reg1_32;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.C = reg0_32 >= reg1_32;
                ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
            }
            // Unsigned higher-than-12 test. Indexes 0..12 use the table. Anything else skips the
            // else-block and lands on LAB_080a4f20, including negative values that are huge when
            // read unsigned (kind -2 gives 0xFFFFFFFF) and kind 12 (index 13).
            if (ctx.C && !ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Reads the 4-byte target from 0x080a4e74 + index * 4. For example, index 5 reads
                // from 0x080a4e88.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x080a4e74;
                // ADDS r0, r0, r1
                {
                    uint reg0_32 = ctx.R0;
                    uint reg1_32 = ctx.R1;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R0 = or0;
                }
                ctx.R0 = Word(ctx.R0, 3136600820u);
                uint jumpTarget = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Only four targets are accepted, compared with bit 0 masked off. A table word
                // that matches none of them throws SwitchError carrying the branch address and the
                // raw target.
                switch (jumpTarget & ~(uint)1)
                {
                    case 0x080a4ea8: goto LAB_080a4ea8;
                    case 0x080a4ecc: goto LAB_080a4ecc;
                    case 0x080a4f08: goto LAB_080a4f08;
                    case 0x080a4f20: goto LAB_080a4f20;
                }
                throw SwitchError("GroundMap_Select", 0x080a4e6a, jumpTarget);
                LAB_080a4ea8: ;
                // Sets up the background with 0x0811733C, stores 0x1000 to the halfword at
                // 0x02026E4E, then continues at LoadMapData. Unlike LAB_080a4f20, this path does
                // not call sub_80A5EDC with 1.
                Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                ctx.R0 = 0x03001B70;
                ctx.R0 = Word(ctx.R0, 4160616445u);
                ctx.R1 = 0x0811733C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4eb2 + 1;
                GroundBg_Init(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4eb2)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                ctx.R1 = 0x02026E4E;
                ctx.R2 = 0x80;
                // 0x80 << 5 = 0x1000.
                ctx.R2 = ctx.R2 << 5;
                // ADDS r0, r2, #0
                {
                    uint reg0_32 = ctx.R2;
                    uint reg1_32 = 0u;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R0 = or0;
                }
                Write16(ctx.R1, (ushort)(ctx.R0));
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LoadMapData;
                LAB_080a4ecc: ;
                Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 0, 3);
                // Linear search over 12-byte entries starting at 0x081173C0. The first entry's
                // signed halfword is read here and tested at CheckDungeonEntry, and
                // NextDungeonEntry steps R4 by 12 and reads the next one. The search stops on a
                // match with the selector in R5 or on the -1 halfword that ends the table, so R4
                // ends at the matching entry or at that terminator.
                ctx.R4 = 0x081173C0;
                ctx.R1 = 0;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 1112097353u);
                ctx.R1 = 1;
                ctx.R1 = 0 - ctx.R1;
                ctx.R6 = 0x03001B70;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CheckDungeonEntry;
                NextDungeonEntry: ;
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                // The loop's back edge also services due events, so a long search still lets
                // scheduled events run.
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R4 = ctx.R4 + 12;
                ctx.R2 = 0;
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 3489779713u);
                CheckDungeonEntry: ;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, r1
                {
                    uint reg0_32 = ctx.R0;
                    uint reg1_32 = ctx.R1;
                    uint or0 = reg0_32 - reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = reg0_32 >= reg1_32;
                    ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                }
                // Reaching the -1 terminator ends the search without comparing it against the
                // selector.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, r5
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = ctx.R5;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.N = (int)or0 < 0;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    // No match, so the search moves on to the next entry.
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextDungeonEntry;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // R6 is reused for 0x03001B70 on this path, so the map-table entry pointer is no
                // longer available after the search. The current buffer is freed and its pointer
                // cleared before the dungeon call.
                ctx.R0 = Word(ctx.R6, 4202363514u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4ef8 + 1;
                MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4ef8)) return;
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                ctx.R0 = 0;
                Write32(ctx.R6, ctx.R0);
                // GroundMap_SelectDungeon gets the selector in R0, the address of the entry's
                // bytes 4 onward in R1, and the word at entry+8 in R2. For a match in the third
                // entry, R4 = 0x081173D8, R1 = 0x081173DC and R2 is read from 0x081173E0. The path
                // then goes to Epilogue, skipping LoadMapData, weather and sub_80A56D8.
                ctx.R1 = ctx.R4 + 4;
                ctx.R2 = Word(ctx.R4 + 8, 4026593280u);
                // ADDS r0, r5, #0
                {
                    uint reg0_32 = ctx.R5;
                    uint reg1_32 = 0u;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R0 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4f06 + 1;
                GroundMap_SelectDungeon(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4f06)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
                LAB_080a4f08: ;
                Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                // Passes two ROM addresses in R0 and R1, the selector in R2, and in R3 the raw
                // kind halfword from the table entry, read before the +1.
                ctx.R0 = 0x081176D0;
                ctx.R1 = 0x081176DC;
                ctx.R2 = 0;
                ctx.R3 = SignedHalfword(ctx.R6 + ctx.R2, 4151113580u);
                // ADDS r2, r5, #0
                {
                    uint reg0_32 = ctx.R5;
                    uint reg1_32 = 0u;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R2 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4f16 + 1;
                // Control returns right after FatalError. Epilogue is not run from here, and the
                // unwind check used after the other calls is not made.
                FatalError(ctx);
                return;
            }
            LAB_080a4f20: ;
            // Reached from the jump table and from any out-of-range index. Sets up the background
            // with 0x08117324, calls sub_80A5EDC with R0 = 1, then falls into LoadMapData.
            Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            ctx.R0 = 0x03001B70;
            ctx.R0 = Word(ctx.R0, 4160616445u);
            ctx.R1 = 0x08117324;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4f2a + 1;
            GroundBg_Init(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4f2a)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // MOVS r0, #1
            {
                uint or0 = 1;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R0 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4f30 + 1;
            sub_80A5EDC(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4f30)) return;
            LoadMapData: ;
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
            // R5 is overwritten with 0x03001B70 here, so the selector no longer sits in a
            // register; the code below reads it back from offset 0xE4. sub_80A2FBC gets the buffer
            // and the signed halfword at entry+4.
            ctx.R5 = 0x03001B70;
            ctx.R0 = Word(ctx.R5, 1588682417u);
            // MOVS r2, #4
            {
                uint or0 = 4;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R2 = or0;
            }
            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4165007424u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a4f3c + 1;
            sub_80A2FBC(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a4f3c)) return;
            Cycles += 3 + CPUTiming.ROMFetch(17, 8, 9, 4, 2);
            // Zeroes the ten words from offset 0xE8 through 0x10F of the structure at the word in
            // 0x03001B6C, with R12 holding its base. Six stores step R0 from 0xE8 to 0xFC. The
            // remaining offsets 0x100, 0x104, 0x108 and 0x10C are built as 0x80, 0x82, 0x84 and
            // 0x86 shifted left by one. The halfword at 0xE4 lies just below this range and is
            // kept.
            ctx.R0 = 0x03001B6C;
            ctx.R0 = Word(ctx.R0, 820523240u);
            ctx.R12 = ctx.R0;
            ctx.R0 = ctx.R0 + 0xE8;
            ctx.R1 = 0;
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R0, ctx.R1);
            ctx.R4 = 0x80;
            ctx.R4 = ctx.R4 << 1;
            ctx.R4 = ctx.R4 + ctx.R12;
            ctx.R3 = 0x82;
            ctx.R3 = ctx.R3 << 1;
            ctx.R3 = ctx.R3 + ctx.R12;
            ctx.R2 = 0x84;
            ctx.R2 = ctx.R2 << 1;
            ctx.R2 = ctx.R2 + ctx.R12;
            ctx.R0 = 0x86;
            ctx.R0 = ctx.R0 << 1;
            ctx.R0 = ctx.R0 + ctx.R12;
            Write32(ctx.R0, ctx.R1);
            Write32(ctx.R2, ctx.R1);
            Write32(ctx.R3, ctx.R1);
            Write32(ctx.R4, ctx.R1);
            ctx.R0 = ctx.R12;
            ctx.R0 = ctx.R0 + 0xE4;
            ctx.R1 = 0;
            // Re-reads the stored selector, sign-extended, as v for the comparison tree.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 3495284821u);
            // CMP r0, #0xAD
            {
                // Binary comparison tree on v, with these outcomes: 0xAD stores 0x1010 only; 0xA2,
                // 0xA3 and 0xDF go to SetMode4Flags808; 0xA8 and 0xAA go to LoadMapBuffer; 0xAB
                // goes to SetMode1AndReset; 0xAE to SetMode4Flags80C; 0xAF to SetMode4; 0xB0 to
                // LoadMapBufferFromR5; 0xBA to StoreFlags1010; 4 and 0xA1 to SetMode3; 0xC0 to
                // ResetMode; 0xE0 to SetMode3AndReset; 0xE1 to ResetModeAlt. Every other value
                // goes straight to SelectWeather.
                uint or0 = ctx.R0 - 0xADu;
                ctx.Z = or0 == 0;
            }
            // v == 0xAD skips this whole else-block to the code after it, which stores 0x1010
            // without calling sub_80A3BB0.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, #0xAD
                {
                    uint reg0_32 = ctx.R0;
                    uint reg1_32 = 0xADu;
                    uint or0 = reg0_32 - reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                }
                // Signed greater-than (Z clear and N equal to V): v above 0xAD skips to the 0xBA
                // comparisons after this if/else.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xA3
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xA3u;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.N = (int)or0 < 0;
                        ctx.Z = or0 == 0;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    // v in 0xA4..0xAC skips to the 0xAA comparison; v at or below 0xA3 stays in
                    // this block.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r0, #0xA2
                        {
                            uint reg0_32 = ctx.R0;
                            uint reg1_32 = 0xA2u;
                            uint or0 = reg0_32 - reg1_32;
                            ctx.N = (int)or0 < 0;
                            ctx.C = reg0_32 >= reg1_32;
                            ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                        }
                        // Signed greater-or-equal. With v already at most 0xA3, this catches only
                        // 0xA2 and 0xA3.
                        if (ctx.N == ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto SetMode4Flags808;
                        }
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r0, #0x4
                        {
                            uint reg0_32 = ctx.R0;
                            uint reg1_32 = 4u;
                            uint or0 = reg0_32 - reg1_32;
                            ctx.Z = or0 == 0;
                            ctx.C = reg0_32 >= reg1_32;
                            ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                        }
                        // Below 0xA2, only 4 and 0xA1 get any setup, and both share SetMode3.
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto SetMode3;
                        }
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r0, #0xA1
                        {
                            uint reg0_32 = ctx.R0;
                            uint reg1_32 = 0xA1u;
                            uint or0 = reg0_32 - reg1_32;
                            ctx.Z = or0 == 0;
                            ctx.C = reg0_32 >= reg1_32;
                            ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto SetMode3;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SelectWeather;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xAA
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xAAu;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto LoadMapBuffer;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xAA
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xAAu;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.N = (int)or0 < 0;
                        ctx.Z = or0 == 0;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    // v of 0xAB or 0xAC goes on to the 0xAB test. Values 0xA4..0xA9 stay here,
                    // where only 0xA8 gets setup.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r0, #0xA8
                        {
                            uint reg0_32 = ctx.R0;
                            uint reg1_32 = 0xA8u;
                            uint or0 = reg0_32 - reg1_32;
                            ctx.Z = or0 == 0;
                            ctx.C = reg0_32 >= reg1_32;
                            ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto LoadMapBuffer;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SelectWeather;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xAB
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xABu;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    // Only 0xAB gets setup here; 0xAC falls through to SelectWeather.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SetMode1AndReset;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SelectWeather;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, #0xBA
                {
                    uint or0 = ctx.R0 - 0xBAu;
                    ctx.Z = or0 == 0;
                }
                // v == 0xBA stores 0x1010 and then also makes the SetMode4 call.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto StoreFlags1010;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, #0xBA
                {
                    uint reg0_32 = ctx.R0;
                    uint reg1_32 = 0xBAu;
                    uint or0 = reg0_32 - reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                }
                // v above 0xBA goes on to the 0xDF tests; 0xAE..0xB9 stays here.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xAF
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xAFu;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SetMode4;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xAF
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xAFu;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.N = (int)or0 < 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    // With v between 0xAE and 0xB9 and not 0xAF, signed less-than leaves only
                    // 0xAE.
                    if (ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SetMode4Flags80C;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xB0
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xB0u;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto LoadMapBufferFromR5;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SelectWeather;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, #0xDF
                {
                    uint reg0_32 = ctx.R0;
                    uint reg1_32 = 0xDFu;
                    uint or0 = reg0_32 - reg1_32;
                    ctx.Z = or0 == 0;
                    ctx.C = reg0_32 >= reg1_32;
                    ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                }
                // v == 0xDF skips the else-block and reaches SetMode4Flags808, shared with 0xA2
                // and 0xA3.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xDF
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xDFu;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.N = (int)or0 < 0;
                        ctx.Z = or0 == 0;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    // v above 0xDF goes on to the 0xE0 and 0xE1 tests. Values 0xBB..0xDE stay
                    // here, where only 0xC0 gets setup.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r0, #0xC0
                        {
                            uint reg0_32 = ctx.R0;
                            uint reg1_32 = 0xC0u;
                            uint or0 = reg0_32 - reg1_32;
                            ctx.Z = or0 == 0;
                            ctx.C = reg0_32 >= reg1_32;
                            ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ResetMode;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SelectWeather;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xE0
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xE0u;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto SetMode3AndReset;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #0xE1
                    {
                        uint reg0_32 = ctx.R0;
                        uint reg1_32 = 0xE1u;
                        uint or0 = reg0_32 - reg1_32;
                        ctx.Z = or0 == 0;
                        ctx.C = reg0_32 >= reg1_32;
                        ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ResetModeAlt;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto SelectWeather;
                }
                SetMode4Flags808: ;
                // Calls sub_80A3BB0 with the buffer and 4, then stores 0x808 to the halfword at
                // 0x02026E4E through the shared StoreFlags tail.
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x03001B70;
                ctx.R0 = Word(ctx.R0, 4160681982u);
                // MOVS r1, #0x4
                {
                    uint or0 = 4;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.R1 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a4ff8 + 1;
                sub_80A3BB0(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a4ff8)) return;
                Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                ctx.R1 = 0x02026E4E;
                ctx.R2 = 0x808;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto StoreFlags;
                LoadMapBuffer: ;
                // Loads the buffer pointer into R0 and joins SetMode1, which calls sub_80A3BB0
                // with 1.
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0x03001B70;
                ctx.R0 = Word(ctx.R0, 0u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto SetMode1;
                SetMode1AndReset: ;
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R5 has held 0x03001B70 since LoadMapData, so this reads the buffer pointer.
                // After sub_80A3BB0(buffer, 1), control falls into ResetMode.
                ctx.R0 = Word(ctx.R5, 4160681982u);
                // MOVS r1, #0x1
                {
                    uint or0 = 1;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.R1 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a5020 + 1;
                sub_80A3BB0(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a5020)) return;
                ResetMode: ;
                // Calls sub_80A3B80 with the buffer and R1 = R2 = 0. Reached directly for 0xC0 and
                // by fall-through after SetMode1AndReset.
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x03001B70;
                ctx.R0 = Word(ctx.R0, 570434048u);
                ctx.R1 = 0;
                // MOVS r2, #0
                {
                    uint or0 = 0;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.R2 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a502c + 1;
                sub_80A3B80(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a502c)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto SelectWeather;
            }
            // Reached for v == 0xAD: 0x1010 is stored through StoreFlags with no sub_80A3BB0 call.
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
            ctx.R1 = 0x02026E4E;
            ctx.R2 = 0x1010;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto StoreFlags;
            SetMode4Flags80C: ;
            // For 0xAE: calls sub_80A3BB0(buffer, 4), then stores 0x80C through StoreFlags.
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R5, 4160681982u);
            // MOVS r1, #0x4
            {
                uint or0 = 4;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a504c + 1;
            sub_80A3BB0(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a504c)) return;
            Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 1, 1);
            ctx.R1 = 0x02026E4E;
            ctx.R2 = 0x80C;
            StoreFlags: ;
            // Shared tail: R1 holds the halfword address and R2 the value, and only the low 16
            // bits of R2 are written.
            Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = ctx.R2;
            Write16(ctx.R1, (ushort)(ctx.R0));
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto SelectWeather;
            LoadMapBufferFromR5: ;
            // For 0xB0: reads the pointer through R5 instead of reloading 0x03001B70, then falls
            // into SetMode1.
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Word(ctx.R5, 4160681982u);
            SetMode1: ;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // MOVS r1, #0x1
            {
                uint or0 = 1;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a5068 + 1;
            sub_80A3BB0(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a5068)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto SelectWeather;
            StoreFlags1010: ;
            // For 0xBA: writes 0x1010 through R0 and R1 instead of StoreFlags, then falls into
            // SetMode4. So 0xBA gets both the halfword store and sub_80A3BB0(buffer, 4).
            Cycles += 2 + CPUTiming.ROMFetch(2, 3, 1, 1, 1);
            ctx.R0 = 0x02026E4E;
            ctx.R2 = 0x1010;
            // ADDS r1, r2, #0
            {
                uint reg0_32 = ctx.R2;
                uint reg1_32 = 0u;
                uint or0 = reg0_32 + reg1_32;
                ctx.C = or0 < reg0_32;
                ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                ctx.R1 = or0;
            }
            Write16(ctx.R0, (ushort)(ctx.R1));
            SetMode4: ;
            // Calls sub_80A3BB0 with the buffer and 4. Reached for 0xAF and by fall-through from
            // StoreFlags1010.
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R5, 4160681982u);
            // MOVS r1, #0x4
            {
                uint or0 = 4;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a507a + 1;
            sub_80A3BB0(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a507a)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto SelectWeather;
            SetMode3: ;
            // Calls sub_80A3BB0 with the buffer and 3, for v of 4 or 0xA1.
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R5, 4160681982u);
            // MOVS r1, #0x3
            {
                uint or0 = 3;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a508c + 1;
            sub_80A3BB0(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a508c)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto SelectWeather;
            SetMode3AndReset: ;
            // For 0xE0: calls sub_80A3BB0(buffer, 3), then falls into ResetModeAlt.
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R5, 4160681982u);
            // MOVS r1, #0x3
            {
                uint or0 = 3;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R1 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a5096 + 1;
            sub_80A3BB0(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a5096)) return;
            ResetModeAlt: ;
            // Makes the same sub_80A3B80(buffer, 0, 0) call as ResetMode. Reached for 0xE1 and
            // after SetMode3AndReset, then falls into SelectWeather.
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x03001B70;
            ctx.R0 = Word(ctx.R0, 570434048u);
            ctx.R1 = 0;
            // MOVS r2, #0
            {
                uint or0 = 0;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.R2 = or0;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a50a2 + 1;
            sub_80A3B80(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a50a2)) return;
            SelectWeather: ;
            // The signed halfword at entry+6 chooses the weather. A value of -1 skips
            // GroundWeather_Select; any other value is passed to it in R0. Every path through
            // LoadMapData ends up here.
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 6;
            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R0, 1111507520u);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            // CMP r1, r0
            {
                uint reg0_32 = ctx.R1;
                uint reg1_32 = ctx.R0;
                uint or0 = reg0_32 - reg1_32;
                ctx.N = (int)or0 < 0;
                ctx.Z = or0 == 0;
                ctx.C = reg0_32 >= reg1_32;
                ctx.V = (int)((reg0_32 ^ reg1_32) & (reg0_32 ^ or0)) < 0;
            }
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // ADDS r0, r1, #0
                {
                    uint reg0_32 = ctx.R1;
                    uint reg1_32 = 0u;
                    uint or0 = reg0_32 + reg1_32;
                    ctx.N = (int)or0 < 0;
                    ctx.Z = or0 == 0;
                    ctx.C = or0 < reg0_32;
                    ctx.V = (int)((reg0_32 ^ or0) & (reg1_32 ^ or0)) < 0;
                    ctx.R0 = or0;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a50b4 + 1;
                GroundWeather_Select(ctx);
                if (IsUnwinding && !TryResumeAt(0x080a50b4)) return;
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // sub_80A56D8 is called with the ROM address 0x081176F8 once weather selection is
            // done.
            ctx.R0 = 0x081176F8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a50ba + 1;
            sub_80A56D8(ctx);
            if (IsUnwinding && !TryResumeAt(0x080a50ba)) return;
            Epilogue: ;
            // Pops R4, R5 and R6 from the frame built at entry, then the saved R14, leaving SP 16
            // bytes higher than before the prologue.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191200512u);
            ctx.R5 = Read32(sp + 4, 1191200512u);
            ctx.R6 = Read32(sp + 8, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12;
            uint popSp = ctx.R13;
            // The saved R14 is popped into R0 rather than used directly, so the address can be
            // checked before leaving.
            ctx.R0 = Read32(popSp, 460331888u);
            ctx.R13 = popSp + 4;
            uint returnAddress = ctx.R0;
            // The branch cost depends on the target address and on whether bit 0 selects Thumb
            // state.
            Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1) != 0);
            // If the popped address equals the caller's R14 from entry (both with bit 0 cleared),
            // the method simply returns to its caller.
            if ((returnAddress & ~(uint)1) != lr)
            {
                // Any other address inside this routine, from 0x080a4dce up to but not including
                // 0x080a50c8 (0x080a4dce + 0x2FA), throws JumpError. Addresses below the start
                // wrap to large values in the unsigned subtraction and fail the test. Every
                // remaining address goes to IndirectJump.
                if ((returnAddress & ~(uint)1) - 0x080a4dceu < 0x2FAu)
                {
                    throw JumpError("GroundMap_Select", 0x080a50be, returnAddress);
                }
                IndirectJump(ctx, returnAddress);
            }
        }
    }
}
