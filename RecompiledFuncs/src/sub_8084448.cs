/*
 * Runs one ARM-style routine on the shared RecompContext registers and Memory, taking a pointer in
 * R0 that stays in R5 for the whole body. It fills two text buffers through GetLeader and
 * SubstitutePlaceholderStringTags, then branches on the low byte returned by sub_8070BC0 and on a
 * byte at offset 1674 of a structure reached through the word at 33797144. Those branches show
 * messages and yes/no prompts, and one branch scans a 20-entry array of 4-byte records and clears
 * the first match. Two of the paths end in a shared tail that calls four more routines and then
 * loops on yes/no prompts. Scheduler.Cycles is charged for every fetch, and pending events are
 * handled at entry and at both loop heads.
 */
using AGBModern;
using LibRecomp;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Reads its argument from R0 and its return address from R14. It returns either
            /// normally or through Recomp.IndirectJump, depending on the word popped in the
            /// epilogue. If a callee leaves unwinding set and resuming is refused, it returns at
            /// once and skips the epilogue, so R13 stays lowered by 20.
            /// </summary>
            public static void sub_8084448(RecompContext ctx) {
                // preaccs: R14
                // overwrites: Scheduler, Cycles, R13, R4, R5, R6, R7, R14, R0, R1, R2, R3, NZCV
                uint u0 = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                // Entry charges can push Cycles past NextEvent, so events run before any guest
                // state changes.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint u1 = ctx.R13;
                // Pushes R4–R7 and R14 as five words below R13, with R4 at the lowest address.
                // This is the layout that the pops at __L4 read back in the same order.
                uint u2 = u1 - 20;
                Memory.Write32(u2 + 0, ctx.R4);
                Memory.Write32(u2 + 4, ctx.R5);
                Memory.Write32(u2 + 8, ctx.R6);
                Memory.Write32(u2 + 12, ctx.R7);
                Memory.Write32(u2 + 16, ctx.R14);
                // The five stores form one burst, so the saving from SequentialSaving is
                // subtracted after the per-store costs.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(u2, 5);
                ctx.R13 = u1 - 20;
                {
                    uint u3 = ctx.R0;
                    uint u4 = 0;
                    uint u5 = u3 + u4;
                    // Adding 0 always leaves C and V false. For example, R0 = 0x80000000 gives N
                    // true and Z false.
                    ctx.N = (int)u5 < (int)0; ctx.Z = u5 == 0; ctx.C = u5 < u3; ctx.V = (int)((u3 ^ u5) & (u4 ^ u5)) < 0;
                    ctx.R5 = u5;
                }
                // R7 holds the word at R5+112. It is used again only as the base of the signed
                // halfword read after __L3.
                ctx.R7 = Loads.Word(ctx.R5 + 112, 4160747519u);
                // Base of the first text buffer. The second substitution writes 80 bytes further
                // on.
                ctx.R4 = 33742744;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Every call site stores the return address in R14. The resume address passed
                // afterwards is always that value minus one, e.g. 134759509 pairs with 134759508.
                ctx.R14 = 134759509;
                GetLeader(ctx);
                // When the callee unwinds, execution continues only if TryResumeAt accepts this
                // site. Otherwise the method returns without restoring registers.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759508)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The value GetLeader returns becomes the source argument of the first
                // substitution.
                ctx.R1 = ctx.R0;
                {
                    uint u6 = ctx.R4;
                    uint u7 = 0;
                    uint u8 = u6 + u7;
                    ctx.C = u8 < u6; ctx.V = (int)((u6 ^ u8) & (u7 ^ u8)) < 0;
                    ctx.R0 = u8;
                }
                {
                    uint u9 = 0;
                    ctx.N = (int)u9 < (int)0; ctx.Z = u9 == 0;
                    ctx.R2 = u9;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759519;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759518)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 is advanced in place, so after this point R4 names the second buffer until it
                // is reloaded with 33797144.
                ctx.R4 = ctx.R4 + 80;
                ctx.R0 = ctx.R4;
                {
                    // The second substitution takes the caller's pointer, kept in R5, as its
                    // source.
                    uint u10 = ctx.R5;
                    uint u11 = 0;
                    uint u12 = u10 + u11;
                    ctx.C = u12 < u10; ctx.V = (int)((u10 ^ u12) & (u11 ^ u12)) < 0;
                    ctx.R1 = u12;
                }
                {
                    uint u13 = 0;
                    ctx.N = (int)u13 < (int)0; ctx.Z = u13 == 0;
                    ctx.R2 = u13;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759531;
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759530)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint u14 = ctx.R5;
                    uint u15 = 0;
                    uint u16 = u14 + u15;
                    ctx.N = (int)u16 < (int)0; ctx.Z = u16 == 0; ctx.C = u16 < u14; ctx.V = (int)((u14 ^ u16) & (u15 ^ u16)) < 0;
                    // sub_8070BC0 also receives the caller's pointer.
                    ctx.R0 = u16;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759537;
                sub_8070BC0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759536)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte for the zero test. A result of 0x100
                // therefore counts as zero.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint u17 = ctx.R0;
                    uint u18 = 0;
                    uint u19 = u17 - u18;
                    ctx.Z = u19 == 0; ctx.C = u17 >= u18; ctx.V = (int)((u17 ^ u18) & (u17 ^ u19)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // When the low byte is zero, R0 is set to the address whose word __L0 loads as
                    // the message. That message is shown and the routine exits.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135242852;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L0;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // R4 now holds an address whose word points to a structure. R6 keeps the offset
                // 1674 so the same byte can be re-read before BufferItemName.
                ctx.R4 = 33797144;
                ctx.R0 = Loads.Word(ctx.R4, 427825536u);
                ctx.R6 = 1674;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R0 = Memory.Read8(ctx.R0, 3495350358u);
                {
                    uint u23 = ctx.R0;
                    uint u24 = 0;
                    uint u25 = u23 - u24;
                    ctx.Z = u25 == 0; ctx.C = u23 >= u24; ctx.V = (int)((u23 ^ u24) & (u23 ^ u25)) < 0;
                }
                // A zero byte at offset 1674 takes the other prompt path at __L2.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L2;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // The prompt receives R0 = 0, the word loaded from 135242540 in R1, and R2 = 1.
                // The same argument shape is repeated at each DisplayDungeon call below.
                ctx.R0 = 135242540;
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0;
                {
                    uint u26 = 1;
                    ctx.N = (int)u26 < (int)0; ctx.Z = u26 == 0;
                    ctx.R2 = u26;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759583;
                DisplayDungeonYesNoMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759582)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint u27 = ctx.R0;
                    uint u28 = 1;
                    uint u29 = u27 - u28;
                    ctx.N = (int)u29 < (int)0; ctx.Z = u29 == 0; ctx.C = u27 >= u28; ctx.V = (int)((u27 ^ u28) & (u27 ^ u29)) < 0;
                }
                // Only an answer of exactly 1 continues. Any other value jumps straight to the
                // epilogue.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L4;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                // BufferItemName gets destination 33742424, the byte at offset 1674 of the same
                // structure, and R2 = 0.
                ctx.R0 = 33742424;
                ctx.R1 = Loads.Word(ctx.R4, 2013886473u);
                {
                    uint u30 = ctx.R1;
                    uint u31 = ctx.R6;
                    uint u32 = u30 + u31;
                    ctx.C = u32 < u30; ctx.V = (int)((u30 ^ u32) & (u31 ^ u32)) < 0;
                    ctx.R1 = u32;
                }
                ctx.R1 = Memory.Read8(ctx.R1, 4027379724u);
                {
                    uint u33 = 0;
                    ctx.N = (int)u33 < (int)0; ctx.Z = u33 == 0;
                    ctx.R2 = u33;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759603;
                BufferItemName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759602)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
                // Sets up the loop state. R3 is the record index from 0, R6 holds the address of
                // the array pointer, and R2 walks the records 4 bytes at a time.
                ctx.R3 = 0;
                ctx.R0 = 33797216;
                ctx.R6 = ctx.R0;
                ctx.R2 = Loads.Word(ctx.R6, 536944641u);
                __L__g0_loop:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The loop can run 20 times, so pending events are checked on every pass.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Byte 0 of each record holds flags. A record is skipped unless bit 0 is set, bit
                // 1 is clear, and bits 3–4 are not both set.
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L__g0_next;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L__g0_next;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Masking with 24 and comparing with 24 rejects only records where both bits are
                // set. A value of 8 alone passes.
                ctx.R0 = 24;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint u34 = ctx.R0;
                    uint u35 = 24;
                    uint u36 = u34 - u35;
                    ctx.Z = u36 == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L__g0_next;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 2, 2);
                // The structure byte at offset 1674 is reloaded on each pass and compared with
                // byte 2 of the record.
                ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                ctx.R1 = 1674;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R2 + 2, 1115767425u);
                ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                {
                    uint u40 = ctx.R1;
                    uint u41 = ctx.R0;
                    uint u42 = u40 - u41;
                    ctx.Z = u42 == 0;
                }
                // On a match, the jump leaves R3 at the matching index, which is always below 20.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L__loop_cnt;
                }
                __L__g0_next:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Both counters advance together, so R2 stays equal to the array base plus R3 × 4.
                ctx.R2 = ctx.R2 + 4;
                ctx.R3 = ctx.R3 + 1;
                {
                    uint u43 = ctx.R3;
                    uint u44 = 19;
                    uint u45 = u43 - u44;
                    ctx.N = (int)u45 < (int)0; ctx.Z = u45 == 0; ctx.V = (int)((u43 ^ u44) & (u43 ^ u45)) < 0;
                }
                // Not-Z with N equal to V is a signed "greater than 19". After index 19, R3
                // becomes 20 and the loop stops.
                if (!ctx.Z && (ctx.N) == (ctx.V)) {
                    goto __L__loop_cnt;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __L__g0_loop;
                __L__loop_cnt:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // R3 equals 20 only when no record matched. Any other value is the index of
                    // the match.
                    uint u46 = ctx.R3;
                    uint u47 = 20;
                    uint u48 = u46 - u47;
                    ctx.Z = u48 == 0; ctx.C = u46 >= u47; ctx.V = (int)((u46 ^ u47) & (u46 ^ u48)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // No match shows the message found through 135242824 and then exits.
                ctx.R0 = 135242824;
                // Shared by the low-byte-zero path and the no-match path. Both arrive with R0
                // holding the address of the message word.
                __L0:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0;
                {
                    uint u49 = 1;
                    ctx.N = (int)u49 < (int)0; ctx.Z = u49 == 0;
                    ctx.R2 = u49;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759675;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759674)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __L4;
                __L1:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 2, 1);
                // Rebuilds the record address from the index instead of reusing R2. For example,
                // R3 = 3 and an array at A gives A + 12.
                ctx.R1 = ctx.R3 << 2;
                ctx.R0 = Loads.Word(ctx.R6, 536879104u);
                {
                    uint u50 = ctx.R1;
                    uint u51 = ctx.R0;
                    uint u52 = u50 + u51;
                    ctx.C = u52 < u50; ctx.V = (int)((u50 ^ u52) & (u51 ^ u52)) < 0;
                    ctx.R1 = u52;
                }
                {
                    uint u53 = 0;
                    ctx.N = (int)u53 < (int)0; ctx.Z = u53 == 0;
                    ctx.R0 = u53;
                }
                // Clears bytes 2, 1 and 0 of the matched record. This includes the flag byte, so
                // the record fails the bit 0 test on any later scan.
                Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
                Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759719;
                // FillInventoryGaps is called only after the record has been cleared.
                FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759718)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135242416;
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0;
                {
                    uint u54 = 1;
                    ctx.N = (int)u54 < (int)0; ctx.Z = u54 == 0;
                    ctx.R2 = u54;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759731;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759730)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // R0 points to the word that __L3 loads into R4 as the prompt used by the later
                // loop.
                ctx.R0 = 135242608;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __L3;
                // Reached when the byte at offset 1674 is zero. It asks a yes/no question and
                // continues only on an answer of 1.
                __L2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135242480;
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0;
                {
                    uint u55 = 1;
                    ctx.N = (int)u55 < (int)0; ctx.Z = u55 == 0;
                    ctx.R2 = u55;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759757;
                DisplayDungeonYesNoMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759756)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint u56 = ctx.R0;
                    uint u57 = 1;
                    uint u58 = u56 - u57;
                    ctx.N = (int)u58 < (int)0; ctx.Z = u58 == 0; ctx.C = u56 >= u57; ctx.V = (int)((u56 ^ u57) & (u56 ^ u58)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L4;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135242336;
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0;
                {
                    uint u59 = 1;
                    ctx.N = (int)u59 < (int)0; ctx.Z = u59 == 0;
                    ctx.R2 = u59;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759773;
                DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759772)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // Falls into __L3 with a different prompt pointer than the matched-record path
                // supplies.
                ctx.R0 = 135242604;
                __L3:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                // R4 is set here and never changed in the loop at __L5, so the same first prompt
                // repeats on every pass.
                ctx.R4 = Loads.Word(ctx.R0, 1584946808u);
                {
                    uint u86 = 2;
                    ctx.N = (int)u86 < (int)0; ctx.Z = u86 == 0;
                    ctx.R1 = u86;
                }
                // Passes the signed halfword at R7+2 to sub_80843BC. A stored 0xFFFF arrives as
                // 0xFFFFFFFF.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 4281007914u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759785;
                sub_80843BC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759784)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint u60 = ctx.R5;
                    uint u61 = 4;
                    uint u62 = u60 + u61;
                    ctx.N = (int)u62 < (int)0; ctx.Z = u62 == 0; ctx.C = u62 < u60; ctx.V = (int)((u60 ^ u62) & (u61 ^ u62)) < 0;
                    ctx.R0 = u62;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759791;
                sub_8042A34(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759790)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = 135;
                // 135 shifted left by 2 gives 540, the second argument to HandleFaint_Async. R0 is
                // the caller's pointer and R2 is 0.
                ctx.R1 = ctx.R1 << 2;
                {
                    uint u63 = ctx.R5;
                    uint u64 = 0;
                    uint u65 = u63 + u64;
                    ctx.C = u65 < u63; ctx.V = (int)((u63 ^ u65) & (u64 ^ u65)) < 0;
                    ctx.R0 = u65;
                }
                {
                    uint u66 = 0;
                    ctx.N = (int)u66 < (int)0; ctx.Z = u66 == 0;
                    ctx.R2 = u66;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759803;
                HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759802)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint u67 = 1;
                    ctx.N = (int)u67 < (int)0; ctx.Z = u67 == 0;
                    ctx.R0 = u67;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759809;
                sub_804178C_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759808)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R5 is reused to hold 33797144, the same address R4 held earlier. The caller's
                // pointer is not needed after this point.
                ctx.R5 = 33797144;
                __L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The prompt loop can repeat without bound, so events are checked on every pass.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0;
                {
                    uint u68 = ctx.R4;
                    uint u69 = 0;
                    uint u70 = u68 + u69;
                    ctx.C = u70 < u68; ctx.V = (int)((u68 ^ u70) & (u69 ^ u70)) < 0;
                    ctx.R1 = u70;
                }
                {
                    uint u71 = 1;
                    ctx.N = (int)u71 < (int)0; ctx.Z = u71 == 0;
                    ctx.R2 = u71;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759821;
                DisplayDungeonYesNoMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759820)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint u72 = ctx.R0;
                    uint u73 = 1;
                    uint u74 = u72 - u73;
                    ctx.Z = u74 == 0; ctx.C = u72 >= u73; ctx.V = (int)((u72 ^ u73) & (u72 ^ u74)) < 0;
                }
                // Any answer other than 1 goes to the __L_BreedingFinalChoice_first prompt.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L_BreedingFinalChoice_first;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135242644;
                ctx.R1 = Loads.Word(ctx.R0, 570434048u);
                ctx.R0 = 0;
                {
                    uint u75 = 0;
                    ctx.N = (int)u75 < (int)0; ctx.Z = u75 == 0;
                    ctx.R2 = u75;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759837;
                DisplayDungeonYesNoMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759836)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The answer is kept in R1. On this path it is stored as a byte below.
                ctx.R1 = ctx.R0;
                {
                    uint u76 = ctx.R1;
                    uint u77 = 1;
                    uint u78 = u76 - u77;
                    ctx.Z = u78 == 0; ctx.C = u76 >= u77; ctx.V = (int)((u76 ^ u77) & (u76 ^ u78)) < 0;
                }
                // An answer other than 1 to the second prompt restarts the loop from the first
                // prompt.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto __L5;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
                ctx.R0 = Loads.Word(ctx.R5, 1747544105u);
                // R1 is 1 here because the compare just passed. So 1 is written at offset 4 and 2
                // at offset 17 of the structures pointed to by the same word.
                Memory.Write8(ctx.R0 + 4, (byte)ctx.R1);
                ctx.R1 = Loads.Word(ctx.R5, 1950905416u);
                {
                    uint u87 = 2;
                    ctx.N = (int)u87 < (int)0; ctx.Z = u87 == 0;
                    ctx.R0 = u87;
                }
                Memory.Write8(ctx.R1 + 17, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __L4;
                __L_BreedingFinalChoice_first:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135242680;
                ctx.R1 = Loads.Word(ctx.R0, 570434048u);
                ctx.R0 = 0;
                {
                    uint u79 = 0;
                    ctx.N = (int)u79 < (int)0; ctx.Z = u79 == 0;
                    ctx.R2 = u79;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134759889;
                DisplayDungeonYesNoMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134759888)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint u80 = ctx.R0;
                    uint u81 = 1;
                    uint u82 = u80 - u81;
                    ctx.N = (int)u82 < (int)0; ctx.Z = u82 == 0; ctx.C = u80 >= u81; ctx.V = (int)((u80 ^ u81) & (u80 ^ u82)) < 0;
                }
                // An answer of 1 exits, and any other answer returns to the first prompt at __L5.
                if (ctx.Z) {
                    goto __L4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto __L5;
                __L4:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint u83 = ctx.R13;
                    ctx.R4 = Memory.Read32(u83, 1191200512u);
                    ctx.R5 = Memory.Read32(u83 + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(u83 + 8, 1191200512u);
                    ctx.R7 = Memory.Read32(u83 + 12, 1191200512u);
                    // The four loads form one burst, so the sequential saving is refunded just as
                    // at entry.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(u83, 4);
                    ctx.R13 = u83 + 16;
                }
                uint u84 = ctx.R13;
                // The saved R14 is popped into R0, which is the register used as the jump target.
                ctx.R0 = Memory.Read32(u84 + 0u, 0u);
                ctx.R13 = u84 + 4;
                uint u85 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(u85, (u85 & 1) != 0);
                // A target equal to the entry return address (bit 0 ignored) returns normally. A
                // target inside this routine's own address range raises JumpError, and any other
                // target is handed to IndirectJump.
                if ((u85 & ~1u) != u0) {
                    if ((u85 & ~1u) >= 134759498u && (u85 & ~1u) < 134759904u) throw Recomp.JumpError("sub_8084448", 134759896, u85);
                    Recomp.IndirectJump(ctx, u85);
                    return;
                }
                return;
            }
        }
    }
}
