/*
 * For an entity that passes EntityIsValid, this routine multiplies one of its indexed words by a
 * factor the caller supplies. It then clamps the result to the range 2..25597, plays an up or down
 * effect, and logs one of three messages chosen by how the stored value changed. The emulated
 * registers in ctx carry all arguments and state: R0 moves to R9, R1 (the entity) to R5, R2 (the
 * index) to R4, R3 (the factor) to R8, and the low byte of a fifth stack argument goes to R6.
 * Before each helper call, R14 is set to an odd Thumb return address, and after it
 * Recomp.IsUnwinding is checked. Scheduler.Cycles is charged throughout, and PopAndReturn undoes
 * both register pushes on the two normal exits.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ApplyDefensiveStatMultiplier(RecompContext ctx) {
            // currentFunction is R14 at entry with its Thumb bit cleared. PopAndReturn compares
            // the popped return address against it to decide whether an explicit indirect jump is
            // needed.
            var currentFunction = ctx.R14 & ~1u;
            // The prologue's cycles are charged first. If that reaches the next scheduled event,
            // pending events run before any register or memory changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Models PUSH {R4-R7, LR} with five words stored upward from SP-20, so the saved LR
            // sits highest, at the old SP-4. SequentialSaving then credits back cycles for the
            // sequential stores.
            var pushBase = ctx.R13 - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R6);
            Memory.Write32(pushBase + 12, ctx.R7);
            Memory.Write32(pushBase + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushBase;
            // Thumb PUSH cannot name R8-R10, so they are copied through R5-R7 and pushed as a
            // second three-word block. PopAndReturn restores the two blocks in the opposite order.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var highPushBase = ctx.R13 - 12u;
            Memory.Write32(highPushBase, ctx.R5);
            Memory.Write32(highPushBase + 4, ctx.R6);
            Memory.Write32(highPushBase + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 3);
            ctx.R13 = highPushBase;
            // The arguments move into callee-saved registers so they survive the helper calls that
            // follow: R9, the entity in R5, the index in R4 and the factor in R8.
            ctx.R9 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R8 = ctx.R3;
            // After eight pushed words (32 bytes), SP+32 is the caller's SP at entry, which holds
            // the fifth argument. Shifting left and then right by 24 keeps only its low byte, so
            // 0x1234 becomes 0x34 in R6.
            ctx.R0 = Loads.Word(ctx.R13 + 32, 235277830u);
            ctx.R0 = ctx.R0 << 24;
            ctx.R6 = ctx.R0 >> 24;
            // R0 takes the entity as the sole argument for EntityIsValid.
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 + (uint)0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08077453;
            Funcs.EntityIsValid(ctx);
            // On every call, while unwinding, TryResumeAt gets the return address with bit 0
            // cleared. A false result leaves this frame at once, without popping the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077452)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts. Moving it into the top byte sets Z when that
            // byte is zero, and a zero result goes straight to PopAndReturn with nothing written.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = ctx.R0 >= 0 + (uint)0u;
            ctx.V = (int)((0 ^ ctx.R0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The index chooses the source string: index zero copies the word read near
                // 135250076, and any other index copies the word near 135250092. Both go to the
                // same destination, 33742424.
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0u;
                ctx.C = ctx.R4 >= 0 + (uint)0u;
                ctx.V = (int)((0 ^ ctx.R4) & (ctx.R4 ^ (ctx.R4 - 0))) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742424;
                    ctx.R1 = 135250076;
                    ctx.R1 = Loads.Word(ctx.R1, 4195219981u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807747B;
                    Funcs.strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807747A)) return;
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 33742424;
                    ctx.R1 = 135250092;
                    ctx.R1 = Loads.Word(ctx.R1, 4195875351u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077467;
                    Funcs.strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077466)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                // This is a signed compare of the factor with 0xFF. Factors above 255 skip the
                // protection check. Values 0..255, and any with bit 31 set (negative as signed),
                // call IsProtectedFromStatDrops with R9, the entity and the stack byte.
                ctx.N = (int)(ctx.R0 - 0xFFu) < 0;
                ctx.Z = ctx.R0 == 0xFFu;
                ctx.V = (int)((ctx.R0 ^ 0xFFu) & (ctx.R0 ^ (ctx.R0 - 0xFFu))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R5;
                    ctx.R2 = ctx.R6 + (uint)0;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    ctx.C = ctx.R2 < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ ctx.R2) & (0 ^ ctx.R2)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807748B;
                    Funcs.IsProtectedFromStatDrops(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807748A)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 >= 0 + (uint)0u;
                    ctx.V = (int)((0 ^ ctx.R0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
                    // A nonzero low byte from IsProtectedFromStatDrops exits through PopAndReturn
                    // before any value is read or written.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        PopAndReturn();
                        return;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R7 is the word at entity+112. Its block holds the indexed words starting at
                // offset 52.
                ctx.R7 = Loads.Word(ctx.R5 + 112, 472456233u);
                ctx.R0 = 33742744;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R5;
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807749D;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807749C)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                // The slot lies at R7 + 52 + 4*index, so index 1 reads R7+56. Its value before
                // scaling is kept in R10, and the byte offset in R6, because both are needed after
                // the effect calls.
                ctx.R1 = ctx.R4 << 2;
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + (uint)52;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 470686734u);
                ctx.R10 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R0 = ctx.R8;
                ctx.N = (int)(ctx.R0 - 0xFFu) < 0;
                ctx.Z = ctx.R0 == 0xFFu;
                ctx.V = (int)((ctx.R0 ^ 0xFFu) & (ctx.R0 ^ (ctx.R0 - 0xFFu))) < 0;
                // This repeats the signed test against 0xFF: a factor above 255 plays the up
                // effect, and any other factor plays the down effect. Both effects receive the
                // entity and the index.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R4 + (uint)0;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    ctx.C = ctx.R1 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080774D1;
                    Funcs.PlayDefensiveStatMultiplierUpEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080774D0)) return;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R4 + (uint)0;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    ctx.C = ctx.R1 < ctx.R4;
                    ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080774B9;
                    Funcs.PlayDefensiveStatMultiplierDownEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080774B8)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R7;
                ctx.R0 = ctx.R0 + (uint)52;
                // R4 now holds the slot's address. s24_8_mul gets the slot's current value and the
                // factor, and its result is written back to that address.
                ctx.R4 = ctx.R0 + ctx.R6;
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0u;
                ctx.C = ctx.R4 < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ ctx.R4) & (ctx.R6 ^ ctx.R4)) < 0;
                ctx.R0 = Loads.Word(ctx.R4, 4153603986u);
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080774DF;
                Funcs.s24_8_mul(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080774DE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                Memory.Write32(ctx.R4, ctx.R0);
                // Lower clamp: a stored value of 1 or less, including 0 or a negative one, is
                // replaced by 2. For example, a product of 1 becomes 2, while 3 stays 3.
                ctx.N = (int)(ctx.R0 - 0x1u) < 0;
                ctx.Z = ctx.R0 == 0x1u;
                ctx.V = (int)((ctx.R0 ^ 0x1u) & (ctx.R0 ^ (ctx.R0 - 0x1u))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 2;
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // Upper clamp, re-reading the slot: a value above 25597 (e.g. 30000) is
                // overwritten with 25597, and 25597 itself stays.
                ctx.R0 = Loads.Word(ctx.R4, 1116226184u);
                ctx.R1 = 25597;
                ctx.N = (int)(ctx.R0 - ctx.R1) < 0;
                ctx.Z = ctx.R0 == ctx.R1;
                ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R4, ctx.R1);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The old value in R10 is compared with the final clamped one. Old above new
                // selects the word at 135250196, old below new the word at 135250172, and equality
                // sets unchanged and uses 135250304. The clamps can cause equality, e.g. an old
                // 25597 whose product also exceeds 25597.
                ctx.R0 = Loads.Word(ctx.R4, 3708148997u);
                ctx.N = (int)(ctx.R10 - ctx.R0) < 0;
                ctx.Z = (ctx.R10 - ctx.R0) == 0u;
                ctx.V = (int)((ctx.R10 ^ ctx.R0) & (ctx.R10 ^ (ctx.R10 - ctx.R0))) < 0;
                bool unchanged;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)(ctx.R10 - ctx.R0) < 0;
                    ctx.V = (int)((ctx.R10 ^ ctx.R0) & (ctx.R10 ^ (ctx.R10 - ctx.R0))) < 0;
                    unchanged = ctx.N == ctx.V;
                    if (unchanged) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135250172;
                    }
                } else {
                    unchanged = false;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135250196;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches read the message pointer from the chosen word and pass it as R2,
                // with R9 and the entity, to TryDisplayDungeonLoggableMessage3_Async. Only the
                // return addresses differ.
                if (unchanged) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135250304;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R9;
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.Z = ctx.R5 == 0u;
                    ctx.C = false;
                    ctx.V = (int)((0 ^ ctx.R5) & (ctx.R5 ^ (ctx.R5 - 0))) < 0;
                    ctx.R1 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077529;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077528)) return;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R9;
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.Z = ctx.R5 == 0u;
                    ctx.C = false;
                    ctx.V = (int)((0 ^ ctx.R5) & (ctx.R5 ^ (ctx.R5 - 0))) < 0;
                    ctx.R1 = ctx.R5;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077515;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08077514)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // UpdateStatusIconFlags runs for the entity on every path that reaches the write,
                // including when the value ended unchanged.
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0u;
                ctx.C = false;
                ctx.V = (int)((0 ^ ctx.R5) & (ctx.R5 ^ (ctx.R5 - 0))) < 0;
                ctx.R0 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807752F;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807752E)) return;
            }
            // This is the shared exit for an invalid entity and for a finished update. The
            // protected-entity case exits through its own call.
            PopAndReturn();

            // This local function captures ctx and currentFunction. It restores R8-R10 by way of
            // R3-R5 from the second block, then R4-R7, then reads the saved LR into R0, so SP ends
            // at its entry value.
            void PopAndReturn() {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                var highPopBase = ctx.R13;
                ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
                ctx.R4 = Memory.Read32(highPopBase + 4, 1184974497u);
                ctx.R5 = Memory.Read32(highPopBase + 8, 1184974497u);
                // Each block is credited back for its sequential reads, mirroring the cycle
                // accounting of the pushes.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 3);
                ctx.R13 = highPopBase + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191200512u);
                ctx.R5 = Memory.Read32(popBase + 4, 1191200512u);
                ctx.R6 = Memory.Read32(popBase + 8, 1191200512u);
                ctx.R7 = Memory.Read32(popBase + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16;
                var returnSlot = ctx.R13;
                ctx.R0 = Memory.Read32(returnSlot, 3246440832u);
                ctx.R13 = returnSlot + 4;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the popped address equals the entry LR, no jump is made: returning from this
                // C# method resumes the caller. Another target within 0x8077436..0x807753F throws
                // JumpError, and any target elsewhere is dispatched through Recomp.IndirectJump.
                if ((target & ~1u) != currentFunction) {
                    if ((target & ~1u) >= 0x8077436 && (target & ~1u) < 0x8077540) {
                        throw Recomp.JumpError("ApplyDefensiveStatMultiplier", 0x807753A, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
