/*
 * Drives the IQ skill menu on an emulated ARM CPU. Every method works on the shared RecompContext
 * registers and flags, adds its instruction cost to Scheduler.Cycles, and uses R13 as the emulated
 * stack. HandleIQSkillMenuState reads a state word through the pointer stored at 33796664u and
 * dispatches through a jump table to create, redraw or build the list, or to open the info menu.
 * HandleIQSkillMenuMain reads list input and, through a second table, records the chosen skill in
 * that same structure and calls SetIQSkillMenuState. BuildIQSkillMenuActions fills the pair array
 * at offset 52, which the build state then passes to sub_8012D60.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs one step for the current state value. Values 0 to 4 go through the jump table and
        /// larger values do nothing. R13 must point at a usable emulated stack, because the method
        /// pushes LR and reserves two more words.
        /// </summary>
        public static void HandleIQSkillMenuState(LibRecomp.RecompContext ctx) {
            // _w is the caller's return address with bit 0 (the Thumb bit) cleared. The epilogue
            // compares the popped address with it to choose between a plain C# return and an
            // indirect jump.
            uint _w = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            // Services pending scheduler events once the prologue's cycles have pushed the count
            // to NextEvent or beyond.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r3 = ctx.R13;
            // Pushes LR. The next step reserves 8 more bytes that the build case fills with two
            // stack arguments for sub_8012D60, and the epilogue releases them before popping LR.
            Memory.Write32(temp_r3 - 4u, ctx.R14);
            ctx.R13 = temp_r3 - 4u;
            ctx.R13 = ctx.R13 - 8u;
            // R1 holds the address of a pointer to the menu structure, and R0 ends as the
            // structure's first word, used as the state. R2 keeps the same address so that the
            // cases can reload the pointer.
            ctx.R1 = 33796664u;
            ctx.R0 = Loads.Word(ctx.R1, 470424586u);
            ctx.R0 = Loads.Word(ctx.R0, 671361028u);
            ctx.R2 = ctx.R1;

            uint state = ctx.R0;
            uint stateDiff = state - 4u;
            ctx.N = (int)stateDiff < 0;
            ctx.Z = stateDiff == 0u;
            ctx.C = state >= 4u;
            ctx.V = (int)((state ^ 4u) & (state ^ stateDiff)) < 0;

            // C set with Z clear means state > 4 unsigned, and such states fall straight to the
            // epilogue. Otherwise state × 4 indexes the table. For example, state 3 gives offset
            // 12 and reads the word at 134332512 + 12.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134332512u;
                uint offset = ctx.R0;
                uint table = ctx.R1;
                uint entry = offset + table;
                ctx.N = (int)entry < 0;
                ctx.Z = entry == 0u;
                ctx.C = entry < offset;
                ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                ctx.R0 = entry;
                // The table word is a code address. Its low bit is masked off before the switch
                // compares it.
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Each case is one possible table target. Which state selects which case depends
                // on the table's contents in emulated memory.
                switch (target & 4294967294u) {
                    case 134332532u: {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // Reloads the structure pointer and passes the signed halfword at offset 4
                        // in R0. R1 = 0 and R2 = 8 are the other arguments.
                        ctx.R0 = Loads.Word(ctx.R2, 1581276736u);
                        ctx.R1 = 4u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 570958344u);
                        ctx.R1 = 0u;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R2 = 8u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the return address with bit 0 set, and TryResumeAt gets the
                        // same address with bit 0 clear. If unwinding cannot resume there, the
                        // method returns at once and skips its own stack cleanup.
                        ctx.R14 = 134332547u;
                        Funcs.CreateIQSkillListMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332546u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134332548u: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332555u;
                        // RedrawIQSkillListMenu is called with R0 = 1 and no other prepared
                        // arguments.
                        Funcs.RedrawIQSkillListMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332554u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134332556u: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332561u;
                        // BuildIQSkillList runs first. BuildIQSkillMenuActions then fills the
                        // pairs at offset 52, which this case hands on below, so the order of the
                        // calls matters.
                        Funcs.BuildIQSkillList(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332560u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332565u;
                        Funcs.BuildIQSkillMenuActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332564u)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
                        ctx.R0 = 33796664u;
                        // Sets up sub_8012D60 as follows. R0 = structure + 116, R1 = structure +
                        // 52 (the pair array), and R2 = R3 = 0. The word at +48, which
                        // BuildIQSkillMenuActions has just checked, and the constant 2 go into the
                        // two reserved stack slots.
                        ctx.R2 = Loads.Word(ctx.R0, 812920948u);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = ctx.R0 + 116u;
                        ctx.R1 = ctx.R2;
                        uint menuBase = ctx.R1;
                        uint actionsPtr = menuBase + 52u;
                        ctx.C = actionsPtr < menuBase;
                        ctx.V = (int)((menuBase ^ actionsPtr) & (52u ^ actionsPtr)) < 0;
                        ctx.R1 = actionsPtr;
                        ctx.R2 = Loads.Word(ctx.R2 + 48u, 570565122u);
                        Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R2 = 2u;
                        Memory.Write32(ctx.R13 + 4u, ctx.R2);
                        ctx.R2 = 0u;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R3 = 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332593u;
                        Funcs.sub_8012D60(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332592u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134332600u: {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                        // Reads the byte at offset 40, which HandleIQSkillMenuMain stores when a
                        // skill is chosen, and passes it to CreateIQSkillInfoMenu in R0.
                        ctx.R0 = Loads.Word(ctx.R2, 2013296640u);
                        uint menuPtr = ctx.R0;
                        uint skillPtr = menuPtr + 40u;
                        ctx.N = (int)skillPtr < 0;
                        ctx.Z = skillPtr == 0u;
                        ctx.C = skillPtr < menuPtr;
                        ctx.V = (int)((menuPtr ^ skillPtr) & (40u ^ skillPtr)) < 0;
                        ctx.R0 = skillPtr;
                        ctx.R0 = Memory.Read8(ctx.R0, 4205836975u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332611u;
                        Funcs.CreateIQSkillInfoMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332610u)) return;
                        break;
                    }
                    // This target is the address right after the info-menu call, so a table entry
                    // pointing here ends the step without making any call.
                    case 134332610u:
                        break;
                    default:
                        // A table word that matches none of the known targets raises SwitchError
                        // with the dispatch address and the value read.
                        throw Recomp.SwitchError("HandleIQSkillMenuState", 134332500u, target);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the two argument slots first, then pops the saved LR into R0.
            ctx.R13 = ctx.R13 + 8u;
            var temp_lr = ctx.R13;
            ctx.R0 = Memory.Read32(temp_lr, 3039868208u);
            ctx.R13 = temp_lr + 4u;
            var _temp_v = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_temp_v, (_temp_v & 1u) != 0u);
            var _cond_v = _temp_v;
            // Equal to _w means a normal return to the C# caller. Otherwise a target between
            // 134332478u and 134332616u throws JumpError, and any other address goes to
            // Recomp.IndirectJump.
            if ((_cond_v & 4294967294u) != _w) {
                if ((_cond_v & 4294967294u) >= 134332478u && (_cond_v & 4294967294u) < 134332616u) {
                    throw Recomp.JumpError("HandleIQSkillMenuState", 134332614u, _cond_v);
                }
                Recomp.IndirectJump(ctx, _cond_v);
            }
        }

        /// <summary>
        /// Writes three (word, value) pairs into the menu structure: (135118280, 2) at +52/+56,
        /// (the word read from 135088496, 3) at +60/+64, and (0, 1) at +68/+72. It then makes sure
        /// the word at +48 equals the value of one of the first two pairs.
        /// </summary>
        public static void BuildIQSkillMenuActions(LibRecomp.RecompContext ctx) {
            uint _w = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 7, 7, 6, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r3 = ctx.R13;
            var temp_r3_1 = temp_r3 - 12u;
            // Pushes R4, R5 and LR as three consecutive words at R13 − 12. SequentialSaving
            // credits cycles back for the consecutive stores.
            Memory.Write32(temp_r3_1, ctx.R4);
            Memory.Write32(temp_r3_1 + 4u, ctx.R5);
            Memory.Write32(temp_r3_1 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r3_1, 3);
            ctx.R13 = temp_r3 - 12u;
            // R3 keeps the pointer's address so that the no-match path can reload the structure
            // pointer.
            ctx.R3 = 33796664u;
            ctx.R1 = Loads.Word(ctx.R3, 1208961039u);
            ctx.R4 = 0u;
            ctx.R0 = 135118280u;
            Memory.Write32(ctx.R1 + 52u, ctx.R0);
            ctx.R0 = 2u;
            Memory.Write32(ctx.R1 + 56u, ctx.R0);
            ctx.R2 = 1u;
            ctx.R0 = 135088496u;
            ctx.R0 = Loads.Word(ctx.R0, 537075715u);
            Memory.Write32(ctx.R1 + 60u, ctx.R0);
            ctx.R0 = 3u;
            Memory.Write32(ctx.R1 + 64u, ctx.R0);
            ctx.R5 = 2u;
            Memory.Write32(ctx.R1 + 68u, ctx.R4);
            Memory.Write32(ctx.R1 + 72u, ctx.R2);
            ctx.R2 = 0u;
            // R4 holds the current value at +48, and R1 starts at +56, the value word of the first
            // pair. R2 counts from 0, and R5 = 2 limits the scan to two pairs, so the (0, 1) pair
            // is never compared.
            ctx.R4 = Loads.Word(ctx.R1 + 48u, 1745381384u);
            ctx.R1 = ctx.R1 + 56u;

            bool found = false;
            // For a current value of 3, the first pass reads 2 at +56 and misses. R1 then moves to
            // +64 and R2 becomes 1. Since 1 < 2 the loop repeats, reads 3 and sets found.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Loads.Word(ctx.R1, 3490107398u);
                uint action = ctx.R0;
                uint current = ctx.R4;
                uint actionDiff = action - current;
                ctx.N = (int)actionDiff < 0;
                ctx.Z = actionDiff == 0u;
                ctx.C = action >= current;
                ctx.V = (int)((action ^ current) & (action ^ actionDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 8u;
                ctx.R2 = ctx.R2 + 1u;
                uint index = ctx.R2;
                uint count = ctx.R5;
                uint indexDiff = index - count;
                ctx.N = (int)indexDiff < 0;
                ctx.C = index >= count;
                ctx.V = (int)((index ^ count) & (index ^ indexDiff)) < 0;
                // N equal to V is the signed test index >= count. After two misses, index 2 stops
                // the scan.
                if (ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // On no match, the code reloads the structure pointer and resets +48 to 2, the first
            // pair's value. For example, a current value of 5 becomes 2, and the values 2 and 3
            // are left as they are.
            if (!found) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R3, 1661494024u);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 2u;
                Memory.Write32(ctx.R1 + 48u, ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var saved = ctx.R13;
            // Restores R4 and R5 before popping the saved LR into R0, undoing the three-word push
            // in the same layout.
            ctx.R4 = Memory.Read32(saved, 1191200512u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            var temp_lr = ctx.R13;
            ctx.R0 = Memory.Read32(temp_lr, 0u);
            ctx.R13 = temp_lr + 4u;
            var _temp_v = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_temp_v, (_temp_v & 1u) != 0u);
            var _cond_v = _temp_v;
            // The return check works the same way as in HandleIQSkillMenuState, with this method's
            // range 134332618u to 134332696u for JumpError.
            if ((_cond_v & 4294967294u) != _w) {
                if ((_cond_v & 4294967294u) >= 134332618u && (_cond_v & 4294967294u) < 134332696u) {
                    throw Recomp.JumpError("BuildIQSkillMenuActions", 134332680u, _cond_v);
                }
                Recomp.IndirectJump(ctx, _cond_v);
            }
        }

        /// <summary>
        /// Handles list input for one step. It calls HandleIQSkillListMenuInput with R0 = 1 and
        /// dispatches on the returned value. Results above 4 do nothing.
        /// </summary>
        public static void HandleIQSkillMenuMain(LibRecomp.RecompContext ctx) {
            uint _w = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r3 = ctx.R13;
            // Only LR is pushed, because no stack arguments are needed. For the same reason the
            // epilogue pops without an 8-byte adjustment.
            Memory.Write32(temp_r3 - 4u, ctx.R14);
            ctx.R13 = temp_r3 - 4u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134332705u;
            Funcs.HandleIQSkillListMenuInput(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332704u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            uint input = ctx.R0;
            uint inputDiff = input - 4u;
            ctx.N = (int)inputDiff < 0;
            ctx.Z = inputDiff == 0u;
            ctx.C = input >= 4u;
            ctx.V = (int)((input ^ 4u) & (input ^ inputDiff)) < 0;

            // A result above 4 unsigned skips the table. Otherwise result × 4 indexes the table at
            // 134332724, so a result of 2 reads the word at 134332732.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134332724u;
                uint offset = ctx.R0;
                uint table = ctx.R1;
                uint entry = offset + table;
                ctx.N = (int)entry < 0;
                ctx.Z = entry == 0u;
                ctx.C = entry < offset;
                ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                ctx.R0 = entry;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                switch (target & 4294967294u) {
                    case 134332744u: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332749u;
                        // GetIQSkillSelection returns an index in R0. The index is stored at +36,
                        // then used as a byte offset into the list at +12, and that byte is copied
                        // to +40. For example, index 3 copies the byte at +15 to +40.
                        Funcs.GetIQSkillSelection(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332748u)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 2, 2);
                        ctx.R1 = 33796664u;
                        ctx.R2 = Loads.Word(ctx.R1, 470883345u);
                        Memory.Write32(ctx.R2 + 36u, ctx.R0);
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 12u;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 1880125456u);
                        uint menuBase = ctx.R2;
                        uint skillPtr = menuBase + 40u;
                        ctx.C = skillPtr < menuBase;
                        ctx.V = (int)((menuBase ^ skillPtr) & (40u ^ skillPtr)) < 0;
                        ctx.R2 = skillPtr;
                        Memory.Write8(ctx.R2, (byte)ctx.R0);
                        ctx.N = false;
                        ctx.Z = false;
                        // After the copy, state 2 is requested. The next case repeats the same
                        // copy and differs only by requesting state 3.
                        ctx.R0 = 2u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332773u;
                        Funcs.SetIQSkillMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332772u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134332780u: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332785u;
                        Funcs.GetIQSkillSelection(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332784u)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 2, 2);
                        ctx.R1 = 33796664u;
                        ctx.R2 = Loads.Word(ctx.R1, 470883345u);
                        // The same selection bookkeeping as above: +36 holds the index, and +40
                        // receives the byte at +12 + index. HandleIQSkillMenuState later reads +40
                        // for the info menu.
                        Memory.Write32(ctx.R2 + 36u, ctx.R0);
                        ctx.R1 = ctx.R2;
                        ctx.R1 = ctx.R1 + 12u;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1, 1880125456u);
                        uint menuBase = ctx.R2;
                        uint skillPtr = menuBase + 40u;
                        ctx.C = skillPtr < menuBase;
                        ctx.V = (int)((menuBase ^ skillPtr) & (40u ^ skillPtr)) < 0;
                        ctx.R2 = skillPtr;
                        Memory.Write8(ctx.R2, (byte)ctx.R0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 3u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332809u;
                        Funcs.SetIQSkillMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332808u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    case 134332816u: {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332821u;
                        // Cleans up the list menu before requesting state 4, so the cleanup runs
                        // before the state change.
                        Funcs.CleanIQSkillListMenu(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332820u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 4u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134332827u;
                        Funcs.SetIQSkillMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332826u)) return;
                        break;
                    }
                    // This target is the address after the last call, so a table entry pointing
                    // here ends the step without making any call.
                    case 134332826u:
                        break;
                    default:
                        throw Recomp.SwitchError("HandleIQSkillMenuMain", 134332716u, target);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp_lr = ctx.R13;
            ctx.R0 = Memory.Read32(temp_lr, 0u);
            ctx.R13 = temp_lr + 4u;
            var _temp_v = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_temp_v, (_temp_v & 1u) != 0u);
            var _cond_v = _temp_v;
            // Returns normally when the popped address equals _w. Otherwise an address between
            // 134332698u and 134332830u throws JumpError, and any other address goes to
            // Recomp.IndirectJump.
            if ((_cond_v & 4294967294u) != _w) {
                if ((_cond_v & 4294967294u) >= 134332698u && (_cond_v & 4294967294u) < 134332830u) {
                    throw Recomp.JumpError("HandleIQSkillMenuMain", 134332828u, _cond_v);
                }
                Recomp.IndirectJump(ctx, _cond_v);
            }
        }
    }
}
