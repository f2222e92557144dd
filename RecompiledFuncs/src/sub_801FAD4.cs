/*
 * Two methods step an emulated ARM-style CPU through fixed instruction sequences. Registers R0–R14
 * and the N, Z, C, V flags live in a RecompContext, each block's cost is added to
 * Scheduler.Cycles, and emulated memory is reached through Loads and the Read/Write helpers.
 * sub_801FAD4 reads a structure through the pointer stored at 0x0203B278 and may bump its word at
 * 0x24. It then calls sub_8012A64, and a result of 1 or 2 picks different PlayMenuSoundEffect and
 * sub_801F918 calls, while any other result returns at once. sub_801FB50 stores the pointer
 * returned by MemoryAlloc at 0x0203B27C, fills name buffers, initialises fields of that block and
 * returns 1 in R0. Both methods save registers on the stack at R13 on entry, restore them on exit,
 * and set R14 before every call so unwinding can resume after it.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads no argument registers. Its behaviour depends on the structure reached through
        /// 0x0203B278 and on the R0 result of sub_8012A64.
        /// </summary>
        public static void sub_801FAD4(RecompContext ctx) {
        // This is the entry return address with bit 0 cleared. When the address popped at the end
        // equals it, the method simply exits instead of dispatching a jump.
        uint __funcStart = ctx.R14 & ~1u;
        // The entry block's cost is added before the event check, so the check sees it.
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) 
            Recomp.HandleEvents(ctx);
        uint t0 = ctx.R13;
        uint t1 = ctx.R13 - (uint)(8);
        // Emulates a two-register push: R4 goes to the lower word and the return address to the
        // word above it. L1 pops them in the same order, R4 first.
        Write32(t1, (uint)ctx.R4);
        Write32(t1 + 4, (uint)ctx.R14);
        // The SequentialSaving credit for the two consecutive stores at t1 is taken off the
        // running cycle count.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 2);
        ctx.R13 = t0 - (uint)(8);
        ctx.R0 = (uint)(0x0203B278);
        // R3 becomes the structure pointer stored at 0x0203B278. Offsets 0xC, 0x10, 0x24 and 0x5C
        // used below are read relative to it.
        ctx.R3 = Loads.Word(ctx.R0, 0x39013901);
        ctx.R1 = Loads.Word(ctx.R3 + (uint)(0x10), 0x68DA68DA);
        ctx.R1 = ctx.R1 - (uint)(1);
        ctx.R2 = Loads.Word(ctx.R3 + (uint)(0xC), 0x428A428A);
        // R4 keeps 0x0203B278 for the rest of the method, and every later access to the structure
        // re-reads the pointer through R4 rather than trusting R0–R3.
        ctx.R4 = (uint)(ctx.R0);
        { uint __a = (uint)(ctx.R2), __b = (uint)(ctx.R1), __r = __a - __b; ctx.N = (int)__r < 0; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
        // N==V after R2-R1 is a signed greater-or-equal test, and when the word at 0xC is at least
        // the word at 0x10 minus one, the 0x24 update is skipped. Example: 0xC=3 and 0x10=5 give
        // 3-4=-1 (N=1, V=0), so the else branch runs. 0xC=4 gives 0 (N=V=0), so it is skipped.
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R3 + (uint)(0x24), 0x40084008);
            ctx.R1 = (uint)(0x08);
            // Only bit 3 (value 8) of the word at 0x24 decides whether sub_8013F84 is called.
            ctx.R0 = ctx.R0 & ctx.R1;
            { uint __a = (uint)(ctx.R0), __b = (uint)(0), __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets an odd value one above the resume address checked after the call. Both
                // values identify this call site.
                ctx.R14 = 134347509u;
                global:: RecompiledFuncs.Funcs.sub_8013F84(ctx);
                // While the runtime is unwinding, execution continues only if TryResumeAt accepts
                // this site. Otherwise the method returns at once, leaving R4 and the return
                // address on the emulated stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347508u)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
            // This step also runs when the call was skipped, so the word at 0x24 grows by one
            // whenever the signed test above failed.
            ctx.R1 = Loads.Word(ctx.R4, 0x30013001);
            ctx.R0 = Loads.Word(ctx.R1 + (uint)(0x24), 0x62486248);
            ctx.R0 = ctx.R0 + (uint)(1);
            Write32(ctx.R1 + (uint)(0x24), (uint)ctx.R0);
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
        ctx.R1 = Loads.Word(ctx.R4, 0x30C830C8);
        // sub_8012A64 receives R0 = structure pointer + 200 and R1 = the structure's word at 0x5C.
        ctx.R0 = (uint)(ctx.R1);
        { uint __a = (uint)(ctx.R0), __b = (uint)(200), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); }
        ctx.R0 = (uint)(ctx.R0 + (uint)(200));
        ctx.R1 = Loads.Word(ctx.R1 + (uint)(0x5C), 0xFFAEFFAE);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347529u;
        global:: RecompiledFuncs.Funcs.sub_8012A64(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347528u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { uint __a = (uint)(ctx.R0), __b = (uint)(1), __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
        // The result selects three paths. A result of 1 falls into the block below, 2 jumps to L0,
        // and any other value goes to L1 and returns without further calls.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint __a = (uint)(ctx.R0), __b = (uint)(2), __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Result 1 path: PlayMenuSoundEffect is called with R0 = 0.
        ctx.R0 = (uint)(0x00000000);
        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347551u;
        global:: RecompiledFuncs.Funcs.PlayMenuSoundEffect(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347550u)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
        // The word at 0xC is incremented and written back. Its new value is then compared, signed,
        // with the word at 0x10.
        ctx.R0 = Loads.Word(ctx.R4, 0x31013101);
        ctx.R1 = Loads.Word(ctx.R0 + (uint)(0xC), 0x60C160C1);
        ctx.R1 = ctx.R1 + (uint)(1);
        Write32(ctx.R0 + (uint)(0xC), (uint)ctx.R1);
        ctx.R0 = Loads.Word(ctx.R0 + (uint)(0x10), 0xDA03DA03);
        { uint __a = (uint)(ctx.R1), __b = (uint)(ctx.R0), __r = __a - __b; ctx.N = (int)__r < 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); }
        // While the new 0xC value is below 0x10, sub_801F918 gets 1, and once it reaches or passes
        // it, 0. Example: with 0x10=4, 0xC going 2→3 gives 3<4 and argument 1, while 3→4 gives
        // 4>=4 and argument 0.
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)(0x00000001);
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134347571u;
            global:: RecompiledFuncs.Funcs.sub_801F918(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347570u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = (uint)(0x00000000);
        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347579u;
        global:: RecompiledFuncs.Funcs.sub_801F918(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347578u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L1;
// Result 2 path: PlayMenuSoundEffect with 1, then sub_801F918 with 2, then on into L1 without
// touching the structure.
L0:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = (uint)(0x00000001);
        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347587u;
        global:: RecompiledFuncs.Funcs.PlayMenuSoundEffect(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347586u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = (uint)(0x00000002);
        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347593u;
        global:: RecompiledFuncs.Funcs.sub_801F918(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347592u)) return;
// Shared exit that pops R4 and then the return address. The return address lands in R0, so R0
// carries no computed value when the method leaves.
L1:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint t2 = ctx.R13;
        ctx.R4 = Read32(t2, 0x47004700);
        ctx.R13 = t2 + (uint)(4);
        uint t3 = ctx.R13;
        ctx.R0 = Read32(t3, 0x00000000);
        ctx.R13 = t3 + (uint)(4);
        uint t4 = ctx.R0;

        // JumpCycles is charged with whether bit 0 of the target is set.
        Scheduler.Cycles += CPUTiming.JumpCycles(t4, (t4 & 1u) != 0u);
        if ((t4 & ~1u) != __funcStart) {
            // A target other than the entry return address throws JumpError if it lies in the
            // 0x78-byte window starting at 134347478. The unsigned subtraction wraps lower
            // addresses to huge values, so one comparison covers both ends. Example:
            // 134347478+0x10 gives 0x10 < 0x78 and throws, while 134347470 wraps past 4 billion
            // and goes to IndirectJump.
            if ((t4 & ~1u) - 134347478u    < 0x78u   ) throw Recomp.JumpError("sub_801FAD4", 134347596u, t4);
            Recomp.IndirectJump(ctx, t4);
        }
    }


        /// <summary>
        /// Takes an argument in R0 and returns 1 in R0. R4–R7 are saved because they carry the
        /// argument, the pointer slot address, a zero and buffer addresses across its many calls.
        /// </summary>
        public static void sub_801FB50(RecompContext ctx) {
        uint __funcStart = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) 
            Recomp.HandleEvents(ctx);
        uint t0 = ctx.R13;
        uint t1 = ctx.R13 - (uint)(20);
        // Five-word push with R4–R7 at ascending addresses and the return address on top. The exit
        // reads back the same layout.
        Write32(t1, (uint)ctx.R4);
        Write32(t1 + 4, (uint)ctx.R5);
        Write32(t1 + 8, (uint)ctx.R6);
        Write32(t1 + 12, (uint)ctx.R7);
        Write32(t1 + 16, (uint)ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
        ctx.R13 = t0 - (uint)(20);
        ctx.R0 = (uint)(ctx.R0 + (uint)(0));
        // R4 holds the incoming R0 across ResetUnusedInputStruct and ShowWindows. It is later
        // written as the first word of the block.
        ctx.R4 = (uint)(ctx.R0);
        { uint __a = (uint)(ctx.R4), __b = (uint)(0), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347609u;
        global:: RecompiledFuncs.Funcs.ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347608u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // ShowWindows is called with R0 = 0, R1 = 1 and R2 = 1.
        ctx.R0 = (uint)(0x00000000);
        ctx.R1 = (uint)(0x00000001);
        { uint __a = (uint)(0x00000001), __r = unchecked((uint)0x00000001); ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R2 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347619u;
        global:: RecompiledFuncs.Funcs.ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347618u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
        // R6 holds 0x0203B27C, the slot where the block pointer is stored and from which it is
        // read back after the name calls.
        ctx.R6 = (uint)(0x0203B27C);
        ctx.R0 = (uint)(0x000000F0);
        { uint __value = (uint)(ctx.R0), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R0 = __value << (int)__shift; }
        { uint __r = (uint)(0x00000008); ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R1 = __r; }
        // MemoryAlloc receives R0 = 0xF0 << 1 = 0x1E0 (480) and R1 = 8. The carry takes bit 31 of
        // 0xF0, which is 0.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347631u;
        global:: RecompiledFuncs.Funcs.MemoryAlloc(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347630u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 4, 2, 6, 0);
        // The pointer goes into 0x0203B27C. Then the block's words at 0x70, 0x74 and 0x78 are
        // zeroed, its first word gets the argument, and its byte at 0x15 is cleared.
        Write32(ctx.R6, (uint)(ctx.R0));
        // R7 stays 0 until the exit and also supplies the zero written at 0x17C when the first
        // word is 1.
        ctx.R7 = (uint)(0x00000000);
        Write32(ctx.R0 + (uint)(0x70), (uint)(ctx.R7));
        Write32(ctx.R0 + (uint)(0x74), (uint)(ctx.R7));
        Write32(ctx.R0 + (uint)(0x78), (uint)(ctx.R7));
        Write32(ctx.R0, (uint)(ctx.R4));
        Write8(ctx.R0 + (uint)(0x15), (byte)(ctx.R7));
        ctx.R0 = (uint)(0x0202E5D8);
        // 0x155 is passed as R1 to both CopyYellowMonsterNametoBuffer calls, with destinations
        // 0x0202E5D8 and 0x0202E1C8, and then as R0 to GetMonSpecies.
        ctx.R4 = (uint)(0x00000155);
        ctx.R1 = (uint)(ctx.R4);
        { uint __a = (uint)(ctx.R4), __b = (uint)(0), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); ctx.R1 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347655u;
        global:: RecompiledFuncs.Funcs.CopyYellowMonsterNametoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347654u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
        // R5 = 0x0202E1C8 is the base for the next destinations. strcpy writes to R5-80 =
        // 0x0202E178, and PrintPokeNameToBuffer to R5-240 = 0x0202E0D8.
        ctx.R5 = (uint)(0x0202E1C8);
        ctx.R0 = (uint)(ctx.R5);
        ctx.R1 = (uint)(ctx.R4);
        { uint __a = (uint)(ctx.R4), __b = (uint)(0), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); ctx.R1 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347665u;
        global:: RecompiledFuncs.Funcs.CopyYellowMonsterNametoBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347664u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { uint __a = (uint)(ctx.R4), __b = (uint)(0), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); }
        ctx.R0 = (uint)(ctx.R4 + (uint)(0));
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347671u;
        global:: RecompiledFuncs.Funcs.GetMonSpecies(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347670u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // strcpy gets the GetMonSpecies result as its source in R1.
        ctx.R1 = (uint)(ctx.R0);
        ctx.R0 = (uint)(ctx.R5);
        { uint __a = (uint)(ctx.R0), __b = (uint)(80), __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); ctx.R0 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347681u;
        global:: RecompiledFuncs.Funcs.strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347680u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        { uint __a = (uint)(ctx.R5), __b = (uint)(240), __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((int)((__a ^ __b) & (__a ^ __r)) < 0); ctx.R5 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347687u;
        global:: RecompiledFuncs.Funcs.GetLeaderMon1(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347686u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // PrintPokeNameToBuffer gets R0 = 0x0202E0D8 and R1 = the GetLeaderMon1 result.
        ctx.R1 = (uint)(ctx.R0);
        ctx.R0 = (uint)(ctx.R5);
        { uint __a = (uint)(ctx.R5), __b = (uint)(0), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); ctx.R0 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347695u;
        global:: RecompiledFuncs.Funcs.PrintPokeNameToBuffer(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347694u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // The block pointer is read back from 0x0203B27C, and its first word, the stored argument,
        // is compared with 1.
        ctx.R2 = Loads.Word(ctx.R6, 0x28012801);
        ctx.R0 = Loads.Word(ctx.R2, 0xD10CD10C);
        ctx.Z = (uint)(ctx.R0 - (uint)(1)) == 0;
        // If the first word is 1, the word at 0x17C (0xBE << 1) is set to 0. Otherwise it gets the
        // address of offset 0x16C (0xB6 << 1) in the same block. Example: for a block at B and a
        // first word of 0, [B+0x17C] = B+0x16C.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R1 = (uint)(0x000000BE);
            { uint __value = (uint)(ctx.R1), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R1 = __value << (int)__shift; }
            { uint __a = (uint)(ctx.R2), __b = (uint)(ctx.R1), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); ctx.R0 = __r; }
            Write32(ctx.R0, (uint)(ctx.R7));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 0, 0, 0);
        ctx.R3 = (uint)(0x000000BE);
        { uint __value = (uint)(ctx.R3), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R3 = __value << (int)__shift; }
        ctx.R1 = (uint)(ctx.R2 + (uint)(ctx.R3));
        ctx.R4 = (uint)(0x000000B6);
        { uint __value = (uint)(ctx.R4), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R4 = __value << (int)__shift; }
        { uint __a = (uint)(ctx.R2), __b = (uint)(ctx.R4), __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); ctx.R0 = __r; }
        Write32(ctx.R1, (uint)(ctx.R0));
// Both branches meet here. GetDialogueSpriteDataPtr is called with 0x155, and its R0 result is
// used as a pointer: it is stored at block+0x16C, and the word at result+4 is stored at
// block+0x170.
L0:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        ctx.R0 = (uint)(0x00000155);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347749u;
        global:: RecompiledFuncs.Funcs.GetDialogueSpriteDataPtr(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347748u)) return;
        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(16, 8, 8, 6, 2);
        ctx.R2 = (uint)(0x0203B27C);
        // The block pointer is read again from 0x0203B27C after the call and once more before each
        // later group of field writes.
        ctx.R3 = Loads.Word(ctx.R2, 0x00640064);
        ctx.R4 = (uint)(0x000000B6);
        { uint __value = (uint)(ctx.R4), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R4 = __value << (int)__shift; }
        ctx.R1 = (uint)(ctx.R3 + (uint)(ctx.R4));
        Write32(ctx.R1, (uint)(ctx.R0));
        ctx.R4 = (uint)(ctx.R4 + (uint)(4));
        ctx.R1 = (uint)(ctx.R3 + (uint)(ctx.R4));
        ctx.R0 = Loads.Word(ctx.R0 + (uint)(0x4), 0x21BC21BC);
        Write32(ctx.R1, (uint)(ctx.R0));
        // With R1 = 0 the bytes at 0x178 (0xBC << 1), 0x179 and 0x17A (R4 0x170+10) are cleared.
        ctx.R1 = (uint)(0x000000BC);
        { uint __value = (uint)(ctx.R1), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R1 = __value << (int)__shift; }
        ctx.R0 = (uint)(ctx.R3 + (uint)(ctx.R1));
        ctx.R1 = (uint)(0x00000000);
        Write8(ctx.R0, (byte)(ctx.R1));
        ctx.R0 = Loads.Word(ctx.R2, 0x18C018C0);
        ctx.R3 = (uint)(0x00000179);
        ctx.R0 = ctx.R0 + (uint)(ctx.R3);
        Write8(ctx.R0, (byte)(ctx.R1));
        ctx.R0 = Loads.Word(ctx.R2, 0x19001900);
        ctx.R4 = (uint)(ctx.R4 + (uint)(10));
        ctx.R0 = (uint)(ctx.R0 + (uint)(ctx.R4));
        Write8(ctx.R0, (byte)(ctx.R1));
        // The halfword at 0x174 (0xBA << 1) gets 2, and the halfword at 0x176 (R3 0x179-3) gets 8.
        ctx.R2 = Loads.Word(ctx.R2, 0x00400040);
        ctx.R0 = (uint)(0x000000BA);
        { uint __value = (uint)(ctx.R0), __shift = (uint)(0x00000001); ctx.C = __shift != 0 ? ((__value >> (int)(32 - __shift)) & 1) != 0 : ctx.C; ctx.R0 = __value << (int)__shift; }
        ctx.R1 = (uint)(ctx.R2 + (uint)(ctx.R0));
        ctx.R0 = (uint)(0x00000002);
        Write16(ctx.R1, (ushort)(ctx.R0));
        ctx.R3 = (uint)(ctx.R3 - (uint)(3));
        { uint __a = (uint)(ctx.R2), __b = (uint)(ctx.R3), __r = __a + __b; ctx.C = __r < __a; ctx.V = ((int)((__a ^ __r) & (__b ^ __r)) < 0); ctx.R1 = __r; }
        ctx.R0 = (uint)(0x00000008);
        Write16(ctx.R1, (ushort)(ctx.R0));
        // sub_801FDA8 is called with R0 = 0.
        ctx.R0 = (uint)(0x00000000);
        { uint __r = (uint)(0x00000000); ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R0 = __r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134347821u;
        global:: RecompiledFuncs.Funcs.sub_801FDA8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134347820u)) return;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        // R0 = 1 is the result. It survives the exit because the return address is popped into R1,
        // not R0.
        ctx.R0 = (uint)(0x00000001);
        { uint __r = unchecked((uint)0x00000001); ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R0 = __r; }
        uint t2 = ctx.R13;
        ctx.R4 = Read32(t2, 0x47084708);
        ctx.R5 = Read32(t2 + 4, 0x47084708);
        ctx.R6 = Read32(t2 + 8, 0x47084708);
        ctx.R7 = Read32(t2 + 12, 0x47084708);
        // The SequentialSaving credit for the four consecutive loads is subtracted, while the
        // separate return-address pop gets none.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 4);
        ctx.R13 = t2 + (uint)(16);
        uint t3 = ctx.R13;
        ctx.R1 = Read32(t3, 0x01550155);
        ctx.R13 = t3 + (uint)(4);
        uint t4 = ctx.R1;

        Scheduler.Cycles += CPUTiming.JumpCycles(t4, (t4 & 1u) != 0u);
        if ((t4 & ~1u) != __funcStart) {
            // This uses the same exit rule as sub_801FAD4, with a 0xEE-byte window starting at
            // 134347602. A target inside it throws JumpError, and any other target differing from
            // the entry return address goes to IndirectJump.
            if ((t4 & ~1u) - 134347602u    < 0xEEu   ) throw Recomp.JumpError("sub_801FB50", 134347826u, t4);
            Recomp.IndirectJump(ctx, t4);
        }
    }

    }
}
