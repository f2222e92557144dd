/*
 * Fills a large record, found through a pointer word loaded from a constant address, by calling
 * the Read* helpers in a fixed order and storing each result at a fixed offset from that pointer.
 * The code works on a shared emulated CPU context: registers R0–R14, NZCV flags, a descending
 * stack in R13, and Scheduler.Cycles, which is charged for each block and polled so that due
 * events run. It saves callee registers, reads scalar fields, fills a 32-by-56 tile grid, reads
 * positions, shop data and weather, and fills an 8-by-8 tile grid with one byte per cell. It then
 * restores registers and returns through the saved link value. After each call, an unwinding
 * context either resumes at the matching point or leaves the method at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ReadDungeonFloor(RecompContext ctx)
        {
            // The entry link value with bit 0 cleared. At the end it is compared with the popped
            // return address to decide whether a plain C# return is enough.
            uint @return = ctx.R14 & 4294967294u;
            // Charges the entry block's cycles, then runs any due scheduler events before any
            // guest memory is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r131;
            uint r81;
            // Pushes R4–R7 and R14 as five words below the stack pointer, with R4 at the lowest
            // address. R13 is lowered only after the writes, and the epilogue pops these in the
            // same order.
            r131 = ctx.R13;
            r81 = r131 - 20u;
            Memory.Write32(r81, ctx.R4);
            Memory.Write32(r81 + 4u, ctx.R5);
            Memory.Write32(r81 + 8u, ctx.R6);
            Memory.Write32(r81 + 12u, ctx.R7);
            Memory.Write32(r81 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r81, 5);
            ctx.R13 = r131 - 20u;
            // R8–R10 are saved by copying them into R5–R7 (R5=R8, R6=R9, R7=R10) and pushing those
            // three. The epilogue pops into R3–R5 and copies back in the same pairing, so both
            // sides must change together.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r137;
            uint r82;
            r137 = ctx.R13;
            r82 = r137 - 12u;
            Memory.Write32(r82, ctx.R5);
            Memory.Write32(r82 + 4u, ctx.R6);
            Memory.Write32(r82 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r82, 3);
            ctx.R13 = r137 - 12u;
            uint r158;
            uint r157;
            r158 = ctx.R0;
            r157 = 0u;
            // R7 keeps the incoming R0 for the whole routine. Each call overwrites R0 with its
            // result, so every helper call first gets R7 copied back into R0 as its first
            // argument, here as a flag-setting add of zero.
            ctx.R7 = r158 + r157;
            ctx.N = (int)(ctx.R7) < 0;
            ctx.Z = ctx.R7 == 0u;
            ctx.C = ctx.R7 < r158;
            ctx.V = (int)((r158 ^ ctx.R7) & (r157 ^ ctx.R7)) < 0;
            ctx.R1 = 135295456u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to this call's resume value. TryResumeAt receives the same value with bit
            // 0 cleared (134749327 → 134749326). If an unwind is active and resuming there fails,
            // the method returns without writing further fields.
            ctx.R14 = 134749327u;
            Funcs.ReadBlame(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749326u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r324;
            uint r323;
            r324 = ctx.R7;
            r323 = 0u;
            ctx.R0 = r324 + r323;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r324;
            ctx.V = (int)((r324 ^ ctx.R0) & (r323 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749333u;
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749332u))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
            // The word loaded from this constant address is the destination record's base. R4
            // holds the address across the next ten calls, so the code relies on the callees
            // preserving R4.
            ctx.R4 = 33797144u;
            // Each store reloads the base word from R4. The second argument to Loads.Word differs
            // between sites while the address stays the same.
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 14856u;
            ctx.R1 = ctx.R1 + ctx.R2;
            // Stores only the low byte of ReadBool8's result, at offset 14856. The next three
            // ReadBool8 and two ReadU8 results go to 14857–14861, one byte each.
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
            uint r423;
            uint r422;
            r423 = ctx.R7;
            r422 = 0u;
            ctx.R0 = r423 + r422;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r423;
            ctx.V = (int)((r423 ^ ctx.R0) & (r422 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749349u;
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749348u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 14857u;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
            uint r493;
            uint r492;
            r493 = ctx.R7;
            r492 = 0u;
            ctx.R0 = r493 + r492;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r493;
            ctx.V = (int)((r493 ^ ctx.R0) & (r492 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749363u;
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749362u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 14858u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
            uint r563;
            uint r562;
            r563 = ctx.R7;
            r562 = 0u;
            ctx.R0 = r563 + r562;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r563;
            ctx.V = (int)((r563 ^ ctx.R0) & (r562 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749377u;
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749376u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 14859u;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
            uint r633;
            uint r632;
            r633 = ctx.R7;
            r632 = 0u;
            ctx.R0 = r633 + r632;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r633;
            ctx.V = (int)((r633 ^ ctx.R0) & (r632 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749391u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749390u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 14860u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
            uint r703;
            uint r702;
            r703 = ctx.R7;
            r702 = 0u;
            ctx.R0 = r703 + r702;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r703;
            ctx.V = (int)((r703 ^ ctx.R0) & (r702 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749405u;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749404u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 14861u;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
            uint r773;
            uint r772;
            r773 = ctx.R7;
            r772 = 0u;
            ctx.R0 = r773 + r772;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r773;
            ctx.V = (int)((r773 ^ ctx.R0) & (r772 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749419u;
            Funcs.ReadS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749418u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 14862u;
            ctx.R1 = ctx.R1 + ctx.R2;
            // The five ReadS16 results are truncated to 16 bits and stored as halfwords at 14862,
            // 14864, 14866, 14868 and 14870.
            Memory.Write16(ctx.R1, (ushort)(ctx.R0 & (uint)0xffff));
            uint r843;
            uint r842;
            r843 = ctx.R7;
            r842 = 0u;
            ctx.R0 = r843 + r842;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r843;
            ctx.V = (int)((r843 ^ ctx.R0) & (r842 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749433u;
            Funcs.ReadS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749432u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 14864u;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0 & (uint)0xffff));
            uint r913;
            uint r912;
            r913 = ctx.R7;
            r912 = 0u;
            ctx.R0 = r913 + r912;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r913;
            ctx.V = (int)((r913 ^ ctx.R0) & (r912 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749447u;
            Funcs.ReadS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749446u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 14866u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0 & (uint)0xffff));
            uint r983;
            uint r982;
            r983 = ctx.R7;
            r982 = 0u;
            ctx.R0 = r983 + r982;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r983;
            ctx.V = (int)((r983 ^ ctx.R0) & (r982 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749461u;
            Funcs.ReadS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749460u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 14868u;
            ctx.R1 = ctx.R1 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0 & (uint)0xffff));
            uint r1053;
            uint r1052;
            r1053 = ctx.R7;
            r1052 = 0u;
            ctx.R0 = r1053 + r1052;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1053;
            ctx.V = (int)((r1053 ^ ctx.R0) & (r1052 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749475u;
            Funcs.ReadS16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749474u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 14870u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write16(ctx.R1, (ushort)(ctx.R0 & (uint)0xffff));
            // Sets up the first grid. R1 is the row index i, starting at 0. R9 takes over the base
            // address because R4 becomes the inner loop's counter.
            ctx.R1 = 0u;
            ctx.R9 = ctx.R4;
            uint r1143;
            uint r1142;
            uint r1141;
            uint r1140;
            uint r1139;
            uint r1138;
            uint r1137;
            uint r1136;
            while (true)
            {
                // Events are polled at the head of every outer and inner iteration, so the 1,792
                // tile reads below cannot hold back scheduled events.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Computes the row offset 1344*i as ((4i + i) * 4 + i) * 64. For example, i = 2
                // gives 8, 10, 40, 42, then 2688. R8 keeps i+1 across the inner calls, and the row
                // start R6 = 14872 + 1344*i.
                ctx.R0 = ctx.R1 << 2;
                ctx.R3 = ctx.R1 + 1u;
                ctx.R8 = ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 6;
                ctx.R1 = 14872u;
                ctx.R6 = ctx.R0 + ctx.R1;
                // R5 is the byte offset within the row and grows by 24 per tile. R4 counts down
                // from 55.
                ctx.R5 = 0u;
                ctx.R4 = 55u;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R9;
                    // ReadTile receives the destination base + R6 + R5 in R1 and the reader from
                    // R7 in R0.
                    ctx.R1 = Loads.Word(ctx.R2, 424221001u);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    r1143 = ctx.R7;
                    r1142 = 0u;
                    ctx.R0 = r1143 + r1142;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 < r1143;
                    ctx.V = (int)((r1143 ^ ctx.R0) & (r1142 ^ ctx.R0)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134749523u;
                    Funcs.ReadTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749522u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // After the decrement, N != V is a signed "R4 < 0" test. R4 goes 55 → -1, so
                    // each row holds 56 tiles, the last at offset 55*24 = 1320, and 56*24 = 1344
                    // matches the row stride.
                    ctx.R5 = ctx.R5 + 24u;
                    ctx.R4 = ctx.R4 - 1u;
                    r1141 = ctx.R4;
                    r1140 = 0u;
                    r1139 = r1141 - r1140;
                    ctx.N = (int)(r1139) < 0;
                    ctx.V = (int)((r1141 ^ r1140) & (r1141 ^ r1139)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // !Z && N == V is a signed "greater than". The loop stops once i+1 > 31, giving 32
                // rows (i = 0..31). 32 * 1344 = 43008 bytes, so the grid ends at 14872 + 43008 =
                // 57880, where the next field starts.
                ctx.R1 = ctx.R8;
                r1138 = ctx.R1;
                r1137 = 31u;
                r1136 = r1138 - r1137;
                ctx.N = (int)(r1136) < 0;
                ctx.Z = r1136 == 0u;
                ctx.V = (int)((r1138 ^ r1137) & (r1138 ^ r1136)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R4 is reloaded because the inner loop used it as a counter. Two ReadTilePos calls
            // then fill offsets 57880 and 57884.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            ctx.R4 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 57880u;
            ctx.R1 = ctx.R1 + ctx.R3;
            uint r1237;
            uint r1236;
            r1237 = ctx.R7;
            r1236 = 0u;
            ctx.R0 = r1237 + r1236;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1237;
            ctx.V = (int)((r1237 ^ ctx.R0) & (r1236 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749551u;
            Funcs.ReadTilePos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749550u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 403249161u);
            ctx.R0 = 57884u;
            ctx.R1 = ctx.R1 + ctx.R0;
            uint r1322;
            uint r1321;
            r1322 = ctx.R7;
            r1321 = 0u;
            ctx.R0 = r1322 + r1321;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1322;
            ctx.V = (int)((r1322 ^ ctx.R0) & (r1321 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749563u;
            Funcs.ReadTilePos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749562u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // Eight more positions follow. R6 starts at 57888 and grows by 4, while R5 counts 7 →
            // -1 with the same signed exit test as above. The last write lands at 57916, just
            // before the next field at 57920.
            ctx.R6 = 57888u;
            ctx.R5 = 7u;
            uint r1366;
            uint r1365;
            uint r1364;
            uint r1363;
            uint r1362;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Loads.Word(ctx.R4, 473439288u);
                ctx.R1 = ctx.R1 + ctx.R6;
                r1366 = ctx.R7;
                r1365 = 0u;
                ctx.R0 = r1366 + r1365;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 < r1366;
                ctx.V = (int)((r1366 ^ ctx.R0) & (r1365 ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134749577u;
                Funcs.ReadTilePos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749576u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 4u;
                ctx.R5 = ctx.R5 - 1u;
                r1364 = ctx.R5;
                r1363 = 0u;
                r1362 = r1364 - r1363;
                ctx.N = (int)(r1362) < 0;
                ctx.V = (int)((r1364 ^ r1363) & (r1364 ^ r1362)) < 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            ctx.R4 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 57920u;
            ctx.R1 = ctx.R1 + ctx.R2;
            uint r1448;
            uint r1447;
            r1448 = ctx.R7;
            r1447 = 0u;
            ctx.R0 = r1448 + r1447;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1448;
            ctx.V = (int)((r1448 ^ ctx.R0) & (r1447 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749599u;
            // Writes to 57920 and then 57936, 16 bytes apart. ReadDungeonUnkE260 later fills
            // 57952.
            Funcs.ReadDungeonkecleonShopPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749598u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 415832265u);
            ctx.R3 = 57936u;
            ctx.R1 = ctx.R1 + ctx.R3;
            uint r1533;
            uint r1532;
            r1533 = ctx.R7;
            r1532 = 0u;
            ctx.R0 = r1533 + r1532;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1533;
            ctx.V = (int)((r1533 ^ ctx.R0) & (r1532 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749611u;
            Funcs.ReadDungeonkecleonShopPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749610u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 403249161u);
            ctx.R0 = 57952u;
            ctx.R1 = ctx.R1 + ctx.R0;
            uint r1604;
            uint r1603;
            r1604 = ctx.R7;
            r1603 = 0u;
            ctx.R0 = r1604 + r1603;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1604;
            ctx.V = (int)((r1604 ^ ctx.R0) & (r1603 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749623u;
            Funcs.ReadDungeonUnkE260(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749622u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Sets up the second grid. R10 holds the base address and R4 becomes the column
            // counter j.
            ctx.R1 = 0u;
            ctx.R10 = ctx.R4;
            uint r1718;
            uint r1717;
            uint r1716;
            uint r1715;
            uint r1714;
            uint r1707;
            uint r1706;
            uint r1705;
            uint r1704;
            uint r1703;
            uint r1702;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R4 = 0u;
                ctx.R2 = ctx.R1 + 1u;
                ctx.R8 = ctx.R2;
                // R9 = 8i is the row offset into the byte table. R0 = (2i + i) * 64 = 192i, so R6
                // = 57980 + 192i. For example, i = 3 gives 6, 9, 576, then R6 = 58556.
                ctx.R0 = ctx.R1 << 1;
                ctx.R3 = ctx.R1 << 3;
                ctx.R9 = ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 6;
                ctx.R1 = 57980u;
                ctx.R6 = ctx.R0 + ctx.R1;
                ctx.R5 = 0u;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = ctx.R10;
                    // Tile destination is base + 57980 + 192i + 24j, with R5 = 24j.
                    ctx.R1 = Loads.Word(ctx.R2, 424221001u);
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R1 = ctx.R1 + ctx.R5;
                    r1718 = ctx.R7;
                    r1717 = 0u;
                    ctx.R0 = r1718 + r1717;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 < r1718;
                    ctx.V = (int)((r1718 ^ ctx.R0) & (r1717 ^ ctx.R0)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134749663u;
                    Funcs.ReadTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749662u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // ReadTile's result replaced R0, so R7 is copied back in as the first argument
                    // for ReadU8.
                    r1716 = ctx.R7;
                    r1715 = 0u;
                    r1714 = r1716 + r1715;
                    ctx.N = (int)(r1714) < 0;
                    ctx.Z = r1714 == 0u;
                    ctx.C = r1714 < r1716;
                    ctx.V = (int)((r1716 ^ r1714) & (r1715 ^ r1714)) < 0;
                    ctx.R0 = r1714;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134749669u;
                    Funcs.ReadU8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749668u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 0, 2);
                    ctx.R3 = ctx.R10;
                    // The byte goes to base + 59516 + 8i + j, with R3 used twice as scratch. 57980
                    // + 8*192 = 59516, so this 64-byte table directly follows the second grid.
                    ctx.R1 = Loads.Word(ctx.R3, 417470690u);
                    ctx.R3 = ctx.R9;
                    ctx.R2 = ctx.R4 + ctx.R3;
                    ctx.R3 = 59516u;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    Memory.Write8(ctx.R1, (byte)(ctx.R0 & (uint)0xff));
                    ctx.R5 = ctx.R5 + 24u;
                    // j counts up from 0, and the loop exits once j+1 > 7 (signed). That gives 8
                    // columns, and 8*24 = 192 matches the row stride.
                    ctx.R4 = ctx.R4 + 1u;
                    r1707 = ctx.R4;
                    r1706 = 7u;
                    r1705 = r1707 - r1706;
                    ctx.N = (int)(r1705) < 0;
                    ctx.Z = r1705 == 0u;
                    ctx.V = (int)((r1707 ^ r1706) & (r1707 ^ r1705)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same signed greater-than exit on i+1, giving 8 rows (i = 0..7) and 64 tile/byte
                // pairs in all.
                ctx.R1 = ctx.R8;
                r1704 = ctx.R1;
                r1703 = 7u;
                r1702 = r1704 - r1703;
                ctx.N = (int)(r1702) < 0;
                ctx.Z = r1702 == 0u;
                ctx.V = (int)((r1704 ^ r1703) & (r1704 ^ r1702)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            // R0 serves as the address register because R4 no longer holds the constant.
            // ReadWeather writes to offset 57956, between the 57952 field and the grid at 57980.
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R0, 403249161u);
            ctx.R0 = 57956u;
            ctx.R1 = ctx.R1 + ctx.R0;
            uint r1798;
            uint r1797;
            r1798 = ctx.R7;
            r1797 = 0u;
            ctx.R0 = r1798 + r1797;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < r1798;
            ctx.V = (int)((r1798 ^ ctx.R0) & (r1797 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134749713u;
            Funcs.ReadWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134749712u))
            {
                return;
            }
            // The epilogue pops three words into R3–R5 and copies them to R8–R10, undoing the
            // second push. R13 is raised only after the reads.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint r1858;
            r1858 = ctx.R13;
            r81 = r1858;
            ctx.R3 = Memory.Read32(r81, 1184974497u);
            ctx.R4 = Memory.Read32(r81 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(r81 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r81, 3);
            ctx.R13 = r1858 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r1863;
            r1863 = ctx.R13;
            r82 = r1863;
            // Pops R4–R7, undoing the first push.
            ctx.R4 = Memory.Read32(r82, 1191200512u);
            ctx.R5 = Memory.Read32(r82 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(r82 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(r82 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r82, 4);
            ctx.R13 = r1863 + 16u;
            uint r1884;
            uint r87;
            r1884 = ctx.R13;
            r87 = r1884;
            // Pops the saved link value into R0, which here carries the jump target rather than a
            // result.
            ctx.R0 = Memory.Read32(r87, 0u);
            ctx.R13 = r1884 + 4u;
            uint r1089;
            r1089 = ctx.R0;
            // Charges jump cycles, using bit 0 of the target as the mode flag passed to
            // JumpCycles.
            Scheduler.Cycles += CPUTiming.JumpCycles(r1089, (r1089 & 1u) != 0u);
            // If the popped target equals the entry link value (bit 0 ignored), control simply
            // returns to the C# caller.
            if ((r1089 & 4294967294u) != @return)
            {
                // This is an unsigned window test. Targets below 134749310 wrap to huge values and
                // fail, so only targets from 134749310 to 134749819 match and raise JumpError
                // tagged with this routine. Every other target goes to Recomp.IndirectJump.
                if ((r1089 & 4294967294u) - 134749310u < 510u)
                {
                    throw Recomp.JumpError("ReadDungeonFloor", 134749724u, r1089);
                }
                Recomp.IndirectJump(ctx, r1089);
            }
        }
    }
}
