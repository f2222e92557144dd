/*
 * Carries out one frame of map-screen work and chooses, starts or fades the background music by
 * stepping Thumb-style code over a shared RecompContext register set, emulated memory and the
 * global Scheduler cycle counter. Each method first adds its fetch cost to Scheduler.Cycles and
 * lets due events run. It then saves the link register on the emulated stack and passes arguments
 * in R0–R3, plus stack slots for larger calls. Before every call it loads R14 with the Thumb
 * return address and checks for an unwind afterwards. At the end it pops the saved return address
 * into R0 and either returns, throws on a jump back into its own body, or hands the target to
 * Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;
#pragma warning disable CS0109 // Member does not hide an inherited member; new keyword is not required
#pragma warning disable SYSLIB1045 // Convert to 'GeneratedRegexAttribute'.

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs a fixed sequence of per-frame calls: scroll offsets for two background layers, then
        /// sprite animation, screen fade, colour animation, window buffers, play time, frame wait,
        /// input, OAM copy, palette, VRAM and sound updates, and finally a sprite reset. R4–R6 are
        /// saved and restored so that the pointer address and offsets kept in them survive every
        /// call.
        /// </summary>
        public static void FriendAreasMap_RunFrameActions(RecompContext ctx) {
            // Bit 0 only marks Thumb state, so it is cleared here. That lets the value be compared
            // with the popped target at the end regardless of how that target's bit 0 is set.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry cost is charged first, and pending scheduler events are handled before any
            // register or memory work.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 4, 5, 3, 3); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // The new frame sits 16 bytes below SP, and the four registers are stored in
                // ascending order. SP moves only after all stores are done, so the stores use the
                // frame address and not the live SP.
                uint frame = ctx.R13 - 16;  // PUSH { r4, r5, r6, lr }
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4, ctx.R5);
                Memory.Write32(frame + 8, ctx.R6);
                Memory.Write32(frame + 12, ctx.R14);
                // The four stores are consecutive words, so the timing model refunds its
                // sequential-access saving here.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;
            }
            // These 8 bytes are filled just before UpdateAnimatedColors as its two stack-passed
            // arguments and are released again before the registers are popped.
            ctx.R13 = (uint)(ctx.R13 - 8);  // addi sp, -8
            ctx.R5 = 33796324;
            // R5 holds the address of the pointer and is reused for later reloads. Under the ARM
            // calling convention R4–R6 keep their values across the calls below.
            ctx.R1 = Loads.Word(ctx.R5, 419961096);
            ctx.R4 = 19924;
            ctx.R0 = ctx.R1 + ctx.R4;  // add r0, r1, r4
            ctx.R2 = 0;
            // Reads the signed halfword at pointer+19924. R2 is a zero index, so the address is
            // just R0.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 428415369);  // lh r0, [r0, r2, 0]
            // 19926 is two bytes past 19924, so R0 and R1 end up as an adjacent pair of signed
            // halfwords, passed as the two offsets.
            ctx.R6 = 19926;
            {
                // This is an add that also sets flags. C is set on unsigned wraparound, for
                // example 0xFFFFFFFF + 1 gives 0 with C true. V is set when both operands share a
                // sign that the result does not have.
                uint sum = ctx.R1 + ctx.R6;
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R6 ^ sum)) < 0;
                ctx.R1 = sum;
            }
            ctx.R3 = 0;
            // The zero move sets N false and Z true. These flags are not read before the call
            // overwrites state.
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4210359028);  // lh r1, [r1, r3, 0]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This return address is the next instruction with bit 0 set for Thumb. The same
            // address with bit 0 cleared is passed to TryResumeAt below.
            ctx.R14 = 0x080116B9;
            Funcs.SetBG2RegOffsets(ctx);
            // If the callee started an unwind, execution resumes here only when TryResumeAt
            // accepts this address. Otherwise this method returns at once, so none of its later
            // steps run. The same check follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080116B8)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 4, 0, 3);
            // The pointer is reloaded because the callee may have changed R1. R4 still holds 19924
            // and R6 still holds 19926, so the same two halfwords are read again for the third
            // layer.
            ctx.R1 = Loads.Word(ctx.R5, 570434048);
            // From here on R4 holds an address, not the bare offset.
            ctx.R4 = ctx.R1 + ctx.R4;  // add r4, r1, r4
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 587211520);  // lh r0, [r4, r2, 0]
            {
                uint sum = ctx.R1 + ctx.R6;
                ctx.C = sum < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R6 ^ sum)) < 0;
                ctx.R1 = sum;
            }
            ctx.R3 = 0;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4210162417);  // lh r1, [r1, r3, 0]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080116CB;
            Funcs.SetBG3RegOffsets(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080116CA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080116CF;
            Funcs.AnimateSprites_08010F28(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080116CE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080116D3;
            Funcs.FadeScreen_080111C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080116D2)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 4, 2, 3);
            // Shifting left then right by 24 keeps only the low byte of FadeScreen's result, for
            // example 0x1FF becomes 0xFF. That byte is passed to UpdateAnimatedColors in R0.
            ctx.R0 <<= 24;  // lsl r0, #24
            ctx.R0 >>= 24;
            ctx.R2 = Loads.Word(ctx.R5, 416356561);
            ctx.R3 = 19532;
            // R1 becomes pointer+19532. R2 is then replaced by the word stored at pointer+19916,
            // which is written to the first stack slot.
            ctx.R1 = ctx.R2 + ctx.R3;  // add r1, r2, r3
            ctx.R3 = 19916;
            {
                uint sum = ctx.R2 + ctx.R3;
                ctx.C = sum < ctx.R2;
                ctx.V = (int)((ctx.R2 ^ sum) & (ctx.R3 ^ sum)) < 0;
                ctx.R2 = sum;
            }
            ctx.R2 = Loads.Word(ctx.R2, 570434048);
            // Arguments past R0–R3 go on the stack. Slot 0 receives that word and slot 4 receives
            // zero, and R2 and R3 are then loaded with 176 and 16.
            unchecked { Memory.Write32((uint)(ctx.R13), ctx.R2); }  // stw r2, [sp, #0]
            ctx.R2 = 0;
            unchecked { Memory.Write32((uint)(ctx.R13 + 4), ctx.R2); }  // stw r2, [sp, #4]
            ctx.R2 = 176;
            ctx.R3 = 16;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080116F1;
            Funcs.UpdateAnimatedColors(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080116F0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // CopyWindowBgBuffer is called with both R0 and R1 set to zero.
            ctx.R0 = 0;
            ctx.R1 = 0;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080116F9;
            Funcs.CopyWindowBgBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080116F8)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // Two loads happen here. A pointer is read from the word at this fixed address, then
            // the byte at offset 10 of the structure it points to is read. That zero-extended byte
            // becomes nullsub_8's R0.
            ctx.R0 = 33797228;
            ctx.R0 = Loads.Word(ctx.R0, 4160026612);
            ctx.R0 = Memory.Read8((uint)(ctx.R0 + 10), 4166121553);  // lb r0, [r0, #10]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011703;
            Funcs.nullsub_8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011702)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011707;
            Funcs.sub_8005180(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011706)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801170B;
            Funcs.ToggleWindowBgBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801170A)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // IncrementPlayTime gets the word read from this fixed address in R0.
            ctx.R0 = 33797244;
            ctx.R0 = Loads.Word(ctx.R0, 4233231441);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011713;
            Funcs.IncrementPlayTime(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011712)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011717;
            Funcs.WaitForNextFrameAndAdvanceRNG(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011716)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801171B;
            Funcs.LoadBufferedInputs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801171A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801171F;
            Funcs.CopySpritesToOam(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801171E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011723;
            Funcs.sub_8005304(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011722)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011727;
            Funcs.TransferBGPaletteBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011726)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801172B;
            Funcs.xxx_call_update_bg_vram(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801172A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801172F;
            Funcs.DoScheduledMemCopies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801172E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011733;
            Funcs.xxx_call_update_bg_sound_input(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011732)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011737;
            Funcs.UpdateSoundEffectCounters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011736)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ResetSprites is called with R0 = 0 after all the update calls have run.
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801173D;
            Funcs.ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801173C)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 8 argument bytes first, so the pop below starts exactly at the saved
            // R4.
            ctx.R13 = (uint)(ctx.R13 + 8);
            {
                // Restores R4–R6 in the same order they were pushed and credits the three
                // sequential reads. The saved link register is left on the stack for the next pop.
                uint frame = ctx.R13;  // POP { r4, r5, r6 }
                ctx.R4 = Memory.Read32(frame, 1191200512);
                ctx.R5 = Memory.Read32(frame + 4, 1191200512);
                ctx.R6 = Memory.Read32(frame + 8, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame + 12;
            }
            // The saved R14 is popped into R0, so R0 does not keep any callee result on return.
            ctx.R0 = Memory.Read32(ctx.R13, 2967777508);  // POP { r0 }
            ctx.R13 = ctx.R13 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address is a normal return and needs no further
            // action.
            if ((target & ~1u) != returnAddress) {
                // The unsigned subtraction turns this into a single range test. Targets from
                // 0x0801169E up to 0x0801175F fail, while lower targets wrap to a large value and
                // pass on to IndirectJump.
                if ((target & ~1u) - 0x0801169Eu < 194) throw Recomp.JumpError("FriendAreasMap_RunFrameActions", 0x08011742, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls CheckQuest(13). If the low byte is nonzero it starts music 19. Otherwise it calls
        /// CheckQuest(12) and starts music 7 only if that low byte is nonzero, and does nothing
        /// when both are zero.
        /// </summary>
        public static void PlayFriendAreasMapBGM(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            unchecked { Memory.Write32((uint)(ctx.R13 - 4), ctx.R14); }  // PUSH { lr }
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = 13;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011769;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011768)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte decides the branch. For example, a result of 0x100 shifts to 0 and
            // is treated as zero.
            ctx.R0 <<= 24;  // lsl r0, #24
            ctx.Z = ctx.R0 == 0;  // cmp r0, #0
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 12;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801177D;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801177C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;  // lsl r0, #24
                ctx.N = (int)ctx.R0 < 0;  // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // When the second check is also zero, no music is started and only the branch cost
                // is added.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 7;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08011789;
                    Funcs.StartNewBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011788)) return;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 19;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08011775;
                Funcs.StartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011774)) return;
                // These extra fetches account for the branch that skips the zero path's code.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            unchecked { ctx.R0 = Memory.Read32((uint)(ctx.R13), 3036722432); ctx.R13 = (uint)(ctx.R13 + 4); }  // POP { r0 }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // 42 bytes from 0x08011762 covers this method's own body, up to 0x0801178B.
                if ((target & ~1u) - 0x08011762u < 42) throw Recomp.JumpError("PlayFriendAreasMapBGM", 0x0801178A, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls CheckQuest(13) and starts music 7 when its low byte is zero, or music 19
        /// otherwise, so exactly one StartNewBGM call is made.
        /// </summary>
        public static void PlayWorldMapBGM(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            unchecked { Memory.Write32((uint)(ctx.R13 - 4), ctx.R14); }  // PUSH { lr }
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = 13;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011795;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08011794)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // As in PlayFriendAreasMapBGM, a result such as 0x100 shifts to 0 and selects music 7.
            ctx.R0 <<= 24;  // lsl r0, #24
            ctx.Z = ctx.R0 == 0;  // cmp r0, #0
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 7;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080117A9;
                Funcs.StartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117A8)) return;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 19;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080117A1;
                Funcs.StartNewBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117A0)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            unchecked { ctx.R0 = Memory.Read32((uint)(ctx.R13), 3036722432); ctx.R13 = (uint)(ctx.R13 + 4); }  // POP { r0 }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // The range runs from 0x0801178E through 0x080117AB.
                if ((target & ~1u) - 0x0801178Eu < 30) throw Recomp.JumpError("PlayWorldMapBGM", 0x080117AA, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Fades the music out with R0 = 30 only when the low byte of CheckQuest(13) is zero.
        /// Otherwise it returns without touching the music.
        /// </summary>
        public static void FadeOutFriendAreasMapBGM(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            unchecked { Memory.Write32((uint)(ctx.R13 - 4), ctx.R14); }  // PUSH { lr }
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = 13;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080117B5;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117B4)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;  // lsl r0, #24
            ctx.N = (int)ctx.R0 < 0;  // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // Zero low byte calls FadeOutBGM. A nonzero byte takes the branch that only adds fetch
            // cycles.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 30;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080117C1;
                Funcs.FadeOutBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117C0)) return;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            unchecked { ctx.R0 = Memory.Read32((uint)(ctx.R13), 3036722432); ctx.R13 = (uint)(ctx.R13 + 4); }  // POP { r0 }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // The range runs from 0x080117AE through 0x080117C3.
                if ((target & ~1u) - 0x080117AEu < 22) throw Recomp.JumpError("FadeOutFriendAreasMapBGM", 0x080117C2, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls FadeOutBGM(30) with no condition, unlike FadeOutFriendAreasMapBGM.
        /// </summary>
        public static void FadeOutWorldMapBGM(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            unchecked { Memory.Write32((uint)(ctx.R13 - 4), ctx.R14); }  // PUSH { lr }
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = 30;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080117CD;
            Funcs.FadeOutBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117CC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            unchecked { ctx.R0 = Memory.Read32((uint)(ctx.R13), 3036722432); ctx.R13 = (uint)(ctx.R13 + 4); }  // POP { r0 }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // The range runs from 0x080117C6 through 0x080117CF.
                if ((target & ~1u) - 0x080117C6u < 10) throw Recomp.JumpError("FadeOutWorldMapBGM", 0x080117CE, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls PlayFanfareSE with R0 = 302 and R1 = 256, then returns through the saved link
        /// register.
        /// </summary>
        public static void PlayAcceptSoundEffect(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            unchecked { Memory.Write32((uint)(ctx.R13 - 4), ctx.R14); }  // PUSH { lr }
            ctx.R13 = (uint)(ctx.R13 - 4);
            ctx.R0 = 151;  // movs r0 #151
            // 151 shifted left by one gives 302. The value is built this way because a Thumb move
            // immediate only holds 0–255.
            ctx.R0 <<= 1;  // lsl r0, 1
            ctx.R1 = 128;  // movs r1, #128
            {
                // This is a flag-setting shift: 128 << 1 = 256, so N and Z are false. C takes bit
                // 31 of the old value 128, which is clear.
                uint full = ctx.R1 << 1;
                ctx.N = (int)full < 0;
                ctx.Z = full == 0;
                ctx.C = (ctx.R1 & (1 << 31)) != 0;
                ctx.R1 = full;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080117DF;
            Funcs.PlayFanfareSE(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080117DE)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            unchecked { ctx.R0 = Memory.Read32((uint)(ctx.R13), 0); ctx.R13 = (uint)(ctx.R13 + 4); }  // POP { r0 }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != returnAddress) {
                // The range runs from 0x080117D2 through 0x080117E1.
                if ((target & ~1u) - 0x080117D2u < 16) throw Recomp.JumpError("PlayAcceptSoundEffect", 0x080117E0, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
