/*
 * Runs a scripted pre-fight sequence on a GBA-style register context. It fetches the cutscene
 * leader and partner, plus two entities looked up with behavior values 4 and 3, and builds two
 * two-word records on its own stack from those entities. It then plays a fixed script of frame
 * waits, camera shifts, dialogue calls, a sprite effect, facing changes and a music change.
 * Arguments go in R0–R3 as in the ARM calling convention, and results come back in R0. After every
 * call the method returns at once if the runtime is unwinding and resumption at the matching
 * address fails, and at exit it undoes its pushes in reverse order before returning through the
 * saved link value.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        public static void SkarmoryPreFightDialogue(RecompContext ctx) {
            // The low bit of the incoming link register is cleared so the saved return address can
            // be compared with the popped one at exit. If the cycle counter has already reached
            // the next scheduled event, pending events run before any work is done.
            uint R14 = ctx.R14 & 0xFFFFFFFEU; Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and the link register as one 16-byte block, lowest register at the
            // lowest address. The saving credit lowers the cycle count for the four sequential
            // writes.
            uint SP = ctx.R13; SP -= 16U; Memory.Write32(SP, ctx.R4); Memory.Write32(SP + 4U, ctx.R5); Memory.Write32(SP + 8U, ctx.R6); Memory.Write32(SP + 12U, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 4);
            ctx.R13 = SP;
            // A Thumb push can only name R0–R7 and LR, so R8 and R9 are first copied into R5 and
            // R6 and pushed as a second 8-byte block. The epilogue pops that block through R3 and
            // R4 back into R8 and R9.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            SP = ctx.R13; SP -= 8U; Memory.Write32(SP, ctx.R5); Memory.Write32(SP + 4U, ctx.R6); Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
            ctx.R13 = SP;
            // Reserves 16 bytes of locals: two records of two words each, at SP and SP+8, filled
            // in below.
            ctx.R13 -= 16U; // sub sp, #0x10
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the return address with the Thumb bit set. If the runtime is unwinding
            // and cannot resume at 0x08086C1A, the method returns immediately, leaving stack and
            // registers as they are. Every call below follows the same pattern with its own
            // address.
            ctx.R14 = 0x08086C1BU; Funcs.CutsceneGetLeader(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C1AU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The leader result is kept in R8 because R8 is callee-saved and must survive the
            // later calls; it is used for facing changes and for the final camera target.
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C21U; Funcs.CutsceneGetPartner(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C20U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The partner result stays in R9; it is the target of the shock effect and of two
            // facing changes.
            ctx.R9 = ctx.R0;
            { uint _i57 = 4U; ctx.N = (int)_i57 < 0; ctx.Z = _i57 == 0U; ctx.R0 = _i57; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // GetEntityFromMonsterBehavior is called with 4 here and with 3 next. The results go
            // to R4 and R6, both callee-saved, so they stay valid across the rest of the script.
            ctx.R14 = 0x08086C29U; Funcs.GetEntityFromMonsterBehavior(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C28U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            { uint _v1 = ctx.R0; uint _v2 = 0U; uint _r = _v1 + _v2; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R4 = _r; }
            { uint _i60 = 3U; ctx.N = (int)_i60 < 0; ctx.Z = _i60 == 0U; ctx.R0 = _i60; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C31U; Funcs.GetEntityFromMonsterBehavior(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C30U)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 5, 1);
            // R6 now holds the second entity; SkarmoryEntry and sub_806CDD4 later receive it in
            // R0.
            ctx.R6 = ctx.R0;
            // First record at SP: the word at entity+12 is copied unchanged, then the word at
            // entity+16 gets 192<<6 = 12288 (0x3000) added and goes to SP+4.
            ctx.R0 = Loads.Word((ctx.R4) + 12, 1763731744U);
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word((ctx.R4) + 16, 25756041U);
            ctx.R1 = 192;
            ctx.R1 = ctx.R1 << 6;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            // Second record at SP+8 is built the same way from the R6 entity, except the word at
            // +16 gets 128<<6 = 8192 (0x2000) added.
            ctx.R0 = Loads.Word((ctx.R6) + 12, 1764780336U);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = Loads.Word((ctx.R6) + 16, 26345874U);
            ctx.R2 = 128;
            ctx.R2 = ctx.R2 << 6;
            { uint _v1 = ctx.R0; uint _v2 = ctx.R2; uint _r = _v1 + _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0U; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r; }
            // R5 keeps SP+8 so later calls can pass the second record. Overwriting R5 here is fine
            // because the copy of R8 it held was already pushed.
            ctx.R5 = ctx.R13 + 8;
            Memory.Write32(ctx.R5 + 4, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sub_8086448 is entered with values left over from building the records: R0 holds the
            // adjusted second word, R1 = 0x3000 and R2 = 0x2000.
            ctx.R14 = 0x08086C55U; Funcs.sub_8086448(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C54U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async takes the frame count in R0 and 70 in R1; every wait in this
            // script passes 70 as that second value.
            ctx.R0 = 10;
            { uint _i64 = 70U; ctx.N = (int)_i64 < 0; ctx.Z = _i64 == 0U; ctx.R1 = _i64; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C5DU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C5CU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The shock effect is applied to the partner held in R9.
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C63U; Funcs.SpriteShockEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C62U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // A 32-frame wait follows the effect, then a 10-frame wait before the first dialogue.
            ctx.R0 = 32;
            { uint _i70 = 70U; ctx.N = (int)_i70 < 0; ctx.Z = _i70 == 0U; ctx.R1 = _i70; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C6BU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C6AU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i67 = 70U; ctx.N = (int)_i67 < 0; ctx.Z = _i67 == 0U; ctx.R1 = _i67; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C73U; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C72U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // R0 is a fixed ROM address passed to DisplayDungeonDialogue_Async; each dialogue step
            // below uses a different address.
            ctx.R0 = 0x08100768U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C79U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C78U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Camera calls take a record pointer in R0 and a second value in R1. Here the first
            // record at SP is passed with 64, and after a 64-frame wait the second record is
            // passed with 48.
            ctx.R0 = ctx.R13;
            { uint _i59 = 64U; ctx.N = (int)_i59 < 0; ctx.Z = _i59 == 0U; ctx.R1 = _i59; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C81U; Funcs.ShiftCameraToPosition(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C80U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 64;
            { uint _i62 = 70U; ctx.N = (int)_i62 < 0; ctx.Z = _i62 == 0U; ctx.R1 = _i62; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C89U; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C88U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            { uint _v1 = ctx.R5; uint _v2 = 0U; uint _r = _v1 + _v2; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r; }
            { uint _i61 = 48U; ctx.N = (int)_i61 < 0; ctx.Z = _i61 == 0U; ctx.R1 = _i61; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C91U; Funcs.ShiftCameraToPosition(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C90U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100798U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C97U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C96U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i64 = 70U; ctx.N = (int)_i64 < 0; ctx.Z = _i64 == 0U; ctx.R1 = _i64; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086C9FU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086C9EU)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            // Reads a pointer from entity (R4)+112 and stores byte 1 at that pointer plus 349. For
            // a pointer value p the write lands at p + 0x15D.
            ctx.R0 = Loads.Word((ctx.R4) + 112, 411113601U);
            ctx.R2 = 349;
            { uint _v1 = ctx.R0; uint _v2 = ctx.R2; uint _r = _v1 + _v2; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R1 = _r; }
            ctx.R0 = 1;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // The camera goes back to the first record, now with 48. Across the four record-based
            // camera calls the second value falls 64, 48, 48, 32.
            ctx.R0 = ctx.R13;
            { uint _i63 = 48U; ctx.N = (int)_i63 < 0; ctx.Z = _i63 == 0U; ctx.R1 = _i63; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CB1U; Funcs.ShiftCameraToPosition(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CB0U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100820U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CB7U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CB6U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i65 = 70U; ctx.N = (int)_i65 < 0; ctx.Z = _i65 == 0U; ctx.R1 = _i65; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CBFU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CBEU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            { uint _v1 = ctx.R5; uint _v2 = 0U; uint _r = _v1 + _v2; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r; }
            { uint _i66 = 32U; ctx.N = (int)_i66 < 0; ctx.Z = _i66 == 0U; ctx.R1 = _i66; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CC7U; Funcs.ShiftCameraToPosition(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CC6U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 32;
            { uint _i68 = 70U; ctx.N = (int)_i68 < 0; ctx.Z = _i68 == 0U; ctx.R1 = _i68; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CCFU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CCEU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _v1 = ctx.R6; uint _v2 = 0U; uint _r = _v1 + _v2; ctx.N = (int)_r < 0; ctx.Z = _r == 0U; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CD5U; Funcs.SkarmoryEntry(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CD4U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Four dialogue steps follow back to back, each followed by a 10-frame wait.
            ctx.R0 = 0x08100844U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CDBU; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CDAU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i71 = 70U; ctx.N = (int)_i71 < 0; ctx.Z = _i71 == 0U; ctx.R1 = _i71; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CE3U; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CE2U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100880U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CE9U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CE8U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i70 = 70U; ctx.N = (int)_i70 < 0; ctx.Z = _i70 == 0U; ctx.R1 = _i70; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CF1U; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CF0U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100928U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CF7U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CF6U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i67 = 70U; ctx.N = (int)_i67 < 0; ctx.Z = _i67 == 0U; ctx.R1 = _i67; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086CFFU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086CFEU)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100A04U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D05U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D04U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i69 = 70U; ctx.N = (int)_i69 < 0; ctx.Z = _i69 == 0U; ctx.R1 = _i69; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D0DU; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D0CU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            { uint _v1 = ctx.R6; uint _v2 = 0U; uint _r = _v1 + _v2; ctx.C = _r < _v1; ctx.V = (int)((_v1 ^ _r) & (_v2 ^ _r)) < 0; ctx.R0 = _r; }
            ctx.R1 = 13;
            { uint _i72 = 0U; ctx.N = (int)_i72 < 0; ctx.Z = _i72 == 0U; ctx.R2 = _i72; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D17U; Funcs.sub_806CDD4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D16U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100B80U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D1DU; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D1CU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i70 = 70U; ctx.N = (int)_i70 < 0; ctx.Z = _i70 == 0U; ctx.R1 = _i70; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D25U; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D24U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // CutsceneLookDir_Async takes an entity in R0 and three values in R1–R3. Before the
            // next dialogue the partner is set with (4,1,2) and the leader with (4,2,6). After it
            // the partner is set with (4,2,4) and the leader with (4,1,4).
            ctx.R0 = ctx.R9;
            ctx.R1 = 4;
            ctx.R2 = 1;
            { uint _i65 = 2U; ctx.N = (int)_i65 < 0; ctx.Z = _i65 == 0U; ctx.R3 = _i65; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D31U; Funcs.CutsceneLookDir_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D30U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = 4;
            ctx.R2 = 2;
            { uint _i59 = 6U; ctx.N = (int)_i59 < 0; ctx.Z = _i59 == 0U; ctx.R3 = _i59; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D3DU; Funcs.CutsceneLookDir_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D3CU)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x08100BC0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D43U; Funcs.DisplayDungeonDialogue_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D42U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            ctx.R1 = 4;
            ctx.R2 = 2;
            { uint _i79 = 4U; ctx.N = (int)_i79 < 0; ctx.Z = _i79 == 0U; ctx.R3 = _i79; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D4FU; Funcs.CutsceneLookDir_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D4EU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = 4;
            ctx.R2 = 1;
            { uint _i74 = 4U; ctx.N = (int)_i74 < 0; ctx.Z = _i74 == 0U; ctx.R3 = _i74; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D5BU; Funcs.CutsceneLookDir_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D5AU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            { uint _i64 = 70U; ctx.N = (int)_i64 < 0; ctx.Z = _i64 == 0U; ctx.R1 = _i64; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D63U; Funcs.DungeonWaitFrames_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D62U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _i62 = 11U; ctx.N = (int)_i62 < 0; ctx.Z = _i62 == 0U; ctx.R0 = _i62; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D69U; Funcs.DungeonStartNewBGM(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D68U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R8 is advanced by 12 so it points at the leader's word at offset 12, the same offset
            // the records copied from, and is passed directly as the camera target with 16. R8 is
            // restored from the stack right after, so this change does not reach the caller.
            ctx.R0 = 12;
            ctx.R8 = ctx.R8 + ctx.R0;
            ctx.R0 = ctx.R8;
            { uint _i61 = 16U; ctx.N = (int)_i61 < 0; ctx.Z = _i61 == 0U; ctx.R1 = _i61; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08086D75U; Funcs.ShiftCameraToPosition(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08086D74U)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the 16-byte locals first so SP points at the R8/R9 copies; these are popped
            // into R3 and R4 and moved back, mirroring the entry pushes in reverse.
            ctx.R13 += 16;
            ctx.R3 = Memory.Read32(ctx.R13, 1184974497U);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // Restores R4–R6 from the first pushed block, leaving SP at the saved link value.
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512U);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            // The saved link value is popped into R0 rather than into PC, so on exit R0 holds the
            // return address and not a result.
            ctx.R0 = Memory.Read32(ctx.R13, 0U);
            ctx.R13 += 4;
            uint _target = ctx.R0;
            // The jump cost depends on the target and on whether its Thumb bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1U) != 0U);
            // If the popped address matches the entry return address, the method simply returns.
            // Otherwise, a target inside the span that holds every resume address of this method
            // raises a JumpError naming the pop at 0x08086D80. Any other target goes to
            // Recomp.IndirectJump.
            if ((_target & 0xFFFFFFFEU) != R14) {
                if ((_target & 0xFFFFFFFEU) >= 0x08086C0EU && (_target & 0xFFFFFFFEU) < 0x08086DACU) throw Recomp.JumpError("SkarmoryPreFightDialogue", 0x08086D80U, _target);
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
