/*
 * Updates a record at the address in R0 from an 8-bit code in R1, with coordinates in R2/R3 and an
 * 8-bit value taken from the caller's stack. It works on the shared register context, emulated
 * memory and the scheduler's cycle counter. PlaceFixedRoomTile saves registers, then handles the
 * code in one of two ways. Codes 0–69 go through a 70-entry address table in emulated ROM to one
 * of the switch cases. Larger codes go to PlaceFromEntryTable, which reads a 16-byte descriptor
 * and may call the item, species and enemy/trap spawners. The local functions share ctx, so each
 * relies on registers its caller set: R0 holds the flags halfword being built, R1 the bits to OR
 * in, and R2 the byte stored at offset 9.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void PlaceFixedRoomTile(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared; the epilogue compares the popped address
            // against it to decide whether a plain return is enough.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0xb, 0x2, 0x3, 0x0, 0x1);
            // Pending scheduler events are serviced only here at entry; cycles added later in the
            // body are not checked against NextEvent before returning.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            { uint __sp = ctx.R13 - 0x14u;
              Memory.Write32(__sp, ctx.R4);
              Memory.Write32(__sp + 4, ctx.R5);
              Memory.Write32(__sp + 8, ctx.R6);
              Memory.Write32(__sp + 12, ctx.R7);
              Memory.Write32(__sp + 16, ctx.R14);
              Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 0x5);
              ctx.R13 -= 0x14u; }
            // R8 and R9 are copied through R6/R7 and saved as a second 8-byte block, which the
            // epilogue restores into R8/R9.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            { uint __sp = ctx.R13 - 0x8u;
              Memory.Write32(__sp, ctx.R6);
              Memory.Write32(__sp + 4, ctx.R7);
              Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 0x2);
              ctx.R13 -= 0x8u; }
            // Reserves a 4-byte slot at SP that serves as the stack argument for SpawnItemAtPos
            // and SpawnSpeciesAtPos later on.
            ctx.R13 = ctx.R13 - 0x4;
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R2;
            ctx.R7 = ctx.R3;
            // SP+32 is the SP value at entry (20 + 8 + 4 bytes were pushed), so this reads the
            // caller's first stack argument.
            ctx.R0 = Word(ctx.R13 + 32u, 0x0e090e09u);
            // Shifting left then right by 24 keeps only the low byte: 0x1F5 becomes 0xF5. R8 holds
            // this code for the rest of the method, and R9 gets the stack argument truncated the
            // same way.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R8 = ctx.R1;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R9 = ctx.R0;
            {uint rd = ctx.R1;
             uint rm = 15u;
             uint rn = rd - rm;
             ctx.Z = (rn == 0);
             ctx.C = rd >= rm;}
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            } else {
                // Codes 16 and above first set the two low bits of the flags halfword at R4 to 01
                // and keep the other bits: 0x0006 becomes 0x0005.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0x3, 0x2, 0x1, 0x1, 0x1);
                ctx.R0 = Halfword(ctx.R4, 0x40014001u);
                ctx.R1 = 0xfffcu;
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R0 = 0x1;
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write16(ctx.R4, (ushort)ctx.R1);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
            ctx.R0 = ctx.R8;
            {uint rd = ctx.R0;
             uint rm = 69u;
             uint rn = rd - rm;
             ctx.Z = (rn == 0);
             ctx.C = rd >= rm;}
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // False means a spawner call is unwinding and could not resume here, so the method
                // returns at once without running the epilogue.
                if (!PlaceFromEntryTable())
                    return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x2, 0x1, 0x2, 0x0, 0x2);
                // Table entries are 4 bytes wide: code 3 reads the word at 0x8049abc + 12 =
                // 0x8049ac8.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8049abcu;
                {uint rd = ctx.R0;
                 uint rm = ctx.R1;
                 uint r = rd + rm;
                 ctx.C = r < rd;
                 ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                 ctx.R0 = r;}
                ctx.R0 = Word(ctx.R0, 0xfffcfffcu);
                uint fetch = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                // The table word is a code address; bit 0 is masked off and each recognized target
                // selects a case. Any other value throws through Recomp.SwitchError.
                switch (fetch & ~1u) {
                case 0x8049bd4u:
                {
                    // The word at 0x203b418 is used as a base pointer; the R6/R7 coordinates are
                    // stored as halfwords at base+0x684 and base+0x686.
                    Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(0x8, 0x5, 0x3, 0x3, 0x1);
                    ctx.R0 = 0x203b418u;
                    ctx.R0 = Word(ctx.R0, 0x18811881u);
                    ctx.R2 = 0x684u;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    Memory.Write16(ctx.R1, (ushort)ctx.R6);
                    ctx.R3 = 0x686u;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Memory.Write16(ctx.R0, (ushort)ctx.R7);
                    // Arguments for SpawnEnemyTrapAtPos are R0 = 0xb, R1/R2 = coordinates and R3 =
                    // 0. The link register holds the resume address with bit 0 set.
                    ctx.R0 = 0xbu;
                    ctx.R1 = ctx.R6;
                    {uint rd = ctx.R7;
                     uint rm = 0u;
                     uint r = rd + rm;
                     ctx.C = r < rd;
                     ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                     ctx.R2 = r;}
                    {uint imm = 0u;
                     ctx.N = (int)imm < 0;
                     ctx.Z = (imm == 0);
                     ctx.R3 = imm;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x8049bf1u;
                    Funcs.SpawnEnemyTrapAtPos(ctx);
                    // If the call leaves unwinding active and TryResumeAt rejects this resume
                    // point, the method returns immediately; otherwise it continues as though the
                    // call had returned normally.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049bf0u))
                        return;
                    ResetAfterTrap();
                    break;
                }
                // A table target equal to the resume point after the trap spawn runs only the
                // tail, without spawning.
                case 0x8049bf0u:
                    ResetAfterTrap();
                    break;
                case 0x8049c0cu:
                    // Masks 0xfffc and then 0xfeff clear bits 0, 1 and 8, so 0x0103 becomes
                    // 0x0000. StoreFlagsAndClearIndex writes the result and sets byte 9 to 0xff.
                    Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0x3, 0x2, 0x2, 0x1, 0x2);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0xfeffu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    StoreFlagsAndClearIndex();
                    break;
                case 0x8049c20u:
                {
                    // Sets the low flag bits to 01 and clears byte 9. It then stores the
                    // coordinates at base+0xe218 and base+0xe21a, with the base read from
                    // 0x203b418.
                    Scheduler.Cycles += 0x6 + CPUTiming.ROMFetch(0x7, 0x7, 0x4, 0x6, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x1;
                    ctx.R2 = 0x0;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R0 = 0x203b418u;
                    ctx.R0 = Word(ctx.R0, 0x18c118c1u);
                    ctx.R3 = 0xe218u;
                    ctx.R1 = ctx.R0 + ctx.R3;
                    Memory.Write16(ctx.R1, (ushort)ctx.R6);
                    ctx.R1 = 0xe21au;
                    {uint rd = ctx.R0;
                     uint rm = ctx.R1;
                     uint r = rd + rm;
                     ctx.C = r < rd;
                     ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                     ctx.R0 = r;}
                    Memory.Write16(ctx.R0, (ushort)ctx.R7);
                    Memory.Write8(ctx.R4 + 9u, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    break;
                }
                case 0x8049c54u:
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x4, 0x1, 0x1, 0x1, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R2 = 0x0;
                    ctx.R1 = 0x2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    // Low flag bits become 10 (value 2) and byte 9 becomes 0, both written by
                    // StoreFlagsAndIndex.
                    StoreFlagsAndIndex();
                    break;
                case 0x8049c64u:
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x3, 0x1, 0x1, 0x1, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x3u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    // Low flag bits become 11 and byte 9 becomes 0xff.
                    OrAndStore();
                    break;
                case 0x8049c74u:
                {
                    // Writes 1 to the byte at 0x202f1a8 before calling sub_8049840. Afterwards the
                    // low flag bits become 11, bit 4 (0x10) is set and byte 9 becomes 0xff.
                    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x1, 0x2, 0x3, 0x0, 0x1);
                    ctx.R1 = 0x202f1a8u;
                    {uint imm = 0x1u;
                     ctx.N = (int)imm < 0;
                     ctx.Z = (imm == 0);
                     ctx.R0 = imm;}
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x8049c7fu;
                    Funcs.sub_8049840(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049c7eu))
                        return;
                    SetLowBitsAfterEvent();
                    break;
                }
                // Resume point after the sub_8049840 call; only the flag update runs.
                case 0x8049c7eu:
                    SetLowBitsAfterEvent();
                    break;
                case 0x8049c94u:
                {
                    // Sets the low flag bits to 01, updates the second halfword at R4+4 and clears
                    // byte 9. It then stores the coordinates at base+0xe21c and base+0xe21e.
                    Scheduler.Cycles += 0x8 + CPUTiming.ROMFetch(0x8, 0x9, 0x6, 0x7, 0x2);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R0 = Halfword(ctx.R4 + 4, 0x43084308u);
                    ctx.R2 = 0x0;
                    // R1 still holds 1 here, so bit 0 of the halfword at R4+4 is set before the
                    // 0xfffd mask clears bit 1: 0x0002 becomes 0x0001.
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0xfffdu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
                    Memory.Write8(ctx.R4 + 9, (byte)ctx.R2);
                    ctx.R0 = 0x203b418u;
                    ctx.R0 = Word(ctx.R0, 0x18811881u);
                    ctx.R2 = 0xe21cu;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    Memory.Write16(ctx.R1, (ushort)ctx.R6);
                    ctx.R3 = 0xe21eu;
                    {uint rd = ctx.R0;
                     uint rm = ctx.R3;
                     uint r = rd + rm;
                     ctx.C = r < rd;
                     ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                     ctx.R0 = r;}
                    Memory.Write16(ctx.R0, (ushort)ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    break;
                }
                case 0x8049cd4u:
                {
                    // ORs in bit 11 (0x80 << 4 = 0x800) and sets the low bits to 01, so 0x0003
                    // becomes 0x0801. It also clears bit 1 at R4+4 and sets byte 9 to 0.
                    Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(0x8, 0x4, 0x4, 0x3, 0x2);
                    ctx.R1 = Halfword(ctx.R4, 0x01120112u);
                    ctx.R2 = 0x80u;
                    ctx.R2 = ctx.R2 << 4;
                    {uint rd = ctx.R2;
                     uint rm = 0u;
                     uint r = rd + rm;
                     ctx.C = r < rd;
                     ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                     ctx.R0 = r;}
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x1;
                    ctx.R2 = 0x0;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R1 = Halfword(ctx.R4 + 4, 0x40084008u);
                    ctx.R0 = 0xfffdu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Memory.Write16(ctx.R4 + 4, (ushort)ctx.R0);
                    Memory.Write8(ctx.R4 + 9, (byte)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    break;
                }
                case 0x8049d00u:
                    // Low flag bits become 01 and byte 9 becomes 0xff.
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x3, 0x1, 0x1, 0x1, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    OrAndStore();
                    break;
                case 0x8049d10u:
                    // Low flag bits become 01, AddWideBit adds bit 11, and byte 9 becomes 0.
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x5, 0x1, 0x1, 0x1, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x1;
                    ctx.R2 = 0x0;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    AddWideBit();
                    break;
                case 0x8049d24u:
                    // ORs 0x1000 (0x80 << 5) and 0x10 on top of low bits 01, and AddWideBit then
                    // adds 0x800. Starting from 0x0000, the stored halfword is 0x1811 and byte 9
                    // is 0.
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0xa, 0x1, 0x1, 0x1, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 0x1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R2 = 0x80u;
                    ctx.R2 = ctx.R2 << 5;
                    ctx.R1 = ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = 0x10u;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R2 = 0x0;
                    AddWideBit();
                    break;
                case 0x8049d50u:
                    // Clears the low flag bits to 00, sets bit 4 and sets byte 9 to 0xff.
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x1, 0x1, 0x1, 0x1, 0x1);
                    ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                    ctx.R0 = 0xfffcu;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    OrSixteenAndStore();
                    break;
                case 0x8049d68u:
                    // This target uses the same descriptor path as codes above 69. Codes below 16
                    // give (code−16)&0xff > 203 there, so they return true without changing
                    // anything.
                    if (!PlaceFromEntryTable())
                        return;
                    break;
                // Target with no work; control goes straight to the epilogue.
                case 0x8049e1au:
                    break;
                default:
                    throw Recomp.SwitchError("PlaceFixedRoomTile", 0x8049ab2u, fetch);
                }
            }

            // Common exit: R0 = 0 is the return value. The scratch slot is dropped, R8/R9 and then
            // R4–R7 are restored, and the saved link value is popped into R1.
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0x3, 0x0, 0x2, 0x1, 0x2);
            {uint imm = 0u;
             ctx.N = (int)imm < 0;
             ctx.Z = (imm == 0);
             ctx.R0 = imm;}
            ctx.R13 = ctx.R13 + 0x4;
            { uint load0 = ctx.R13;
              ctx.R3 = Memory.Read32(load0, 0x46a146a1u);
              ctx.R4 = Memory.Read32(load0 + 4, 0x46a146a1u);
              Scheduler.Cycles -= CPUTiming.SequentialSaving(load0, 0x2);
              ctx.R13 = load0 + 0x8; }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            { uint load1 = ctx.R13;
              ctx.R4 = Memory.Read32(load1, 0x47084708u);
              ctx.R5 = Memory.Read32(load1 + 4, 0x47084708u);
              ctx.R6 = Memory.Read32(load1 + 8, 0x47084708u);
              ctx.R7 = Memory.Read32(load1 + 12, 0x47084708u);
              Scheduler.Cycles -= CPUTiming.SequentialSaving(load1, 0x4);
              ctx.R13 = load1 + 0x10; }
            { uint load2 = ctx.R13;
              ctx.R1 = Memory.Read32(load2, 0u);
              ctx.R13 = load2 + 0x4; }
            uint rx = ctx.R1;
            // Jump cycles are charged with bit 0 of the target passed as a flag before that bit is
            // masked off.
            Scheduler.Cycles += CPUTiming.JumpCycles(rx, (rx & 0x1) != 0);
            uint returned = rx & ~1u;
            // A popped address equal to the entry return address just returns. An address inside
            // this method's own span, 0x8049a76–0x8049e3b, throws JumpError; any other address
            // goes through Recomp.IndirectJump.
            if (returned != ra) {
                if (returned - 0x8049a76u < 0x3c6u) throw Recomp.JumpError("PlaceFixedRoomTile", 0x8049e28u, rx);
                Recomp.IndirectJump(ctx, rx);
            }

            // Sets the low flag bits to 01 and byte 9 to 0. It expects R4 to hold the record
            // address and is shared by the trap-spawn case and its resume point.
            void ResetAfterTrap()
            {
                Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x4, 0x1, 0x1, 0x1, 0x1);
                ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                ctx.R0 = 0xfffcu;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 0x1;
                ctx.R2 = 0x0;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                StoreFlagsAndIndex();
            }

            // Sets the low flag bits to 11 plus bit 4, and byte 9 to 0xff: a flags value of 0x0100
            // becomes 0x0113.
            void SetLowBitsAfterEvent()
            {
                Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x4, 0x1, 0x1, 0x1, 0x1);
                ctx.R1 = Halfword(ctx.R4, 0x40084008u);
                ctx.R0 = 0xfffcu;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 0x3u;
                ctx.R0 = ctx.R0 | ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                OrSixteenAndStore();
            }

            // Expects R0 to hold the flags being built and R2 the byte-9 value. It sets R1 = 0x800
            // so that StoreFlagsAndIndex ORs in bit 11.
            void AddWideBit()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                ctx.R3 = 0x80u;
                ctx.R3 = ctx.R3 << 4;
                {uint rd = ctx.R3;
                 uint rm = 0u;
                 uint r = rd + rm;
                 ctx.C = r < rd;
                 ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                 ctx.R1 = r;}
                StoreFlagsAndIndex();
            }

            // Writes R0|R1 to the halfword at R4 and the low byte of R2 to R4+9. Every caller sets
            // all three registers before reaching here.
            void StoreFlagsAndIndex()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x1, 0x1, 0x0);
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                Memory.Write8(ctx.R4 + 9, (byte)ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }

            // ORs 0x10 into the flags through OrAndStore, which also sets byte 9 to 0xff.
            void OrSixteenAndStore()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R1 = 0x10u;
                OrAndStore();
            }

            // Merges R1 into R0 and then stores it with byte 9 set to 0xff.
            void OrAndStore()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R0 | ctx.R1;
                StoreFlagsAndClearIndex();
            }

            // Stores R0 as the flags halfword, then reuses R0 for the 0xff written to byte 9, so
            // R0 no longer holds the flags afterwards.
            void StoreFlagsAndClearIndex()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x0, 0x2, 0x2, 0x0, 0x0);
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                ctx.R0 = 0xffu;
                Memory.Write8(ctx.R4 + 9, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
            }

            // Returns true when it finishes, including when the code is out of range. It returns
            // false only when a spawner call is unwinding and TryResumeAt refuses the resume
            // point.
            bool PlaceFromEntryTable()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x6, 0x0, 0x0, 0x0, 0x0);
                ctx.R0 = ctx.R8;
                // The range check keeps codes 16–219, because (R8−16)&0xff must be ≤ 203. Code 220
                // gives 204 and is rejected; code 5 wraps to 245 and is rejected.
                ctx.R0 = ctx.R0 - 16u;
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                {uint rd = ctx.R0;
                 uint rm = 203u;
                 uint rn = rd - rm;
                 ctx.Z = (rn == 0);
                 ctx.C = rd >= rm;
                 ctx.V = (int)((rd ^ rm) & (rd ^ rn)) < 0;}
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    return true;
                }
                Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0x4, 0x1, 0x2, 0x2, 0x2);
                ctx.R1 = ctx.R8;
                // Descriptors are 16 bytes each starting at 0x80f6d20, so code 20 selects
                // 0x80f6d20 + 0x140 = 0x80f6e60. R5 keeps this address for every later field read.
                ctx.R0 = ctx.R1 << 4;
                ctx.R1 = 0x80f6d20u;
                ctx.R5 = ctx.R0 + ctx.R1;
                // Descriptor byte 12 is copied into byte 9 of the record before anything else,
                // whichever branches follow.
                ctx.R0 = Memory.Read8(ctx.R5 + 12, 0x78297829u);
                Memory.Write8(ctx.R4 + 9, (byte)ctx.R0);
                ctx.R1 = Memory.Read8(ctx.R5, 0xd018d018u);
                // When descriptor byte 0 is zero, the word at +4 selects a 1-based slot of 4-byte
                // coordinate pairs; a zero word stores nothing.
                ctx.Z = (ctx.R1 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
                    ctx.R2 = Word(ctx.R5 + 4, 0xd00ed00eu);
                    ctx.Z = (ctx.R2 == 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    } else {
                        Scheduler.Cycles += 0x5 + CPUTiming.ROMFetch(0x7, 0x5, 0x4, 0x2, 0x3);
                        ctx.R0 = 0x203b418u;
                        ctx.R1 = Word(ctx.R0, 0x800080u);
                        // Slot n is written at base + (n−1)×4 + 0xe220 and +0xe222, so n = 3 gives
                        // base+0xe228 and base+0xe22a. The word at +4 is read again for the second
                        // offset.
                        ctx.R0 = ctx.R2 - 0x1u;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = ctx.R1 + ctx.R0;
                        ctx.R3 = 0xe220u;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        Memory.Write16(ctx.R0, (ushort)ctx.R6);
                        ctx.R0 = Word(ctx.R5 + 4, 0x800080u);
                        ctx.R0 = ctx.R0 - 0x1u;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = 0xe222u;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        Memory.Write16(ctx.R1, (ushort)ctx.R7);
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                    // With byte 0 nonzero and R9 zero, byte 0 is stored at base+0x68b. Otherwise
                    // SpawnItemAtPos is called with R0 = byte 0, R1/R2 = coordinates, R3 = the
                    // signed halfword at +2, and the word at +4 in the stack slot.
                    ctx.R2 = ctx.R9;
                    ctx.Z = (ctx.R2 == 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0x2, 0x3, 0x2, 0x2, 0x1);
                        ctx.R0 = 0x203b418u;
                        ctx.R0 = Word(ctx.R0, 0x18801880u);
                        ctx.R2 = 0x68bu;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    } else {
                        Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0x3, 0x0, 0x2, 0x2, 0x2);
                        ctx.R0 = Memory.Read8(ctx.R5, 0x5e6b5e6bu);
                        ctx.R1 = 0x2u;
                        ctx.R3 = SignedHalfword(ctx.R5 + ctx.R1, 0x91009100u);
                        ctx.R1 = Word(ctx.R5 + 4, 0x1c311c31u);
                        Memory.Write32(ctx.R13, ctx.R1);
                        ctx.R1 = ctx.R6;
                        {uint rd = ctx.R7;
                         uint rm = 0u;
                         uint r = rd + rm;
                         ctx.N = (int)r < 0;
                         ctx.Z = (r == 0);
                         ctx.C = r < rd;
                         ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                         ctx.R2 = r;}
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        ctx.R14 = 0x8049d9fu;
                        Funcs.SpawnItemAtPos(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049d9eu))
                            return false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x0, 0x0, 0x0, 0x0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    }
                }
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
                ctx.R1 = 0x8u;
                // A nonzero signed halfword at +8 is passed in R0 to SpawnSpeciesAtPos, with R3 =
                // byte 10 and the code from R8 in the stack slot.
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 0xd006d006u);
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x3, 0x1, 0x2, 0x0, 0x1);
                    ctx.R3 = Memory.Read8(ctx.R5 + 10, 0x91009100u);
                    ctx.R1 = ctx.R8;
                    Memory.Write32(ctx.R13, ctx.R1);
                    ctx.R1 = ctx.R6;
                    {uint rd = ctx.R7;
                     uint rm = 0u;
                     uint r = rd + rm;
                     ctx.N = (int)r < 0;
                     ctx.Z = (r == 0);
                     ctx.C = r < rd;
                     ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                     ctx.R2 = r;}
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    ctx.R14 = 0x8049df3u;
                    Funcs.SpawnSpeciesAtPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049df2u))
                        return false;
                }
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
                ctx.R0 = Memory.Read8(ctx.R5 + 11, 0xd007d007u);
                // A descriptor byte 11 equal to 20 skips this step. Otherwise, and only when R9 is
                // nonzero, SpawnEnemyTrapAtPos is called with R0 = byte 11 and R3 = byte 13.
                ctx.Z = (ctx.R0 - 20u == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x3, 0x0, 0x0, 0x0, 0x0);
                    ctx.R2 = ctx.R9;
                    ctx.Z = (ctx.R2 == 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                    } else {
                        Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x3, 0x0, 0x1, 0x0, 0x1);
                        ctx.R3 = Memory.Read8(ctx.R5 + 13, 0x1c3a1c3au);
                        ctx.R1 = ctx.R6;
                        {uint rd = ctx.R7;
                         uint rm = 0u;
                         uint r = rd + rm;
                         ctx.N = (int)r < 0;
                         ctx.Z = (r == 0);
                         ctx.C = r < rd;
                         ctx.V = (int)((rd ^ r) & (rm ^ r)) < 0;
                         ctx.R2 = r;}
                        Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                        ctx.R14 = 0x8049e09u;
                        Funcs.SpawnEnemyTrapAtPos(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8049e08u))
                            return false;
                    }
                }
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x1, 0x0, 0x1, 0x0, 0x1);
                // A nonzero descriptor byte 14 sets the record's low flag bits to 10, so 0x0801
                // becomes 0x0802.
                ctx.R0 = Memory.Read8(ctx.R5 + 14, 0xd005d005u);
                {uint rd = ctx.R0;
                 uint rm = 0u;
                 uint r = rd - rm;
                 ctx.Z = (r == 0);
                 ctx.C = rd >= rm;
                 ctx.V = (int)((rd ^ rm) & (rd ^ r)) < 0;}
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 0x1, 0x0, 0x0, 0x0);
                } else {
                    Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x3, 0x2, 0x1, 0x1, 0x1);
                    ctx.R0 = Halfword(ctx.R4, 0x40014001u);
                    ctx.R1 = 0xfffcu;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = 0x2u;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Memory.Write16(ctx.R4, (ushort)ctx.R1);
                }
                // True lets the caller fall through to the common exit and restore registers.
                return true;
            }
        }
    }
}
