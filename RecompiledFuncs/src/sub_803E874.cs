/*
 * Two routines that step through runs of indices and call SetBGPaletteBufferColorRGB and/or
 * nullsub_4 once per index. For each call, R0 is the index and R1 is a pointer that moves 4 bytes
 * per step, while R2 and R3 are loaded from fixed addresses. sub_803E874 covers indices 0–159,
 * then 192–223, then 224–239 only when its first argument's low byte is nonzero, then 248, then
 * 256–463. Between the first two runs it may call UpdateAnimatedColors. BgColorCallNullsub4
 * repeats only the nullsub_4 pass over 256–463. Both add block costs to Scheduler.Cycles, handle
 * events once Cycles reaches NextEvent, keep saved registers on the stack at R13, and compare the
 * popped return address with the entry R14 before returning.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original {
        /// <summary>
        /// Arguments arrive in R0 and R1: the low byte of R0 decides whether the 224–239 run
        /// happens, and R1 is handed to that run as its R2.
        /// </summary>
        public static void sub_803E874(LibRecomp.RecompContext ctx) {
            uint __ret_pc;
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped address against this to choose between a plain return and a redirected jump.
            __ret_pc = ctx.R14 & ~1u;
            // Each block charges its fetch and execute cost before running, and the NextEvent
            // check right after lets due events fire at this block boundary instead of later.
            AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(15, 6, 3, 7, 1) /*prologue*/;
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and LR as one 20-byte block, lowest register at the lowest address,
                // then lowers R13; SequentialSaving for five consecutive words is taken back off
                // Cycles.
                uint _sp_pre = ctx.R13;
                AGBModern.Memory.Write32(_sp_pre - 20, ctx.R4);
                AGBModern.Memory.Write32(_sp_pre - 20 + 4, ctx.R5);
                AGBModern.Memory.Write32(_sp_pre - 20 + 8, ctx.R6);
                AGBModern.Memory.Write32(_sp_pre - 20 + 12, ctx.R7);
                AGBModern.Memory.Write32(_sp_pre - 20 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_pre - 20, 5);
                ctx.R13 = _sp_pre - 20;
            }
            // R8–R10 are copied through R5–R7 and pushed as a second 12-byte block, which the
            // epilogue pops back through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint _sp_pre = ctx.R13;
                AGBModern.Memory.Write32(_sp_pre - 12, ctx.R5);
                AGBModern.Memory.Write32(_sp_pre - 12 + 4, ctx.R6);
                AGBModern.Memory.Write32(_sp_pre - 12 + 8, ctx.R7);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_pre - 12, 3);
                ctx.R13 = _sp_pre - 12;
            }
            // Reserves 8 bytes of locals, bringing the frame to 40 bytes (20 + 12 + 8); the two
            // words are filled just before UpdateAnimatedColors.
            ctx.R13 = ctx.R13 - 8u;
            ctx.R9 = ctx.R1;
            // On a uint both shifts are logical, so only the low byte of the first argument
            // survives, e.g. 0x1FF becomes 0xFF; R10 keeps it for the test after the second run,
            // and R9 keeps the second argument.
            ctx.R0 = (((ctx.R0) << 24) >> 24);
            ctx.R10 = ctx.R0;
            ctx.R0 = 0x0202EE88u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1229343046u);
            // R5 becomes the word at offset 4 of the structure whose pointer is stored at
            // 0x0202EE88; this is the pointer base for the first run.
            ctx.R5 = LibRecomp.Loads.Word(ctx.R0 + 4u, 1212565574u);
            ctx.R1 = 0x080F62ACu;
            ctx.R0 = 0x0202EDC8u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 1745053699u);
            ctx.R0 = 0x0203B418u;
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 4194368u);
            ctx.R0 = 0x000000BEu;
            // 0xBE << 1 is 0x17C (380), so R3 is the word at 0x0203B418 plus 380; every
            // SetBGPaletteBufferColorRGB call in the runs below gets this same R3.
            ctx.R0 = (ctx.R0 << 1);
            uint _sum0 = ctx.R3 + ctx.R0;
            ctx.C = _sum0 < ctx.R3;
            ctx.V = (int)((ctx.R3 ^ _sum0) & (ctx.R0 ^ _sum0)) < 0;
            ctx.R3 = _sum0;
            // Index 0 uses the fixed pointer 0x080F62AC instead of R5, which is why R5 is stepped
            // by 4 before the loop starts at index 1.
            ctx.R0 = 0;
            ctx.N = (((int)ctx.R0) < (int)0);
            ctx.Z = ctx.R0 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with the Thumb bit set; if the call leaves an unwind in
            // progress, TryResumeAt is asked for that address with the bit cleared, and a false
            // result abandons the rest of this routine. The same pattern follows every call below.
            ctx.R14 = 0x0803E8A5u;   // 134473893
            Funcs.SetBGPaletteBufferColorRGB(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134473892u)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 4u;
            ctx.R6 = 0x00000001u;
            // R6 is the index and R4 the down-counter: 0x9F gives 159 calls, for indices 1 through
            // 159.
            ctx.R4 = 0x0000009Fu;
            while (true)
            {
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 2, 2, 2, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R1 = 0x0202EDC8u;
                // R8 is left holding 0x0202EDC8 after the loop, and the UpdateAnimatedColors setup
                // reads through it.
                ctx.R8 = ctx.R1;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R1, 1748723771u);
                // R7 is left holding 0x0203B418 after the loop, and the byte test below loads its
                // base word through R7.
                ctx.R7 = 0x0203B418u;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R7, 4194368u);
                ctx.R0 = 0x000000BEu;
                ctx.R0 = (ctx.R0 << 1);
                ctx.R3 = (ctx.R3 + ctx.R0);
                ctx.R0 = ctx.R6;
                uint _r64 = ctx.R5 + 0u;
                ctx.N = ((int)_r64 < 0);
                ctx.Z = _r64 == 0;
                ctx.C = _r64 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ _r64) & (_r64 ^ 0u)) < 0;
                ctx.R1 = _r64;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E8C3u;   // 134473923
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134473922u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 4u;
                ctx.R6 = ctx.R6 + 1u;
                // The counter is tested only after a call, so the body runs exactly the starting
                // count of times.
                ctx.R4 = ctx.R4 - 1u;
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // Loads the base word through R7, then tests the byte at base + 0x18215.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R7, 408426584u);
            ctx.R1 = 0x00018215u;
            ctx.R0 = ctx.R3 + ctx.R1;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489976324u);
            uint trap_17;
            trap_17 = ctx.R0;
            ctx.Z = trap_17 == 0;
            // UpdateAnimatedColors runs when that byte is zero, or when it is nonzero and the word
            // at base + 0x1C06C equals 3. For example, byte 1 with word 3 still calls it, while
            // byte 1 with word 2 sets the skip.
            bool skipAnimatedColors = false;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R2 = 0x0001C06Cu;
                ctx.R0 = ctx.R3 + ctx.R2;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3507278092u);
                uint curr;
                curr = ctx.R0 - 3;
                ctx.Z = curr == 0;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    skipAnimatedColors = true;
                }
            }
            if (!skipAnimatedColors)
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 2, 3, 1, 2);
                ctx.R1 = 0x0202EE8Cu;
                ctx.R2 = ctx.R8;
                // Fills the 8-byte local area at R13: the word at 0x0202EDC8 goes to R13 and base
                // + 380 to R13+4. R0–R3 are then set to 1, 0x0202EE8C, 160 and 32 for the call.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 582886078u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R2 = 0x000000BEu;
                ctx.R2 = (ctx.R2 << 1);
                uint _r65 = ctx.R3 + ctx.R2;
                ctx.C = _r65 < ctx.R3;
                ctx.V = (int)((ctx.R3 ^ _r65) & (ctx.R2 ^ _r65)) < 0;
                ctx.R0 = _r65;
                AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R0);
                ctx.R0 = 0x00000001u;
                ctx.R2 = 0x000000A0u;
                ctx.R3 = 0x20u;
                ctx.N = (((int)ctx.R3) < (int)0);
                ctx.Z = ctx.R3 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E8FDu;   // 134473981
                Funcs.UpdateAnimatedColors(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134473980u)) return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            // With R6 at 160 after the first run, adding 0x20 gives 192. R5 restarts at the fixed
            // address 0x0202ECA4, and R4 counts 32 calls, covering indices 192 through 223.
            ctx.R6 = ctx.R6 + 0x20u;
            ctx.R5 = 0x0202ECA4u;
            ctx.R4 = 0x00000020u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(8, 2, 1, 3, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = 0x0202EDC8u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 1745053699u);
                ctx.R0 = 0x0203B418u;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 4194368u);
                ctx.R0 = 0x000000BEu;
                ctx.R0 = (ctx.R0 << 1);
                ctx.R3 = (ctx.R3 + ctx.R0);
                ctx.R0 = ctx.R6;
                uint _r66 = ctx.R5 + 0u;
                ctx.N = ((int)_r66 < 0);
                ctx.Z = _r66 == 0;
                ctx.C = _r66 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ _r66) & (_r66 ^ 0u)) < 0;
                ctx.R1 = _r66;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E919u;   // 134474009
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134474008u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 4u;
                ctx.R6 = ctx.R6 + 1u;
                ctx.R4 = ctx.R4 - 1u;
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The 16-entry run happens only when the saved low byte (R10) is nonzero; a zero byte
            // goes straight to the single index-248 call.
            ctx.R1 = ctx.R10;
            uint _r67 = ctx.R1 - 0u;
            ctx.Z = _r67 == 0;
            ctx.C = ctx.R1 >= 0u;
            ctx.V = (int)((ctx.R1 ^ 0u) & (ctx.R1 ^ _r67)) < 0;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else
            {
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                // Indices 224 through 239: R1 walks from the word at offset 4 of the structure
                // pointed to by 0x0202EC88, R2 is the caller's second argument from R9, and R3 is
                // zero instead of base + 380.
                ctx.R6 = 0x000000E0u;
                ctx.R0 = 0x0202EC88u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 605037584u);
                ctx.R5 = LibRecomp.Loads.Word(ctx.R0 + 4u, 472914992u);
                ctx.R4 = 0x00000010u;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R6;
                    uint _r68 = ctx.R5 + 0u;
                    ctx.C = _r68 < ctx.R5;
                    ctx.V = (int)((ctx.R5 ^ _r68) & (_r68 ^ 0u)) < 0;
                    ctx.R1 = _r68;
                    ctx.R2 = ctx.R9;
                    ctx.N = (((int)0u) < (int)0);
                    ctx.Z = 0u == 0;
                    ctx.R3 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803E93Fu;   // 134474047
                    Funcs.SetBGPaletteBufferColorRGB(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134474046u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 4u;
                    ctx.R6 = ctx.R6 + 1u;
                    ctx.R4 = ctx.R4 - 1u;
                    uint _r69 = ctx.R4 - 0u;
                    ctx.Z = _r69 == 0;
                    ctx.C = ctx.R4 >= 0u;
                    ctx.V = (int)((ctx.R4 ^ 0u) & (ctx.R4 ^ _r69)) < 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            // A single call for index 0xF8 (248) with the fixed pointer 0x0202D058, R2 from
            // 0x0202EDC8 and R3 zero.
            ctx.R1 = 0x0202D058u;
            ctx.R4 = 0x0202EDC8u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 587211520u);
            ctx.R0 = 0xF8u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint _z170;
            _z170 = 0u;
            ctx.N = (((int)_z170) < (int)0);
            ctx.Z = _z170 == 0;
            ctx.R3 = _z170;
            ctx.R14 = 0x0803E957u;   // 134474071
            Funcs.SetBGPaletteBufferColorRGB(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134474070u)) return;
            AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 3, 2);
            ctx.R0 = 0x0203B418u;
            // R5 becomes the word at offset 4 of the structure whose pointer sits at base +
            // 0x181E4, where base is the word at 0x0203B418.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064u);
            ctx.R2 = 0x000181E4u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 645932672u);
            ctx.R5 = LibRecomp.Loads.Word(ctx.R0 + 4u, 7733366u);
            ctx.R6 = 0x00000100u;
            // R7 takes 0x0202EDC8 over from R4 so that R4 can serve as the counter.
            ctx.R7 = ctx.R4;
            // 0xD0 gives 208 iterations for indices 256 through 463. Each iteration makes two
            // calls on the same index and pointer: SetBGPaletteBufferColorRGB with R3 = base +
            // 380, then nullsub_4 with R2 reloaded from 0x0202EDC8 and R3 zero.
            ctx.R4 = 0x000000D0u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 1745053699u);
                ctx.R0 = 0x0203B418u;
                ctx.R3 = LibRecomp.Loads.Word(ctx.R0, 4194368u);
                ctx.R0 = 0x000000BEu;
                ctx.R0 = (ctx.R0 << 1);
                ctx.R3 = (ctx.R3 + ctx.R0);
                ctx.R0 = ctx.R6;
                uint _r74 = ctx.R5 + 0u;
                ctx.N = ((int)_r74 < 0);
                ctx.Z = _r74 == 0;
                ctx.C = _r74 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ _r74) & (_r74 ^ 0u)) < 0;
                ctx.R1 = _r74;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E97Fu;   // 134474111
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134474110u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 472456233u);
                ctx.R0 = ctx.R6;
                uint _r75 = ctx.R5 + 0u;
                ctx.C = _r75 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ _r75) & (_r75 ^ 0u)) < 0;
                ctx.R1 = _r75;
                ctx.N = (((int)0u) < (int)0);
                ctx.Z = 0u == 0;
                ctx.R3 = 0u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E98Bu;   // 134474123
                Funcs.nullsub_4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134474122u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 4u;
                ctx.R6 = ctx.R6 + 1u;
                ctx.R4 = ctx.R4 - 1u;
                uint _r76 = ctx.R4 - 0u;
                ctx.N = ((int)_r76 < 0);
                ctx.Z = _r76 == 0;
                ctx.C = ctx.R4 >= 0u;
                ctx.V = (int)((ctx.R4 ^ 0u) & (ctx.R4 ^ _r76)) < 0;
                if (ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 8 local bytes, then pops the three saved high-register words into R3–R5
            // and moves them back into R8–R10, undoing the second push.
            ctx.R13 = ctx.R13 + 0x8u;
            uint _sp_b72;
            _sp_b72 = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(_sp_b72, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(_sp_b72 + 4, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(_sp_b72 + 8, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_b72, 3);
            ctx.R13 = _sp_b72 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp_b73;
            _sp_b73 = ctx.R13;
            // Pops R4–R7 from the first push; the saved LR comes off last, into R0.
            ctx.R4 = AGBModern.Memory.Read32(_sp_b73, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_sp_b73 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_sp_b73 + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(_sp_b73 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_b73, 4);
            ctx.R13 = _sp_b73 + 16;
            uint _sp_b74;
            _sp_b74 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(_sp_b74, 4001951368u);
            ctx.R13 = _sp_b74 + 4;
            uint lr170 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(lr170, (lr170 & 1) != 0);
            // A popped address equal to the entry return address returns normally. One inside this
            // routine's own range 0x0803E876–0x0803E9CF throws JumpError, and any other address is
            // dispatched through IndirectJump.
            if ((lr170 & ~1u) != __ret_pc) {
                if ((lr170 & ~1u) >= 0x0803E876u && (lr170 & ~1u) <= 0x0803E9CFu) throw LibRecomp.Recomp.JumpError(nameof(sub_803E874), 0x0803E9A2u, lr170);
                LibRecomp.Recomp.IndirectJump(ctx, lr170);
            }
        }

        /// <summary>
        /// Repeats only the nullsub_4 half of the last run above, over indices 256 through 463. It
        /// saves just R4–R7 and LR because it leaves R8–R10 untouched.
        /// </summary>
        public static void BgColorCallNullsub4(LibRecomp.RecompContext ctx) {
            uint __ret_pc;
            __ret_pc = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(4, 4, 3, 4, 2) /*prologue*/;
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            {
                uint _sp_pre = ctx.R13;
                AGBModern.Memory.Write32(_sp_pre - 20, ctx.R4);
                AGBModern.Memory.Write32(_sp_pre - 20 + 4, ctx.R5);
                AGBModern.Memory.Write32(_sp_pre - 20 + 8, ctx.R6);
                AGBModern.Memory.Write32(_sp_pre - 20 + 12, ctx.R7);
                AGBModern.Memory.Write32(_sp_pre - 20 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_pre - 20, 5);
                ctx.R13 = _sp_pre - 20;
            }
            ctx.R0 = 0x0203B418u;
            // Same pointer chain as the last run above: the base word at 0x0203B418, plus 0x181E4,
            // dereferenced, then the word at offset 4.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 0x000181E4u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 645932672u);
            ctx.R4 = LibRecomp.Loads.Word(ctx.R0 + 4u, 7733366u);
            ctx.R6 = 0x00000100u;
            ctx.R7 = 0x0202EDC8u;
            // Here R4 is the pointer and R5 the 208-step counter, the reverse of the other
            // routine's last loop; R7 stays fixed at 0x0202EDC8, so R2 is reloaded from it on
            // every pass.
            ctx.R5 = 0x000000D0u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 471931937u);
                ctx.R0 = ctx.R6;
                uint _r85 = ctx.R4 + 0u;
                ctx.C = _r85 < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ _r85) & (_r85 ^ 0u)) < 0;
                ctx.R1 = _r85;
                ctx.N = (((int)0u) < (int)0);
                ctx.Z = 0u == 0;
                ctx.R3 = 0u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803E9F3u;   // 134474227
                Funcs.nullsub_4(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134474226u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 4u;
                ctx.R6 = ctx.R6 + 1u;
                ctx.R5 = ctx.R5 - 1u;
                uint _r86 = ctx.R5 - 0u;
                ctx.N = ((int)_r86 < 0);
                ctx.Z = _r86 == 0;
                ctx.C = ctx.R5 >= 0u;
                ctx.V = (int)((ctx.R5 ^ 0u) & (ctx.R5 ^ _r86)) < 0;
                if (ctx.Z)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _sp_b87;
            _sp_b87 = ctx.R13;
            // Restores R4–R7 and pops the return address into R0. The same three-way return test
            // then applies, with this routine's range 0x0803E9D2–0x0803EA0F.
            ctx.R4 = AGBModern.Memory.Read32(_sp_b87, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(_sp_b87 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(_sp_b87 + 8, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(_sp_b87 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_b87, 4);
            ctx.R13 = _sp_b87 + 16;
            uint _sp_b88;
            _sp_b88 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(_sp_b88, 0u);
            ctx.R13 = _sp_b88 + 4;
            uint lr170 = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(lr170, (lr170 & 1) != 0);
            if ((lr170 & ~1u) != __ret_pc) {
                if ((lr170 & ~1u) >= 0x0803E9D2u && (lr170 & ~1u) <= 0x0803EA0Fu) throw LibRecomp.Recomp.JumpError(nameof(BgColorCallNullsub4), 0x0803EA00u, lr170);
                LibRecomp.Recomp.IndirectJump(ctx, lr170);
            }
        }
    }
}
