/*
 * Tests whether a square region can be swept step by step away from a point of the structure
 * passed in R0 without leaving that structure's bounds. The method returns 1 in R0 as soon as
 * sub_80AA2BC reports 3, and 0 otherwise. SetVecFromDirectionSpeed turns the sign-extended byte in
 * R1 into a step pair, and two shifted points go to a first sub_80AA2BC test. If that test fails,
 * the method builds a square 1536 units wide and moves it by the step pair through up to three
 * counted phases, with per-direction limits read from three tables. Each phase checks the square
 * against four bound fields, then calls sub_80AA2BC again. All working values live in a 64-byte
 * frame on the emulated stack, above which R4–R7, LR and R8–R10 are saved.
 */
using System;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void sub_80AA3F8(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // return address against it to choose between a plain C# return and an indirect jump.
            uint fnAddr = ctx.R14 & ~1u;
            // Cycle cost of the prologue is charged up front, and pending scheduler events are
            // serviced once the counter reaches NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Emulated push of R4–R7 and LR: five words below SP with R4 at the lowest
                // address, and SP lowered by 20 only after all stores.
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 20, ctx.R4);
                Memory.Write32(_sp - 16, ctx.R5);
                Memory.Write32(_sp - 12, ctx.R6);
                Memory.Write32(_sp - 8, ctx.R7);
                Memory.Write32(_sp - 4, ctx.R14);
                // Consecutive stores cost less than separate ones, so the saving CPUTiming reports
                // for five sequential words is taken back off the counter.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 20, 5);
                ctx.R13 = _sp - 20;
            }
            // R8–R10 cannot be pushed directly, so they are copied into R5–R7 and pushed as a
            // second group of three; the epilogue pops them back through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 12, ctx.R5);
                Memory.Write32(_sp - 8, ctx.R6);
                Memory.Write32(_sp - 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp - 12, 3);
                ctx.R13 = _sp - 12;
            }
            // Reserves the 64-byte scratch frame: sp+0/4 step pair, sp+8..20 two shifted points,
            // sp+24..36 the moving square's two corners, sp+40 the direction byte, sp+44/48 scaled
            // offsets, sp+52/56/60 three phase limits.
            ctx.R13 -= 64;
            {
                // Copies the incoming pointer into R6, which this method never reassigns; every
                // later field access goes through R6. Only the V flag of this add is modeled.
                uint _lhs = ctx.R0;
                uint _rhs = 0;
                uint _res = _lhs + _rhs;
                ctx.V = (~(_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                ctx.R6 = _res;
            }
            // Shifting left then arithmetically right by 24 sign-extends the low byte, for example
            // 0x1F0 keeps 0xF0 and becomes -16.
            ctx.R1 <<= 24;
            ctx.R1 = unchecked((uint)((int)ctx.R1 >> 24));
            // Stored in the frame because R1 is overwritten by the calls below; it is read back
            // later as the index into the limit tables.
            Memory.Write32(ctx.R13 + 40, ctx.R1);
            // R2 becomes 256 (128 shifted left once), the third argument to
            // SetVecFromDirectionSpeed; N, Z and C follow the shift.
            ctx.R2 = (uint)128;
            {
                uint _res = ctx.R2 << 1;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.C = ((ctx.R2 >> 31) & 1) != 0;
                ctx.R2 = _res;
            }
            // The frame base is passed in R0; after the call the two words at sp+0 and sp+4 are
            // read back as the step pair.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR gets the odd call-site value with the Thumb bit set, and TryResumeAt gets the
            // same value minus one.
            ctx.R14 = 134915095;
            SetVecFromDirectionSpeed(ctx);
            // While the runtime is unwinding and cannot resume at this call site, the method
            // leaves at once, so neither the frame nor the saved registers are restored here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915094)) {
                return;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(14, 4, 9, 1, 5);
            // R4 and R5 hold the step pair for the rest of the method; each advance of the square
            // adds them to its corners.
            ctx.R4 = Loads.Word(ctx.R13, 547496098);
            ctx.R5 = Loads.Word(ctx.R13 + 4, 4194368);
            // 162 shifted left once is offset 324; R9 keeps that field's address for reuse when
            // the square is built.
            ctx.R0 = (uint)162;
            ctx.R0 <<= 1;
            ctx.R0 += ctx.R6;
            ctx.R9 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R0, 2416087042);
            ctx.R0 += ctx.R4;
            // sp+8 gets the word at R6+324 plus the first step value.
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            // 164 shifted left once is offset 328; R10 keeps that field's address, and sp+12 gets
            // its word plus the second step value.
            ctx.R1 = (uint)164;
            ctx.R1 <<= 1;
            ctx.R1 += ctx.R6;
            ctx.R10 = ctx.R1;
            ctx.R0 = Loads.Word(ctx.R1, 2852301314);
            ctx.R0 += ctx.R5;
            ctx.R2 = ctx.R13 + 8;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            // Offsets 332 and then 336 (332 plus 4) give a second point, shifted by the same step
            // pair, into sp+16 and sp+20.
            ctx.R1 = (uint)166;
            ctx.R1 <<= 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 2416218116);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            ctx.R1 += 4;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 2869209860);
            ctx.R0 += ctx.R5;
            ctx.R3 = ctx.R13 + 16;
            Memory.Write32(ctx.R3 + 4, ctx.R0);
            {
                // R0 is the structure pointer for sub_80AA2BC. R2 (sp+8) and R3 (sp+16) were
                // already set as pointers to the two shifted points.
                uint _lhs = ctx.R6;
                uint _rhs = 0;
                uint _res = _lhs + _rhs;
                ctx.C = _res < _lhs;
                ctx.V = (~(_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                ctx.R0 = _res;
            }
            // First test uses mode value 12, the same value used by the first sweep phase; phases
            // two and three pass 4.
            ctx.R1 = (uint)12;
            {
                uint _res = ctx.R1;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.R1 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134915161;
            sub_80AA2BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915160)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A result of 3 means success with nothing more to do; any other value keeps R7 for
            // the phase decisions below and jumps to the sweep setup.
            ctx.R7 = ctx.R0;
            {
                uint _lhs = ctx.R7;
                uint _rhs = 3;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA400;
                }
            }
            // Shared success exit, reached from the first test and from every phase when
            // sub_80AA2BC returns 3; events are serviced before returning 1.
            loc_80AA4AE:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = (uint)1;
            {
                uint _res = ctx.R0;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.R0 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_80AA7A8;
            // Sweep setup: builds the square's first corner from two fields, a step-scaled offset
            // and a fixed bias.
            loc_80AA400:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);
            // Adds the sign bit before an arithmetic shift so the halving rounds toward zero: -7
            // becomes -6 and then -3, where a plain shift would give -4.
            ctx.R0 = Loads.Word(ctx.R6 + 12, 406853696);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 += ctx.R1;
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 1));
            // 128 shifted left twice is 512. R8 keeps it for the second coordinate, and it later
            // becomes the starting value of the phase counter.
            ctx.R2 = (uint)128;
            ctx.R2 <<= 2;
            ctx.R8 = ctx.R2;
            ctx.R0 += ctx.R8;
            // Multiply cost depends on the operand's value, so it is charged from R0 before the
            // product is formed; only the low 32 bits of the product are kept.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            {
                uint _lhs = ctx.R4;
                uint _rhs = ctx.R0;
                uint _res = _lhs * _rhs;
                ctx.R0 = _res;
            }
            {
                // Signed divide by 256 rounding toward zero: negative products get 255 added
                // before the shift, so -300000 becomes -299745 and shifts to -1171.
                uint _lhs = ctx.R0;
                uint _rhs = 0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 255;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 8));
            // Scaled offset along the first axis, for example step 300 with a halved field of 488
            // gives 300 times 1000 over 256 = 1171.
            Memory.Write32(ctx.R13 + 44, ctx.R0);
            // Same halve, add 512, multiply and divide-by-256 sequence for the second axis, using
            // the field at R6+16 and the second step value, stored at sp+48.
            ctx.R0 = Loads.Word(ctx.R6 + 16, 406853696);
            ctx.R1 = ctx.R0 >> 31;
            ctx.R0 += ctx.R1;
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 1));
            ctx.R0 += ctx.R8;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            {
                uint _lhs = ctx.R5;
                uint _rhs = ctx.R0;
                uint _res = _lhs * _rhs;
                ctx.R0 = _res;
            }
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 255;
                }
            }
            Scheduler.Cycles += 16 + CPUTiming.ROMFetch(14, 9, 15, 9, 10);
            ctx.R0 = unchecked((uint)((int)ctx.R0 >> 8));
            Memory.Write32(ctx.R13 + 48, ctx.R0);
            // First corner, first coordinate: the word at R6+324 (address kept in R9) plus the
            // field at R6+20 plus the scaled offset, less 768.
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R1, 406853696);
            ctx.R1 = Loads.Word(ctx.R6 + 20, 2584451595);
            ctx.R0 += ctx.R1;
            ctx.R2 = Loads.Word(ctx.R13 + 44, 1242843668);
            ctx.R0 += ctx.R2;
            // The -768 bias stays in R2 so the second coordinate can reuse it before R2 is
            // overwritten.
            ctx.R2 = unchecked((uint)-768);
            ctx.R0 += ctx.R2;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            // First corner, second coordinate: the word at R6+328 (address kept in R10) plus the
            // field at R6+24 plus the second scaled offset, less 768, stored at sp+28.
            ctx.R1 = ctx.R10;
            ctx.R0 = Loads.Word(ctx.R1, 406853696);
            ctx.R1 = Loads.Word(ctx.R6 + 24, 2567739660);
            ctx.R0 += ctx.R1;
            ctx.R1 = Loads.Word(ctx.R13 + 48, 411048064);
            ctx.R0 += ctx.R1;
            ctx.R0 += ctx.R2;
            ctx.R2 = ctx.R13 + 24;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            // 192 shifted left three times is 1536; the second corner at sp+32/36 is the first
            // corner plus 1536 on both coordinates.
            ctx.R1 = (uint)192;
            ctx.R1 <<= 3;
            ctx.R0 = Loads.Word(ctx.R13 + 24, 2416480264);
            ctx.R0 += ctx.R1;
            Memory.Write32(ctx.R13 + 32, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R2 + 4, 2869472008);
            ctx.R0 += ctx.R1;
            ctx.R3 = ctx.R13 + 32;
            Memory.Write32(ctx.R3 + 4, ctx.R0);
            // Word tables indexed by the sign-extended byte times 4; a byte of 0xFE indexes -2,
            // that is byte offset -8 from each base. The first table's entry is the phase-one
            // limit at sp+52.
            ctx.R0 = (uint)135364592;
            ctx.R9 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R13 + 40, 1149846665);
            ctx.R1 = ctx.R0 << 2;
            ctx.R9 += ctx.R1;
            ctx.R0 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R0, 1208502280);
            Memory.Write32(ctx.R13 + 52, ctx.R0);
            // Second table, 32 bytes above the first, gives the phase-two limit stored at sp+56.
            ctx.R0 = (uint)135364624;
            ctx.R0 = ctx.R1 + ctx.R0;
            ctx.R0 = Loads.Word(ctx.R0, 1208436743);
            Memory.Write32(ctx.R13 + 56, ctx.R0);
            // Third table, 32 bytes above the second, gives the phase-three limit stored at sp+60.
            ctx.R0 = (uint)135364656;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = Loads.Word(ctx.R1, 1187137218);
            Memory.Write32(ctx.R13 + 60, ctx.R1);
            // Registers are repurposed for the loops: R10 becomes the counter starting at 512, R9
            // points at the first corner (sp+24), R8 at the second (sp+32).
            ctx.R10 = ctx.R8;
            ctx.R9 = ctx.R2;
            ctx.R8 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Phase one is entered at its test, so a limit at or below 512 skips its body
            // entirely.
            goto loc_80AA55C;
            // Phase one body: events are serviced on each pass, then the square must lie inside
            // the four bound fields or the method returns 0.
            loc_80AA4EC:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Fails when the first corner's first coordinate is below the field at R6+40, using a
            // signed comparison.
            ctx.R1 = Loads.Word(ctx.R6 + 40, 1116226184);
            ctx.R0 = Loads.Word(ctx.R13 + 24, 3657488896);
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Fails when the second corner's first coordinate is at or above the field at R6+48.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R6 + 48, 1116226184);
            ctx.R0 = Loads.Word(ctx.R13 + 32, 3674266368);
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Fails when the first corner's second coordinate is below the field at R6+44.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R6 + 44, 1750100048);
            ctx.R2 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R2 + 4, 3657488896);
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Fails when the second corner's second coordinate is at or above the field at R6+52.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            ctx.R1 = Loads.Word(ctx.R6 + 52, 1750100048);
            ctx.R2 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R2 + 4, 3674266368);
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Square still in bounds: sub_80AA2BC is called with the structure, mode 12 and the
            // two corner pointers.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            {
                uint _lhs = ctx.R6;
                uint _rhs = 0;
                uint _res = _lhs + _rhs;
                ctx.C = _res < _lhs;
                ctx.V = (~(_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                ctx.R0 = _res;
            }
            ctx.R1 = (uint)12;
            {
                uint _res = ctx.R1;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.R1 = _res;
            }
            ctx.R2 = ctx.R9;
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134915389;
            sub_80AA2BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915388)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A result of 3 ends the method with 1; any other value moves the square on.
            ctx.R7 = ctx.R0;
            {
                uint _lhs = ctx.R7;
                uint _rhs = 3;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA4AE;
                }
            }
            // Advances both corners by the step pair, writing through R9 and R8, which alias sp+24
            // and sp+32.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 4, 7, 1, 3);
            ctx.R0 = Loads.Word(ctx.R13 + 24, 2416349190);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R1 + 4, 1615355976);
            ctx.R0 += ctx.R5;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 32, 2416480264);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 32, ctx.R0);
            ctx.R2 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1615880272);
            ctx.R0 += ctx.R5;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            {
                // A result of 6 leaves phase one for phase two without adding to the counter, so
                // phase two resumes from the current count.
                uint _lhs = ctx.R7;
                uint _rhs = 6;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA7E0;
                }
            }
            // Counter grows by 256 per pass.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)128;
            ctx.R0 <<= 1;
            ctx.R10 += ctx.R0;
            // Phase one loops while the signed counter is below its limit: a limit of 1024 runs
            // the body at 512 and at 768, two passes.
            loc_80AA55C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 52, 3687504842);
            {
                uint _lhs = ctx.R10;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA4EC;
                }
            }
            // When the phase-one limit is reached, only a last result of 6 continues to phase two;
            // anything else returns 0. With no pass run, R7 still holds the first test's result.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = ctx.R7;
                uint _rhs = 6;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Phase two keeps the counter from phase one and checks it against the limit at sp+56;
            // if it is already reached the body is skipped.
            loc_80AA7E0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 56, 3660700209);
            {
                uint _lhs = ctx.R10;
                uint _rhs = ctx.R2;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA846;
                }
            }
            // Phase two body: same four bound checks as phase one, written with the branch sense
            // reversed, then a call in mode 4.
            loc_80AA7E6:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = Loads.Word(ctx.R13 + 24, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 40, 3680951142);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                }
            }
            ctx.R1 = Loads.Word(ctx.R13 + 32, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 48, 3663911522);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                }
            }
            ctx.R0 = ctx.R9;
            ctx.R1 = Loads.Word(ctx.R0 + 4, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 44, 3680361309);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                }
            }
            ctx.R2 = ctx.R8;
            ctx.R1 = Loads.Word(ctx.R2 + 4, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 52, 3663256152);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                }
            }
            {
                uint _lhs = ctx.R6;
                uint _rhs = 0;
                uint _res = _lhs + _rhs;
                ctx.C = _res < _lhs;
                ctx.V = (~(_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                ctx.R0 = _res;
            }
            ctx.R1 = (uint)4;
            {
                uint _res = ctx.R1;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.R1 = _res;
            }
            ctx.R2 = ctx.R9;
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134915497;
            sub_80AA2BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915496)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A result of 3 returns 1; otherwise the square is advanced.
            ctx.R7 = ctx.R0;
            {
                uint _lhs = ctx.R7;
                uint _rhs = 3;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA847;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA4AE;
                }
            }
            // Same corner advance as in phase one.
            loc_80AA847:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 4, 7, 1, 3);
            ctx.R0 = Loads.Word(ctx.R13 + 24, 2416349190);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R1 + 4, 1615355976);
            ctx.R0 += ctx.R5;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 32, 2416480264);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 32, ctx.R0);
            ctx.R2 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1615880272);
            ctx.R0 += ctx.R5;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            {
                // In phase two any result other than 6 jumps straight to phase three; the counter
                // is not advanced.
                uint _lhs = ctx.R7;
                uint _rhs = 6;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA87E;
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                }
            }
            // With result 6 the counter grows by 256, and the body repeats while it stays below
            // the phase-two limit.
            ctx.R0 = (uint)128;
            ctx.R0 <<= 1;
            ctx.R10 += ctx.R0;
            ctx.R1 = Loads.Word(ctx.R13 + 56, 3687701453);
            {
                uint _lhs = ctx.R10;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA7E6;
                }
            }
            // Reached after phase two with result 6 in R7; that case returns 0, and any other
            // value falls through to phase three.
            loc_80AA846:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = ctx.R7;
                uint _rhs = 6;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Phase three restarts the counter at 0 against the limit at sp+60; a limit of 0 or
            // below returns 0 without running the body.
            loc_80AA87E:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = (uint)0;
            ctx.R10 = ctx.R2;
            ctx.R0 = Loads.Word(ctx.R13 + 60, 3660700209);
            {
                uint _lhs = ctx.R10;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Phase three body: events, the same four bound checks, then sub_80AA2BC in mode 4.
            loc_80AA8C0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = Loads.Word(ctx.R13 + 24, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 40, 3677215533);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                }
            }
            ctx.R1 = Loads.Word(ctx.R13 + 32, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 48, 3660175913);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                }
            }
            ctx.R2 = ctx.R9;
            ctx.R1 = Loads.Word(ctx.R2 + 4, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 44, 3676625700);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                }
            }
            ctx.R0 = ctx.R8;
            ctx.R1 = Loads.Word(ctx.R0 + 4, 1115767425);
            ctx.R0 = Loads.Word(ctx.R6 + 52, 3659520543);
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                }
            }
            {
                uint _lhs = ctx.R6;
                uint _rhs = 0;
                uint _res = _lhs + _rhs;
                ctx.C = _res < _lhs;
                ctx.V = (~(_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                ctx.R0 = _res;
            }
            ctx.R1 = (uint)4;
            {
                uint _res = ctx.R1;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.R1 = _res;
            }
            ctx.R2 = ctx.R9;
            ctx.R3 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134915611;
            sub_80AA2BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915610)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A result of 3 returns 1 here as well.
            ctx.R7 = ctx.R0;
            {
                uint _lhs = ctx.R7;
                uint _rhs = 3;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8C4;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA4AE;
                }
            }
            // In phase three a result of 6 ends the sweep with 0, the reverse of its role in phase
            // two.
            loc_80AA8C4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _lhs = ctx.R7;
                uint _rhs = 6;
                uint _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8DE;
                }
            }
            // Otherwise the square moves by the step pair and the counter by 256; the body repeats
            // while the counter is below the phase-three limit, and once reached the method
            // returns 0.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 4, 8, 1, 4);
            ctx.R0 = Loads.Word(ctx.R13 + 24, 2416349190);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R1 + 4, 1615355976);
            ctx.R0 += ctx.R5;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 32, 2416480264);
            ctx.R0 += ctx.R4;
            Memory.Write32(ctx.R13 + 32, ctx.R0);
            ctx.R2 = ctx.R8;
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1615880272);
            ctx.R0 += ctx.R5;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            ctx.R0 = (uint)128;
            ctx.R0 <<= 1;
            ctx.R10 += ctx.R0;
            ctx.R1 = Loads.Word(ctx.R13 + 60, 3687701453);
            {
                uint _lhs = ctx.R10;
                uint _rhs = ctx.R1;
                uint _res = _lhs - _rhs;
                ctx.N = (int)(_res) < 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_80AA8C0;
                }
            }
            // Shared failure exit, reached from every failed bound check and from each phase end
            // that does not go on.
            loc_80AA8DE:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = (uint)0;
            {
                uint _res = ctx.R0;
                ctx.N = (_res & 0x80000000) != 0;
                ctx.Z = _res == 0;
                ctx.R0 = _res;
            }
            // Common epilogue for both results: releases the frame and restores registers in the
            // reverse order of the prologue.
            loc_80AA7A8:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 64;
            {
                // Pops the three words that held R8–R10 into R3–R5, then copies them back into the
                // high registers.
                uint _sp = ctx.R13;
                ctx.R3 = Memory.Read32(_sp + 0, 1184974497);
                ctx.R4 = Memory.Read32(_sp + 4, 1184974497);
                ctx.R5 = Memory.Read32(_sp + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp + 0, 3);
                ctx.R13 = _sp + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                // Restores R4–R7 from the first group pushed on entry.
                uint _sp = ctx.R13;
                ctx.R4 = Memory.Read32(_sp + 0, 1191724808);
                ctx.R5 = Memory.Read32(_sp + 4, 1191724808);
                ctx.R6 = Memory.Read32(_sp + 8, 1191724808);
                ctx.R7 = Memory.Read32(_sp + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp + 0, 4);
                ctx.R13 = _sp + 16;
            }
            {
                // The saved LR is popped into R1, not straight into PC, and is used as the branch
                // target below.
                uint _sp = ctx.R13;
                ctx.R1 = Memory.Read32(_sp + 0, 3037771024);
                ctx.R13 = _sp + 4;
            }
            {
                // The branch is charged its cost. A target matching the entry return address
                // returns normally. A target inside the 614-byte range starting at the constant
                // raises a jump error, and any other target goes to Recomp.IndirectJump.
                uint _t = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1) != 0);
                if ((_t & ~1u) != fnAddr) {
                    if ((_t & ~1u) - 134915066u < 614u) {
                        throw Recomp.JumpError("sub_80AA3F8", 134915678, _t);
                    }
                    Recomp.IndirectJump(ctx, _t);
                }
            }
        }
    }
}
}
