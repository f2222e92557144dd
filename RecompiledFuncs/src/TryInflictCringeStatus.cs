/*
 * Runs one routine on an emulated register context. R0 and R1 arrive as two entity arguments, and
 * the low byte of R2 arrives as a flag. R4–R6 and R14 stay saved on the emulated stack for the
 * whole call. The target in R1 must pass EntityIsValid, fail SafeguardIsActive and fail
 * AbilityIsActive with 31 in R1 before any field is written; otherwise at most a message is shown.
 * When all checks pass, bytes at offsets 188 and 189 of the structure pointed to by target+112 are
 * set, an effect plays and UpdateStatusIconFlags runs.
 */
using System.Runtime.CompilerServices;
using static LibRecomp.CPUTiming;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        
        public static void TryInflictCringeStatus(RecompContext ctx) {
            // Keeps the caller's return address with bit 0 cleared, so the epilogue can tell a
            // plain return from a redirected one.
            uint __savedLR = ctx.R14 & ~1U;
            // Events are polled only here at entry, after the prologue's fetch cost is added to
            // Cycles.
            Cycles += ROMFetch(6, 1, 1, 0, 0); if (Cycles >= NextEvent) {Recomp.HandleEvents(ctx);}
            {uint TMP0 = ctx.R13; uint TMP1 = TMP0 - 16;
            // Pushes R4, R5, R6 and R14 upward from R13-16, in the order the epilogue pops them;
            // SequentialSaving then refunds cycles for the four-word burst.
            Write32(TMP1,ctx.R4);
            Write32(TMP1+4,ctx.R5);
            Write32(TMP1+8,ctx.R6);
            Write32(TMP1+12,ctx.R14);
            Cycles -= SequentialSaving(TMP1,4);
            ctx.R13 = TMP0 - 16;}
            // R5 keeps the first argument and R4 keeps the target for the rest of the routine,
            // because every call overwrites R0–R3. The two shifts that follow leave only the low
            // byte of R2 in R6, so 0x1234 becomes 0x34.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            { ctx.R2 = ctx.R2 << 24; }
            { ctx.R6 = ctx.R2 >> 24; }
            {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R0 =TMP2;}
            // R14 gets the return address with bit 0 set. If the callee leaves the context
            // unwinding and TryResumeAt fails for that address, the routine returns at once and
            // skips the register restore.
            Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x80776D1; Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80776D0)) {return;}
            // Shifting left by 24 and comparing with zero tests only the low byte of the result. A
            // zero from EntityIsValid skips straight to the epilogue.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            { ctx.R0 = ctx.R0 << 24; }
            { uint TMP0 = ctx.R0; uint TMP1 = 0; uint TMP2 = TMP0 - TMP1; 
            ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;  ctx.C = (TMP0 >= TMP1); ctx.V = (int)((TMP0^TMP1) & (TMP0^TMP2)) < 0; }
            if (ctx.Z) {Cycles += ROMFetch(1, 1, 0, 0, 0);} else {Cycles += ROMFetch(5, 0, 0, 0, 0);
                // SafeguardIsActive receives the first argument, the target and the byte flag; a
                // nonzero low byte ends the routine.
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R4;
                {uint TMP0 = ctx.R6;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0;ctx.Z=TMP2==0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R2 =TMP2;}
                Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x80776E1; Funcs.SafeguardIsActive(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80776E0)) {return;}
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                { ctx.R0 = ctx.R0 << 24; }
                { uint TMP0 = ctx.R0; uint TMP1 = 0; uint TMP2 = TMP0 - TMP1; 
                ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;  ctx.C = (TMP0 >= TMP1); ctx.V = (int)((TMP0^TMP1) & (TMP0^TMP2)) < 0; }
                if (!ctx.Z) {Cycles += ROMFetch(1, 1, 0, 0, 0);} else {Cycles += ROMFetch(4, 0, 0, 0, 0);
                    {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R0 =TMP2;}
                    ctx.N = 31 <(int)0; ctx.Z = 31 == 0; ctx.R1 = 31;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x80776EF; Funcs.AbilityIsActive(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80776EE)) {return;}
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    { ctx.R0 = ctx.R0 << 24; }
                    { uint TMP2 = ctx.R0; 
                    ctx.Z = TMP2 == 0;  }
                    if (ctx.Z) {Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                        // From here R6 no longer holds the byte flag. It holds the word read from
                        // target+112, which is the base for offsets 188 and 189.
                        ctx.R6 = Word(ctx.R4 + 112, 0x1C211C21);
                        ctx.R0 = 0x202DF98;
                        {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R1 =TMP2;}
                        ctx.N = 0 <(int)0; ctx.Z = 0 == 0; ctx.R2 = 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x8077725; Funcs.SubstitutePlaceholderStringTags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077724)) {return;}
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ctx.R6;
                        ctx.R1 = ctx.R1 + 188;
                        // R1 stays at base+188, so the else branch stores into the same byte
                        // without recomputing the address.
                        ctx.R0 = Read8(ctx.R1, 0xD01AD01A);
                        { uint TMP2 = ctx.R0 - 1; ctx.Z = TMP2 == 0; }
                        if (ctx.Z) {Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x80FB300;
                            ctx.R2 = Word(ctx.R0, 0x1C211C21);
                            ctx.R0 = ctx.R5;
                            {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R1 =TMP2;}
                            Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x8077771; Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077770)) {return;}
                        } else {Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
                            // Writes 1 into base+188 first, so a later call finds 1 there and
                            // takes the message-only branch.
                            ctx.R0 = 1;
                            Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R1 = 0x80F4E3C;
                            {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R0 =TMP2;}
                            ctx.N = 1 <(int)0; ctx.Z = 1 == 0; ctx.R2 = 1;
                            // CalculateStatusTurns gets the target, 0x80F4E3C and 1. Its result
                            // plus one is stored as a byte at base+189, so a result of 3 stores 4
                            // and a result of 255 wraps to 0.
                            Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x807773D; Funcs.CalculateStatusTurns(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807773C)) {return;}
                            Cycles += ROMFetch(5, 1, 1, 0, 0);
                            ctx.R0 = ctx.R0 + 1;
                            ctx.R1 = ctx.R6;
                            ctx.R1 = ctx.R1 + 189;
                            Write8(ctx.R1, (byte)ctx.R0);
                            {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R0 =TMP2;}
                            Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x807774B; Funcs.PlayCringeExclamationPointEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807774A)) {return;}
                            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x80FB2E0;
                            ctx.R2 = Word(ctx.R0, 0x1C211C21);
                            ctx.R0 = ctx.R5;
                            {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R1 =TMP2;}
                            Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x8077757; Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077756)) {return;}
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Both sides of the base+188 test meet here, so UpdateStatusIconFlags runs
                        // for the target either way.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R0 =TMP2;}
                        Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x8077777; Funcs.UpdateStatusIconFlags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077776)) {return;}
                    } else {Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        // Reached when AbilityIsActive returns nonzero and the fields stay
                        // untouched. The message whose pointer is read from 0x80FCC18 appears only
                        // if the byte flag still in R6 is nonzero.
                        ctx.R0 = 0x202DF98;
                        {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R1 =TMP2;}
                        ctx.N = 0 <(int)0; ctx.Z = 0 == 0; ctx.R2 = 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x80776FF; Funcs.SubstitutePlaceholderStringTags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80776FE)) {return;}
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        { uint TMP0 = ctx.R6; uint TMP1 = 0; uint TMP2 = TMP0 - TMP1; 
                        ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;  ctx.C = (TMP0 >= TMP1); ctx.V = (int)((TMP0^TMP1) & (TMP0^TMP2)) < 0; }
                        if (ctx.Z) {Cycles += ROMFetch(1, 1, 0, 0, 0);} else {Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x80FCC18;
                            ctx.R2 = Word(ctx.R0, 0x1C211C21);
                            ctx.R0 = ctx.R5;
                            {uint TMP0 = ctx.R4;uint TMP1 = 0;uint TMP2 = TMP0 + TMP1;ctx.N = (int)TMP2 < 0; ctx.Z = TMP2 == 0;ctx.C= ((TMP2)<TMP0);ctx.V=(int)((TMP0^TMP2) & (TMP1^TMP2)) < 0;ctx.R1 =TMP2;}
                            Cycles += ROMFetch(1, 1, 0, 0, 0);  ctx.R14 = 0x807770F; Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807770E)) {return;}
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            // Pops R4–R6, then pops the saved R14 into R0, which leaves R13 at its entry value.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {uint TMP0 = ctx.R13;uint TMP1 = TMP0;ctx.R4 = Read32(TMP1,0x47004700); ctx.R5 = Read32(TMP1+4,0x47004700); ctx.R6 = Read32(TMP1+8,0x47004700); Cycles -= SequentialSaving(TMP1,3);ctx.R13 = TMP0 + 12;}
            {uint TMP0 = ctx.R13;uint TMP1 = TMP0;ctx.R0 = Read32(TMP1,0xB300B300);ctx.R13 = TMP0 + 4;}
            {uint TMP0 =ctx.R0;Cycles+=JumpCycles(TMP0,(TMP0&1)!=0);if((TMP0 & ~1U) != __savedLR){if ((TMP0 & ~1U) - 0x80776C2 < 0xBE) {throw Recomp.JumpError("TryInflictCringeStatus", 0x807777A, TMP0);}Recomp.IndirectJump(ctx, TMP0);}}
        }
    }
}
