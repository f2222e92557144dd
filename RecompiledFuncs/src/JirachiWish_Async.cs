/*
 * Runs one scripted dungeon scene on the ctx register set. Callees here take their arguments in
 * R0–R3 and return results in R0, and Cycles is charged through CPUTiming before each step. The
 * method saves registers, looks up an entity into R6 and keeps it there throughout, then plays a
 * fixed intro of effects, dialogue and frame waits. A menu loop asks until
 * DisplayDungeonMenuMessage returns a positive value; that value, kept in R9, picks among branches
 * that fill item lists and pass them with nearby positions to sub_8046860, unlock a friend area,
 * or turn the entity toward the leader. A shared closing sequence follows, the saved registers are
 * reloaded, and the popped return address decides between a plain return and a jump.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects the caller's return address in R14 and its values in R4–R10 and R13. It uses a
        /// 152-byte frame below the entry R13: 20 bytes for R4–R7 and R14, 12 for copies of R8–R10,
        /// and 120 of locals. On a normal exit R4–R10 and R13 hold their entry values again. An
        /// early return after a callee leaves the frame and registers as they stand at that point.
        /// </summary>
        public static void JirachiWish_Async(RecompContext ctx)
        {
            // Captured before any call setup overwrites R14, because the exit code compares the
            // popped return address with it. Bit 0 is cleared so the comparison ignores that bit.
            // For example, an entry R14 of 0x8001235 is stored as 0x8001234.
            uint _recomp_old_thumb_addr = ctx.R14 & ~1u;
            // Charges the entry cost. If Cycles has reached NextEvent, Recomp.HandleEvents runs
            // before anything is stored. The same check opens every loop body below, so long loops
            // still let pending events run.
            Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            {
                // Stores R4, R5, R6, R7 and R14 at ascending addresses starting 20 bytes below
                // R13. R13 moves down only after all five writes, so every offset here is taken
                // from the old value. For example, with R13 = 0x3007E00 the words go to 0x3007DEC
                // through 0x3007DFC, and R13 becomes 0x3007DEC.
                uint _addr_r13 = ctx.R13;
                uint _addr_r13_20 = _addr_r13 - 20;
                Write32(_addr_r13_20, ctx.R4);
                Write32(_addr_r13_20 + 4, ctx.R5);
                Write32(_addr_r13_20 + 8, ctx.R6);
                Write32(_addr_r13_20 + 12, ctx.R7);
                Write32(_addr_r13_20 + 16, ctx.R14);
                // Subtracts CPUTiming.SequentialSaving for five words starting at the new base.
                // This is the only cost adjustment made for the store block.
                Cycles -= CPUTiming.SequentialSaving(_addr_r13_20, 5);
                ctx.R13 -= 20;
            }
            // The next block stores only R5–R7. Copying R8, R9 and R10 into them here is what
            // preserves the caller's R8–R10, which the exit code reloads through R3–R5. This has
            // to happen before R8–R10 are reused as loop state further down.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                // Stores the copies of R8, R9 and R10 in that order below the first five words.
                // Continuing the example, R13 goes from 0x3007DEC to 0x3007DE0.
                uint _addr_r13 = ctx.R13;
                uint _addr_r13_12 = _addr_r13 - 12;
                Write32(_addr_r13_12, ctx.R5);
                Write32(_addr_r13_12 + 4, ctx.R6);
                Write32(_addr_r13_12 + 8, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving(_addr_r13_12, 3);
                ctx.R13 -= 12;
            }
            // Reserves 120 bytes of locals. Slots R13+0 to +35 hold nine 4-byte item entries for
            // choice 1. Slots +36 to +71 hold nine for choice 2, and +72 to +87 hold four for
            // choice 4. The words at +108, +112 and +116 hold packed position pairs for choices 1,
            // 2 and 4.
            ctx.R13 -= 120;
            // GetEntityFromMonsterBehavior receives the constant 26 in R0. N and Z are set from
            // the constant as well, and later comparisons overwrite them before any branch reads
            // them.
            uint _tmp1 = (uint)(26);
            ctx.N = (int)_tmp1 < 0;
            ctx.Z = _tmp1 == 0;
            ctx.R0 = _tmp1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume address with bit 0 set. After the call, if Recomp.IsUnwinding
            // is true and Recomp.TryResumeAt rejects that address with bit 0 cleared (0x808B5CA
            // here), the method returns at once. Every call in this method is followed by the same
            // check against its own address.
            ctx.R14 = 0x808B5CB;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B5CA)) return;
            // Cycles gets a fixed count plus a CPUTiming.ROMFetch charge after each call. The
            // arguments differ from step to step and are passed exactly as they stand.
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            // Copies the returned value into R6 by adding zero. Adding zero cannot carry or
            // overflow, so C and V end up false, while N and Z follow the value. R6 then serves as
            // the entity argument for every later call that takes R6, and its offsets 4, 6 and 112
            // are read below.
            uint _tmp2 = ctx.R0;
            uint _tmp3 = 0;
            uint _tmp4 = _tmp2 + _tmp3;
            ctx.N = (int)_tmp4 < 0;
            ctx.Z = _tmp4 == 0;
            ctx.C = _tmp4 < _tmp2;
            ctx.V = (int)((_tmp2 ^ _tmp4) & (_tmp3 ^ _tmp4)) < 0;
            ctx.R6 = _tmp4;
            // CopyMonsterNameToBuffer gets the fixed address 0x202E038 in R0 and 0x19D in R1.
            ctx.R0 = 0x202E038;
            ctx.R1 = 0x19D;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B5D5;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B5D4)) return;
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 is set to 0x808BBA9 and also copied into R0 for sub_80855E4. R4 keeps this value
            // for the _call_via_r4 call two steps later, because nothing in this method assigns R4
            // in between.
            ctx.R4 = 0x808BBA9;
            uint _tmp5 = ctx.R4;
            uint _tmp6 = 0;
            uint _tmp7 = _tmp5 + _tmp6;
            ctx.N = (int)_tmp7 < 0;
            ctx.Z = _tmp7 == 0;
            ctx.C = _tmp7 < _tmp5;
            ctx.V = (int)((_tmp5 ^ _tmp7) & (_tmp6 ^ _tmp7)) < 0;
            ctx.R0 = _tmp7;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B5DD;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B5DC)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 gets the entity from R6 just before _call_via_r4. That call is made with R4 still
            // holding 0x808BBA9 from above.
            uint _tmp8 = ctx.R6;
            uint _tmp9 = 0;
            uint _tmp10 = _tmp8 + _tmp9;
            ctx.N = (int)_tmp10 < 0;
            ctx.Z = _tmp10 == 0;
            ctx.C = _tmp10 < _tmp8;
            ctx.V = (int)((_tmp8 ^ _tmp10) & (_tmp9 ^ _tmp10)) < 0;
            ctx.R0 = _tmp10;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B5E3;
            Funcs._call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B5E2)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_8041888 is called with R0 = 0 and no other argument loaded.
            uint _tmp11 = 0;
            ctx.N = (int)_tmp11 < 0;
            ctx.Z = _tmp11 == 0;
            ctx.R0 = _tmp11;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B5E9;
            Funcs.sub_8041888(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B5E8)) return;
            Cycles += 2 + CPUTiming.ROMFetch(10, 2, 3, 1, 1);
            // Reads a pointer from the word at R6+112 and adds 0xAE << 1 = 0x15C. It then stores
            // the low byte of R4, just set to 1, at that address. R4 keeps the value 1 for the
            // write at offset 0x1356C further down.
            ctx.R0 = Loads.Word(ctx.R6 + 112, 4784201u);
            ctx.R1 = 0xAE;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0;
            ctx.R4 = 1;
            Write8(ctx.R0, (byte)(ctx.R4));
            // Reloads the pointer instead of reusing R0, because R0 was advanced by 0x15C. It adds
            // 0xAF << 1 = 0x15E and stores the low byte of R1, which is 0. For example, a pointer
            // of 0x2001000 gives byte 1 at 0x200115C and byte 0 at 0x200115E. The choice branches
            // later clear the byte at 0x15D between them.
            ctx.R0 = Loads.Word(ctx.R6 + 112, 5374034u);
            ctx.R2 = 0xAF;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            Write8(ctx.R0, (byte)(ctx.R1));
            // sub_80861B8 receives the entity in R0, 14 in R1 and 0 in R2.
            uint _tmp12 = ctx.R6;
            uint _tmp13 = 0;
            uint _tmp14 = _tmp12 + _tmp13;
            ctx.C = _tmp14 < _tmp12;
            ctx.V = (int)((_tmp12 ^ _tmp14) & (_tmp13 ^ _tmp14)) < 0;
            ctx.R0 = _tmp14;
            ctx.R1 = 14;
            uint _tmp15 = 0;
            ctx.N = (int)_tmp15 < 0;
            ctx.Z = _tmp15 == 0;
            ctx.R2 = _tmp15;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B60B;
            Funcs.sub_80861B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B60A)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // sub_80855E4 is called a second time, now with 0x80861A9 in R0 instead of 0x808BBA9.
            ctx.R0 = 0x80861A9;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B611;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B610)) return;
            Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
            // Reads a pointer from the word at 0x203B418, adds 0x1356C, and stores the low byte of
            // R4 there. R4 has not been assigned since it was set to 1 before the two calls above.
            // Choice 5 later reads the same pointer and writes 1 at offset 0x674.
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 0x1356C;
            uint _tmp16 = ctx.R0;
            uint _tmp17 = ctx.R1;
            uint _tmp18 = _tmp16 + _tmp17;
            ctx.C = _tmp18 < _tmp16;
            ctx.V = (int)((_tmp16 ^ _tmp18) & (_tmp17 ^ _tmp18)) < 0;
            ctx.R0 = _tmp18;
            Write8(ctx.R0, (byte)(ctx.R4));
            // DungeonFadeOutBGM is called with 30 in R0.
            uint _tmp19 = 30;
            ctx.N = (int)_tmp19 < 0;
            ctx.Z = _tmp19 == 0;
            ctx.R0 = _tmp19;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B621;
            Funcs.DungeonFadeOutBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B620)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async takes a count in R0 and 70 in R1. This first wait uses 30;
            // most later waits use 10, and one uses 150.
            ctx.R0 = 30;
            uint _tmp20 = 70;
            ctx.N = (int)_tmp20 < 0;
            ctx.Z = _tmp20 == 0;
            ctx.R1 = _tmp20;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B629;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B628)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // DisplayDungeonDialogue_Async takes an address in R0. Each dialogue step in this
            // method loads its own fixed address.
            ctx.R0 = 0x8105668;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B62F;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B62E)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint _tmp21 = 70;
            ctx.N = (int)_tmp21 < 0;
            ctx.Z = _tmp21 == 0;
            ctx.R1 = _tmp21;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B637;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B636)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // PlaySoundEffect is called with 0x1A7, which is 423, in R0.
            ctx.R0 = 0x1A7;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B63D;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B63C)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // At 150, this is the longest wait passed in R0 anywhere in the method.
            ctx.R0 = 150;
            uint _tmp22 = 70;
            ctx.N = (int)_tmp22 < 0;
            ctx.Z = _tmp22 == 0;
            ctx.R1 = _tmp22;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B645;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B644)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // SpriteShockEffect receives the entity from R6 in R0.
            uint _tmp23 = ctx.R6;
            uint _tmp24 = 0;
            uint _tmp25 = _tmp23 + _tmp24;
            ctx.N = (int)_tmp25 < 0;
            ctx.Z = _tmp25 == 0;
            ctx.C = _tmp25 < _tmp23;
            ctx.V = (int)((_tmp23 ^ _tmp25) & (_tmp24 ^ _tmp25)) < 0;
            ctx.R0 = _tmp25;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B64B;
            Funcs.SpriteShockEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B64A)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8105674;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B651;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B650)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // DungeonStartNewBGM is called with 121 in R0.
            uint _tmp26 = 121;
            ctx.N = (int)_tmp26 < 0;
            ctx.Z = _tmp26 == 0;
            ctx.R0 = _tmp26;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B657;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B656)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint _tmp27 = 70;
            ctx.N = (int)_tmp27 < 0;
            ctx.Z = _tmp27 == 0;
            ctx.R1 = _tmp27;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B65F;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B65E)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // sub_80856E0 receives the entity in R0 and 0 in R1.
            uint _tmp28 = ctx.R6;
            uint _tmp29 = 0;
            uint _tmp30 = _tmp28 + _tmp29;
            ctx.C = _tmp30 < _tmp28;
            ctx.V = (int)((_tmp28 ^ _tmp30) & (_tmp29 ^ _tmp30)) < 0;
            ctx.R0 = _tmp30;
            uint _tmp31 = 0;
            ctx.N = (int)_tmp31 < 0;
            ctx.Z = _tmp31 == 0;
            ctx.R1 = _tmp31;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B667;
            Funcs.sub_80856E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B666)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The shift gives 0xB5 << 1 = 0x16A, which is 362, for PlaySoundEffect. C takes bit 31
            // of 0xB5, so it ends up false.
            ctx.R0 = 0xB5;
            uint _tmp32 = ctx.R0 << 1;
            ctx.N = (int)_tmp32 < 0;
            ctx.Z = _tmp32 == 0;
            ctx.C = (ctx.R0 & (1 << (32 - 1))) != 0;
            ctx.R0 = _tmp32;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B66F;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B66E)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x81056B8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B675;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B674)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint _tmp33 = 70;
            ctx.N = (int)_tmp33 < 0;
            ctx.Z = _tmp33 == 0;
            ctx.R1 = _tmp33;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B67D;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B67C)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // CutsceneLookAroundEffect_Async receives the entity in R0.
            uint _tmp34 = ctx.R6;
            uint _tmp35 = 0;
            uint _tmp36 = _tmp34 + _tmp35;
            ctx.N = (int)_tmp36 < 0;
            ctx.Z = _tmp36 == 0;
            ctx.C = _tmp36 < _tmp34;
            ctx.V = (int)((_tmp34 ^ _tmp36) & (_tmp35 ^ _tmp36)) < 0;
            ctx.R0 = _tmp36;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B683;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B682)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x81056DC;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B689;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B688)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint _tmp37 = 70;
            ctx.N = (int)_tmp37 < 0;
            ctx.Z = _tmp37 == 0;
            ctx.R1 = _tmp37;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B691;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B690)) return;
            // A C# local rather than a register. It is set to true only where
            // JirachiFriendAreaSearch returns a byte other than 58, and after the loop it decides
            // whether the friend-area sequence runs.
            bool _unlockFriendArea = false;
            // Each pass shows the menu and handles one answer. The loop repeats only when the
            // answer in R9 is 3 and the search byte equals 58. Every other path leaves through a
            // break.
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // R4 is reset to 0x8105798 on every pass, because the friend-area path reuses R4
                // for the search result. The menu call reads its R1 argument through R4.
                ctx.R4 = 0x8105798;
                // Keeps asking until the answer is positive. Each call passes 0 in R0, the word
                // read at 0x8105798 in R1, 0x810579C in R2 and 0x705 in R3.
                while (true)
                {
                    Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    uint _tmp38 = 0;
                    ctx.N = (int)_tmp38 < 0;
                    ctx.Z = _tmp38 == 0;
                    ctx.R0 = _tmp38;
                    ctx.R1 = Loads.Word(ctx.R4, 1265716081u);
                    ctx.R2 = 0x810579C;
                    ctx.R3 = 0x705;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B69F;
                    Funcs.DisplayDungeonMenuMessage(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B69E)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R9 holds the answer through all the branches below. Its caller value was
                    // already saved at entry and is restored at exit.
                    ctx.R9 = ctx.R0;
                    // Compares the answer with 0 and breaks when Z is clear and N equals V, which
                    // means a signed value above zero. For example, 0 sets Z and asks again, and
                    // 0xFFFFFFFF sets N with V clear and asks again, while 2 leaves the loop.
                    uint _tmp39 = ctx.R0;
                    uint _tmp40 = 0;
                    uint _tmp41 = _tmp39 - _tmp40;
                    ctx.N = (int)_tmp41 < 0;
                    ctx.Z = _tmp41 == 0;
                    ctx.C = _tmp39 >= _tmp40;
                    ctx.V = (int)((_tmp39 ^ _tmp40) & (_tmp39 ^ _tmp41)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // A 10-frame wait separates the menu from whichever branch follows.
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp42 = 70;
                ctx.N = (int)_tmp42 < 0;
                ctx.Z = _tmp42 == 0;
                ctx.R1 = _tmp42;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B6AD;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B6AC)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Subtracting 1 from the copied answer sets Z only when the answer is 1. Any other
                // value only pays the branch cost here and moves on to the test for 2.
                ctx.R2 = ctx.R9;
                uint _tmp43 = ctx.R2;
                uint _tmp44 = 1;
                uint _tmp45 = _tmp43 - _tmp44;
                ctx.N = (int)_tmp45 < 0;
                ctx.Z = _tmp45 == 0;
                ctx.C = _tmp43 >= _tmp44;
                ctx.V = (int)((_tmp43 ^ _tmp44) & (_tmp43 ^ _tmp45)) < 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // Choice 1 opens with its own dialogue, a wait and JirachiWishGrantDialogue on
                    // the entity. Choices 2, 4 and 5 and the friend-area path begin the same way
                    // with different dialogue addresses.
                    ctx.R0 = 0x810581C;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B6B9;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B6B8)) return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10;
                    uint _tmp46 = 70;
                    ctx.N = (int)_tmp46 < 0;
                    ctx.Z = _tmp46 == 0;
                    ctx.R1 = _tmp46;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B6C1;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B6C0)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp47 = ctx.R6;
                    uint _tmp48 = 0;
                    uint _tmp49 = _tmp47 + _tmp48;
                    ctx.N = (int)_tmp49 < 0;
                    ctx.Z = _tmp49 == 0;
                    ctx.C = _tmp49 < _tmp47;
                    ctx.V = (int)((_tmp47 ^ _tmp49) & (_tmp48 ^ _tmp49)) < 0;
                    ctx.R0 = _tmp49;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B6C7;
                    Funcs.JirachiWishGrantDialogue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B6C6)) return;
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R0 = 0 seeds the round counter. R7 = R13+108 points at the position word
                    // that this branch hands to sub_808BB3C and sub_8046860.
                    ctx.R0 = 0;
                    ctx.R7 = ctx.R13 + 108;
                    // Runs six rounds. R0 is incremented at the top, starting from 0 and
                    // afterwards from R8 reloaded at the bottom, and is kept in R8 because the
                    // calls inside reuse R0. The test after a round exits once R8 is above 5, so
                    // the rounds are numbered 1 through 6.
                    while (true)
                    {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R8 = ctx.R0;
                        // R4 walks the item slots from R13 in 4-byte steps, and R5 counts down
                        // from 8. Both are reset every round, so the nine slots are refilled each
                        // time.
                        ctx.R4 = ctx.R13;
                        ctx.R5 = 8;
                        // The countdown test runs after the decrement and breaks once R5 is signed
                        // negative, where N differs from V. R5 is 8, 7, down to 0 at the calls, so
                        // there are nine calls writing R13, R13+4, up to R13+32. That is 36 bytes,
                        // matching the count of 9 passed to sub_8046860.
                        while (true)
                        {
                            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            uint _tmp50 = ctx.R4;
                            uint _tmp51 = 0;
                            uint _tmp52 = _tmp50 + _tmp51;
                            ctx.C = _tmp52 < _tmp50;
                            ctx.V = (int)((_tmp50 ^ _tmp52) & (_tmp51 ^ _tmp52)) < 0;
                            ctx.R0 = _tmp52;
                            // Every slot in this branch is created with the same constant 105 in
                            // R1 and 0 in R2. Choice 2 instead picks each item with
                            // GetRandomFloorItem.
                            ctx.R1 = 105;
                            uint _tmp53 = 0;
                            ctx.N = (int)_tmp53 < 0;
                            ctx.Z = _tmp53 == 0;
                            ctx.R2 = _tmp53;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B6DD;
                            Funcs.CreateItemWithStickyChance(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B6DC)) return;
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 4;
                            ctx.R5 = ctx.R5 - 1;
                            uint _tmp54 = ctx.R5;
                            uint _tmp55 = 0;
                            uint _tmp56 = _tmp54 - _tmp55;
                            ctx.N = (int)_tmp56 < 0;
                            ctx.C = _tmp54 >= _tmp55;
                            ctx.V = (int)((_tmp54 ^ _tmp55) & (_tmp54 ^ _tmp56)) < 0;
                            if (ctx.N != ctx.V) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _tmp57 = 3;
                        ctx.N = (int)_tmp57 < 0;
                        ctx.Z = _tmp57 == 0;
                        ctx.R0 = _tmp57;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B6EB;
                        // Builds the low half of the position word. It takes the halfword at R6+4,
                        // adds the value DungeonRandInt returns for 3, subtracts 1, and keeps 16
                        // bits through the shift pair. That half is merged into the word at
                        // R13+108 with the high half kept. For example, 20 with a result of 0
                        // gives 19, so 0x00070005 becomes 0x00070013; a halfword of 0 with a
                        // result of 0 wraps to 0xFFFF.
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B6EA)) return;
                        Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
                        ctx.R1 = Loads.Halfword(ctx.R6 + 4, 956381441u);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        uint _tmp58 = ctx.R1;
                        uint _tmp59 = 1;
                        uint _tmp60 = _tmp58 - _tmp59;
                        ctx.V = (int)((_tmp58 ^ _tmp59) & (_tmp58 ^ _tmp60)) < 0;
                        ctx.R1 = _tmp60;
                        ctx.R1 = ctx.R1 << 16;
                        uint _tmp61 = ctx.R1 >> 16;
                        ctx.C = (ctx.R1 & 0x8000u) != 0;
                        ctx.R1 = _tmp61;
                        ctx.R2 = 0xFFFF0000;
                        ctx.R0 = Loads.Word(ctx.R13 + 108, 1124614920u);
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Write32(ctx.R13 + 108, ctx.R0);
                        uint _tmp62 = 3;
                        ctx.N = (int)_tmp62 < 0;
                        ctx.Z = _tmp62 == 0;
                        ctx.R0 = _tmp62;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B705;
                        // Builds the high half in the same way from the halfword at R6+6. It is
                        // shifted up 16 bits and ORed with the low half read back from the word.
                        // For example, 7 with a result of 2 gives 8, so 0x00070013 becomes
                        // 0x00080013. Because both halves are written before the word is read, the
                        // word needs no setup on the first round.
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B704)) return;
                        Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 1, 3);
                        ctx.R2 = Loads.Halfword(ctx.R6 + 6, 973158913u);
                        ctx.R2 = ctx.R2 + ctx.R0;
                        uint _tmp63 = ctx.R2;
                        uint _tmp64 = 1;
                        uint _tmp65 = _tmp63 - _tmp64;
                        ctx.V = (int)((_tmp63 ^ _tmp64) & (_tmp63 ^ _tmp65)) < 0;
                        ctx.R2 = _tmp65;
                        ctx.R2 = ctx.R2 << 16;
                        ctx.R0 = 0xFFFF;
                        ctx.R1 = Loads.Word(ctx.R13 + 108, 1125204753u);
                        ctx.R1 = ctx.R1 & ctx.R0;
                        ctx.R1 = ctx.R1 | ctx.R2;
                        Write32(ctx.R13 + 108, ctx.R1);
                        ctx.R2 = 0;
                        // R0 takes the low half as a signed halfword through R7+0. R1 takes the
                        // high half through an arithmetic shift, so both are sign-extended before
                        // GetTileMut. For example, 0x0008FFFF gives R0 = -1 and R1 = 8.
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4156422077u);
                        uint _tmp66 = (uint)((int)ctx.R1 >> 16);
                        ctx.N = (int)_tmp66 < 0;
                        ctx.Z = _tmp66 == 0;
                        ctx.C = (ctx.R1 & 0x8000u) != 0;
                        ctx.R1 = _tmp66;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B721;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B720)) return;
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Reads a halfword at the address GetTileMut returned and keeps its low
                        // two bits. If both bits are zero the round skips the sound and the spawn;
                        // otherwise they run. For example, 0x0102 leaves 2, which is nonzero, so
                        // the round proceeds.
                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                        ctx.R0 = 3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint _tmp67 = ctx.R0;
                        uint _tmp68 = 0;
                        uint _tmp69 = _tmp67 - _tmp68;
                        ctx.Z = _tmp69 == 0;
                        ctx.V = (int)((_tmp67 ^ _tmp68) & (_tmp67 ^ _tmp69)) < 0;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // The shift gives 0xA6 << 1 = 0x14C, which is 332; choices 2 and 4 use
                            // 0x190 instead.
                            ctx.R0 = 0xA6;
                            uint _tmp70 = ctx.R0 << 1;
                            ctx.N = (int)_tmp70 < 0;
                            ctx.Z = _tmp70 == 0;
                            ctx.C = (ctx.R0 & (1 << (32 - 1))) != 0;
                            ctx.R0 = _tmp70;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B733;
                            Funcs.PlaySoundEffect(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B732)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // sub_808BB3C receives the address of the position word at R13+108.
                            uint _tmp71 = ctx.R7;
                            uint _tmp72 = 0;
                            uint _tmp73 = _tmp71 + _tmp72;
                            ctx.N = (int)_tmp73 < 0;
                            ctx.Z = _tmp73 == 0;
                            ctx.C = _tmp73 < _tmp71;
                            ctx.V = (int)((_tmp71 ^ _tmp73) & (_tmp72 ^ _tmp73)) < 0;
                            ctx.R0 = _tmp73;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B739;
                            Funcs.sub_808BB3C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B738)) return;
                            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // sub_8046860 receives the entity, the position word address, the
                            // start of the nine-slot list at R13 and the count 9 in R0–R3.
                            ctx.R0 = ctx.R6;
                            uint _tmp74 = ctx.R7;
                            uint _tmp75 = 0;
                            uint _tmp76 = _tmp74 + _tmp75;
                            ctx.C = _tmp76 < _tmp74;
                            ctx.V = (int)((_tmp74 ^ _tmp76) & (_tmp75 ^ _tmp76)) < 0;
                            ctx.R1 = _tmp76;
                            ctx.R2 = ctx.R13;
                            uint _tmp77 = 9;
                            ctx.N = (int)_tmp77 < 0;
                            ctx.Z = _tmp77 == 0;
                            ctx.R3 = _tmp77;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B745;
                            Funcs.sub_8046860(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B744)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Reloads the round number from R8 and leaves once it is above 5 in signed
                        // terms. For example, 5 continues, and 6 ends the loop after the sixth
                        // round.
                        ctx.R0 = ctx.R8;
                        uint _tmp78 = ctx.R0;
                        uint _tmp79 = 5;
                        uint _tmp80 = _tmp78 - _tmp79;
                        ctx.N = (int)_tmp80 < 0;
                        ctx.Z = _tmp80 == 0;
                        ctx.V = (int)((_tmp78 ^ _tmp79) & (_tmp78 ^ _tmp80)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                    // Clears the byte at offset 0x15D of the pointer stored at R6+112. Choices 2,
                    // 4 and 5 and the friend-area path clear the same byte once their work is
                    // done.
                    ctx.R0 = Loads.Word(ctx.R6 + 112, 411113601u);
                    ctx.R2 = 0x15D;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R0 = 0;
                    Write8(ctx.R1, (byte)(ctx.R0));
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Runs for every answer, not only after choice 1, but only an answer of exactly 2
                // enters the block below.
                ctx.R0 = ctx.R9;
                uint _tmp81 = ctx.R0;
                uint _tmp82 = 2;
                uint _tmp83 = _tmp81 - _tmp82;
                ctx.N = (int)_tmp83 < 0;
                ctx.Z = _tmp83 == 0;
                ctx.C = _tmp81 >= _tmp82;
                ctx.V = (int)((_tmp81 ^ _tmp82) & (_tmp81 ^ _tmp83)) < 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 0x8105974;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B761;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B760)) return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 10;
                    uint _tmp84 = 70;
                    ctx.N = (int)_tmp84 < 0;
                    ctx.Z = _tmp84 == 0;
                    ctx.R1 = _tmp84;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B769;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B768)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp85 = ctx.R6;
                    uint _tmp86 = 0;
                    uint _tmp87 = _tmp85 + _tmp86;
                    ctx.N = (int)_tmp87 < 0;
                    ctx.Z = _tmp87 == 0;
                    ctx.C = _tmp87 < _tmp85;
                    ctx.V = (int)((_tmp85 ^ _tmp87) & (_tmp86 ^ _tmp87)) < 0;
                    ctx.R0 = _tmp87;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B76F;
                    Funcs.JirachiWishGrantDialogue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B76E)) return;
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R8 now holds the base of the second list at R13+36, and R10 becomes the
                    // round counter. R7 points at the position word at R13+112. The caller's R10
                    // was saved at entry, so it is free to overwrite here.
                    ctx.R0 = 0;
                    ctx.R1 = ctx.R13 + 36;
                    ctx.R8 = ctx.R1;
                    ctx.R7 = ctx.R13 + 112;
                    while (true)
                    {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // The explicit add also sets C and V. R10 takes the round number, 1
                        // through 6, across the loop.
                        uint _tmp88 = ctx.R0;
                        uint _tmp89 = 1;
                        uint _tmp90 = _tmp88 + _tmp89;
                        ctx.C = _tmp90 < _tmp88;
                        ctx.V = (int)((_tmp88 ^ _tmp90) & (_tmp89 ^ _tmp90)) < 0;
                        ctx.R0 = _tmp90;
                        ctx.R10 = ctx.R0;
                        // The same nine-slot countdown as in choice 1, here filling R13+36 through
                        // R13+68.
                        ctx.R4 = ctx.R8;
                        ctx.R5 = 8;
                        while (true)
                        {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            uint _tmp91 = 0;
                            ctx.N = (int)_tmp91 < 0;
                            ctx.Z = _tmp91 == 0;
                            ctx.R0 = _tmp91;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B785;
                            // GetRandomFloorItem is called with 0. Its result is zero-extended to
                            // its low byte by the shift pair before it goes to
                            // CreateItemWithStickyChance, so 0x12345678 becomes 0x78. Each slot
                            // gets its own pick.
                            Funcs.GetRandomFloorItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B784)) return;
                            Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            ctx.R1 = ctx.R0;
                            ctx.R1 = ctx.R1 << 24;
                            ctx.R1 = ctx.R1 >> 24;
                            uint _tmp92 = ctx.R4;
                            uint _tmp93 = 0;
                            uint _tmp94 = _tmp92 + _tmp93;
                            ctx.C = _tmp94 < _tmp92;
                            ctx.V = (int)((_tmp92 ^ _tmp94) & (_tmp93 ^ _tmp94)) < 0;
                            ctx.R0 = _tmp94;
                            uint _tmp95 = 0;
                            ctx.N = (int)_tmp95 < 0;
                            ctx.Z = _tmp95 == 0;
                            ctx.R2 = _tmp95;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B793;
                            Funcs.CreateItemWithStickyChance(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B792)) return;
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R4 = ctx.R4 + 4;
                            ctx.R5 = ctx.R5 - 1;
                            uint _tmp96 = ctx.R5;
                            uint _tmp97 = 0;
                            uint _tmp98 = _tmp96 - _tmp97;
                            ctx.N = (int)_tmp98 < 0;
                            ctx.C = _tmp96 >= _tmp97;
                            ctx.V = (int)((_tmp96 ^ _tmp97) & (_tmp96 ^ _tmp98)) < 0;
                            if (ctx.N != ctx.V) break;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _tmp99 = 3;
                        ctx.N = (int)_tmp99 < 0;
                        ctx.Z = _tmp99 == 0;
                        ctx.R0 = _tmp99;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B7A1;
                        // Builds the packed position exactly as choice 1 does, but in the word at
                        // R13+112. The same overwrite of both halves before any read applies.
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B7A0)) return;
                        Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
                        ctx.R1 = Loads.Halfword(ctx.R6 + 4, 956381441u);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        uint _tmp100 = ctx.R1;
                        uint _tmp101 = 1;
                        uint _tmp102 = _tmp100 - _tmp101;
                        ctx.V = (int)((_tmp100 ^ _tmp101) & (_tmp100 ^ _tmp102)) < 0;
                        ctx.R1 = _tmp102;
                        ctx.R1 = ctx.R1 << 16;
                        uint _tmp103 = ctx.R1 >> 16;
                        ctx.C = (ctx.R1 & 0x8000u) != 0;
                        ctx.R1 = _tmp103;
                        ctx.R2 = 0xFFFF0000;
                        ctx.R0 = Loads.Word(ctx.R13 + 112, 1124614920u);
                        ctx.R0 = ctx.R0 & ctx.R2;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Write32(ctx.R13 + 112, ctx.R0);
                        uint _tmp104 = 3;
                        ctx.N = (int)_tmp104 < 0;
                        ctx.Z = _tmp104 == 0;
                        ctx.R0 = _tmp104;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B7BB;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B7BA)) return;
                        Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 1, 3);
                        ctx.R2 = Loads.Halfword(ctx.R6 + 6, 973158913u);
                        ctx.R2 = ctx.R2 + ctx.R0;
                        uint _tmp105 = ctx.R2;
                        uint _tmp106 = 1;
                        uint _tmp107 = _tmp105 - _tmp106;
                        ctx.V = (int)((_tmp105 ^ _tmp106) & (_tmp105 ^ _tmp107)) < 0;
                        ctx.R2 = _tmp107;
                        ctx.R2 = ctx.R2 << 16;
                        ctx.R0 = 0xFFFF;
                        ctx.R1 = Loads.Word(ctx.R13 + 112, 1125204753u);
                        ctx.R1 = ctx.R1 & ctx.R0;
                        ctx.R1 = ctx.R1 | ctx.R2;
                        Write32(ctx.R13 + 112, ctx.R1);
                        ctx.R2 = 0;
                        ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4156422077u);
                        uint _tmp108 = (uint)((int)ctx.R1 >> 16);
                        ctx.N = (int)_tmp108 < 0;
                        ctx.Z = _tmp108 == 0;
                        ctx.C = (ctx.R1 & 0x8000u) != 0;
                        ctx.R1 = _tmp108;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B7D7;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B7D6)) return;
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                        ctx.R0 = 3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint _tmp109 = ctx.R0;
                        uint _tmp110 = 0;
                        uint _tmp111 = _tmp109 - _tmp110;
                        ctx.Z = _tmp111 == 0;
                        ctx.V = (int)((_tmp109 ^ _tmp110) & (_tmp109 ^ _tmp111)) < 0;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // The shift gives 0xC8 << 1 = 0x190, which is 400; choice 4 plays the
                            // same value.
                            ctx.R0 = 0xC8;
                            uint _tmp112 = ctx.R0 << 1;
                            ctx.N = (int)_tmp112 < 0;
                            ctx.Z = _tmp112 == 0;
                            ctx.C = (ctx.R0 & (1 << (32 - 1))) != 0;
                            ctx.R0 = _tmp112;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B7E9;
                            Funcs.PlaySoundEffect(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B7E8)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint _tmp113 = ctx.R7;
                            uint _tmp114 = 0;
                            uint _tmp115 = _tmp113 + _tmp114;
                            ctx.N = (int)_tmp115 < 0;
                            ctx.Z = _tmp115 == 0;
                            ctx.C = _tmp115 < _tmp113;
                            ctx.V = (int)((_tmp113 ^ _tmp115) & (_tmp114 ^ _tmp115)) < 0;
                            ctx.R0 = _tmp115;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B7EF;
                            Funcs.sub_808BB3C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B7EE)) return;
                            Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // sub_8046860 gets R8, the list at R13+36, as its third argument with
                            // the count 9.
                            ctx.R0 = ctx.R6;
                            uint _tmp116 = ctx.R7;
                            uint _tmp117 = 0;
                            uint _tmp118 = _tmp116 + _tmp117;
                            ctx.C = _tmp118 < _tmp116;
                            ctx.V = (int)((_tmp116 ^ _tmp118) & (_tmp117 ^ _tmp118)) < 0;
                            ctx.R1 = _tmp118;
                            ctx.R2 = ctx.R8;
                            uint _tmp119 = 9;
                            ctx.N = (int)_tmp119 < 0;
                            ctx.Z = _tmp119 == 0;
                            ctx.R3 = _tmp119;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x808B7FB;
                            Funcs.sub_8046860(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B7FA)) return;
                        }
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Leaves after R10 exceeds 5, giving six rounds, just like choice 1.
                        ctx.R0 = ctx.R10;
                        uint _tmp120 = ctx.R0;
                        uint _tmp121 = 5;
                        uint _tmp122 = _tmp120 - _tmp121;
                        ctx.N = (int)_tmp122 < 0;
                        ctx.Z = _tmp122 == 0;
                        ctx.V = (int)((_tmp120 ^ _tmp121) & (_tmp120 ^ _tmp122)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 112, 411113601u);
                    ctx.R2 = 0x15D;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R0 = 0;
                    Write8(ctx.R1, (byte)(ctx.R0));
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Any answer other than 3 leaves the menu loop here with _unlockFriendArea still
                // false. That covers 1, 2, 4, 5 and any larger positive value.
                ctx.R0 = ctx.R9;
                uint _tmp123 = ctx.R0;
                uint _tmp124 = 3;
                uint _tmp125 = _tmp123 - _tmp124;
                ctx.N = (int)_tmp125 < 0;
                ctx.Z = _tmp125 == 0;
                ctx.C = _tmp123 >= _tmp124;
                ctx.V = (int)((_tmp123 ^ _tmp124) & (_tmp123 ^ _tmp125)) < 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B815;
                // JirachiFriendAreaSearch is called with no argument loaded. Its result is cut to
                // the low byte and zero-extended into R4, which later becomes the argument to
                // UnlockFriendArea and WriteFriendAreaName.
                Funcs.JirachiFriendAreaSearch(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B814)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R4 = ctx.R0 >> 24;
                // A byte other than 58 sets the flag and leaves the loop. For example, 12 leads to
                // the friend-area sequence with R4 = 12, while 58 falls through to the dialogue
                // below and shows the menu again.
                uint _tmp126 = ctx.R4;
                uint _tmp127 = 58;
                uint _tmp128 = _tmp126 - _tmp127;
                ctx.N = (int)_tmp128 < 0;
                ctx.Z = _tmp128 == 0;
                ctx.C = _tmp126 >= _tmp127;
                ctx.V = (int)((_tmp126 ^ _tmp127) & (_tmp126 ^ _tmp128)) < 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _unlockFriendArea = true;
                    break;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // Reached only when the byte equals 58. After this dialogue and wait the outer
                // loop starts over, resets R4 and overwrites R9 with a new answer.
                ctx.R0 = 0x8105A08;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B823;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B822)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp129 = 70;
                ctx.N = (int)_tmp129 < 0;
                ctx.Z = _tmp129 == 0;
                ctx.R1 = _tmp129;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B82B;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B82A)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Afterwards the code falls into the tests for 4 and 5. R9 is 3 on this path, so
            // neither matches and only the closing sequence runs.
            if (_unlockFriendArea)
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8105AD4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B883;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B882)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp130 = 70;
                ctx.N = (int)_tmp130 < 0;
                ctx.Z = _tmp130 == 0;
                ctx.R1 = _tmp130;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B88B;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B88A)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _tmp131 = ctx.R6;
                uint _tmp132 = 0;
                uint _tmp133 = _tmp131 + _tmp132;
                ctx.N = (int)_tmp133 < 0;
                ctx.Z = _tmp133 == 0;
                ctx.C = _tmp133 < _tmp131;
                ctx.V = (int)((_tmp131 ^ _tmp133) & (_tmp132 ^ _tmp133)) < 0;
                ctx.R0 = _tmp133;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B891;
                Funcs.JirachiWishGrantDialogue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B890)) return;
                Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                // Clears the byte at offset 0x15D, using the same pointer read as in the item
                // branches.
                ctx.R0 = Loads.Word(ctx.R6 + 112, 411113601u);
                ctx.R2 = 0x15D;
                uint _tmp134 = ctx.R0;
                uint _tmp135 = ctx.R2;
                uint _tmp136 = _tmp134 + _tmp135;
                ctx.C = _tmp136 < _tmp134;
                ctx.V = (int)((_tmp134 ^ _tmp136) & (_tmp135 ^ _tmp136)) < 0;
                ctx.R1 = _tmp136;
                uint _tmp137 = 0;
                ctx.N = (int)_tmp137 < 0;
                ctx.Z = _tmp137 == 0;
                ctx.R0 = _tmp137;
                Write8(ctx.R1, (byte)(ctx.R0));
                ctx.R0 = 0x8105B20;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8A1;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8A0)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 has not been assigned in this method since it took the search byte, so
                // UnlockFriendArea gets that byte.
                uint _tmp138 = ctx.R4;
                uint _tmp139 = 0;
                uint _tmp140 = _tmp138 + _tmp139;
                ctx.N = (int)_tmp140 < 0;
                ctx.Z = _tmp140 == 0;
                ctx.C = _tmp140 < _tmp138;
                ctx.V = (int)((_tmp138 ^ _tmp140) & (_tmp139 ^ _tmp140)) < 0;
                ctx.R0 = _tmp140;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8A7;
                Funcs.UnlockFriendArea(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8A6)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // PlaySoundEffect is called with 212.
                uint _tmp141 = 212;
                ctx.N = (int)_tmp141 < 0;
                ctx.Z = _tmp141 == 0;
                ctx.R0 = _tmp141;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8AD;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8AC)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8B1;
                // The address GetLeader returns becomes R1. SubstitutePlaceholderStringTags gets
                // 0x202DF98 in R0, that address in R1 and 0 in R2.
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8B0)) return;
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                uint _tmp142 = ctx.R0;
                uint _tmp143 = 0;
                uint _tmp144 = _tmp142 + _tmp143;
                ctx.C = _tmp144 < _tmp142;
                ctx.V = (int)((_tmp142 ^ _tmp144) & (_tmp143 ^ _tmp144)) < 0;
                ctx.R1 = _tmp144;
                ctx.R0 = 0x202DF98;
                uint _tmp145 = 0;
                ctx.N = (int)_tmp145 < 0;
                ctx.Z = _tmp145 == 0;
                ctx.R2 = _tmp145;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8BB;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8BA)) return;
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // WriteFriendAreaName gets 0x202DE58 in R0, the search byte from R4 in R1 and 0 in
                // R2. The dialogue after it is the only one on this path not followed by a wait.
                ctx.R0 = 0x202DE58;
                uint _tmp146 = ctx.R4;
                uint _tmp147 = 0;
                uint _tmp148 = _tmp146 + _tmp147;
                ctx.C = _tmp148 < _tmp146;
                ctx.V = (int)((_tmp146 ^ _tmp148) & (_tmp147 ^ _tmp148)) < 0;
                ctx.R1 = _tmp148;
                uint _tmp149 = 0;
                ctx.N = (int)_tmp149 < 0;
                ctx.Z = _tmp149 == 0;
                ctx.R2 = _tmp149;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8C5;
                Funcs.WriteFriendAreaName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8C4)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8105B68;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8CB;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8CA)) return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only an answer of exactly 4 enters this block; answers 3 and 5 skip it.
            ctx.R0 = ctx.R9;
            uint _tmp150 = ctx.R0;
            uint _tmp151 = 4;
            uint _tmp152 = _tmp150 - _tmp151;
            ctx.N = (int)_tmp152 < 0;
            ctx.Z = _tmp152 == 0;
            ctx.C = _tmp150 >= _tmp151;
            ctx.V = (int)((_tmp150 ^ _tmp151) & (_tmp150 ^ _tmp152)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8105BA8;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8D7;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8D6)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp153 = 70;
                ctx.N = (int)_tmp153 < 0;
                ctx.Z = _tmp153 == 0;
                ctx.R1 = _tmp153;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8DF;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8DE)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _tmp154 = ctx.R6;
                uint _tmp155 = 0;
                uint _tmp156 = _tmp154 + _tmp155;
                ctx.N = (int)_tmp156 < 0;
                ctx.Z = _tmp156 == 0;
                ctx.C = _tmp156 < _tmp154;
                ctx.V = (int)((_tmp154 ^ _tmp156) & (_tmp155 ^ _tmp156)) < 0;
                ctx.R0 = _tmp156;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B8E5;
                Funcs.JirachiWishGrantDialogue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8E4)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R8 points at the third list at R13+72 and R7 at the position word at R13+116.
                // R10 again counts rounds.
                ctx.R0 = 0;
                ctx.R1 = ctx.R13 + 72;
                ctx.R8 = ctx.R1;
                ctx.R7 = ctx.R13 + 116;
                // Leaves once R10 is above 4, so this branch runs five rounds, one fewer than
                // choices 1 and 2.
                while (true)
                {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    uint _tmp157 = ctx.R0;
                    uint _tmp158 = 1;
                    uint _tmp159 = _tmp157 + _tmp158;
                    ctx.C = _tmp159 < _tmp157;
                    ctx.V = (int)((_tmp157 ^ _tmp159) & (_tmp158 ^ _tmp159)) < 0;
                    ctx.R0 = _tmp159;
                    ctx.R10 = ctx.R0;
                    // With R5 starting at 3 there are four calls, filling R13+72 through R13+84
                    // (16 bytes). That matches the count of 4 passed to sub_8046860.
                    ctx.R4 = ctx.R8;
                    ctx.R5 = 3;
                    while (true)
                    {
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // Adds the value DungeonRandInt returns for 8 to 0x81074FC and reads one
                        // byte there as the item argument. For example, a result of 5 reads the
                        // byte at 0x8107501.
                        uint _tmp160 = 8;
                        ctx.N = (int)_tmp160 < 0;
                        ctx.Z = _tmp160 == 0;
                        ctx.R0 = _tmp160;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B8FB;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B8FA)) return;
                        Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        ctx.R2 = 0x81074FC;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R1 = Read8(ctx.R0, 570434048u);
                        uint _tmp161 = ctx.R4;
                        uint _tmp162 = 0;
                        uint _tmp163 = _tmp161 + _tmp162;
                        ctx.C = _tmp163 < _tmp161;
                        ctx.V = (int)((_tmp161 ^ _tmp163) & (_tmp162 ^ _tmp163)) < 0;
                        ctx.R0 = _tmp163;
                        uint _tmp164 = 0;
                        ctx.N = (int)_tmp164 < 0;
                        ctx.Z = _tmp164 == 0;
                        ctx.R2 = _tmp164;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B909;
                        Funcs.CreateItemWithStickyChance(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B908)) return;
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 4;
                        ctx.R5 = ctx.R5 - 1;
                        uint _tmp165 = ctx.R5;
                        uint _tmp166 = 0;
                        uint _tmp167 = _tmp165 - _tmp166;
                        ctx.N = (int)_tmp167 < 0;
                        ctx.C = _tmp165 >= _tmp166;
                        ctx.V = (int)((_tmp165 ^ _tmp166) & (_tmp165 ^ _tmp167)) < 0;
                        if (ctx.N != ctx.V) break;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _tmp168 = 3;
                    ctx.N = (int)_tmp168 < 0;
                    ctx.Z = _tmp168 == 0;
                    ctx.R0 = _tmp168;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B917;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B916)) return;
                    // Builds the packed position as in the other branches, this time in the word
                    // at R13+116.
                    Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
                    ctx.R1 = Loads.Halfword(ctx.R6 + 4, 956381441u);
                    ctx.R1 = ctx.R1 + ctx.R0;
                    uint _tmp169 = ctx.R1;
                    uint _tmp170 = 1;
                    uint _tmp171 = _tmp169 - _tmp170;
                    ctx.V = (int)((_tmp169 ^ _tmp170) & (_tmp169 ^ _tmp171)) < 0;
                    ctx.R1 = _tmp171;
                    ctx.R1 = ctx.R1 << 16;
                    uint _tmp172 = ctx.R1 >> 16;
                    ctx.C = (ctx.R1 & 0x8000u) != 0;
                    ctx.R1 = _tmp172;
                    ctx.R2 = 0xFFFF0000;
                    ctx.R0 = Loads.Word(ctx.R13 + 116, 1124614920u);
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write32(ctx.R13 + 116, ctx.R0);
                    uint _tmp173 = 3;
                    ctx.N = (int)_tmp173 < 0;
                    ctx.Z = _tmp173 == 0;
                    ctx.R0 = _tmp173;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B931;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B930)) return;
                    Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 1, 3);
                    ctx.R2 = Loads.Halfword(ctx.R6 + 6, 973158913u);
                    ctx.R2 = ctx.R2 + ctx.R0;
                    uint _tmp174 = ctx.R2;
                    uint _tmp175 = 1;
                    uint _tmp176 = _tmp174 - _tmp175;
                    ctx.V = (int)((_tmp174 ^ _tmp175) & (_tmp174 ^ _tmp176)) < 0;
                    ctx.R2 = _tmp176;
                    ctx.R2 = ctx.R2 << 16;
                    ctx.R0 = 0xFFFF;
                    ctx.R1 = Loads.Word(ctx.R13 + 116, 1125204753u);
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R2;
                    Write32(ctx.R13 + 116, ctx.R1);
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4156422077u);
                    uint _tmp177 = (uint)((int)ctx.R1 >> 16);
                    ctx.N = (int)_tmp177 < 0;
                    ctx.Z = _tmp177 == 0;
                    ctx.C = (ctx.R1 & 0x8000u) != 0;
                    ctx.R1 = _tmp177;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808B94D;
                    Funcs.GetTileMut(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B94C)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                    ctx.R0 = 3;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint _tmp178 = ctx.R0;
                    uint _tmp179 = 0;
                    uint _tmp180 = _tmp178 - _tmp179;
                    ctx.Z = _tmp180 == 0;
                    ctx.V = (int)((_tmp178 ^ _tmp179) & (_tmp178 ^ _tmp180)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0xC8;
                        uint _tmp181 = ctx.R0 << 1;
                        ctx.N = (int)_tmp181 < 0;
                        ctx.Z = _tmp181 == 0;
                        ctx.C = (ctx.R0 & (1 << (32 - 1))) != 0;
                        ctx.R0 = _tmp181;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B95F;
                        Funcs.PlaySoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B95E)) return;
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint _tmp182 = ctx.R7;
                        uint _tmp183 = 0;
                        uint _tmp184 = _tmp182 + _tmp183;
                        ctx.N = (int)_tmp184 < 0;
                        ctx.Z = _tmp184 == 0;
                        ctx.C = _tmp184 < _tmp182;
                        ctx.V = (int)((_tmp182 ^ _tmp184) & (_tmp183 ^ _tmp184)) < 0;
                        ctx.R0 = _tmp184;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B965;
                        Funcs.sub_808BB3C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B964)) return;
                        Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // sub_8046860 gets the four-slot list in R8 and the count 4 in R3.
                        ctx.R0 = ctx.R6;
                        uint _tmp185 = ctx.R7;
                        uint _tmp186 = 0;
                        uint _tmp187 = _tmp185 + _tmp186;
                        ctx.C = _tmp187 < _tmp185;
                        ctx.V = (int)((_tmp185 ^ _tmp187) & (_tmp186 ^ _tmp187)) < 0;
                        ctx.R1 = _tmp187;
                        ctx.R2 = ctx.R8;
                        uint _tmp188 = 4;
                        ctx.N = (int)_tmp188 < 0;
                        ctx.Z = _tmp188 == 0;
                        ctx.R3 = _tmp188;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808B971;
                        Funcs.sub_8046860(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B970)) return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    uint _tmp189 = ctx.R0;
                    uint _tmp190 = 4;
                    uint _tmp191 = _tmp189 - _tmp190;
                    ctx.N = (int)_tmp191 < 0;
                    ctx.Z = _tmp191 == 0;
                    ctx.V = (int)((_tmp189 ^ _tmp190) & (_tmp189 ^ _tmp191)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 112, 411113601u);
                ctx.R2 = 0x15D;
                uint _tmp192 = ctx.R0;
                uint _tmp193 = ctx.R2;
                uint _tmp194 = _tmp192 + _tmp193;
                ctx.C = _tmp194 < _tmp192;
                ctx.V = (int)((_tmp192 ^ _tmp194) & (_tmp193 ^ _tmp194)) < 0;
                ctx.R1 = _tmp194;
                uint _tmp195 = 0;
                ctx.N = (int)_tmp195 < 0;
                ctx.Z = _tmp195 == 0;
                ctx.R0 = _tmp195;
                Write8(ctx.R1, (byte)(ctx.R0));
                ctx.R0 = 0x8105BF4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B987;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B986)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp196 = 70;
                ctx.N = (int)_tmp196 < 0;
                ctx.Z = _tmp196 == 0;
                ctx.R1 = _tmp196;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B98F;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B98E)) return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only an answer of exactly 5 enters this block.
            ctx.R0 = ctx.R9;
            uint _tmp197 = ctx.R0;
            uint _tmp198 = 5;
            uint _tmp199 = _tmp197 - _tmp198;
            ctx.N = (int)_tmp199 < 0;
            ctx.Z = _tmp199 == 0;
            ctx.C = _tmp197 >= _tmp198;
            ctx.V = (int)((_tmp197 ^ _tmp198) & (_tmp197 ^ _tmp199)) < 0;
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8105D2C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B99B;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B99A)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp200 = 70;
                ctx.N = (int)_tmp200 < 0;
                ctx.Z = _tmp200 == 0;
                ctx.R1 = _tmp200;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9A3;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9A2)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _tmp201 = ctx.R6;
                uint _tmp202 = 0;
                uint _tmp203 = _tmp201 + _tmp202;
                ctx.N = (int)_tmp203 < 0;
                ctx.Z = _tmp203 == 0;
                ctx.C = _tmp203 < _tmp201;
                ctx.V = (int)((_tmp201 ^ _tmp203) & (_tmp202 ^ _tmp203)) < 0;
                ctx.R0 = _tmp203;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9A9;
                Funcs.JirachiWishGrantDialogue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9A8)) return;
                Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 2, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 112, 411113601u);
                ctx.R2 = 0x15D;
                uint _tmp204 = ctx.R0;
                uint _tmp205 = ctx.R2;
                uint _tmp206 = _tmp204 + _tmp205;
                ctx.C = _tmp206 < _tmp204;
                ctx.V = (int)((_tmp204 ^ _tmp206) & (_tmp205 ^ _tmp206)) < 0;
                ctx.R1 = _tmp206;
                uint _tmp207 = 0;
                ctx.N = (int)_tmp207 < 0;
                ctx.Z = _tmp207 == 0;
                ctx.R0 = _tmp207;
                Write8(ctx.R1, (byte)(ctx.R0));
                ctx.R0 = 0x8105D80;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9B9;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9B8)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp208 = 70;
                ctx.N = (int)_tmp208 < 0;
                ctx.Z = _tmp208 == 0;
                ctx.R1 = _tmp208;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9C1;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9C0)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9C5;
                // GetLeader's result plus 4 goes to R1, and the entity plus 4 goes to R0.
                // GetDirectionTowardsPosition therefore reads both at offset 4, the same offset
                // the item branches read halfwords from.
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9C4)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 4;
                uint _tmp209 = ctx.R6;
                uint _tmp210 = 4;
                uint _tmp211 = _tmp209 + _tmp210;
                ctx.N = (int)_tmp211 < 0;
                ctx.Z = _tmp211 == 0;
                ctx.C = _tmp211 < _tmp209;
                ctx.V = (int)((_tmp209 ^ _tmp211) & (_tmp210 ^ _tmp211)) < 0;
                ctx.R0 = _tmp211;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9CF;
                Funcs.GetDirectionTowardsPosition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9CE)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The direction returned in R0 moves to R1, and SetFacingDirection is applied to
                // the entity in R0.
                ctx.R1 = ctx.R0;
                uint _tmp212 = ctx.R6;
                uint _tmp213 = 0;
                uint _tmp214 = _tmp212 + _tmp213;
                ctx.N = (int)_tmp214 < 0;
                ctx.Z = _tmp214 == 0;
                ctx.C = _tmp214 < _tmp212;
                ctx.V = (int)((_tmp212 ^ _tmp214) & (_tmp213 ^ _tmp214)) < 0;
                ctx.R0 = _tmp214;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9D7;
                Funcs.SetFacingDirection(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9D6)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp215 = 70;
                ctx.N = (int)_tmp215 < 0;
                ctx.Z = _tmp215 == 0;
                ctx.R1 = _tmp215;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9DF;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9DE)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x8105D9C;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9E5;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9E4)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint _tmp216 = 70;
                ctx.N = (int)_tmp216 < 0;
                ctx.Z = _tmp216 == 0;
                ctx.R1 = _tmp216;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808B9ED;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9EC)) return;
                Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
                // Rereads the pointer at 0x203B418 and stores 1 at offset 0x674. The intro stored
                // 1 at offset 0x1356C of the same pointer.
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 0x674;
                uint _tmp217 = ctx.R0;
                uint _tmp218 = ctx.R1;
                uint _tmp219 = _tmp217 + _tmp218;
                ctx.C = _tmp219 < _tmp217;
                ctx.V = (int)((_tmp217 ^ _tmp219) & (_tmp218 ^ _tmp219)) < 0;
                ctx.R0 = _tmp219;
                uint _tmp220 = 1;
                ctx.N = (int)_tmp220 < 0;
                ctx.Z = _tmp220 == 0;
                ctx.R1 = _tmp220;
                Write8(ctx.R0, (byte)(ctx.R1));
            }
            // Runs after every branch, including answers above 5, which reach this point without
            // entering any block.
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x81058E0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808B9FF;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808B9FE)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _tmp221 = ctx.R6;
            uint _tmp222 = 0;
            uint _tmp223 = _tmp221 + _tmp222;
            ctx.N = (int)_tmp223 < 0;
            ctx.Z = _tmp223 == 0;
            ctx.C = _tmp223 < _tmp221;
            ctx.V = (int)((_tmp221 ^ _tmp223) & (_tmp222 ^ _tmp223)) < 0;
            ctx.R0 = _tmp223;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BA05;
            // JirachiSpinEffect receives the entity in R0.
            Funcs.JirachiSpinEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BA04)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint _tmp224 = 70;
            ctx.N = (int)_tmp224 < 0;
            ctx.Z = _tmp224 == 0;
            ctx.R1 = _tmp224;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BA0D;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BA0C)) return;
            Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x810593C;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BA13;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BA12)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            uint _tmp225 = 70;
            ctx.N = (int)_tmp225 < 0;
            ctx.Z = _tmp225 == 0;
            ctx.R1 = _tmp225;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BA1B;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BA1A)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808BA1F;
            // EnableJirachiWishWarpTile is called without loading R0–R3 first.
            Funcs.EnableJirachiWishWarpTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808BA1E)) return;
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 120 bytes of locals, leaving R13 at the saved copies of R8–R10.
            ctx.R13 += 120;
            {
                // Loads the three copies into R3, R4 and R5 in the order they were stored.
                uint _addr_r13 = ctx.R13;
                uint _addr_r13_0 = _addr_r13;
                ctx.R3 = AGBModern.Memory.Read32(_addr_r13_0, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(_addr_r13_0 + 4, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(_addr_r13_0 + 8, 1184974497u);
                Cycles -= CPUTiming.SequentialSaving(_addr_r13_0, 3);
                ctx.R13 = _addr_r13 + 12;
            }
            // Moves them back into R8, R9 and R10. This discards the menu answer and the loop
            // counters.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                // Reloads the caller's R4–R7 from the first block stored at entry.
                uint _addr_r13 = ctx.R13;
                uint _addr_r13_0 = _addr_r13;
                ctx.R4 = AGBModern.Memory.Read32(_addr_r13_0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(_addr_r13_0 + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(_addr_r13_0 + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(_addr_r13_0 + 12, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(_addr_r13_0, 4);
                ctx.R13 = _addr_r13 + 16;
            }
            {
                // Loads the saved R14 into R0 and puts R13 back at its entry value. 120 + 12 + 16
                // + 4 bytes released equals the 20 + 12 + 120 taken at entry.
                uint _addr_r13 = ctx.R13;
                uint _addr_r13_0 = _addr_r13;
                ctx.R0 = AGBModern.Memory.Read32(_addr_r13_0, 0u);
                ctx.R13 = _addr_r13 + 4;
            }
            uint _target = ctx.R0;
            // The jump cost depends on the target and on whether bit 0 is set.
            Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            // If the popped address with bit 0 cleared equals the one captured at entry, the
            // method simply returns to its C# caller. For example, an entry R14 of 0x8001235
            // popped back unchanged gives 0x8001234 on both sides.
            if ((_target & ~1u) != _recomp_old_thumb_addr)
            {
                // The unsigned subtraction tests the range 0x808B5BA to 0x808BA77 in one compare,
                // because targets below 0x808B5BA wrap to large values. A target inside the range
                // throws. For example, 0x808B5CB clears to 0x808B5CA, and 0x808B5CA − 0x808B5BA =
                // 0x10, which is below 0x4BE. Every resume address used in this method lies in
                // that range.
                if ((_target & ~1u) - 0x808B5BA < 0x4BE)
                {
                    throw Recomp.JumpError("JirachiWish_Async", 0x808BA2C, _target);
                }
                // Any other target goes to Recomp.IndirectJump with ctx after all the saved
                // registers have been reloaded.
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
