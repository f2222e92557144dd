/*
 * Sets up one entry in a table of 452-byte records from a descriptor pointed to by R1, working on
 * an ARM-style register context and charging cycles to Scheduler as it goes. It first settles a
 * kind value in R4, replacing it with a value derived from script variables 40, 41 and 39 when the
 * descriptor's kind byte is 26. It then picks a slot: the index passed in R0 if it is
 * non-negative, otherwise a result from GroundObject_Find for kinds 13 and 14, otherwise the first
 * of 16 entries whose halfword at offset 6 is -1. With no slot it returns -1 in R0. Otherwise it
 * logs the call, fills the entry from the descriptor and a 4-byte-per-kind table, calls
 * GetCurrentDungeonBounds, InitActionWithParams and SetPredefinedScript (plus sub_80A75CC for a
 * previously free entry) on parts of it, and returns the slot index. Every call is followed by a
 * Recomp.IsUnwinding check, and the epilogue restores R4-R10 before returning through the saved
 * link value.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its inputs in ctx: R0 is a slot index (negative to ask for one), R1 the descriptor
        /// pointer, R2 and R3 two extra values, and R14 the return address; the result comes back
        /// in R0.
        /// </summary>
        public static void GroundObject_Add(RecompContext ctx) {
            // The link value with bit 0 cleared is kept so the epilogue can tell a plain return,
            // where the popped target equals it, from any other target, which is either rejected
            // or routed through Recomp.IndirectJump.
            uint prevFunc_134921606 = ctx.R14 & ~1U;
            // Entry charge; once the cycle total reaches Scheduler.NextEvent, pending events are
            // handled before any work is done, the same check the slot search repeats on each
            // pass.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // PUSH R4-R7,LR
            uint r13_105 = ctx.R13;
            // R4-R7 and the link value are stored at ascending addresses below the old stack top,
            // with R4 lowest and LR at offset 16, matching the pop order in block_99.
            uint r13_136 = r13_105 - 20;
            Write32(r13_136, ctx.R4);
            Write32(r13_136 + 4, ctx.R5);
            Write32(r13_136 + 8, ctx.R6);
            Write32(r13_136 + 12, ctx.R7);
            Write32(r13_136 + 16, ctx.R14);
            // Five consecutive word stores; the cycle total is reduced by whatever
            // SequentialSaving reports for that run.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_136, 5);
            ctx.R13 = r13_136;
            // R8-R10 are saved by moving them through R5-R7 into a second pushed group of three.
            // After this R8 holds the descriptor pointer, R10 the sign-extended R2 value and R9
            // the sign-extended R3 value. block_99 pops the group back into R8-R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint r13_1646 = ctx.R13;
            uint r13_1656 = r13_1646 - 12;
            Write32(r13_1656, ctx.R5);
            Write32(r13_1656 + 4, ctx.R6);
            Write32(r13_1656 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1656, 3);
            ctx.R13 = r13_1656;
            // Reserves 20 bytes. The words at offsets 0-12 carry stack arguments for Log and
            // InitActionWithParams, and offset 16 holds the flag recording whether the chosen
            // entry was free.
            ctx.R13 = ctx.R13 - 20;
            // R8 keeps the descriptor pointer for the rest of the function, because R1 is reused
            // as a scratch and argument register.
            ctx.R8 = ctx.R1;
            // Each left shift followed by an arithmetic right shift sign-extends the low bits: 16
            // bits for R0 and R2, 8 bits for R3. For example R0 = 0x0001FFFF becomes 0xFFFF0000
            // and then 0xFFFFFFFF, so R7 = -1. R3 = 0x80 gives R9 = -128.
            ctx.R0 = ctx.R0 << 16;
            ctx.R7 = (uint)((int) ctx.R0 >> 16);
            ctx.R2 = ctx.R2 << 16;
            ctx.R2 = (uint)((int) ctx.R2 >> 16);
            ctx.R10 = ctx.R2;
            ctx.R3 = ctx.R3 << 24;
            ctx.R3 = (uint)((int) ctx.R3 >> 24);
            ctx.R9 = ctx.R3;
            // R4 takes the descriptor's first byte as the kind. Only kind 26 enters the
            // script-variable branch; any other value goes to block_16 unchanged.
            ctx.R4 = Read8(ctx.R1, 3507933462);
            uint val_1 = ctx.R4;
            uint val_2 = 26;
            uint val_3 = val_1 - val_2;
            ctx.Z = val_3 == 0;
            ctx.C = val_1 >= val_2;
            ctx.V = ((int)((val_1 ^ val_2) & (val_1 ^ val_3)) < 0);

            // Any kind other than 26 pays only the branch cost here.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Kind 26: script variable 40 is read by calling GetScriptVarValue with R0 = 0 and
                // R1 = 40, and the result comes back in R0.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0;
                uint val_12 = 40;
                ctx.N = ((int)val_12) < 0;
                ctx.Z = val_12 == 0;
                ctx.R1 = val_12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080ABDB5;
                Funcs.GetScriptVarValue(ctx);
                // If the callee began an unwind and this frame cannot resume just after the call,
                // the function returns at once and leaves its pushed frame and registers as they
                // are. Every call below repeats this check with its own resume point.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABDB4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val_24 = ctx.R0;
                uint val_25 = 1;
                uint val_26 = val_24 - val_25;
                ctx.N = ((int)val_26) < 0;
                ctx.Z = val_26 == 0;
                ctx.C = val_24 >= val_25;
                ctx.V = ((int)((val_24 ^ val_25) & (val_24 ^ val_26)) < 0);
                // The signed test is true only when variable 40 is greater than 1. For 1 or less,
                // negatives included, the kind becomes 27 and variables 41 and 39 are not read.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = 27;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0;
                uint val_42 = 41;
                ctx.N = ((int)val_42) < 0;
                ctx.Z = val_42 == 0;
                ctx.R1 = val_42;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080ABDC5;
                // Variable 41 decides the offset. A non-zero result v gives kind v + 43, so 2
                // gives 45. Zero falls into the branch that reads variable 39 instead.
                Funcs.GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABDC4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val_52 = ctx.R0;
                uint val_53 = 0;
                uint val_54 = val_52 - val_53;
                ctx.Z = val_54 == 0;
                ctx.C = val_52 >= val_53;
                ctx.V = ((int)((val_52 ^ val_53) & (val_52 ^ val_54)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    uint val_60 = 39;
                    ctx.N = ((int)val_60) < 0;
                    ctx.Z = val_60 == 0;
                    ctx.R1 = val_60;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080ABDD1;
                    Funcs.GetScriptVarValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABDD0)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Variable 39's value is offset by 28, so 3 gives kind 31, and the path then
                    // joins block_18.
                    ctx.R0 = ctx.R0 + 28;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_18;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 43;
            block_18:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Sign-extends the computed kind from 16 bits into R4, so only its low halfword
                // survives; for example 0x10005 becomes 5.
                ctx.R0 = ctx.R0 << 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
            }
        block_16:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R6 points at the kind's 4-byte record in a fixed table, so kind 27 gives offset 108.
            // Later steps read the halfword at R6+0 and the bytes at R6+2 and R6+3.
            ctx.R1 = ctx.R4 << 2;
            ctx.R0 = 135392544;
            ctx.R6 = ctx.R1 + ctx.R0;
            uint val_163 = ctx.R7;
            uint val_164 = 0;
            uint val_165 = val_163 - val_164;
            ctx.N = ((int)val_165) < 0;
            ctx.V = ((int)((val_163 ^ val_164) & (val_163 ^ val_165)) < 0);
            // A non-negative index from R0 (now in R7) is used directly as the slot, without a
            // search or a free check. Only a negative index goes through the lookup and the search
            // below.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val_169 = ctx.R4;
                uint val_170 = 14;
                uint val_171 = val_169 - val_170;
                ctx.N = ((int)val_171) < 0;
                ctx.Z = val_171 == 0;
                ctx.V = ((int)((val_169 ^ val_170) & (val_169 ^ val_171)) < 0);
                // GroundObject_Find runs only for kinds 13 and 14. Kinds above 14 fail this test
                // and kinds below 13 fail the next one.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint val_178 = ctx.R4;
                    uint val_179 = 13;
                    uint val_180 = val_178 - val_179;
                    ctx.N = ((int)val_180) < 0;
                    ctx.V = ((int)((val_178 ^ val_179) & (val_178 ^ val_180)) < 0);
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint val_184 = ctx.R4;
                        uint val_185 = 0;
                        // Adding zero copies the kind into R0 as GroundObject_Find's argument, and
                        // the result replaces the negative index in R7.
                        uint val_186 = val_184 + val_185;
                        ctx.N = ((int)val_186) < 0;
                        ctx.Z = val_186 == 0;
                        ctx.C = val_186 < val_184;
                        ctx.V = ((int)((val_184 ^ val_186) & (val_185 ^ val_186)) < 0);
                        ctx.R0 = val_186;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080ABDF3;
                        Funcs.GroundObject_Find(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABDF2)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = ctx.R0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint val_190 = ctx.R7;
                uint val_191 = 0;
                uint val_192 = val_190 - val_191;
                ctx.N = ((int)val_192) < 0;
                ctx.V = ((int)((val_190 ^ val_191) & (val_190 ^ val_192)) < 0);
                // A non-negative index from GroundObject_Find is used as the slot. A negative one,
                // or a kind that skipped the call, starts the free-entry search.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    ctx.R3 = 0;
                    // R5 is loaded with the base of the entry array. An entry counts as free when
                    // its signed halfword at offset 6 equals -1, and 0 - 1 = 0xFFFFFFFF is built
                    // to match the sign-extended load.
                    ctx.R0 = 50338696;
                    ctx.R5 = Loads.Word(ctx.R0, 1579769385);
                    ctx.R0 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 1111507520);
                    ctx.R0 = 1;
                    ctx.R0 = 0 - ctx.R0;
                    uint val_200 = ctx.R1 - ctx.R0;
                    ctx.Z = val_200 == 0;
                    // Entry 0 is checked before the loop, so a free first entry is taken with R7 =
                    // 0 without entering the loop.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R7 = 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_30;
                    }
                    // Walks entries 1 to 15. R3 counts up as a sign-extended halfword while R5
                    // advances by 226 << 1 = 452 bytes, the same entry size used in block_30. The
                    // event check inside keeps scheduled events running during the walk.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R3 + 1;
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R3 = (uint)((int)ctx.R0 >> 16);
                        ctx.R1 = 226;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R5 = ctx.R5 + ctx.R1;
                        uint val_210 = ctx.R3;
                        uint val_211 = 15;
                        uint val_212 = val_210 - val_211;
                        ctx.N = ((int)val_212) < 0;
                        ctx.Z = val_212 == 0;
                        ctx.V = ((int)((val_210 ^ val_211) & (val_210 ^ val_212)) < 0);
                        // Once R3 passes 15, all 16 entries have been checked. The loop then exits
                        // with R7 still negative, and block_25 turns that into a -1 result.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto block_25;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R2 = 6;
                        // The free test is reloaded for the entry R5 now points at, using the same
                        // -1 comparison as entry 0.
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1111507520);
                        ctx.R0 = 1;
                        ctx.R0 = 0 - ctx.R0;
                        uint val_220 = ctx.R1 - ctx.R0;
                        ctx.Z = val_220 == 0;
                        // The first free entry ends the loop, and its index becomes the slot in
                        // R7.
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = ctx.R3;
                block_25:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint val_230 = ctx.R7;
                    uint val_231 = 0;
                    uint val_232 = val_230 - val_231;
                    ctx.N = ((int)val_232) < 0;
                    ctx.V = ((int)((val_230 ^ val_231) & (val_230 ^ val_232)) < 0);
                    // A negative R7 means no slot was found. R0 is set to 0 - 1 = -1 and control
                    // goes straight to the epilogue, with no entry written and no further calls.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        uint val_240 = ctx.R0;
                        uint val_241 = 0;
                        uint val_242 = val_241 - val_240;
                        ctx.N = ((int)val_242) < 0;
                        ctx.Z = val_242 == 0;
                        ctx.C = val_241 >= val_240;
                        ctx.V = ((int)((val_241 ^ val_240) & (val_241 ^ val_242)) < 0);
                        ctx.R0 = val_242;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_99;
                    }
                }
            }
        block_30:
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 4, 7, 2, 5);
            // The entry address is the array base plus R7 * 452, built from shifts and adds: R7*8
            // - R7 = 7*R7, then << 4 gives 112*R7, + R7 gives 113*R7, and << 2 gives 452*R7. For
            // R7 = 2 the offset is 904.
            ctx.R1 = 50338696;
            ctx.R0 = ctx.R7 << 3;
            ctx.R0 = ctx.R0 - ctx.R7;
            ctx.R0 = ctx.R0 << 4;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = Loads.Word(ctx.R1, 1226197270);
            ctx.R5 = ctx.R1 + ctx.R0;
            ctx.R1 = 135365704;
            // Log gets R0 = 0, a fixed R1, R2 = slot and R3 = kind. Four more values go in the
            // reserved stack words: the descriptor's first byte, the record's signed halfword, and
            // the sign-extended R10 and R9 values.
            ctx.R3 = ctx.R8;
            ctx.R0 = Read8(ctx.R3, 570434048);
            Write32(ctx.R13, ctx.R0);
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 1179862611);
            Write32(ctx.R13 + 4, ctx.R0);
            ctx.R3 = ctx.R10;
            Write32(ctx.R13 + 8, ctx.R3);
            ctx.R0 = ctx.R9;
            Write32(ctx.R13 + 12, ctx.R0);
            ctx.R0 = 0;
            ctx.R2 = ctx.R7;
            uint val_250 = ctx.R4;
            uint val_251 = 0;
            uint val_252 = val_250 + val_251;
            ctx.N = ((int)val_252) < 0;
            ctx.Z = val_252 == 0;
            ctx.C = val_252 < val_250;
            ctx.V = ((int)((val_250 ^ val_252) & (val_251 ^ val_252)) < 0);
            ctx.R3 = val_252;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080ABE71;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080ABE70)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // The free test must run before the halfword at offset 6 is overwritten with the kind
            // below. Its result, 1 if that halfword was -1 and 0 otherwise, is saved at stack
            // offset 16 and later decides whether offsets 288-312 are initialised and whether
            // sub_80A75CC runs.
            ctx.R2 = 0;
            ctx.R3 = 6;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1111507520);
            ctx.R0 = 1;
            ctx.R0 = 0 - ctx.R0;
            uint val_276 = ctx.R1 - ctx.R0;
            ctx.Z = val_276 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 3, 3, 3, 0);
            Write32(ctx.R13 + 16, ctx.R2);
            // Stores the slot, kind and the two sign-extended values into the entry at offsets 4,
            // 6 and 8 as halfwords and at offset 10 as a byte.
            Write16(ctx.R5 + 4, (ushort)ctx.R7);
            Write16(ctx.R5 + 6, (ushort)ctx.R4);
            ctx.R0 = ctx.R10;
            Write16(ctx.R5 + 8, (ushort)ctx.R0);
            ctx.R1 = ctx.R9;
            Write8(ctx.R5 + 10, (byte)ctx.R1);
            // The record's first halfword minus one picks the word for entry offset 284. The
            // comparison is unsigned, so a halfword of 0 wraps to 0xFFFFFFFF and, like any result
            // above 14, goes to block_60. Halfwords 1 to 15 map to indices 0 to 14.
            ctx.R0 = Loads.Halfword(ctx.R6, 67109888);
            ctx.R0 = ctx.R0 - 1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int) ctx.R0 >> 16);
            uint val_282 = ctx.R0;
            uint val_283 = 14;
            uint val_284 = val_282 - val_283;
            ctx.Z = val_284 == 0;
            ctx.C = val_282 >= val_283;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_60;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The index times 4 selects a word from a fixed table. That word, with bit 0 cleared,
            // must equal one of the block addresses below, or Recomp.SwitchError is thrown.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134921908;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0);
            uint val_356 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            switch (val_356 & ~1U) {
                case 0x080ABEF0: goto block_41;
                case 0x080ABEFA: goto block_42;
                case 0x080ABF06: goto block_43;
                case 0x080ABF12: goto block_44;
                case 0x080ABF1E: goto block_45;
                case 0x080ABF2C: goto block_46;
                case 0x080ABF3C: goto block_47;
                case 0x080ABF46: goto block_48;
                case 0x080ABF54: goto block_49;
                case 0x080ABF5E: goto block_50;
                case 0x080ABF68: goto block_51;
                case 0x080ABF72: goto block_52;
                case 0x080ABF7C: goto block_53;
                default: throw Recomp.SwitchError("GroundObject_Add", 0x080ABEA4, val_356);
            }
        // Each case leaves R1 = entry + (142 << 1) = entry + 284 and a case-specific value in R0
        // for the single store at block_61; this case stores 0.
        block_41:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = 142;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R5 + ctx.R2;
            ctx.R0 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        // Stores 128 << 10 = 131072.
        block_42:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R3 = 142;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R5 + ctx.R3;
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        // Stores 128 << 11 = 262144.
        block_43:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = 142;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R5 + ctx.R0;
            ctx.R0 = 128;
            ctx.R0 = ctx.R0 << 11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        // Stores 131 << 18 = 34340864.
        block_44:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R2 = 142;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R5 + ctx.R2;
            ctx.R0 = 131;
            ctx.R0 = ctx.R0 << 18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_45:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R3 = 142;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R5 + ctx.R3;
            ctx.R0 = 571211776;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_46:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 142;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R5 + ctx.R0;
            ctx.R0 = 536936448;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_47:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = 142;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R5 + ctx.R2;
            ctx.R0 = 5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_48:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R3 = 142;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R5 + ctx.R3;
            ctx.R0 = 570425732;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        // R0 still holds 284 from the offset calculation, so this case stores 284 + 104 = 388.
        block_49:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 142;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R5 + ctx.R0;
            ctx.R0 = ctx.R0 + 104;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_50:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = 142;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R5 + ctx.R2;
            ctx.R0 = 68;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_51:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R3 = 142;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R5 + ctx.R3;
            ctx.R0 = 132;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        // As in block_49, the value reuses the offset: 284 + 100 = 384.
        block_52:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 142;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R5 + ctx.R0;
            ctx.R0 = ctx.R0 + 100;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        block_53:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R2 = 142;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R5 + ctx.R2;
            ctx.R0 = 33554628;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_61;
        // Handles record halfwords outside 1 to 15 and writes to the same offset 284.
        block_60:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
            ctx.R3 = 142;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R5 + ctx.R3;
            ctx.R0 = 33554821;
        block_61:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            // Writes the chosen word at entry offset 284, which sub_80A75CC later receives as an
            // argument.
            Write32(ctx.R1, ctx.R0);
            // Chooses where two bytes come from. If the record's byte at offset 2 is zero, the
            // descriptor's bytes at offsets 2 and 3 are used; otherwise the record's own bytes at
            // 2 and 3 are used. Each byte is shifted left by 11 (3 gives 6144) and stored at entry
            // offsets 12 and 16.
            ctx.R0 = Read8(ctx.R6 + 2, 3506950407);
            uint val_459 = ctx.R0;
            ctx.Z = val_459 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R1 = ctx.R8;
                ctx.R0 = Read8(ctx.R1 + 2, 1625841896);
                ctx.R0 = ctx.R0 << 11;
                Write32(ctx.R5 + 12, ctx.R0);
                ctx.R0 = Read8(ctx.R1 + 3, 25493893);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_65;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
            ctx.R0 = Read8(ctx.R6 + 2, 1625841896);
            ctx.R0 = ctx.R0 << 11;
            Write32(ctx.R5 + 12, ctx.R0);
            ctx.R0 = Read8(ctx.R6 + 3, 1630036264);
        block_65:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 3, 5, 3, 2);
            ctx.R0 = ctx.R0 << 11;
            Write32(ctx.R5 + 16, ctx.R0);
            // Offsets 20 and 24 receive the halves of offsets 12 and 16, rounded toward zero.
            // Adding the sign bit before the arithmetic shift makes -3 become -1 instead of -2,
            // while 6144 simply gives 3072.
            ctx.R0 = Loads.Word(ctx.R5 + 12, 406853696);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int) ctx.R0 >> 1);
            Write32(ctx.R5 + 20, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5 + 16, 406853696);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = (uint)((int) ctx.R0 >> 1);
            Write32(ctx.R5 + 24, ctx.R0);
            ctx.R2 = ctx.R8;
            // Copies the descriptor's byte at offset 1 to entry offset 28. R2 then points at
            // descriptor offset 4 and R4 at entry offset 32 for the two similar blocks below.
            ctx.R0 = Read8(ctx.R2 + 1, 839135748);
            Write8(ctx.R5 + 28, (byte)ctx.R0);
            ctx.R2 = ctx.R2 + 4;
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 32;
            // If bit 2 (value 4) of descriptor byte 6 is clear, entry offset 32 is set to
            // descriptor byte 4 << 11, plus 1024 (128 << 3) when bit 1 of byte 6 is set. For byte
            // 4 = 3 that gives 6144 or 7168. With bit 2 set, offset 32 is not written here.
            ctx.R1 = Read8(ctx.R2 + 2, 1074282504);
            ctx.R0 = 4;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint val_498 = ctx.R0;
            ctx.Z = val_498 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                ctx.R3 = ctx.R8;
                ctx.R0 = Read8(ctx.R3 + 4, 1647010347);
                ctx.R3 = ctx.R0 << 11;
                Write32(ctx.R5 + 32, ctx.R3);
                ctx.R1 = Read8(ctx.R2 + 2, 1074282504);
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint val_1065 = ctx.R0;
                ctx.Z = val_1065 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R1 = 128;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    Write32(ctx.R5 + 32, ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Applies the same rule to the next field: descriptor byte 7 supplies the flags, byte
            // 5 supplies the value, and the result goes to entry offset 36.
            ctx.R1 = Read8(ctx.R2 + 3, 1074282504);
            ctx.R0 = 4;
            ctx.R0 = ctx.R0 & ctx.R1;
            uint val_532 = ctx.R0;
            ctx.Z = val_532 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                ctx.R0 = Read8(ctx.R2 + 1, 1617125475);
                ctx.R3 = ctx.R0 << 11;
                Write32(ctx.R4 + 4, ctx.R3);
                ctx.R1 = Read8(ctx.R2 + 3, 1074282504);
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint val_550 = ctx.R0;
                ctx.Z = val_550 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                    ctx.R2 = 128;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R0 = ctx.R3 + ctx.R2;
                    Write32(ctx.R4 + 4, ctx.R0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Runs only for an entry that was free before this call. It copies offset 28 to offset
            // 288, derives four values from offsets 32 and 36 and their halves at 20 and 24, and
            // zeroes offsets 308 and 312.
            ctx.R3 = Loads.Word(ctx.R13 + 16, 3492335656);
            uint val_560 = ctx.R3;
            ctx.Z = val_560 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(15, 6, 10, 5, 5);
                ctx.R1 = Read8(ctx.R5 + 28, 5374034);
                ctx.R2 = 144;
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = ctx.R5 + ctx.R2;
                ctx.R3 = 0;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = 146;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R5 + ctx.R0;
                // Offsets 292 and 300 get the word at 32 minus and plus the half at 20, so 6144
                // and 3072 give 3072 and 9216. Offsets 296 and 304 do the same with 36 and 24.
                ctx.R0 = Loads.Word(ctx.R5 + 32, 440408640);
                ctx.R1 = Loads.Word(ctx.R5 + 20, 1611685904);
                ctx.R0 = ctx.R0 - ctx.R1;
                Write32(ctx.R2, ctx.R0);
                ctx.R1 = 150;
                ctx.R1 = ctx.R1 << 1;
                ctx.R2 = ctx.R5 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R5 + 32, 406853696);
                ctx.R1 = Loads.Word(ctx.R5 + 20, 1611685904);
                ctx.R0 = ctx.R0 + ctx.R1;
                Write32(ctx.R2, ctx.R0);
                ctx.R0 = 148;
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R5 + ctx.R0;
                ctx.R0 = Loads.Word(ctx.R5 + 36, 440408640);
                ctx.R1 = Loads.Word(ctx.R5 + 24, 1611685904);
                ctx.R0 = ctx.R0 - ctx.R1;
                Write32(ctx.R2, ctx.R0);
                ctx.R1 = 152;
                ctx.R1 = ctx.R1 << 1;
                ctx.R2 = ctx.R5 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R5 + 36, 406853696);
                ctx.R1 = Loads.Word(ctx.R5 + 24, 1611685904);
                ctx.R0 = ctx.R0 + ctx.R1;
                Write32(ctx.R2, ctx.R0);
                ctx.R2 = 154;
                ctx.R2 = ctx.R2 << 1;
                ctx.R1 = ctx.R5 + ctx.R2;
                ctx.R2 = ctx.R2 + 4;
                ctx.R0 = ctx.R5 + ctx.R2;
                Write32(ctx.R0, ctx.R3);
                Write32(ctx.R1, ctx.R3);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // GetCurrentDungeonBounds receives pointers to entry offsets 40 and 48.
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + 40;
            ctx.R1 = ctx.R5;
            uint val_600 = ctx.R1;
            uint val_601 = 48;
            uint val_602 = val_600 + val_601;
            ctx.N = ((int)val_602) < 0;
            ctx.Z = val_602 == 0;
            ctx.C = val_602 < val_600;
            ctx.V = ((int)((val_600 ^ val_602) & (val_601 ^ val_602)) < 0);
            ctx.R1 = val_602;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AC083;
            Funcs.GetCurrentDungeonBounds(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC082)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The free flag is read again from the stack instead of relying on a register across
            // the call. A previously free entry gets halfword 2048 (128 << 4) at offset 318, byte
            // 1 at offset 316 and halfword 0 at offset 320.
            ctx.R3 = Loads.Word(ctx.R13 + 16, 3491483675);
            uint val_610 = ctx.R3;
            ctx.Z = val_610 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(18, 3, 5, 0, 2);
                ctx.R0 = 159;
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R5 + ctx.R0;
                ctx.R2 = 0;
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 4;
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R3 = 158;
                ctx.R3 = ctx.R3 << 1;
                ctx.R1 = ctx.R5 + ctx.R3;
                ctx.R0 = 1;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = 160;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R5 + ctx.R1;
                Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R2 = 162;
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = ctx.R5 + ctx.R2;
                ctx.R3 = 6;
                // sub_80A75CC gets R0 = entry + 324, R1 = slot, R2 = the kind stored at offset 6
                // (re-read as signed) and R3 = the word stored at offset 284.
                ctx.R2 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 5963867);
                ctx.R3 = 142;
                ctx.R3 = ctx.R3 << 1;
                ctx.R1 = ctx.R5 + ctx.R3;
                ctx.R3 = Loads.Word(ctx.R1, 4160485371);
                uint val_620 = ctx.R7;
                uint val_621 = 0;
                uint val_622 = val_620 + val_621;
                ctx.N = ((int)val_622) < 0;
                ctx.Z = val_622 == 0;
                ctx.C = val_622 < val_620;
                ctx.V = ((int)((val_620 ^ val_622) & (val_621 ^ val_622)) < 0);
                ctx.R1 = val_622;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080AC0C1;
                Funcs.sub_80A75CC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC0C0)) return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
            // R4 = entry + 56 is read again after each call below, so every InitActionWithParams,
            // SetPredefinedScript and ExecutePredefinedScript call gets the same pointer.
            ctx.R4 = ctx.R5;
            ctx.R4 = ctx.R4 + 56;
            ctx.R1 = 135365280;
            ctx.R0 = ctx.R9;
            // The first stack word, which held Log's first extra argument, now carries R9 as
            // InitActionWithParams's fifth argument, with R2 = entry and R3 = R10.
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R4;
            uint val_630 = ctx.R5;
            uint val_631 = 0;
            uint val_632 = val_630 + val_631;
            ctx.N = ((int)val_632) < 0;
            ctx.Z = val_632 == 0;
            ctx.C = val_632 < val_630;
            ctx.V = ((int)((val_630 ^ val_632) & (val_631 ^ val_632)) < 0);
            ctx.R2 = val_632;
            ctx.R3 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AC0D5;
            Funcs.InitActionWithParams(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC0D4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R6 = ctx.R4;
            ctx.R1 = ctx.R8;
            // Script 1's value comes from descriptor offset 12. If that word is zero, a fixed
            // default is used instead. A second default replaces the first when
            // SpriteHasPokemonSize_80A66A4 on entry + 324 returns a non-zero low byte, which is
            // tested by shifting it into the top byte.
            ctx.R2 = Loads.Word(ctx.R1 + 12, 3507081481);
            uint val_640 = ctx.R2;
            ctx.Z = val_640 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = 162;
                ctx.R2 = ctx.R2 << 1;
                uint val_645 = ctx.R5;
                uint val_646 = ctx.R2;
                uint val_647 = val_645 + val_646;
                ctx.N = ((int)val_647) < 0;
                ctx.Z = val_647 == 0;
                ctx.C = val_647 < val_645;
                ctx.V = ((int)((val_645 ^ val_647) & (val_646 ^ val_647)) < 0);
                ctx.R0 = val_647;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080AC0E9;
                Funcs.SpriteHasPokemonSize_80A66A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC0E8)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = ctx.R0 << 24;
                ctx.R2 = 135365364;
                uint val_650 = ctx.R0;
                ctx.Z = val_650 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R2 = 135365456;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint val_659 = ctx.R6;
            uint val_660 = 0;
            uint val_661 = val_659 + val_660;
            ctx.C = val_661 < val_659;
            ctx.V = ((int)((val_659 ^ val_661) & (val_660 ^ val_661)) < 0);
            ctx.R0 = val_661;
            uint val_662 = 1;
            ctx.N = ((int)val_662) < 0;
            ctx.Z = val_662 == 0;
            ctx.R1 = val_662;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AC0FB;
            Funcs.SetPredefinedScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC0FA)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R1 carries the entry + 56 pointer through the branch, because R0 is set from it only
            // at the call.
            ctx.R1 = ctx.R4;
            ctx.R3 = ctx.R8;
            // Script slots 2 and 3 follow the same pattern: a non-zero word at descriptor offset
            // 16 or 20 is used, otherwise the word at offset 56 or 104 of one fixed address.
            ctx.R2 = Loads.Word(ctx.R3 + 16, 3506557185);
            uint val_664 = ctx.R2;
            ctx.Z = val_664 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 135459320;
                ctx.R2 = Loads.Word(ctx.R0 + 56, 553787650);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint val_673 = ctx.R1;
            uint val_674 = 0;
            uint val_675 = val_673 + val_674;
            ctx.C = val_675 < val_673;
            ctx.V = ((int)((val_673 ^ val_675) & (val_674 ^ val_675)) < 0);
            ctx.R0 = val_675;
            uint val_676 = 2;
            ctx.N = ((int)val_676) < 0;
            ctx.Z = val_676 == 0;
            ctx.R1 = val_676;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AC111;
            Funcs.SetPredefinedScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC110)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R2 = Loads.Word(ctx.R0 + 20, 3506557185);
            uint val_781 = ctx.R2;
            ctx.Z = val_781 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 135459320;
                ctx.R2 = Loads.Word(ctx.R0 + 104, 553853187);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint val_786 = ctx.R4;
            uint val_787 = 0;
            uint val_788 = val_786 + val_787;
            ctx.C = val_788 < val_786;
            ctx.V = ((int)((val_786 ^ val_788) & (val_787 ^ val_788)) < 0);
            ctx.R0 = val_788;
            uint val_855 = 3;
            ctx.N = ((int)val_855) < 0;
            ctx.Z = val_855 == 0;
            ctx.R1 = val_855;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AC125;
            Funcs.SetPredefinedScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC124)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R8;
            // A word at descriptor offset 8 is installed as script 0 only when it is non-zero. In
            // that case ExecutePredefinedScript then runs on the same entry + 56 with R1 = 0, R2 =
            // 0 and a fixed R3.
            ctx.R2 = Loads.Word(ctx.R1 + 8, 3490304009);
            uint val_747 = ctx.R2;
            ctx.Z = val_747 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint val_648 = ctx.R4;
                uint val_649 = 0;
                uint val_651 = val_648 + val_649;
                ctx.C = val_651 < val_648;
                ctx.V = ((int)((val_648 ^ val_651) & (val_649 ^ val_651)) < 0);
                ctx.R0 = val_651;
                uint val_652 = 0;
                ctx.N = ((int)val_652) < 0;
                ctx.Z = val_652 == 0;
                ctx.R1 = val_652;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080AC135;
                Funcs.SetPredefinedScript(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC134)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R3 = 135365796;
                uint val_656 = ctx.R4;
                uint val_657 = 0;
                uint val_658 = val_656 + val_657;
                ctx.C = val_658 < val_656;
                ctx.V = ((int)((val_656 ^ val_658) & (val_657 ^ val_658)) < 0);
                ctx.R0 = val_658;
                ctx.R1 = 0;
                uint val_663 = 0;
                ctx.N = ((int)val_663) < 0;
                ctx.Z = val_663 == 0;
                ctx.R2 = val_663;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080AC141;
                Funcs.ExecutePredefinedScript(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AC140)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // On success the slot index is returned in R0; the no-slot path reaches block_99 with
            // -1 instead.
            uint val_797 = ctx.R7;
            uint val_798 = 0;
            uint val_799 = val_797 + val_798;
            ctx.N = ((int)val_799) < 0;
            ctx.Z = val_799 == 0;
            ctx.C = val_799 < val_797;
            ctx.V = ((int)((val_797 ^ val_799) & (val_798 ^ val_799)) < 0);
            ctx.R0 = val_799;
        block_99:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 20-byte argument area, pops the three saved words back into R8, R9 and
            // R10 through R3-R5, then pops R4-R7, reversing the two pushes.
            ctx.R13 = ctx.R13 + 20;
            uint r13_879 = ctx.R13;
            uint r13_880 = r13_879;
            ctx.R3 = Read32(r13_880, 1184974497);
            ctx.R4 = Read32(r13_880 + 4, 1184974497);
            ctx.R5 = Read32(r13_880 + 8, 1184974497);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_880, 3);
            ctx.R13 = r13_879 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint r13_881 = ctx.R13;
            uint r13_882 = r13_881;
            ctx.R4 = Read32(r13_882, 1191724808);
            ctx.R5 = Read32(r13_882 + 4, 1191724808);
            ctx.R6 = Read32(r13_882 + 8, 1191724808);
            ctx.R7 = Read32(r13_882 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_882, 4);
            ctx.R13 = r13_881 + 16;
            uint r13_883 = ctx.R13;
            uint r13_884 = r13_883;
            // The saved link value is popped into R1 and used as the return target, and the jump
            // cost depends on its address and bit 0.
            ctx.R1 = Read32(r13_884, 0);
            ctx.R13 = r13_883 + 4;
            uint returnTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
            // A target equal to the entry link value needs nothing more, since returning from this
            // method resumes the caller. Any other target inside the 990-byte window starting at
            // the checked constant throws Recomp.JumpError, and targets outside it go through
            // Recomp.IndirectJump.
            if ((returnTarget & ~1U) != prevFunc_134921606) {
                if ((returnTarget & ~1U) - 134921610u < 990u) {
                    throw Recomp.JumpError("GroundObject_Add", 134922576u, returnTarget);
                }
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
