/*
 * Reads a 32-bit selector through a two-step pointer chain. When the selector is at most 60, it
 * indexes a table of 4-byte entries and dispatches on the entry's value to one of 54 blocks, all
 * but the last of which call a single routine. Emulated registers live in the RecompContext: R14
 * is pushed on the emulated stack at entry and popped into R1 at exit. R0 carries the result, 3
 * from the last block and 0 from every other path that reaches the epilogue. Every emulated
 * instruction adds its cost to Scheduler.Cycles, but pending events are serviced only once, at
 * entry. An unmatched table entry raises SwitchError, and a popped return address that differs
 * from the caller's goes to JumpError or IndirectJump.
 */
namespace RecompiledFuncs;

using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Flags;
using static LibRecomp.CPUTiming;

public static partial class Funcs
{
    public static partial class Original {
        /// <summary>
        /// All input and output goes through ctx, so callers read the result from ctx.R0
        /// afterwards. ctx.R1 is overwritten on every path that reaches the epilogue, and ctx.R14
        /// is left holding the last return address set by a calling block, since nothing restores
        /// it.
        /// </summary>
        public static void sub_8028078(RecompContext ctx) {
        // Keeps the caller's return address with bit 0 cleared so the epilogue can tell a plain
        // return from any other popped value; for example, R14 = 1001 gives R14Orig = 1000, and a
        // popped 1000 or 1001 both count as a plain return.
        uint R14Orig = ctx.R14;
        R14Orig &= ~1u;
            // Charges the entry instructions, then services events if the cycle counter has
            // reached NextEvent; this is the only event check in the method, so cycles added later
            // wait for the next check elsewhere.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                     uint t;

                    // Push of R14: the old R13 is read into t first so the store and the new stack
                    // pointer use the same base. With R13 = 1000 the return address is written at
                    // 996 and R13 becomes 996; the pop in L55 reverses exactly this.
                    t = ctx.R13;
                    Memory.Write32(t - 4u, ctx.R14);
                    ctx.R13 = t - 4;
            }
        {
                uint t;
                uint left;
                uint right;

                // Pointer chain: R0 starts as a fixed address, the first Word call replaces it
                // with the 32-bit value found there, and the second reads the word 4 bytes past
                // that loaded pointer, so the selector is the field at offset 4 of whatever the
                // fixed location points to.
                ctx.R0 = 33796800;
                ctx.R0 = Word(ctx.R0, 675031100);
                ctx.R0 = Word(ctx.R0 + 4u, 3640711424);
                left = ctx.R0;
                // Unsigned compare of the selector with 60. Only Z, C and V are updated here, and
                // N keeps whatever it held before.
                right = 60u;
                t = left - right;
                ctx.Z = t == 0u;
                ctx.C = left >= right;
                // V is the signed-overflow rule for subtraction: it is set when the operands
                // differ in sign and the result's sign differs from left's.
                ctx.V = (int)((left ^ right) & (left ^ t)) < 0;
            }
            // !C || Z is the unsigned "lower or same" test, so selectors 0..60 go to the table.
            // For example, 60 gives C and Z both true and is taken; 61 gives C true and Z false
            // and skips to L54; a value with the top bit set is a large unsigned number and also
            // skips.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Out-of-range path: charges the untaken and taken branch costs, then leaves
                // through L54 so the method returns 0 without touching the table.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            // Cost of the table-lookup sequence that follows, charged before any of its steps run.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the index by 4 because each table entry is one 32-bit word; index 5 becomes
            // 20, and the largest allowed index, 60, becomes 240.
            ctx.R0 = ctx.R0 << 2;
            // Base address of the table; adding the scaled index gives the address of entry n.
            ctx.R1 = 134381720;
            {
                uint left;
                uint right;
                uint sum;

                left = ctx.R0;
                right = ctx.R1;
                // Entry address = base + 4·index; for index 5 that is 134381720 + 20 = 134381740.
                // With indexes capped at 60 the sum cannot wrap, so C stays clear.
                sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // Reads the table entry itself; the value left in R0 here is both the dispatch key
            // and, in most blocks, the R0 that the called routine receives.
            ctx.R0 = Word(ctx.R0, 2998973120);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is cleared before matching, so an odd entry and the even value below it select
            // the same block. Case values step by 6, except after L30, L40 and L42, where they
            // step by 8; those three blocks each run one more instruction to load R0 before their
            // call.
            switch (ctx.R0 & ~1u) {
                case 134381964: goto L0;
                case 134381970: goto L1;
                case 134381976: goto L2;
                case 134381982: goto L3;
                case 134381988: goto L4;
                case 134381994: goto L5;
                case 134382000: goto L6;
                case 134382006: goto L7;
                case 134382012: goto L8;
                case 134382018: goto L9;
                case 134382024: goto L10;
                case 134382030: goto L11;
                case 134382036: goto L12;
                case 134382042: goto L13;
                case 134382048: goto L14;
                case 134382054: goto L15;
                case 134382060: goto L16;
                case 134382066: goto L17;
                case 134382072: goto L18;
                case 134382078: goto L19;
                case 134382084: goto L20;
                case 134382090: goto L21;
                case 134382096: goto L22;
                case 134382102: goto L23;
                case 134382108: goto L24;
                case 134382114: goto L25;
                case 134382120: goto L26;
                case 134382126: goto L27;
                case 134382132: goto L28;
                case 134382138: goto L29;
                case 134382144: goto L30;
                case 134382152: goto L31;
                case 134382158: goto L32;
                case 134382164: goto L33;
                case 134382170: goto L34;
                case 134382176: goto L35;
                case 134382182: goto L36;
                case 134382188: goto L37;
                case 134382194: goto L38;
                case 134382200: goto L39;
                case 134382206: goto L40;
                case 134382214: goto L41;
                case 134382220: goto L42;
                case 134382228: goto L43;
                case 134382234: goto L44;
                case 134382240: goto L45;
                case 134382246: goto L46;
                case 134382252: goto L47;
                case 134382258: goto L48;
                case 134382264: goto L49;
                case 134382270: goto L50;
                case 134382276: goto L51;
                case 134382282: goto L52;
                case 134382288: goto L53;
                // An entry that matches none of the 54 cases throws, passing the method name, a
                // fixed address and the raw entry. The stack slot pushed at entry is not popped on
                // this path.
                default: throw SwitchError("sub_8028078", 134381710, ctx.R0);
            }

            L0: {
                // Each calling block charges its own instructions first: the two before the call,
                // then the call itself.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is the block's case value plus 5 (6-byte blocks) or plus 7
                // (8-byte blocks), with bit 0 set. Here 134381964 + 5 = 134381969.
                ctx.R14 = 134381969;
                // No register is set up for this call, so the callee receives R0 equal to the
                // table entry read above and R1 equal to the table base.
                Funcs.sub_8029B34(ctx);
                // During an unwind, the method asks to resume at the return address with bit 0
                // cleared (134381968 here). If TryResumeAt refuses, the method returns at once,
                // skipping L54 and the epilogue, so R13 stays 4 below its entry value.
                if (IsUnwinding && !TryResumeAt(134381968)) {
                    return;
                }
                // Charges the jump to the shared exit. Whatever the callee left in R0 is
                // discarded, because L54 sets R0 to 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L1: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Same rule as L0: case 134381970 + 5 gives 134381975, and the resume address is
                // 134381974.
                ctx.R14 = 134381975;
                Funcs.sub_8029AD8(ctx);
                if (IsUnwinding && !TryResumeAt(134381974)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L2: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381981;
                // Calling blocks differ only in the return address and the routine called. The
                // cycle charges are identical, so a change to one block's timing must be repeated
                // in each.
                Funcs.sub_8029AF4(ctx);
                if (IsUnwinding && !TryResumeAt(134381980)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L3: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381987;
                Funcs.sub_8029A88(ctx);
                if (IsUnwinding && !TryResumeAt(134381986)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L4: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381993;
                Funcs.sub_8029AB0(ctx);
                if (IsUnwinding && !TryResumeAt(134381992)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L5: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134381999;
                Funcs.sub_80297B8(ctx);
                if (IsUnwinding && !TryResumeAt(134381998)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L6: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382005;
                Funcs.sub_80297D4(ctx);
                if (IsUnwinding && !TryResumeAt(134382004)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L7: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382011;
                Funcs.sub_8029884(ctx);
                if (IsUnwinding && !TryResumeAt(134382010)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L8: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382017;
                Funcs.sub_8029944(ctx);
                if (IsUnwinding && !TryResumeAt(134382016)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L9: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382023;
                Funcs.sub_80299AC(ctx);
                if (IsUnwinding && !TryResumeAt(134382022)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L10: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382029;
                Funcs.sub_80299D8(ctx);
                if (IsUnwinding && !TryResumeAt(134382028)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L11: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382035;
                // The callee's effect on ctx.R1 and ctx.R13 carries into the epilogue, which pops
                // relative to whatever R13 holds when control returns here.
                Funcs.sub_8029A6C(ctx);
                if (IsUnwinding && !TryResumeAt(134382034)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L12: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382041;
                Funcs.sub_8029A18(ctx);
                if (IsUnwinding && !TryResumeAt(134382040)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L13: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382047;
                Funcs.sub_80295A8(ctx);
                if (IsUnwinding && !TryResumeAt(134382046)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L14: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382053;
                Funcs.sub_8029668(ctx);
                if (IsUnwinding && !TryResumeAt(134382052)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L15: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382059;
                Funcs.sub_8029684(ctx);
                if (IsUnwinding && !TryResumeAt(134382058)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L16: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382065;
                Funcs.sub_8029740(ctx);
                if (IsUnwinding && !TryResumeAt(134382064)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L17: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382071;
                Funcs.sub_80295D8(ctx);
                if (IsUnwinding && !TryResumeAt(134382070)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L18: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382077;
                Funcs.sub_802979C(ctx);
                if (IsUnwinding && !TryResumeAt(134382076)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L19: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382083;
                Funcs.sub_8029358(ctx);
                if (IsUnwinding && !TryResumeAt(134382082)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L20: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382089;
                Funcs.sub_8029374(ctx);
                if (IsUnwinding && !TryResumeAt(134382088)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L21: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382095;
                Funcs.sub_802939C(ctx);
                if (IsUnwinding && !TryResumeAt(134382094)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L22: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382101;
                Funcs.sub_80293D8(ctx);
                if (IsUnwinding && !TryResumeAt(134382100)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L23: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382107;
                Funcs.sub_80293F4(ctx);
                if (IsUnwinding && !TryResumeAt(134382106)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L24: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382113;
                Funcs.sub_802955C(ctx);
                if (IsUnwinding && !TryResumeAt(134382112)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L25: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382119;
                Funcs.sub_80292A4(ctx);
                if (IsUnwinding && !TryResumeAt(134382118)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L26: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382125;
                Funcs.sub_80292EC(ctx);
                if (IsUnwinding && !TryResumeAt(134382124)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L27: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382131;
                Funcs.sub_802933C(ctx);
                if (IsUnwinding && !TryResumeAt(134382130)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L28: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382137;
                Funcs.sub_802958C(ctx);
                if (IsUnwinding && !TryResumeAt(134382136)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L29: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382143;
                Funcs.sub_8029208(ctx);
                if (IsUnwinding && !TryResumeAt(134382142)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L30: {
                uint t;

                // Three instruction fetches instead of two because this block loads an argument
                // before the call, which is why its case value is 8 below the next one.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Passes 1 in R0 to sub_8028DE8 instead of the table entry; Logical updates only N
                // and Z, leaving C and V from the earlier add.
                t = 1u;
                (ctx.N, ctx.Z) = Logical(t);
                ctx.R0 = t;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 8-byte block, so the return address is 134382144 + 7 = 134382151 and a resume
                // during unwinding targets 134382150.
                ctx.R14 = 134382151;
                // sub_8028DE8 is also the target of L40 and L42; the three blocks differ only in
                // the R0 value passed (1, 10, 25) and in their return addresses.
                Funcs.sub_8028DE8(ctx);
                if (IsUnwinding && !TryResumeAt(134382150)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L31: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382157;
                Funcs.sub_8028F80(ctx);
                if (IsUnwinding && !TryResumeAt(134382156)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L32: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382163;
                Funcs.sub_8028FC0(ctx);
                if (IsUnwinding && !TryResumeAt(134382162)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L33: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382169;
                Funcs.sub_8028FDC(ctx);
                if (IsUnwinding && !TryResumeAt(134382168)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L34: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382175;
                Funcs.sub_80290D4(ctx);
                if (IsUnwinding && !TryResumeAt(134382174)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L35: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382181;
                Funcs.sub_80290F0(ctx);
                if (IsUnwinding && !TryResumeAt(134382180)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L36: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382187;
                Funcs.sub_80291AC(ctx);
                if (IsUnwinding && !TryResumeAt(134382186)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L37: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382193;
                Funcs.sub_8029044(ctx);
                if (IsUnwinding && !TryResumeAt(134382192)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L38: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382199;
                Funcs.sub_8028CFC(ctx);
                if (IsUnwinding && !TryResumeAt(134382198)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L39: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382205;
                Funcs.sub_8028D4C(ctx);
                if (IsUnwinding && !TryResumeAt(134382204)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L40: {
                uint t;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same call as L30 but with 10 in R0; the return address is 134382206 + 7.
                t = 10u;
                (ctx.N, ctx.Z) = Logical(t);
                ctx.R0 = t;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382213;
                Funcs.sub_8028DE8(ctx);
                if (IsUnwinding && !TryResumeAt(134382212)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L41: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382219;
                Funcs.sub_8028E08(ctx);
                if (IsUnwinding && !TryResumeAt(134382218)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L42: {
                uint t;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same call as L30 and L40 but with 25 in R0; the return address is 134382220 + 7.
                t = 25u;
                (ctx.N, ctx.Z) = Logical(t);
                ctx.R0 = t;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382227;
                Funcs.sub_8028DE8(ctx);
                if (IsUnwinding && !TryResumeAt(134382226)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L43: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382233;
                Funcs.sub_8028E24(ctx);
                if (IsUnwinding && !TryResumeAt(134382232)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L44: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382239;
                Funcs.sub_8028E54(ctx);
                if (IsUnwinding && !TryResumeAt(134382238)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L45: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382245;
                Funcs.sub_8028E84(ctx);
                if (IsUnwinding && !TryResumeAt(134382244)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L46: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382251;
                Funcs.sub_8028EAC(ctx);
                if (IsUnwinding && !TryResumeAt(134382250)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L47: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382257;
                Funcs.sub_8028ED4(ctx);
                if (IsUnwinding && !TryResumeAt(134382256)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L48: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382263;
                Funcs.sub_8028F04(ctx);
                if (IsUnwinding && !TryResumeAt(134382262)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L49: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382269;
                Funcs.sub_8028F30(ctx);
                if (IsUnwinding && !TryResumeAt(134382268)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L50: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382275;
                Funcs.sub_8028F58(ctx);
                if (IsUnwinding && !TryResumeAt(134382274)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L51: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382281;
                Funcs.sub_8028BF0(ctx);
                if (IsUnwinding && !TryResumeAt(134382280)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L52: {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134382287;
                // The called routine's name is used as it stands; the block follows the same call,
                // resume and exit pattern as the others.
                Funcs.ExitFriendRescueCounterMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134382286)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L54;
            }
            L53: {
                uint t;

                // The only block with no call: it sets R0 and goes straight to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Selects result 3 for this table entry; N and Z follow the value, and C and V are
                // left from the earlier add.
                t = 3u;
                (ctx.N, ctx.Z) = Logical(t);
                ctx.R0 = t;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Jumps past L54 so the 3 in R0 is not overwritten with 0.
                goto L55;
            }
            L54: {
                uint t;

                // Shared exit for the out-of-range selector and every calling block: one fetch is
                // charged, then R0 is set to 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Result 0; Logical sets N and Z from this value, so callers that test flags see a
                // zero result.
                t = 0u;
                (ctx.N, ctx.Z) = Logical(t);
                ctx.R0 = t;
            }
            L55: {
                uint t;
                uint address;
                uint value;

                // Pop of the saved return address: the cost covers one data read and the fetches
                // for the return.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                t = ctx.R13;
                address = t;
                // Reads the word pushed at entry; with R13 = 996 it reads address 996, and the
                // next step puts R13 back to 1000, its value on entry.
                value = Memory.Read32(address, 0);
                // The popped address goes to R1, not R0, so the result already in R0 is kept.
                ctx.R1 = value;
                ctx.R13 = t + 4;
                value = ctx.R1;
                // Jump cost depends on the target and on its bit 0, which is passed separately
                // from the address.
                Scheduler.Cycles += CPUTiming.JumpCycles(value, (value & 1u) != 0);
                // When the popped address, with bit 0 cleared, equals the caller's saved R14Orig,
                // nothing more is done and the C# method simply returns to its caller.
                if ((value & ~1u) != R14Orig) {
                    // Unsigned window test: targets from 134381690 up to 134381690 + 607 give a
                    // difference below 608 and raise JumpError; a target below the start wraps to
                    // a huge difference and is not caught. For example, 134381700 gives 10 and
                    // throws.
                    if (((value & ~1u) - 134381690) < 608) {
                        throw JumpError("sub_8028078", 134382296, value);
                    }
                    // Any other differing target is handed to IndirectJump with the current ctx,
                    // after R13 has been restored and R0 holds the result.
                    IndirectJump(ctx, value);
                }
            }
        }
    }
}
