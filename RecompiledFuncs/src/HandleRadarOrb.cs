/*
 * Runs a one-time trigger for the entity passed in R1, with R0 kept as a second argument. It
 * builds a 12-byte frame on the emulated stack and checks the entity with EntityIsValid. It then
 * looks at a byte reached through a pointer at entity+112. If that byte is already nonzero, it
 * shows one message. Otherwise it sets the byte to 1 and runs placeholder substitution, a second
 * message, and updates to the camera, minimap and status icon flags. Each step adds to
 * Scheduler.Cycles, and every nested call is followed by an unwinding check that can leave early.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        public static void HandleRadarOrb(RecompContext ctx) {
            var ret = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events run as soon as the cycle count reaches NextEvent, before
            // any work is done.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint v0 = ctx.R13;
            // Saves R4, R5 and R14 in ascending order in the 12 bytes below SP; the epilogue pops
            // them in the same order.
            uint v1 = v0 - 12;
            Memory.Write32(v1, ctx.R4);
            Memory.Write32(v1 + 4, ctx.R5);
            Memory.Write32(v1 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(v1, 3);
            ctx.R13 = v0 - 12;

            // The incoming R0 and R1 are moved into R5 and R4, which survive the nested calls; R4
            // (the entity) is reused as the argument to every call below.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;

            uint v2 = ctx.R4;
            uint v3 = 0;
            uint v4 = v2 + v3;
            ctx.N = (int)v4 < 0;
            ctx.Z = v4 == 0;
            // Adding 0 can't carry or overflow, so C and V end up false, and N and Z just mirror
            // R4.
            ctx.C = v4 < v2;
            ctx.V = (int)((v2 ^ v4) & (v3 ^ v4)) < 0;
            ctx.R0 = v4;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08077EDD;
            Funcs.EntityIsValid(ctx);
            // The resume address is the R14 value set above minus its bit 0; if resuming there
            // fails during an unwind, the method returns without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077EDC)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so 0x00000100 counts as
            // false and 0x00000001 as true.
            ctx.R0 = (ctx.R0 << 24);
            uint v5 = ctx.R0;
            uint v6 = 0;
            uint v7 = v5 - v6;
            ctx.N = (int)v7 < 0;
            ctx.Z = v7 == 0;
            // Comparing with 0 always sets C.
            ctx.C = v5 >= v6;
            ctx.V = (int)((v5 ^ v6) & (v5 ^ v7)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4 + 112, 837825008);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 240;
                ctx.R0 = Memory.Read8(ctx.R1, 3490238472);
                uint v8 = ctx.R0;
                ctx.Z = v8 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FAFD0;
                    // The message argument in R2 is a word read from a fixed address; R0 gets the
                    // original first argument and R1 the entity.
                    ctx.R2 = Loads.Word(ctx.R0, 471931937);
                    ctx.R0 = ctx.R5;
                    uint v9 = ctx.R4;
                    uint v10 = 0;
                    uint v11 = v9 + v10;
                    ctx.N = (int)v11 < 0;
                    ctx.Z = v11 == 0;
                    ctx.C = v11 < v9;
                    ctx.V = (int)((v9 ^ v11) & (v10 ^ v11)) < 0;
                    ctx.R1 = v11;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077EFB;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077EFA)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = 1;
                    // Stores 1 in the flag byte, so a later call with the same entity takes the
                    // single-message branch instead.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    uint v24 = ctx.R4;
                    uint v25 = 0;
                    uint v26 = v24 + v25;
                    ctx.N = (int)v26 < 0;
                    ctx.Z = v26 == 0;
                    ctx.C = v26 < v24;
                    ctx.V = (int)((v24 ^ v26) & (v25 ^ v26)) < 0;
                    ctx.R0 = v26;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F0B;
                    Funcs.nullsub_77(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F0A)) return;

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // Arguments are the fixed address in R0, the entity in R1 and 0 in R2. Only C
                    // and V come from the add; N and Z come from the zero, so Z ends up set.
                    ctx.R0 = 0x0202DF98;
                    uint v12 = ctx.R4;
                    uint v13 = 0;
                    uint v14 = v12 + v13;
                    ctx.C = v14 < v12;
                    ctx.V = (int)((v12 ^ v14) & (v13 ^ v14)) < 0;
                    ctx.R1 = v14;
                    uint v15 = 0;
                    ctx.N = (int)v15 < 0;
                    ctx.Z = v15 == 0;
                    ctx.R2 = v15;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F15;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F14)) return;

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FAFAC;
                    ctx.R2 = Loads.Word(ctx.R0, 471931937);
                    ctx.R0 = ctx.R5;
                    uint v16 = ctx.R4;
                    uint v17 = 0;
                    uint v18 = v16 + v17;
                    ctx.N = (int)v18 < 0;
                    ctx.Z = v18 == 0;
                    ctx.C = v18 < v16;
                    ctx.V = (int)((v16 ^ v18) & (v17 ^ v18)) < 0;
                    ctx.R1 = v18;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F21;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F20)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint v19 = 0;
                    ctx.N = (int)v19 < 0;
                    ctx.Z = v19 == 0;
                    // UpdateCamera gets 0 in R0; UpdateMinimap below is called with whatever
                    // registers that call leaves behind.
                    ctx.R0 = v19;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F27;
                    Funcs.UpdateCamera(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F26)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F2B;
                    Funcs.UpdateMinimap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F2A)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint v20 = ctx.R4;
                    uint v21 = 0;
                    uint v22 = v20 + v21;
                    ctx.N = (int)v22 < 0;
                    ctx.Z = v22 == 0;
                    ctx.C = v22 < v20;
                    ctx.V = (int)((v20 ^ v22) & (v21 ^ v22)) < 0;
                    ctx.R0 = v22;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077F31;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077F30)) return;
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint v23 = ctx.R13;
            uint ptr = v23;
            // Restores R4 and R5 from the frame. The next pop reads the saved R14 into R0, so SP
            // rises by 12 in total, matching the prologue.
            ctx.R4 = Memory.Read32(ptr, 1191200512);
            ctx.R5 = Memory.Read32(ptr + 4, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr, 2);
            ctx.R13 = v23 + 8;

            uint t0 = ctx.R13;
            uint t1 = t0;
            ctx.R0 = Memory.Read32(t1, 0);
            ctx.R13 = t0 + 4;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the caller's return address falls through to a normal return. The
            // unsigned subtraction sends targets below 0x08077ED2 to IndirectJump because they
            // wrap around to huge values. A target such as 0x08077F00 gives 46, which is below 110
            // and inside this method's own span, where the R14 values set above lie, so it throws.
            if ((target & ~1u) != ret) {
                if ((target & ~1u) - 0x08077ED2 < 110) {
                    throw Recomp.JumpError(
                        "HandleRadarOrb", 0x08077F34, target
                    );
                } else Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
