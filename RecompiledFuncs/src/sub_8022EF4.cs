/*
 * Runs sub_8022EF4 on a shared register context: it saves R4, R5 and R14 below R13, reserves one
 * zeroed word slot, calls sub_801A6E8, then asks sub_8012FD8 about the object whose pointer is
 * stored at 0x203B294, plus 0x54. When the low byte of that answer is zero, sub_8013114 fills the
 * slot, and a value other than 1 is also copied into the object at offset 0xF4. The slot value
 * then picks an entry from a seven-word table in memory, and each entry maps to a follow-up. Most
 * follow-ups are one sub_8022924 call with a fixed argument. One entry recomputes several fields
 * of the object and picks a second code from a five-word table. Cycles grows throughout, and every
 * call is followed by an unwinding check that can end the method early.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its inputs from ctx registers and memory and returns through the saved R14. ctx.R4
        /// and ctx.R5 are reloaded from the stack before returning. ctx.R0 ends up holding the
        /// popped return address, not a result.
        /// </summary>
        public static void sub_8022EF4(RecompContext ctx)
        {
            // The caller's return address with the low bit cleared. The final pop is compared with
            // it: a match means returning from this C# method is enough, and no indirect jump is
            // made.
            uint entryReturn = ctx.R14 & ~1u;
            // The fetch cost is charged, and pending scheduler events are handled once Cycles
            // reaches NextEvent, before any register or memory is changed.
            Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint t0, t1, t2;
            uint frame = ctx.R13;
            // Three words go below the incoming R13 in ascending order: R4 at frame-12, R5 at
            // frame-8 and R14 at frame-4. The epilogue reads them back in the same layout.
            t0 = frame - 12u;
            Write32(t0 + 0u, ctx.R4);
            Write32(t0 + 4u, ctx.R5);
            Write32(t0 + 8u, ctx.R14);
            // The three stores are consecutive words, so the amount CPUTiming.SequentialSaving
            // gives for start address t0 and count 3 is taken back off Cycles.
            Cycles -= CPUTiming.SequentialSaving(t0, 3);
            ctx.R13 = frame - 12u;
            // Four more bytes form a one-word local slot at ctx.R13. It is zeroed next, so it
            // reads 0 unless a later call fills it, and 0 skips the dispatch further down.
            ctx.R13 = ctx.R13 - 4u;
            t0 = 0u;
            ctx.N = (int)t0 < 0;
            ctx.Z = t0 == 0;
            ctx.R0 = t0;
            Write32(ctx.R13, ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with the low bit set, and R0 is 0 for sub_801A6E8.
            ctx.R14 = 0x8022F01u;
            Funcs.sub_801A6E8(ctx);
            // After every call: while IsUnwinding is set, TryResumeAt is handed the return address
            // with the low bit cleared. A false result ends this method at once, skipping
            // everything after it, including the register restore.
            if (IsUnwinding)
            {
                if (!TryResumeAt(0x8022F00u)) return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 holds 0x203B294, which is read as a pointer cell. R0 becomes the word stored
            // there plus 0x54 and is the argument to sub_8012FD8.
            ctx.R4 = 0x203B294u;
            ctx.R0 = Loads.Word(ctx.R4, 0xF7F0F7F0u);
            t1 = ctx.R0;
            t2 = 0x54u;
            t0 = t1 + t2;
            ctx.N = (int)t0 < 0;
            ctx.Z = t0 == 0;
            ctx.C = t0 < t1;
            ctx.V = (int)(((t1 ^ t0) & (t2 ^ t0)) & 0x80000000u) != 0;
            ctx.R0 = t0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8022F0Bu;
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding)
            {
                if (!TryResumeAt(0x8022F0Au)) return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_8012FD8's result, so Z is set
            // exactly when that byte is 0. For example, 0x100 counts as zero and 0x101 does not.
            ctx.R0 = ctx.R0 << 24;
            t0 = ctx.R0;
            ctx.Z = t0 == 0;
            // A nonzero low byte skips the slot query, and the slot keeps the value already in it.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The object pointer is read again after the call, and 0x54 is added as before.
                ctx.R0 = Loads.Word(ctx.R4, 0x46694669u);
                t1 = ctx.R0;
                t2 = 0x54u;
                t0 = t1 + t2;
                ctx.N = (int)t0 < 0;
                ctx.Z = t0 == 0;
                ctx.C = t0 < t1;
                ctx.V = (int)(((t1 ^ t0) & (t2 ^ t0)) & 0x80000000u) != 0;
                ctx.R0 = t0;
                // R1 is the address of the local slot, so sub_8013114 gets the object pointer plus
                // 0x54 in R0 and a place to write in R1. The slot is read back right after the
                // call.
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8022F1Bu;
                Funcs.sub_8013114(ctx);
                if (IsUnwinding)
                {
                    if (!TryResumeAt(0x8022F1Au)) return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 0xD002D002u);
                // Subtracting 1 tests whether the slot holds 1. Only a value other than 1 is
                // copied into the object.
                t0 = ctx.R1 - 1u;
                ctx.Z = t0 == 0u;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    // The pointer at 0x203B294 is read again, and the slot value is stored at that
                    // pointer plus 0xF4.
                    ctx.R0 = Loads.Word(ctx.R4, 0x60016001u);
                    ctx.R0 = ctx.R0 + 0xF4u;
                    Write32(ctx.R0, ctx.R1);
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // First dispatch: R0 = slot − 1, and the table is used only when R0 ≤ 6 unsigned, i.e.
            // carry clear or zero after subtracting 6. Slots 1..7 give indices 0..6. Slot 0 wraps
            // to 0xFFFFFFFF and, like any slot above 7, takes the else branch.
            ctx.R0 = Loads.Word(ctx.R13, 0x28062806u);
            ctx.R0 = ctx.R0 - 1u;
            t0 = ctx.R0;
            t1 = 0x6u;
            t2 = t0 - t1;
            ctx.N = (int)(t2) < 0;
            ctx.Z = t2 == 0;
            ctx.C = t0 >= t1;
            ctx.V = (int)(((t0 ^ t1) & (t0 ^ t2)) & 0x80000000u) != 0;
            if (!ctx.C || ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Index × 4 plus 0x8022F44 addresses a word table. For example, slot 3 gives index
                // 2, which reads the word at 0x8022F4C. That word, with the low bit cleared,
                // selects the case.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8022F44u;
                t0 = ctx.R0;
                t1 = ctx.R1;
                t2 = t0 + t1;
                ctx.N = (int)t2 < 0;
                ctx.Z = t2 == 0;
                ctx.C = t2 < t0;
                ctx.V = (int)(((t0 ^ t2) & (t1 ^ t2)) & 0x80000000u) != 0;
                ctx.R0 = t2;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint caseTarget = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Only the six listed targets are handled. Any other word throws SwitchError
                // carrying 0x8022F38 and the loaded word.
                switch (caseTarget & ~1u)
                {
                    case 0x8022F60u:
                        // This case calls sub_8022924 with R0 = 1, then goes to the epilogue.
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t0 = 0x1u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R0 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8022F67u;
                        Funcs.sub_8022924(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8022F66u)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x8022F68u:
                        // R4 is set to the same cell again, and R1 becomes the object pointer p
                        // read from it.
                        Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
                        ctx.R4 = 0x203B294u;
                        ctx.R1 = Loads.Word(ctx.R4, 0x30083008u);
                        ctx.R0 = ctx.R1;
                        t0 = ctx.R0;
                        t1 = 0x8u;
                        t2 = t0 + t1;
                        ctx.C = t2 < t0;
                        ctx.V = (int)(((t0 ^ t2) & (t1 ^ t2)) & 0x80000000u) != 0;
                        ctx.R0 = t2;
                        // GetNumAvailableIQSkills gets R0 = p + 8 and R1 = the signed halfword at
                        // offset 0x14 of the structure whose address is stored at p + 0x48. Sign
                        // extension turns 0xFFFF into 0xFFFFFFFF.
                        ctx.R1 = Loads.Word(ctx.R1 + 0x48u, 0x5E895E89u);
                        t0 = 0x14u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R2 = t0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xFE17FE17u);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8022F7Bu;
                        Funcs.GetNumAvailableIQSkills(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8022F7Au)) return;
                        }
                        Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 2, 2);
                        // The object pointer is read again, and the returned R0 is stored at its
                        // offset 0x38.
                        ctx.R3 = Loads.Word(ctx.R4, 0x6C986C98u);
                        Write32(ctx.R3 + 0x38u, ctx.R0);
                        // Arguments for GetGummiItemStatBoost: R0 = word at p+0x48, R1 = byte at
                        // p+0x52 (zero-extended), R2 = 0, R3 = p+0x44.
                        ctx.R0 = Loads.Word(ctx.R3 + 0x48u, 0x31523152u);
                        ctx.R1 = ctx.R3;
                        ctx.R1 = ctx.R1 + 0x52u;
                        ctx.R1 = Read8(ctx.R1, 0x22002200u);
                        t0 = ctx.R3;
                        t1 = 0x44u;
                        t2 = t0 + t1;
                        ctx.C = t2 < t0;
                        ctx.V = (int)(((t0 ^ t2) & (t1 ^ t2)) & 0x80000000u) != 0;
                        ctx.R3 = t2;
                        t0 = 0x0u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R2 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8022F8Fu;
                        Funcs.GetGummiItemStatBoost(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8022F8Eu)) return;
                        }
                        Cycles += 3 + CPUTiming.ROMFetch(1, 0, 4, 0, 3);
                        // The same query as before, but with R0 = p + 0x20. Its result is stored
                        // at offset 0x3C.
                        ctx.R1 = Loads.Word(ctx.R4, 0x30203020u);
                        ctx.R0 = ctx.R1;
                        t0 = ctx.R0;
                        t1 = 0x20u;
                        t2 = t0 + t1;
                        ctx.C = t2 < t0;
                        ctx.V = (int)(((t0 ^ t2) & (t1 ^ t2)) & 0x80000000u) != 0;
                        ctx.R0 = t2;
                        ctx.R1 = Loads.Word(ctx.R1 + 0x48u, 0x5E895E89u);
                        t0 = 0x14u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R2 = t0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xFE05FE05u);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8022F9Fu;
                        Funcs.GetNumAvailableIQSkills(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8022F9Eu)) return;
                        }
                        Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 4, 3);
                        ctx.R1 = Loads.Word(ctx.R4, 0x20012001u);
                        Write32(ctx.R1 + 0x3Cu, ctx.R0);
                        // The word at p+0x40 is set to 1.
                        ctx.R0 = 0x1u;
                        Write32(ctx.R1 + 0x40u, ctx.R0);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 0x44u;
                        ctx.R2 = 0x0u;
                        // R5 takes the signed halfword at p+0x44, the address passed as R3 just
                        // above. ctx.R5 is read again only after the next calls, to decide on
                        // ShiftItemsDownFrom and to index the second table.
                        ctx.R5 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x4B104B10u);
                        // sub_8090E14 gets R0 = 0x202DE58, R1 = the word at 0x203B460 plus 4 × the
                        // word at p+0x4C (a field value of 3 adds 12), and R2 = 0.
                        ctx.R0 = 0x202DE58u;
                        ctx.R3 = 0x203B460u;
                        ctx.R2 = Loads.Word(ctx.R1 + 0x4Cu, 0x68196819u);
                        ctx.R2 = ctx.R2 << 2;
                        ctx.R1 = Loads.Word(ctx.R3, 0x22002200u);
                        t0 = ctx.R1;
                        t1 = ctx.R2;
                        t2 = t0 + t1;
                        ctx.C = t2 < t0;
                        ctx.V = (int)(((t0 ^ t2) & (t1 ^ t2)) & 0x80000000u) != 0;
                        ctx.R1 = t2;
                        t0 = 0x0u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R2 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8022FC1u;
                        Funcs.sub_8090E14(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8022FC0u)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // R0 becomes 0 − 1 = 0xFFFFFFFF. Comparing R5 with it sets Z only when the
                        // halfword was −1, and then ShiftItemsDownFrom is skipped.
                        ctx.R0 = 0x1u;
                        ctx.R0 = 0u - ctx.R0;
                        t0 = ctx.R5;
                        t1 = ctx.R0;
                        t2 = t0 - t1;
                        ctx.N = (int)(t2) < 0;
                        ctx.Z = t2 == 0;
                        ctx.C = t0 >= t1;
                        ctx.V = (int)(((t0 ^ t1) & (t0 ^ t2)) & 0x80000000u) != 0;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                            // Otherwise ShiftItemsDownFrom gets R0 = the word at offset 0x4C of
                            // the re-read object pointer, the field that was scaled by 4 for
                            // sub_8090E14.
                            ctx.R0 = Loads.Word(ctx.R4, 0xF06EF06Eu);
                            ctx.R0 = Loads.Word(ctx.R0 + 0x4Cu, 0xF914F914u);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8022FD1u;
                            Funcs.ShiftItemsDownFrom(ctx);
                            if (IsUnwinding)
                            {
                                if (!TryResumeAt(0x8022FD0u)) return;
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t0 = 0x0u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R0 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8022FD7u;
                        // sub_8099690 runs with R0 = 0 whether or not ShiftItemsDownFrom ran.
                        Funcs.sub_8099690(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8022FD6u)) return;
                        }
                        Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        // 0xA is stored at p+4. The fallback path below replaces it with 0x16.
                        ctx.R1 = Loads.Word(ctx.R4, 0x60486048u);
                        ctx.R0 = 0xAu;
                        Write32(ctx.R1 + 4u, ctx.R0);
                        // Second dispatch index = R5 + 1. The table is used only when the index is
                        // ≤ 4 unsigned, and runFallbackCase is set when it is higher. For example,
                        // R5 = −1 gives index 0 and R5 = 3 gives index 4. R5 = 4 or R5 = −2 (which
                        // wraps to 0xFFFFFFFF after adding 1) goes to the fallback.
                        ctx.R0 = ctx.R5 + 1u;
                        t0 = ctx.R0;
                        t1 = 0x4u;
                        t2 = t0 - t1;
                        ctx.Z = t2 == 0;
                        ctx.C = t0 >= t1;
                        ctx.V = (int)(((t0 ^ t1) & (t0 ^ t2)) & 0x80000000u) != 0;
                        bool runFallbackCase = ctx.C && !ctx.Z;
                        if (runFallbackCase)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            // Index × 4 plus 0x8022FFC addresses the second word table. For
                            // example, index 2 reads the word at 0x8023004.
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R1 = 0x8022FFCu;
                            t0 = ctx.R0;
                            t1 = ctx.R1;
                            t2 = t0 + t1;
                            ctx.C = t2 < t0;
                            ctx.V = (int)(((t0 ^ t2) & (t1 ^ t2)) & 0x80000000u) != 0;
                            ctx.R0 = t2;
                            ctx.R0 = Loads.Word(ctx.R0, 0xB294B294u);
                            uint innerTarget = ctx.R0;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            switch (innerTarget & ~1u)
                            {
                                // The first four targets call sub_8022924 with 6, 7, 8 and 9
                                // respectively.
                                case 0x8023010u:
                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    t0 = 0x6u;
                                    ctx.N = (int)t0 < 0;
                                    ctx.Z = t0 == 0;
                                    ctx.R0 = t0;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8023017u;
                                    Funcs.sub_8022924(ctx);
                                    if (IsUnwinding)
                                    {
                                        if (!TryResumeAt(0x8023016u)) return;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                case 0x8023018u:
                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    t0 = 0x7u;
                                    ctx.N = (int)t0 < 0;
                                    ctx.Z = t0 == 0;
                                    ctx.R0 = t0;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x802301Fu;
                                    Funcs.sub_8022924(ctx);
                                    if (IsUnwinding)
                                    {
                                        if (!TryResumeAt(0x802301Eu)) return;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                case 0x8023020u:
                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    t0 = 0x8u;
                                    ctx.N = (int)t0 < 0;
                                    ctx.Z = t0 == 0;
                                    ctx.R0 = t0;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8023027u;
                                    Funcs.sub_8022924(ctx);
                                    if (IsUnwinding)
                                    {
                                        if (!TryResumeAt(0x8023026u)) return;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                case 0x8023028u:
                                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    t0 = 0x9u;
                                    ctx.N = (int)t0 < 0;
                                    ctx.Z = t0 == 0;
                                    ctx.R0 = t0;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x802302Fu;
                                    Funcs.sub_8022924(ctx);
                                    if (IsUnwinding)
                                    {
                                        if (!TryResumeAt(0x802302Eu)) return;
                                    }
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                // This target sets runFallbackCase, so an in-range index can reach
                                // the same fallback as an out-of-range one.
                                case 0x8023030u:
                                    runFallbackCase = true;
                                    break;
                                default:
                                    // A word outside the five listed targets throws SwitchError
                                    // carrying 0x8022FEA.
                                    throw SwitchError("sub_8022EF4", 0x8022FEAu, innerTarget);
                            }
                        }
                        if (runFallbackCase)
                        {
                            // Fallback: the pointer at 0x203B294 is read again, 0x16 replaces the
                            // 0xA at its offset 4, and sub_8022924 is called with 5.
                            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                            ctx.R0 = 0x203B294u;
                            ctx.R1 = Loads.Word(ctx.R0, 0x60486048u);
                            ctx.R0 = 0x16u;
                            Write32(ctx.R1 + 4u, ctx.R0);
                            t0 = 0x5u;
                            ctx.N = (int)t0 < 0;
                            ctx.Z = t0 == 0;
                            ctx.R0 = t0;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x802303Fu;
                            Funcs.sub_8022924(ctx);
                            if (IsUnwinding)
                            {
                                if (!TryResumeAt(0x802303Eu)) return;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        break;
                    case 0x8023044u:
                        // This case calls sub_8022924 with 0x15.
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t0 = 0x15u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R0 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802304Bu;
                        Funcs.sub_8022924(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x802304Au)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x802304Cu:
                        // This case calls sub_8022924 with 3.
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t0 = 0x3u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R0 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8023053u;
                        Funcs.sub_8022924(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8023052u)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x8023054u:
                        // This case calls sub_8099690 with 0 and then sub_8022924 with 4.
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t0 = 0x0u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R0 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802305Bu;
                        Funcs.sub_8099690(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x802305Au)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        t0 = 0x4u;
                        ctx.N = (int)t0 < 0;
                        ctx.Z = t0 == 0;
                        ctx.R0 = t0;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8023061u;
                        Funcs.sub_8022924(ctx);
                        if (IsUnwinding)
                        {
                            if (!TryResumeAt(0x8023060u)) return;
                        }
                        break;
                    // Target 0x8023060 does nothing and goes straight to the epilogue.
                    case 0x8023060u:
                        break;
                    default:
                        throw SwitchError("sub_8022EF4", 0x8022F38u, caseTarget);
                }
            }
            else
            {
                // Slot values outside 1..7 only charge cycles here.
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The local slot is dropped, and R4 and R5 are reloaded from the two words pushed at
            // entry.
            ctx.R13 = ctx.R13 + 4u;
            t1 = ctx.R13;
            t2 = t1;
            ctx.R4 = Read32(t2, 0x47004700u);
            ctx.R5 = Read32(t2 + 4u, 0x47004700u);
            Cycles -= CPUTiming.SequentialSaving(t2, 2);
            ctx.R13 = t1 + 8u;
            t1 = ctx.R13;
            t2 = t1;
            // The saved R14 is popped into R0, which replaces whatever the dispatch left there.
            ctx.R0 = Read32(t2, 0xB510B510u);
            ctx.R13 = t1 + 4u;
            t0 = ctx.R0;
            // Jump cycles depend on the target and its low bit. If the popped address differs from
            // entryReturn: a target inside this method's own range 0x8022EF6 to 0x8023068 throws
            // JumpError, and any other target goes through IndirectJump.
            Cycles += CPUTiming.JumpCycles(t0, (t0 & 1u) != 0u);
            if ((t0 & ~1u) != entryReturn)
            {
                if ((t0 & ~1u) >= 0x8022EF6u && (t0 & ~1u) < 0x8023068u)
                {
                    throw JumpError("sub_8022EF4", 0x8023066u, t0);
                }
                IndirectJump(ctx, t0);
            }
        }
    }
}
