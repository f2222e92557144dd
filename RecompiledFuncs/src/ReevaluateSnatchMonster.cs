/*
 * Three routines run against the emulated CPU state in RecompContext. That state is registers
 * R0–R14, the N/Z/C/V flags, and memory reached through Write32, Word and Read8. Each routine
 * pushes its callee-saved registers and return link onto the emulated stack, charges cycles to
 * Scheduler, and lets pending events run whenever Cycles reaches NextEvent.
 * ReevaluateSnatchMonster scans twenty table entries and, on the first valid entity whose record
 * byte at offset 200 equals 3, stores that entity and one of its words. sub_806A390 adjusts flag
 * bits in four 8-byte slots and refreshes a byte in each through GetMoveBasePP. sub_806A3D4
 * formats a name with sprintf, opens it, copies a string out of its data with strcpy, then closes
 * it.
 */
namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes no register arguments. It returns after the first matching entity has been
        /// recorded, or after all twenty indices fail.
        /// </summary>
        public static void ReevaluateSnatchMonster(RecompContext ctx) {
            // sr is the caller's return address with bit 0 cleared. The epilogue compares the
            // popped link against it to decide whether a plain C# return is enough.
            uint sr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // The stack layout is R4, R5, R6 and then the link at ascending addresses. The
                // epilogue reads back from the same offsets, so the push order and the pop order
                // must stay matched.
                uint _sp = ctx.R13 - 16;
                Write32(_sp, ctx.R4);
                Write32(_sp + 4, ctx.R5);
                Write32(_sp + 8, ctx.R6);
                Write32(_sp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            }
            ctx.R13 = ctx.R13 - 16;
            // R5 is the loop index, starting at 0. R6 holds a fixed address whose word is the base
            // for every table access below.
            ctx.R5 = 0;
            ctx.R6 = 33797144;
            while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Entity pointer = Word(Word(R6) + 79308 + index*4). For index 2, the offset added
                // to the base is 79308 + 8 = 79316.
                ctx.R0 = Word(ctx.R6, 0x4A0E4A0E);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79308;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Word(ctx.R0, 0xF7DAF7DA);
                {
                    // Adding 0 copies R4 into R0 as the call argument. N and Z follow R4, while C
                    // and V come out false.
                    uint _tl = ctx.R4;
                    uint _tr = 0;
                    uint _tt = _tl + _tr;
                    ctx.N = (int)_tt < 0;
                    ctx.Z = _tt == 0;
                    ctx.C = _tt < _tl;
                    ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                    ctx.R0 = _tt;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 carries the resume address with bit 0 set. TryResumeAt receives the same
                // address with bit 0 cleared.
                ctx.R14 = 0x0806A351;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x0806A350)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts, because shifting left by 24 leaves zero
                // exactly when bits 0–7 are zero. A result of 0x100 therefore counts as not valid,
                // and the loop moves on to the next index.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // This reads the byte at offset 200 of the record pointed to by the word at
                    // entity+112. Only the value 3 leads to the store path.
                    ctx.R0 = Word(ctx.R4 + 112, 0x78007800);
                    ctx.R0 = ctx.R0 + 200;
                    ctx.R0 = Read8(ctx.R0, 0xD111D111);
                    {
                        uint res = ctx.R0 - 3;
                        ctx.Z = res == 0;
                    }
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 3, 2);
                        // The entity pointer is stored at Word(R6)+97072. Then the word at
                        // (Word(entity+112)+152) is copied to Word(R6)+97084, because R2 grows by
                        // 12 before being added.
                        ctx.R1 = Word(ctx.R6, 0x18881888);
                        ctx.R2 = 97072;
                        ctx.R0 = ctx.R1 + ctx.R2;
                        Write32(ctx.R0, ctx.R4);
                        ctx.R0 = Word(ctx.R4 + 112, 0x18891889);
                        ctx.R2 = ctx.R2 + 12;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        {
                            uint _tl = ctx.R0;
                            uint _tr = 152;
                            uint _tt = _tl + _tr;
                            ctx.N = (int)_tt < 0;
                            ctx.Z = _tt == 0;
                            ctx.C = _tt < _tl;
                            ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                            ctx.R0 = _tt;
                        }
                        ctx.R0 = Word(ctx.R0, 0xE009E009);
                        Write32(ctx.R1, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The break skips the index increment and the bound test, so at most one
                        // entity is ever stored per call.
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The index is compared with 19, and the loop stops only on signed greater-than (Z
                // clear and N equal to V). After 19, the difference is 0 so looping continues, and
                // after 20 it stops. Indices 0 through 19 are therefore all checked.
                ctx.R5 = ctx.R5 + 1;
                {
                    uint _tl = ctx.R5;
                    uint _tr = 19;
                    uint _tt = _tl - _tr;
                    ctx.N = (int)_tt < 0;
                    ctx.Z = _tt == 0;
                    ctx.C = _tl >= _tr;
                    ctx.V = ((int)((_tl ^ _tr) & (_tl ^ _tt))) < 0;
                }
                if (ctx.Z == false && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R4–R6 are restored from the three saved slots. The link is then popped separately
            // from the fourth slot through R0, which overwrites R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _sp = ctx.R13;
                ctx.R4 = Read32(_sp, 0x47004700);
                ctx.R5 = Read32(_sp + 4, 0x47004700);
                ctx.R6 = Read32(_sp + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3);
            }
            ctx.R13 = ctx.R13 + 12;
            {
                ctx.R0 = Read32(ctx.R13, 0xB5F0B5F0);
                ctx.R13 = ctx.R13 + 4;
                uint _link = ctx.R0;
                uint _t = _link & ~1u;
                Scheduler.Cycles += CPUTiming.JumpCycles(_link, (_link & 1u) != 0);
                // When the popped target matches the entry return address, the C# method simply
                // returns. A target inside this routine's own range raises JumpError, and any
                // other target is dispatched through IndirectJump.
                if (_t != sr) {
                    if (_t >= 0x0806A33A && _t < 0x0806A390)
                        throw Recomp.JumpError("ReevaluateSnatchMonster", 0x0806A38E, _link);
                    Recomp.IndirectJump(ctx, _link);
                }
            }
        }
        /// <summary>
        /// Takes a pointer in R0 whose word at offset 112 locates the record that holds the slots.
        /// </summary>
        public static void sub_806A390(RecompContext ctx) {
            uint sr = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13 - 20;
                Write32(_sp, ctx.R4);
                Write32(_sp + 4, ctx.R5);
                Write32(_sp + 8, ctx.R6);
                Write32(_sp + 12, ctx.R7);
                Write32(_sp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            // The slot array begins at that record plus 140<<1 = 280. Slots therefore sit at
            // offsets 280, 288, 296 and 304.
            ctx.R0 = Word(ctx.R0 + 112, 0x218C218C);
            ctx.R7 = 0;
            ctx.R1 = 140;
            ctx.R1 = ctx.R1 << 1;
            ctx.R4 = ctx.R0 + ctx.R1;
            // R5 advances in step with R4, so the argument passed to GetMoveBasePP is always the
            // base of the current slot.
            ctx.R5 = ctx.R4;
            // R6 counts down from 3 and the loop exits once it goes negative. It takes the values
            // 3, 2, 1 and 0 before the exit, which makes four passes.
            ctx.R6 = 3;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // A slot is touched only when bit 0 of its first byte is set. Otherwise only the
                // cycle charge and the pointer advance happen.
                ctx.R1 = Read8(ctx.R4, 0x40084008);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                    // For the byte at slot+1, masking with 247 clears bit 3, masking with 239
                    // clears bit 4, and OR with 4 sets bit 2. For example, 0x18 becomes 0x04.
                    ctx.R1 = Read8(ctx.R4 + 1, 0x40084008);
                    ctx.R0 = 247;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 239;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 4;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write8(ctx.R4 + 1, (byte)ctx.R0);
                    {
                        uint _tl = ctx.R5;
                        uint _tr = 0;
                        uint _tt = _tl + _tr;
                        ctx.N = (int)_tt < 0;
                        ctx.Z = _tt == 0;
                        ctx.C = _tt < _tl;
                        ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                        ctx.R0 = _tt;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806A3C1;
                    Funcs.GetMoveBasePP(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x0806A3C0)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // Only the low byte of GetMoveBasePP's result is kept, written at slot+4.
                    Write8(ctx.R4 + 4, (byte)ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 8;
                ctx.R5 = ctx.R5 + 8;
                // After the decrement, N differs from V exactly when R6 is signed negative. That
                // happens first after the pass that started with R6 = 0.
                ctx.R6 = ctx.R6 - 1;
                {
                    uint _tl = ctx.R6;
                    uint _tr = 0;
                    uint _tt = _tl - _tr;
                    ctx.N = (int)_tt < 0;
                    ctx.Z = _tt == 0;
                    ctx.C = _tl >= _tr;
                    ctx.V = ((int)((_tl ^ _tr) & (_tl ^ _tt))) < 0;
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint _sp = ctx.R13;
                ctx.R4 = Read32(_sp, 0x47004700);
                ctx.R5 = Read32(_sp + 4, 0x47004700);
                ctx.R6 = Read32(_sp + 8, 0x47004700);
                ctx.R7 = Read32(_sp + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            {
                // Same exit scheme as above, with this routine's own address range guarding
                // against branches back into itself.
                ctx.R0 = Read32(ctx.R13, 0x00000000);
                ctx.R13 = ctx.R13 + 4;
                uint _link = ctx.R0;
                uint _t = _link & ~1u;
                Scheduler.Cycles += CPUTiming.JumpCycles(_link, (_link & 1u) != 0);
                if (_t != sr) {
                    if (_t >= 0x0806A392 && _t < 0x0806A3D2)
                        throw Recomp.JumpError("sub_806A390", 0x0806A3D0, _link);
                    Recomp.IndirectJump(ctx, _link);
                }
            }
        }
        /// <summary>
        /// Inputs are R0 (destination for the copied string), R1 (a value whose low 16 bits are
        /// used signed), R2 (an index into 4-byte entries) and R3 (whose low byte selects the
        /// format).
        /// </summary>
        public static void sub_806A3D4(RecompContext ctx) {
            uint sr = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint _sp = ctx.R13 - 20;
                Write32(_sp, ctx.R4);
                Write32(_sp + 4, ctx.R5);
                Write32(_sp + 8, ctx.R6);
                Write32(_sp + 12, ctx.R7);
                Write32(_sp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            // Twelve extra bytes are reserved below the pushed registers as a local buffer at R13.
            // sprintf fills this buffer and OpenFileAndGetFileDataPtr reads it.
            ctx.R13 = ctx.R13 - 12;
            ctx.R7 = ctx.R0;
            ctx.R6 = ctx.R2;
            ctx.R1 = ctx.R1 << 16;
            // Shifting left and then arithmetically right by 16 sign-extends the low half. For
            // example, 0x0000FFF6 becomes −10.
            ctx.R5 = (uint)((int)ctx.R1 >> 16);
            // Only the low byte of R3 decides the branch. A nonzero byte selects the format
            // address 0x08106EA8, and zero selects 0x08106EB0.
            ctx.R3 = ctx.R3 << 24;
            ctx.Z = ctx.R3 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R4 = 0x08106EA8;
                {
                    // C and V come from moving R5 into R0. N and Z are then overwritten by loading
                    // 10 into R1, so after this pair the flags describe that constant.
                    uint _tl = ctx.R5;
                    uint _tr = 0;
                    uint _tt = _tl + _tr;
                    ctx.C = _tt < _tl;
                    ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                    ctx.R0 = _tt;
                }
                {
                    uint _tr = 10;
                    ctx.N = (int)_tr < 0;
                    ctx.Z = _tr == 0;
                    ctx.R1 = _tr;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806A3F1;
                // __divsi3 divides R0 by R1 signed and leaves the quotient in R0. For R5 = 123
                // that quotient is 12.
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x0806A3F0)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                // The quotient is sign-extended to 16 bits and passed as sprintf's third argument,
                // alongside the buffer in R0 and the format in R1.
                ctx.R2 = ctx.R2 << 16;
                ctx.R2 = (uint)((int)ctx.R2 >> 16);
                ctx.R0 = ctx.R13;
                {
                    uint _tl = ctx.R4;
                    uint _tr = 0;
                    uint _tt = _tl + _tr;
                    ctx.N = (int)_tt < 0;
                    ctx.Z = _tt == 0;
                    ctx.C = _tt < _tl;
                    ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                    ctx.R1 = _tt;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806A3FF;
                Funcs.sprintf(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x0806A3FE)) return;
                }
                // Both charges are cycle accounting only; no register changes here.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // This branch repeats the same division and formatting steps as the one above,
                // differing only in the format address.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R4 = 0x08106EB0;
                {
                    uint _tl = ctx.R5;
                    uint _tr = 0;
                    uint _tt = _tl + _tr;
                    ctx.C = _tt < _tl;
                    ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                    ctx.R0 = _tt;
                }
                {
                    uint _tr = 10;
                    ctx.N = (int)_tr < 0;
                    ctx.Z = _tr == 0;
                    ctx.R1 = _tr;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806A40F;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x0806A40E)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 << 16;
                ctx.R2 = (uint)((int)ctx.R2 >> 16);
                ctx.R0 = ctx.R13;
                {
                    uint _tl = ctx.R4;
                    uint _tr = 0;
                    uint _tt = _tl + _tr;
                    ctx.N = (int)_tt < 0;
                    ctx.Z = _tt == 0;
                    ctx.C = _tt < _tl;
                    ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                    ctx.R1 = _tt;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806A41D;
                Funcs.sprintf(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x0806A41C)) return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // The file call takes the formatted buffer in R0 and the constant 0x083B0000 in R1.
            ctx.R1 = 0x083B0000;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806A425;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x0806A424)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 keeps the returned data pointer across __modsi3 and strcpy, so that CloseFile can
            // receive it at the end.
            ctx.R4 = ctx.R0;
            {
                uint _tl = ctx.R5;
                uint _tr = 0;
                uint _tt = _tl + _tr;
                ctx.C = _tt < _tl;
                ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                ctx.R0 = _tt;
            }
            {
                uint _tr = 10;
                ctx.N = (int)_tr < 0;
                ctx.Z = _tr == 0;
                ctx.R1 = _tr;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806A42F;
            // __modsi3 leaves the signed remainder of R5 divided by 10. For R5 = 123 this is 3,
            // and for −123 it is −3.
            Funcs.__modsi3(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x0806A42E)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
            // Shifting left 16 and then arithmetically right 12 sign-extends the remainder and
            // multiplies it by 16. With R5 = 123 and R6 = 2, the address becomes Word(R4+4) + 48 +
            // 8, and the word read there is the source string.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = Word(ctx.R4 + 4, 0x18401840);
            ctx.R0 = (uint)((int)ctx.R0 >> 12);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R6 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Word(ctx.R0, 0xF048F048);
            {
                uint _tl = ctx.R7;
                uint _tr = 0;
                uint _tt = _tl + _tr;
                ctx.N = (int)_tt < 0;
                ctx.Z = _tt == 0;
                ctx.C = _tt < _tl;
                ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                ctx.R0 = _tt;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806A443;
            // strcpy copies from the loaded pointer in R1 into the caller's buffer saved in R7.
            // This must happen before CloseFile because the source lies in the file's data.
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x0806A442)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _tl = ctx.R4;
                uint _tr = 0;
                uint _tt = _tl + _tr;
                ctx.N = (int)_tt < 0;
                ctx.Z = _tt == 0;
                ctx.C = _tt < _tl;
                ctx.V = ((int)((_tl ^ _tt) & (_tr ^ _tt))) < 0;
                ctx.R0 = _tt;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0806A449;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x0806A448)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The 12-byte buffer is released first so that the pops read the four saved registers
            // and the link at their pushed offsets.
            ctx.R13 = ctx.R13 + 12;
            {
                uint _sp = ctx.R13;
                ctx.R4 = Read32(_sp, 0x47004700);
                ctx.R5 = Read32(_sp + 4, 0x47004700);
                ctx.R6 = Read32(_sp + 8, 0x47004700);
                ctx.R7 = Read32(_sp + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            {
                ctx.R0 = Read32(ctx.R13, 0x6EB06EB0);
                ctx.R13 = ctx.R13 + 4;
                uint _link = ctx.R0;
                uint _t = _link & ~1u;
                Scheduler.Cycles += CPUTiming.JumpCycles(_link, (_link & 1u) != 0);
                // A link equal to the entry return address ends the method normally. A link inside
                // this routine raises JumpError, and any other link goes through IndirectJump.
                if (_t != sr) {
                    if (_t >= 0x0806A3D6 && _t < 0x0806A458)
                        throw Recomp.JumpError("sub_806A3D4", 0x0806A44E, _link);
                    Recomp.IndirectJump(ctx, _link);
                }
            }
        }
    }
}
