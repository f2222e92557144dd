/*
 * Four routines that run Thumb code against a RecompContext. Each one charges fetch and wait
 * cycles to Cycles and runs HandleEvents once Cycles reaches NextEvent. Each saves what it needs
 * on the emulated stack in R13, then ends by popping a return address into R0 and checking it
 * against the R14 it was entered with. ResetScriptVarArray and ClearScriptVarArray use a signed
 * 16-bit index to pick a 16-byte entry from one of two tables. They then call
 * SetScriptVarArrayValue once per element, passing either a per-entry halfword or zero as the
 * value. GetScriptVarRef picks an entry the same way and fills a two-word record, while
 * sub_8001564 only wraps a call to nullsub_128.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8001564(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared; the closing jump only counts as
            // a plain return when the popped address equals this.
            uint entryPoint = ctx.R14 & ~1u;
            // Fetching: 0
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            // Runs any scheduled events that are due before the body starts, once the accumulated
            // cycles reach the next event time.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            uint sp1 = ctx.R13;
            // StoreWord:
            Write32(sp1 - 4, ctx.R14);
            // R13 moves only after the store at R13-4, so the stack is full-descending.
            ctx.R13 = sp1 - 4;
            // Fetching: 0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Odd return address with the Thumb bit set; the callee's own entryPoint check
            // compares its popped target against this value with that bit cleared.
            ctx.R14 = 134223211;
            nullsub_128(ctx);
            // If an unwind is in progress and cannot resume at this call site, the rest of the
            // function is skipped so the unwind keeps propagating up the host stack.
            if (IsUnwinding && !TryResumeAt(134223210)) {
                return;
            }

            // Fetching: 1
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            uint sp2 = ctx.R13;
            // LoadWord:
            ctx.R0 = Read32(sp2, 0u);
            ctx.R13 = sp2 + 4;
            uint jumpDest0 = ctx.R0;
            Cycles += JumpCycles(jumpDest0, (jumpDest0 & 1) != 0);
            // A match means a normal return to the C# caller. Any other target is first tested
            // against this function's own address range.
            if ((jumpDest0 & ~1u) != entryPoint) {
                // Unsigned subtraction turns this into one range test: targets from 134223206 to
                // 134223213 lie inside this function and raise JumpError, while everything else
                // goes to IndirectJump.
                if ((jumpDest0 & ~1u) - 134223206u < 8u) {
                    throw JumpError("sub_8001564", 134223212u, jumpDest0);
                }
                IndirectJump(ctx, jumpDest0);
            }

            /*end recomp func sub_8001564*/
        }
        public static void ResetScriptVarArray(RecompContext ctx) {
            uint entryPoint = ctx.R14 & ~1u;
            // Fetching: 1
            Cycles += 1 + ROMFetch(4, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            uint sp1 = ctx.R13;
            // PushM:
            uint spValue0 = sp1 - 5 * 4;
            // Saves R4–R7 and LR in ascending order from R13-20, the lowest register at the lowest
            // address.
            Write32(spValue0, ctx.R4);
            Write32(spValue0 + 4, ctx.R5);
            Write32(spValue0 + 8, ctx.R6);
            Write32(spValue0 + 12, ctx.R7);
            Write32(spValue0 + 16, ctx.R14);

            // Credits back cycles because the five stores are sequential accesses.
            Cycles -= SequentialSaving(spValue0, 5);
            ctx.R13 = sp1 - 5 * 4;
            // R7 keeps the first argument through the loop, so every SetScriptVarArrayValue call
            // receives it again in R0.
            ctx.R7 = ctx.R0;
            // Cast32To16:
            ctx.R1 = ctx.R1 << 16;
            // Sign-extends the low 16 bits of R1; for example 0x0001FFFF becomes -1 in R6.
            ctx.R6 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 = 1023;
            // UpdateFlags CmpRegister 0
            {
                uint op1 = ctx.R6;
                uint op2 = ctx.R0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            // Signed less-or-equal. Indexes up to 1023, negatives included, use the table at
            // 134968212, and larger ones use 134950192. Either way the offset is the full index
            // times 16, so index 1024 lands 16384 bytes past 134950192.
            if (ctx.Z || ctx.N != ctx.V) {
                // Fetching: 1
                Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                ctx.R1 = ctx.R6 << (4 & 31);
                ctx.R0 = 134968212;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Fetching: 1
                Cycles += 1 + ROMFetch(2, 1, 0, 0, 1);
                ctx.R1 = ctx.R6 << (4 & 31);
                ctx.R0 = 134950192;
            }

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R5 points at the chosen 16-byte entry. R5, R6 and R7 are callee-saved, so they
            // survive the calls inside the loop.
            ctx.R5 = (uint)((long)ctx.R1 + ctx.R0);
            ctx.R4 = 0;
            // Fetching: 0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Jumping straight to the test means a bound of zero or less runs the body no times.
            goto StartFor0;
        Loop0Updt:
            // Fetching: 1
            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            // Events are checked on every iteration, so a long loop still lets the scheduler run.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // Cast16To32:
            ctx.R0 = 10;
            // The value argument in R3 is the signed halfword at offset 10 of the entry.
            ctx.R3 = (uint)SignedHalfword(ctx.R5 + ctx.R0, 472980529u);
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R6;
            // UpdateFlags AddRegister
            {
                // Copies the counter R4 into R2 as the element index. Adding zero sets Z only when
                // R4 is 0 and clears C and V.
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint res = op1 + op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < op1;
                ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                ctx.R2 = res;
            }

            // Fetching: 0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134223275;
            SetScriptVarArrayValue(ctx);
            if (IsUnwinding && !TryResumeAt(134223274)) {
                return;
            }

            // Fetching: 0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Increments the counter and keeps 16 bits, so 0xFFFF wraps to 0.
            ctx.R0 = ctx.R4 + 1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
        StartFor0:
            // Fetching: 1
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Cast16To32:
            ctx.R1 = 8;
            // The bound is reread from the entry's halfword at offset 8 before every comparison,
            // so a callee that changes it changes the iteration count.
            ctx.R0 = (uint)SignedHalfword(ctx.R5 + ctx.R1, 3690060785u);
            // UpdateFlags CmpRegister 2
            {
                uint op1 = ctx.R4;
                uint op2 = ctx.R0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            // Signed less-than. With a bound of 3 the counter takes 0, 1 and 2, and
            // SetScriptVarArrayValue runs three times.
            if (ctx.N != ctx.V) {
                // Fetching: 0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Loop0Updt;
            }

            // Fetching: 2
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint sp2 = ctx.R13;
            // PopM:
            ctx.R4 = Read32(sp2 + 0, 1191200512u);
            ctx.R5 = Read32(sp2 + 4, 1191200512u);
            ctx.R6 = Read32(sp2 + 8, 1191200512u);
            ctx.R7 = Read32(sp2 + 12, 1191200512u);

            // Credits the sequential-access saving of the four loads.
            Cycles -= SequentialSaving(sp2, 4);
            ctx.R13 = sp2 + 4 * 4;
            uint sp3 = ctx.R13;
            // LoadWord:
            ctx.R0 = Read32(sp3, 0u);
            ctx.R13 = sp3 + 4;
            uint jumpDest0 = ctx.R0;
            Cycles += JumpCycles(jumpDest0, (jumpDest0 & 1) != 0);
            if ((jumpDest0 & ~1u) != entryPoint) {
                // Targets from 134223218 up to 134223293 fall inside this function and raise
                // JumpError.
                if ((jumpDest0 & ~1u) - 134223218u < 76u) {
                    throw JumpError("ResetScriptVarArray", 134223292u, jumpDest0);
                }
                IndirectJump(ctx, jumpDest0);
            }

            /*end recomp func ResetScriptVarArray*/
        }
        public static void ClearScriptVarArray(RecompContext ctx) {
            uint entryPoint = ctx.R14 & ~1u;
            // Fetching: 1
            Cycles += 1 + ROMFetch(4, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            uint sp1 = ctx.R13;
            // PushM:
            uint spValue0 = sp1 - 5 * 4;
            Write32(spValue0, ctx.R4);
            Write32(spValue0 + 4, ctx.R5);
            Write32(spValue0 + 8, ctx.R6);
            Write32(spValue0 + 12, ctx.R7);
            Write32(spValue0 + 16, ctx.R14);

            Cycles -= SequentialSaving(spValue0, 5);
            ctx.R13 = sp1 - 5 * 4;
            // Same argument setup and table selection as ResetScriptVarArray; only the value
            // passed per element differs.
            ctx.R7 = ctx.R0;
            // Cast32To16:
            ctx.R1 = ctx.R1 << 16;
            ctx.R6 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 = 1023;
            // UpdateFlags CmpRegister 0
            {
                uint op1 = ctx.R6;
                uint op2 = ctx.R0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                // Fetching: 1
                Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                ctx.R1 = ctx.R6 << (4 & 31);
                ctx.R0 = 134968212;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Fetching: 1
                Cycles += 1 + ROMFetch(2, 1, 0, 0, 1);
                ctx.R1 = ctx.R6 << (4 & 31);
                ctx.R0 = 134950192;
            }

            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = (uint)((long)ctx.R1 + ctx.R0);
            ctx.R4 = 0;
            // Fetching: 0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto StartFor0;
        Loop0Updt:
            // Fetching: 0
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R6;
            // UpdateFlags AddRegister
            {
                // R2 receives the counter as the index. C and V come from this add, while N and Z
                // are overwritten by the move below.
                uint op1 = ctx.R4;
                uint op2 = 0;
                uint res = op1 + op2;
                ctx.C = res < op1;
                ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                ctx.R2 = res;
            }
            // UpdateFlags MovRegister 2
            {
                // The value argument R3 is always zero here, and this move leaves Z set and N
                // clear.
                uint res = 0;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R3 = res;
            }

            // Fetching: 0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134223353;
            SetScriptVarArrayValue(ctx);
            if (IsUnwinding && !TryResumeAt(134223352)) {
                return;
            }

            // Fetching: 0
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R4 + 1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
        StartFor0:
            // Fetching: 1
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Cast16To32:
            ctx.R1 = 8;
            // Like the reset loop, the bound is the entry's halfword at offset 8, reread on every
            // pass.
            ctx.R0 = (uint)SignedHalfword(ctx.R5 + ctx.R1, 3690126322u);
            // UpdateFlags CmpRegister 2
            {
                uint op1 = ctx.R4;
                uint op2 = ctx.R0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = op1 >= op2;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            if (ctx.N != ctx.V) {
                // Fetching: 0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Loop0Updt;
            }

            // Fetching: 2
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint sp2 = ctx.R13;
            // PopM:
            ctx.R4 = Read32(sp2 + 0, 1191200512u);
            ctx.R5 = Read32(sp2 + 4, 1191200512u);
            ctx.R6 = Read32(sp2 + 8, 1191200512u);
            ctx.R7 = Read32(sp2 + 12, 1191200512u);

            Cycles -= SequentialSaving(sp2, 4);
            ctx.R13 = sp2 + 4 * 4;
            uint sp3 = ctx.R13;
            // LoadWord:
            ctx.R0 = Read32(sp3, 3037771024u);
            ctx.R13 = sp3 + 4;
            uint jumpDest0 = ctx.R0;
            Cycles += JumpCycles(jumpDest0, (jumpDest0 & 1) != 0);
            if ((jumpDest0 & ~1u) != entryPoint) {
                // Targets from 134223298 up to 134223371 fall inside this function and raise
                // JumpError.
                if ((jumpDest0 & ~1u) - 134223298u < 74u) {
                    throw JumpError("ClearScriptVarArray", 134223370u, jumpDest0);
                }
                IndirectJump(ctx, jumpDest0);
            }

            /*end recomp func ClearScriptVarArray*/
        }
        public static void GetScriptVarRef(RecompContext ctx) {
            uint entryPoint = ctx.R14 & ~1u;
            // Fetching: 1
            Cycles += 1 + ROMFetch(5, 2, 2, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }

            uint sp1 = ctx.R13;
            // PushM:
            uint spValue0 = sp1 - 2 * 4;
            Write32(spValue0, ctx.R4);
            Write32(spValue0 + 4, ctx.R14);

            Cycles -= SequentialSaving(spValue0, 2);
            ctx.R13 = sp1 - 2 * 4;
            // R3 is the destination pointer, and the function writes two words there.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Cast32To16:
            ctx.R2 = ctx.R2 << 16;
            // The index is the sign-extended third argument, R2.
            ctx.R1 = (uint)((int)ctx.R2 >> 16);
            ctx.R0 = 1023;
            // UpdateFlags CmpRegister 0
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint res = op1 - op2;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ res)) < 0;
            }
            // Indexes up to 1023 use the 134968212 table; others use 134950192, as in the loop
            // functions.
            if (ctx.Z || ctx.N != ctx.V) {
                // Fetching: 3
                Cycles += 3 + ROMFetch(4, 3, 3, 1, 2);
                ctx.R1 = ctx.R1 << (4 & 31);
                ctx.R0 = 134968212;
                ctx.R1 = ctx.R1 + ctx.R0;
                // The first output word is the address of the selected entry.
                Write32(ctx.R3, ctx.R1);
                ctx.R2 = 4;
                // Reads the signed halfword at offset 4 and adds 33557128 without scaling; for
                // example a halfword of -2 gives 33557126.
                ctx.R0 = (uint)SignedHalfword(ctx.R1 + ctx.R2, 406853696u);
                ctx.R1 = 33557128;
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint res = op1 + op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R0 = res;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Fetching: 2
                Cycles += 2 + ROMFetch(3, 2, 3, 0, 2);
                ctx.R1 = ctx.R1 << (4 & 31);
                ctx.R0 = 134950192;
                ctx.R1 = ctx.R1 + ctx.R0;
                Write32(ctx.R3, ctx.R1);
                ctx.R2 = 4;
                // Here the same halfword is multiplied by 4 and added to the caller's second
                // argument, so a halfword of 5 with R1 = 1000 yields 1020.
                ctx.R0 = (uint)SignedHalfword(ctx.R1 + ctx.R2, 404756512u);
                ctx.R0 = ctx.R0 << 2;
                {
                    uint op1 = ctx.R4;
                    uint op2 = ctx.R0;
                    uint res = op1 + op2;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (int)((op1 ^ res) & (op2 ^ res)) < 0;
                    ctx.R0 = res;
                }
            }

            // Fetching: 2
            Cycles += 2 + ROMFetch(0, 1, 1, 2, 0);
            // Both branches leave the second output word in R0, and it is stored just after the
            // entry address.
            Write32(ctx.R3 + 4, ctx.R0);
            uint sp2 = ctx.R13;
            // LoadWord:
            ctx.R4 = Read32(sp2 + 0, 1191200512u);
            ctx.R13 = sp2 + 4;
            uint sp3 = ctx.R13;
            // LoadWord:
            ctx.R0 = Read32(sp3, 758132016u);
            ctx.R13 = sp3 + 4;
            uint jumpDest0 = ctx.R0;
            Cycles += JumpCycles(jumpDest0, (jumpDest0 & 1) != 0);
            if ((jumpDest0 & ~1u) != entryPoint) {
                // Targets from 134223374 up to 134223447 fall inside this function and raise
                // JumpError.
                if ((jumpDest0 & ~1u) - 134223374u < 74u) {
                    throw JumpError("GetScriptVarRef", 134223442u, jumpDest0);
                }
                IndirectJump(ctx, jumpDest0);
            }

            /*end recomp func GetScriptVarRef*/
        }
    }
}
