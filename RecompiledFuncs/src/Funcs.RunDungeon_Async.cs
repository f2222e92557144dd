/*
 * Runs one whole session from entry to exit on a RecompContext, whose R0–R14 serve as registers.
 * Memory is reached through the Read, Write and Word helpers, every step adds to the shared Cycles
 * counter, and Recomp.HandleEvents runs whenever Cycles reaches NextEvent. The caller's record
 * pointer arrives in R0 and stays in R8. Its fields are copied into a work area whose base is the
 * word the method publishes at 33797144, after the first 118492 bytes of that area are zeroed. A
 * byte from record offset 8, held in R6, chooses between two setup paths, and a nonzero value
 * lasts only through the first pass of the main loop. Each pass prepares a floor, calls
 * RunFractionalTurn_Async until IsFloorOver returns a nonzero low byte, then continues, breaks, or
 * jumps to the shared tail, which writes an outcome code into the record, restores the saved
 * registers and returns through the popped link word.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// All inputs and outputs go through ctx. R0 must hold the record pointer, and R13 must
        /// leave 48 bytes below it for two register pushes and 16 bytes of locals. Control leaves
        /// either at the final return or jump, or early from any call site when the runtime is
        /// unwinding and cannot resume there.
        /// </summary>
        public static void RunDungeon_Async(RecompContext ctx) {
            // _bx is the entry R14 with bit 0 cleared. The epilogue compares the popped link word
            // against it: a match means a plain return, and anything else goes to
            // Recomp.IndirectJump or raises Recomp.JumpError.
            uint _bx = ctx.R14 & 0xFFFFFFFE;
            // The entry block's cost is charged first, and pending scheduler events are serviced
            // before any register or memory changes. The same check comes back at loop heads and
            // at some branch targets, so long loops cannot run past NextEvent unchecked.
            Cycles += 8 + ROMFetch(7, 6, 8, 5, 5);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp = ctx.R13;
            // _sa is the lower edge of the five-word block. The words fill _sa through _sa+19, and
            // R13 is lowered only after the stores, so the saved block ends up exactly at the new
            // R13.
            uint _sa = _sp - 20;
            // Pushes R4, R5, R6, R7 and R14 in ascending address order. The epilogue pops them
            // back in the same layout, and R14's copy comes off last into R0 as the return target.
            Write32(_sa, ctx.R4); Write32(_sa + 4, ctx.R5); Write32(_sa + 8, ctx.R6); Write32(_sa + 12, ctx.R7); Write32(_sa + 16, ctx.R14);
            Cycles -= SequentialSaving(_sa, 5);
            ctx.R13 = _sp - 20;
            // R8–R10 are copied into R5–R7 so the three-word push below can save them. The
            // epilogue pops those words into R3–R5 and moves them back. That is what lets this
            // method use R8, R9 and R10 freely as long-lived locals.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _sp2 = ctx.R13;
            uint _sa2 = _sp2 - 12;
            // R8's copy sits at the lowest address, then R9's, then R10's. The pop into R3, R4, R5
            // later depends on this order.
            Write32(_sa2, ctx.R5); Write32(_sa2 + 4, ctx.R6); Write32(_sa2 + 8, ctx.R7);
            Cycles -= SequentialSaving(_sa2, 3);
            ctx.R13 = _sp2 - 12;
            // Reserves 16 bytes of locals. R13+0 is a byte whose address is passed to sub_8099394.
            // R13+4 is a word built just before SetBGPaletteBufferColorRGB. R13+8 holds the
            // address R13+4. R13+12 holds R8+124, the slot the tail writes the outcome halfword
            // through.
            ctx.R13 = ctx.R13 - 16;
            // R8 keeps the record pointer for the whole run. R0 is overwritten by every call, so
            // each later record access reloads it from R8.
            ctx.R8 = ctx.R0;
            ctx.R1 = 33797132;
            ctx.R0 = 0;
            // Clears the byte at 33797132. The run sets it to 1 once a floor's setup finishes,
            // back to R10's zero after that floor's turns, and to 0 again in the shared tail.
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R8;
            // R6 takes record byte 8 and acts as the path selector. Zero runs the full setup
            // blocks, and nonzero skips or replaces many of them. R6 is tested again after many
            // calls, so its value is expected to survive them.
            ctx.R6 = Read8(ctx.R0 + 8, 1183401609);
            // R9 takes record byte 17 and R10 takes byte 16. R9 gates sub_8043D60 and the message
            // choice after L2, and R10 gates the block after L3. Both are then overwritten with 0
            // before the main loop.
            ctx.R1 = Read8(ctx.R0 + 17, 2080537602);
            ctx.R9 = ctx.R1;
            ctx.R2 = Read8(ctx.R0 + 16, 1214269536);
            ctx.R10 = ctx.R2;
            // Publishes the record word at +116 to 33797148 and the word at +120 to 33797144.
            // Almost every later access loads the word at 33797144 as the work-area base. The word
            // at 33797148 is passed to ReadDungeonState and SaveDungeonState, and both globals are
            // zeroed just before the epilogue.
            ctx.R0 = 33797148;
            ctx.R3 = ctx.R8;
            ctx.R1 = Word(ctx.R3 + 116, 1247758943);
            // R1 keeps the record+116 pointer after this store, because the R6 test below may
            // write through it.
            Write32(ctx.R0, ctx.R1);
            ctx.R2 = 33797144;
            ctx.R0 = Word(ctx.R3 + 120, 771763712);
            Write32(ctx.R2, ctx.R0);
            // When R6 is zero, the first byte at the record+116 pointer is set to R6's zero. When
            // R6 is nonzero, that byte is left as it was.
            ctx.Z = ctx.R6 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(0, 1, 0, 0, 0);
                Write8(ctx.R1, (byte)ctx.R6);
            }
            // R2 becomes the work-area base that was just published. The locals are then set up:
            // R13+8 gets the address R13+4, and R13+12 gets R8+124.
            Cycles += 3 + ROMFetch(4, 4, 4, 1, 2);
            ctx.R2 = Word(ctx.R2, 1281117276);
            ctx.R1 = 0;
            // R4 is the last index to clear, R1 is the running index and R3 is the zero value. R5
            // is loaded for the halfword store that follows the loop.
            ctx.R4 = 118491;
            ctx.R5 = 33797136;
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + 4;
            Write32(ctx.R13 + 8, ctx.R0);
            ctx.R3 = ctx.R8;
            ctx.R3 = ctx.R3 + 124;
            Write32(ctx.R13 + 12, ctx.R3);
            ctx.R3 = 0;
            // Zeroes the work area one byte at a time, checking for events on every pass. The
            // index is compared after its increment, and the loop leaves only when it exceeds
            // 118491 unsigned. At R1 = 118491 the test sees equality and loops once more, so
            // indices 0 through 118491 are all cleared: 118492 bytes.
            while (true) {
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = ctx.R2 + ctx.R1;
                Write8(ctx.R0, (byte)ctx.R3);
                ctx.R1 = ctx.R1 + 1;
                {
                    uint _a = ctx.R1, _b = ctx.R4, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.C = _a >= _b;
                }
                // C is set with Z clear only for an unsigned "greater than", so the loop ends at
                // R1 = 118492 and not at 118491.
                if (ctx.C && !ctx.Z) { break; }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // R7 is set to 0 here and used as the zero source for several byte stores before the
            // main loop. After the store, the halfword at 33797136 is 100.
            ctx.R7 = 0;
            ctx.R0 = 100;
            Write16(ctx.R5, (ushort)ctx.R0);
            // Zero-R6 setup. Record byte 15 goes to base+1656, record words +20 and +24 go to
            // base+1612 and base+1616, GetTurnLimit and GetRescuesAllowed are each called with
            // record byte 4, and base+1658 is cleared. A nonzero R6 skips all of this.
            ctx.Z = ctx.R6 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 8 + ROMFetch(4, 3, 5, 7, 3);
                ctx.R4 = 33797144;
                // The base is read again from 33797144 rather than reused from R2. R4 keeps
                // 33797144 as the address for later reloads.
                ctx.R0 = Word(ctx.R4, 2078899177);
                ctx.R5 = ctx.R8;
                ctx.R1 = Read8(ctx.R5 + 15, 13762770);
                // 207 << 3 is 1656, so record byte 15 lands at base+1656. Many later branches test
                // that byte for the value 1.
                ctx.R2 = 207;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R2 = Word(ctx.R4, 416422098);
                ctx.R3 = 1612;
                {
                    // base+1612 plus R2 gives the target for two word copies: record+20 to
                    // base+1612 and record+24 to base+1616.
                    uint _a = ctx.R2, _b = ctx.R3, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                ctx.R0 = Word(ctx.R5 + 20, 1611685904);
                ctx.R1 = Word(ctx.R5 + 24, 1615945809);
                Write32(ctx.R2, ctx.R0);
                Write32(ctx.R2 + 4, ctx.R1);
                // GetTurnLimit receives record byte 4 in R0, and its result comes back in R0.
                ctx.R0 = Read8(ctx.R5 + 4, 4168218737);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Every call here follows this pattern. R14 gets an odd return address, the callee
                // runs on the shared ctx, and if Recomp.IsUnwinding is set the method tries to
                // resume at that address with bit 0 cleared. If that resume fails, the method
                // returns at once without running its epilogue.
                ctx.R14 = 134492143;
                Funcs.GetTurnLimit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492142)) { return; }
                Cycles += 4 + ROMFetch(2, 4, 5, 2, 2);
                ctx.R1 = Word(ctx.R4, 424286538);
                ctx.R5 = 1638;
                ctx.R2 = ctx.R1 + ctx.R5;
                // The ushort cast keeps the low 16 bits of the result, so a result of 0x10005
                // would be stored at base+1638 as 5.
                Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R0 = 1658;
                {
                    uint _a = ctx.R1, _b = ctx.R0, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                // base+1658 is cleared with R7's zero. The floor setup inside the loop later
                // clears it again, with R10.
                Write8(ctx.R1, (byte)ctx.R7);
                ctx.R1 = ctx.R8;
                ctx.R0 = Read8(ctx.R1 + 4, 4170774680);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492165;
                // GetRescuesAllowed also receives record byte 4. Its result's low byte goes to
                // base+1659, which is read back after L2, sign-extended, and used to choose a
                // message.
                Funcs.GetRescuesAllowed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492164)) { return; }
                Cycles += 2 + ROMFetch(1, 2, 1, 1, 1);
                ctx.R1 = Word(ctx.R4, 411637897);
                ctx.R2 = 1659;
                ctx.R1 = ctx.R1 + ctx.R2;
                Write8(ctx.R1, (byte)ctx.R0);
            }
            Cycles += 17 + ROMFetch(11, 11, 12, 14, 3);
            // Clears base+1688 (211 << 3) and base+1689. It then copies record bytes 9 to 14 into
            // base+1624..1629 in a different order by stepping R2, R3 and R5 between stores:
            // 10→1624, 11→1625, 12→1626, 13→1627, 9→1628, 14→1629.
            ctx.R4 = 33797144;
            ctx.R0 = Word(ctx.R4, 14352603);
            ctx.R3 = 211;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R0 + ctx.R3;
            Write8(ctx.R0, (byte)ctx.R7);
            ctx.R0 = Word(ctx.R4, 423631168);
            ctx.R5 = 1689;
            ctx.R0 = ctx.R0 + ctx.R5;
            Write8(ctx.R0, (byte)ctx.R7);
            ctx.R0 = Word(ctx.R4, 2052160081);
            ctx.R2 = ctx.R8;
            ctx.R1 = Read8(ctx.R2 + 9, 415242432);
            // R3 goes from 1688 to 1628 (1688 - 60), so record byte 9 lands at base+1628.
            ctx.R3 = ctx.R3 - 60;
            ctx.R0 = ctx.R0 + ctx.R3;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 1027554623);
            ctx.R1 = Read8(ctx.R2 + 12, 423631168);
            // R5 goes from 1689 to 1626 (1689 - 63), which receives record byte 12.
            ctx.R5 = ctx.R5 - 63;
            ctx.R0 = ctx.R0 + ctx.R5;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 583738059);
            ctx.R1 = Read8(ctx.R2 + 10, 13762770);
            // 203 << 3 is 1624, the slot for record byte 10. R2 + 3 later gives 1627 for byte 13.
            ctx.R2 = 203;
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 2061073113);
            ctx.R3 = ctx.R8;
            ctx.R1 = Read8(ctx.R3 + 11, 423631168);
            // 1626 - 1 is 1625, which receives record byte 11.
            ctx.R5 = ctx.R5 - 1;
            ctx.R0 = ctx.R0 + ctx.R5;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 839070211);
            ctx.R1 = Read8(ctx.R3 + 13, 411048064);
            ctx.R2 = ctx.R2 + 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 1261783861);
            ctx.R1 = Read8(ctx.R3 + 14, 415242432);
            // base+1629 receives record byte 14. It is the only slot in this run addressed by a
            // fresh constant rather than by stepping a register.
            ctx.R3 = 1629;
            {
                uint _a = ctx.R0, _b = ctx.R3, _r = _a + _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Write8(ctx.R0, (byte)ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492263;
            // From here a fixed sequence of calls runs whatever the value of R6. Arguments are set
            // only where R0 or R1 is loaded just before a call.
            Funcs.StopDungeonBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492262)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492267;
            Funcs.sub_803D4AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492266)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492271;
            Funcs.sub_804513C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492270)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492275;
            Funcs.sub_8043CD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492274)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492279;
            Funcs.sub_80495E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492278)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492283;
            Funcs.sub_803E250(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492282)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492287;
            // OpenDungeonMapFile is matched by the CloseDungeonMapFile call after L26.
            Funcs.OpenDungeonMapFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492286)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492291;
            Funcs.SetDungeonMapToNotShown(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492290)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // R0 = 1 is the argument to sub_803F27C. This block also sets N and Z the way a
                // flag-setting move would, as the other small constant-loading blocks in this
                // method do.
                uint _r = 1;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492297;
            Funcs.sub_803F27C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492296)) { return; }
            Cycles += 2 + ROMFetch(5, 3, 2, 1, 1);
            // Stores the halfword 2056 at 33713742. The add-zero block copies R5 into R0 and sets
            // C and V as an add would.
            ctx.R1 = 33713742;
            ctx.R5 = 2056;
            {
                uint _a = ctx.R5, _b = 0, _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Write16(ctx.R1, (ushort)ctx.R0);
            // sub_80095CC gets R0 = 1 and R1 = 20. The same pair is passed again in the shared
            // tail.
            ctx.R0 = 1;
            {
                uint _r = 20;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492313;
            Funcs.sub_80095CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492312)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // sub_800DAC0 gets 0 in R0.
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492319;
            Funcs.sub_800DAC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492318)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // UpdateFadeInTile gets 1 in R0.
                uint _r = 1;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492325;
            Funcs.UpdateFadeInTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492324)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492329;
            Funcs.sub_803DF60(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492328)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492333;
            Funcs.sub_803E02C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492332)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492337;
            Funcs.sub_8042E98(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492336)) { return; }
            Cycles += 1 + ROMFetch(2, 1, 1, 1, 1);
            // Clears the byte at 33747756 with R7's zero.
            ctx.R0 = 33747756;
            Write8(ctx.R0, (byte)ctx.R7);
            {
                // With R6 nonzero, ReadDungeonState gets the word at 33797148 in R0 and 18432 in
                // R1, then sub_8049840 runs. With R6 zero, both calls are skipped. The same
                // pointer and size are later passed to SaveDungeonState.
                uint _a = ctx.R6, _b = 0, _r = _a - _b;
                ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33797148;
                ctx.R0 = Word(ctx.R0, 29950409);
                ctx.R1 = 144;
                {
                    // 144 << 7 is 18432. C takes bit 25 of the unshifted value, the last bit
                    // shifted out; that bit is clear in 144, so C ends false.
                    uint _r = ctx.R1 << 7;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = (ctx.R1 & 0x2000000) != 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492357;
                Funcs.ReadDungeonState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492356)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492361;
                Funcs.sub_8049840(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492360)) { return; }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // sub_8043D60 runs only when R9, which holds record byte 17, is nonzero.
            ctx.R0 = ctx.R9;
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492371;
                Funcs.sub_8043D60(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492370)) { return; }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // A nonzero R6 jumps straight to L2. This skips the work-area flag setup, the seed
            // choice and the team setup below, which only the zero path reaches.
            ctx.Z = ctx.R6 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            // Sets base+98827 and base+98828 to 1 using the same R1. It then reads base+1656 to
            // decide how base+1604 is filled.
            Cycles += 6 + ROMFetch(6, 4, 4, 4, 2);
            ctx.R0 = Word(ctx.R4, 406853696);
            ctx.R1 = 98827;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 1;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 411048064);
            ctx.R2 = 98828;
            ctx.R0 = ctx.R0 + ctx.R2;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R2 = Word(ctx.R4, 14352603);
            ctx.R3 = 207;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R3 = Read8(ctx.R0, 3509440813);
            // When base+1656 is 1, base+1604 gets record byte 20 and base+1605 gets R3, which is
            // the byte just tested and so equals 1.
            ctx.Z = ctx.R3 - 1 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 4 + ROMFetch(3, 4, 3, 3, 1);
                ctx.R5 = ctx.R8;
                ctx.R1 = Read8(ctx.R5 + 20, 424679760);
                ctx.R5 = 1604;
                ctx.R0 = ctx.R2 + ctx.R5;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 406853696);
                ctx.R1 = 1605;
                ctx.R0 = ctx.R0 + ctx.R1;
                Write8(ctx.R0, (byte)ctx.R3);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // Default path: a 32-bit copy of the record word at +4, so base+1604..1607 all come
            // from record bytes 4..7.
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 2);
            ctx.R3 = 1604;
            ctx.R1 = ctx.R2 + ctx.R3;
            ctx.R5 = ctx.R8;
            ctx.R0 = Word(ctx.R5 + 4, 1275874316);
            Write32(ctx.R1, ctx.R0);
L0:
            Cycles += 3 + ROMFetch(3, 3, 3, 2, 1);
            // Both paths meet here. base+1652 is cleared before EnforceMaxItemsAndMoney. One tail
            // path later copies base+1652 into record+126.
            ctx.R4 = 33797144;
            ctx.R0 = Word(ctx.R4, 406853696);
            ctx.R1 = 1652;
            {
                uint _a = ctx.R0, _b = ctx.R1, _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Write8(ctx.R0, (byte)ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492527;
            Funcs.EnforceMaxItemsAndMoney(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492526)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Zero-R6 seed choice. When base+1656 is 1, base+1660 gets the record word at +24;
            // otherwise it gets Rand32Bit's result. Either value is then passed to
            // SetDungeonRNGPreseed23Bit.
            ctx.Z = ctx.R6 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                ctx.R1 = Word(ctx.R4, 13762770);
                ctx.R2 = 207;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Read8(ctx.R0, 3507343629);
                {
                    uint _a = ctx.R0, _b = 1, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + ROMFetch(2, 1, 2, 1, 2);
                    ctx.R3 = 1660;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R5 = ctx.R8;
                    ctx.R0 = Word(ctx.R5 + 24, 3759136783);
                    Write32(ctx.R1, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492577;
                Funcs.Rand32Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492576)) { return; }
                Cycles += 3 + ROMFetch(2, 3, 2, 1, 2);
                ctx.R2 = Word(ctx.R4, 408033362);
                ctx.R1 = 1660;
                ctx.R2 = ctx.R2 + ctx.R1;
                // The mask keeps bits 0–23 and clears the top byte. For example, a Rand32Bit
                // result of 0x9ABCDEF0 is stored as 0x00BCDEF0.
                ctx.R1 = 0x00FFFFFF;
                ctx.R1 = ctx.R1 & ctx.R0;
                Write32(ctx.R2, ctx.R1);
L1:
                Cycles += 4 + ROMFetch(2, 2, 3, 2, 2);
                // Both seed sources meet here. The word at base+1660 is loaded back from memory
                // and passed in R0. The tail later copies the same word to record+136 on one exit
                // path.
                ctx.R4 = 33797144;
                ctx.R0 = Word(ctx.R4, 411048064);
                ctx.R2 = 1660;
                {
                    uint _a = ctx.R0, _b = ctx.R2, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                ctx.R0 = Word(ctx.R0, 4285136745);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492603;
                Funcs.SetDungeonRNGPreseed23Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492602)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // On zero R6, sub_80980A4 is called. If the low byte of its result is zero and
                    // base+1604 is zero, sub_8043FD0 also runs. SetDungeonMonsFromTeam runs
                    // whatever those two tests give.
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492611;
                    Funcs.sub_80980A4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492610)) { return; }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the return value for the zero
                    // test, so a return of 0x100 counts as zero and 0x101 as nonzero. The same
                    // shift is applied after every boolean-style call in this method.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a - _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                        ctx.R0 = Word(ctx.R4, 415242432);
                        ctx.R3 = 1604;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R0 = Read8(ctx.R0, 3506557185);
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a - _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134492633;
                            Funcs.sub_8043FD0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492632)) { return; }
                        }
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492637;
                    Funcs.SetDungeonMonsFromTeam(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492636)) { return; }
                }
            }
L2:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Reached by both R6 paths. If R9 is nonzero, the byte at base+1659 is sign-extended,
            // stored at 33742384, and used to choose a message: nonzero passes the word loaded
            // from 135261256, zero the word from 135261308.
            ctx.R5 = ctx.R9;
            ctx.Z = ctx.R5 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 5 + ROMFetch(5, 4, 3, 3, 2);
                ctx.R1 = 33742384;
                ctx.R0 = 33797144;
                ctx.R0 = Word(ctx.R0, 411048064);
                ctx.R2 = 1659;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Read8(ctx.R0, 369104384);
                // The shift pair sign-extends the byte: 0xFF becomes 0xFFFFFFFF and 0x03 stays 3.
                // The test that follows only separates zero from nonzero.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = (uint)((int)(ctx.R0) >> 24);
                Write32(ctx.R1, ctx.R0);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135261256;
                    // DisplayDungeonMessage_Async gets R0 = 0, R1 = the loaded word and R2 = 1.
                    // Every message call in this method uses this same shape.
                    ctx.R1 = Word(ctx.R0, 570499585);
                    ctx.R0 = 0;
                    {
                        uint _r = 1;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R2 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492677;
                    Funcs.DisplayDungeonMessage_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492676)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135261308;
                ctx.R1 = Word(ctx.R0, 570499585);
                ctx.R0 = 0;
                {
                    uint _r = 1;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R2 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492721;
                Funcs.DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492720)) { return; }
            }
L3:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // With R10 (record byte 16) nonzero: record+68 is cleared, and IsLevelResetDungeon is
            // given the byte at base+1604. A nonzero low byte runs sub_808D0D8 on R8+28, then
            // sub_8068A84 gets the same address. Nonzero R6 adds sub_806B404.
            ctx.R3 = ctx.R10;
            {
                uint _a = ctx.R3, _b = 0, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 4 + ROMFetch(5, 3, 3, 3, 1);
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 68;
                ctx.R0 = 0;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 33797144;
                ctx.R0 = Word(ctx.R0, 423631168);
                ctx.R5 = 1604;
                {
                    uint _a = ctx.R0, _b = ctx.R5, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                ctx.R0 = Read8(ctx.R0, 4284284764);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492749;
                Funcs.IsLevelResetDungeon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492748)) { return; }
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // R4 = R8+28 is set before the branch, so both calls below receive the same
                // address through the add-zero copy into R0.
                ctx.R4 = ctx.R8;
                ctx.R4 = ctx.R4 + 28;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R4, _b = 0, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492765;
                    Funcs.sub_808D0D8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492764)) { return; }
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a = ctx.R4, _b = 0, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492771;
                Funcs.sub_8068A84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492770)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492779;
                    Funcs.sub_806B404(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492778)) { return; }
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492783;
            // OpenDungeonPaletteFile runs on every path. It is matched by CloseDungeonPaletteFile
            // after L26.
            Funcs.OpenDungeonPaletteFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492782)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // The block up to L8 runs only when R6 is zero and base+1656 is 1. Any other
                // combination goes straight to L8.
                uint _a = ctx.R6, _b = 0, _r = _a - _b;
                ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            }
            Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 33797144;
            ctx.R0 = Word(ctx.R0, 13172937);
            ctx.R1 = 207;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Read8(ctx.R0, 3510161720);
            {
                uint _a = ctx.R0, _b = 1, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // sub_8099394 gets the address of the local byte at R13. Only if the low byte of its
            // result is nonzero is that local byte read as the index for GetMailatIndex.
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492809;
            Funcs.sub_8099394(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492808)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            }
            Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R0 = Read8(ctx.R0, 4291428297);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492823;
            Funcs.GetMailatIndex(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492822)) { return; }
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // R2 points 44 bytes into the entry returned by GetMailatIndex. The byte there picks
            // one of two messages.
            ctx.R2 = ctx.R0;
            ctx.R2 = ctx.R2 + 44;
            ctx.R0 = 0;
            // Sign-extended load: bytes 128–255 become negative here, but the test only separates
            // zero from nonzero. A nonzero value is stored at 33742384 and the message from
            // 135267000 is shown; zero takes L7.
            ctx.R0 = (uint)(int)(sbyte)Read8(ctx.R2 + ctx.R0, 3491942434);
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Cycles += 3 + ROMFetch(5, 2, 1, 3, 1);
            ctx.R1 = 33742384;
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 135267000;
            ctx.R1 = Word(ctx.R0, 570499585);
            ctx.R0 = 0;
            {
                uint _r = 1;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492851;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492850)) { return; }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L8;
// L4 and L5 are exit paths entered from the floor loop: L4 when base+17 is 1 and L5 when it is 4.
// R4 becomes 550 or 551, and L6 passes it in R0 to SetUpDungeonExitData with R1 = 0 and R2 = the
// GetLeader result.
L4:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R4 = 550;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L6;
L5:
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R4 = 551;
L6:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492887;
            // GetLeader's result moves to R2 before R0 is overwritten with the exit value kept in
            // R4. After the call, control joins the shared tail at L22.
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492886)) { return; }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = ctx.R0;
            {
                uint _a = ctx.R4, _b = 0, _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492897;
            Funcs.SetUpDungeonExitData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492896)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492901;
            goto L22;
L7:
            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // Reached when the byte at entry offset 44 is zero. It shows the message whose pointer
            // word is at 135267032, then falls into L8.
            ctx.R0 = 135267032;
            ctx.R1 = Word(ctx.R0, 570499585);
            ctx.R0 = 0;
            {
                uint _r = 1;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R2 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134492917;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492916)) { return; }
L8:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // R10 and R9 are both set to 0 here and are not assigned again before the epilogue.
            // Inside the loop they serve as zero values for stores and arguments.
            ctx.R2 = 0;
            ctx.R10 = ctx.R2;
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R3 = _r;
            }
            ctx.R9 = ctx.R3;
            // The main loop, one pass per floor. A pass ends by continue, which starts the next
            // floor, or by reaching its end, which does the same. It can also break when the
            // counter at base+1605 reaches its limit, or goto L24, L22, L4 or L5, each of which
            // leaves for the tail.
            while (true) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492929;
                // Each pass starts with this reset sequence before any per-floor value is written.
                Funcs.ClearTempCutsceneFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492928)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492933;
                Funcs.nullsub_16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492932)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492937;
                Funcs.sub_80521D0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492936)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492941;
                Funcs.ResetMessageLog(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492940)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134492945;
                Funcs.InitDungeonPokemonSprites(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492944)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // On zero R6, sub_804513C runs here. The setup before the loop already called it
                // once regardless of R6.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492953;
                    Funcs.sub_804513C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492952)) { return; }
                }
                // Clears the word at 33797200 and base+0 using R5 = 0. R5 stays 0 through the
                // block of clearing stores below.
                Cycles += 3 + ROMFetch(3, 3, 2, 3, 1);
                ctx.R0 = 33797200;
                ctx.R5 = 0;
                Write32(ctx.R0, ctx.R5);
                ctx.R4 = 33797144;
                ctx.R0 = Word(ctx.R4, 771763712);
                Write8(ctx.R0, (byte)ctx.R5);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // On zero R6, a new value from GenerateDungeonRNGSeed is stored at base+1664 (208
                // << 3) and the halfword at base+1640 (205 << 3) is set to 10. The value is then
                // loaded back from base+1664 and passed to InitDungeonRNG.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492973;
                    Funcs.GenerateDungeonRNGSeed(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492972)) { return; }
                    Cycles += 2 + ROMFetch(5, 2, 4, 1, 1);
                    ctx.R1 = Word(ctx.R4, 14352603);
                    ctx.R3 = 208;
                    ctx.R3 = ctx.R3 << 3;
                    ctx.R2 = ctx.R1 + ctx.R3;
                    Write32(ctx.R2, ctx.R0);
                    ctx.R0 = 205;
                    ctx.R0 = ctx.R0 << 3;
                    {
                        uint _a = ctx.R1, _b = ctx.R0, _r = _a + _b;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R1 = _r;
                    }
                    {
                        uint _r = 10;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R0 = _r;
                    }
                    // 205 << 3 is 1640. The add block sets C and V but leaves N and Z to the
                    // constant move that follows.
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = Word(ctx.R2, 4274650825);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134492999;
                    Funcs.InitDungeonRNG(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134492998)) { return; }
                }
                Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                ctx.R0 = Word(ctx.R4, 406853696);
                ctx.R1 = 14316;
                ctx.R0 = ctx.R0 + ctx.R1;
                // base+14316 is cleared with R5's zero on every pass.
                Write8(ctx.R0, (byte)ctx.R5);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero-R6 block: R6 itself is the zero stored at base+14332, 14333 and 14334.
                // DungeonRandInt gets 4, and its result indexes a halfword table at 135227472,
                // with the entry stored at base+14336. base+14335 and base+1653 take R10's zero.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + ROMFetch(3, 2, 2, 1, 1);
                    ctx.R0 = Word(ctx.R4, 411048064);
                    ctx.R2 = 14332;
                    {
                        uint _a = ctx.R0, _b = ctx.R2, _r = _a + _b;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    Write8(ctx.R0, (byte)ctx.R6);
                    {
                        uint _r = 4;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493025;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493024)) { return; }
                    Cycles += 10 + ROMFetch(8, 10, 6, 8, 2);
                    ctx.R1 = Word(ctx.R4, 415832265);
                    ctx.R3 = 14333;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    Write8(ctx.R1, (byte)ctx.R6);
                    ctx.R1 = Word(ctx.R4, 411637897);
                    ctx.R2 = 14334;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    Write8(ctx.R1, (byte)ctx.R6);
                    ctx.R2 = Word(ctx.R4, 4194368);
                    ctx.R1 = 135227472;
                    // Doubling the index turns it into a byte offset into the halfword table. A
                    // result of 3 reads the halfword at 135227478, and R3 + 3 = 14336 gives its
                    // destination.
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Halfword(ctx.R0, 416291024);
                    ctx.R3 = ctx.R3 + 3;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R0 = 14335;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R1 = ctx.R10;
                    Write8(ctx.R2, (byte)ctx.R1);
                    ctx.R0 = Word(ctx.R4, 411048064);
                    ctx.R2 = 1653;
                    {
                        uint _a = ctx.R0, _b = ctx.R2, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    Write8(ctx.R0, (byte)ctx.R1);
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493077;
                Funcs.SetFloorItemMonsterSpawns(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493076)) { return; }
                // Clears single bytes at base+1, 2, 3, 4, 6, 7, 8, 9, 10, 14, 15, 16 and 17, sets
                // base+11 and base+13 to 1, and clears base+114782. The base is reloaded from
                // 33797144 before most stores.
                Cycles += 17 + ROMFetch(6, 4, 4, 30, 1);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 1, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 16, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 2, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 4, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 17, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 8, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 3, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 6, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1747085346);
                Write8(ctx.R0 + 15, (byte)ctx.R5);
                ctx.R2 = Word(ctx.R4, 14352603);
                ctx.R3 = 184;
                ctx.R3 = ctx.R3 << 3;
                ctx.R1 = ctx.R2 + ctx.R3;
                ctx.R0 = 1;
                // 0 - 1 wraps to 0xFFFFFFFF in unsigned arithmetic, so the word at base+1472 (184
                // << 3) becomes all ones.
                ctx.R0 = 0 - ctx.R0;
                Write32(ctx.R1, ctx.R0);
                Write8(ctx.R2 + 7, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 9, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 10, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 1925280449);
                ctx.R1 = 1;
                // R1 = 1 is reused for both base+11 and base+13. Base+14 then gets R5's zero.
                Write8(ctx.R0 + 11, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 13, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 1746954272);
                Write8(ctx.R0 + 14, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 411048064);
                ctx.R2 = 114782;
                ctx.R0 = ctx.R0 + ctx.R2;
                Write8(ctx.R0, (byte)ctx.R5);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero-R6 block that resets counters in the work area. R2, R3 and R5 are stepped
                // up and down so each store reaches a new offset, and R6 or R10 supplies the
                // zeros. Halfwords are set at 1642 = 999 and at 1668 and 1670 = 99.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 25 + ROMFetch(33, 32, 25, 21, 5);
                    ctx.R0 = Word(ctx.R4, 415242432);
                    // R3 still holds 1472 from the 184 << 3 step, so 1472 + 185 = 1657, which gets
                    // a zero byte.
                    ctx.R3 = ctx.R3 + 185;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Write8(ctx.R0, (byte)ctx.R6);
                    ctx.R1 = Word(ctx.R4, 424155464);
                    ctx.R5 = 1676;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    Write32(ctx.R0, ctx.R6);
                    ctx.R2 = 210;
                    ctx.R2 = ctx.R2 << 3;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    Write32(ctx.R0, ctx.R6);
                    // 1657 + 27 = 1684. Words at base+1676, 1680 and 1684 are all cleared with R6.
                    ctx.R3 = ctx.R3 + 27;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    Write32(ctx.R0, ctx.R6);
                    // 1676 - 44 = 1632 and 1680 - 46 = 1634; both halfwords are cleared.
                    ctx.R5 = ctx.R5 - 44;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    Write16(ctx.R0, (ushort)ctx.R6);
                    ctx.R2 = ctx.R2 - 46;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    Write16(ctx.R0, (ushort)ctx.R6);
                    // 1684 - 38 = 1646. R5 is loaded from R10, so the byte written there and at
                    // 1647 is zero.
                    ctx.R3 = ctx.R3 - 38;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R5 = ctx.R10;
                    Write8(ctx.R1, (byte)ctx.R5);
                    ctx.R0 = Word(ctx.R4, 406853696);
                    ctx.R1 = 1647;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write8(ctx.R0, (byte)ctx.R5);
                    ctx.R0 = Word(ctx.R4, 411048064);
                    ctx.R2 = ctx.R2 + 14;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Write8(ctx.R0, (byte)ctx.R5);
                    ctx.R0 = Word(ctx.R4, 415242432);
                    ctx.R3 = ctx.R3 + 8;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Write8(ctx.R0, (byte)ctx.R5);
                    ctx.R0 = Word(ctx.R4, 423631168);
                    ctx.R5 = 1649;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R1 = ctx.R10;
                    Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = Word(ctx.R4, 411048064);
                    ctx.R2 = ctx.R2 + 2;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R1 = Word(ctx.R4, 415897802);
                    // The steps reach 1654 - 12 = 1642, which receives the halfword 999.
                    ctx.R3 = ctx.R3 - 12;
                    ctx.R2 = ctx.R1 + ctx.R3;
                    ctx.R0 = 999;
                    Write16(ctx.R2, (ushort)ctx.R0);
                    ctx.R5 = ctx.R5 + 23;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    Write16(ctx.R0, (ushort)ctx.R6);
                    ctx.R0 = 1674;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = ctx.R10;
                    Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R1 = Word(ctx.R4, 415766728);
                    // 1642 + 26 = 1668 and 1672 - 2 = 1670 both get the halfword 99. base+57956
                    // then gets R10's zero.
                    ctx.R3 = ctx.R3 + 26;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R2 = 99;
                    Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R5 = ctx.R5 - 2;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R0 = 57956;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = ctx.R10;
                    Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R1 = Word(ctx.R4, 415766728);
                    // Bytes at base+116086, 116087 and 116102 are widened to halfwords at
                    // base+14862, 14864 and 14868. base+14864 is later read as the index for
                    // DungeonStartNewBGM's table.
                    ctx.R3 = 116086;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R2 = Read8(ctx.R0, 424155464);
                    ctx.R5 = 14862;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R2 = 116087;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R2 = Read8(ctx.R0, 415766728);
                    ctx.R3 = 14864;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    Write16(ctx.R0, (ushort)ctx.R2);
                    ctx.R5 = 116102;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    ctx.R0 = Read8(ctx.R0, 411637897);
                    ctx.R2 = 14868;
                    {
                        uint _a = ctx.R1, _b = ctx.R2, _r = _a + _b;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R1 = _r;
                    }
                    Write16(ctx.R1, (ushort)ctx.R0);
                    {
                        uint _r = 0;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493347;
                    // sub_807E5E4 gets R0 = 0, then sub_80842F0 runs. Both are reached only on
                    // this zero-R6 path.
                    Funcs.sub_807E5E4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493346)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493351;
                    Funcs.sub_80842F0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493350)) { return; }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493355;
                // SetCurrentMonsterSpawns and LoadDungeonPokemonSprites run on every pass, after
                // the zero-R6 resets above.
                Funcs.SetCurrentMonsterSpawns(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493354)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493359;
                Funcs.LoadDungeonPokemonSprites(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493358)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6 calls sub_80687AC. Nonzero R6 calls LoadDungeonActivePokemonSprites and
                // then sub_8082B40. Both reach L9.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493367;
                    Funcs.sub_80687AC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493366)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L9;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493465;
                Funcs.LoadDungeonActivePokemonSprites(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493464)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493469;
                Funcs.sub_8082B40(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493468)) { return; }
L9:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493473;
                Funcs.sub_806C42C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493472)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493477;
                Funcs.sub_806AD3C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493476)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // On zero R6, a table at 135222888 is indexed by the signed halfword at
                // base+14864. The entry is passed to DungeonStartNewBGM, then sub_80847D4 runs.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 6 + ROMFetch(5, 3, 4, 3, 3);
                    ctx.R1 = 135222888;
                    ctx.R3 = 33797144;
                    ctx.R0 = Word(ctx.R3, 423631168);
                    ctx.R5 = 14864;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R2 = 0;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 406853696);
                    // Doubling the halfword gives a byte offset, so a stored 5 reads the halfword
                    // at 135222898.
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint _a = ctx.R0, _b = ctx.R1, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    ctx.R0 = Halfword(ctx.R0, 4238671012);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493505;
                    Funcs.DungeonStartNewBGM(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493504)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493509;
                    Funcs.sub_80847D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493508)) { return; }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493513;
                Funcs.sub_8049840(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493512)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493517;
                Funcs.sub_803E178(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493516)) { return; }
                Cycles += 1 + ROMFetch(1, 2, 3, 0, 1);
                // The word at 33746376 is cleared with R9's zero. After the turns it is read back
                // as the R2 argument of SetBGPaletteBufferColorRGB.
                ctx.R0 = 33746376;
                ctx.R3 = ctx.R9;
                Write32(ctx.R0, ctx.R3);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493527;
                Funcs.SetDungeonMapToNotShown(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493526)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // sub_803EAF0 gets (4, 0) here. Later calls pass (0, 0) and (1, 0).
                ctx.R0 = 4;
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493535;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493534)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493541;
                Funcs.sub_8052210(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493540)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // R0 gets R6 through an add of zero, so sub_803F27C sees the current path
                    // selector. Before the loop it received 1 instead.
                    uint _a = ctx.R6, _b = 0, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493547;
                Funcs.sub_803F27C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493546)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493551;
                Funcs.ShowDungeonNameBanner_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493550)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // On zero R6, GenerateFloor runs. GetTurnLimit is then called with the byte at
                // base+1604 and refills the halfword at base+1638, and base+1658 is cleared with
                // R10. These are the same fields the entry setup filled from the record.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493559;
                    Funcs.GenerateFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493558)) { return; }
                    Cycles += 4 + ROMFetch(2, 2, 3, 2, 2);
                    ctx.R5 = 33797144;
                    ctx.R0 = Word(ctx.R5, 406853696);
                    ctx.R1 = 1604;
                    {
                        uint _a = ctx.R0, _b = ctx.R1, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    ctx.R0 = Read8(ctx.R0, 4255579558);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493573;
                    Funcs.GetTurnLimit(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493572)) { return; }
                    Cycles += 3 + ROMFetch(3, 4, 2, 2, 1);
                    ctx.R2 = Word(ctx.R5, 416356561);
                    ctx.R3 = 1638;
                    ctx.R1 = ctx.R2 + ctx.R3;
                    Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R5 = 1658;
                    {
                        uint _a = ctx.R2, _b = ctx.R5, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R2 = _r;
                    }
                    ctx.R0 = ctx.R10;
                    Write8(ctx.R2, (byte)ctx.R0);
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493593;
                // sub_804AAD4, sub_8049B8C and LoadDungeonTilesetAssets run on every pass.
                Funcs.sub_804AAD4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493592)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493597;
                Funcs.sub_8049B8C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493596)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493601;
                Funcs.LoadDungeonTilesetAssets(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493600)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6 calls sub_806B168, sub_806C3C0 and SpawnWildMonsOnFloor. Nonzero R6
                // calls only sub_806B678. Both reach L10.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493609;
                    Funcs.sub_806B168(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493608)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493613;
                    Funcs.sub_806C3C0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493612)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493617;
                    Funcs.SpawnWildMonsOnFloor(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493616)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L10;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493653;
                Funcs.sub_806B678(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493652)) { return; }
L10:
                Cycles += 5 + ROMFetch(10, 10, 7, 4, 1);
                // Clears six words from base+97068 through base+97088 with R9's zero. Stepping R2
                // and R3 reaches them in the order 97068, 97080, 97072, 97084, 97076, 97088.
                ctx.R4 = 33797144;
                ctx.R1 = Word(ctx.R4, 411572360);
                ctx.R2 = 97068;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R3 = ctx.R9;
                Write32(ctx.R0, ctx.R3);
                ctx.R5 = 97080;
                ctx.R0 = ctx.R1 + ctx.R5;
                Write32(ctx.R0, ctx.R3);
                ctx.R2 = ctx.R2 + 4;
                ctx.R0 = ctx.R1 + ctx.R2;
                Write32(ctx.R0, ctx.R3);
                ctx.R3 = 97084;
                ctx.R0 = ctx.R1 + ctx.R3;
                ctx.R5 = ctx.R9;
                Write32(ctx.R0, ctx.R5);
                ctx.R2 = ctx.R2 + 4;
                ctx.R0 = ctx.R1 + ctx.R2;
                Write32(ctx.R0, ctx.R5);
                ctx.R3 = ctx.R3 + 4;
                ctx.R1 = ctx.R1 + ctx.R3;
                Write32(ctx.R1, ctx.R5);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6: after sub_807FA18 and CreateFloorItems, the word at base+1676 is copied
                // to base+1684 and base+1680 is cleared with R6. Then sub_8051E3C and sub_804AAAC
                // run. Nonzero R6 calls ReevaluateSnatchMonster instead.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493705;
                    Funcs.sub_807FA18(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493704)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493709;
                    Funcs.CreateFloorItems(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493708)) { return; }
                    Cycles += 4 + ROMFetch(3, 3, 5, 2, 3);
                    ctx.R1 = Word(ctx.R4, 424286538);
                    ctx.R5 = 1684;
                    ctx.R2 = ctx.R1 + ctx.R5;
                    ctx.R3 = 1676;
                    ctx.R0 = ctx.R1 + ctx.R3;
                    ctx.R0 = Word(ctx.R0, 1023687940);
                    Write32(ctx.R2, ctx.R0);
                    ctx.R5 = ctx.R5 - 4;
                    {
                        uint _a = ctx.R1, _b = ctx.R5, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R1 = _r;
                    }
                    // R5 = 1684 - 4 = 1680. R6 is zero on this path, so the word there is cleared.
                    Write32(ctx.R1, ctx.R6);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493733;
                    Funcs.sub_8051E3C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493732)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493737;
                    Funcs.sub_804AAAC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493736)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L11;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493769;
                Funcs.ReevaluateSnatchMonster(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493768)) { return; }
L11:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493773;
                // sub_8068F80, sub_8049884 and UpdateTrapsVisibility run on every pass.
                Funcs.sub_8068F80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493772)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493777;
                Funcs.sub_8049884(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493776)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493781;
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493780)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6 calls sub_806A914 with (1, 0, 0). Nonzero R6 calls
                // DetermineAllMonsterShadow and then sub_806A974.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.R1 = 0;
                    {
                        uint _r = 0;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R2 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493795;
                    Funcs.sub_806A914(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493794)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L12;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493801;
                Funcs.DetermineAllMonsterShadow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493800)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493805;
                Funcs.sub_806A974(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493804)) { return; }
L12:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 1;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493811;
                // sub_8041888 gets 1.
                Funcs.sub_8041888(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493810)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6 adds sub_80848F0 and IncrementAdventureFloorsExplored. Both are skipped
                // while R6 still holds a nonzero entry value.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493819;
                    Funcs.sub_80848F0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493818)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493823;
                    Funcs.IncrementAdventureFloorsExplored(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493822)) { return; }
                }
                Cycles += 1 + ROMFetch(2, 2, 2, 0, 1);
                // Sets the byte at 33797132 to 1. It stays 1 until after this floor's turns, when
                // R10's zero is written back.
                ctx.R0 = 33797132;
                ctx.R1 = 1;
                Write8(ctx.R0, (byte)ctx.R1);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Unlike most gates here, this one runs on nonzero R6: sub_807E88C and then
                // sub_806AB2C.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493837;
                    Funcs.sub_807E88C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493836)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493841;
                    Funcs.sub_806AB2C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493840)) { return; }
                }
                Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                // base+7 was cleared earlier in this pass. A zero byte calls sub_803E748 and a
                // nonzero one calls sub_803E7C8.
                ctx.R2 = 33797144;
                ctx.R0 = Word(ctx.R2, 671098880);
                ctx.R0 = Read8(ctx.R0 + 7, 3506884870);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493855;
                    Funcs.sub_803E748(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493854)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L13;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493869;
                Funcs.sub_803E7C8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493868)) { return; }
L13:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493875;
                // sub_8040094 gets 0 here and 1 after the turns. sub_803EAF0 gets (0, 0), and
                // InitDungeonMap receives R6.
                Funcs.sub_8040094(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493874)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0;
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493883;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493882)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493889;
                Funcs.InitDungeonMap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493888)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134493893;
                Funcs.UpdateMinimap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493892)) { return; }
                Cycles += 6 + ROMFetch(8, 8, 6, 5, 1);
                // Clears the word at base+184 and the bytes at base+1644 and 1645 with R9's zero.
                // It then writes 99 to the halfword at base+18 and 1 to base+0, the byte cleared
                // at the start of this pass.
                ctx.R4 = 33797144;
                ctx.R1 = Word(ctx.R4, 817377464);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 184;
                ctx.R3 = ctx.R9;
                Write32(ctx.R0, ctx.R3);
                ctx.R5 = 1644;
                ctx.R1 = ctx.R1 + ctx.R5;
                Write8(ctx.R1, (byte)ctx.R3);
                ctx.R0 = Word(ctx.R4, 406853696);
                ctx.R1 = 1645;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = ctx.R9;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 = Word(ctx.R4, 543367267);
                ctx.R5 = 0;
                ctx.R0 = 99;
                Write16(ctx.R1 + 18, (ushort)ctx.R0);
                ctx.R3 = 1;
                Write8(ctx.R1, (byte)ctx.R3);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6: after TryDisplayGeneralTutorialMessage, a nonzero byte at base+9 is
                // cleared with R5 = 0. Then sub_8083D68 and DisplayYouReachedDestFloorStr run;
                // clearing first means the pair runs once for each time the byte is set.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493941;
                    Funcs.TryDisplayGeneralTutorialMessage(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493940)) { return; }
                    Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Word(ctx.R4, 671098880);
                    ctx.R0 = Read8(ctx.R1 + 9, 3489976324);
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a - _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(0, 1, 2, 0, 0);
                        Write8(ctx.R1 + 9, (byte)ctx.R5);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134493955;
                        Funcs.sub_8083D68(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493954)) { return; }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134493959;
                        Funcs.DisplayYouReachedDestFloorStr(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493958)) { return; }
                    }
                }
                Cycles += 3 + ROMFetch(3, 3, 2, 3, 1);
                // Clears the word at 33797200 again, and base+5 with R9's zero. base+5 later
                // decides whether the turn loop runs and whether the weather calls are skipped.
                ctx.R0 = 33797200;
                ctx.R5 = ctx.R9;
                Write32(ctx.R0, ctx.R5);
                ctx.R4 = 33797144;
                ctx.R0 = Word(ctx.R4, 771763712);
                Write8(ctx.R0 + 5, (byte)ctx.R5);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Zero R6: after DisplayPreFightDialogue, base+5 is set to 1 if base+4 is nonzero,
                // or if base+4 is zero and base+2 is nonzero. Only when both are zero does L14 run
                // GetLeader, sub_803F4A0 on the leader, and UpdateMinimap.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134493979;
                    Funcs.DisplayPreFightDialogue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134493978)) { return; }
                    Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Word(ctx.R4, 671098880);
                    ctx.R0 = Read8(ctx.R1 + 4, 3506622722);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R1 + 2, 3490435083);
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a - _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L14;
                        }
                    }
                    Cycles += ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 1;
                    Write8(ctx.R1 + 5, (byte)ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L15;
L14:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494021;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494020)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494025;
                    Funcs.sub_803F4A0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494024)) { return; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494029;
                    Funcs.UpdateMinimap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494028)) { return; }
// Weather step. Nonzero R6, found either here or at the earlier gate, goes to
// TryActivateArtificialWeatherAbilities. With zero R6, a set base+5 skips to L16. Otherwise
// sub_807E5AC runs, then sub_807E7FC(1) runs only if GetApparentWeather(0) returns a nonzero low
// byte.
L15:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R6, _b = 0, _r = _a - _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                        ctx.R1 = 33797144;
                        ctx.R0 = Word(ctx.R1, 671098880);
                        ctx.R0 = Read8(ctx.R0 + 5, 3507540240);
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a - _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L16;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494047;
                        Funcs.sub_807E5AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494046)) { return; }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _r = 0;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                            ctx.R0 = _r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494053;
                        Funcs.GetApparentWeather(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494052)) { return; }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a - _b;
                            ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L16;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _r = 1;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                            ctx.R0 = _r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494065;
                        Funcs.sub_807E7FC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494064)) { return; }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L16;
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494077;
                Funcs.TryActivateArtificialWeatherAbilities(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494076)) { return; }
// This is the only assignment to R6 after entry, apart from the final restore. A nonzero value is
// replaced by 0 and the calls up to L17 are skipped, so every later pass takes the zero-R6 paths.
// With zero R6, sub_80427AC runs, TryTriggerMonsterHouseWithMsg_Async gets the leader and the byte
// at base+14856, and sub_807EAA0 gets (1, 0).
L16:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R6, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _r = 0;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R6 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L17;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494089;
                Funcs.sub_80427AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494088)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494093;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494092)) { return; }
                Cycles += 4 + ROMFetch(2, 2, 3, 2, 2);
                ctx.R2 = 33797144;
                ctx.R1 = Word(ctx.R2, 415832265);
                ctx.R3 = 14856;
                {
                    uint _a = ctx.R1, _b = ctx.R3, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R1 = _r;
                }
                ctx.R1 = Read8(ctx.R1, 4172544179);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494107;
                Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494106)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1;
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494115;
                Funcs.sub_807EAA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494114)) { return; }
L17:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494119;
                Funcs.nullsub_16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494118)) { return; }
                Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                ctx.R2 = 33797144;
                // If base+5 is zero, the turn loop runs. Before it, base+1620 and base+98840 are
                // cleared (R1 is the zero just tested) and base+98841 is set to 1. If base+5 is
                // set, the loop is skipped entirely.
                ctx.R0 = Word(ctx.R2, 687876352);
                ctx.R1 = Read8(ctx.R0 + 5, 3507802388);
                {
                    uint _a = ctx.R1, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 5 + ROMFetch(4, 6, 3, 4, 1);
                    ctx.R4 = 1;
                    ctx.R5 = 1620;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = Word(ctx.R2, 415242432);
                    ctx.R3 = 98840;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = Word(ctx.R2, 423631168);
                    ctx.R5 = 98841;
                    ctx.R0 = ctx.R0 + ctx.R5;
                    Write8(ctx.R0, (byte)ctx.R4);
                    // Calls RunFractionalTurn_Async until IsFloorOver returns a nonzero low byte.
                    // R4 is 1 on entry and set to 0 after the first call, so only the first turn
                    // gets R0 = 1. Events are checked every iteration.
                    while (true) {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                        {
                            uint _a = ctx.R4, _b = 0, _r = _a + _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                            ctx.R0 = _r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494159;
                        Funcs.RunFractionalTurn_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494158)) { return; }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _r = 0;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                            ctx.R4 = _r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494165;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494164)) { return; }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a - _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (!ctx.Z) { break; }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494175;
                // After the turns, GetLeader's result is kept in R4. It is passed to
                // EnemyEvolution only if EntityIsValid returns a nonzero low byte.
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494174)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R4 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494181;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494180)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R4, _b = 0, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494193;
                    Funcs.EnemyEvolution(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494192)) { return; }
                }
                Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
                // base+1620 was cleared before the turns. If it is not 1, TryForcedLoss_Async(1)
                // runs, and a nonzero low byte from it sets base+1620 to 1. Then base+1620 equal
                // to 1, or a nonzero base+17, leads to the base+6 test; otherwise control skips to
                // L18.
                ctx.R5 = 33797144;
                ctx.R0 = Word(ctx.R5, 419436800);
                ctx.R4 = 1620;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R0 = Read8(ctx.R0, 3490828305);
                {
                    uint _a = ctx.R0, _b = 1, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _r = 1;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494213;
                    Funcs.TryForcedLoss_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494212)) { return; }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Word(ctx.R5, 553722113);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 1;
                        Write8(ctx.R0, (byte)ctx.R1);
                    }
                    Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Word(ctx.R5, 2013296640);
                    ctx.R0 = ctx.R1 + ctx.R4;
                    ctx.R0 = Read8(ctx.R0, 3489845250);
                    ctx.Z = ctx.R0 - 1 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Read8(ctx.R1 + 17, 3490107398);
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a - _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L18;
                        }
                    }
                }
                // When base+6 is zero, sub_806AA70 runs before L18.
                Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                ctx.R2 = 33797144;
                ctx.R0 = Word(ctx.R2, 671098880);
                ctx.R0 = Read8(ctx.R0 + 6, 3506557185);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494257;
                    Funcs.sub_806AA70(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494256)) { return; }
                }
L18:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494261;
                // GetLeader's result goes straight to EntityIsValid in R0. A nonzero low byte
                // leads to sub_80526D0(79) and sub_8052740(79).
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494260)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494265;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494264)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _r = 79;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494277;
                    Funcs.sub_80526D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494276)) { return; }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint _r = 79;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R0 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494283;
                    Funcs.sub_8052740(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494282)) { return; }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494287;
                Funcs.SetDungeonMapToNotShown(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494286)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 1;
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494295;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494294)) { return; }
                Cycles += 8 + ROMFetch(7, 6, 3, 7, 1);
                // Sets base+98841 to 0 and base+98840 to 1, reversing the values written before
                // the turn loop.
                ctx.R3 = 33797144;
                ctx.R0 = Word(ctx.R3, 423631168);
                ctx.R5 = 98841;
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R1 = ctx.R9;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R3, 411048064);
                ctx.R2 = 98840;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R3 = 1;
                Write8(ctx.R0, (byte)ctx.R3);
                // DungeonFadeOutBGM(60) runs only when all four tests pass: base+3 is zero, base+6
                // is zero, the halfword at base+118490 is 114, and the byte at base+1604 is 27.
                ctx.R5 = 33797144;
                ctx.R1 = Word(ctx.R5, 671098880);
                ctx.R0 = Read8(ctx.R1 + 3, 3507474703);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R1 + 6, 3507278092);
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a - _b;
                        ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                        ctx.R2 = 118490;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        ctx.R0 = Halfword(ctx.R0, 3506950407);
                        {
                            uint _a = ctx.R0, _b = 114, _r = _a - _b;
                            ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                            ctx.R3 = 1604;
                            ctx.R0 = ctx.R1 + ctx.R3;
                            ctx.R0 = Read8(ctx.R0, 3506622722);
                            {
                                uint _a = ctx.R0, _b = 27, _r = _a - _b;
                                ctx.Z = _r == 0; ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                {
                                    uint _r = 60;
                                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                                    ctx.R0 = _r;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134494359;
                                Funcs.DungeonFadeOutBGM(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494358)) { return; }
                            }
                        }
                    }
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async gets R0 = 4 and R1 = 79. Then sub_803E830 runs if base+7
                // is zero.
                ctx.R0 = 4;
                {
                    uint _r = 79;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494367;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494366)) { return; }
                Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                ctx.R5 = 33797144;
                ctx.R0 = Word(ctx.R5, 671098880);
                ctx.R0 = Read8(ctx.R0 + 7, 3506557185);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494381;
                    Funcs.sub_803E830(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494380)) { return; }
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494387;
                Funcs.SetBGOBJEnableFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494386)) { return; }
                // Builds the word at R13+4 by replacing its low three bytes and keeping the top
                // one. The masks 4294967040, 4294902015 and 4278255615 are 0xFFFFFF00, 0xFFFF00FF
                // and 0xFF00FFFF. Byte 0 becomes 0x60, byte 1 becomes 0x80 and byte 2 becomes
                // 0xF8, so a prior 0x12345678 becomes 0x12F88060.
                Cycles += 7 + ROMFetch(14, 5, 5, 3, 4);
                ctx.R1 = 4294967040;
                ctx.R0 = Word(ctx.R13 + 4, 559948128);
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 96;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R1 = 4294902015;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 128;
                ctx.R1 = ctx.R1 << 8;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R1 = 4278255615;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = 248;
                {
                    // 248 << 16 is 0xF80000. C takes bit 16 of the unshifted 248, which is clear.
                    uint _r = ctx.R1 << 16;
                    ctx.C = (ctx.R1 & 0x10000) != 0;
                    ctx.R1 = _r;
                }
                ctx.R0 = ctx.R0 | ctx.R1;
                Write32(ctx.R13 + 4, ctx.R0);
                // SetBGPaletteBufferColorRGB receives R0 = 253, R1 = the address of the local word
                // (loaded from R13+8), R2 = the word at 33746376, and R3 = 0.
                ctx.R0 = 33746376;
                ctx.R2 = Word(ctx.R0, 2567084290);
                ctx.R0 = 253;
                ctx.R1 = Word(ctx.R13 + 8, 4156618688);
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R3 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494433;
                Funcs.SetBGPaletteBufferColorRGB(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494432)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 1;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494439;
                Funcs.sub_8040094(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494438)) { return; }
                Cycles += 4 + ROMFetch(7, 2, 2, 3, 1);
                // Sets base+98840 to 1 and R7 to 0 for the base+6 clear below.
                ctx.R0 = Word(ctx.R5, 406853696);
                ctx.R1 = 98840;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R7 = 0;
                ctx.R2 = 1;
                Write8(ctx.R0, (byte)ctx.R2);
                // Subtracting 2 and keeping the low byte makes the unsigned "greater than 1" test
                // true for every base+16 value except 2 and 3. For example, 2 becomes 0 and 3
                // becomes 1, so both continue, while 1 becomes 255 and 0 becomes 254, so both
                // skip.
                ctx.R1 = Word(ctx.R5, 939669506);
                ctx.R0 = Read8(ctx.R1 + 16, 100664832);
                ctx.R0 = ctx.R0 - 2;
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                {
                    uint _a = ctx.R0, _b = 1, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // With base+16 at 2 or 3 and base+6 nonzero: the leader goes to R4, the
                    // message from 135268004 is shown, and base+6 is cleared. SetUpDungeonExitData
                    // then gets 546 with the leader in both R1 and R2.
                    ctx.R0 = Read8(ctx.R1 + 6, 3490697231);
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a - _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494475;
                        Funcs.GetLeader(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494474)) { return; }
                        Cycles += 2 + ROMFetch(5, 1, 1, 1, 1);
                        {
                            uint _a = ctx.R0, _b = 0, _r = _a + _b;
                            ctx.C = _r < _a;
                            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                            ctx.R4 = _r;
                        }
                        ctx.R0 = 135268004;
                        ctx.R1 = Word(ctx.R0, 570499585);
                        ctx.R0 = 0;
                        {
                            uint _r = 1;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                            ctx.R2 = _r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494489;
                        Funcs.DisplayDungeonMessage_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494488)) { return; }
                        Cycles += 2 + ROMFetch(4, 1, 1, 2, 1);
                        ctx.R0 = Word(ctx.R5, 1209813020);
                        Write8(ctx.R0 + 6, (byte)ctx.R7);
                        ctx.R0 = 546;
                        ctx.R1 = ctx.R4;
                        {
                            uint _a = ctx.R4, _b = 0, _r = _a + _b;
                            ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                            ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                            ctx.R2 = _r;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134494503;
                        Funcs.SetUpDungeonExitData(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494502)) { return; }
                    }
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494507;
                // Calls, in order, CloseAllSpriteFiles, sub_8049820, CloseFile on the word at
                // 33746056, and FreeDungeonPokemonSprites.
                Funcs.CloseAllSpriteFiles(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494506)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494511;
                Funcs.sub_8049820(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494510)) { return; }
                Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = 33746056;
                ctx.R0 = Word(ctx.R0, 4168087663);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494519;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494518)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494523;
                Funcs.FreeDungeonPokemonSprites(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494522)) { return; }
                Cycles += 4 + ROMFetch(3, 3, 2, 3, 1);
                // Writes R10's zero to 33797132, ending the stretch that was marked with 1 before
                // the turns.
                ctx.R0 = 33797132;
                ctx.R3 = ctx.R10;
                Write8(ctx.R0, (byte)ctx.R3);
                ctx.R4 = 33797144;
                // Decides how the pass ends. A nonzero base+3 leaves the loop for L24. Otherwise a
                // nonzero base+6 calls SaveDungeonState with the 33797148 word and 18432, and a
                // zero base+6 calls ClearAllItemsWithFlag(2). Both then meet at L19.
                ctx.R1 = Word(ctx.R4, 671098880);
                ctx.R0 = Read8(ctx.R1 + 3, 3489714176);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L24;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Read8(ctx.R1 + 6, 3492204582);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 33797148;
                    ctx.R0 = Word(ctx.R0, 29950409);
                    ctx.R1 = 144;
                    {
                        uint _r = ctx.R1 << 7;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = (ctx.R1 & 0x2000000) != 0;
                        ctx.R1 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494559;
                    Funcs.SaveDungeonState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494558)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L19;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 2;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494631;
                Funcs.ClearAllItemsWithFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494630)) { return; }
L19:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494635;
                Funcs.sub_806C1D8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494634)) { return; }
                Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
                // After sub_806C1D8, if base+1620 is 1 the run ends at L22, calling
                // AllItemsToPlainSeed first when base+1646 is nonzero. Otherwise base+17 chooses
                // the exit.
                ctx.R4 = 33797144;
                ctx.R1 = Word(ctx.R4, 424155464);
                ctx.R5 = 1620;
                ctx.R0 = ctx.R1 + ctx.R5;
                ctx.R0 = Read8(ctx.R0, 3507343629);
                ctx.Z = ctx.R0 - 1 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R5 = ctx.R5 + 26;
                    ctx.R0 = ctx.R1 + ctx.R5;
                    ctx.R0 = Read8(ctx.R0, 3506491648);
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a - _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L22;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494665;
                    Funcs.AllItemsToPlainSeed(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494664)) { return; }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // R1 still holds the base loaded above, so this reads base+17. Value 1 goes to L4
                // (550), 2 and 3 set exit data 553 and 554 and go to L20, and 4 goes to L5 (551).
                // Any other value falls through to the checks below.
                ctx.R0 = Read8(ctx.R1 + 17, 3506491648);
                {
                    uint _a = ctx.R0, _b = 1, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R0, _b = 2, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494693;
                    // The leader goes to R2, exit value 553 to R0, and R1 = 0. R0 is then pointed
                    // at base+1646 for the test at L20.
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494692)) { return; }
                    Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a + _b;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R2 = _r;
                    }
                    ctx.R0 = 553;
                    {
                        uint _r = 0;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R1 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494703;
                    Funcs.SetUpDungeonExitData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494702)) { return; }
                    Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = Word(ctx.R4, 406853696);
                    ctx.R1 = 1646;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L20;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R0, _b = 3, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494729;
                    // Same shape as the 553 case, with exit value 554.
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494728)) { return; }
                    Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    {
                        uint _a = ctx.R0, _b = 0, _r = _a + _b;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R2 = _r;
                    }
                    ctx.R0 = 554;
                    {
                        uint _r = 0;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R1 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494739;
                    Funcs.SetUpDungeonExitData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494738)) { return; }
                    Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = Word(ctx.R4, 411048064);
                    ctx.R2 = 1646;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L20;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R0, _b = 4, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                // With base+17 outside 1..4, the following must all hold to reach L20: base+1656
                // is 1, GetFloorType's low byte is 2, and base+1620 (R5 still holds 1620) is 2. If
                // so, exit data 552 is set first. Any failed test goes to L21.
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R3 = 207;
                ctx.R3 = ctx.R3 << 3;
                ctx.R0 = ctx.R1 + ctx.R3;
                ctx.R0 = Read8(ctx.R0, 3508457758);
                {
                    uint _a = ctx.R0, _b = 1, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494779;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494778)) { return; }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.Z = ctx.R0 - 2 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                ctx.R0 = Word(ctx.R4, 2013296640);
                ctx.R0 = ctx.R0 + ctx.R5;
                ctx.R0 = Read8(ctx.R0, 3507736851);
                {
                    uint _a = ctx.R0, _b = 2, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L21;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494801;
                Funcs.GetLeader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494800)) { return; }
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a + _b;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R2 = _r;
                }
                ctx.R0 = 138;
                {
                    // 138 << 2 is 552. C takes bit 30 of 138, which is clear.
                    uint _r = ctx.R0 << 2;
                    ctx.C = (ctx.R0 & 0x40000000) != 0;
                    ctx.R0 = _r;
                }
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R1 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494813;
                Funcs.SetUpDungeonExitData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494812)) { return; }
                Cycles += 2 + ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = Word(ctx.R4, 423631168);
                ctx.R5 = 1646;
                ctx.R0 = ctx.R0 + ctx.R5;
L20:
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // R0 arrives holding the address base+1646. A nonzero byte there calls
                // IncrementThievingSuccesses before the jump to L22.
                ctx.R0 = Read8(ctx.R0, 3494236229);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L22;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494829;
                Funcs.IncrementThievingSuccesses(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494828)) { return; }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L22;
L21:
                Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
                ctx.R4 = 33797144;
                // Continue-or-stop check. After the same base+1646 test, the byte at base+1605
                // plus 1 is compared with the byte at base+118472 as signed values. If the
                // incremented value is greater or equal, the loop breaks to the exit-551 block;
                // for example 4 + 1 against a limit of 5 breaks, while 3 + 1 continues.
                ctx.R0 = Word(ctx.R4, 406853696);
                ctx.R1 = 1646;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Read8(ctx.R0, 3489779713);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134494855;
                    Funcs.IncrementThievingSuccesses(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494854)) { return; }
                }
                Cycles += 5 + ROMFetch(3, 2, 4, 1, 4);
                ctx.R1 = Word(ctx.R4, 415897802);
                ctx.R3 = 1605;
                ctx.R2 = ctx.R1 + ctx.R3;
                ctx.R0 = Read8(ctx.R2, 1292979473);
                ctx.R0 = ctx.R0 + 1;
                ctx.R5 = 118472;
                ctx.R1 = ctx.R1 + ctx.R5;
                ctx.R1 = Read8(ctx.R1, 3659848228);
                {
                    uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 4 + ROMFetch(3, 3, 2, 3, 1);
                // Otherwise the incremented value is stored back at base+1605. The loop continues
                // with the next pass unless the halfword at base+1604, which spans bytes 1604 and
                // 1605, equals 1547.
                Write8(ctx.R2, (byte)ctx.R0);
                ctx.R0 = Word(ctx.R4, 406853696);
                ctx.R1 = 1604;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Halfword(ctx.R0, 1115767425);
                ctx.R0 = 1547;
                {
                    uint _a = ctx.R1, _b = ctx.R0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                // When it equals 1547, cutscene flag 31 decides. If the flag is already set, the
                // loop continues at once. If it is clear, the flag is set temporarily,
                // FrostyForestIntrusionCutscene_Async runs, the temporary flags are flushed, and
                // control falls to the loop's end, which starts the next pass.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 31;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494899;
                Funcs.GetCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494898)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 31;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494913;
                Funcs.SetTempCutsceneFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494912)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494917;
                Funcs.FrostyForestIntrusionCutscene_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494916)) { return; }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134494921;
                Funcs.FlushTempCutsceneFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494920)) { return; }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached by the break above. Exit value 551 is set up with R1 = 0 and R2 = the
            // leader, then execution runs into L22.
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            ctx.R4 = 551;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134494955;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494954)) { return; }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = ctx.R0;
            {
                uint _a = ctx.R4, _b = 0, _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134494965;
            Funcs.SetUpDungeonExitData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494964)) { return; }
L22:
            Cycles += 1 + ROMFetch(3, 3, 4, 0, 1);
            // Shared tail for every exit. It clears the byte at 33797132 and record byte 126,
            // keeping R4 = R8+126 for L23. It then flushes temporary cutscene flags and calls
            // sub_80095CC(1, 20), sub_803E13C and sub_800CDA8(4).
            ctx.R1 = 33797132;
            ctx.R0 = 0;
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R4 = ctx.R8;
            {
                uint _a = ctx.R4, _b = 126, _r = _a + _b;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R4 = _r;
            }
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Write8(ctx.R4, (byte)ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134494983;
            Funcs.FlushTempCutsceneFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494982)) { return; }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            {
                uint _r = 20;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134494991;
            Funcs.sub_80095CC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494990)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134494995;
            Funcs.sub_803E13C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134494994)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                uint _r = 4;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495001;
            Funcs.sub_800CDA8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495000)) { return; }
            Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
            ctx.R0 = 33797144;
            ctx.R1 = Word(ctx.R0, 671098880);
            // If base+6 is zero, sub_8083C88 gets the byte at base+1656. A nonzero low byte from
            // it runs ShowDungeonClearedWindow_Async.
            ctx.R0 = Read8(ctx.R1 + 6, 3507147018);
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
                ctx.R2 = 207;
                ctx.R2 = ctx.R2 << 3;
                {
                    uint _a = ctx.R1, _b = ctx.R2, _r = _a + _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                    ctx.R0 = _r;
                }
                ctx.R0 = Read8(ctx.R0, 4172150957);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134495023;
                Funcs.sub_8083C88(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495022)) { return; }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134495033;
                    Funcs.ShowDungeonClearedWindow_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495032)) { return; }
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495037;
            // IsUnsuccessfulDungeonExit picks the outcome code written through the pointer at
            // R13+12, which is record+124. Nonzero with base+6 set writes 65534, zeroes
            // record+132..139 with memset, and fills record+128, 132 and 136. Nonzero with base+6
            // clear writes 65535. Zero goes to the sub_8083C50 test below.
            Funcs.IsUnsuccessfulDungeonExit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495036)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                ctx.R5 = 33797144;
                ctx.R0 = Word(ctx.R5, 671098880);
                ctx.R0 = Read8(ctx.R0 + 6, 3492139045);
                {
                    uint _a = ctx.R0, _b = 0, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + ROMFetch(7, 1, 1, 2, 1);
                    // 65534 read back as a signed halfword is -2, and 65535 is -1. The dispatch
                    // after L26 compares against 0 - 2 and 0 - 2 + 1 for that reason.
                    ctx.R0 = 65534;
                    ctx.R3 = Word(ctx.R13 + 12, 1178879556);
                    Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R4 = ctx.R8;
                    ctx.R4 = ctx.R4 + 132;
                    {
                        uint _a = ctx.R4, _b = 0, _r = _a + _b;
                        ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R0 = _r;
                    }
                    ctx.R1 = 0;
                    {
                        uint _r = 8;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                        ctx.R2 = _r;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134495073;
                    Funcs.memset(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495072)) { return; }
                    Cycles += 6 + ROMFetch(5, 2, 4, 5, 4);
                    ctx.R3 = ctx.R8;
                    ctx.R3 = ctx.R3 + 128;
                    ctx.R1 = Word(ctx.R5, 424286538);
                    ctx.R5 = 1604;
                    ctx.R2 = ctx.R1 + ctx.R5;
                    // Both loads read base+1604, so record+128 and record+132 receive the same
                    // word. record+136 then gets the word at base+1660.
                    ctx.R0 = Word(ctx.R2, 1745905680);
                    Write32(ctx.R3, ctx.R0);
                    ctx.R0 = Word(ctx.R2, 1178748482);
                    Write32(ctx.R4, ctx.R0);
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 + 136;
                    ctx.R0 = 1660;
                    {
                        uint _a = ctx.R1, _b = ctx.R0, _r = _a + _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                        ctx.R1 = _r;
                    }
                    ctx.R0 = Word(ctx.R1, 3763920984);
                    Write32(ctx.R2, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L26;
                }
                Cycles += 2 + ROMFetch(1, 1, 1, 2, 1);
                ctx.R0 = 65535;
                ctx.R1 = Word(ctx.R13 + 12, 3762872392);
                Write16(ctx.R1, (ushort)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L26;
            }
            // sub_8083C50's low byte picks the code. Zero goes to L25. Nonzero writes 4 with no
            // further call when base+1656 is 1; otherwise it writes 1 and calls sub_8084424(1),
            // along either of the two identical paths below.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495145;
            Funcs.sub_8083C50(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495144)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L25;
            }
            Cycles += 3 + ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 33797144;
            ctx.R0 = Word(ctx.R0, 13762770);
            ctx.R2 = 207;
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Read8(ctx.R0, 3506884870);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 1 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = 4;
                ctx.R3 = Word(ctx.R13 + 12, 3759136783);
                Write16(ctx.R3, (ushort)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L23;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                uint _a = ctx.R0, _b = 0, _r = _a - _b;
                ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 1 + ROMFetch(1, 0, 2, 1, 1);
                {
                    uint _r = 1;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                ctx.R5 = Word(ctx.R13 + 12, 4030787648);
                Write16(ctx.R5, (ushort)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134495195;
                Funcs.sub_8084424(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495194)) { return; }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L23;
            }
            Cycles += 1 + ROMFetch(1, 0, 2, 1, 1);
            {
                uint _r = 1;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            ctx.R1 = Word(ctx.R13 + 12, 4030787648);
            Write16(ctx.R1, (ushort)ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495207;
            Funcs.sub_8084424(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495206)) { return; }
L23:
            Cycles += 4 + ROMFetch(2, 2, 2, 3, 2);
            // Copies the byte at base+1652 to record+126 through R4, then joins L26.
            ctx.R0 = 33797144;
            ctx.R0 = Word(ctx.R0, 411048064);
            ctx.R2 = 1652;
            {
                uint _a = ctx.R0, _b = ctx.R2, _r = _a + _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.R0 = Read8(ctx.R0, 3760119838);
            Write8(ctx.R4, (byte)ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L26;
L24:
            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // Entered from the loop when base+3 is nonzero. SaveDungeonState gets the word at
            // 33797148 and 18432, code 3 is written through the R13+12 pointer, and record+128
            // gets the word at base+1604. R4 still holds 33797144 from the loop, so Word(R4) gives
            // the base.
            ctx.R0 = 33797148;
            ctx.R0 = Word(ctx.R0, 29950409);
            ctx.R1 = 144;
            {
                uint _r = ctx.R1 << 7;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = (ctx.R1 & 0x2000000) != 0;
                ctx.R1 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495241;
            Funcs.SaveDungeonState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495240)) { return; }
            Cycles += 4 + ROMFetch(3, 1, 3, 3, 3);
            ctx.R0 = 3;
            ctx.R3 = Word(ctx.R13 + 12, 1178682945);
            Write16(ctx.R3, (ushort)ctx.R0);
            ctx.R1 = ctx.R8;
            ctx.R1 = ctx.R1 + 128;
            ctx.R0 = Word(ctx.R4, 423631168);
            ctx.R5 = 1604;
            {
                uint _a = ctx.R0, _b = ctx.R5, _r = _a + _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            ctx.R0 = Word(ctx.R0, 3758743561);
            Write32(ctx.R1, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L26;
// Code 2 is written, and R0 still holds 2 as the argument to sub_8084424.
L25:
            Cycles += 1 + ROMFetch(1, 0, 2, 1, 1);
            {
                uint _r = 2;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            ctx.R1 = Word(ctx.R13 + 12, 4030787648);
            Write16(ctx.R1, (ushort)ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495283;
            Funcs.sub_8084424(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495282)) { return; }
L26:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Every exit path runs CloseDungeonPaletteFile, sub_803E214, nullsub_56 and
            // CloseDungeonMapFile, then reads the outcome code back through R13+12.
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495287;
            Funcs.CloseDungeonPaletteFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495286)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495291;
            Funcs.sub_803E214(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495290)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495295;
            Funcs.nullsub_56(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495294)) { return; }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495299;
            Funcs.CloseDungeonMapFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495298)) { return; }
            Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
            // Signed halfword read of the code: CleanUpInventoryItems runs for 1, 4 and 2. Codes
            // 3, -1, -2 and any other value skip to L27.
            ctx.R2 = Word(ctx.R13 + 12, 1590714064);
            ctx.R3 = 0;
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 3489910787);
            {
                uint _a = ctx.R0, _b = 1, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint _a = ctx.R0, _b = 4, _r = _a - _b;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R0, _b = 2, _r = _a - _b;
                        ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L27;
                    }
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495321;
            Funcs.CleanUpInventoryItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495320)) { return; }
L27:
            Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
            // Second dispatch on the same code. 1, 2 and 4 call sub_8068BDC(1). -2 calls
            // sub_8068BDC(0). -1 calls sub_8068F28 and then sub_8068BDC(0). 3 and any other value
            // go straight to L29.
            ctx.R5 = Word(ctx.R13 + 12, 1579769385);
            ctx.R0 = 0;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 3490959379);
            {
                uint _a = ctx.R1, _b = 1, _r = _a - _b;
                ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // 0 - 2 gives 0xFFFFFFFE, the same bits as a sign-extended 65534, so the equality
                // test matches exactly. Adding 1 later gives 0xFFFFFFFF for -1.
                ctx.R0 = 2;
                ctx.R0 = 0 - ctx.R0;
                ctx.Z = ctx.R1 - ctx.R0 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R1 - 4 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 1;
                        ctx.Z = ctx.R1 - ctx.R0 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint _a = ctx.R1, _b = 2, _r = _a - _b;
                                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                            }
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L29;
                            }
                        }
                    }
                }
                // The value is read again and sorted: 1, 4 and 2 reach the sub_8068BDC(1) call,
                // and -2 and -1 go to L28.
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                ctx.R2 = Word(ctx.R13 + 12, 1590779601);
                ctx.R3 = 0;
                ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 3489910787);
                {
                    uint _a = ctx.R1, _b = 1, _r = _a - _b;
                    ctx.Z = _r == 0; ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _a = ctx.R1, _b = 4, _r = _a - _b;
                        ctx.Z = _r == 0; ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _a = ctx.R1, _b = 2, _r = _a - _b;
                            ctx.Z = _r == 0; ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L28;
                        }
                    }
                }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                uint _r = 1;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495377;
            Funcs.sub_8068BDC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495376)) { return; }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L29;
L28:
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Only -2 and -1 arrive here. -2 takes the sub_8068BDC(0) call directly, and -1 first
            // calls sub_8068F28.
            ctx.R0 = 2;
            ctx.R0 = 0 - ctx.R0;
            {
                uint _a = ctx.R1, _b = ctx.R0, _r = _a - _b;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0; ctx.C = _a >= _b;
                ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _r = 0;
                    ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                    ctx.R0 = _r;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134495393;
                Funcs.sub_8068BDC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495392)) { return; }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L29;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495399;
            Funcs.sub_8068F28(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495398)) { return; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495405;
            Funcs.sub_8068BDC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495404)) { return; }
L29:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495409;
            // After sub_800DB7C, the globals at 33797144 and 33797148 are reset to 0, so the base
            // published at entry is no longer available once the method ends.
            Funcs.sub_800DB7C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495408)) { return; }
            Cycles += 2 + ROMFetch(2, 3, 3, 2, 1);
            ctx.R0 = 33797144;
            {
                uint _r = 0;
                ctx.N = (_r >> 31) != 0; ctx.Z = _r == 0;
                ctx.R1 = _r;
            }
            Write32(ctx.R0, ctx.R1);
            ctx.R0 = 33797148;
            Write32(ctx.R0, ctx.R1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134495423;
            Funcs.nullsub_16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134495422)) { return; }
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // Epilogue: drops the 16 bytes of locals, pops the three saved words into R3–R5, moves
            // them back into R8–R10, and then pops R4–R7, undoing the two pushes in reverse.
            ctx.R13 = ctx.R13 + 16;
            uint _sp3 = ctx.R13;
            ctx.R3 = Read32(_sp3, 1184974497);
            ctx.R4 = Read32(_sp3 + 4, 1184974497);
            ctx.R5 = Read32(_sp3 + 8, 1184974497);
            Cycles -= SequentialSaving(_sp3, 3);
            ctx.R13 = _sp3 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint _sp4 = ctx.R13;
            ctx.R4 = Read32(_sp4, 1191200512);
            ctx.R5 = Read32(_sp4 + 4, 1191200512);
            ctx.R6 = Read32(_sp4 + 8, 1191200512);
            ctx.R7 = Read32(_sp4 + 12, 1191200512);
            Cycles -= SequentialSaving(_sp4, 4);
            ctx.R13 = _sp4 + 16;
            uint _sp5 = ctx.R13;
            // The last saved word, the entry R14, is popped into R0 as the jump target, and R13
            // returns to its value at entry.
            ctx.R0 = Read32(_sp5, 0);
            ctx.R13 = _sp5 + 4;
            uint _target = ctx.R0;
            Cycles += JumpCycles(_target, (_target & 1) != 0);
            // If the target with bit 0 cleared matches _bx, the method simply returns to its
            // caller. Otherwise, a target in 0x08042F6E..0x08043CD7 raises Recomp.JumpError, and
            // any other target is handed to Recomp.IndirectJump.
            if ((_target & ~1u) != _bx) {
                if ((_target & ~1u) is >= 0x08042F6E and < 0x08043CD8) {
                    throw Recomp.JumpError("RunDungeon_Async", 0x08043CCC, _target);
                }
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
