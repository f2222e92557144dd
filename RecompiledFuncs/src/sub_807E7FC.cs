/*
 * Two routines that drive an emulated CPU context. Each one charges fetch cycles to the shared
 * Scheduler, runs pending events once Cycles reaches NextEvent, pushes registers below R13 and
 * ends by popping them and returning through the saved link value. sub_807E7FC takes a word from
 * the structure whose pointer is stored at 0x0203B418, or calls GetLeader when that word is zero.
 * When its byte argument is nonzero and a flag byte is zero, it logs a message built with
 * GetApparentWeather and GetWeatherName. It then checks 20 table entries and calls sub_807E8F0 for
 * each one EntityIsValid accepts. sub_807E88C copies three bytes from each of 256 four-byte
 * records, picked by GetApparentWeather, into that structure and then calls sub_803E874.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_807E7FC(RecompContext ctx) {
                // The entry return address is kept with bit 0 cleared. If the value popped at the
                // end matches it, the method simply returns; any other value is sent through an
                // indirect jump.
                uint lr = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 0x00000004 + CPUTiming.ROMFetch(4, 3, 3, 2, 2);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // R4, R5, R6 and R14 are stored at the four words below R13, with the lowest
                // register at the lowest address. R13 moves only after all four writes, matching
                // the pops at the end.
                Memory.Write32(sp - 16 + 0, ctx.R4);
                Memory.Write32(sp - 16 + 4, ctx.R5);
                Memory.Write32(sp - 16 + 8, ctx.R6);
                Memory.Write32(sp - 16 + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 16, 4);
                ctx.R13 = sp - 16;
                uint result;
                // Shifting left then right by 24 zero-extends the low byte into R4. For example,
                // R0 = 0x1234 gives R4 = 0x34.
                ctx.R0 = ctx.R0 << 0x00000018;
                ctx.R4 = ctx.R0 >> 0x00000018;
                ctx.R6 = 0x0203B418;
                // R6 keeps 0x0203B418 so later blocks can reload the structure pointer. R5 becomes
                // the word at that pointer plus 0x181F8.
                ctx.R0 = Loads.Word(ctx.R6, 0x18401840);
                ctx.R1 = 0x000181F8;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R5 = Loads.Word(ctx.R0, 0xD102D102);
                {
                    uint num = ctx.R5;
                    uint num2 = 0x00000000;
                    // r5 == #0x0;
                    result = num - num2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = num >= num2;
                    ctx.V = (int)((num ^ num2) & (num ^ result)) < 0;
                }
                // A nonzero word is kept as R5. A zero word is replaced by the R0 that GetLeader
                // returns.
                if(!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address carries the Thumb bit. TryResumeAt receives the same
                    // address in decimal (134735892), so an unwind can stop right after the call.
                    ctx.R14 = 0x0807E814 + 1;
                    Funcs.GetLeader(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134735892)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint num = ctx.R4;
                    // r4 == #0x0;
                    ctx.Z = num == 0x00000000;
                }
                // When the zero-extended byte argument in R4 is zero, the whole message block is
                // skipped.
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 0x00000003 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    // The flag byte sits at the structure pointer plus 0x1356C. A nonzero flag
                    // skips the message.
                    ctx.R0 = Loads.Word(ctx.R6, 0x18801880);
                    ctx.R2 = 0x0001356C;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD10ED10E);
                    {
                        uint num = ctx.R0;
                        uint num2 = 0x00000000;
                        // r0 == #0x0;
                        result = num - num2;
                        ctx.Z = result == 0;
                        ctx.C = num >= num2;
                        ctx.V = (int)((num ^ num2) & (num ^ result)) < 0;
                    }
                    if(!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 0x00000001 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        // R4 no longer holds the byte argument here. It now holds 0x0202DF98,
                        // which becomes the first argument of GetWeatherName.
                        ctx.R4 = 0x0202DF98;
                        // r0 = 0x0;
                        ctx.N = false;
                        ctx.Z = true;
                        // GetApparentWeather is called with 0 in R0.
                        ctx.R0 = 0x00000000;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807E82E + 1;
                        Funcs.GetApparentWeather(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134735918)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // Only the low byte of the result is passed on as R1. For example, 0x105
                        // becomes 5.
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 0x00000018;
                        ctx.R1 = ctx.R1 >> 0x00000018;
                        {
                            uint num = ctx.R4;
                            uint num2 = 0x00000000;
                            // r0 = r4 + #0x0;
                            result = num + num2;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < num;
                            ctx.V = (int)((num ^ result) & (num2 ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807E83A + 1;
                        Funcs.GetWeatherName(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134735930)) return;
                        Scheduler.Cycles += 0x00000002 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        // The message call gets R5 (the word or the GetLeader result) in R0 and
                        // the word stored at 0x080FC5E0 in R1.
                        ctx.R0 = 0x080FC5E0;
                        ctx.R1 = Loads.Word(ctx.R0, 0xF7D3F7D3);
                        {
                            uint num = ctx.R5;
                            uint num2 = 0x00000000;
                            // r0 = r5 + #0x0;
                            result = num + num2;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < num;
                            ctx.V = (int)((num ^ result) & (num2 ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807E844 + 1;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134735940)) return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R5 is no longer needed after the message, so it becomes the loop index, starting
                // at 0.
                ctx.R5 = 0x00000000;
                while (true) {
                    Scheduler.Cycles += 0x00000004 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if(Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 0x0203B418;
                    ctx.R0 = Loads.Word(ctx.R0, 0x4A0E4A0E);
                    // Each entry is a word at the structure pointer plus 0x135CC plus index*4. For
                    // example, index 3 reads the structure pointer plus 0x135D8. The pointer is
                    // reloaded on every pass.
                    ctx.R1 = ctx.R5 << 0x00000002;
                    ctx.R2 = 0x000135CC;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // The entry goes into R4 because R4 is saved, so it survives EntityIsValid and
                    // can be passed again to sub_807E8F0.
                    ctx.R4 = Loads.Word(ctx.R0, 0xF7C6F7C6);
                    {
                        uint num = ctx.R4;
                        uint num2 = 0x00000000;
                        // r0 = r4 + #0x0;
                        result = num + num2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < num;
                        ctx.V = (int)((num ^ result) & (num2 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807E85A + 1;
                    Funcs.EntityIsValid(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134735962)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result is tested. For example, 0x100 shifts to 0
                    // and counts as zero, so sub_807E8F0 is skipped.
                    ctx.R0 = ctx.R0 << 0x00000018;
                    {
                        uint num = ctx.R0;
                        // r0 == #0x0;
                        ctx.Z = num == 0x00000000;
                    }
                    if(ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint num = ctx.R4;
                            uint num2 = 0x00000000;
                            // r0 = r4 + #0x0;
                            result = num + num2;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < num;
                            ctx.V = (int)((num ^ result) & (num2 ^ result)) < 0;
                            ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807E866 + 1;
                        Funcs.sub_807E8F0(ctx);
                        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134735974)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits when the incremented index is signed greater than 0x13. Index
                    // 19 becomes 20 and exits, so indices 0 to 19 are visited, 20 entries.
                    ctx.R5 = ctx.R5 + 1;
                    {
                        uint num = ctx.R5;
                        uint num2 = 0x00000013;
                        // r5 <= #0x13;
                        result = num - num2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = num >= num2;
                        ctx.V = (int)((num ^ num2) & (num ^ result)) < 0;
                    }
                    if(!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 0x00000002 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                // Only three words are popped into R4 to R6. The saved R14 slot is then read into
                // R0 and used as the return target.
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700);
                ctx.R6 = Memory.Read32(sp + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0x00000000);
                ctx.R13 = sp + 4;
                uint targetAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
                // A target that differs from the entry link value but falls inside the 142-byte
                // window starting at 134735870 throws JumpError. Because the subtraction is
                // unsigned, lower targets wrap to large values and miss the window. All other
                // targets go through IndirectJump.
                if((targetAddr & 0xFFFFFFFE) != lr) {
                    if ((targetAddr & 0xFFFFFFFE) - 134735870 < 142) throw Recomp.JumpError("sub_807E7FC", 134735984, targetAddr);
                    Recomp.IndirectJump(ctx, targetAddr);
                }
            }

            public static void sub_807E88C(RecompContext ctx) {
                uint lr = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Five words are pushed, R4 to R7 and R14, again before R13 is lowered.
                uint sp = ctx.R13;
                Memory.Write32(sp - 20 + 0, ctx.R4);
                Memory.Write32(sp - 20 + 4, ctx.R5);
                Memory.Write32(sp - 20 + 8, ctx.R6);
                Memory.Write32(sp - 20 + 12, ctx.R7);
                Memory.Write32(sp - 20 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 20, 5);
                ctx.R13 = sp - 20;
                // r0 = 0x0;
                ctx.N = false;
                ctx.Z = true;
                // R0 = 0 is the argument to GetApparentWeather, and Z is set as for a move of
                // zero.
                ctx.R0 = 0x00000000;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807E894 + 1;
                Funcs.GetApparentWeather(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134736020)) return;
                Scheduler.Cycles += 0x00000004 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
                // Shifting left 24 and then right 14 equals (result & 0xFF) * 1024. Each result
                // value therefore selects a 1024-byte block of 256 four-byte records. For example,
                // result 2 starts at offset 0x800.
                ctx.R0 = ctx.R0 << 0x00000018;
                ctx.R1 = 0x0202ECA0;
                // The record base is the word at offset 4 of the structure whose pointer is stored
                // at 0x0202ECA0. R3 walks through it.
                ctx.R1 = Loads.Word(ctx.R1, 0x24002400);
                ctx.R1 = Loads.Word(ctx.R1 + 4, 0x4D124D12);
                ctx.R4 = 0x00000000;
                ctx.R5 = 0x0203B418;
                ctx.R0 = ctx.R0 >> 0x0000000E;
                ctx.R3 = ctx.R0 + ctx.R1;
                // R6 = 0xBE << 1 = 0x17C, the offset of the first destination byte inside each
                // four-byte slot of the 0x0203B418 structure.
                ctx.R6 = 0x000000BE;
                ctx.R6 = ctx.R6 << 0x00000001;
                while (true) {
                    Scheduler.Cycles += 0x00000007 + CPUTiming.ROMFetch(7, 4, 7, 3, 4);
                    if(Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // The structure pointer is reloaded before each of the three stores. R2 =
                    // index*4 selects the slot.
                    ctx.R0 = Loads.Word(ctx.R5, 0x18801880);
                    ctx.R2 = ctx.R4 << 0x00000002;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // Record byte 0 goes to slot offset 0x17C, byte 1 to 0x17D and byte 2 to
                    // 0x17E. Record byte 3 is never copied.
                    ctx.R1 = Memory.Read8(ctx.R3, 0x70017001);
                    ctx.R0 = ctx.R0 + ctx.R6;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R5, 0x78597859);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R3 + 1, 0x19C019C0);
                    ctx.R7 = 0x0000017D;
                    ctx.R0 = ctx.R0 + ctx.R7;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R5, 0x78997899);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = Memory.Read8(ctx.R3 + 2, 0x00520052);
                    // R2 is overwritten with 0xBF << 1 = 0x17E only after its index*4 value has
                    // been used. The next pass recomputes it at the top of the loop.
                    ctx.R2 = 0x000000BF;
                    ctx.R2 = ctx.R2 << 0x00000001;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // R3 moves 4 bytes to the next record and R4 moves to the next slot together,
                    // so record n always fills slot n.
                    ctx.R3 = ctx.R3 + 4;
                    ctx.R4 = ctx.R4 + 1;
                    {
                        uint num = ctx.R4;
                        uint num2 = 0x000000FF;
                        // r4 <= #0xFF;
                        uint diff = num - num2;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0;
                        ctx.C = num >= num2;
                        ctx.V = (int)((num ^ num2) & (num ^ diff)) < 0;
                    }
                    // The exit comes when the incremented R4 is signed greater than 0xFF. This
                    // gives 256 passes, for slots 0 to 255.
                    if(!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_803E874 is called with R0 = 0 and R1 = 0 once every slot has been filled.
                ctx.R0 = 0x00000000;
                // r1 = 0x0;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0x00000000;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807E8DE + 1;
                Funcs.sub_803E874(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134736094)) return;
                Scheduler.Cycles += 0x00000002 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                sp = ctx.R13;
                // R4 to R7 are restored from the four lowest words. The saved R14 word is popped
                // into R0 as the return target.
                ctx.R4 = Memory.Read32(sp + 0, 0x47004700);
                ctx.R5 = Memory.Read32(sp + 4, 0x47004700);
                ctx.R6 = Memory.Read32(sp + 8, 0x47004700);
                ctx.R7 = Memory.Read32(sp + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
                sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0xECA0ECA0);
                ctx.R13 = sp + 4;
                uint targetAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr, (targetAddr & 1) != 0);
                // As in sub_807E7FC, a target inside this routine's 98-byte window from 134736014
                // throws JumpError. Any other mismatched target goes through IndirectJump.
                if((targetAddr & 0xFFFFFFFE) != lr) {
                    if ((targetAddr & 0xFFFFFFFE) - 134736014 < 98) throw Recomp.JumpError("sub_807E88C", 134736098, targetAddr);
                    Recomp.IndirectJump(ctx, targetAddr);
                }
            }
        }
    }
}
