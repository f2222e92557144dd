/*
 * Prints a list of up to eight formatted rows and scrolls that list up by one row, working
 * entirely on the emulated register file and flags in ctx and on emulated memory. Both methods
 * take a base pointer in R0 and read the word at 33747704 as the index of the first row shown. For
 * row index i, the byte at base+848+i goes through sprintfStatic into a stack buffer, and the
 * signed halfword at base+2*i is passed to sub_808D930. PrintAvailableMons draws a header string
 * chosen by R1 and then the rows, while TryScrollUp reveals the row above the current first one,
 * runs a fixed number of frame steps and then decrements the stored index. Every call to another
 * routine sets R14 to an odd link value and afterwards checks Recomp.IsUnwinding before going on.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void PrintAvailableMons(RecompContext ctx) {
                // Entry link value with the low bit cleared; the epilogue compares the popped
                // return target against it to choose between a plain return and an indirect jump.
                ulong returnAddress = ctx.R14 & ~1UL;
                // Charges this block's cycles and lets any scheduler events that are due run
                // before registers or memory are touched.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4–R7 and R14 below SP with R4 at the lowest address, so the pops at
                    // the end read them back in that order; the SequentialSaving call takes back a
                    // cycle credit for the five consecutive words.
                    uint sp = ctx.R13; Memory.Write32(sp - 20, (uint)ctx.R4); Memory.Write32(sp - 16, (uint)ctx.R5); Memory.Write32(sp - 12, (uint)ctx.R6); Memory.Write32(sp - 8, (uint)ctx.R7); Memory.Write32(sp - 4, (uint)ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20u, 5);
                }
                ctx.R13 = unchecked((uint)ctx.R13 - 20);
                // R8 is saved by copying it through R7, which is already on the stack; this word
                // is popped into R3 and copied back to R8 at the end.
                ctx.R7 = ctx.R8;
                Memory.Write32(unchecked((uint)ctx.R13 - 4), (uint)ctx.R7);
                ctx.R13 = unchecked((uint)ctx.R13 - 4);
                // Reserves 68 bytes of locals: [sp] holds the fifth argument for the print calls
                // and sp+4 is the text buffer that sprintfStatic fills.
                ctx.R13 = unchecked((uint)ctx.R13 - 68);
                // R6 keeps the base pointer from R0 for the whole method, because every table
                // lookup below indexes from it.
                ctx.R6 = ctx.R0;
                {
                    // Adding zero copies R1 into R5 and updates only C and V; R5 is the selector
                    // that is tested after the first call.
                    uint op1 = (uint)ctx.R1; uint op2 = (uint)0; uint result = (uint)(op1 + op2); ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0; ctx.R5 = (uint)result;
                }
                ctx.R0 = 33747704u;
                // The first row index; R4 keeps it and the row loop advances it.
                ctx.R4 = Loads.Word((uint)ctx.R0, 1182811776u);
                ctx.R0 = (int)32;
                // R8 starts at 32 and is the R1 value for the first row; each loop pass adds 12.
                ctx.R8 = ctx.R0;
                {
                    uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134635975u;
                // Called with R0 = 0; R14 holds the resume address plus one, the same value that
                // TryResumeAt receives minus one.
                Funcs.sub_80073B8(ctx);
                // If the callee left an unwind in progress and execution can't resume at this call
                // site, the method returns at once, skipping the register restore and the stack
                // release.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635974U))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint op1 = (uint)ctx.R5; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                // A non-zero R5 prints the string word at 135260800 with R0 = 20, and zero takes
                // the else branch, which prints the word at 135260776 with R0 = 12; both branches
                // pass R1 = 0, R3 = 0 and a zero fifth argument.
                if (ctx.Z != true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    ctx.R0 = 135260800u;
                    ctx.R2 = Loads.Word((uint)ctx.R0, 2415955968u);
                    ctx.R0 = 0;
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                    ctx.R0 = 20;
                    ctx.R1 = 0;
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636023u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636022U)) 
                        return;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                    ctx.R0 = 135260776u;
                    ctx.R2 = Loads.Word((uint)ctx.R0, 537665548u);
                    // R5 is known to be zero here, so this stores the same zero fifth argument as
                    // the other branch.
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R5);
                    ctx.R0 = 12;
                    ctx.R1 = 0;
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134635995u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635994U)) 
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = 159;
                // 159 << 3 = 1272, so the word at base+1272 is the row count, which also bounds
                // the loop below.
                ctx.R1 <<= 3;
                ctx.R0 = (uint)((uint)ctx.R6 + (uint)ctx.R1);
                ctx.R1 = Loads.Word((uint)ctx.R0, 3492728878u);
                {
                    uint op1 = (uint)ctx.R1; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                // With a count of zero, no rows are drawn; the string word at 135260812 is printed
                // with R1 = R8 = 32, and the zero count itself is stored as the fifth argument.
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                    ctx.R0 = 135260812u;
                    ctx.R2 = Loads.Word((uint)ctx.R0, 537403400u);
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R1);
                    ctx.R0 = 8;
                    ctx.R1 = (uint)ctx.R8;
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636145u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636144U)) 
                        return;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R7 = 7 counts down eight row slots, and R5 = base + 2*index points at that
                    // row's halfword; R5 and R4 stay in step because each pass adds 2 to R5 and 1
                    // to R4.
                    ctx.R7 = (int)7;
                    ctx.R0 = (uint)ctx.R4 << 1;
                    ctx.R5 = (uint)((uint)ctx.R0 + (uint)ctx.R6);
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        {
                            uint op1 = (uint)ctx.R4; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                        }
                        // A negative index (signed test) skips drawing, but the loop still
                        // advances R4, R5, R7 and R8.
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            ctx.R1 = 159;
                            ctx.R1 <<= 3;
                            ctx.R0 = (uint)((uint)ctx.R6 + (uint)ctx.R1);
                            ctx.R0 = Loads.Word((uint)ctx.R0, 3658865173u);
                            {
                                uint op1 = (uint)ctx.R4; uint op2 = (uint)ctx.R0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                            }
                            // An index at or above the count (signed compare) skips the row. For
                            // example, with a start index of 3 and a count of 5, only indices 3
                            // and 4 are drawn, and the other six slots still consume a pass.
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                                ctx.R1 = 212;
                                // 212 << 2 = 848, so the byte at base+848+index becomes the third
                                // argument to sprintfStatic, with the buffer at sp+4 and the
                                // format pointer 135294348.
                                ctx.R1 <<= 2;
                                ctx.R0 = (uint)((uint)ctx.R6 + (uint)ctx.R1);
                                {
                                    uint op1 = (uint)ctx.R0; uint op2 = (uint)ctx.R4; uint result = (uint)(op1 + op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                                    ctx.R0 = (uint)result;
                                }
                                ctx.R2 = Memory.Read8((uint)ctx.R0, 1225541900u);
                                ctx.R0 = (uint)((uint)ctx.R13 + 4);
                                ctx.R1 = 135294348u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134636075u;
                                Funcs.sprintfStatic(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636074U)) 
                                    return;
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                                {
                                    uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                                }
                                // Adding R0 = 0 reads the signed halfword at base + 2*index, which
                                // goes to sub_808D930 together with R0 = 33742744.
                                ctx.R1 = Loads.SignedHalfword((uint)((uint)ctx.R5 + (uint)ctx.R0), 4029149223u);
                                ctx.R0 = 33742744u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134636085u;
                                Funcs.sub_808D930(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636084U)) 
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                ctx.R0 = 0;
                                Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                                ctx.R0 = 8;
                                ctx.R1 = (uint)ctx.R8;
                                ctx.R2 = (uint)((uint)ctx.R13 + 4);
                                {
                                    uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = (uint)result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134636101u;
                                // Prints the formatted buffer at sp+4 with R0 = 8, R1 = the row's
                                // R8 value and a zero fifth argument.
                                Funcs.PrintFormattedStringOnWindow(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636100U)) 
                                    return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R7 = (uint)ctx.R7 - 1;
                        ctx.R5 = (uint)((uint)ctx.R5 + 2);
                        ctx.R4 = (uint)((uint)ctx.R4 + 1);
                        ctx.R1 = 12;
                        // The step of 12 makes the eight slots use R1 = 32, 44, 56, 68, 80, 92,
                        // 104 and 116.
                        ctx.R8 = (uint)((uint)ctx.R8 + (uint)ctx.R1);
                        {
                            uint op1 = (uint)ctx.R7; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                        }
                        // R7 runs from 7 down to -1, and the loop exits once it is negative, which
                        // gives exactly eight passes whether or not any row was drawn.
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134636151u;
                // sub_80073E0 is called with R0 = 0 on every path, after the header and either the
                // rows or the empty-list string.
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636150U)) 
                    return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Releases the 68 bytes of locals, so SP points again at the saved R8 value.
                ctx.R13 = (uint)ctx.R13 + 68;
                {
                    uint ptr = unchecked((uint)ctx.R13);
                    ctx.R3 = (uint)Memory.Read32(unchecked((uint)ptr + 0u), 3169893616);
                    ctx.R13 = unchecked((uint)ptr + 4);
                }
                // The saved R8 value is popped through R3 and copied back to R8.
                ctx.R8 = (uint)ctx.R3;
                {
                    uint ptr = unchecked((uint)ctx.R13);
                    ctx.R4 = (uint)Memory.Read32(unchecked((uint)ptr + 0u), 1191200512);
                    ctx.R5 = (uint)Memory.Read32(unchecked((uint)ptr + 4u), 1191200512);
                    ctx.R6 = (uint)Memory.Read32(unchecked((uint)ptr + 8u), 1191200512);
                    ctx.R7 = (uint)Memory.Read32(unchecked((uint)ptr + 12u), 1191200512);
                    // Restores R4–R7 from the words pushed at entry, with the same sequential
                    // cycle credit.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked((uint)ptr), 4);
                    ctx.R13 = unchecked((uint)ptr + 16);
                }
                {
                    uint ptr = unchecked((uint)ctx.R13);
                    // The return target is popped into R0, which overwrites R0, so no value is
                    // returned in R0.
                    ctx.R0 = Memory.Read32(unchecked((uint)ptr + 0u), 0);
                    ctx.R13 = unchecked((uint)ptr + 4);
                }
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry link returns normally; a target inside this method's
                // own address range (134635950 to 134635950+217) throws JumpError, and any other
                // target is dispatched through IndirectJump.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 134635950u < 218u) throw Recomp.JumpError("PrintAvailableMons", 134636160u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            public static void TryScrollUp(RecompContext ctx) {
                // Entry link with the low bit cleared, which is compared with the popped target at
                // the end.
                ulong returnAddress = ctx.R14 & ~1UL;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4, R5 and R14 (12 bytes); the epilogue reads back R4 and R5 and then
                    // the return target.
                    uint sp = ctx.R13; Memory.Write32(sp - 12, (uint)ctx.R4); Memory.Write32(sp - 8, (uint)ctx.R5); Memory.Write32(sp - 4, (uint)ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 12u, 3);
                }
                ctx.R13 = unchecked((uint)ctx.R13 - 12);
                // The 68-byte locals area has the same layout as above: the fifth argument at [sp]
                // and the text buffer at sp+4.
                ctx.R13 = unchecked((uint)ctx.R13 - 68);
                ctx.R5 = ctx.R0;
                // R5 keeps the base pointer, and R3 keeps the second argument for the "equals 1"
                // trigger tested below.
                ctx.R3 = ctx.R1;
                ctx.R0 = 33747704u;
                // Reads the same start-index word that PrintAvailableMons reads.
                ctx.R4 = Loads.Word((uint)ctx.R0, 3490566157u);
                {
                    uint op1 = (uint)ctx.R4; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                bool scrolling = false;
                // An index of zero means there is no row above, so nothing is scrolled and the
                // method returns 0 without writing memory.
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 2, 3, 1);
                    // R4 becomes index-1, the row to reveal; the stored word isn't changed until
                    // the very end.
                    ctx.R4 = (uint)ctx.R4 - 1;
                    ctx.R2 = 33747708u;
                    ctx.R0 = Memory.Read8((uint)ctx.R2, 1124614920);
                    ctx.R1 = 1;
                    ctx.R0 |= (uint)ctx.R1;
                    // Sets bit 0 of the byte at 33747708 whenever the index is non-zero, even if
                    // neither trigger below holds and the method then returns 0.
                    Memory.Write8((uint)ctx.R2, (byte)ctx.R0);
                    ctx.R0 = 33707504u;
                    ctx.R1 = Loads.Halfword((uint)ctx.R0 + 4u, 1074282504u);
                    ctx.R0 = 64;
                    // Tests bit 0x40 of the halfword at 33707504+4; if it is set, scrolling
                    // happens regardless of R1.
                    ctx.R0 &= (uint)ctx.R1;
                    {
                        uint op1 = (uint)ctx.R0; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                    }
                    if (ctx.Z != true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        scrolling = true;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint op1 = (uint)ctx.R3; uint op2 = (uint)1; uint result = (uint)(op1 - op2); ctx.Z = result == 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                        }
                        // Otherwise scrolling happens only when the second argument was exactly 1.
                        // For example, with index 4, the bit clear and R1 = 1, the row for index 3
                        // is revealed.
                        if (ctx.Z == true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            scrolling = true;
                        }
                    }
                }
                // The no-scroll path returns R0 = 0.
                if (!scrolling) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636235u;
                    // Each call below passes R0 = 0 unless it is set otherwise just before it.
                    Funcs.PlayDungeonCursorSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636234U)) 
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636241u;
                    Funcs.sub_80073B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636240U)) 
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R0 = 16;
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                    ctx.R0 = 0;
                    ctx.R1 = 0;
                    ctx.R2 = 16;
                    {
                        uint result = (uint)144; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636257u;
                    // sub_80087EC gets R0 = 0, R1 = 0, R2 = 16, R3 = 144 and a fifth argument of
                    // 16 at [sp].
                    Funcs.sub_80087EC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636256U)) 
                        return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R1 = 135294348u;
                    ctx.R2 = 212;
                    ctx.R2 <<= 2;
                    ctx.R0 = (uint)((uint)ctx.R5 + (uint)ctx.R2);
                    {
                        uint op1 = (uint)ctx.R0; uint op2 = (uint)ctx.R4; uint result = (uint)(op1 + op2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                        ctx.R0 = (uint)result;
                    }
                    ctx.R2 = Memory.Read8((uint)ctx.R0, 4154914726u);
                    ctx.R0 = (uint)((uint)ctx.R13 + 4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636275u;
                    // Formats the revealed row the same way as the row loop does: the byte at
                    // base+848+newIndex, the format pointer 135294348 and the buffer at sp+4.
                    Funcs.sprintfStatic(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636274U)) 
                        return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                    ctx.R0 = 33742744u;
                    ctx.R1 = (uint)ctx.R4 << 1;
                    {
                        uint op1 = (uint)ctx.R5; uint op2 = (uint)ctx.R1; uint result = (uint)(op1 + op2); ctx.C = result < op1; ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                        ctx.R1 = (uint)result;
                    }
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = (uint)result;
                    }
                    // R1 becomes the signed halfword at base + 2*newIndex, which is passed with R0
                    // = 33742744 to sub_808D930.
                    ctx.R1 = Loads.SignedHalfword((uint)((uint)ctx.R1 + (uint)ctx.R2), 4212718360U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636289u;
                    Funcs.sub_808D930(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636288U)) 
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R0 = 0;
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                    ctx.R0 = 8;
                    ctx.R1 = 20;
                    ctx.R2 = (uint)((uint)ctx.R13 + 4);
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636305u;
                    // Prints the buffer with R0 = 8 and a fixed R1 = 20, unlike the row loop,
                    // which passes the row's R8 value.
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636304U)) 
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636311u;
                    Funcs.sub_80073E0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636310U)) 
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint result = (uint)69; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134636317u;
                    // DungeonRunFrameActions runs with R0 = 69 once here and once more in each
                    // pass of the loop below.
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636316U)) 
                        return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R5 = 33796228u;
                    // R5 is reused as the pointer 33796228, since the base pointer isn't needed
                    // any more, and R4 = 5 counts the passes.
                    ctx.R4 = 5;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // The function pointer is reloaded from that word on every pass, so a
                        // change made by a callee takes effect on the next pass.
                        ctx.R1 = Loads.Word((uint)ctx.R5, 4031443018);
                        {
                            uint result = (uint)0; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134636329u;
                        // Calls the loaded pointer through _call_via_r1 with R0 = 0.
                        Funcs._call_via_r1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636328U)) 
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint result = (uint)69; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134636335u;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134636334U)) 
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = (uint)ctx.R4 - 1;
                        {
                            uint op1 = (uint)ctx.R4; uint op2 = (uint)0; uint result = (uint)(op1 - op2); ctx.N = (int)result < 0; ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                        }
                        // R4 goes 5, 4, 3, 2, 1, 0 and then -1, and the loop exits when it is
                        // negative, which gives six passes.
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                    ctx.R1 = 33747704u;
                    // Reloads the stored index instead of reusing R4, so the decrement applies to
                    // whatever value the word holds after all the calls above.
                    ctx.R0 = Loads.Word((uint)ctx.R1, 1611161608);
                    {
                        uint op1 = (uint)ctx.R0; uint op2 = (uint)1; uint result = (uint)(op1 - op2); ctx.C = op1 >= op2; ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                        ctx.R0 = (uint)result;
                    }
                    Memory.Write32((uint)ctx.R1, (uint)ctx.R0);
                    {
                        // The scroll path returns R0 = 1.
                        uint result = (uint)1; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = (uint)result;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the locals and restores R4 and R5 with a sequential cycle credit for
                // the two words.
                ctx.R13 = (uint)ctx.R13 + 68;
                {
                    uint ptr = unchecked((uint)ctx.R13);
                    ctx.R4 = (uint)Memory.Read32(unchecked((uint)ptr + 0u), 1191724808);
                    ctx.R5 = (uint)Memory.Read32(unchecked((uint)ptr + 4u), 1191724808);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked((uint)ptr), 2);
                    ctx.R13 = unchecked((uint)ptr + 8);
                }
                {
                    uint ptr = unchecked((uint)ctx.R13);
                    // The return target is popped into R1, so R0 keeps the 0 or 1 result.
                    ctx.R1 = (uint)Memory.Read32(unchecked((uint)ptr + 0u), 0);
                    ctx.R13 = unchecked((uint)ptr + 4);
                }
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Same dispatch as in PrintAvailableMons, with this method's own address range
                // (134636170 to 134636170+205) treated as a jump error.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 134636170u < 206u) throw Recomp.JumpError("TryScrollUp", 134636356u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
