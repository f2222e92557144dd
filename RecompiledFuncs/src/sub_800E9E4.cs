/*
 * These methods are cycle-counted translations of Thumb routines. They work on a table of 32
 * records of 208 bytes, whose base pointer is stored at 0x203B0CC, and on records returned by
 * sub_800ECB8. Each routine adds fetch cycles to Scheduler.Cycles and services pending events once
 * Cycles reaches NextEvent. Each mirrors its pushes and pops on the emulated stack through ctx.R13
 * and Memory, and passes arguments and results in ctx.R0 to R2. Calls set ctx.R14 to an odd return
 * address, and after each call the routine exits early if Recomp is unwinding and cannot resume at
 * that site. Epilogues compare the popped return address with the one captured on entry and either
 * return, raise JumpError for a target inside the routine, or continue through IndirectJump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using RecompiledFuncs;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Turns the result of sub_800E2C0 into a flag in R0. The flag is 0 when that call
            /// returned 0xFFFFFFFF and 1 otherwise; for example, a result of 3 gives 1.
            /// </summary>
            public static void sub_800E9E4(RecompContext ctx) {
                // Bit 0 (the Thumb bit) is masked off so the address popped in the epilogue can be
                // compared with this one whatever its bit 0 holds.
                uint __ReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are serviced before the body runs whenever the cycle
                // counter has already reached the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                var sp = ctx.R13;
                // Only the link register is pushed, and the epilogue pops it back into R1 as the
                // return target.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                // R14 holds the address after the call plus 1 to mark Thumb state; the resume
                // check after the call uses the same address without that bit.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800E9EBu;
                Funcs.sub_800E2C0(ctx);
                // If an unwind is in progress and cannot resume at this call site, the routine
                // leaves without running its tail or its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800E9EAu)) { return; }
                // R1 is built as 0 - 1 = 0xFFFFFFFF, so the compare sets Z only when sub_800E2C0
                // returned exactly that value.
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0); ctx.R1 = 1; ctx.R1 = (uint)-ctx.R1; { var __lhs = ctx.R0; var __rhs = ctx.R1; var __r = __lhs - __rhs; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                // On the equal path R0 becomes 0, with N and Z set as a MOVS would set them, and
                // control jumps past the assignment of 1.
                if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); { var __v = 0u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R0 = __v; }; Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto label_5; }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); { var __v = 1u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R0 = __v; };
            // The saved link register is reloaded into R1 and the stack pointer goes back to its
            // entry value.
            label_5:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1); { var __sp = ctx.R13; var __a = __sp; ctx.R1 = Memory.Read32(__a, 3037771024u); ctx.R13 = __sp + 4; };
                var __e_pop_0 = ctx.R1;
                Scheduler.Cycles += JumpCycles(__e_pop_0, (__e_pop_0 & 1u) != 0);
                // A mismatched target inside this routine's own address range is thrown as a jump
                // error; any other mismatch continues at that address through IndirectJump instead
                // of returning.
                if ((__e_pop_0 & ~1u) != __ReturnAddress) { if ((__e_pop_0 & ~1u) is >= 0x800E9E6u and <= 0x800E9FBu) { throw Recomp.JumpError(nameof(sub_800E9E4), 0x800E9FA, __e_pop_0); } Recomp.IndirectJump(ctx, __e_pop_0); }
            }

            /// <summary>
            /// Scans the 32 records of the table and returns 1 in R0 when a record whose word at
            /// offset 4 is not -1 passes the test. With a nonzero argument byte any such record
            /// passes; with a zero argument the record's byte at offset 84 must also be 0. If no
            /// record passes, the result is 1 or 0 depending on whether the low byte of
            /// sub_800EC74's result is nonzero.
            /// </summary>
            public static void sub_800E9FC(RecompContext ctx) {
                uint __ReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                var sp = ctx.R13;
                Memory.Write32(sp - 8, ctx.R4);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 8, 2);
                ctx.R13 = sp - 8;
                // Shifting left and then logically right by 24 keeps only the low byte of the
                // argument in R3; for example, 0x1234 becomes 0x34.
                ctx.R0 = ctx.R0 << 24;
                ctx.R3 = ctx.R0 >> 24;
                // R1 is loaded with the table's base pointer from 0x203B0CC, and R2 counts records
                // from 0.
                ctx.R0 = 0x203B0CCu; { var __a = ctx.R0; ctx.R1 = Loads.Word(__a, 604054529u); ctx.R2 = 0; };
                // R4 holds -1, the value that marks a record to be skipped when found in the word
                // at offset 4.
                ctx.R4 = 1; ctx.R4 = (uint)-ctx.R4;
                do {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // A record whose word at offset 4 equals -1 takes the Z path and goes straight
                    // to the advance step.
                    ctx.R0 = Loads.Word(ctx.R1 + 4, 3490107398u);  { var __r = ctx.R0 - ctx.R4; ctx.Z = __r == 0; };
                    // For a record not marked -1, a nonzero argument byte exits with 1 at once. A
                    // zero argument exits with 1 only if the byte at offset 84 is 0; otherwise the
                    // scan goes on.
                    if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); { var __lhs = ctx.R3; var __rhs = 0u; var __r = __lhs - __rhs; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); }; if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto label_4; } Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1); ctx.R0 = ctx.R1;  ctx.R0 = ctx.R0 + 84;  { var __a = ctx.R0; ctx.R0 = Memory.Read8(__a, 3490566157u); }; { var __lhs = ctx.R0; var __rhs = 0u; var __r = __lhs - __rhs; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); }; if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto label_4; } }
                    // Advances to the next record: the index goes up by 1 and the pointer by 208.
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0); ctx.R2 = ctx.R2 + 1; ctx.R1 = ctx.R1 + 208; { var __lhs = ctx.R2; var __rhs = 31u; var __r = __lhs - __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                    // The loop ends when R2 is greater than 31 as a signed number, so indexes 0 to
                    // 31 are visited, 32 × 208 = 6656 bytes in all.
                    if (!ctx.Z && ctx.N == ctx.V) { break; }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EA2Du;
                // This is reached only when no record gave an early 1. R0 still holds the last
                // value loaded inside the loop.
                Funcs.sub_800EC74(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EA2Cu)) { return; }
                // Shifting left by 24 tests only the low byte of the result; for example, 0x100
                // becomes 0 and the routine returns 0.
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; { var __lhs = ctx.R0; var __rhs = 0u; var __r = __lhs - __rhs; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); { var __v = 0u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R0 = __v; }; Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto label_5; }
            // Shared exit for every path that returns 1.
            label_4:
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); { var __v = 1u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R0 = __v; };
            // R4 is restored first, then the return address is popped into R1.
            label_5:
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); { var __sp = ctx.R13; var __a = __sp; ctx.R4 = Memory.Read32(__a, 1191724808u); ctx.R13 = __sp + 4u; } { var __sp = ctx.R13; var __a = __sp; ctx.R1 = Memory.Read32(__a, 3044062576u); ctx.R13 = __sp + 4; };
                var __e_pop_0 = ctx.R1;
                Scheduler.Cycles += JumpCycles(__e_pop_0, (__e_pop_0 & 1u) != 0);
                if ((__e_pop_0 & ~1u) != __ReturnAddress) { if ((__e_pop_0 & ~1u) is >= 0x800E9FEu and <= 0x800EA43u) { throw Recomp.JumpError(nameof(sub_800E9FC), 0x800EA42, __e_pop_0); } Recomp.IndirectJump(ctx, __e_pop_0); }
            }

            /// <summary>
            /// Looks up, in a list of 12-byte entries, the one whose signed halfword key matches
            /// the first argument and returns its byte at offset 2. When no entry matches, or the
            /// list is empty, it returns the byte at offset 16 of the record found by sub_800ECB8.
            /// </summary>
            public static void sub_800EA44(RecompContext ctx) {
                uint __ReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                var sp = ctx.R13;
                Memory.Write32(sp - 16, ctx.R4);
                Memory.Write32(sp - 12, ctx.R5);
                Memory.Write32(sp - 8, ctx.R6);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 16, 4);
                ctx.R13 = sp - 16;
                // The next line sign-extends the low halfword into R5, so 0xFFFF becomes -1 and
                // the key compare is signed.
                ctx.R0 = ctx.R0 << 16;
                ctx.R5 = (uint)((int)ctx.R0 >> 16);
                // The next line zero-extends the second argument, so 0x12345 becomes 0x2345; the
                // ADDS after it copies this into R0 as the argument to sub_800ECB8.
                ctx.R1 = ctx.R1 << 16;
                ctx.R1 = ctx.R1 >> 16;
                { var __lhs = ctx.R1; var __rhs = 0u; var __r = __lhs + __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __lhs; ctx.V = (((int)((__lhs ^ __r) & (__rhs ^ __r))) < 0); ctx.R0 = __r; };
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EA55u;
                // The result of sub_800ECB8 is kept in R4 as the record pointer for the rest of
                // the routine.
                Funcs.sub_800ECB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EA54u)) { return; }
                // The word at record+32 is passed to sub_800ECD0, which returns the base of the
                // entry list.
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1); { var __lhs = ctx.R0; var __rhs = 0u; var __r = __lhs + __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __lhs; ctx.V = (((int)((__lhs ^ __r) & (__rhs ^ __r))) < 0); ctx.R4 = __r; }; { var __a = ctx.R4 + 32; ctx.R0 = Loads.Word(__a, 4181391674u); };
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EA5Du;
                Funcs.sub_800ECD0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EA5Cu)) { return; }
                // R1 walks the entries, R2 counts from 0 and the count is read from record+28. The
                // signed compare skips the search when the count is 0 or negative.
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1); ctx.R1 = ctx.R0; ctx.R2 = 0; { var __a = ctx.R4 + 28; ctx.R0 = Loads.Word(__a, 3658144266u); }; { var __lhs = ctx.R2; var __rhs = ctx.R0; var __r = __lhs - __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                if (ctx.N == ctx.V) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); ctx.R3 = ctx.R0;
                    do {
                        Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                        // R6 is set to 0 and used as the zero offset of the signed halfword key
                        // load at the start of each entry.
                        ctx.R6 = 0; ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 3506557185u); { var __lhs = ctx.R0; var __rhs = ctx.R5; var __r = __lhs - __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                        // On a match the byte at entry+2 is returned; for example, a match at
                        // index 1 reads the byte at base+14.
                        if (!ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1); ctx.R0 = Memory.Read8(ctx.R1 + 2u, 838939137u); Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto label_0; }
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0); ctx.R2 = ctx.R2 + 1; ctx.R1 = ctx.R1 + 12; { var __lhs = ctx.R2; var __rhs = ctx.R3; var __r = __lhs - __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                        // The loop ends once R2 is no longer below the count as a signed number.
                        if (ctx.N == ctx.V) { break; }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                // Default result when no key matched or the search was skipped.
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1); ctx.R0 = Memory.Read8(ctx.R4 + 16, 3154295810u);
                // R4 to R6 are restored with one multi-load, then the return address is popped
                // into R1.
                label_0:
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); { var __sp = ctx.R13; var __a = __sp; ctx.R4 = Memory.Read32(__a, 1191724808u); ctx.R5 = Memory.Read32(__a + 4u, 1191724808u); ctx.R6 = Memory.Read32(__a + 8u, 1191724808u); Scheduler.Cycles -= SequentialSaving(__sp, 3); ctx.R13 = __sp + 12u; } { var __sp = ctx.R13; var __a = __sp; ctx.R1 = Memory.Read32(__a, 3037771024u); ctx.R13 = __sp + 4; };
                var __e_pop_0 = ctx.R1;
                Scheduler.Cycles += JumpCycles(__e_pop_0, (__e_pop_0 & 1u) != 0);
                if ((__e_pop_0 & ~1u) != __ReturnAddress) { if ((__e_pop_0 & ~1u) is >= 0x800EA46u and <= 0x800EA83u) { throw Recomp.JumpError(nameof(sub_800EA44), 0x800EA82, __e_pop_0); } Recomp.IndirectJump(ctx, __e_pop_0); }
            }

            /// <summary>
            /// Fills a 40-byte block from the structure at R0 and from two lookups, copies it to
            /// the bottom of the stack frame, and calls sub_800E208 with 5 and a pointer to that
            /// copy.
            /// </summary>
            public static void sub_800EA84(RecompContext ctx) {
                uint __ReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                var sp = ctx.R13;
                Memory.Write32(sp - 8, ctx.R4);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 8, 2);
                ctx.R13 = sp - 8;
                // The 80-byte frame holds a staging block at SP+40..79 and its copy at SP+0..39.
                ctx.R13 = ctx.R13 - 80u;
                { var __lhs = ctx.R0; var __rhs = 0u; var __r = __lhs + __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __lhs; ctx.V = (((int)((__lhs ^ __r) & (__rhs ^ __r))) < 0); ctx.R4 = __r; };
                { var __a = ctx.R4; ctx.R0 = Loads.Halfword(__a, 4178901268u); };
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EA91u;
                Funcs.sub_800ECB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EA90u)) { return; }
                // The signed halfword at the start of the found record goes to block offset 0.
                // Words at input offsets 16, 12, 4 and 8 go, in that order, to block offsets 4, 8,
                // 12 and 16.
                Scheduler.Cycles += 6 + ROMFetch(1, 0, 2, 10, 1);
                { var __v = 0u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R1 = __v; }; ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1763731744u); { var __a = ctx.R13 + 40; Memory.Write32(__a, ctx.R0); };
                { var __a = ctx.R4 + 16; ctx.R0 = Loads.Word(__a, 1759537376u); } { var __a = ctx.R13 + 44; Memory.Write32(__a, ctx.R0); };
                { var __a = ctx.R4 + 12; ctx.R0 = Loads.Word(__a, 1751148640u); } { var __a = ctx.R13 + 48; Memory.Write32(__a, ctx.R0); };
                { var __a = ctx.R4 + 4; ctx.R0 = Loads.Word(__a, 1755343008u); } { var __a = ctx.R13 + 52; Memory.Write32(__a, ctx.R0); };
                { var __a = ctx.R4 + 8; ctx.R0 = Loads.Word(__a, 2283833376u); } { var __a = ctx.R13 + 56; Memory.Write32(__a, ctx.R0); };
                { var __a = ctx.R4; ctx.R0 = Loads.Halfword(__a, 4177983750u); };
                // R0 has been overwritten, so the key halfword is read again from the input and
                // the same lookup is repeated.
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EAADu;
                Funcs.sub_800ECB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EAACu)) { return; }
                // The signed halfword at the start of the found record is passed to sub_800EBBC.
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                { var __v = 0u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R2 = __v; }; ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4169463940u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EAB5u;
                Funcs.sub_800EBBC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EAB4u)) { return; }
                // The result of sub_800EBBC becomes block offset 20.
                Scheduler.Cycles += 3 + ROMFetch(6, 3, 2, 4, 1);
                { var __a = ctx.R13 + 60; Memory.Write32(__a, ctx.R0); };
                // Block offset 24 receives 65535.
                ctx.R0 = 65535; { var __a = ctx.R13 + 64; Memory.Write32(__a, ctx.R0); };
                // Twelve bytes at ROM address 0x80B9C60 fill block offsets 28 to 39. This
                // multi-load overwrites R4, which the epilogue restores from the stack, and R0 and
                // R1 move forward by 12 as with writeback.
                ctx.R1 = ctx.R13 + 68; ctx.R0 = 0x80B9C60u; { var __a = ctx.R0; ctx.R2 = Memory.Read32(__a, 2836048138u); ctx.R3 = Memory.Read32(__a + 4u, 2836048138u); ctx.R4 = Memory.Read32(__a + 8u, 2836048138u); Scheduler.Cycles -= SequentialSaving(__a, 3); ctx.R0 = __a + 12u; }; { var __a = ctx.R1; Memory.Write32(__a, ctx.R2); Memory.Write32(__a + 4u, ctx.R3); Memory.Write32(__a + 8u, ctx.R4); Scheduler.Cycles -= SequentialSaving(__a, 3); ctx.R1 = __a + 12u; };
                // The memcpy arguments are destination SP, source SP+40 and length 40.
                ctx.R1 = ctx.R13 + 40;
                ctx.R0 = ctx.R13;
                { var __v = 40u << 0; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R2 = __v; };
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EACDu;
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EACCu)) { return; }
                // sub_800E208 receives 5 in R0 and a pointer to the copied block in R1.
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0); { var __v = 5u; ctx.N = (int)(__v) < 0; ctx.Z = __v == 0; ctx.R0 = __v; }; ctx.R1 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EAD5u;
                Funcs.sub_800E208(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EAD4u)) { return; }
                // Frees the 80-byte frame, restores R4 and pops the return address into R1.
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1); ctx.R13 = ctx.R13 + 80u; { var __sp = ctx.R13; var __a = __sp; ctx.R4 = Memory.Read32(__a, 1191724808u); ctx.R13 = __sp + 4; } { var __sp = ctx.R13; var __a = __sp; ctx.R1 = Memory.Read32(__a, uint.MaxValue); ctx.R13 = __sp + 4; };
                var __e_pop_0 = ctx.R1;
                Scheduler.Cycles += JumpCycles(__e_pop_0, (__e_pop_0 & 1u) != 0);
                // A popped target in this routine's range is thrown as a jump error; any other
                // mismatch continues through IndirectJump.
                if ((__e_pop_0 & ~1u) != __ReturnAddress) { if ((__e_pop_0 & ~1u) is >= 0x800EA86u and <= 0x800EAE3u) { throw Recomp.JumpError(nameof(sub_800EA84), 0x800EADA, __e_pop_0); } Recomp.IndirectJump(ctx, __e_pop_0); }
            }

            /// <summary>
            /// Finds a record index through sub_800E2C0 and does nothing when it is -1. Otherwise
            /// it stores the word at *R1 into record+24. If the record's word at +32 is -1, the
            /// halfwords at +28 and +30 are set to 0; if not, the word at *R2 is stored at +28.
            /// </summary>
            public static void sub_800EAE4(RecompContext ctx) {
                uint __ReturnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                var sp = ctx.R13;
                Memory.Write32(sp - 12, ctx.R4);
                Memory.Write32(sp - 8, ctx.R5);
                Memory.Write32(sp - 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(sp - 12, 3);
                ctx.R13 = sp - 12;
                // R4 and R5 keep the two pointer arguments across the call, since a Thumb callee
                // may change R1 to R3.
                ctx.R4 = ctx.R1;
                { var __lhs = ctx.R2; var __rhs = 0u; var __r = __lhs + __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __lhs; ctx.V = (((int)((__lhs ^ __r) & (__rhs ^ __r))) < 0); ctx.R5 = __r; };
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x800EAEFu;
                Funcs.sub_800E2C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800EAEEu)) { return; }
                // R3 = -1 serves both the index test and the later test of the word at +32.
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0); ctx.R1 = ctx.R0; ctx.R3 = 1; ctx.R3 = (uint)-ctx.R3; { var __lhs = ctx.R1; var __rhs = ctx.R3; var __r = __lhs - __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                // The record address is base + 208 × index; for example, index 2 gives base+416.
                // The multiply's cycle cost depends on R1.
                if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += 4 + ROMFetch(2, 1, 3, 3, 3); ctx.R2 = 0x203B0CCu; ctx.R0 = 208u; Scheduler.Cycles += Multiply(ctx.R1); { var __x = ctx.R0; var __y = ctx.R1; ctx.R0 = __x * __y; }; ctx.R1 = ctx.R0; { var __a = ctx.R2; ctx.R0 = Loads.Word(__a, 1746954272u); }; ctx.R1 = ctx.R0 + ctx.R1; ctx.R0 = ctx.R4; { var __a = ctx.R0; ctx.R0 = Loads.Word(__a, 1778936328u); }; { var __a = ctx.R1 + 24; Memory.Write32(__a, ctx.R0); };
                    { var __a = ctx.R1 + 32; ctx.R0 = Loads.Word(__a, 3490041861u); }; { var __lhs = ctx.R0; var __rhs = ctx.R3; var __r = __lhs - __rhs; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __lhs >= __rhs; ctx.V = (((int)((__lhs ^ __rhs) & (__lhs ^ __r))) < 0); };
                    // When the word at +32 is -1, two 16-bit stores of 0 clear the four bytes at
                    // offsets 28 to 31.
                    if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else { Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 1, 1); ctx.R0 = ctx.R5; { var __a = ctx.R0; ctx.R0 = Loads.Word(__a, 3758481413u); }; { var __a = ctx.R1 + 28; Memory.Write32(__a, ctx.R0); } ; Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto label_1; } Scheduler.Cycles += ROMFetch(1, 1, 0, 1, 0); ctx.R0 = 0u; ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0; { var __a = ctx.R1 + 28; Memory.Write16(__a, (ushort)ctx.R0); }; { var __a = ctx.R1 + 30; Memory.Write16(__a, (ushort)ctx.R0); }; }
                label_1:
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1); { var __sp = ctx.R13; var __a = __sp; ctx.R4 = Memory.Read32(__a, 1191200512u); ctx.R5 = Memory.Read32(__a + 4u, 1191200512u); Scheduler.Cycles -= SequentialSaving(__sp, 2); ctx.R13 = __sp + 8u; } { var __sp = ctx.R13; var __a = __sp; ctx.R0 = Memory.Read32(__a, 3052451312u); ctx.R13 = __sp + 4; };
                var __e_pop_0 = ctx.R0;
                Scheduler.Cycles += JumpCycles(__e_pop_0, (__e_pop_0 & 1u) != 0);
                // A popped target inside this routine is reported as a jump error; any other
                // mismatch continues through IndirectJump.
                if ((__e_pop_0 & ~1u) != __ReturnAddress) { if ((__e_pop_0 & ~1u) is >= 0x800EAE6u and <= 0x800EB23u) { throw Recomp.JumpError(nameof(sub_800EAE4), 0x800EB22, __e_pop_0); } Recomp.IndirectJump(ctx, __e_pop_0); }
            }
        }
    }
}
