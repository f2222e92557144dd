/*
 * Each method here is one Thumb routine run on a shared RecompContext, with the global Cycles
 * counter charged for every instruction fetch. Every method follows the same frame: it notes the
 * incoming return address, runs pending scheduler events once Cycles reaches NextEvent, pushes R14
 * (and R4 where used) onto the stack held in R13, then calls a sound or helper routine. At the end
 * it pops the saved address into R0 and jumps through it. Each call sets R14 to an odd return
 * address and then checks Recomp.IsUnwinding, so an unwind that cannot resume at that spot leaves
 * the method at once, without popping its frame.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Does no work of its own; it charges one fetch, may run scheduler events, then returns
        /// through R14.
        /// </summary>
        public static void nullsub_93(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // R14 is read again after HandleEvents, and IndirectJump runs only if its even part no
            // longer equals the value captured at entry; otherwise returning normally from the C#
            // method is the jump.
            uint R_14t = ctx.R14; Cycles += CPUTiming.JumpCycles(R_14t, (R_14t & 1) != 0); if ((R_14t & ~1u) != R_14h) Recomp.IndirectJump(ctx, R_14t);
        }
        /// <summary>
        /// Passes R1 on as R0 and calls sub_804151C with R2 = 1, choosing R1 = 0xF8 when the
        /// incoming R2 equals 1 and 0xF9 for any other R2.
        /// </summary>
        public static void sub_804216C(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // The flags come from R2 - 1, so Z is set only for R2 == 1; for example R2 = 0 gives Z
            // false, C false (0 < 1) and takes the else path.
            uint temp0 = ctx.R13; Write32(temp0 - 4, ctx.R14); ctx.R13 = temp0 - 4; ctx.R0 = ctx.R1; ctx.Z = ctx.R2 - 1 == 0; ctx.C = ctx.R2 >= 1; ctx.V = (int)((ctx.R2 ^ 1) & (ctx.R2 ^ (ctx.R2 - 1))) < 0;
            if (ctx.Z) {
                // Assigning R2 inside the N test loads R2 and sets N and Z in one step. R14 gets
                // the odd return address, and TryResumeAt is given the same address with bit 0
                // cleared.
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R1 = 0xF8; ctx.N = (int)(ctx.R2 = 1) < 0; ctx.Z = ctx.R2 == 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x804217D; sub_804151C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804217C)) return; Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // The two paths charge different fetch sequences, so the cycle total depends on
                // which branch ran.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R1 = 0xF9; ctx.N = (int)(ctx.R2 = 1) < 0; ctx.Z = ctx.R2 == 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042187; sub_804151C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042186)) return;
            }
            // The pop loads the saved return address into R0 and moves R13 back up by 4. Because
            // the unsigned subtraction wraps, only targets 0x804216E..0x8042189 inside this
            // routine throw JumpError; any other address other than the entry return goes to
            // IndirectJump.
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint temp1 = ctx.R13; ctx.R0 = Read32(temp1, 0); ctx.R13 = temp1 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x804216Eu < 28u) throw Recomp.JumpError("sub_804216C", 0x8042188, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Copies R1 to R0, then calls sub_804151C with R1 = 0x2A and R2 = 1.
        /// </summary>
        public static void sub_804218C(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Adding 0 sets only C and V from the copy; the MOVS into R2 then sets N and Z. A
            // return target in 0x804218E..0x804219B throws JumpError.
            uint temp2 = ctx.R13; Write32(temp2 - 4, ctx.R14); ctx.R13 = temp2 - 4; ctx.R0 = ctx.R1 + 0; ctx.C = ctx.R0 < ctx.R1; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (0 ^ ctx.R0)) < 0; ctx.R1 = 0x2A; ctx.N = (int)(ctx.R2 = 1) < 0; ctx.Z = ctx.R2 == 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042199; sub_804151C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042198)) return; Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint temp3 = ctx.R13; ctx.R0 = Read32(temp3, 0xB500B500); ctx.R13 = temp3 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x804218Eu < 14u) throw Recomp.JumpError("sub_804218C", 0x804219A, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Leaves R0 as the caller passed it and calls sub_80416E0 with R1 = 0x90 and R2 = 1.
        /// </summary>
        public static void sub_804219C(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint temp4 = ctx.R13; Write32(temp4 - 4, ctx.R14); ctx.R13 = temp4 - 4; ctx.R1 = 0x90; ctx.N = (int)(ctx.R2 = 1) < 0; ctx.Z = ctx.R2 == 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80421A7; sub_80416E0(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80421A6)) return; Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint temp5 = ctx.R13; ctx.R0 = Read32(temp5, 0); ctx.R13 = temp5 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x804219Eu < 12u) throw Recomp.JumpError("sub_804219C", 0x80421A8, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Same shape as sub_804218C: R0 takes R1, then sub_804151C runs with R1 = 0x167 and R2 =
        /// 1. A return target in 0x80421AE..0x80421BF throws JumpError.
        /// </summary>
        public static void sub_80421AC(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint temp6 = ctx.R13; Write32(temp6 - 4, ctx.R14); ctx.R13 = temp6 - 4; ctx.R0 = ctx.R1 + 0; ctx.C = ctx.R0 < ctx.R1; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (0 ^ ctx.R0)) < 0; ctx.R1 = 0x167; ctx.N = (int)(ctx.R2 = 1) < 0; ctx.Z = ctx.R2 == 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80421B9; sub_804151C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80421B8)) return; Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint temp7 = ctx.R13; ctx.R0 = Read32(temp7, 0x1670167); ctx.R13 = temp7 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x80421AEu < 18u) throw Recomp.JumpError("sub_80421AC", 0x80421BA, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Keeps the low 16 bits of R1 as a sound id. If the incoming R0 is zero it plays that
        /// sound directly. Otherwise it plays the sound only when sub_8042768, given the original
        /// R0, returns a value whose low byte is nonzero.
        /// </summary>
        public static void sub_80421C0(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // R4 and R14 are stored as a pair at R13-8 and R13-4, and SequentialSaving takes back
            // the cycles for the consecutive store. Shifting left then right by 16 zero-extends
            // the low half: R1 = 0x12345 gives R0 = R4 = 0x2345, while R1 keeps the shifted value
            // 0x23450000.
            uint temp8 = ctx.R13; Write32(temp8 - 8, ctx.R4); Write32(temp8 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(temp8 - 8, 2); ctx.R13 = temp8 - 8; ctx.R2 = ctx.R0; ctx.R1 = ctx.R1 << 16; ctx.R0 = ctx.R1 >> 16; ctx.R4 = ctx.R0; ctx.N = (int)(ctx.R2 - 0) < 0; ctx.Z = ctx.R2 == 0; ctx.C = ctx.R2 >= 0; ctx.V = (int)((ctx.R2 ^ 0) & (ctx.R2 ^ (ctx.R2 - 0))) < 0;
            if (ctx.Z) {
                // Zero-R0 path: R0 still holds the 16-bit id computed above, so it is played
                // directly.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80421D3; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80421D2)) return; Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The original R0, kept in R2, becomes the argument to sub_8042768. Shifting the
                // result left by 24 tests only its low byte; for example a result of 0x100 gives
                // zero and skips the sound.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R2 + 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R2; ctx.V = (int)((ctx.R2 ^ ctx.R0) & (0 ^ ctx.R0)) < 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80421DB; sub_8042768(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80421DA)) return; Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; ctx.N = (int)(ctx.R0 - 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 >= 0; ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
                if (ctx.Z) {
                    // A zero low byte just charges a fetch and falls through to the epilogue.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // R0 is reloaded from R4, which holds the id saved before the call, so the
                    // sound played is the same 16-bit value.
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R4 + 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80421E7; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80421E6)) return;
                }
            }
            // Pops in push order: R4 first, then the saved return address into R0. A return target
            // in 0x80421C2..0x80421EB throws JumpError.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); uint temp9 = ctx.R13; ctx.R4 = Read32(temp9, 0x47004700); ctx.R13 = temp9 + 4; uint temp10 = ctx.R13; ctx.R0 = Read32(temp10, 0xB510B510); ctx.R13 = temp10 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x80421C2u < 42u) throw Recomp.JumpError("sub_80421C0", 0x80421EA, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Saves the low 16 bits of R1 in R4, calls sub_803F428 with R0 unchanged, and plays that
        /// id only when the low byte of the result is nonzero.
        /// </summary>
        public static void sub_80421EC(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // C takes bit 15 of the original R1, which is the last bit shifted out by the right
            // shift; for example R1 = 0x18000 gives R4 = 0x8000 and C set.
            uint temp11 = ctx.R13; Write32(temp11 - 8, ctx.R4); Write32(temp11 - 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(temp11 - 8, 2); ctx.R13 = temp11 - 8; ctx.R1 = ctx.R1 << 16; ctx.R4 = ctx.R1 >> 16; ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0; ctx.C = (ctx.R1 & 0x8000) != 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80421F7; sub_803F428(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80421F6)) return; Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24; ctx.N = (int)(ctx.R0 - 0) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 >= 0; ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
            if (ctx.Z) {
                // A zero low byte from sub_803F428 skips the sound.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R4 + 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042203; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042202)) return;
            }
            // Restores R4 and takes the return address from the stack. A return target in
            // 0x80421EE..0x8042207 throws JumpError.
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); uint temp12 = ctx.R13; ctx.R4 = Read32(temp12, 0x47004700); ctx.R13 = temp12 + 4; uint temp13 = ctx.R13; ctx.R0 = Read32(temp13, 0xB500B500); ctx.R13 = temp13 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x80421EEu < 26u) throw Recomp.JumpError("sub_80421EC", 0x8042206, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Maps the low byte of R1 to a sound id: 0 plays 0x152, 1 plays 0x151, and any other value
        /// plays 0x150.
        /// </summary>
        public static void sub_8042208(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // Keeping only bits 0..7 means R1 = 0x101 is treated as 1 and R1 = 0x100 as 0.
            uint temp14 = ctx.R13; Write32(temp14 - 4, ctx.R14); ctx.R13 = temp14 - 4; ctx.R1 = ctx.R1 << 24; ctx.R1 = ctx.R1 >> 24; ctx.Z = ctx.R1 - 0 == 0; ctx.V = (int)((ctx.R1 ^ 0) & (ctx.R1 ^ (ctx.R1 - 0))) < 0;
            if (ctx.Z) {
                // 0xA9 shifted left once gives 0x152. C takes bit 31 of 0xA9, which is clear.
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R0 = 0xA9; uint shift0 = ctx.R0 << 1; ctx.N = (int)shift0 < 0; ctx.Z = shift0 == 0; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = shift0; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x804221B; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804221A)) return; Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Reached only for a nonzero byte; Z is set here only when the byte is exactly 1.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.N = (int)(ctx.R1 - 1) < 0; ctx.Z = ctx.R1 - 1 == 0; ctx.C = ctx.R1 >= 1; ctx.V = (int)((ctx.R1 ^ 1) & (ctx.R1 ^ (ctx.R1 - 1))) < 0;
                if (ctx.Z) {
                    // The constant 0x151 is loaded with its own fetch cost instead of being built
                    // with a shift.
                    Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); ctx.R0 = 0x151; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042227; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042226)) return; Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // 0xA8 << 1 = 0x150. This serves every byte value from 2 to 255.
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R0 = 0xA8; uint shift1 = ctx.R0 << 1; ctx.N = (int)shift1 < 0; ctx.Z = shift1 == 0; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = shift1; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042235; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042234)) return;
                }
            }
            // A return target in 0x804220A..0x8042237 throws JumpError.
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint temp15 = ctx.R13; ctx.R0 = Read32(temp15, 0xB500B500); ctx.R13 = temp15 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x804220Au < 46u) throw Recomp.JumpError("sub_8042208", 0x8042236, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
        /// <summary>
        /// Follows a pointer stored at R1 + 0x70 and tests the byte 6 bytes past it. A nonzero byte
        /// plays 0x157, and zero plays 0x156.
        /// </summary>
        public static void sub_8042238(RecompContext ctx) {
            uint R_14h = ctx.R14 & ~1u; Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0); if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // The word load must complete first because its result is the base address for the
            // byte load. Z is set only when that byte is 0.
            uint temp16 = ctx.R13; Write32(temp16 - 4, ctx.R14); ctx.R13 = temp16 - 4; ctx.R0 = Loads.Word(ctx.R1 + 0x70U, 0x28002800); ctx.R0 = Read8(ctx.R0 + 6U, 0xD006D006); ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 >= 0; ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
            if (ctx.Z == false) {
                // Nonzero byte path: sound id 0x157.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); ctx.R0 = 0x157; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042249; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042248)) return; Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Zero byte path: 0xAB << 1 = 0x156.
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R0 = 0xAB; uint shift2 = ctx.R0 << 1; ctx.N = (int)shift2 < 0; ctx.Z = shift2 == 0; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = shift2; Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x8042259; PlaySoundEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8042258)) return;
            }
            // A return target in 0x804223A..0x804225B throws JumpError.
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); uint temp17 = ctx.R13; ctx.R0 = Read32(temp17, 0xB5F0B5F0); ctx.R13 = temp17 + 4; uint R_0t = ctx.R0; Cycles += CPUTiming.JumpCycles(R_0t, (R_0t & 1) != 0); if ((R_0t & ~1u) != R_14h) { if ((R_0t & ~1u) - 0x804223Au < 34u) throw Recomp.JumpError("sub_8042238", 0x804225A, R_0t); else Recomp.IndirectJump(ctx, R_0t); }
        }
    }
}
