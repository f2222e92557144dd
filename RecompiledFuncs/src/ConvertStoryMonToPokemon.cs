/*
 * Three routines run against a shared register context (R0–R14 plus the N, Z, C and V flags),
 * emulated memory and a cycle scheduler. Each one adds fetch and access costs to Scheduler.Cycles
 * as it goes and services pending events whenever the count reaches Scheduler.NextEvent.
 * ConvertStoryMonToPokemon fills a destination record (R0) field by field from a source record
 * (R1), and hands some fields to InitBulkItem, SetDefaultIQSkills and InitZeroedPPPokemonMove.
 * TryAddPokemonToRecruited and sub_808D278 both take a byte from a table of 72-byte rows, test it
 * against a second byte table, then scan up to 413 entries of 88 bytes for a match found through
 * sub_80923D4; the first copies an 88-byte record into the matching entry, while the second only
 * returns the entry's address. Every routine saves R4–R7 and R14 on the emulated stack on entry
 * and restores them on exit. After each nested call, an unwind that cannot resume at that call's
 * return point makes the routine return at once.
 */
using LibRecomp;
using static RecompiledFuncs.Funcs;
using AGBModern;
using System.Runtime.CompilerServices;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Builds the destination record at R0 from the source record at R1. R5 holds the
            /// destination and R7 the source for the whole body, and R4 doubles as a zero register
            /// until the move loop takes it over.
            /// </summary>
            public static void ConvertStoryMonToPokemon(RecompContext ctx) {
                // Bit 0 of the link register only marks the instruction mode, so it is cleared
                // here before the comparison with the popped return address at exit.
                uint return_address = ctx.R14 & ~1u;
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(4, 2, 4, 15, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // old_ret_addr holds the incoming stack pointer, not a return address. The 20-byte
                // frame keeps R4–R7 at offsets 0–12 and R14 at 16, which is the order the exit
                // code pops them in.
                uint old_ret_addr = ctx.R13;
                ctx.R13 += unchecked((uint)-20);
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                // The five stores hit consecutive words, so the saving that CPUTiming reports for
                // sequential access is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                ctx.R13 = old_ret_addr - 20;
                ctx.R5 = ctx.R0;
                ctx.R7 = ctx.R1;
                // R4 = 0 supplies the zero byte for dest+2 and, after InitBulkItem returns, for
                // dest+36, dest+12 and dest+16.
                ctx.R4 = 0u;
                ctx.R0 = 1;
                // Halfword 1 goes to dest+0 and a zero byte to dest+2.
                Memory.Write16(ctx.R5 + 0, (ushort)ctx.R0);
                Memory.Write8(ctx.R5 + 2, (byte)ctx.R4);
                ctx.R0 = Loads.Halfword(ctx.R7 + 22, 2327349944u);
                // Write8 keeps only the low byte of the loaded halfword. For example, 0x0123 read
                // from source+22 is stored as 0x23 at dest+3. The same narrowing applies to the
                // four bytes written at dest+24 through dest+27 from source+26, +28, +30 and +32.
                Memory.Write8(ctx.R5 + 3, (byte)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R7 + 20, 2339933048u);
                Memory.Write16(ctx.R5 + 22, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R7 + 26, 2344127416u);
                Memory.Write8(ctx.R5 + 24, (byte)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R7 + 28, 2348321784u);
                Memory.Write8(ctx.R5 + 25, (byte)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R7 + 30, 2352516152u);
                Memory.Write8(ctx.R5 + 26, (byte)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R7 + 32, 2293795000u);
                Memory.Write8(ctx.R5 + 27, (byte)ctx.R0);
                // The halfword at source+4 is copied whole to dest+8.
                ctx.R0 = Loads.Halfword(ctx.R7 + 4, 472390696u);
                Memory.Write16(ctx.R5 + 8, (ushort)ctx.R0);
                // InitBulkItem gets dest+40 as its first argument. The flag block models the add
                // that computes it: V is set when both operands share a sign that the result does
                // not.
                ctx.R0 = ctx.R5;
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = 40;
                    uint _cmp_res = _cmp_lhs + _cmp_rhs;
                    ctx.N = (int)_cmp_res < 0;
                    ctx.Z = _cmp_res == 0;
                    ctx.C = _cmp_res < _cmp_lhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                    ctx.R0 = _cmp_res;
                }
                // The second argument is the byte at source+6.
                ctx.R1 = Memory.Read8(ctx.R7 + 6, 4241030344u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the odd-valued resume address, and TryResumeAt gets the same address
                // with bit 0 clear (134795641 against 134795640).
                ctx.R14 = 134795641u;
                Funcs.InitBulkItem(ctx);
                // If an unwind is under way and cannot resume here, the method returns at once
                // without restoring R4–R7 or popping its frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795640u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 7, 1);
                // Word at source+36 goes to dest+28.
                ctx.R0 = Loads.Word(ctx.R7 + 36, 472390696u);
                Memory.Write32(ctx.R5 + 28, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 36;
                // R4 is read as zero again here, so this step relies on InitBulkItem keeping R4,
                // as each routine in this file does by saving and restoring it.
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                // Halfword at source+24 goes to dest+20, and word at source+8 goes to dest+4.
                ctx.R0 = Loads.Halfword(ctx.R7 + 24, 1756915896u);
                Memory.Write16(ctx.R5 + 20, (ushort)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R7 + 8, 1932292908u);
                Memory.Write32(ctx.R5 + 4, ctx.R0);
                Memory.Write8(ctx.R5 + 12, (byte)ctx.R4);
                Memory.Write8(ctx.R5 + 16, (byte)ctx.R4);
                // SetDefaultIQSkills receives dest+32 in R0 and 0 in R1.
                ctx.R0 = ctx.R5;
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = 32;
                    uint _cmp_res = _cmp_lhs + _cmp_rhs;
                    ctx.C = _cmp_res < _cmp_lhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                    ctx.R0 = _cmp_res;
                }
                ctx.R1 = 0;
                {
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134795673u;
                Funcs.SetDefaultIQSkills(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795672u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Four move slots are handled here. R6 counts 0 through 3, R4 walks dest+44, +52,
                // +60 and +68 in steps of 8, and each source halfword is read at source+12 + 2*R6,
                // that is +12, +14, +16 and +18.
                ctx.R6 = 0u;
                ctx.R4 = ctx.R5;
                ctx.R4 = ctx.R4 + 44;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = ctx.R6 << 1;
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 + 12;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Loads.Halfword(ctx.R0 + 0, 3489910787u);
                    {
                        ctx.Z = ctx.R1 == 0;
                    }
                    // A zero halfword skips the call and jumps to L0, which stores that zero as
                    // the slot's first byte.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // For a non-zero halfword, InitZeroedPPPokemonMove is called with the slot
                    // address in R0 (R4 plus 0) and R1 set to 0.
                    ctx.R0 = ctx.R4;
                    ctx.R1 = 0;
                    {
                        uint _cmp_lhs = ctx.R0;
                        uint _cmp_rhs = ctx.R1;
                        uint _cmp_res = _cmp_lhs + _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.C = _cmp_res < _cmp_lhs;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                        ctx.R0 = _cmp_res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134795699u;
                    Funcs.InitZeroedPPPokemonMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795698u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                    L0:
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // R1 is zero on this path, so only the slot's first byte is cleared.
                    Memory.Write8(ctx.R4 + 0, (byte)ctx.R1);
                    L1:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 8;
                    ctx.R6 = ctx.R6 + 1;
                    {
                        uint _cmp_lhs = ctx.R6;
                        uint _cmp_rhs = 3;
                        uint _cmp_res = _cmp_lhs - _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 0, 0, 1);
                // Copies 10 bytes, one per pass, from the buffer whose address is the word at
                // source+0 into dest+76 through dest+85. R2 and R3 are set once, outside the loop.
                ctx.R6 = 0u;
                ctx.R3 = ctx.R5;
                ctx.R3 = ctx.R3 + 76;
                ctx.R2 = Loads.Word(ctx.R7 + 0, 428939665u);
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R3 + ctx.R6;
                    ctx.R1 = ctx.R2 + ctx.R6;
                    ctx.R1 = Memory.Read8(ctx.R1 + 0, 906049025u);
                    Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
                    ctx.R6 = ctx.R6 + 1;
                    {
                        // The loop continues while R6 <= 9, so offsets 0 through 9 are copied.
                        uint _cmp_lhs = ctx.R6;
                        uint _cmp_rhs = 9;
                        uint _cmp_res = _cmp_lhs - _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.C = _cmp_lhs >= _cmp_rhs;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4–R7 from the frame, then pops the saved R14 into R0, which overwrites
                // whatever R0 the loops left behind.
                ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16;
                ctx.R0 = Memory.Read32(ctx.R13 + 0, 0u);
                ctx.R13 = ctx.R13 + 4;
                // Charges the jump cost, passing whether bit 0 of the target is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // If the popped address matches the caller's, the method just returns. Any other
                // target inside 0x808D146–0x808D1DA raises JumpError, and targets outside that
                // range go through IndirectJump.
                if ((ctx.R0 & ~1u) != return_address) {
                    if ((ctx.R0 & ~1u) >= 0x808D146u && (ctx.R0 & ~1u) < 0x808D1DAu) {
                        throw Recomp.JumpError("ConvertStoryMonToPokemon", 134795736u, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Uses the record at R0 to find a table byte. If a second table has a non-zero entry
            /// for that byte, the method searches up to 413 entries of 88 bytes for the first one
            /// whose bit 0 is clear and whose sub_80923D4 result matches. On a match it copies the
            /// record into that entry and returns the entry address in R0; otherwise it returns 0.
            /// </summary>
            public static void TryAddPokemonToRecruited(RecompContext ctx) {
                uint return_address = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 4, 5, 4, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint old_ret_addr = ctx.R13;
                ctx.R13 += unchecked((uint)-20);
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                ctx.R13 = old_ret_addr - 20;
                // R8 is saved through R7 in a separate 4-byte slot below the 20-byte frame, and it
                // is popped first at exit.
                ctx.R7 = ctx.R8;
                ctx.R13 = ctx.R13 - 4;
                Memory.Write32(ctx.R13 + 0, ctx.R7);
                // R8 keeps the input record pointer across the memcpy, SetMonSeenFlag and
                // sub_80923D4 calls.
                ctx.R8 = ctx.R0;
                ctx.R2 = 8;
                // R1 is the signed halfword at record+8, used as a row index.
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1744988162u);
                // The word stored at fixed address 33747936 is the base of a table with 72-byte
                // rows.
                ctx.R0 = 33747936u;
                ctx.R2 = Loads.Word(ctx.R0 + 0, 406853696u);
                // The shifts compute (R1*8 + R1)*8 = R1*72. For example, index 2 gives (16 + 2)*8
                // = 144 bytes past the base.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                // R6 is the byte at offset 22 of that row, and it is the value the search later
                // matches against.
                ctx.R6 = Memory.Read8(ctx.R0 + 22, 1744857088u);
                // That byte indexes a byte array whose base is the word at 33797224. A zero entry
                // skips the search and returns 0.
                ctx.R0 = 33797224u;
                ctx.R0 = Loads.Word(ctx.R0 + 0, 2013296640u);
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R0 = Memory.Read8(ctx.R0 + 0, 3508195610u);
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = 0;
                    uint _cmp_res = _cmp_lhs - _cmp_rhs;
                    ctx.Z = _cmp_res == 0;
                    ctx.C = _cmp_lhs >= _cmp_rhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_res)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                // On the match path, R5 still holds 88*index from the loop, so the base plus R5 is
                // the matching entry. memcpy then copies 88 bytes from the input record (R1 = R8)
                // into it.
                L0:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Word(ctx.R7 + 0, 1178682945u);
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = ctx.R5;
                    uint _cmp_res = _cmp_lhs + _cmp_rhs;
                    ctx.C = _cmp_res < _cmp_lhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                    ctx.R0 = _cmp_res;
                }
                ctx.R1 = ctx.R8;
                ctx.R2 = 88;
                {
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134795801u;
                Funcs.memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795800u)) {
                    return;
                }
                // memcpy's return value is not used; the entry address is computed again from R7
                // and R5.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 5, 1, 3);
                ctx.R1 = Loads.Word(ctx.R7 + 0, 2282391562u);
                {
                    uint _cmp_lhs = ctx.R1;
                    uint _cmp_rhs = ctx.R5;
                    uint _cmp_res = _cmp_lhs + _cmp_rhs;
                    ctx.C = _cmp_res < _cmp_lhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                    ctx.R1 = _cmp_res;
                }
                // Clears bit 14 of the entry's first halfword. 49151 is 0xBFFF, so for example
                // 0x4001 becomes 0x0001.
                ctx.R2 = Loads.Halfword(ctx.R1 + 0, 1074806800u);
                ctx.R0 = 49151u;
                ctx.R0 = ctx.R0 & ctx.R2;
                Memory.Write16(ctx.R1 + 0, (ushort)ctx.R0);
                ctx.R1 = ctx.R8;
                ctx.R2 = 8;
                {
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                }
                // SetMonSeenFlag gets the signed halfword at record+8 in R0, read as register
                // offset R2 = 8 from R1.
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4282646339u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134795823u;
                Funcs.SetMonSeenFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795822u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The entry address is computed once more into R0 as the return value.
                ctx.R0 = Loads.Word(ctx.R7 + 0, 3759857690u);
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = ctx.R5;
                    uint _cmp_res = _cmp_lhs + _cmp_rhs;
                    ctx.N = (int)_cmp_res < 0;
                    ctx.Z = _cmp_res == 0;
                    ctx.C = _cmp_res < _cmp_lhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                    ctx.R0 = _cmp_res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
                L2:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R4 = 0u;
                ctx.R7 = 33797212u;
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 88;
                    ctx.R5 = ctx.R4;
                    // The multiply cost depends on the operand value, so it is charged from R5
                    // before the product is formed.
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                    ctx.R0 = ctx.R0 * ctx.R5;
                    ctx.R5 = ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R7 + 0, 2013362177u);
                    ctx.R0 = ctx.R5 + ctx.R0;
                    // Entries whose first byte has bit 0 set go straight to L4 without calling
                    // sub_80923D4.
                    ctx.R1 = Memory.Read8(ctx.R0 + 0, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        ctx.Z = ctx.R0 == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // sub_80923D4 receives the index in R0 and 0 in R1.
                    ctx.R0 = ctx.R4;
                    ctx.R1 = 0;
                    {
                        uint _cmp_lhs = ctx.R0;
                        uint _cmp_rhs = ctx.R1;
                        uint _cmp_res = _cmp_lhs + _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.C = _cmp_res < _cmp_lhs;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                        ctx.R0 = _cmp_res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134795863u;
                    Funcs.sub_80923D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795862u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low byte of the result is compared with R6. The left shift followed
                    // by an unsigned right shift by 24 zero-extends it, so 0x1234 becomes 0x34.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    {
                        uint _cmp_lhs = ctx.R0;
                        uint _cmp_rhs = ctx.R6;
                        uint _cmp_res = _cmp_lhs - _cmp_rhs;
                        ctx.Z = _cmp_res == 0;
                    }
                    // When they are equal, control leaves the loop for L0 with R5 still set for
                    // this entry.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    L4:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    // 206 << 1 = 412. With the "less or equal" test, the loop covers indices 0
                    // through 412, 413 entries in all, and then falls into L1.
                    ctx.R0 = 206;
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint _cmp_lhs = ctx.R4;
                        uint _cmp_rhs = ctx.R0;
                        uint _cmp_res = _cmp_lhs - _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.C = _cmp_lhs >= _cmp_rhs;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                // Reached when the check byte was zero or no entry matched; the method returns 0
                // in R0.
                L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0;
                {
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                // At exit, the saved R8 is popped through R3 first, then R4–R7, then the saved R14
                // into R1, so R0 keeps the return value.
                L3:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                ctx.R3 = Memory.Read32(ctx.R13 + 0, 3169893616u);
                ctx.R13 = ctx.R13 + 4;
                ctx.R8 = ctx.R3;
                ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16;
                ctx.R1 = Memory.Read32(ctx.R13 + 0, 3025974364u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // Same return check as above, but against the range 0x808D1DE–0x808D278.
                if ((ctx.R1 & ~1u) != return_address) {
                    if ((ctx.R1 & ~1u) >= 0x808D1DEu && (ctx.R1 & ~1u) < 0x808D278u) {
                        throw Recomp.JumpError("TryAddPokemonToRecruited", 134795890u, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }

            /// <summary>
            /// Runs the same lookup and search as TryAddPokemonToRecruited, but the row index
            /// arrives directly in R0 and nothing is copied. Returns the address of the first
            /// matching entry, or 0. R8 is not used, so only the 20-byte frame is pushed.
            /// </summary>
            public static void sub_808D278(RecompContext ctx) {
                uint return_address = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 3, 4, 3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint old_ret_addr = ctx.R13;
                ctx.R13 += unchecked((uint)-20);
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                ctx.R13 = old_ret_addr - 20;
                // Sign-extends the low 16 bits of R0 before the *72 row computation. For example,
                // 0x0001FFFF becomes 0xFFFFFFFF, which is -1.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = 33747936u;
                ctx.R2 = Loads.Word(ctx.R1 + 0, 403249161u);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + ctx.R2;
                // R6 is the byte at offset 22 of row R0*72; a zero entry for it in the array at
                // 33797224 sends control to L1 and a result of 0.
                ctx.R6 = Memory.Read8(ctx.R1 + 22, 1744857088u);
                ctx.R0 = 33797224u;
                ctx.R0 = Loads.Word(ctx.R0 + 0, 2013296640u);
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R0 = Memory.Read8(ctx.R0 + 0, 3507015944u);
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = 0;
                    uint _cmp_res = _cmp_lhs - _cmp_rhs;
                    ctx.Z = _cmp_res == 0;
                    ctx.C = _cmp_lhs >= _cmp_rhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_res)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                // On a match, the array base plus R5 (88*index) is returned in R0.
                L0:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Word(ctx.R7 + 0, 3759726616u);
                {
                    uint _cmp_lhs = ctx.R0;
                    uint _cmp_rhs = ctx.R5;
                    uint _cmp_res = _cmp_lhs + _cmp_rhs;
                    ctx.N = (int)_cmp_res < 0;
                    ctx.Z = _cmp_res == 0;
                    ctx.C = _cmp_res < _cmp_lhs;
                    ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                    ctx.R0 = _cmp_res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
                L2:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                // R4 walks indices 0 through 412 over 88-byte entries, skipping those whose first
                // byte has bit 0 set.
                ctx.R4 = 0u;
                ctx.R7 = 33797212u;
                while (true) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 88;
                    ctx.R5 = ctx.R4;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                    ctx.R0 = ctx.R0 * ctx.R5;
                    ctx.R5 = ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R7 + 0, 2013362177u);
                    ctx.R0 = ctx.R5 + ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R0 + 0, 1074282504u);
                    ctx.R0 = 1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    {
                        ctx.Z = ctx.R0 == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = 0;
                    {
                        uint _cmp_lhs = ctx.R0;
                        uint _cmp_rhs = ctx.R1;
                        uint _cmp_res = _cmp_lhs + _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.C = _cmp_res < _cmp_lhs;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_res) & (_cmp_rhs ^ _cmp_res)) < 0;
                        ctx.R0 = _cmp_res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134795977u;
                    Funcs.sub_80923D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134795976u)) {
                        return;
                    }
                    // The low byte of sub_80923D4's result is compared with R6, and equality jumps
                    // to L0 with R5 still describing this entry.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    {
                        uint _cmp_lhs = ctx.R0;
                        uint _cmp_rhs = ctx.R6;
                        uint _cmp_res = _cmp_lhs - _cmp_rhs;
                        ctx.Z = _cmp_res == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    L4:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    // 206 << 1 = 412, so the last index tried is 412 before the loop falls into
                    // L1.
                    ctx.R0 = 206;
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint _cmp_lhs = ctx.R4;
                        uint _cmp_rhs = ctx.R0;
                        uint _cmp_res = _cmp_lhs - _cmp_rhs;
                        ctx.N = (int)_cmp_res < 0;
                        ctx.Z = _cmp_res == 0;
                        ctx.C = _cmp_lhs >= _cmp_rhs;
                        ctx.V = (int)((_cmp_lhs ^ _cmp_rhs) & (_cmp_lhs ^ _cmp_res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                }
                L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0;
                {
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
                // The return value stays in R0, and the saved R14 is popped into R1 for the return
                // check.
                L3:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 16;
                ctx.R1 = Memory.Read32(ctx.R13 + 0, 0u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // Same return rule as the other routines, using the range 0x808D27A–0x808D2E8 for
                // JumpError.
                if ((ctx.R1 & ~1u) != return_address) {
                    if ((ctx.R1 & ~1u) >= 0x808D27Au && (ctx.R1 & ~1u) < 0x808D2E8u) {
                        throw Recomp.JumpError("sub_808D278", 134796000u, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
