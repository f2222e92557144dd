/*
 * Runs a five-step sequence and manages two heap blocks whose pointers sit in fixed words at
 * 33796928 and 33796932. sub_8035574 loads a step number from offset 96 of the block named by the
 * first word and runs that step's handler through a jump table. It returns 0 while steps 0 to 3
 * run and 3 once step 4 runs. sub_803565C frees that block and zeroes its pointer, and sub_8035678
 * allocates an 8-byte block for the second word. Each function saves r4 and the link register,
 * charges cycles to the shared Cycles counter, and checks its popped return target before leaving.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // 0x08035574
            public static void sub_8035574(RecompContext ctx)
            {
                // Return address without the Thumb bit, compared against the popped target on exit.
                uint _recompCallerResume = ctx.R14 & ~1u;
                // Entry charges the prologue's fetch cost, and once Cycles has reached NextEvent
                // it lets pending scheduler events run before any state is read.
                Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // push {r4, lr}
                {
                    // Both saved words go below the current stack pointer, r4 at the lower address
                    // and the return address above it, to match the two pops at the exit that read
                    // r4 first; r13 is only lowered after both stores.
                    var _t = ctx.R13;
                    var _a = (_t - 8);
                    Write32(_a, ctx.R4);
                    Write32(_a + 4, ctx.R14);
                    // The two stores are consecutive, so the amount SequentialSaving returns for
                    // that pair is taken back off the cycles already charged.
                    Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    ctx.R13 = _t - 8;
                }
                // r1 holds the address of the pointer slot, and r4 keeps the same address so step
                // 2 can reload the pointer after r1 has been changed.
                ctx.R1 = 33796928u;
                // r0 becomes the block pointer, then the step number stored 96 bytes into that
                // block.
                ctx.R0 = Word(ctx.R1, 470555660u);
                ctx.R0 = Word(ctx.R0 + 96u, 671361028u);
                ctx.R4 = ctx.R1;
                // cmp r0, #4
                ctx.Z = ctx.R0 == 4u;
                // An unsigned step above 4 sets C and clears Z, which skips the jump table and
                // returns 0; for example 7 gives C true and Z false, while 4 gives Z true and
                // enters the table.
                ctx.C = ctx.R0 >= 4u;
                ctx.V = (((ctx.R0 ^ 4u) & (ctx.R0 ^ (uint)(ctx.R0 - 4u))) >> 31) != 0u;
                // _returnZero stays true on every path except step 4, so the shared tail writes 0
                // into r0 for all the others.
                bool _returnZero = true;
                if (ctx.C && !ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Each table entry is four bytes, so the step is scaled by 4 and added to the
                    // table base: step 3 reads the word at 134436244 + 12 = 134436256.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134436244u;
                    { uint _a = ctx.R0; uint _b = ctx.R1; uint _r = _a + _b; ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a; ctx.V = ((_a ^ _r) & (_b ^ _r)) >> 31 != 0; ctx.R0 = _r; }
                    ctx.R0 = Word(ctx.R0, 3007361856u);
                    uint _switchValue = ctx.R0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The table word is matched with its lowest bit cleared, so an entry with the
                    // Thumb bit set still selects its case; a value matching no case throws
                    // SwitchError instead of jumping.
                    switch (_switchValue & ~1u)
                    {
                        case 134436264u:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // r14 gets the resume address with its low bit set, and TryResumeAt is
                            // given the same address without that bit; if an unwind is in progress
                            // and resuming there fails, this function returns at once and skips
                            // its epilogue.
                            ctx.R14 = 134436269u;
                            Funcs.sub_8099B94(ctx);
                            if (IsUnwinding && !TryResumeAt(134436268u)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte of the helper's result
                            // for the comparison: 0x100 becomes 0 and counts as zero, while 0x01
                            // becomes 0x01000000 and stays nonzero.
                            ctx.R0 = ctx.R0 << 24;
                            // cmp r0, #0
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = ctx.R0 >= 0u;
                            ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ (uint)(ctx.R0 - 0u))) >> 31) != 0u;
                            if (!ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += 4 + CPUTiming.ROMFetch(3, 3, 4, 2, 2);
                                ctx.R0 = 33796928u;
                                // The block pointer is loaded again from the slot, and step 0
                                // finishes by writing step 1 into offset 96.
                                ctx.R1 = Word(ctx.R0, 1711826440u);
                                ctx.R0 = 1u;
                                Write32(ctx.R1 + 96u, ctx.R0);
                                ctx.R2 = 135154240u;
                                ctx.R0 = 9u;
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R1 = 30u;
                                // sub_8099A5C receives r0 = 9, r1 = 30 and r2 loaded from the word
                                // at 135154240.
                                ctx.R2 = Word(ctx.R2, 4199283275u);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134436295u;
                                Funcs.sub_8099A5C(ctx);
                                if (IsUnwinding && !TryResumeAt(134436294u)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            break;
                        case 134436304u:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134436309u;
                            Funcs.sub_8099B94(ctx);
                            if (IsUnwinding && !TryResumeAt(134436308u)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            // cmp r0, #0
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = ctx.R0 >= 0u;
                            ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ (uint)(ctx.R0 - 0u))) >> 31) != 0u;
                            if (!ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                                ctx.R0 = 33796928u;
                                ctx.R1 = Word(ctx.R0, 1711826440u);
                                ctx.R0 = 2u;
                                // Step 1 only records step 2 once sub_8099B94 reports zero in its
                                // low byte, and makes no further call.
                                Write32(ctx.R1 + 96u, ctx.R0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            break;
                        case 134436328u:
                            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // Step 2 counts down a signed value at offset 100 of the same block
                            // instead of calling sub_8099B94, and finds the pointer through r4.
                            ctx.R1 = Word(ctx.R4, 671098880u);
                            ctx.R0 = Word(ctx.R1 + 100u, 3691502599u);
                            // cmp r0, #0
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = ctx.R0 >= 0u;
                            ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ (uint)(ctx.R0 - 0u))) >> 31) != 0u;
                            // A value above zero in signed terms (Z clear and N equal to V) leaves
                            // the step unchanged; zero or negative writes step 3 and calls
                            // sub_8099AFC with 9, 30 and the word at 135154240. For example 5
                            // stays in step 2, while 0 or -1 moves on.
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 1, 1);
                                ctx.R0 = 3u;
                                Write32(ctx.R1 + 96u, ctx.R0);
                                ctx.R2 = 135154240u;
                                ctx.R0 = 9u;
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R1 = 30u;
                                ctx.R2 = Word(ctx.R2, 4202625662u);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134436353u;
                                Funcs.sub_8099AFC(ctx);
                                if (IsUnwinding && !TryResumeAt(134436352u)) return;
                            }
                            Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
                            // Both paths meet here and reload the block pointer through r4, since
                            // the path with the call has changed r1; the value at offset 100 is
                            // then lowered by one, so a count of 1 stays in step 2, becomes 0, and
                            // moves on at the next call.
                            ctx.R1 = Word(ctx.R4, 939603969u);
                            ctx.R0 = Word(ctx.R1 + 100u, 1716020808u);
                            { uint _a = ctx.R0; uint _b = 1u; uint _r = _a - _b; ctx.C = _a >= _b; ctx.V = ((_a ^ _b) & (_a ^ _r)) >> 31 != 0; ctx.R0 = _r; }
                            Write32(ctx.R1 + 100u, ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134436368u:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134436373u;
                            Funcs.sub_8099B94(ctx);
                            if (IsUnwinding && !TryResumeAt(134436372u)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            // cmp r0, #0
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = ctx.R0 >= 0u;
                            ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ (uint)(ctx.R0 - 0u))) >> 31) != 0u;
                            if (!ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134436383u;
                                // Once the helper reports zero, step 3 calls
                                // ResetUnusedInputStruct, then ShowWindows with r0 = 0, r1 = 1 and
                                // r2 = 1, and only after both records step 4.
                                Funcs.ResetUnusedInputStruct(ctx);
                                if (IsUnwinding && !TryResumeAt(134436382u)) return;
                                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 0u;
                                ctx.R1 = 1u;
                                ctx.N = false;
                                ctx.Z = false;
                                ctx.R2 = 1u;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134436393u;
                                Funcs.ShowWindows(ctx);
                                if (IsUnwinding && !TryResumeAt(134436392u)) return;
                                Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
                                ctx.R0 = 33796928u;
                                ctx.R1 = Word(ctx.R0, 1711826440u);
                                ctx.R0 = 4u;
                                Write32(ctx.R1 + 96u, ctx.R0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            break;
                        case 134436408u:
                            // Step 4 has no condition and does not change the step number: it
                            // calls sub_8099690 with r0 = 0, then sub_8099A5C with r0 = 1, r1 = 0
                            // and the word at 135154240, and leaves 3 in r0 as the result.
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = true;
                            ctx.R0 = 0u;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134436415u;
                            Funcs.sub_8099690(ctx);
                            if (IsUnwinding && !TryResumeAt(134436414u)) return;
                            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                            ctx.R2 = 135154240u;
                            ctx.R0 = 1u;
                            ctx.N = false;
                            ctx.Z = true;
                            ctx.R1 = 0u;
                            ctx.R2 = Word(ctx.R2, 4194957833u);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134436427u;
                            Funcs.sub_8099A5C(ctx);
                            if (IsUnwinding && !TryResumeAt(134436426u)) return;
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 3u;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Clearing _returnZero keeps the shared tail from overwriting that 3.
                            _returnZero = false;
                            break;
                        default:
                            throw SwitchError("sub_8035574", 134436234u, _switchValue);
                    }
                }
                if (_returnZero)
                {
                    // The shared tail for steps 0 to 3 and for steps above 4 sets r0 to 0 with the
                    // flags of a zero result.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4}
                {
                    var _t = ctx.R13;
                    ctx.R4 = Read32(_t, 1191724808u);
                    ctx.R13 = _t + 4;
                }
                // pop {r1}
                {
                    var _t = ctx.R13;
                    // The return address is popped into r1 rather than r0, so the result already
                    // in r0 reaches the caller.
                    ctx.R1 = Read32(_t, 3037771024u);
                    ctx.R13 = _t + 4;
                }
                uint _target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
                // A target equal to the caller's resume address simply returns; any other target
                // in the 230 bytes starting at 134436214 throws JumpError, and one outside that
                // span is handed to IndirectJump.
                if ((_target & ~1u) != _recompCallerResume)
                {
                    if ((_target & ~1u) - 134436214u < 230u)
                        throw JumpError("sub_8035574", 134436442u, _target);
                    IndirectJump(ctx, _target);
                }
            }

            // 0x0803565C
            public static void sub_803565C(RecompContext ctx)
            {
                // Return address without the Thumb bit, compared against the popped target on exit.
                uint _recompCallerResume = ctx.R14 & ~1u;
                // Releases the block whose pointer is stored at 33796928: a nonzero pointer is
                // passed to MemoryFree in r0 and the slot is then set to 0, so a later call finds
                // 0 and only returns.
                Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // push {r4, lr}
                {
                    var _t = ctx.R13;
                    var _a = (_t - 8);
                    Write32(_a, ctx.R4);
                    Write32(_a + 4, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    ctx.R13 = _t - 8;
                }
                ctx.R4 = 33796928u;
                ctx.R0 = Word(ctx.R4, 3489910787u);
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ (uint)(ctx.R0 - 0u))) >> 31) != 0u;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134436459u;
                    Funcs.MemoryFree(ctx);
                    if (IsUnwinding && !TryResumeAt(134436458u)) return;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                    // The code relies on r4 still holding the slot address after MemoryFree, so
                    // the zero is stored into the slot and not into the freed block.
                    Write32(ctx.R4, ctx.R0);
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4}
                {
                    var _t = ctx.R13;
                    ctx.R4 = Read32(_t, 1191200512u);
                    ctx.R13 = _t + 4;
                }
                // pop {r0}
                {
                    var _t = ctx.R13;
                    // The return address is popped into r0, so r0 ends up holding that address and
                    // this function leaves no result in it.
                    ctx.R0 = Read32(_t, 3007361856u);
                    ctx.R13 = _t + 4;
                }
                uint _target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
                if ((_target & ~1u) != _recompCallerResume)
                {
                    // A target in the 26 bytes starting at 134436446 that is not the caller's
                    // resume address throws JumpError; other targets go to IndirectJump.
                    if ((_target & ~1u) - 134436446u < 26u)
                        throw JumpError("sub_803565C", 134436466u, _target);
                    IndirectJump(ctx, _target);
                }
            }

            // 0x08035678
            public static void sub_8035678(RecompContext ctx)
            {
                // Return address without the Thumb bit, compared against the popped target on exit.
                uint _recompCallerResume = ctx.R14 & ~1u;
                // Allocates an 8-byte block, stores its pointer in the word at 33796932, sets both
                // of its words to 0, clears script variables and returns 1.
                Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                // push {r4, lr}
                {
                    var _t = ctx.R13;
                    var _a = (_t - 8);
                    Write32(_a, ctx.R4);
                    Write32(_a + 4, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_a, 2);
                    ctx.R13 = _t - 8;
                }
                ctx.R4 = 33796932u;
                ctx.R0 = 8u;
                ctx.N = false;
                ctx.Z = false;
                // MemoryAlloc receives r0 = 8 and r1 = 8, and the pointer it returns in r0 is
                // written to the slot with no check for zero.
                ctx.R1 = 8u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134436485u;
                Funcs.MemoryAlloc(ctx);
                if (IsUnwinding && !TryResumeAt(134436484u)) return;
                Cycles += CPUTiming.ROMFetch(3, 2, 2, 1, 0);
                // The code relies on r4 holding the slot address after the call; the two zero
                // stores cover the block's 8 bytes at offsets 0 and 4.
                Write32(ctx.R4, ctx.R0);
                ctx.R1 = 0u;
                Write32(ctx.R0, ctx.R1);
                Write32(ctx.R0 + 4u, ctx.R1);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = false;
                // ClearScriptVarArray is called with r0 = 0 and r1 = 57.
                ctx.R1 = 57u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134436501u;
                Funcs.ClearScriptVarArray(ctx);
                if (IsUnwinding && !TryResumeAt(134436500u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.N = false;
                ctx.Z = false;
                // The result 1 is set after that call, replacing whatever ClearScriptVarArray left
                // in r0.
                ctx.R0 = 1u;
                // pop {r4}
                {
                    var _t = ctx.R13;
                    ctx.R4 = Read32(_t, 1191724808u);
                    ctx.R13 = _t + 4;
                }
                // pop {r1}
                {
                    var _t = ctx.R13;
                    // Popping the return address into r1 keeps the 1 in r0 for the caller.
                    ctx.R1 = Read32(_t, 3007624004u);
                    ctx.R13 = _t + 4;
                }
                uint _target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
                if ((_target & ~1u) != _recompCallerResume)
                {
                    // A target in the 38 bytes starting at 134436474 that is not the caller's
                    // resume address throws JumpError; other targets go to IndirectJump.
                    if ((_target & ~1u) - 134436474u < 38u)
                        throw JumpError("sub_8035678", 134436506u, _target);
                    IndirectJump(ctx, _target);
                }
            }
        }
    }
}
