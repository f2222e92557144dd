/*
 * Moves a projectile record along a curved path from a start tile to a target tile on the emulated
 * ARM core, then works out what it lands on. It takes an entity in R0, a second value in R1, a
 * pointer to the start position's two signed halfwords in R2, a pointer to the target position in
 * R3, and one more argument on the caller's stack. A record at offset 0xC0 of the structure whose
 * address is stored at 33797144 is set up and stepped once per iteration along a sine-shaped
 * height curve through SetEntityPixelPos. It is then placed on the target. GetTile's occupant then
 * decides between a hit path that ends in sub_80479B8 and a miss or empty-tile path that ends in
 * SpawnDroppedItem. Locals live in a 68-byte frame below the saved registers, and after every call
 * the method returns early if the runtime is unwinding and does not resume here.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HandleCurvedProjectileThrow(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped return address with it to choose between a plain return and an indirect jump.
            uint caller = ctx.R14 & ~1u;
            // The entry cost is charged before any memory is touched, and pending scheduler events
            // are serviced as soon as the running count reaches NextEvent.
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(20, 11, 15, 9, 5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words below the incoming stack pointer, with the lowest
            // register at the lowest address. The epilogue pops them back in the same layout.
            uint v11 = ctx.R13;
            uint v12 = v11 - 20u;
            Memory.Write32(v12, ctx.R4);
            Memory.Write32(v12 + 0x4u, ctx.R5);
            Memory.Write32(v12 + 0x8u, ctx.R6);
            Memory.Write32(v12 + 0xCu, ctx.R7);
            Memory.Write32(v12 + 0x10u, ctx.R14);
            // The five stores form one sequential burst, so the saving reported by
            // SequentialSaving is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v12, 5);
            ctx.R13 = v11 - 0x14;
            // R8–R10 are copied into R5–R7 and pushed as a second 12-byte block. With the 20-byte
            // block above and the 68-byte frame below, the caller's first stack argument ends up
            // at R13+100.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint v13 = ctx.R13;
            uint v14 = v13 - 0xC;
            Memory.Write32(v14, ctx.R5);
            Memory.Write32(v14 + 0x4u, ctx.R6);
            Memory.Write32(v14 + 0x8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v14, 3);
            ctx.R13 = v13 - 0xC;
            // Frame layout used below: +0 and +4 are stack arguments for callees, and +8 is a
            // buffer filled by InitPokemonMove. +16, +20 and +24 hold the incoming R0, R1 and R3,
            // and +28 holds the record pointer. +32 is the drop flag, +36 a byte from the shared
            // structure, +40 the held-item flag and +44 the loop counter. +48 holds the height
            // amplitude, +52 and +56 the per-step x and y deltas, +60 the angle accumulator and
            // +64 the angle step.
            ctx.R13 = ctx.R13 - 68u;
            Memory.Write32(ctx.R13 + 16u, ctx.R0);
            Memory.Write32(ctx.R13 + 20u, ctx.R1);
            // R7 keeps the start-position pointer. Its first halfword is x and the halfword at
            // offset 2 is y, both read as signed.
            ctx.R7 = ctx.R2;
            Memory.Write32(ctx.R13 + 24u, ctx.R3);
            // R8 keeps this address for later. After the arc-setup calls, the structure pointer is
            // read through it again, relying on R8 being callee-saved.
            ctx.R0 = 33797144u;
            ctx.R8 = ctx.R0;
            ctx.R2 = Loads.Word(ctx.R0, 407902288u);
            ctx.R1 = 98832u;
            ctx.R0 = ctx.R2 + ctx.R1;
            // A byte at offset 98832 of the structure is saved at R13+36. It is passed as R1 to
            // sub_80462AC on every loop step.
            ctx.R0 = Memory.Read8(ctx.R0, 603988992u);
            Memory.Write32(ctx.R13 + 36u, ctx.R0);
            ctx.R4 = 0x0;
            ctx.R5 = 0x0;
            ctx.R3 = ctx.R2;
            // The record sits at offset 0xC0 of the structure. Its pointer is kept at R13+28
            // because R3 does not survive the calls below, and the record's first word is set to
            // 3.
            ctx.R3 = ctx.R3 + 0xC0u;
            Memory.Write32(ctx.R13 + 28u, ctx.R3);
            ctx.R0 = 0x3u;
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0xE4u;
            // Three single-byte writes relative to the structure base, not the record: 0 at offset
            // 0xE4, 1 at 0xE0 and 0 at 0xE2.
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 0xE0u;
            ctx.R0 = 0x1u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0xE2u;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            // The incoming R1 goes to record+112, and record+28 is zeroed (the loop later writes
            // the height there). The start position's whole word, x and y halfwords together, is
            // copied to record+4.
            ctx.R0 = Loads.Word(ctx.R13 + 20u, 1641898461u);
            Memory.Write32(ctx.R3 + 112u, ctx.R0);
            Memory.Write32(ctx.R3 + 28u, ctx.R5);
            ctx.R0 = Loads.Word(ctx.R7, 553656576u);
            Memory.Write32(ctx.R3 + 4u, ctx.R0);
            ctx.R1 = 0x0;
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 403249161u);
            // Converts the start x tile to a fixed-point coordinate: ((x*3)*8 + 4) << 8, that is
            // (24x + 4) * 256. For x = 5: 5*3 = 15, *8 = 120, +4 = 124, <<8 = 31744.
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 4u;
            ctx.R1 = ctx.R1 << 8;
            ctx.R2 = 0x2u;
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 403838994u);
            // Same conversion for y. The flag writes only mirror the CPU state after the add and
            // shift, and no branch reads them before the call.
            ctx.R2 = ctx.R0 << 1;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 3;
            uint v15 = ctx.R2;
            uint v16 = 4u;
            uint v17 = v15 + v16;
            ctx.V = ((((int)(v15 ^ v17) & (int)(v16 ^ v17)) < 0));
            ctx.R2 = v17;
            uint v18 = ctx.R2 << 8;
            ctx.N = ((int)(v18) < 0);
            ctx.Z = ((v18) == 0u);
            ctx.C = ((ctx.R2 & 0x1000000u) != 0);
            ctx.R2 = v18;
            // SetEntityPixelPos receives the record in R0 and the converted x and y in R1 and R2.
            ctx.R0 = Loads.Word(ctx.R13 + 28u, 4273012400u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set for Thumb state. If the runtime
            // is unwinding after the call, the method returns unless TryResumeAt accepts the same
            // address without that bit.
            ctx.R14 = 0x08047635u;
            Funcs.SetEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047634u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 4, 2, 1);
            ctx.R3 = Loads.Word(ctx.R13 + 28u, 536944641u);
            // Writes the low half of R4, which was zeroed during setup and is callee-saved, so the
            // halfword at record+38 is cleared.
            Memory.Write16(ctx.R3 + 38u, (ushort)ctx.R4);
            ctx.R0 = 0x1u;
            // The drop flag at R13+32 starts at 1. Only the hit path clears it, and
            // SpawnDroppedItem at the end runs only while it is still 1.
            Memory.Write32(ctx.R13 + 32u, ctx.R0);
            uint v19 = 0x0u;
            ctx.N = ((int)(v19) < 0);
            ctx.Z = ((v19) == 0u);
            ctx.R1 = v19;
            // The held-item flag at R13+40 defaults to 0. It becomes a 0/1 value from HasHeldItem
            // only when GetEntityType of the incoming R0 returns 1.
            Memory.Write32(ctx.R13 + 40u, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R13 + 16u, 4250533209u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08047647u;
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047646u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares the type with 1 by subtraction. Only Z is read, so any other type skips the
            // held-item check.
            uint v20 = ctx.R0;
            uint v21 = 0x1u;
            uint v22 = v20 - v21;
            ctx.Z = ((v22) == 0u);
            ctx.C = v20 >= v21;
            ctx.V = ((((int)(v20 ^ v21) & (int)(v20 ^ v22)) < 0));
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 16u, 4160747519u);
                uint v23 = 0x2Au;
                ctx.N = ((int)(v23) < 0);
                ctx.Z = ((v23) == 0u);
                ctx.R1 = v23;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08047653u;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047652u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
                // Keeps the low byte of HasHeldItem's result and turns it into 0 or 1, because (-r
                // | r) >> 31 is 1 for any nonzero r. For r = 5: 0xFFFFFFFB | 5 = 0xFFFFFFFF, and
                // >> 31 gives 1. For r = 0 the result is 0.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R1 = 0u - ctx.R0;
                ctx.R1 = ctx.R1 | ctx.R0;
                ctx.R1 = ctx.R1 >> 31;
                Memory.Write32(ctx.R13 + 40u, ctx.R1);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_803F428 is called on the start-position pointer. Adding 0 here only moves R7
            // into R0 while setting flags.
            uint v24 = ctx.R7;
            uint v25 = 0x0u;
            uint v26 = v24 + v25;
            ctx.N = ((int)(v26) < 0);
            ctx.Z = ((v26) == 0u);
            ctx.C = (v26 < v24);
            ctx.V = ((((int)(v24 ^ v26) & (int)(v25 ^ v26)) < 0));
            ctx.R0 = v26;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08047665u;
            Funcs.sub_803F428(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047664u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 2, 0, 1);
            // The low byte of the start check becomes 0 or 1 in R4, using the same (-r | r) >> 31
            // step.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            uint v28 = ctx.R0;
            uint v29 = 0u;
            uint v30 = v29 - v28;
            ctx.V = ((((int)(v29 ^ v28) & (int)(v29 ^ v30)) < 0));
            ctx.R1 = v30;
            ctx.R1 = ctx.R1 | ctx.R0;
            uint v31 = ctx.R1 >> 31;
            ctx.N = ((int)(v31) < 0);
            ctx.Z = ((v31) == 0u);
            ctx.C = ((ctx.R1 & 0x40000000u) != 0);
            ctx.R4 = v31;
            // The second sub_803F428 call checks the target-position pointer. A nonzero low byte
            // forces R4 to 1, so R4 is 1 when either check returned nonzero.
            ctx.R0 = Loads.Word(ctx.R13 + 24u, 4275764954u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08047675u;
            Funcs.sub_803F428(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047674u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint v32 = ctx.R0;
            ctx.Z = ((v32) == 0u);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0x1u;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
            // The byte at offset 114782 of the structure is set from R13+32, which is 1 here. It
            // stays set while the arc runs and is cleared to 0 afterwards.
            ctx.R2 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R2, 415242432u);
            ctx.R3 = 114782u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = ctx.R13 + 32u;
            ctx.R1 = Memory.Read8(ctx.R1, 738208768u);
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // The arc is animated only when R4 is nonzero. Otherwise control goes straight to
            // placing the record on the target.
            uint v33 = ctx.R4;
            ctx.Z = ((v33) == 0u);
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                // Computes |dx| between the start x copied to record+4 and the target x, which is
                // also kept in R9 for the per-step delta. The difference is negated only when it
                // is negative, the N != V case.
                ctx.R2 = Loads.Word(ctx.R13 + 28u, 1590714064u);
                ctx.R3 = 0x4u;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 570434048u);
                ctx.R1 = Loads.Word(ctx.R13 + 24u, 1586060937u);
                ctx.R2 = 0x0;
                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 440474177u);
                ctx.R9 = ctx.R1;
                ctx.R1 = ctx.R0 - ctx.R1;
                uint v34 = ctx.R1;
                uint v35 = 0u;
                uint v36 = v34 - v35;
                ctx.N = ((int)(v36) < 0);
                ctx.V = ((((int)(v34 ^ v35) & (int)(v34 ^ v36)) < 0));
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0u - ctx.R1;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                // Computes |dy| the same way from record+6 and the target y, which is kept in R10.
                ctx.R3 = Loads.Word(ctx.R13 + 28u, 1587043992u);
                ctx.R2 = 0x6u;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 570565122u);
                ctx.R3 = Loads.Word(ctx.R13 + 24u, 1587240603u);
                ctx.R2 = 0x2u;
                ctx.R3 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 448797376u);
                ctx.R10 = ctx.R3;
                ctx.R0 = ctx.R0 - ctx.R3;
                uint v41 = ctx.R0;
                uint v42 = 0u;
                uint v43 = v41 - v42;
                ctx.N = ((int)(v43) < 0);
                ctx.V = ((((int)(v41 ^ v42) & (int)(v41 ^ v43)) < 0));
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0u - ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                // The step count R4 is 12 * (|dx| + |dy|), built as (sum*2 + sum) << 2, and the
                // amplitude is steps + 12. For dx = 3, dy = 1: steps = 48 and the amplitude stays
                // 60. For dx = 5, dy = 0: steps = 60 and the amplitude of 72 is capped to 64.
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = ctx.R0 << 2;
                ctx.R3 = ctx.R4;
                ctx.R3 = ctx.R3 + 0xCu;
                Memory.Write32(ctx.R13 + 48u, ctx.R3);
                uint v44 = ctx.R3;
                uint v45 = 0x3Fu;
                uint v46 = v44 - v45;
                ctx.N = ((int)(v46) < 0);
                ctx.Z = ((v46) == 0u);
                ctx.V = ((((int)(v44 ^ v45) & (int)(v44 ^ v46)) < 0));
                // This is a signed less-or-equal test (Z set or N != V). Values up to 0x3F are
                // kept and anything larger is replaced by 0x40.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0x40u;
                    Memory.Write32(ctx.R13 + 48u, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // The angle accumulator at R13+60 starts at 0. R0 = 0x80 << 12 = 524288 is the
                // total angle shared out across the steps.
                ctx.R1 = 0x0;
                Memory.Write32(ctx.R13 + 60u, ctx.R1);
                ctx.R0 = 0x80u;
                ctx.R0 = ctx.R0 << 12;
                uint v47 = ctx.R4;
                uint v48 = 0u;
                uint v49 = v47 + v48;
                ctx.N = ((int)(v49) < 0);
                ctx.Z = ((v49) == 0u);
                ctx.C = (v49 < v47);
                ctx.V = ((((int)(v47 ^ v49) & (int)(v48 ^ v49)) < 0));
                ctx.R1 = v49;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080476E1u;
                // __divsi3 divides R0 by R1 as signed ints. For 48 steps the angle step is 524288
                // / 48 = 10922, so the accumulator heads toward 524288, which is 2048 after the >>
                // 8 applied before sin_4096.
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080476E0u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(15, 1, 3, 0, 2);
                Memory.Write32(ctx.R13 + 64u, ctx.R0);
                ctx.R2 = 0x0;
                // R8 and R7 become the start x and y as v*3 << 11 = v*6144 = 24v * 256. This is
                // the setup scale without the +4, which the loop adds separately as 0x400.
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 11;
                ctx.R8 = ctx.R0;
                ctx.R3 = 0x2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R3, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R7 = ctx.R0 << 11;
                // The x delta per step is (targetX*6144 - startX*6144) / steps. For start x 2,
                // target x 5 and 48 steps: 30720 - 12288 = 18432, and 18432 / 48 = 384.
                ctx.R1 = ctx.R9;
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R9;
                ctx.R0 = ctx.R0 << 11;
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R0 - ctx.R2;
                uint v50 = ctx.R4;
                uint v51 = 0u;
                uint v52 = v50 + v51;
                ctx.N = ((int)(v52) < 0);
                ctx.Z = ((v52) == 0u);
                ctx.C = (v52 < v50);
                ctx.V = ((((int)(v50 ^ v52) & (int)(v51 ^ v52)) < 0));
                ctx.R1 = v52;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804770Bu;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804770Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                Memory.Write32(ctx.R13 + 52u, ctx.R0);
                // The y delta per step is computed the same way from the target y held in R10 and
                // the start y in R7.
                ctx.R3 = ctx.R10;
                ctx.R0 = ctx.R3 << 1;
                ctx.R0 = ctx.R0 + ctx.R10;
                ctx.R0 = ctx.R0 << 11;
                ctx.R0 = ctx.R0 - ctx.R7;
                uint v53 = ctx.R4;
                uint v54 = 0u;
                uint v55 = v53 + v54;
                ctx.N = ((int)(v55) < 0);
                ctx.Z = ((v55) == 0u);
                ctx.C = (v55 < v53);
                ctx.V = ((((int)(v53 ^ v55) & (int)(v54 ^ v55)) < 0));
                ctx.R1 = v55;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804771Du;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804771Cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                Memory.Write32(ctx.R13 + 56u, ctx.R0);
                // The loop runs steps - 3 times and is skipped when that is 0 or less (signed).
                // For 48 steps it runs 45 times, so the last drawn position falls short of the
                // target. record+4 is then set from the target after the loop.
                ctx.R0 = ctx.R4 - 3u;
                uint v56 = ctx.R0;
                uint v57 = 0u;
                uint v58 = v56 - v57;
                ctx.N = ((int)(v58) < 0);
                ctx.Z = ((v58) == 0u);
                ctx.V = ((((int)(v56 ^ v57) & (int)(v56 ^ v58)) < 0));
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R13 + 44u, ctx.R0);
                    while (true) {
                        // Each iteration charges its cycles and services due scheduler events, so
                        // a long arc does not hold up the event schedule. R10 is reset every
                        // iteration and gathers whether either per-step check returned nonzero.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = 0x0u;
                        ctx.R10 = ctx.R0;
                        // Reads the angle and shifts it right by 8 with rounding toward zero, as
                        // signed division by 256 does. A negative value gets 0xFF added before the
                        // arithmetic shift.
                        ctx.R0 = Loads.Word(ctx.R13 + 60u, 3657488896u);
                        uint v59 = ctx.R0;
                        uint v60 = 0x0u;
                        uint v61 = v59 - v60;
                        ctx.N = ((int)(v61) < 0);
                        ctx.V = ((((int)(v59 ^ v60) & (int)(v59 ^ v61)) < 0));
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            uint v62 = ctx.R0;
                            uint v63 = 0xFFu;
                            uint v64 = v62 + v63;
                            ctx.V = ((((int)(v62 ^ v64) & (int)(v63 ^ v64)) < 0));
                            ctx.R0 = v64;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint v65 = (uint)((int)ctx.R0 >> 8);
                        ctx.N = ((int)(v65) < 0);
                        ctx.Z = ((v65) == 0u);
                        ctx.C = ((ctx.R0 & 0x80u) != 0);
                        ctx.R0 = v65;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08047739u;
                        // The result of sin_4096 is multiplied by the amplitude from R13+48, and
                        // the product is stored at record+28 as this step's height.
                        Funcs.sin_4096(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047738u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 3, 1, 3);
                        ctx.R2 = Loads.Word(ctx.R13 + 48u, 1129399121u);
                        ctx.R1 = ctx.R0;
                        // The multiply cost depends on the multiplier operand, so it is charged
                        // from R1 before the product is formed.
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                        uint v66 = ctx.R2 * ctx.R1;
                        ctx.R1 = v66;
                        // 0x80 << 3 = 0x400 = 4 * 256, the same +4 offset used at setup. It is
                        // added to the current x (into R3) and y (into R2) for SetEntityPixelPos.
                        ctx.R0 = 0x80u;
                        ctx.R0 = ctx.R0 << 3;
                        ctx.R2 = ctx.R8;
                        ctx.R3 = ctx.R2 + ctx.R0;
                        ctx.R2 = ctx.R7 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R13 + 28u, 1178617408u);
                        Memory.Write32(ctx.R0 + 28u, ctx.R1);
                        // R9 becomes x >> 8 + 8 and R4 becomes y >> 8 + 16, each with the same
                        // round-toward-zero adjustment. These are the first two arguments for
                        // sub_8083568 below.
                        ctx.R0 = ctx.R8;
                        uint v68 = ctx.R0;
                        uint v69 = 0u;
                        uint v70 = v68 - v69;
                        ctx.N = ((int)(v70) < 0);
                        ctx.V = ((((int)(v68 ^ v69) & (int)(v68 ^ v70)) < 0));
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 0xFFu;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R0 = ctx.R0 + 0x8u;
                        ctx.R9 = ctx.R0;
                        ctx.R0 = ctx.R7;
                        uint v71 = ctx.R7;
                        uint v72 = 0u;
                        uint v73 = v71 - v72;
                        ctx.N = ((int)(v73) < 0);
                        ctx.V = ((((int)(v71 ^ v72) & (int)(v71 ^ v73)) < 0));
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + 0xFFu;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 2, 1);
                        ctx.R0 = (uint)((int)ctx.R0 >> 8);
                        ctx.R4 = ctx.R0;
                        ctx.R4 = ctx.R4 + 0x10u;
                        // The angle accumulator advances by the step before the position call, so
                        // the next iteration reads the next angle.
                        ctx.R1 = Loads.Word(ctx.R13 + 60u, 403249161u);
                        ctx.R0 = Loads.Word(ctx.R13 + 64u, 2433716495u);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        Memory.Write32(ctx.R13 + 60u, ctx.R1);
                        // SetEntityPixelPos gets the record, x + 0x400 in R1, and y + 0x400 in R2,
                        // which was set before the height was stored and is not touched since.
                        ctx.R0 = Loads.Word(ctx.R13 + 28u, 4160616445u);
                        uint v74 = ctx.R3;
                        uint v75 = 0u;
                        uint v76 = v74 + v75;
                        ctx.N = ((int)(v76) < 0);
                        ctx.Z = ((v76) == 0u);
                        ctx.C = (v76 < v74);
                        ctx.V = ((((int)(v74 ^ v76) & (int)(v75 ^ v76)) < 0));
                        ctx.R1 = v76;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08047779u;
                        Funcs.SetEntityPixelPos(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047778u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804777Du;
                        // A nonzero low byte from IsWaterTileset makes the third argument of
                        // sub_8083568 3 instead of 0.
                        Funcs.IsWaterTileset(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804777Cu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R2 = 0x0;
                        uint v77 = ctx.R0;
                        ctx.Z = ((v77) == 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 0x3u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        uint v78 = ctx.R4;
                        uint v79 = 0u;
                        uint v80 = v78 + v79;
                        ctx.N = ((int)(v80) < 0);
                        ctx.Z = ((v80) == 0u);
                        ctx.C = (v80 < v78);
                        ctx.V = ((((int)(v78 ^ v80) & (int)(v79 ^ v80)) < 0));
                        ctx.R1 = v80;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804778Fu;
                        // Calls sub_8083568(R9, R4, 0 or 3). A nonzero low byte of its result sets
                        // R10.
                        Funcs.sub_8083568(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804778Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint v81 = ctx.R0;
                        uint v82 = 0u;
                        uint v83 = v81 - v82;
                        ctx.Z = ((v83) == 0u);
                        ctx.C = (v81 >= v82);
                        ctx.V = ((((int)(v81 ^ v82) & (int)(v81 ^ v83)) < 0));
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R1 = 0x1u;
                            ctx.R10 = ctx.R1;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 0);
                        // Calls sub_80462AC with the record, the byte saved at R13+36, 0 and 0xFF,
                        // plus a fifth argument of 1 stored at R13+0. A nonzero low byte of its
                        // result also sets R10.
                        ctx.R0 = 0x1u;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R13 + 28u, 570434048u);
                        ctx.R1 = Loads.Word(ctx.R13 + 36u, 603923455u);
                        ctx.R2 = 0x0u;
                        uint v84 = 0xFFu;
                        ctx.N = ((int)(v84) < 0);
                        ctx.Z = ((v84) == 0u);
                        ctx.R3 = v84;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080477A9u;
                        Funcs.sub_80462AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080477A8u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint v85 = ctx.R0;
                        ctx.Z = ((v85) == 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R2 = 0x1u;
                            ctx.R10 = ctx.R2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // DungeonRunFrameActions is called with 0x17 only when one of the two
                        // checks set R10 in this iteration. Otherwise the step advances without
                        // it.
                        ctx.R3 = ctx.R10;
                        uint v86 = ctx.R3;
                        uint v87 = 0u;
                        uint v88 = v86 - v87;
                        ctx.Z = ((v88) == 0u);
                        ctx.C = (v86 >= v87);
                        ctx.V = ((((int)(v86 ^ v87) & (int)(v86 ^ v88)) < 0));
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint v89 = 0x17u;
                            ctx.N = ((int)(v89) < 0);
                            ctx.Z = ((v89) == 0u);
                            ctx.R0 = v89;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080477BFu;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080477BEu)) return;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 4, 0, 3);
                        // The position advances by the per-step deltas. The counter at R13+44 is
                        // decremented and written back, and the loop exits when it reaches 0.
                        ctx.R0 = Loads.Word(ctx.R13 + 52u, 2567870734u);
                        ctx.R8 = ctx.R8 + ctx.R0;
                        ctx.R1 = Loads.Word(ctx.R13 + 56u, 2584451595u);
                        ctx.R7 = ctx.R7 + ctx.R1;
                        ctx.R2 = Loads.Word(ctx.R13 + 44u, 2450231819u);
                        ctx.R2 = ctx.R2 - 1u;
                        Memory.Write32(ctx.R13 + 44u, ctx.R2);
                        uint v90 = ctx.R2;
                        ctx.Z = ((v90) == 0u);
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            } else {
                // When neither position check returned nonzero, only the branch cycles are charged
                // here.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(3, 3, 5, 6, 3);
            // Whether or not the arc ran, the target position word is copied to record+4, so the
            // record ends on the target.
            ctx.R3 = Loads.Word(ctx.R13 + 24u, 2567411975u);
            ctx.R0 = Loads.Word(ctx.R3, 1615355976u);
            ctx.R1 = Loads.Word(ctx.R13 + 28u, 1209747483u);
            Memory.Write32(ctx.R1 + 4u, ctx.R0);
            // The structure address is reloaded from the constant because R8 may have been reused
            // by the arc. The byte at offset 114782 that was set before the arc is then cleared.
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 411048064u);
            ctx.R2 = 114782u;
            uint v91 = ctx.R0;
            uint v92 = ctx.R2;
            uint v93 = v91 + v92;
            ctx.C = (v93 < v91);
            ctx.V = ((((int)(v91 ^ v93) & (int)(v92 ^ v93)) < 0));
            ctx.R0 = v93;
            ctx.R1 = 0x0;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = 0x0;
            // GetTile receives the target's signed x and y, and its result is kept in R4. The word
            // at offset 16 of that result is the occupant, and only a nonzero occupant leads into
            // the hit logic.
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 1587109529u);
            uint v94 = 0x2u;
            ctx.N = ((int)(v94) < 0);
            ctx.Z = ((v94) == 0u);
            ctx.R2 = v94;
            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 4272881326u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080477F1u;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080477F0u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 16u, 3506491648u);
            uint v95 = ctx.R0;
            uint v96 = 0x0u;
            uint v97 = v95 - v96;
            ctx.Z = ((v97) == 0u);
            ctx.C = (v95 >= v96);
            ctx.V = ((((int)(v95 ^ v96) & (int)(v95 ^ v97)) < 0));
            // With an occupant, R8 = 1 marks the occupant as affectable and R7 = 0 is the default
            // held-item result. GetEntityType receives the occupant word still held in R0.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = 0x1u;
                ctx.R8 = ctx.R3;
                uint v98 = 0x0u;
                ctx.N = ((int)(v98) < 0);
                ctx.Z = ((v98) == 0u);
                ctx.R7 = v98;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08047805u;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047804u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint v99 = ctx.R0;
                uint v100 = 0x1u;
                uint v101 = v99 - v100;
                ctx.Z = ((v101) == 0u);
                ctx.C = (v99 >= v100);
                ctx.V = ((((int)(v99 ^ v100) & (int)(v99 ^ v101)) < 0));
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // For type 1, R7 becomes the 0/1 form of HasHeldItem(occupant, 0x26).
                    // InitPokemonMove then fills the buffer at R13+8 using 0x195, and
                    // sub_80571F0(occupant, buffer) clears R8 when it returns a nonzero low byte.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 16u, 4160747519u);
                    uint v102 = 0x26u;
                    ctx.N = ((int)(v102) < 0);
                    ctx.Z = ((v102) == 0u);
                    ctx.R1 = v102;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08047811u;
                    Funcs.HasHeldItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047810u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    uint v103 = ctx.R0;
                    uint v104 = 0u;
                    uint v105 = v104 - v103;
                    ctx.V = ((((int)(v104 ^ v103) & (int)(v104 ^ v105)) < 0));
                    ctx.R1 = v105;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    uint v106 = ctx.R1 >> 31;
                    ctx.N = ((int)(v106) < 0);
                    ctx.Z = ((v106) == 0u);
                    ctx.C = ((ctx.R1 & 0x40000000u) != 0);
                    ctx.R7 = v106;
                    ctx.R1 = 0x195u;
                    ctx.R0 = ctx.R13 + 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08047823u;
                    Funcs.InitPokemonMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047822u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 16u, 4027576335u);
                    ctx.R1 = ctx.R13 + 8u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804782Bu;
                    Funcs.sub_80571F0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804782Au)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint v107 = ctx.R0;
                    ctx.Z = ((v107) == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x0u;
                        ctx.R8 = ctx.R0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R8 = 0 skips the hit logic and leaves the drop flag at 1.
                ctx.R1 = ctx.R8;
                uint v108 = ctx.R1;
                ctx.Z = ((v108) == 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R5 holds the occupant for the rest of the hit logic.
                    ctx.R1 = Loads.Word(ctx.R4 + 16u, 788541184u);
                    ctx.R5 = ctx.R1;
                    uint v109 = ctx.R7;
                    uint v110 = 0u;
                    uint v111 = v109 - v110;
                    ctx.N = ((int)(v111) < 0);
                    ctx.Z = ((v111) == 0u);
                    ctx.C = (v109 >= v110);
                    ctx.V = ((((int)(v109 ^ v110) & (int)(v109 ^ v111)) < 0));
                    // When R7 is 0, R6's low byte is replaced by the byte from
                    // CanProjectileHitTarget(incoming R0, occupant) and the upper bits are kept.
                    // When R7 is set, the low byte is cleared instead. Only that low byte is
                    // tested later.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 16u, 4167563367u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08047863u;
                        Funcs.CanProjectileHitTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047862u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        ctx.R1 = 0xFFFFFF00u;
                        ctx.R1 = ctx.R1 & ctx.R6;
                        uint v112 = ctx.R1;
                        uint v113 = 0u;
                        uint v114 = v112 + v113;
                        ctx.C = (v114 < v112);
                        ctx.V = ((((int)(v112 ^ v114) & (int)(v113 ^ v114)) < 0));
                        ctx.R6 = v114;
                        uint v115 = ctx.R6 | ctx.R0;
                        ctx.N = ((int)(v115) < 0);
                        ctx.Z = ((v115) == 0u);
                        ctx.R6 = v115;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        ctx.R0 = 0xFFFFFF00u;
                        uint v116 = ctx.R6 & ctx.R0;
                        ctx.N = ((int)(v116) < 0);
                        ctx.Z = ((v116) == 0u);
                        ctx.R6 = v116;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // sub_8045C08 gets a fixed address and the incoming R1.
                    // SubstitutePlaceholderStringTags then gets another fixed address, the
                    // occupant and 0.
                    ctx.R0 = 33742424u;
                    ctx.R1 = Loads.Word(ctx.R13 + 20u, 4190763465u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08047877u;
                    Funcs.sub_8045C08(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047876u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 33742744u;
                    uint v117 = ctx.R5;
                    uint v118 = 0u;
                    uint v119 = v117 + v118;
                    ctx.C = (v119 < v117);
                    ctx.V = ((((int)(v117 ^ v119) & (int)(v118 ^ v119)) < 0));
                    ctx.R1 = v119;
                    uint v120 = 0x0u;
                    ctx.N = ((int)(v120) < 0);
                    ctx.Z = ((v120) == 0u);
                    ctx.R2 = v120;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08047881u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047880u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // A zero low byte in R6 is the miss path. A message pointer is loaded from one
                    // of two fixed addresses chosen by R7 and passed with the incoming R0 and the
                    // occupant to TryDisplayDungeonLoggableMessage3_Async. The drop flag is then
                    // set to 1.
                    ctx.R0 = ctx.R6 << 24;
                    uint v121 = ctx.R0;
                    ctx.Z = ((v121) == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint v122 = ctx.R7;
                        ctx.Z = ((v122) == 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                            ctx.R0 = 135238896u;
                            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                            ctx.R0 = Loads.Word(ctx.R13 + 16u, 4027248650u);
                            uint v123 = ctx.R5;
                            uint v124 = 0u;
                            uint v125 = v123 + v124;
                            ctx.N = ((int)(v125) < 0);
                            ctx.Z = ((v125) == 0u);
                            ctx.C = (v125 < v123);
                            ctx.V = ((((int)(v123 ^ v125) & (int)(v124 ^ v125)) < 0));
                            ctx.R1 = v125;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08047901u;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08047900u)) return;
                        } else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                            ctx.R0 = 135238928u;
                            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                            ctx.R0 = Loads.Word(ctx.R13 + 16u, 4027248650u);
                            uint v126 = ctx.R5;
                            uint v127 = 0u;
                            uint v128 = v126 + v127;
                            ctx.N = ((int)(v128) < 0);
                            ctx.Z = ((v128) == 0u);
                            ctx.C = (v128 < v126);
                            ctx.V = ((((int)(v126 ^ v128) & (int)(v127 ^ v128)) < 0));
                            ctx.R1 = v128;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080478EDu;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080478ECu)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R2 = 0x1u;
                        Memory.Write32(ctx.R13 + 32u, ctx.R2);
                    } else {
                        // Hit path: calls sub_806CE94(occupant, 8), then shows the message loaded
                        // from a third fixed address, then calls
                        // TrySendImmobilizeSleepEndMsg(incoming R0, occupant). The low byte from
                        // that last call becomes the third argument of sub_80479B8.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint v129 = ctx.R5;
                        uint v130 = 0u;
                        uint v131 = v129 + v130;
                        ctx.C = (v131 < v129);
                        ctx.V = ((((int)(v129 ^ v131) & (int)(v130 ^ v131)) < 0));
                        ctx.R0 = v131;
                        uint v132 = 0x8u;
                        ctx.N = ((int)(v132) < 0);
                        ctx.Z = ((v132) == 0u);
                        ctx.R1 = v132;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804788Fu;
                        Funcs.sub_806CE94(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804788Eu)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                        ctx.R0 = 135238852u;
                        ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                        ctx.R0 = Loads.Word(ctx.R13 + 16u, 4027248650u);
                        uint v133 = ctx.R5;
                        uint v134 = 0u;
                        uint v135 = v133 + v134;
                        ctx.N = ((int)(v135) < 0);
                        ctx.Z = ((v135) == 0u);
                        ctx.C = (v135 < v133);
                        ctx.V = ((((int)(v133 ^ v135) & (int)(v134 ^ v135)) < 0));
                        ctx.R1 = v135;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0804789Bu;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804789Au)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 16u, 4029935667u);
                        uint v136 = ctx.R5;
                        uint v137 = 0u;
                        uint v138 = v136 + v137;
                        ctx.N = ((int)(v138) < 0);
                        ctx.Z = ((v138) == 0u);
                        ctx.C = (v138 < v136);
                        ctx.V = ((((int)(v136 ^ v138) & (int)(v137 ^ v138)) < 0));
                        ctx.R1 = v138;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080478A3u;
                        Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080478A2u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R2 = ctx.R0 >> 24;
                        ctx.R1 = 0x0u;
                        // R1 becomes 1 if the held-item flag at R13+40 is set. Otherwise it is 1
                        // only when the byte at the address passed as the caller's stack argument
                        // (R13+100, above both saved blocks and the frame) is nonzero.
                        ctx.R3 = Loads.Word(ctx.R13 + 40u, 3506688259u);
                        uint v139 = ctx.R3;
                        uint v140 = 0u;
                        uint v141 = v139 - v140;
                        ctx.Z = ((v141) == 0u);
                        ctx.C = (v139 >= v140);
                        ctx.V = ((((int)(v139 ^ v140) & (int)(v139 ^ v141)) < 0));
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 0x1u;
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 100u, 671098880u);
                            ctx.R0 = Memory.Read8(ctx.R0, 3489714176u);
                            uint v142 = ctx.R0;
                            uint v143 = 0u;
                            uint v144 = v142 - v143;
                            ctx.Z = ((v144) == 0u);
                            ctx.C = (v142 >= v143);
                            ctx.V = ((((int)(v142 ^ v143) & (int)(v142 ^ v144)) < 0));
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 0x1u;
                            }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 3, 2, 1);
                        // sub_80479B8 is called with R0 = 1, R1 from above, R2 from
                        // TrySendImmobilizeSleepEndMsg and R3 = incoming R0. The occupant and the
                        // incoming R1 are its fifth and sixth arguments, at R13+0 and R13+4.
                        Memory.Write32(ctx.R13, ctx.R5);
                        ctx.R0 = Loads.Word(ctx.R13 + 20u, 536944641u);
                        Memory.Write32(ctx.R13 + 4u, ctx.R0);
                        uint v145 = 0x1u;
                        ctx.N = ((int)(v145) < 0);
                        ctx.Z = ((v145) == 0u);
                        ctx.R0 = v145;
                        ctx.R3 = Loads.Word(ctx.R13 + 16u, 4168743033u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080478C7u;
                        Funcs.sub_80479B8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080478C6u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                        // Clearing the drop flag here is what keeps SpawnDroppedItem from running
                        // after a hit.
                        ctx.R1 = 0x0u;
                        Memory.Write32(ctx.R13 + 32u, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A drop flag equal to 1 covers three cases: an empty tile, an occupant blocked by
            // sub_80571F0, or a miss. It leads to SpawnDroppedItem with the incoming R0, the
            // record, the incoming R1, 0 in R3, and a fifth argument of 0 at R13+0.
            ctx.R3 = Loads.Word(ctx.R13 + 32u, 3506950407u);
            uint v146 = ctx.R3;
            uint v147 = 0x1u;
            uint v148 = v146 - v147;
            ctx.N = ((int)(v148) < 0);
            ctx.Z = ((v148) == 0u);
            ctx.C = (v146 >= v147);
            ctx.V = ((((int)(v146 ^ v147) & (int)(v146 ^ v148)) < 0));
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 3, 0);
                ctx.R0 = 0x0u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R13 + 16u, 2584058373u);
                ctx.R1 = Loads.Word(ctx.R13 + 28u, 587211520u);
                ctx.R2 = Loads.Word(ctx.R13 + 20u, 4160681982u);
                uint v149 = 0x0u;
                ctx.N = ((int)(v149) < 0);
                ctx.Z = ((v149) == 0u);
                ctx.R3 = v149;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804791Bu;
                Funcs.SpawnDroppedItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804791Au)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The epilogue reverses the prologue. It drops the 68-byte frame, pops three words
            // through R3–R5 into R8–R10, pops R4–R7, then pops the saved LR into R0. Each burst's
            // sequential saving is refunded as it was for the pushes.
            ctx.R13 = ctx.R13 + 68u;
            uint v150 = ctx.R13;
            uint v151 = v150;
            ctx.R3 = Memory.Read32(v151, 1184974497u);
            ctx.R4 = Memory.Read32(v151 + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(v151 + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v151, 3);
            ctx.R13 = v150 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint v152 = ctx.R13;
            uint v153 = v152;
            ctx.R4 = Memory.Read32(v153, 1191200512u);
            ctx.R5 = Memory.Read32(v153 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(v153 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(v153 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v153, 4);
            ctx.R13 = v152 + 16u;
            uint v154 = ctx.R13;
            uint v155 = v154;
            ctx.R0 = Memory.Read32(v155, 0u);
            ctx.R13 = v154 + 4u;
            uint v156 = ctx.R0;
            // The jump cost depends on the target and its Thumb bit. A return address equal to
            // caller falls through as a normal return. A target inside the 0x36A bytes starting at
            // 0x080475C6 raises JumpError naming this method, and any other target goes through
            // IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(v156, (v156 & 1u) != 0);
            if ((v156 & ~1u) != caller) {
                if ((v156 & ~1u) - 0x080475C6u < 0x36Au) {
                    throw Recomp.JumpError("HandleCurvedProjectileThrow", 0x08047928u, v156);
                }
                LibRecomp.Recomp.IndirectJump(ctx, v156);
            }
        }
    }
}
