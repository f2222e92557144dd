/*
 * Three Thumb-style routines run against a shared RecompContext. Each pushes its saved registers
 * onto the stack addressed by R13, calls helpers by loading argument registers and a return
 * address into R14, then pops the saved return address into R0 and branches to it. Steps add their
 * fetch costs to Scheduler.Cycles, and pending events run once Cycles reaches NextEvent: at each
 * routine's entry and on every pass of the wait loop in sub_8087144. After every call, an
 * unwinding context either resumes at that call's return point or the routine returns at once.
 * sub_8087144 drives three entities and three 56-byte blocks through sub_8085B4C, then runs frames
 * until sub_8085B80 yields zero; sub_8087230 makes a fixed series of calls and fills buffers at
 * 0x202E038 and 0x202E088.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static AGBModern.Memory;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Pushes only R14, calls sub_8086448 with whatever argument registers the caller left,
        /// then calls sub_80866C4 with R0 = 0x8101440, and returns through the popped address.
        /// </summary>
        public static void sub_8087130(RecompContext ctx) {
            // Bit 0 is cleared so the final check compares plain addresses: a caller R14 of
            // 0x8000ABD is kept as 0x8000ABC.
            uint var_r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Events are serviced at entry, before the push, so they see the registers exactly as
            // the caller passed them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_r13 = ctx.R13;
            Write32(var_r13 - 4, ctx.R14);
            ctx.R13 = var_r13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the return address with bit 0 set; the resume check below uses the same
            // address without it, 0x8087136.
            ctx.R14 = 0x8087137;
            Funcs.sub_8086448(ctx);
            // While unwinding, execution continues past the call only if TryResumeAt accepts this
            // return point; otherwise the routine returns at once with R13 still lowered by the
            // push.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087136u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8101440;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808713D;
            Funcs.sub_80866C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808713Cu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var_r13 = ctx.R13;
            // Pops the word saved at entry into R0 and restores R13, so whatever sub_80866C4 left
            // in R0 is replaced by the return address.
            ctx.R0 = Read32(var_r13, 0x14401440u); ctx.R13 = var_r13 + 4;

            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            // When the popped address matches the caller's R14, returning from the method is the
            // branch and nothing else is needed.
            if ((ret & ~1u) != var_r14) {
                // Subtracting the start first lets one unsigned compare test both bounds:
                // 0x8087138 gives 6 and throws, while an address below 0x8087132 wraps to a huge
                // value and goes to IndirectJump. The 18-byte span ends at 0x8087144, where
                // sub_8087144 begins.
                if ((ret & ~1u) - 0x8087132u < 18) throw Recomp.JumpError("sub_8087130", 0x808713Eu, ret);
                Recomp.IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// The frame is 20 bytes for R4–R7 and R14, 8 for R8–R9 and 240 of locals, 268 in all, and
        /// the exit releases exactly that in reverse order. Locals: offsets 0, 56 and 112 hold
        /// three 56-byte copies, 168 and 180 hold two three-word tables, and 192 to 240 is the
        /// 48-byte area passed to sub_8085B4C and sub_8085B80.
        /// </summary>
        public static void sub_8087144(RecompContext ctx) {
            uint var_r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_r13 = ctx.R13;
            Write32(var_r13 - 20, ctx.R4);
            Write32(var_r13 - 16, ctx.R5);
            Write32(var_r13 - 12, ctx.R6);
            Write32(var_r13 - 8, ctx.R7);
            Write32(var_r13 - 4, ctx.R14);
            // SequentialSaving takes back an amount computed from the block's start address and
            // its five words; the same adjustment follows every multi-word push and pop here.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13 - 20, 5);
            ctx.R13 = var_r13 - 20;
            // A Thumb PUSH takes only low registers and LR, so R8 and R9 are moved through R6 and
            // R7 and pushed as a pair; the exit restores them the same way.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            var_r13 = ctx.R13;
            Write32(var_r13 - 8, ctx.R6);
            Write32(var_r13 - 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13 - 8, 2);
            ctx.R13 = var_r13 - 8;
            ctx.R13 = ctx.R13 - 0xF0;
            // Arguments 5, 6 and 7 are looked up in turn, and the three results are kept in R7, R8
            // and R9, which are later dereferenced at offset 112.
            ctx.R0 = 5;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087155;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087154u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R7 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 6;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808715D;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808715Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R8 = ctx.R0;
            ctx.R0 = 7;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087165;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087164u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R9 = ctx.R0;
            // Copies three 56-byte blocks from 0x810739C, 0x81073D4 and 0x810740C (each 0x38 past
            // the previous) to stack offsets 0, 56 and 112. R6 and R4 keep the second and third
            // destinations for the table built next.
            ctx.R1 = 0x810739C;
            ctx.R0 = ctx.R13;
            ctx.R2 = 56;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087171;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087170u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R6 = ctx.R13 + 56;
            ctx.R1 = 0x81073D4;
            ctx.R0 = ctx.R6;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 56;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808717D;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808717Cu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R4 = ctx.R13 + 112;
            ctx.R1 = 0x810740C;
            ctx.R0 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 56;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087189;
            Funcs.memcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087188u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 4, 4, 2, 0);
            // Builds two three-word tables in matching order: sp+168 (R5) lists the copied blocks
            // at offsets 0, 56 and 112, and sp+180 (R4) lists the results held in R7, R8 and R9.
            ctx.R5 = ctx.R13 + 168;
            ctx.R0 = ctx.R13;
            Write32(ctx.R5, ctx.R0);
            Write32(ctx.R5 + 4, ctx.R6);
            Write32(ctx.R5 + 8, ctx.R4);
            ctx.R4 = ctx.R13 + 180;
            Write32(ctx.R4, ctx.R7);
            ctx.R3 = ctx.R8;
            Write32(ctx.R4 + 4, ctx.R3);
            ctx.R0 = ctx.R9;
            Write32(ctx.R4 + 8, ctx.R0);
            ctx.R0 = 10;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80871A5;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871A4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Each looked-up result is passed in turn to sub_8086A54 in R0; the flags set here
            // follow the register move and are not tested before the call.
            ctx.R0 = ctx.R7;
            ctx.N = (ctx.R0 & 0x80000000u) != 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80871AB;
            Funcs.sub_8086A54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871AAu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80871B1;
            Funcs.sub_8086A54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871B0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80871B7;
            Funcs.sub_8086A54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871B6u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // sub_8085B4C receives the 48-byte area at sp+192 in R0, the block table in R1, the
            // entity table in R2 and the count 3 in R3; R6 keeps the area's address for the wait
            // loop.
            ctx.R6 = ctx.R13 + 192;
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R5;
            ctx.R2 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R3 = 0b11;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80871C5;
            Funcs.sub_8085B4C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871C4u)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 4, 6, 1, 3);
            // For each of the three results, the word at offset 112 is taken as an address and the
            // byte 0x15F past it is set to 1. After the loop the same bytes receive the loop's
            // zero result.
            ctx.R0 = Word(ctx.R7 + 112, 0x18801880u);
            ctx.R2 = 0x15f;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = 1;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = ctx.R8;
            ctx.R0 = Word(ctx.R3 + 112, 0x70017001u);
            ctx.R0 = ctx.R0 + ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R3 = ctx.R9;
            ctx.R0 = Word(ctx.R3 + 112, 0x70017001u);
            ctx.R0 = ctx.R0 + ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Each pass asks sub_8085B80 about the area at sp+192 and keeps only the low byte of
            // R0: 0x00000100 gives 0 and ends the loop, while 0x00000001 gives 1 and runs another
            // frame.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                ctx.N = (ctx.R0 & 0x80000000u) != 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80871FD;
                Funcs.sub_8085B80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871FCu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left then right by 24 leaves bits 0–7 in R2, and R2 keeps that value
                // for the stores after the loop, where it is 0.
                ctx.R0 <<= 24;
                ctx.R2 = ctx.R0 >> 24;
                ctx.Z = ctx.R2 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Events are serviced on every pass, so a long wait still lets scheduled work run
                // before DungeonRunFrameActions is called with 70.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 70;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80871F7;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80871F6u)) return;
            }

            // R1 is reloaded with 0x15F because R2 now holds the zero result, so each of the three
            // bytes set to 1 before the loop is cleared.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(2, 4, 8, 2, 5);
            ctx.R0 = Word(ctx.R7 + 112, 0x18401840u);
            ctx.R1 = 0x15f;
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R3 = ctx.R8;
            ctx.R0 = Word(ctx.R3 + 112, 0x70027002u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R3 = ctx.R9;
            ctx.R0 = Word(ctx.R3 + 112, 0x70027002u);
            // The last add sets N, Z, C and V from the address sum; for example 0x02000000 + 0x15F
            // gives 0x0200015F with all four false. The pops below leave these flags in ctx.
            uint sum = ctx.R0 + ctx.R1;
            ctx.N = (sum & 0x80000000u) != 0;
            ctx.Z = sum == 0;
            ctx.C = sum < ctx.R0;
            ctx.V = ((ctx.R0 ^ sum) & (ctx.R1 ^ sum) & 0x80000000u) != 0;
            ctx.R0 = sum;
            Write8(ctx.R0, (byte)ctx.R2);
            // Drops the 240 bytes of locals first, then pops the saved R8 and R9 values through R3
            // and R4 and moves them back, mirroring the entry sequence.
            ctx.R13 = ctx.R13 + 240;
            var_r13 = ctx.R13;
            ctx.R3 = Read32(var_r13, 0x46A146A1u); ctx.R4 = Read32(var_r13 + 4, 0x46A146A1u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13, 2);
            ctx.R13 = var_r13 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var_r13 = ctx.R13;
            ctx.R4 = Read32(var_r13, 0x47004700u); ctx.R5 = Read32(var_r13 + 4, 0x47004700u); ctx.R6 = Read32(var_r13 + 8, 0x47004700u); ctx.R7 = Read32(var_r13 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13, 4);
            ctx.R13 = var_r13 + 16;
            var_r13 = ctx.R13;
            // The saved R14 is popped into R0, not R14, and becomes the branch target checked
            // below.
            ctx.R0 = Read32(var_r13, 0); ctx.R13 = var_r13 + 4;

            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            if ((ret & ~1u) != var_r14) {
                // Uses the same single unsigned compare as sub_8087130: addresses from 0x8087146
                // up to but not including 0x8087230 (234 bytes) throw.
                if ((ret & ~1u) - 0x8087146u < 234) throw Recomp.JumpError("sub_8087144", 0x8087228u, ret);
                Recomp.IndirectJump(ctx, ret);
            }
        }

        /// <summary>
        /// Saves R4–R6 and R14 (16 bytes) and reserves no locals. The CutsceneGetLeader result
        /// stays in R6 and the lookup with argument 8 in R5; both are read after several later
        /// calls.
        /// </summary>
        public static void sub_8087230(RecompContext ctx) {
            uint var_r14 = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint var_r13 = ctx.R13;
            Write32(var_r13 - 16, ctx.R4);
            Write32(var_r13 - 12, ctx.R5);
            Write32(var_r13 - 8, ctx.R6);
            Write32(var_r13 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13 - 16, 4);
            ctx.R13 = var_r13 - 16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087237;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087236u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R6 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 8;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808723F;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808723Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = 114;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087247;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087246u)) return;
            // sub_8085374 and sub_80854D4 are called without setting R0–R3, so they receive
            // whatever the previous call left there.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808724B;
            Funcs.sub_8085374(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808724Au)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808724F;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808724Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087255;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087254u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 is set to 0x8086A3D and passed to sub_80855E4 in R0; no line before the
            // _call_via_r4 call writes R4 again.
            ctx.R4 = 0x8086A3D;
            ctx.R0 = ctx.R4;
            ctx.N = (ctx.R0 & 0x80000000u) != 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808725D;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808725Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // SetFacingDirection gets the value from R5 in R0 and 0 in R1; Z true and N false
            // match loading 0.
            ctx.R0 = ctx.R5;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 0;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087265;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087264u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.N = (ctx.R0 & 0x80000000u) != 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The value from R5 is passed again in R0; R4 holds whatever sub_80855E4 and
            // SetFacingDirection left in it.
            ctx.R14 = 0x808726B;
            Funcs._call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808726Au)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4;
            // Reads the signed 16-bit values at R6+4 and R6+6 and subtracts 3 from the second with
            // full flags: 10 gives 7 with C set, while 1 gives 0xFFFFFFFE (−2) with N set and C
            // clear. sub_8085860 then receives the first value in R0 and the adjusted one in R1.
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0x5EB15EB1u);
            ctx.R2 = 6;
            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 0xF7FEF7FEu);
            uint diff = ctx.R1 - 3;
            ctx.N = (diff & 0x80000000u) != 0;
            ctx.Z = diff == 0;
            ctx.C = ctx.R1 >= 3;
            ctx.V = ((ctx.R1 ^ 3u) & (ctx.R1 ^ diff) & 0x80000000u) != 0;
            ctx.R1 = diff;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087279;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087278u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R1 is 150 doubled to 300 for the first CopyMonsterNameToBuffer call, whose
            // destination is 0x202E038.
            ctx.R4 = 0x202E038;
            ctx.R1 = 150;
            ctx.R1 <<= 1;
            ctx.R0 = ctx.R4;
            ctx.N = (ctx.R0 & 0x80000000u) != 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087285;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087284u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The second destination is R4 plus 80, so 0x202E088 if the first call returned with
            // R4 unchanged; R1 is 145.
            ctx.R4 += 80;
            ctx.R0 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 145;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808728F;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808728Eu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var_r13 = ctx.R13;
            // Restores R4–R6 in push order, then pops the saved R14 into R0 as the branch target.
            ctx.R4 = Read32(var_r13, 0x47004700u); ctx.R5 = Read32(var_r13 + 4, 0x47004700u); ctx.R6 = Read32(var_r13 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(var_r13, 3);
            ctx.R13 = var_r13 + 12;
            var_r13 = ctx.R13;
            ctx.R0 = Read32(var_r13, 0x6A3D6A3Du); ctx.R13 = var_r13 + 4;

            uint ret = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            if ((ret & ~1u) != var_r14) {
                // Addresses from 0x8087232 up to 0x808729C (106 bytes) throw; any other mismatch
                // goes to IndirectJump.
                if ((ret & ~1u) - 0x8087232u < 106) throw Recomp.JumpError("sub_8087230", 0x8087292u, ret);
                Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
