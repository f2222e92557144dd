namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs {

    public static partial class Original {

        public static void sub_803E02C(RecompContext ctx) {
            uint _return = (ctx.R14 & ~1u);
            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 2, 2, 0,-0));
            // If cycles advanced beyond the next event, have recompiled code handle it
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // PUSH {R4-R7, LR} (This code will back up the stack even if it goes to a stack value that is before the start of the stack, it is the caller's responsibility to make sure unimplemented stack functions are not used if you use this)
            uint sp = ctx.R13;
            uint addr = sp - 20;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R6);
            Memory.Write32(addr + 12, ctx.R7);
            Memory.Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 5));
            ctx.R13 = sp - 20;
            // MOV R7, R9
            ctx.R7 = ctx.R9;
            // MOV R6, R8
            ctx.R6 = ctx.R8;
            // PUSH {R6, R7}
            sp = ctx.R13;
            addr = sp - 8;
            Memory.Write32(addr, ctx.R6);
            Memory.Write32(addr + 4, ctx.R7);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 2));
            ctx.R13 = sp - 8;
            // ADD SP, -0xC
            ctx.R13 = ctx.R13 - 12;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            // BL FUN_0803e13c
            ctx.R14 = 134471738 + 1;
            Funcs.sub_803E13C(ctx);
            // While an unwind is in progress, this frame goes on only if execution can resume at
            // this return address. Otherwise it returns at once, without restoring the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134471738)) return;
            // LDMIA R0!, {R2, R3}
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 2, 1, 3,+1));
            // Copies the 8 bytes at 135225820 into the 12-byte stack area reserved above. That
            // stack copy, not the source, is what OpenFileAndGetFileDataPtr receives in R0.
            ctx.R1 = ctx.R13;
            ctx.R0 = 135225820;
            addr = ctx.R0;
            ctx.R2 = Memory.Read32(addr, 1228294454u);
            ctx.R3 = Memory.Read32(addr + 4, 1228294454u);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 2));
            ctx.R0 = ctx.R0 + 8;
            // STMIA R1!, {R2, R3}
            addr = ctx.R1;
            Memory.Write32(addr, ctx.R2);
            Memory.Write32(addr + 4, ctx.R3);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 2));
            ctx.R1 = ctx.R1 + 8;
            // LDR R1, [PTR_DAT_0803e184]
            ctx.R1 = 138084352;
            // MOV R0, SP
            ctx.R0 = ctx.R13;
            // BL FUN_0806e894
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            ctx.R14 = 134471754 + 1;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134471754)) return;
            // LDR R0, [R7, #0x4]
            // LDR R5, [R0, #0x0]
            Scheduler.Cycles += (4 + CPUTiming.ROMFetch(3, 1, 1, 3,+1));
            // Keeps the value returned by OpenFileAndGetFileDataPtr in R7, which was saved on
            // entry, because CloseFile needs it after the copies.
            ctx.R7 = ctx.R0;
            // The word at offset 4 of that returned block points to a word that holds the data
            // address. The first word at that address is the chunk count, and the chunks follow
            // it.
            ctx.R0 = Loads.Word(ctx.R7 + 4, 3440430352u);
            ctx.R5 = Loads.Word(ctx.R0, 1311985203u);
            // LDMIA R5!, {R4}
            addr = ctx.R5;
            ctx.R4 = Memory.Read32(addr, 738208768u);
            ctx.R5 = ctx.R5 + 4;
            // LDR R6, [PTR_gTilesetTiles_0803e17c]
            ctx.R6 = 100712448;
            // CMP R4, #0x0
            uint _op1 = ctx.R4;
            uint _op2 = 0;
            uint _diff = _op1 - _op2;
            ctx.Z = _diff == 0;
            ctx.C = (_op1 >= _op2);
            ctx.V = ((int)(_op1 ^ _op2) & (int)(_op1 ^ _diff)) < 0;
            // A zero count skips the copy loop. The do-while below only tests after decrementing,
            // so entering it with R4 = 0 would wrap the counter to 0xFFFFFFFF.
            if (ctx.Z) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            } else {
                // Each pass hands CpuCopy the destination in R0, the source in R1 and 32 in R2,
                // then moves both pointers on by 32. So R4 chunks of 32 go from the data after the
                // leading count word to places in a row from 100712448.
                do {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0,-0));
                    // Checking events on every pass lets scheduled work run during a long copy,
                    // not only at entry.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R6;
                    // ADD R1, R5, #0x0
                    uint _add = ctx.R5;
                    uint _add2 = 0;
                    uint _sum = (uint)(_add + _add2);
                    ctx.C = (_sum < _add);
                    ctx.V = ((int)(_add ^ _sum) & (int)(_add2 ^ _sum)) < 0;
                    ctx.R1 = _sum;
                    // MOV R2, #0x20
                    uint _mov = 32;
                    ctx.N = (int)(_mov) < 0;
                    ctx.Z = _mov == 0;
                    ctx.R2 = _mov;
                    // BL FUN_0808cfc8
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    ctx.R14 = 134471778 + 1;
                    Funcs.CpuCopy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134471778)) return;
                    // ADD R6, #0x20
                    // ADD R5, #0x20
                    Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0,-0));
                    ctx.R6 = ctx.R6 + 32;
                    ctx.R5 = ctx.R5 + 32;
                    // SUB R4, #0x1
                    ctx.R4 = ctx.R4 - 1;
                    uint _sub = ctx.R4;
                    uint _sub2 = 0;
                    uint _res = (uint)(_sub - _sub2);
                    ctx.Z = _res == 0;
                    ctx.C = (_sub >= _sub2);
                    ctx.V = ((int)(_sub ^ _sub2) & (int)(_sub ^ _res)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    }
                } while (!ctx.Z);
            }
            // LDR R1, [R7, #0x4]
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 1, 1, 2,+1));
            // R0 = 33746084 is the destination and R2 = 128 the count. The source is the word at
            // offset 4 of the block that offset 4 of the returned value points to.
            ctx.R0 = 33746084;
            ctx.R1 = Loads.Word(ctx.R7 + 4, 578822784u);
            // LDR R1, [R1, #0x4]
            // MOV R2, #0x80
            ctx.R1 = Loads.Word(ctx.R1 + 4, 4157536206u);
            uint _mov3 = 128;
            ctx.N = (int)(_mov3) < 0;
            ctx.Z = _mov3 == 0;
            ctx.R2 = _mov3;
            // BL FUN_0808cfc8
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            ctx.R14 = 134471800 + 1;
            Funcs.CpuCopy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134471800)) return;
            // ADD R0, R7, #0x0
            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0,-0));
            // Passes the same value back so that the file opened above is closed.
            uint _add3 = ctx.R7;
            uint _add4 = 0;
            uint _sum2 = (uint)(_add3 + _add4);
            ctx.N = (int)(_sum2) < 0;
            ctx.Z = _sum2 == 0;
            ctx.C = (_sum2 < _add3);
            ctx.V = ((int)(_add3 ^ _sum2) & (int)(_add4 ^ _sum2)) < 0;
            ctx.R0 = _sum2;
            // BL FUN_0809e674
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            ctx.R14 = 134471806 + 1;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134471806)) return;
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(7, 3, 3, 0, 3));
            // R6 starts at 512 (128 << 2) and goes up by one per entry, so the entries carry 512
            // through 772. The counter stays below 4096, so it never reaches the bits taken by the
            // shifted table value.
            ctx.R6 = 128;
            ctx.R6 = ctx.R6 << 2;
            ctx.R4 = 0;
            ctx.R0 = 33797144;
            // R9 holds the address of the pointer, not the pointer itself, so the destination is
            // read again from 33797144 on every write.
            ctx.R9 = ctx.R0;
            ctx.R1 = 135225200;
            ctx.R12 = ctx.R1;
            ctx.R7 = 0;
            ctx.R2 = 76312;
            ctx.R8 = ctx.R2;
            // Fills a block of 29 rows by 9 columns of halfword map entries. The outer loop keeps
            // going while R4 <= 28 after its increment, so R4 covers 0 through 28. The entries sit
            // next to each other, 261 halfwords from offset 76312 of the buffer whose address is
            // stored at 33797144.
            do {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0,+1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // MOV R3, R12
                ctx.R3 = ctx.R12;
                // LDRH R0, [R3, #0x0]
                ctx.R0 = Loads.Halfword(ctx.R3, 473570362u);
                // LSL R5, R0, #0xc
                ctx.R5 = ctx.R0 << 12;
                // MOV R2, R7
                ctx.R2 = ctx.R7;
                // MOV R3, #0x8
                ctx.R3 = 8;
                // The inner loop keeps going while R3 is still >= 0 after its decrement, so 8 down
                // to 0 gives 9 passes. Each entry is the row's table halfword shifted left by 12,
                // ORed with the running R6 count. Example: row 1, column 0 is written at offset
                // 76312 + 18 with value (t1 << 12) | 521, where t1 is the second halfword read
                // from 135225200.
                do {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(8, 1, 2, 0,+1));
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // MOV R0, R9
                    ctx.R0 = ctx.R9;
                    // LDR R1, [R0, #0x0]
                    ctx.R1 = Loads.Word(ctx.R0, 411637897u);
                    // ADD R1, R1, R8
                    ctx.R1 = ctx.R1 + ctx.R8;
                    // ADD R1, R1, R2
                    ctx.R1 = ctx.R1 + ctx.R2;
                    // MOV R0, R5
                    ctx.R0 = ctx.R5;
                    // ORR R0, R0, R6
                    ctx.R0 = ctx.R0 | ctx.R6;
                    // STRH R0, [R1, #0x0]
                    Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                    // ADD R6, R6, #0x1
                    ctx.R6 = ctx.R6 + 1;
                    // ADD R2, R2, #0x2
                    ctx.R2 = ctx.R2 + 2;
                    // SUB R3, R3, #0x1
                    ctx.R3 = ctx.R3 - 1;
                    uint _op1_2 = ctx.R3;
                    uint _op2_2 = 0;
                    uint _diff2 = _op1_2 - _op2_2;
                    ctx.N = (int)(_diff2) < 0;
                    ctx.V = ((int)(_op1_2 ^ _op2_2) & (int)(_op1_2 ^ _diff2)) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    }
                } while (ctx.N == ctx.V);
                // ADD R12, R12, #0x2
                // ADD R7, R7, #0x12
                Scheduler.Cycles += (CPUTiming.ROMFetch(6, 0, 0, 0,-0));
                ctx.R1 = 2;
                ctx.R12 = ctx.R12 + ctx.R1;
                // R7 moves on 18 bytes, exactly 9 halfwords per row, so rows follow each other
                // with no gap. R12 moves on one halfword in the row table.
                ctx.R7 = ctx.R7 + 18;
                // ADD R4, R4, #0x1
                // CMP R4, #0x1c
                ctx.R4 = ctx.R4 + 1;
                uint _op1_3 = ctx.R4;
                uint _op2_3 = 28;
                uint _diff3 = _op1_3 - _op2_3;
                ctx.N = (int)(_diff3) < 0;
                ctx.Z = _diff3 == 0;
                ctx.V = ((int)(_op1_3 ^ _op2_3) & (int)(_op1_3 ^ _diff3)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                }
            } while (ctx.Z || ctx.N != ctx.V);
            // MOV R4, #0x0
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 2, 1, 1,+1));
            ctx.R4 = 0;
            ctx.R5 = 33797144;
            ctx.R3 = 79188;
            ctx.R2 = 192;
            ctx.R2 = ctx.R2 << 8;
            // Writes 49152 (192 << 8) into 9 halfwords in a row starting at offset 79188. The loop
            // keeps going while R4 <= 8, so R4 covers 0 through 8.
            do {
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 2, 0,+1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // LDR R0, [R5, #0x0]
                ctx.R0 = Loads.Word(ctx.R5, 415242432u);
                // LSL R1, R4, #0x1
                ctx.R1 = ctx.R4 << 1;
                // ADD R0, R0, R3
                ctx.R0 = ctx.R0 + ctx.R3;
                // ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // STRH R2, [R0, #0x0]
                Memory.Write16(ctx.R0, (ushort)(ctx.R2));
                // ADD R4, R4, #0x1
                ctx.R4 = ctx.R4 + 1;
                // CMP R4, #0x8
                uint _op1_4 = ctx.R4;
                uint _op2_4 = 8;
                uint _diff4 = _op1_4 - _op2_4;
                ctx.N = (int)(_diff4) < 0;
                ctx.Z = _diff4 == 0;
                ctx.V = ((int)(_op1_4 ^ _op2_4) & (int)(_op1_4 ^ _diff4)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                }
            } while (ctx.Z || ctx.N != ctx.V);
            // MOV R4, #0x0
            // MOV R6, #0xbe
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 2, 2, 0,+2));
            ctx.R4 = 0;
            ctx.R2 = 33797144;
            ctx.R6 = 190;
            ctx.R6 = ctx.R6 << 1;
            ctx.R5 = 381;
            // MOV R3, #0xbf
            ctx.R3 = 191;
            ctx.R3 = ctx.R3 << 1;
            // Runs for R4 = 0 through 255, 256 passes in all. Each pass stores the index byte at
            // offsets 380, 381 and 382 of its 4-byte record. Example: R4 = 3 writes 3 to offsets
            // 392, 393 and 394. The index always fits in a byte because the loop stops after 255.
            do {
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(6, 3, 4, 2,+1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // LDR R0, [R2, #0x0]
                ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                // LSL R1, R4, #0x2
                ctx.R1 = ctx.R4 << 2;
                // ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ADD R0, R0, R6
                ctx.R0 = ctx.R0 + ctx.R6;
                // STRB R4, [R0, #0x0]
                Memory.Write8(ctx.R0, (byte)(ctx.R4));
                // LDR R0, [R2, #0x0]
                ctx.R0 = Loads.Word(ctx.R2, 423631168u);
                // ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ADD R0, R0, R5
                ctx.R0 = ctx.R0 + ctx.R5;
                // STRB R4, [R0, #0x0]
                Memory.Write8(ctx.R0, (byte)(ctx.R4));
                // LDR R0, [R2, #0x0]
                ctx.R0 = Loads.Word(ctx.R2, 415242432u);
                // ADD R0, R0, R1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ADD R0, R0, R3
                ctx.R0 = ctx.R0 + ctx.R3;
                // STRB R4, [R0, #0x0]
                Memory.Write8(ctx.R0, (byte)(ctx.R4));
                // ADD R4, R4, #0x1
                ctx.R4 = ctx.R4 + 1;
                // CMP R4, #0xff
                uint _op1_5 = ctx.R4;
                uint _op2_5 = 255;
                uint _diff5 = _op1_5 - _op2_5;
                ctx.N = (int)(_diff5) < 0;
                ctx.Z = _diff5 == 0;
                ctx.C = (_op1_5 >= _op2_5);
                ctx.V = ((int)(_op1_5 ^ _op2_5) & (int)(_op1_5 ^ _diff5)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                }
            } while (ctx.Z || ctx.N != ctx.V);
            // POP {R3, R4}
            // MOV R8, R3
            // MOV R9, R4
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(2, 0, 2, 1,+2));
            // Drops the 12-byte scratch area first, so SP points at the saved R8 and R9 copies
            // again.
            ctx.R13 = ctx.R13 + 12;
            sp = ctx.R13;
            addr = sp;
            ctx.R3 = Memory.Read32(addr, 1184974497u);
            ctx.R4 = Memory.Read32(addr + 4, 1184974497u);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 2));
            ctx.R13 = sp + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            // POP {R4-R7}
            // POP {R0}
            sp = ctx.R13;
            addr = sp;
            ctx.R4 = Memory.Read32(addr, 1191200512u);
            ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
            ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
            ctx.R7 = Memory.Read32(addr + 12, 1191200512u);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 4));
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            addr = sp;
            ctx.R0 = Memory.Read32(addr, 0u);
            ctx.R13 = sp + 4;
            // The return address was pushed as LR and comes back through R0 for the BX.
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // BX R0
            if ((target & ~1u) != _return) {
                if ((target & ~1u) - 134471726 < 270) {
                    throw Recomp.JumpError("sub_803E02C", 134471956u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Sets the window background colour, then loads 16 palette colour entries, indexes 240 to
        /// 255. They come from one of two tables 256 bytes apart, chosen by a byte flag.
        /// </summary>
        public static void sub_803E13C(RecompContext ctx) {
            uint _return = (ctx.R14 & ~1u);
            Scheduler.Cycles += (CPUTiming.ROMFetch(0, 1, 2, 0,-0));
            // If cycles advanced beyond the next event, have recompiled code handle it
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // PUSH {R4,R5,LR} (This code will back up the stack even if it goes to a stack value that is before the start of the stack, it is the caller's responsibility to make sure unimplemented stack functions are not used if you use this)
            uint sp = ctx.R13;
            uint addr = sp - 12;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R5);
            Memory.Write32(addr + 8, ctx.R14);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 3));
            ctx.R13 = sp - 12;
            // BL FUN_08009ab4
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            ctx.R14 = 134472002 + 1;
            Funcs.SetWindowBGColor(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472002)) return;
            // LDR R0, [PTR_gGameVersion_0803e1a4]
            // LDR R0, [R0, #0x0]
            // LDRB R0, [R0, #0xb]
            Scheduler.Cycles += (4 + CPUTiming.ROMFetch(3, 2, 1, 3,+1));
            // Byte 11 of the record whose address is stored at 33797228 picks the table. Zero
            // keeps 33738808; any other value moves to 33739064 (128 << 1 = 256 bytes on).
            ctx.R0 = 33797228;
            ctx.R0 = Loads.Word(ctx.R0, 1292520714u);
            ctx.R0 = Memory.Read8(ctx.R0 + 11, 671098880u);
            // R5 was pushed on entry, so the table pointer lasts across each call.
            ctx.R5 = 33738808;
            // CMP R0, #0x0
            uint _op1_6 = ctx.R0;
            ctx.Z = _op1_6 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            } else {
                // MOV R0, #0x80
                // LSL R0, R0, #0x1
                // ADD R5, R5, R0
                Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0,-0));
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 1;
                ctx.R5 = ctx.R5 + ctx.R0;
            }
            // MOV R4, #0x0
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0,-0));
            ctx.R4 = 0;
            // Keeps going while R4 <= 15 after the increment, so there are 16 calls. Each passes
            // index 240 + R4 in R0 and the next 4-byte entry in R1. Example: R4 = 2 passes 242 and
            // table + 8.
            do {
                Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0,-0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 240;
                // ADD R1, R5, #0x0
                uint _add = ctx.R5;
                uint _add2 = 0;
                uint _sum = (uint)(_add + _add2);
                ctx.N = (int)(_sum) < 0;
                ctx.Z = _sum == 0;
                ctx.C = (_sum < _add);
                ctx.V = ((int)(_add ^ _sum) & (int)(_add2 ^ _sum)) < 0;
                ctx.R1 = _sum;
                // BL FUN_08006e10
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                ctx.R14 = 134472032 + 1;
                Funcs.SetBGPaletteBufferColorArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472032)) return;
                // ADD R5, R5, #0x4
                // ADD R4, R4, #0x1
                // CMP R4, #0xf
                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0,-0));
                ctx.R5 = ctx.R5 + 4;
                ctx.R4 = ctx.R4 + 1;
                uint _op1_7 = ctx.R4;
                uint _op2_7 = 15;
                uint _diff7 = _op1_7 - _op2_7;
                ctx.N = (int)(_diff7) < 0;
                ctx.Z = _diff7 == 0;
                ctx.C = (_op1_7 >= _op2_7);
                ctx.V = ((int)(_op1_7 ^ _op2_7) & (int)(_op1_7 ^ _diff7)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                }
            } while (ctx.Z || ctx.N != ctx.V);
            // POP {R4,R5}
            // POP {R0}
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1,+1));
            sp = ctx.R13;
            addr = sp;
            ctx.R4 = Memory.Read32(addr, 1191200512u);
            ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 2));
            ctx.R13 = sp + 8;
            sp = ctx.R13;
            addr = sp;
            ctx.R0 = Memory.Read32(addr, 0u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // BX R0
            if ((target & ~1u) != _return) {
                if ((target & ~1u) - 134471998 < 58) {
                    throw Recomp.JumpError("sub_803E13C", 134472044u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Stores a 16-bit value at offset 14866 of the buffer whose address is kept at 33797144.
        /// The value depends on the floor type: 1 gives 6, any other nonzero value gives 24, and 0
        /// gives 28, 22 or 23 as worked out below.
        /// </summary>
        public static void sub_803E178(RecompContext ctx) {
            uint _return = (ctx.R14 & ~1u);
            Scheduler.Cycles += (CPUTiming.ROMFetch(0, 1, 2, 0,-0));
            // If cycles advanced beyond the next event, have recompiled code handle it
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // PUSH {R4,LR} (This code will back up the stack even if it goes to a stack value that is before the start of the stack, it is the caller's responsibility to make sure unimplemented stack functions are not used if you use this)
            uint sp = ctx.R13;
            uint addr = sp - 8;
            Memory.Write32(addr, ctx.R4);
            Memory.Write32(addr + 4, ctx.R14);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 2));
            ctx.R13 = sp - 8;
            // BL FUN_0803c9e8
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
            ctx.R14 = 134472062 + 1;
            Funcs.GetFloorType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472062)) return;
            // LSL R0, R0, #0x18
            // LSR R0, R0, #0x18
            Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0,-0));
            // Only the low byte of the floor type counts. The shift pair clears bits 8 to 31
            // before the comparisons.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // CMP R0, #0x0
            uint _op1_8 = ctx.R0;
            ctx.Z = _op1_8 == 0;
            bool _stored = false;
            if (!ctx.Z) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                // CMP R0, #0x1
                Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0,-0));
                uint _op1_12 = ctx.R0;
                uint _op2_9 = 1;
                uint _diff9 = _op1_12 - _op2_9;
                ctx.Z = _diff9 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    // LDR R0, [R0, #0x0]
                    // ADD R0, R0, R1
                    // MOV R1, #0x18
                    Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 2, 1, 2,+1));
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 14866;
                    uint _add7 = ctx.R0;
                    uint _add8 = ctx.R1;
                    uint _sum4 = (uint)(_add7 + _add8);
                    ctx.C = (_sum4 < _add7);
                    ctx.V = ((int)(_add7 ^ _sum4) & (int)(_add8 ^ _sum4)) < 0;
                    ctx.R0 = _sum4;
                    uint _mov5 = 24;
                    ctx.N = (int)(_mov5) < 0;
                    ctx.Z = _mov5 == 0;
                    ctx.R1 = _mov5;
                } else {
                    // LDR R0, [R0, #0x0]
                    // ADD R0, R0, R3
                    // MOV R1, #0x6
                    Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 2, 1, 2,+1));
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 415242432u);
                    ctx.R3 = 14866;
                    uint _add9 = ctx.R0;
                    uint _add10 = ctx.R3;
                    uint _sum5 = (uint)(_add9 + _add10);
                    ctx.C = (_sum5 < _add9);
                    ctx.V = ((int)(_add9 ^ _sum5) & (int)(_add10 ^ _sum5)) < 0;
                    ctx.R0 = _sum5;
                    uint _mov6 = 6;
                    ctx.N = (int)(_mov6) < 0;
                    ctx.Z = _mov6 == 0;
                    ctx.R1 = _mov6;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                }
            } else {
                // LDR R2, [R0, #0x0]
                // ADD R1, R2, R3
                // LDRB R1, [R1, #0x0]
                Scheduler.Cycles += (4 + CPUTiming.ROMFetch(4, 2, 2, 2,+2));
                // For floor type 0, byte 1604 of the buffer is checked for 21 first. R3 keeps the
                // pointer's address so the buffer can be read again after this branch.
                ctx.R0 = 33797144;
                ctx.R2 = Loads.Word(ctx.R0, 416356561u);
                ctx.R3 = 1604;
                ctx.R1 = ctx.R2 + ctx.R3;
                ctx.R1 = Memory.Read8(ctx.R1, 689252629u);
                ctx.R3 = ctx.R0;
                // CMP R1, #0x15
                uint _op1_9 = ctx.R1;
                uint _op2_8 = 21;
                uint _diff8 = _op1_9 - _op2_8;
                ctx.Z = _diff8 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                } else {
                    // ADD R0, R2, R1
                    // LDRB R0, [R0, #0x0]
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 1, 2, 0,+2));
                    ctx.R1 = 14334;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    // When byte 1604 is 21 and byte 14334 is zero, 28 is stored straight away. The
                    // flag then skips both the stair check and the shared store below.
                    ctx.R0 = Memory.Read8(ctx.R0, 3507343629u);
                    // CMP R0, #0x0
                    uint _op1_10 = ctx.R0;
                    ctx.Z = _op1_10 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    } else {
                        // ADD R1, R2, R3
                        // MOV R0, #0x1c
                        // STRH R0, [R1, #0x0]
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 2, 2, 0,+1));
                        ctx.R3 = 14866;
                        uint _add = ctx.R2;
                        uint _add2 = ctx.R3;
                        uint _sum = (uint)(_add + _add2);
                        ctx.C = (_sum < _add);
                        ctx.V = ((int)(_add ^ _sum) & (int)(_add2 ^ _sum)) < 0;
                        ctx.R1 = _sum;
                        uint _mov4 = 28;
                        ctx.N = (int)(_mov4) < 0;
                        ctx.Z = _mov4 == 0;
                        ctx.R0 = _mov4;
                        Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                        _stored = true;
                    }
                }
                // When byte 1604 is not 21, or byte 14334 is nonzero, control reaches the stair
                // check with byte 1604 as its argument. R4 holds the buffer pointer across the
                // call and was saved on entry.
                if (!_stored) {
                    // LDR R4, [R3, #0x0]
                    // ADD R0, R4, R1
                    // LDRB R0, [R0, #0x0]
                    Scheduler.Cycles += (3 + CPUTiming.ROMFetch(1, 1, 3, 1,+2));
                    ctx.R4 = Loads.Word(ctx.R3, 408950880u);
                    ctx.R1 = 1604;
                    uint _add3 = ctx.R4;
                    uint _add4 = ctx.R1;
                    uint _sum2 = (uint)(_add3 + _add4);
                    ctx.N = (int)(_sum2) < 0;
                    ctx.Z = _sum2 == 0;
                    ctx.C = (_sum2 < _add3);
                    ctx.V = ((int)(_add3 ^ _sum2) & (int)(_add4 ^ _sum2)) < 0;
                    ctx.R0 = _sum2;
                    ctx.R0 = Memory.Read8(ctx.R0, 4286381948u);
                    // BL FUN_0809fa0c
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    ctx.R14 = 134472136 + 1;
                    Funcs.IsStairDirectionUp(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134472136)) return;
                    // LSL R0, R0, #0x18
                    // MOV R1, #0x16
                    // CMP R0, #0x0
                    Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0,-0));
                    // Only the low byte of the IsStairDirectionUp result is tested: nonzero stores
                    // 23, zero stores 22.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R1 = 22;
                    uint _op1_11 = ctx.R0;
                    ctx.Z = _op1_11 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                    } else {
                        // MOV R1, #0x17
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0,-0));
                        ctx.R1 = 23;
                    }
                    // ADD R0, R4, R2
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 1, 1, 0,+1));
                    ctx.R2 = 14866;
                    uint _add5 = ctx.R4;
                    uint _add6 = ctx.R2;
                    uint _sum3 = (uint)(_add5 + _add6);
                    ctx.N = (int)(_sum3) < 0;
                    ctx.Z = _sum3 == 0;
                    ctx.C = (_sum3 < _add5);
                    ctx.V = ((int)(_add5 ^ _sum3) & (int)(_add6 ^ _sum3)) < 0;
                    ctx.R0 = _sum3;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0,-0));
                }
            }
            // This store is shared by every path except the one that already wrote 28. At this
            // point R0 holds the target address and R1 the value.
            if (!_stored) {
                // STRH R1, [R0, #0x0]
                Scheduler.Cycles += (CPUTiming.ROMFetch(0, 1, 0, 0,-0));
                Memory.Write16(ctx.R0, (ushort)(ctx.R1));
            }
            // POP {R4}
            // POP {R0}
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1,+1));
            sp = ctx.R13;
            addr = sp;
            ctx.R4 = Memory.Read32(addr, 1191200512u);
            ctx.R13 = sp + 4;
            sp = ctx.R13;
            addr = sp;
            ctx.R0 = Memory.Read32(addr, 0u);
            ctx.R13 = sp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // BX R0
            if ((target & ~1u) != _return) {
                if ((target & ~1u) - 134472058 < 154) {
                    throw Recomp.JumpError("sub_803E178", 134472200u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }

    }

}
