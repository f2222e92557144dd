/*
 * Draws an info screen into a text window from a state record reached through the pointer stored
 * at the fixed address 33796748. It first builds a name for the id byte at offset 0xC in a stack
 * buffer and prints it. It then prints a description, prints one of two strings chosen by the flag
 * byte at 0xD, and draws underscore highlights. Next it walks a list of entries whose count is the
 * word at 0x70, placing each entry in a three-column grid with text chosen by its status word. The
 * work sits between sub_80073B8 and sub_80073E0, which both receive the same word at offset 0x74.
 * Every callee takes its arguments in R0–R3 and a fifth one in the stack slot at [sp].
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Guest registers and flags live in ctx, so arguments and results pass through ctx.R0–R3
        /// and guest memory rather than C# parameters. The method ends by popping a return address
        /// and either falling back to its caller or jumping elsewhere.
        /// </summary>
        public static void PopulateWigglytuffShopFriendAreaInfoScreen(RecompContext ctx) {
            // The entry link register is kept with its low bit cleared so the exit code can tell
            // an ordinary return from a changed return address.
            uint var_R14 = ctx.R14 & ~1u;
            // Cycles are charged for the entry block, and pending scheduler events are serviced
            // before any guest work starts.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch (2, 3, 4, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and LR, five words, onto a downward-growing stack. The
                // SequentialSaving refund is subtracted after the stores are done.
                uint usp = ctx.R13;
                uint csp = usp - 20;
                Memory.Write32(csp, ctx.R4);
                Memory.Write32(csp + 4, ctx.R5);
                Memory.Write32(csp + 8, ctx.R6);
                Memory.Write32(csp + 12, ctx.R7);
                Memory.Write32(csp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(csp, 5);
                ctx.R13 = usp - 20;
                // R8 and R9 are copied into R6 and R7 and pushed from there, because the loop
                // later uses them as extra locals and the epilogue must restore them.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                {
                    uint usp2 = ctx.R13;
                    uint csp2 = usp2 - 8;
                    Memory.Write32(csp2, ctx.R6);
                    Memory.Write32(csp2 + 4, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(csp2, 2);
                    ctx.R13 = usp2 - 8;
                }
            }
            // Reserves a 360-byte frame. [sp] is the fifth-argument slot for calls, sp+4 to sp+259
            // is the first text buffer, and sp+260 to sp+359 is the second buffer used by the
            // entry loop.
            ctx.R13 = ctx.R13 - 360;
            // R4 holds the fixed address, and each access below dereferences it to reach the state
            // record. The record's word at 0x74 is handed to every drawing call, either as R0 or
            // as R3.
            ctx.R4 = 33796748;
            ctx.R0 = Loads.Word(ctx.R4, 4159043557);
            ctx.R0 = Loads.Word(ctx.R0 + 0x74, 4253613448);
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            // Every call site sets R14 to a resume address with the low bit set, and TryResumeAt
            // receives the same address with that bit cleared.
            ctx.R14 = 134355113;
            sub_80073B8(ctx);
            // When an unwind is in progress and resumption here is refused, the method returns at
            // once, leaving the pushed registers and the frame in place.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355112)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (3, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 2818680833);
            // The id byte at 0xC goes in R1, the first buffer in R0 and zero in R2, so the name is
            // written into sp+4.
            ctx.R1 = Memory.Read8(ctx.R0 + 0xC, 570434048);
            ctx.R0 = ctx.R13 + 4;
            // N and Z are set just as the guest move sets them. No branch in this method reads
            // them before they are set again, and the same holds for every later move-with-flags
            // pattern.
            uint var_R2_27 = 0;
            ctx.N = (int) (var_R2_27) < 0;
            ctx.Z = var_R2_27 == 0;
            ctx.R2 = var_R2_27;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355125;
            WriteFriendAreaName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355124)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (4, 1, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 620766464);
            ctx.R3 = Loads.Word(ctx.R0 + 0x74, 2499843328);
            // R5 is zero and is stored in the fifth-argument slot. It is reused for that purpose
            // in the second print and in the nonzero-flag branch.
            ctx.R5 = 0;
            Memory.Write32(ctx.R13, ctx.R5);
            // The name in sp+4 is printed with R0=20 and R1=0, R3 set to the window word and a
            // fifth argument of 0.
            ctx.R0 = 20;
            uint var_R1_28 = 0;
            ctx.N = (int) (var_R1_28) < 0;
            ctx.Z = var_R1_28 == 0;
            ctx.R1 = var_R1_28;
            ctx.R2 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355143;
            PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355142)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (0, 0, 2, 1, 1);
            // The same id byte is looked up again, and the description pointer comes back in R0.
            ctx.R0 = Loads.Word(ctx.R4, 4033933424);
            ctx.R0 = Memory.Read8(ctx.R0 + 0xC, 4270325383);
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355151;
            GetFriendAreaDescription(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355150)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (4, 0, 1, 2, 1);
            // Adding zero only moves the returned pointer into R2 while updating C and V.
            uint var_R0_116 = ctx.R0;
            uint var_R00_117 = 0;
            uint var_R2_118 = var_R0_116 + var_R00_117;
            ctx.C = var_R2_118 < var_R0_116;
            ctx.V = (int) ((var_R0_116 ^ var_R2_118) & (var_R00_117 ^ var_R2_118)) < 0;
            ctx.R2 = var_R2_118;
            ctx.R0 = Loads.Word(ctx.R4, 2499843328);
            ctx.R3 = Loads.Word(ctx.R0 + 0x74, 537534474);
            Memory.Write32(ctx.R13, ctx.R5);
            // The description is printed with R0=10 and R1=20, the same window word and a stack
            // argument of 0 taken from R5.
            ctx.R0 = 10;
            uint var_R1_29 = 20;
            ctx.N = (int) (var_R1_29) < 0;
            ctx.Z = var_R1_29 == 0;
            ctx.R1 = var_R1_29;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355167;
            PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355166)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (1, 0, 1, 1, 1);
            // From here R4 points straight at the state record rather than at the fixed address,
            // so offsets 0x74 and 0xD are applied to it directly.
            ctx.R4 = Loads.Word(ctx.R4, 671098880);
            ctx.R0 = Memory.Read8(ctx.R4 + 0xD, 3490500620);
            uint var_R0_118 = ctx.R0;
            uint var_R00_119 = 0;
            uint var_R01_120 = var_R0_118 - var_R00_119;
            ctx.Z = var_R01_120 == 0;
            ctx.C = var_R0_118 >= var_R00_119;
            ctx.V = (int) ((var_R0_118 ^ var_R00_119) & (var_R0_118 ^ var_R01_120)) < 0;
            // A zero flag byte at 0xD selects the string at 135120152, and any other value selects
            // the one at 135120112. Both are printed with R0=32 and R1=60.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch (4, 1, 1, 2, 1);
                ctx.R2 = 135120152;
                ctx.R3 = Loads.Word(ctx.R4 + 0x74, 538976288);
                // R0 is known to be zero on this path, because the branch was taken on Z, so it
                // stores the same 0 as the other branch does.
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 32;
                uint var_R1_30 = 60;
                ctx.N = (int) (var_R1_30) < 0;
                ctx.Z = var_R1_30 == 0;
                ctx.R1 = var_R1_30;
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                ctx.R14 = 134355215;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355214)) {
                    return;
                }
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch (4, 1, 1, 2, 1);
                ctx.R2 = 135120112;
                ctx.R3 = Loads.Word(ctx.R4 + 0x74, 538976288);
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = 32;
                uint var_R01_121 = 60;
                ctx.N = (int) (var_R01_121) < 0;
                ctx.Z = var_R01_121 == 0;
                ctx.R1 = var_R01_121;
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                ctx.R14 = 134355189;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355188)) {
                    return;
                }
                // The else path charges the extra fetch cycles that the taken branch already paid
                // at its start.
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch (5, 2, 2, 2, 1);
            ctx.R4 = 33796748;
            ctx.R0 = Loads.Word(ctx.R4, 621028612);
            ctx.R0 = Loads.Word(ctx.R0 + 0x74, 2499843328);
            // R5 becomes 4, and this 4 is the fifth argument for the next two highlight calls. The
            // first highlight receives R1=4, R2=64 and R3=20.
            ctx.R5 = 4;
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R1 = 4;
            ctx.R2 = 64;
            uint var_R3_31 = 20;
            ctx.N = (int) (var_R3_31) < 0;
            ctx.Z = var_R3_31 == 0;
            ctx.R3 = var_R3_31;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355235;
            AddUnderScoreHighlight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355234)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (1, 0, 1, 1, 1);
            ctx.R4 = Loads.Word(ctx.R4, 671098880);
            ctx.R0 = Memory.Read8(ctx.R4 + 0xD, 3490500620);
            uint var_R0_121 = ctx.R0;
            uint var_R00_122 = 0;
            uint var_R01_122 = var_R0_121 - var_R00_122;
            ctx.Z = var_R01_122 == 0;
            ctx.C = var_R0_121 >= var_R00_122;
            ctx.V = (int) ((var_R0_121 ^ var_R00_122) & (var_R0_121 ^ var_R01_122)) < 0;
            // The flag byte at 0xD is tested again to place a second highlight. A zero flag uses
            // R1=94 and R3=110, a nonzero flag uses R1=184 and R3=20, and R2 is 64 in both cases.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch (4, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 0x74, 559817054);
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R1 = 94;
                ctx.R2 = 64;
                uint var_R3_32 = 110;
                ctx.N = (int) (var_R3_32) < 0;
                ctx.Z = var_R3_32 == 0;
                ctx.R3 = var_R3_32;
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                ctx.R14 = 134355283;
                AddUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355282)) {
                    return;
                }
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch (4, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 0x74, 565715384);
                Memory.Write32(ctx.R13, ctx.R5);
                ctx.R1 = 184;
                ctx.R2 = 64;
                uint var_R00_123 = 20;
                ctx.N = (int) (var_R00_123) < 0;
                ctx.Z = var_R00_123 == 0;
                ctx.R3 = var_R00_123;
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                ctx.R14 = 134355257;
                AddUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355256)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch (5, 2, 2, 2, 1);
            // R5 now keeps the fixed address for the rest of the method, and R4 keeps the stack
            // argument 4.
            ctx.R5 = 33796748;
            ctx.R0 = Loads.Word(ctx.R5, 604251140);
            ctx.R0 = Loads.Word(ctx.R0 + 0x74, 2483065856);
            ctx.R4 = 4;
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R1 = 4;
            // A third highlight is drawn with R1=4, R2=130 and R3=200.
            ctx.R2 = 130;
            uint var_R3_33 = 200;
            ctx.N = (int) (var_R3_33) < 0;
            ctx.Z = var_R3_33 == 0;
            ctx.R3 = var_R3_33;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355303;
            AddUnderScoreHighlight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355302)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (4, 0, 1, 2, 1);
            ctx.R0 = Loads.Word(ctx.R5, 2483065856);
            ctx.R0 = Loads.Word(ctx.R0 + 0x74, 553853187);
            Memory.Write32(ctx.R13, ctx.R4);
            // The two sub_8007A78 calls differ only in R1, 3 here and 204 in the second, and share
            // R2=64, R3=67 and the stack argument 4.
            ctx.R1 = 3;
            ctx.R2 = 64;
            uint var_R3_34 = 67;
            ctx.N = (int) (var_R3_34) < 0;
            ctx.Z = var_R3_34 == 0;
            ctx.R3 = var_R3_34;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355319;
            sub_8007A78(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355318)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (4, 0, 1, 2, 1);
            ctx.R0 = Loads.Word(ctx.R5, 2483065856);
            ctx.R0 = Loads.Word(ctx.R0 + 0x74, 567026124);
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R1 = 204;
            ctx.R2 = 64;
            uint var_R3_35 = 67;
            ctx.N = (int) (var_R3_35) < 0;
            ctx.Z = var_R3_35 == 0;
            ctx.R3 = var_R3_35;
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355335;
            sub_8007A78(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355334)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch (2, 0, 1, 1, 1);
            // R6 is the loop index i, starting at 0, and the count is the word at 0x70 of the
            // record. The subtraction sets flags for a signed compare, so N==V means i >= count,
            // and a count of zero or below skips the loop.
            ctx.R6 = 0;
            ctx.R0 = Loads.Word(ctx.R5, 1116095110);
            ctx.R0 = Loads.Word(ctx.R0 + 0x70, 3663190615);
            uint var_R6_15 = ctx.R6;
            uint var_R0_123 = ctx.R0;
            uint var_R0_124 = var_R6_15 - var_R0_123;
            ctx.N = (int) (var_R0_124) < 0;
            ctx.Z = var_R0_124 == 0;
            ctx.C = var_R6_15 >= var_R0_123;
            ctx.V = (int) ((var_R6_15 ^ var_R0_123) & (var_R6_15 ^ var_R0_124)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch (3, 0, 0, 0, 0);
                // R7 points at the second buffer, R8 keeps the fixed address, and R9 copies R6
                // while it is still 0. R9 then supplies the zero stack argument to every print in
                // the loop, because R4–R7 are in use.
                ctx.R7 = ctx.R13 + 260;
                ctx.R8 = ctx.R5;
                ctx.R9 = ctx.R6;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch (4, 0, 0, 0, 0);
                    // Scheduler events are serviced at the top of every iteration, so a long list
                    // still lets them run.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // __modsi3 is called with R0=i and R1=3 and returns i mod 3.
                    uint var_R0_125 = ctx.R6;
                    uint var_R0_126 = 0;
                    uint var_R1_32 = var_R0_125 + var_R0_126;
                    ctx.C = var_R1_32 < var_R0_125;
                    ctx.V = (int) ((var_R0_125 ^ var_R1_32) & (var_R0_126 ^ var_R1_32)) < 0;
                    ctx.R0 = var_R1_32;
                    uint var_R2_119 = 3;
                    ctx.N = (int) (var_R2_119) < 0;
                    ctx.Z = var_R2_119 == 0;
                    ctx.R1 = var_R2_119;
                    Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                    ctx.R14 = 134355359;
                    __modsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355358)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch (7, 0, 0, 0, 0);
                    // R5 = remainder*64 − remainder + 7 = remainder*63 + 7, which gives 7, 70 or
                    // 133 for remainders 0, 1 and 2. Every print in this iteration uses it as R0.
                    ctx.R1 = ctx.R0 << 6;
                    ctx.R1 = ctx.R1 - ctx.R0;
                    ctx.R5 = ctx.R1 + 7;
                    uint var_R0_127 = ctx.R6;
                    uint var_R1_34 = 0;
                    uint var_R0_128 = var_R0_127 + var_R1_34;
                    ctx.C = var_R0_128 < var_R0_127;
                    ctx.V = (int) ((var_R0_127 ^ var_R0_128) & (var_R1_34 ^ var_R0_128)) < 0;
                    ctx.R0 = var_R0_128;
                    uint var_R1_35 = 3;
                    ctx.N = (int) (var_R1_35) < 0;
                    ctx.Z = var_R1_35 == 0;
                    ctx.R1 = var_R1_35;
                    Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                    ctx.R14 = 134355373;
                    // __divsi3 is called with R0=i and R1=3 and returns the quotient i/3.
                    __divsi3(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355372)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch (11, 0, 2, 0, 2);
                    // R4 = quotient*12 + 71 and is passed as R1 to this entry's prints. For
                    // example, i=4 gives quotient 1 and 83, and i=7 gives quotient 2 and 95.
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R4 = ctx.R1;
                    ctx.R4 = ctx.R4 + 71;
                    ctx.R1 = ctx.R8;
                    // The signed halfword at record+14+2*i goes in R1 and the second buffer goes
                    // in R0 for sub_808D930. Status cases 1 and 2 then print that buffer, directly
                    // or through sprintfStatic.
                    ctx.R0 = Loads.Word(ctx.R1, 806236174);
                    ctx.R1 = ctx.R6 << 1;
                    ctx.R0 = ctx.R0 + 14;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R2 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4033605739);
                    uint var_R2_121 = ctx.R7;
                    uint var_R0_129 = 0;
                    uint var_R2_122 = var_R2_121 + var_R0_129;
                    ctx.N = (int) (var_R2_122) < 0;
                    ctx.Z = var_R2_122 == 0;
                    ctx.C = var_R2_122 < var_R2_121;
                    ctx.V = (int) ((var_R2_121 ^ var_R2_122) & (var_R0_129 ^ var_R2_122)) < 0;
                    ctx.R0 = var_R2_122;
                    Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                    ctx.R14 = 134355403;
                    sub_808D930(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355402)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch (5, 0, 2, 0, 2);
                    ctx.R0 = ctx.R8;
                    // R3 keeps the record pointer so each branch can reach its window word at
                    // 0x74. R0 is the status word at record+48+4*i.
                    ctx.R3 = Loads.Word(ctx.R0, 471342104);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 48;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 3490959379);
                    uint var_R0_130 = ctx.R0 - 1;
                    ctx.Z = var_R0_130 == 0;
                    // Status 1 prints the second buffer as is at (R5, R4).
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch (4, 1, 2, 0, 1);
                        ctx.R3 = Loads.Word(ctx.R3 + 0x74, 2449510912);
                        ctx.R2 = ctx.R9;
                        Memory.Write32(ctx.R13, ctx.R2);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R4;
                        uint var_R2_123 = ctx.R7;
                        uint var_R2_124 = 0;
                        uint var_R2_125 = var_R2_123 + var_R2_124;
                        ctx.N = (int) (var_R2_125) < 0;
                        ctx.Z = var_R2_125 == 0;
                        ctx.C = var_R2_125 < var_R2_123;
                        ctx.V = (int) ((var_R2_123 ^ var_R2_125) & (var_R2_124 ^ var_R2_125)) < 0;
                        ctx.R2 = var_R2_125;
                        Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                        ctx.R14 = 134355477;
                        PrintStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355476)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch (1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch (2, 0, 0, 0, 0);
                        uint var_R3_36 = ctx.R0;
                        uint var_R3_37 = 1;
                        ctx.C = var_R3_36 >= var_R3_37;
                        // An unsigned status below 1, so only 0, prints the string whose pointer
                        // is read from the word at the fixed address 135088572.
                        if (!ctx.C) {
                            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch (4, 2, 2, 2, 1);
                            ctx.R0 = 135088572;
                            ctx.R2 = Loads.Word(ctx.R0, 1179207241);
                            ctx.R3 = Loads.Word(ctx.R3 + 0x74, 2432733440);
                            ctx.R1 = ctx.R9;
                            Memory.Write32(ctx.R13, ctx.R1);
                            ctx.R0 = ctx.R5;
                            uint var_R00_124 = ctx.R4;
                            uint var_R1_36 = 0;
                            uint var_R1_37 = var_R00_124 + var_R1_36;
                            ctx.N = (int) (var_R1_37) < 0;
                            ctx.Z = var_R1_37 == 0;
                            ctx.C = var_R1_37 < var_R00_124;
                            ctx.V = (int) ((var_R00_124 ^ var_R1_37) & (var_R1_36 ^ var_R1_37)) < 0;
                            ctx.R1 = var_R1_37;
                            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                            ctx.R14 = 134355455;
                            PrintStringOnWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355454)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch (1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch (2, 0, 0, 0, 0);
                            uint var_R2_126 = ctx.R0 - 2;
                            ctx.Z = var_R2_126 == 0;
                            // Status 2 formats the second buffer with the format at 135120164 into
                            // the first buffer at sp+4, then prints sp+4. This overwrites the
                            // name, which was printed earlier.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch (4, 1, 1, 0, 1);
                                ctx.R0 = ctx.R13 + 4;
                                ctx.R1 = 135120164;
                                uint var_R2_127 = ctx.R7;
                                uint var_R1_38 = 0;
                                uint var_R2_128 = var_R2_127 + var_R1_38;
                                ctx.N = (int) (var_R2_128) < 0;
                                ctx.Z = var_R2_128 == 0;
                                ctx.C = var_R2_128 < var_R2_127;
                                ctx.V = (int) ((var_R2_127 ^ var_R2_128) & (var_R1_38 ^ var_R2_128)) < 0;
                                ctx.R2 = var_R2_128;
                                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                                ctx.R14 = 134355489;
                                sprintfStatic(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355488)) {
                                    return;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch (5, 1, 2, 1, 1);
                                ctx.R1 = ctx.R8;
                                ctx.R0 = Loads.Word(ctx.R1, 1179272778);
                                ctx.R3 = Loads.Word(ctx.R0 + 0x74, 2449510912);
                                ctx.R2 = ctx.R9;
                                Memory.Write32(ctx.R13, ctx.R2);
                                ctx.R0 = ctx.R5;
                                uint var_R1_39 = ctx.R4;
                                uint var_R00_125 = 0;
                                uint var_R1_40 = var_R1_39 + var_R00_125;
                                ctx.N = (int) (var_R1_40) < 0;
                                ctx.Z = var_R1_40 == 0;
                                ctx.C = var_R1_40 < var_R1_39;
                                ctx.V = (int) ((var_R1_39 ^ var_R1_40) & (var_R00_125 ^ var_R1_40)) < 0;
                                ctx.R1 = var_R1_40;
                                ctx.R2 = ctx.R13 + 4;
                                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                                ctx.R14 = 134355509;
                                PrintStringOnWindow(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355508)) {
                                    return;
                                }
                            } else {
                                // Any status of 3 or more, compared unsigned, draws nothing for
                                // this entry.
                                Scheduler.Cycles += CPUTiming.ROMFetch (1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch (3, 0, 1, 1, 1);
                    // The index goes up by one and the count is read again from the record through
                    // R8 on every pass. The loop ends once i >= count in a signed compare.
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R1, 1116095110);
                    ctx.R0 = Loads.Word(ctx.R0 + 0x70, 3685407658);
                    uint var_R6_16 = ctx.R6;
                    uint var_R0_131 = ctx.R0;
                    uint var_R0_132 = var_R6_16 - var_R0_131;
                    ctx.N = (int) (var_R0_132) < 0;
                    ctx.Z = var_R0_132 == 0;
                    ctx.C = var_R6_16 >= var_R0_131;
                    ctx.V = (int) ((var_R6_16 ^ var_R0_131) & (var_R6_16 ^ var_R0_132)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch (1, 1, 2, 2, 1);
            // The closing call receives the same window word that sub_80073B8 got at entry.
            ctx.R0 = 33796748;
            ctx.R0 = Loads.Word(ctx.R0, 4159043557);
            ctx.R0 = Loads.Word(ctx.R0 + 0x74, 4241226955);
            Scheduler.Cycles += CPUTiming.ROMFetch (1, 1, 0, 0, 0);
            ctx.R14 = 134355531;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134355530)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch (2, 0, 2, 1, 2);
            // Frees the 360-byte frame, then pops two words through R3 and R4 into R8 and R9
            // before popping R4–R7. This is the reverse of the two pushes at entry.
            ctx.R13 = ctx.R13 + 360;
            uint var_R4_10 = ctx.R13;
            uint var_R40_11 = var_R4_10;
            ctx.R3 = Memory.Read32(var_R40_11, 1184974497);
            ctx.R4 = Memory.Read32(var_R40_11 + 4, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R40_11, 2);
            ctx.R13 = var_R4_10 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint var_R40_12 = ctx.R13;
            uint var_R40_13 = var_R40_12;
            ctx.R4 = Memory.Read32(var_R40_13, 1191200512);
            ctx.R5 = Memory.Read32(var_R40_13 + 4, 1191200512);
            ctx.R6 = Memory.Read32(var_R40_13 + 8, 1191200512);
            ctx.R7 = Memory.Read32(var_R40_13 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R40_13, 4);
            ctx.R13 = var_R40_12 + 16;
            uint var_R4_11 = ctx.R13;
            uint var_R40_14 = var_R4_11;
            // The saved LR is popped into R0 and used as the return target.
            ctx.R0 = Memory.Read32(var_R40_14, 3307521316);
            ctx.R13 = var_R4_11 + 4;
            uint ret_addr = ctx.R0;
            // The jump cost depends on the target and on its low bit, which ARM interworking uses
            // to select Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1) != 0);
            // A popped address that matches the entry LR is a plain return. Otherwise, an address
            // inside this method's own range 134355094 to 134355551 throws JumpError, and any
            // other address is dispatched through IndirectJump.
            if ((ret_addr & ~1u) != var_R14) {
                if ((ret_addr & ~1u) - 134355094u < 458u) {
                    throw Recomp.JumpError("PopulateWigglytuffShopFriendAreaInfoScreen", 134355542u, ret_addr);
                }
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
    }
}
