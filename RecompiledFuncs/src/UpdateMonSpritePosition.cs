/*
 * Adjusts signed halfword fields of the structure whose address is held in the word at 33796328.
 * First, the fields at 21208 and 21210 are moved so that the fields at 21212 and 21214 sit 48 to
 * 192 and 48 to 112 ahead of them. Then those two fields are clamped to 0..240 and 0..160. Each
 * step re-reads the structure address from the pointer cell, and only fields outside their range
 * are written. R4 to R6 and the link are saved on entry and restored before the exit jump.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void UpdateMonSpritePosition(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 4, 3, 4, 2);
                // When the cycle total has reached Scheduler.NextEvent, pending events run before
                // any register or memory work.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint sp1 = sp -= 16;
                Memory.Write32(sp1, ctx.R4);
                Memory.Write32(sp1 + 4u, ctx.R5);
                Memory.Write32(sp1 + 8u, ctx.R6);
                Memory.Write32(sp1 + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 4);
                ctx.R13 -= 16;
                ctx.R2 = 33796328;
                ctx.R0 = Loads.Word(ctx.R2, 407050307);
                ctx.R1 = 21212;
                ctx.R3 = ctx.R0 + ctx.R1;
                ctx.R4 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 423893316);
                ctx.R5 = 21208;
                ctx.R4 = ctx.R0 + ctx.R5;
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R6, 471145493);
                // R1 is the signed distance from the field at 21208 to the field at 21212; both
                // fields are read sign-extended.
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.R5 = ctx.R2;
                uint flags1 = ctx.R1 - 47;
                ctx.N = (int) flags1 < 0;
                ctx.Z = flags1 == 0;
                ctx.V = (int) ((ctx.R1 ^ 47) & (ctx.R1 ^ flags1)) < 0;
                bool storeX = true;
                // This tests signed greater-than 47, decided from N, Z and V as a subtraction
                // would set them.
                if (!ctx.Z && ctx.N == ctx.V) { // Branch if GT
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint flags2 = ctx.R1 - 192;
                    ctx.N = (int) flags2 < 0;
                    ctx.Z = flags2 == 0;
                    ctx.V = (int) ((ctx.R1 ^ 192) & (ctx.R1 ^ flags2)) < 0;
                    // A distance of 48 to 192 is left alone, so nothing is stored.
                    if (ctx.Z || ctx.N != ctx.V) { // Branch if LE
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeX = false;
                    } else {
                        // Over 192, the field at 21208 becomes the other field minus 192. For
                        // example, values 300 and 100 (distance 200) store 108, leaving a distance
                        // of 192.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        ctx.R0 = Loads.Halfword(ctx.R3, 2149613600);
                        ctx.R0 = ctx.R0 - 192;
                    }
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // At 47 or less, the field becomes the other field minus 48. For example,
                    // values 300 and 260 (distance 40) store 252, leaving a distance of 48. An
                    // unsigned load gives the same stored result because only the low 16 bits are
                    // written.
                    ctx.R0 = Loads.Halfword(ctx.R3, 3758743561);
                    ctx.R0 = ctx.R0 - 48;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (storeX) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // R4 still holds the address of the field at 21208, computed before the
                    // branch.
                    Memory.Write16(ctx.R4, (ushort) ctx.R0);
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
                ctx.R0 = Loads.Word(ctx.R5, 407050307);
                ctx.R1 = 21214;
                ctx.R3 = ctx.R0 + ctx.R1;
                ctx.R2 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R2, 419567874);
                ctx.R4 = 21210;
                // The second axis uses the same scheme for 21214 against 21210, with a window of
                // 48 to 112; R2 points at the field at 21210.
                ctx.R2 = ctx.R0 + ctx.R4;
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 690956591);
                ctx.R1 = ctx.R1 - ctx.R0;
                uint flags3 = ctx.R1 - 47;
                ctx.N = (int) flags3 < 0;
                ctx.Z = flags3 == 0;
                ctx.V = (int) ((ctx.R1 ^ 47) & (ctx.R1 ^ flags3)) < 0;
                bool storeY = true;
                if (!ctx.Z && ctx.N == ctx.V) { // Branch if GT
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint flags4 = ctx.R1 - 112;
                    ctx.N = (int) flags4 < 0;
                    ctx.Z = flags4 == 0;
                    ctx.V = (int) ((ctx.R1 ^ 112) & (ctx.R1 ^ flags4)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) { // Branch if LE
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeY = false;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // Over 112, the field becomes the other field minus 112. For example,
                        // values 200 and 60 (distance 140) store 88.
                        ctx.R0 = Loads.Halfword(ctx.R3, 2148565008);
                        ctx.R0 = ctx.R0 - 112;
                    }
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // At 47 or less, the field becomes the other field minus 48.
                    ctx.R0 = Loads.Halfword(ctx.R3, 3758612487);
                    ctx.R0 = ctx.R0 - 48;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (storeY) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write16(ctx.R2, (ushort) ctx.R0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // R3 and R5 both hold the pointer cell from here on. The clamps below run after
                // the window step, so their limits take priority over it.
                ctx.R3 = ctx.R5;
                ctx.R0 = Loads.Word(ctx.R3, 419502337);
                ctx.R4 = 21208;
                ctx.R1 = ctx.R0 + ctx.R4;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657554433);
                uint flags5 = ctx.R0;
                ctx.N = (int) flags5 < 0;
                ctx.V = false;
                // Non-negative values are kept; a negative field at 21208 is reset to 0.
                if (ctx.N == ctx.V) { // Branch if GE
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0;
                    Memory.Write16(ctx.R1, (ushort) ctx.R0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                ctx.R0 = Loads.Word(ctx.R3, 411113601);
                ctx.R2 = 21210;
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 3657554433);
                uint flags6 = ctx.R0;
                ctx.N = (int) flags6 < 0;
                ctx.V = false;
                // The same lower clamp to 0 is applied to the field at 21210.
                if (ctx.N == ctx.V) { // Branch if GE
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0;
                    Memory.Write16(ctx.R1, (ushort) ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R3, 587211520);
                // R4 still holds 21208 from the first clamp, so this addresses the same field
                // again.
                ctx.R1 = ctx.R0 + ctx.R4;
                ctx.R3 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3707886849);
                uint flags7 = ctx.R0 - 239;
                ctx.N = (int) flags7 < 0;
                ctx.Z = flags7 == 0;
                ctx.V = (int) ((ctx.R0 ^ 239) & (ctx.R0 ^ flags7)) < 0;
                // Values up to 239 stay as they are; anything larger is written as 240, so 250
                // becomes 240 and 240 is the largest possible result.
                if (ctx.Z || ctx.N != ctx.V) { // Branch if LE
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 240;
                    Memory.Write16(ctx.R1, (ushort) ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R5, 603988992);
                // R2 still holds 21210 from the second lower clamp.
                ctx.R2 = ctx.R0 + ctx.R2;
                ctx.R4 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 3707886849);
                uint flags = ctx.R0 - 159;
                ctx.N = (int) flags < 0;
                ctx.Z = flags == 0;
                ctx.C = ctx.R0 >= 159;
                ctx.V = (int) ((ctx.R0 ^ 159) & (ctx.R0 ^ flags)) < 0;
                // Values up to 159 stay as they are; larger ones become 160.
                if (ctx.Z || ctx.N != ctx.V) { // Branch if LE
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint result = 160;
                    ctx.N = (int) result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                    Memory.Write16(ctx.R2, (ushort) ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp2 = ctx.R13;
                uint sp3 = sp2;
                // Restores R4 to R6 from the words pushed on entry, then pops the saved link into
                // R0 as the exit target.
                ctx.R4 = Memory.Read32(sp3, 1191200512);
                ctx.R5 = Memory.Read32(sp3 + 4u, 1191200512);
                ctx.R6 = Memory.Read32(sp3 + 8u, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 3);
                ctx.R13 = sp2 + 12;
                uint sp4 = ctx.R13;
                uint sp5 = sp4;
                ctx.R0 = Memory.Read32(sp5, 0);
                ctx.R13 = sp4 + 4;
                uint tailCallAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tailCallAddr, (tailCallAddr & 1) != 0);
                if ((tailCallAddr & ~1u) != ra) {
                    // Targets from 0x0801079A through 0x08010857 lie inside this method and raise
                    // JumpError; other targets that are not the caller go to Recomp.IndirectJump.
                    if ((tailCallAddr & ~1u) - 0x0801079Au < 190u) {
                        throw Recomp.JumpError("UpdateMonSpritePosition", 0x0801084Cu, tailCallAddr);
                    }
                    Recomp.IndirectJump(ctx, tailCallAddr);
                }
            }
        }
    }
}
