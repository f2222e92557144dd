/*
 * Runs a guest routine against the emulated register context ctx. It first saves callee registers
 * to emulated stack memory and reserves a 212-byte frame. Work goes ahead only when a byte at
 * offset 13 of the record reached through the word at 33797144 is set and the byte at offset 16 is
 * clear; the first byte is then cleared and 20 table slots are walked. For each slot that passes
 * EntityIsValid, fields of the record at slot+112 decide whether a pending amount is applied
 * through LevelUp, messages are posted, stat differences and newly set tactic flags are reported,
 * or a random candidate from a list built by sub_808E400 is passed on. R4–R10 carry loop state
 * across calls, and values that must survive a call live in frame slots R13+180 to R13+208. Every
 * step adds its cost to Scheduler.Cycles, and Recomp.HandleEvents is polled at entry and inside
 * each loop.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void EnemyEvolution(RecompContext ctx)
            {
                // The entry return address with bit 0 cleared; the epilogue compares the popped
                // address against it to choose between a plain return and an indirect jump.
                var lr = ctx.R14 & ~1u;
                // Each block charges its cost to Scheduler.Cycles before it runs; once the count
                // reaches Scheduler.NextEvent, pending events are handled here before the body
                // continues.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 3, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                var r13_1 = ctx.R13;
                // Pushes R4–R7 and R14 as five words in ascending order at R13-20, so R14 sits
                // highest at offset 16 and is the last word popped by the epilogue.
                var r13_4 = r13_1 - 20;
                Memory.Write32(r13_4 + 0u, ctx.R4);
                Memory.Write32(r13_4 + 4u, ctx.R5);
                Memory.Write32(r13_4 + 8u, ctx.R6);
                Memory.Write32(r13_4 + 12u, ctx.R7);
                Memory.Write32(r13_4 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_4, 5);
                ctx.R13 = r13_1 - 20;
                // R8–R10 are copied through R5–R7 and pushed as a second block of three because
                // they hold loop state below and must be handed back unchanged; the epilogue pops
                // them through R3–R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                var r13_5 = ctx.R13;
                var r13_6 = r13_5 - 12;
                Memory.Write32(r13_6 + 0u, ctx.R5);
                Memory.Write32(r13_6 + 4u, ctx.R6);
                Memory.Write32(r13_6 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_6, 3);
                ctx.R13 = r13_5 - 12;
                // Reserves 212 bytes of locals; the whole frame is 20 + 12 + 212 = 244 bytes,
                // undone exactly by the epilogue's +212 and its pops of 12, 16 and 4 bytes.
                ctx.R13 -= 212;
                // The incoming R0 is kept at R13+180 because every call overwrites R0; it is
                // reloaded as the first argument for the message calls, LevelUp and sub_8072B78.
                Memory.Write32(ctx.R13 + 180u, ctx.R0);
                ctx.R2 = 33797144u;
                // R2 keeps the constant address so the same pointer can be reloaded after the byte
                // write below.
                ctx.R1 = Loads.Word(ctx.R2, 671098880u);
                // The byte at offset 13 of that record gates the whole routine: zero jumps
                // straight to the epilogue without touching anything else.
                ctx.R0 = Memory.Read8(ctx.R1 + 13u, 3506491648u);
                var x12 = ctx.R0;
                var x13 = 0u;
                var x14 = x12 - x13;
                // The flag updates mirror a compare with zero; only Z decides the branch, but all
                // four flags are left in ctx as guest state.
                ctx.N = (int)x14 < 0;
                ctx.Z = x14 == 0;
                ctx.C = x12 >= x13;
                ctx.V = (int)((x12 ^ x13) & (x12 ^ x14)) < 0;
                if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label144947a;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                // The gate is one-shot: offset 13 is cleared before any other work, so a second
                // call exits at once while it stays zero.
                ctx.R0 = 0u;
                Memory.Write8(ctx.R1 + 13u, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R2, 671098880u);
                // A nonzero byte at offset 16 of the same record ends the routine here, after the
                // clear above has already taken effect.
                ctx.R0 = Memory.Read8(ctx.R0 + 16u, 3489714176u);
                var x21 = ctx.R0;
                var x22 = 0u;
                var x23 = x21 - x22;
                ctx.N = (int)x23 < 0;
                ctx.Z = x23 == 0;
                ctx.C = x21 >= x22;
                ctx.V = (int)((x21 ^ x22) & (x21 ^ x23)) < 0;
                if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label144947a;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Only the low byte of EntityIsValid's result counts, because the shift by 24
                // drops the upper bits; a result of 0x100 becomes 0 and is treated as false.
                ctx.R0 = Loads.Word(ctx.R13 + 180u, 4186438023u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address after the call with bit 0 set; if the callee starts
                // unwinding, TryResumeAt is given that address minus one (134684115 becomes
                // 134684114) and the method returns when resuming there is not possible.
                ctx.R14 = 134684115u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684114u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                var x32 = ctx.R0;
                var x33 = 0u;
                var x34 = x32 - x33;
                ctx.N = (int)x34 < 0;
                ctx.Z = x34 == 0;
                ctx.C = x32 >= x33;
                ctx.V = (int)((x32 ^ x33) & (x32 ^ x34)) < 0;
                if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // When the saved argument fails the check, sub_80457DC is handed the frame
                    // base R13, and that same address replaces the value at R13+180, so every
                    // later call receives the frame address instead.
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134684127u;
                    Funcs.sub_80457DC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684126u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Memory.Write32(ctx.R13 + 180u, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 is the outer slot index, covering 0 through 19; the next index is also kept
                // at R13+204 because R4 is reused as a scratch position further down.
                ctx.R4 = 0u;
                while (true)
                {
                    // HandleEvents is polled once per slot as well as at entry.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 6, 7, 3, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R5 holds the LevelUp outcome for this slot and starts at zero, so the stat
                    // report below stays off unless LevelUp runs and returns a nonzero low byte.
                    ctx.R5 = 0u;
                    ctx.R0 = 33797144u;
                    // Slot pointer = word at (record base + 79308 + index*4); for index 3 that
                    // reads base + 79320.
                    ctx.R0 = Loads.Word(ctx.R0, 1242974742u);
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R2 = 79308u;
                    ctx.R0 += ctx.R2;
                    ctx.R0 += ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 536879104u);
                    // R8 keeps the slot pointer across calls; it is passed to EntityIsValid, the
                    // message calls, LevelUp, sub_8072B78 and sub_807218C.
                    ctx.R8 = ctx.R0;
                    ctx.R0 = 0u;
                    // The five snapshot words at R13+184 to R13+200 are zeroed for every slot, so
                    // the differences computed later never mix in values from a previous slot.
                    Memory.Write32(ctx.R13 + 184u, ctx.R0);
                    ctx.R1 = 0u;
                    ctx.R2 = 0u;
                    Memory.Write32(ctx.R13 + 188u, ctx.R1);
                    Memory.Write32(ctx.R13 + 192u, ctx.R2);
                    ctx.R0 = 0u;
                    ctx.R1 = 0u;
                    Memory.Write32(ctx.R13 + 196u, ctx.R0);
                    Memory.Write32(ctx.R13 + 200u, ctx.R1);
                    ctx.R1 = ctx.R4 + 1u;
                    // Storing index+1 now means every skip path, which jumps straight to the loop
                    // tail, still advances to the next slot.
                    Memory.Write32(ctx.R13 + 204u, ctx.R1);
                    ctx.R2 = ctx.R8;
                    var x41 = ctx.R2;
                    var x42 = 0u;
                    var x43 = x41 - x42;
                    ctx.N = (int)x43 < 0;
                    ctx.Z = x43 == 0;
                    ctx.C = x41 >= x42;
                    ctx.V = (int)((x41 ^ x42) & (x41 ^ x43)) < 0;
                    if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // An empty slot pointer skips the slot; a failing EntityIsValid and a zero
                        // signed halfword at record offset 14 below skip it the same way.
                        goto label14249fe;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134684189u;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684188u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    var x51 = ctx.R0;
                    ctx.Z = x51 == 0;
                    if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label14249fe;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = ctx.R8;
                    // R6 is the record pointer read from offset 112 of the slot; every per-slot
                    // field below is read from or written to an offset of R6.
                    ctx.R6 = Loads.Word(ctx.R0 + 112u, 1584422512u);
                    ctx.R1 = 14u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3506491648u);
                    var x54 = ctx.R0;
                    ctx.Z = x54 == 0;
                    if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label14249fe;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R6;
                    // R1 keeps the address R6+249 so the branch below can write back to the same
                    // byte.
                    ctx.R1 += 249u;
                    ctx.R0 = Memory.Read8(ctx.R1 + 0, 3490172935u);
                    var x58 = ctx.R0;
                    ctx.Z = x58 == 0;
                    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The byte read from R13+184 is zero here because that snapshot word was
                        // cleared for this slot above, so this writes 0 to R6+249; the path then
                        // joins the common clearing at label1424e4e.
                        ctx.R2 = ctx.R13 + 184u;
                        ctx.R2 = Memory.Read8(ctx.R2 + 0, 3770867906u);
                        Memory.Write8(ctx.R1, (byte)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label1424e4e;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // 254 shifted left by one gives offset 508; the word there is the pending
                    // amount kept in R10 for the rest of the slot and cleared again at
                    // label1424e4e.
                    ctx.R1 = 254u;
                    ctx.R1 <<= 1;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                    ctx.R10 = ctx.R0;
                    var x510 = ctx.R0;
                    ctx.Z = x510 == 0;
                    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // When byte 7 is nonzero, the tactic flags for the value at offset 9 are
                        // captured into R13+116 before LevelUp, giving the before picture compared
                        // after it.
                        ctx.R0 = Memory.Read8(ctx.R6 + 7u, 3489910787u);
                        var x513 = ctx.R0;
                        var x514 = 0u;
                        var x515 = x513 - x514;
                        ctx.N = (int)x515 < 0;
                        ctx.Z = x515 == 0;
                        ctx.C = x513 >= x514;
                        ctx.V = (int)((x513 ^ x514) & (x513 ^ x515)) < 0;
                        if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R1 = Memory.Read8(ctx.R6 + 9u, 4028428316u);
                            ctx.R0 = ctx.R13 + 116u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684265u;
                            Funcs.GetUnlockedTacticFlags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684264u)) return;
                        }
                        // Snapshots the signed halfword at offset 16 and the bytes at offsets 20
                        // to 23 into the frame before any level change, so the later report can
                        // subtract them from the new values.
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(2, 0, 1, 10, 1);
                        ctx.R0 = 16u;
                        ctx.R2 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 2100395313u);
                        Memory.Write32(ctx.R13 + 184u, ctx.R2);
                        ctx.R1 = Memory.Read8(ctx.R6 + 20u, 2104655218u);
                        Memory.Write32(ctx.R13 + 188u, ctx.R1);
                        ctx.R2 = Memory.Read8(ctx.R6 + 21u, 2108718512u);
                        Memory.Write32(ctx.R13 + 192u, ctx.R2);
                        ctx.R0 = Memory.Read8(ctx.R6 + 22u, 2112978417u);
                        Memory.Write32(ctx.R13 + 196u, ctx.R0);
                        ctx.R1 = Memory.Read8(ctx.R6 + 23u, 2054191728u);
                        Memory.Write32(ctx.R13 + 200u, ctx.R1);
                        ctx.R0 = Memory.Read8(ctx.R6 + 9u, 3491287064u);
                        // A value of exactly 100 at offset 9 skips the amount, LevelUp and the
                        // messages; R5 then stays zero, so no stat report follows.
                        var x523 = ctx.R0 - 100u;
                        ctx.Z = x523 == 0;
                        if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 3, 2, 2);
                            // Adds the pending amount to the word at offset 24 and also stores it
                            // at 33742384, the same address the stat-difference block fills later.
                            ctx.R0 = Loads.Word(ctx.R6 + 24u, 1638949296u);
                            ctx.R0 += ctx.R10;
                            Memory.Write32(ctx.R6 + 24u, ctx.R0);
                            ctx.R2 = ctx.R10;
                            ctx.R0 = 33742384u;
                            Memory.Write32(ctx.R0, ctx.R2);
                            ctx.R0 = 33742744u;
                            // Adding zero to R6 only copies it to R1 while setting flags;
                            // SetMessageArgument_2 is called with 33742744, R6 and 0.
                            var x529 = ctx.R6;
                            var x530 = 0u;
                            var x531 = x529 + x530;
                            ctx.C = x531 < x529;
                            ctx.V = (int)((x529 ^ x531) & (x530 ^ x531)) < 0;
                            ctx.R1 = x531;
                            var x532 = 0u;
                            ctx.N = (int)x532 < 0;
                            ctx.Z = x532 == 0;
                            ctx.R2 = x532;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684315u;
                            Funcs.SetMessageArgument_2(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684314u)) return;
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                            ctx.R0 = 135241316u;
                            // The third argument is the word read from 135241316; the first is the
                            // saved argument from R13+180 and the second the slot pointer.
                            ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                            ctx.R0 = Loads.Word(ctx.R13 + 180u, 4158715872u);
                            ctx.R1 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684327u;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684326u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // LevelUp receives the saved argument, the slot pointer and 1 in both
                            // R2 and R3.
                            ctx.R0 = Loads.Word(ctx.R13 + 180u, 570499585u);
                            ctx.R1 = ctx.R8;
                            ctx.R2 = 1u;
                            var x543 = 1u;
                            ctx.N = (int)x543 < 0;
                            ctx.Z = x543 == 0;
                            ctx.R3 = x543;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684339u;
                            Funcs.LevelUp(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684338u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Keeps only the low byte of LevelUp's result in R5; a result of
                            // 0x0201 leaves 1, which later enables the stat-difference report.
                            ctx.R0 <<= 24;
                            ctx.R5 = ctx.R0 >> 24;
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
                    ctx.R1 = 329u;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    // A nonzero byte at R6+329 selects the candidate path; this is reached whether
                    // or not a pending amount existed, and the byte is cleared at label1424e4e
                    // afterwards.
                    ctx.R0 = Memory.Read8(ctx.R0, 2486408243u);
                    // The index is stored again because the candidate search below overwrites R4
                    // with its own scan position; the loop tail reloads it from R13+204.
                    ctx.R4 += 1u;
                    Memory.Write32(ctx.R13 + 204u, ctx.R4);
                    var x516 = ctx.R0;
                    var x517 = 0u;
                    var x518 = x516 - x517;
                    ctx.Z = x518 == 0;
                    ctx.C = x516 >= x517;
                    ctx.V = (int)((x516 ^ x517) & (x516 ^ x518)) < 0;
                    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R2 = 2u;
                        // sub_808E400 gets the signed halfword at offset 2, the frame address
                        // R13+140 and zeros in R2 and R3; its result in R7 bounds the scan over
                        // 2-byte entries at that address, and R9 keeps the address.
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 570434048u);
                        ctx.R1 = ctx.R13 + 140u;
                        ctx.R2 = 0u;
                        var x549 = 0u;
                        ctx.N = (int)x549 < 0;
                        ctx.Z = x549 == 0;
                        ctx.R3 = x549;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134684371u;
                        Funcs.sub_808E400(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684370u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R7 = ctx.R0;
                        ctx.R0 = ctx.R13 + 140u;
                        ctx.R9 = ctx.R0;
                        var x551 = ctx.R7;
                        ctx.Z = x551 == 0;
                        if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            var x553 = ctx.R7;
                            var x554 = 0u;
                            var x55 = x553 + x554;
                            ctx.N = (int)x55 < 0;
                            ctx.Z = x55 == 0;
                            ctx.C = x55 < x553;
                            ctx.V = (int)((x553 ^ x55) & (x554 ^ x55)) < 0;
                            ctx.R0 = x55;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684387u;
                            // The search starts at a random entry: DungeonRandInt is given the
                            // count R7 and its result becomes the start position R4, while R1
                            // counts attempts from zero.
                            Funcs.DungeonRandInt(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684386u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R0;
                            ctx.R1 = 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto label1424bdc;
                        label1424bda:
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R4 += 1u;
                            var x562 = ctx.R4;
                            var x563 = ctx.R7;
                            var x564 = x562 - x563;
                            ctx.N = (int)x564 < 0;
                            ctx.V = (int)((x562 ^ x563) & (x562 ^ x564)) < 0;
                            if (ctx.N != ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R4 = 0u;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 += 1u;
                        label1424bdc:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            var x566 = ctx.R1;
                            var x567 = ctx.R7;
                            var x568 = x566 - x567;
                            ctx.N = (int)x568 < 0;
                            ctx.V = (int)((x566 ^ x567) & (x566 ^ x568)) < 0;
                            if (ctx.N == ctx.V) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 1, 1);
                                // R5 = base + position*2 addresses the current 2-byte entry; for
                                // position 4 that is R13+148.
                                ctx.R0 = ctx.R4 << 1;
                                ctx.R2 = ctx.R9;
                                var x570 = ctx.R2;
                                var x571 = ctx.R0;
                                var x59 = x570 + x571;
                                ctx.C = x59 < x570;
                                ctx.V = (int)((x570 ^ x59) & (x571 ^ x59)) < 0;
                                ctx.R5 = x59;
                                var x573 = 0u;
                                ctx.N = (int)x573 < 0;
                                ctx.Z = x573 == 0;
                                ctx.R2 = x573;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4157339595u);
                                // R1 is parked at R13+208 before the call and reloaded after each
                                // call, since the callees may change it.
                                Memory.Write32(ctx.R13 + 208u, ctx.R1);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134684439u;
                                Funcs.CanMonsterBeSpawnedHere(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684438u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R0 <<= 24;
                                ctx.R1 = Loads.Word(ctx.R13 + 208u, 3505180908u);
                                var x575 = ctx.R0;
                                var x576 = 0u;
                                var x577 = x575 - x576;
                                ctx.Z = x577 == 0;
                                ctx.C = x575 >= x576;
                                ctx.V = (int)((x575 ^ x576) & (x575 ^ x577)) < 0;
                                // An entry rejected by CanMonsterBeSpawnedHere, or one for which
                                // GetSpriteData returns zero, moves the scan on to the next entry.
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto label1424bda;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                var x581 = 0u;
                                ctx.N = (int)x581 < 0;
                                ctx.Z = x581 == 0;
                                ctx.R2 = x581;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4233493589u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134684455u;
                                Funcs.GetSpriteData(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684454u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R1 = Loads.Word(ctx.R13 + 208u, 3504722149u);
                                var x583 = ctx.R0;
                                var x584 = 0u;
                                var x585 = x583 - x584;
                                ctx.Z = x585 == 0;
                                ctx.C = x583 >= x584;
                                ctx.V = (int)((x583 ^ x584) & (x583 ^ x585)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto label1424bda;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                                var x587 = 0u;
                                ctx.N = (int)x587 < 0;
                                ctx.Z = x587 == 0;
                                ctx.R0 = x587;
                                // The first entry that passes both checks is handed to sub_8072B78
                                // with the saved argument and the slot pointer; after that call
                                // the scan ends instead of looping.
                                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1178682945u);
                                ctx.R0 = Loads.Word(ctx.R13 + 180u, 4026593280u);
                                ctx.R1 = ctx.R8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134684473u;
                                Funcs.sub_8072B78(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684472u)) return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Any pass through the byte-329 path clears R5, so the stat-difference
                        // report is skipped even if LevelUp returned nonzero earlier in this slot.
                        ctx.R5 = 0u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var x592 = ctx.R5;
                    ctx.Z = x592 == 0;
                    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The report runs only when the byte at offset 6 is zero.
                        ctx.R0 = Memory.Read8(ctx.R6 + 6u, 3508195610u);
                        var x595 = ctx.R0;
                        ctx.Z = x595 == 0;
                        if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            // Writes five new-minus-old differences as words at 33742384: offset 0
                            // from the halfword at 16, then bytes 20, 22, 21 and 23 in that order
                            // at +4 to +16; 30 before and 34 after at offset 16 stores 4.
                            Scheduler.Cycles += 13 + CPUTiming.ROMFetch(6, 5, 6, 12, 4);
                            ctx.R1 = 16u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 444603008u);
                            ctx.R2 = Loads.Word(ctx.R13 + 184u, 1227442473u);
                            // Differences wrap as unsigned 32-bit values, so a drop from 5 to 3
                            // stores 0xFFFFFFFE.
                            ctx.R0 -= ctx.R2;
                            ctx.R1 = 33742384u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R6 + 20u, 444603008u);
                            ctx.R2 = Loads.Word(ctx.R13 + 188u, 1615355976u);
                            ctx.R0 -= ctx.R2;
                            Memory.Write32(ctx.R1 + 4u, ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R6 + 22u, 440408640u);
                            ctx.R1 = Loads.Word(ctx.R13 + 196u, 1243957797u);
                            ctx.R0 -= ctx.R1;
                            ctx.R2 = 33742384u;
                            Memory.Write32(ctx.R2 + 8u, ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R6 + 21u, 440408640u);
                            ctx.R1 = Loads.Word(ctx.R13 + 192u, 1624269008u);
                            ctx.R0 -= ctx.R1;
                            Memory.Write32(ctx.R2 + 12u, ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R6 + 23u, 444603008u);
                            ctx.R2 = Loads.Word(ctx.R13 + 200u, 1226852640u);
                            var x610 = ctx.R0;
                            var x611 = ctx.R2;
                            var x612 = x610 - x611;
                            ctx.N = (int)x612 < 0;
                            ctx.Z = x612 == 0;
                            ctx.C = x610 >= x611;
                            ctx.V = (int)((x610 ^ x611) & (x610 ^ x612)) < 0;
                            ctx.R0 = x612;
                            ctx.R1 = 33742384u;
                            Memory.Write32(ctx.R1 + 16u, ctx.R0);
                            ctx.R0 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684539u;
                            // sub_807218C receives only the slot pointer; the differences are left
                            // in memory at 33742384.
                            Funcs.sub_807218C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684538u)) return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The tactic comparison needs both a nonzero pending amount and a nonzero byte
                    // at offset 7, the same conditions under which the before picture at R13+116
                    // was taken.
                    ctx.R2 = ctx.R10;
                    var x618 = ctx.R2;
                    ctx.Z = x618 == 0;
                    if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R6 + 7u, 3491876897u);
                        var x621 = ctx.R0;
                        var x622 = 0u;
                        var x623 = x621 - x622;
                        ctx.N = (int)x623 < 0;
                        ctx.Z = x623 == 0;
                        ctx.C = x621 >= x622;
                        ctx.V = (int)((x621 ^ x622) & (x621 ^ x623)) < 0;
                        if (ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            // Captures the after picture into R13+128 using the byte at offset 9
                            // as it stands now, after LevelUp may have run.
                            ctx.R1 = Memory.Read8(ctx.R6 + 9u, 4028428316u);
                            ctx.R0 = ctx.R13 + 128u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134684559u;
                            Funcs.GetUnlockedTacticFlags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684558u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R7 and R5 point at the before and after buffers; R4 walks entry
                            // positions from 0.
                            ctx.R4 = 0u;
                            ctx.R7 = ctx.R13 + 116u;
                            ctx.R5 = ctx.R13 + 128u;
                            while (true)
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // An entry is reported only when it was 0 before and exactly 1
                                // after; any other pair, including 0 to 2, is passed over.
                                ctx.R0 = ctx.R7 + ctx.R4;
                                ctx.R0 = Memory.Read8(ctx.R0 + 0, 3507736851u);
                                var x630 = ctx.R0;
                                ctx.Z = x630 == 0;
                                if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R5 + ctx.R4;
                                    ctx.R0 = Memory.Read8(ctx.R0 + 0, 3507474703u);
                                    var x633 = ctx.R0;
                                    var x634 = 1u;
                                    var x635 = x633 - x634;
                                    ctx.Z = x635 == 0;
                                    ctx.C = x633 >= x634;
                                    ctx.V = (int)((x633 ^ x634) & (x633 ^ x635)) < 0;
                                    if (!ctx.Z) Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else
                                    {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                        ctx.R0 = 33742744u;
                                        ctx.R1 = ctx.R8;
                                        var x638 = 0u;
                                        ctx.N = (int)x638 < 0;
                                        ctx.Z = x638 == 0;
                                        ctx.R2 = x638;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134684591u;
                                        // SubstitutePlaceholderStringTags is called with 33742744,
                                        // the slot pointer and 0, then CopyTacticsNameToBuffer
                                        // with 33742424 and the position, then a message using the
                                        // word at 135264048.
                                        Funcs.SubstitutePlaceholderStringTags(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684590u)) return;
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                        // Truncates the position to a byte by shifting left then
                                        // right by 24; positions here stay below 12, so the value
                                        // is unchanged.
                                        ctx.R1 = ctx.R4 << 24;
                                        var x643 = ctx.R1;
                                        var x642 = x643 >> 24;
                                        ctx.N = (int)x642 < 0;
                                        ctx.Z = x642 == 0;
                                        ctx.C = (x643 & 0x800000u) != 0;
                                        ctx.R1 = x642;
                                        ctx.R0 = 33742424u;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134684601u;
                                        Funcs.CopyTacticsNameToBuffer(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684600u)) return;
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                                        ctx.R0 = 135264048u;
                                        ctx.R2 = Loads.Word(ctx.R0, 1178682945u);
                                        ctx.R0 = Loads.Word(ctx.R13 + 180u, 4158715872u);
                                        ctx.R1 = ctx.R8;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134684613u;
                                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684612u)) return;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // The loop breaks when the incremented position exceeds 11 (not
                                // zero and N == V), so positions 0 through 11 are checked, twelve
                                // entries.
                                ctx.R4 += 1u;
                                var x59 = ctx.R4;
                                var x60 = 11u;
                                var x61 = x59 - x60;
                                ctx.N = (int)x61 < 0;
                                ctx.Z = x61 == 0;
                                ctx.V = (int)((x59 ^ x60) & (x59 ^ x61)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                label1424e4e:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 3, 1, 1, 0);
                    ctx.R1 = 254u;
                    ctx.R1 <<= 1;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    ctx.R1 = 0u;
                    Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R2 = 329u;
                    ctx.R0 = ctx.R6 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                label14249fe:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R4 = Loads.Word(ctx.R13 + 204u, 3691043840u);
                    var x62 = ctx.R4;
                    var x63 = 19u;
                    var x64 = x62 - x63;
                    ctx.N = (int)x64 < 0;
                    ctx.Z = x64 == 0;
                    ctx.C = x62 >= x63;
                    ctx.V = (int)((x62 ^ x63) & (x62 ^ x64)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            label144947a:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 += 212;
                var r13_17 = ctx.R13;
                var r13_18 = r13_17;
                ctx.R3 = Memory.Read32(r13_18 + 0, 1184974497u);
                ctx.R4 = Memory.Read32(r13_18 + 4, 1184974497u);
                ctx.R5 = Memory.Read32(r13_18 + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_18, 3);
                ctx.R13 = r13_17 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var r13_22 = ctx.R13;
                var r13_23 = r13_22;
                ctx.R4 = Memory.Read32(r13_23 + 0, 1191200512u);
                ctx.R5 = Memory.Read32(r13_23 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(r13_23 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(r13_23 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_23, 4);
                ctx.R13 = r13_22 + 16;
                var r13_29 = ctx.R13;
                var r13_30 = r13_29;
                // The word pushed from R14 at entry is popped into R0, so R0 holds the return
                // address rather than a result when the method ends.
                ctx.R0 = Memory.Read32(r13_30 + 0, 0u);
                ctx.R13 = r13_29 + 4;
                var x65 = ctx.R0;
                // JumpCycles charges the jump, with bit 0 of the target passed as a separate flag.
                Scheduler.Cycles += CPUTiming.JumpCycles(x65, (x65 & 1) != 0);
                // A popped address equal to the entry return address ends the method as a plain C#
                // return; otherwise a target within the 610 bytes from 134684070, which holds
                // every resume address used here, raises a JumpError naming this method, and any
                // other target goes through Recomp.IndirectJump.
                if ((x65 & ~1u) != lr)
                {
                    if ((x65 & ~1u) - 134684070u < 610u) throw Recomp.JumpError("EnemyEvolution", 134684656u, x65);
                    Recomp.IndirectJump(ctx, x65);
                }
            }
        }
    }
}
