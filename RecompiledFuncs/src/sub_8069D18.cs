/*
 * Four routines that read a structure through the word at offset 112 of a record, combine its
 * fields with tables in emulated memory, and write results either into that structure or into a
 * buffer, all through the registers in RecompContext. Each routine charges its cost to
 * Scheduler.Cycles and runs Recomp.HandleEvents once Cycles reaches NextEvent. Each pushes the
 * callee-saved registers it uses and R14 to the emulated stack at R13. On exit it pops the return
 * address and returns to the C# caller when that address matches the incoming R14; otherwise it
 * raises JumpError or dispatches through Recomp.IndirectJump. Calls to other Funcs set R14 to the
 * return address with the Thumb bit set, then check Recomp.IsUnwinding.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Writes two halfwords at R0, each an entry of the four-byte-entry table at 135218248
            /// plus a halfword from R1+4 or R1+6. The table index is the byte at (word at
            /// R1+112)+70. Returns bit 0 of that same byte in R0, with N and Z set from it.
            /// </summary>
            public static void sub_8069D18(RecompContext ctx) {
                // The caller's return address without its Thumb bit; the final comparison uses it
                // to tell a plain return from any other jump.
                uint HIWORD = ctx.R14 & ~1u;
                // The base cost is charged before any memory access, so a scheduler event that is
                // due is handled first.
                Scheduler.Cycles += 11 + ROMFetch(4, 4, 7, 7, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Push R4, R5 and R14 full-descending: R4 goes to the lowest address, and R13
                // drops by 12 only after all three stores.
                uint r13 = ctx.R13;
                uint addr26 = r13 - 12;
                Memory.Write32(addr26, ctx.R4);
                Memory.Write32(addr26 + 4u, ctx.R5);
                Memory.Write32(addr26 + 8u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr26, 3);
                ctx.R13 = r13 - 12;
                ctx.R3 = Loads.Word(ctx.R1 + 112u, 860238662u);
                // R4 is the table base; entries are 4 bytes (two halfwords), so index 5 reads
                // halfwords at base+20 and base+22.
                ctx.R4 = 135218248;
                ctx.R3 = unchecked((uint)(ctx.R3 + 70));
                ctx.R2 = Memory.Read8(ctx.R3, 420616466u);
                // Shifting left by 2 scales the index byte to a byte offset into the table.
                ctx.R2 = ctx.R2 << 2;
                ctx.R2 = unchecked((uint)(ctx.R2 + (int)(ctx.R4)));
                ctx.R2 = Loads.Halfword(ctx.R2, 424810834u);
                ctx.R5 = Loads.Halfword(ctx.R1 + 4u, 2147647490u);
                ctx.R2 = unchecked((uint)(ctx.R2 + (int)(ctx.R5)));
                // The 32-bit sum is cut to 16 bits by the store; for example 0xFFF0 + 0x0020
                // stores 0x0010.
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                // The index byte is read again because R2 now holds the sum; R3 still points at
                // offset 70 of the structure.
                ctx.R2 = Memory.Read8(ctx.R3, 420616466u);
                ctx.R2 = ctx.R2 << 2;
                ctx.R2 = unchecked((uint)(ctx.R2 + (int)(ctx.R4)));
                ctx.R2 = Loads.Halfword(ctx.R2 + 2u, 408033362u);
                ctx.R1 = Loads.Halfword(ctx.R1 + 6u, 2151841858u);
                {
                    // Unlike the first sum, this add also updates C and V, and nothing later in
                    // the routine overwrites them.
                    uint _a = ctx.R2, _b = ctx.R1;
                    ref uint result = ref ctx.R2;
                    result = _a + _b;
                    ctx.C = result < _a;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                Memory.Write16(ctx.R0 + 2, (ushort)ctx.R2);
                // Bit 0 of the index byte becomes the result in R0, so the caller gets 0 or 1,
                // with Z set for 0.
                ctx.R1 = Memory.Read8(ctx.R3, 1074282504u);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                // Pop R4 and R5 first, then pop the saved return address separately into R1 for
                // the jump check.
                uint r0 = ctx.R13;
                uint addr24 = r0;
                ctx.R4 = Memory.Read32(addr24, 1191724808u);
                ctx.R5 = Memory.Read32(addr24 + 4u, 1191724808u);
                Scheduler.Cycles -= SequentialSaving(addr24, 2);
                ctx.R13 = r0 + 8;
                uint r11 = ctx.R13;
                uint addr25 = r11;
                ctx.R1 = Memory.Read32(addr25, 1145586760u);
                ctx.R13 = r11 + 4;
                uint addr3 = ctx.R1;
                // The jump cost depends on the target address and on whether it is a Thumb
                // address.
                Scheduler.Cycles += JumpCycles(addr3, (addr3 & 1u) != 0u);

                // A target inside this routine's own range cannot be entered partway through, so
                // it raises JumpError; any other non-return target is dispatched.
                if ((addr3 & ~1u) != HIWORD) {
                    if ((addr3 & ~1u) >= 0x8069d1a && (addr3 & ~1u) < 0x8069d4c) {
                        throw Recomp.JumpError("sub_8069D18", 0x8069d46, addr3);
                    }
                    Recomp.IndirectJump(ctx, addr3);
                }
            }

            /// <summary>
            /// Fills a record at R0 from the structure at word R1+112 (held in R4) and from R1. It
            /// copies halfwords, bytes, single words and a 36-byte block, and also stores at R5+16
            /// the first word that GetLvlUpEntry leaves in a 12-byte stack scratch area.
            /// </summary>
            public static void sub_8069D4C(RecompContext ctx) {
                uint HIWORD = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + ROMFetch(3, 1, 3, 4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                uint addr114 = r13 - 16;
                Memory.Write32(addr114, ctx.R4);
                Memory.Write32(addr114 + 4u, ctx.R5);
                Memory.Write32(addr114 + 8u, ctx.R6);
                Memory.Write32(addr114 + 12u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr114, 4);
                ctx.R13 = r13 - 16;
                // Reserve 12 bytes below the saved registers; the call gets this address in R0,
                // and the first word is read back afterwards.
                ctx.R13 -= 12;
                // R5 keeps the destination pointer across the call, since R0 is reused for
                // arguments and results.
                ctx.R5 = ctx.R0;
                ctx.R4 = Loads.Word(ctx.R1 + 112u, 2150137896u);
                ctx.R0 = Loads.Halfword(ctx.R4 + 2u, 1749575752u);
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R1 + 4u, 471866400u);
                Memory.Write32(ctx.R5 + 4, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R0 = unchecked((uint)(ctx.R0 + 247));
                // A compare with zero: if the byte at R4+247 is zero, the halfword at R4+16 is
                // used, otherwise the one at R4+18; both paths meet at the store to R5+8.
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
                {
                    uint _a = ctx.R0, _b = 0u;
                    ref uint result = ref ctx.R0;
                    result = _a - _b;
                    ctx.Z = result == 0;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ result)) < 0;
                }
                if (ctx.Z) {
                    // Each branch adds its own fetch cost, so the taken and fall-through paths are
                    // charged differently.
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0;
                }
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R4 + 18u, 2317388320u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto Longcall_8069d6e;
            L_0:
                Scheduler.Cycles += 1 + ROMFetch(0, 0, 0, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R4 + 16u, 2053143136u);
            Longcall_8069d6e:
                Scheduler.Cycles += 3 + ROMFetch(2, 1, 2, 3, 1);
                Memory.Write16(ctx.R5 + 8, (ushort)ctx.R0);
                // The byte at R4+9 is widened into a halfword store at R5+14 and is read again
                // below as the third argument.
                ctx.R0 = Memory.Read8(ctx.R4 + 9, 537010178u);
                Memory.Write16(ctx.R5 + 14, (ushort)ctx.R0);
                ctx.R0 = 2;
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                // R1 gets the halfword at R4+2 sign-extended, while R5+0 received the same
                // halfword unsigned.
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 1181238888u);
                ctx.R2 = Memory.Read8(ctx.R4 + 9, 4028952612u);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address carries the Thumb bit, so the callee's final check sees its
                // own return and simply returns.
                ctx.R14 = 0x8069d7f;

                Funcs.GetLvlUpEntry(ctx);
                // If an unwind is in progress and cannot resume right after the call, the routine
                // stops here and leaves its frame on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069d7e)) return;

                Scheduler.Cycles += 14 + ROMFetch(8, 0, 5, 21, 5);
                ctx.R0 = Loads.Word(ctx.R13, 2099281184u);
                Memory.Write32(ctx.R5 + 16, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 20, 2103475552u);
                Memory.Write8(ctx.R5 + 10, (byte)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 21, 2107669920u);
                Memory.Write8(ctx.R5 + 11, (byte)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 22, 2111864288u);
                Memory.Write8(ctx.R5 + 12, (byte)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 23, 1847619104u);
                Memory.Write8(ctx.R5 + 13, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4 + 96u, 472456233u);
                Memory.Write32(ctx.R5 + 28, ctx.R0);
                ctx.R1 = ctx.R5;
                ctx.R1 = unchecked((uint)(ctx.R1 + 32));
                // 140 shifted left by one gives 280, so R0 = R4 + 280 is the source of a 36-byte
                // copy to R5+32.
                ctx.R2 = 140;
                ctx.R2 = ctx.R2 << 1;
                ctx.R0 = unchecked((uint)(ctx.R4 + (int)(ctx.R2)));
                {
                    // Three 12-byte rounds through R2, R3 and R6 copy the block; R0 and R1 advance
                    // 12 each round, ending at R4+316 and R5+68.
                    uint _a = ctx.R0;
                    ctx.R2 = Memory.Read32(_a, 3360475212u);
                    ctx.R3 = Memory.Read32(_a + 4u, 3360475212u);
                    ctx.R6 = Memory.Read32(_a + 8u, 3360475212u);
                }
                Scheduler.Cycles -= SequentialSaving(ctx.R0, 3);
                ctx.R0 += 12;
                {
                    uint _a = ctx.R1;
                    Memory.Write32(_a, ctx.R2);
                    Memory.Write32(_a + 4u, ctx.R3);
                    Memory.Write32(_a + 8u, ctx.R6);
                }
                Scheduler.Cycles -= SequentialSaving(ctx.R1, 3);
                ctx.R1 += 12;
                {
                    uint _a = ctx.R0;
                    ctx.R2 = Memory.Read32(_a, 3360475212u);
                    ctx.R3 = Memory.Read32(_a + 4u, 3360475212u);
                    ctx.R6 = Memory.Read32(_a + 8u, 3360475212u);
                }
                Scheduler.Cycles -= SequentialSaving(ctx.R0, 3);
                ctx.R0 += 12;
                {
                    uint _a = ctx.R1;
                    Memory.Write32(_a, ctx.R2);
                    Memory.Write32(_a + 4u, ctx.R3);
                    Memory.Write32(_a + 8u, ctx.R6);
                }
                Scheduler.Cycles -= SequentialSaving(ctx.R1, 3);
                ctx.R1 += 12;
                {
                    uint _a = ctx.R0;
                    ctx.R2 = Memory.Read32(_a, 597566366u);
                    ctx.R3 = Memory.Read32(_a + 4u, 597566366u);
                    ctx.R6 = Memory.Read32(_a + 8u, 597566366u);
                }
                Scheduler.Cycles -= SequentialSaving(ctx.R0, 3);
                ctx.R0 += 12;
                {
                    uint _a = ctx.R1;
                    Memory.Write32(_a, ctx.R2);
                    Memory.Write32(_a + 4u, ctx.R3);
                    Memory.Write32(_a + 8u, ctx.R6);
                }
                Scheduler.Cycles -= SequentialSaving(ctx.R1, 3);
                ctx.R1 += 12;
                // 158 << 1 = 316 and 160 << 1 = 320 select the words copied to R5+20 and R5+24.
                ctx.R3 = 158;
                ctx.R3 = ctx.R3 << 1;
                ctx.R0 = unchecked((uint)(ctx.R4 + (int)(ctx.R3)));
                ctx.R0 = Loads.Word(ctx.R0, 648029856u);
                Memory.Write32(ctx.R5 + 20, ctx.R0);
                ctx.R6 = 160;
                ctx.R6 = ctx.R6 << 1;
                {
                    uint _a = ctx.R4, _b = ctx.R6;
                    ref uint result = ref ctx.R0;
                    result = _a + _b;
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = result < _a;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                ctx.R0 = Loads.Word(ctx.R0, 1809869792u);
                Memory.Write32(ctx.R5 + 24, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4 + 60u, 2953031683u);
                Memory.Write32(ctx.R5 + 68, ctx.R0);
                // Free the scratch area before popping R4 to R6, so R13 again points at the saved
                // registers.
                ctx.R13 += 12;
                uint r10 = ctx.R13;
                uint addr67 = r10;
                ctx.R4 = Memory.Read32(addr67, 1191200512u);
                ctx.R5 = Memory.Read32(addr67 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(addr67 + 8u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(addr67, 3);
                ctx.R13 = r10 + 12;
                uint r9 = ctx.R13;
                uint addr66 = r9;
                ctx.R0 = Memory.Read32(addr66, 3037771024u);
                ctx.R13 = r9 + 4;
                uint addr5 = ctx.R0;
                Scheduler.Cycles += JumpCycles(addr5, (addr5 & 1u) != 0u);

                // Same exit as the other routines, using this routine's own address range for the
                // JumpError check.
                if ((addr5 & ~1u) != HIWORD) {
                    if ((addr5 & ~1u) >= 0x8069d4e && (addr5 & ~1u) < 0x8069dcc) {
                        throw Recomp.JumpError("sub_8069D4C", 0x8069dca, addr5);
                    }
                    Recomp.IndirectJump(ctx, addr5);
                }
            }

            /// <summary>
            /// Does the same table lookup as sub_8069D18, indexed by the byte at structure+70, and
            /// adds the halfwords at R0+4 and R0+6. It stores the two 16-bit sums inside the
            /// structure at word R0+112, at offsets 364 and 366, rather than in a caller buffer.
            /// </summary>
            public static void TargetTileInFront(RecompContext ctx) {
                uint HIWORD = ctx.R14 & ~1u;
                Scheduler.Cycles += 10 + ROMFetch(10, 4, 7, 6, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                uint addr125 = r13 - 8;
                Memory.Write32(addr125, ctx.R4);
                Memory.Write32(addr125 + 4u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr125, 2);
                ctx.R13 = r13 - 8;
                ctx.R1 = Loads.Word(ctx.R0 + 112u, 1259162381u);
                // R12 keeps the structure pointer, because R0 and R1 are reused for the halfword
                // reads.
                ctx.R12 = ctx.R1;
                ctx.R3 = 135218248;
                ctx.R4 = ctx.R12;
                ctx.R4 = unchecked((uint)(ctx.R4 + 70));
                ctx.R1 = Memory.Read8(ctx.R4, 415832265u);
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = unchecked((uint)(ctx.R1 + (int)(ctx.R3)));
                ctx.R1 = Loads.Halfword(ctx.R1, 411637897u);
                ctx.R2 = Loads.Halfword(ctx.R0 + 4u, 582361782u);
                ctx.R1 = unchecked((uint)(ctx.R1 + (int)(ctx.R2)));
                // 182 << 1 = 364 is the offset of the first stored sum.
                ctx.R2 = 182;
                ctx.R2 = ctx.R2 << 1;
                ctx.R2 = unchecked((uint)(ctx.R2 + (int)(ctx.R12)));
                Memory.Write16(ctx.R2, (ushort)ctx.R1);
                ctx.R1 = Memory.Read8(ctx.R4, 415832265u);
                ctx.R1 = ctx.R1 << 2;
                ctx.R1 = unchecked((uint)(ctx.R1 + (int)(ctx.R3)));
                ctx.R1 = Loads.Halfword(ctx.R1 + 2u, 403249161u);
                ctx.R0 = Loads.Halfword(ctx.R0 + 6u, 548872375u);
                {
                    uint _a = ctx.R1, _b = ctx.R0;
                    ref uint result = ref ctx.R1;
                    result = _a + _b;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                // 183 << 1 = 366; N, Z and C come from this constant (all clear), not from the
                // sum, while V comes from the add just above.
                ctx.R0 = 183;
                ctx.R0 = ctx.R0 << 1;
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = unchecked((uint)(ctx.R0 + (int)(ctx.R12)));
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                // Pop R4, then pop the return address into R0 for the jump check.
                uint r10 = ctx.R13;
                uint addr127 = r10;
                ctx.R4 = Memory.Read32(addr127, 1191200512u);
                ctx.R13 = r10 + 4;
                uint r8 = ctx.R13;
                uint addr128 = r8;
                ctx.R0 = Memory.Read32(addr128, 0u);
                ctx.R13 = r8 + 4;
                uint addr3 = ctx.R0;
                Scheduler.Cycles += JumpCycles(addr3, (addr3 & 1u) != 0u);

                if ((addr3 & ~1u) != HIWORD) {
                    if ((addr3 & ~1u) >= 0x8069dce && (addr3 & ~1u) < 0x8069e0c) {
                        throw Recomp.JumpError("TargetTileInFront", 0x8069e04, addr3);
                    }
                    Recomp.IndirectJump(ctx, addr3);
                }
            }

            /// <summary>
            /// Fills bytes 92 to 95 of the structure at word R0+112. If AbilityIsActive returns a
            /// non-zero low byte for R1 = 37, byte 92 comes from the table at 0x80f520c indexed by
            /// GetApparentWeather's result, and byte 93 is zeroed. Otherwise GetPokemonType fills
            /// bytes 92 and 93 for indices 0 and 1. Both paths fill bytes 94 and 95 from
            /// GetPokemonAbility, then set byte 12 of the area the word at 0x203b418 points to.
            /// </summary>
            public static void sub_8069E0C(RecompContext ctx) {
                uint HIWORD = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                uint addr115 = r13 - 20;
                Memory.Write32(addr115, ctx.R4);
                Memory.Write32(addr115 + 4u, ctx.R5);
                Memory.Write32(addr115 + 8u, ctx.R6);
                Memory.Write32(addr115 + 12u, ctx.R7);
                Memory.Write32(addr115 + 16u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr115, 5);
                ctx.R13 = r13 - 20;
                {
                    // R4 = R0 + 0 keeps the argument in a callee-saved register, so it survives
                    // the call and can be passed again.
                    uint _a = ctx.R0, _b = 0u;
                    ref uint result = ref ctx.R4;
                    result = _a + _b;
                    ctx.C = result < _a;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                ctx.R5 = Loads.Word(ctx.R4 + 112u, 4027052039u);
                ctx.R1 = 37;
                ctx.N = unchecked((int)ctx.R1) < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069e19;

                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069e18)) return;

                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts: after shifting left by 24, Z is set
                // exactly when that byte is 0.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto Longcall_8069e42;
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _a = ctx.R4, _b = 0u;
                    ref uint result = ref ctx.R0;
                    result = _a + _b;
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = result < _a;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069e25;

                Funcs.GetApparentWeather(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069e24)) return;

                Scheduler.Cycles += 2 + ROMFetch(7, 3, 4, 0, 2);
                ctx.R1 = 0x80f520c;
                // (R0 << 24) >> 22 keeps the low byte times 4, so a result of 3 reads the byte at
                // 0x80f520c + 12.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 22;
                ctx.R0 = unchecked((uint)(ctx.R0 + (int)(ctx.R1)));
                ctx.R1 = Memory.Read8(ctx.R0, 811348060u);
                ctx.R0 = ctx.R5;
                ctx.R0 = unchecked((uint)(ctx.R0 + 92));
                ctx.R2 = 0;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = unchecked((uint)(ctx.R0 + 1));
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // R6 must point at byte 94 on this path too, because the shared ability loop from
                // L_1 writes through it.
                ctx.R6 = ctx.R5;
                ctx.R6 = unchecked((uint)(ctx.R6 + 94));
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_1;
            Longcall_8069e42:
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R4 is the loop index (0 then 1); R7 and R6 point at destination bytes 92 and 94.
                ctx.R4 = 0;
                ctx.R7 = ctx.R5;
                ctx.R7 = unchecked((uint)(ctx.R7 + 92));
                ctx.R6 = ctx.R5;
                ctx.R6 = unchecked((uint)(ctx.R6 + 94));
            L_0:
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // The loop head checks for due events on every pass, not only on entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 2;
                // Each call gets the signed halfword at R5+2 in R0 and the loop index in R1.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4028887075u);
                {
                    uint _a = ctx.R4, _b = 0u;
                    ref uint result = ref ctx.R1;
                    result = _a + _b;
                    ctx.N = unchecked((int)ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = result < _a;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069e59;

                Funcs.GetPokemonType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069e58)) return;

                Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                ctx.R1 = unchecked((uint)(ctx.R7 + ctx.R4));
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R4 = unchecked((uint)(ctx.R4 + 1));
                {
                    // Compares R4-1 with zero; Z or N != V means R4 <= 1 signed. So after index 0
                    // (R4 = 1) it loops again, and it stops after index 1 (R4 = 2).
                    uint _a = ctx.R4, _b = 1u;
                    ref uint result = ref ctx.R0;
                    result = _a - _b;
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.V = (int)((_a ^ _b) & (_a ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0;
                }
            L_1:
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Both paths join here; R4 restarts at 0 for the two ability bytes.
                ctx.R4 = 0;
            L_2:
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 2;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 4028887075u);
                {
                    uint _a = ctx.R4, _b = 0u;
                    ref uint result = ref ctx.R1;
                    result = _a + _b;
                    ctx.N = unchecked((int)ctx.R1) < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = result < _a;
                    ctx.V = (int)((_a ^ result) & (_b ^ result)) < 0;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069e6f;

                Funcs.GetPokemonAbility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069e6e)) return;

                Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                ctx.R1 = unchecked((uint)(ctx.R6 + ctx.R4));
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R4 = unchecked((uint)(ctx.R4 + 1));
                {
                    uint _a = ctx.R4, _b = 1u;
                    ref uint result = ref ctx.R0;
                    result = _a - _b;
                    ctx.N = unchecked((int)ctx.R0) < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_2;
                }
                Scheduler.Cycles += 4 + ROMFetch(1, 2, 2, 3, 1);
                // Load the pointer stored at 0x203b418 and write 1 to byte 12 of the area it
                // points to; N and Z come from the constant 1.
                ctx.R0 = 0x203b418;
                ctx.R1 = Loads.Word(ctx.R0, 1929933576u);
                ctx.R0 = 1;
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write8(ctx.R1 + 12, (byte)ctx.R0);
                // Pop R4 to R7, then pop the return address into R0.
                uint r10 = ctx.R13;
                uint addr183 = r10;
                ctx.R4 = Memory.Read32(addr183, 1191200512u);
                ctx.R5 = Memory.Read32(addr183 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(addr183 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(addr183 + 12u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(addr183, 4);
                ctx.R13 = r10 + 16;
                uint r8 = ctx.R13;
                uint addr182 = r8;
                ctx.R0 = Memory.Read32(addr182, 0u);
                ctx.R13 = r8 + 4;
                uint addr5 = ctx.R0;
                Scheduler.Cycles += JumpCycles(addr5, (addr5 & 1u) != 0u);

                // Return, raise JumpError for a target inside this routine, or dispatch, as in the
                // other routines.
                if ((addr5 & ~1u) != HIWORD) {
                    if ((addr5 & ~1u) >= 0x8069e0e && (addr5 & ~1u) < 0x8069e8c) {
                        throw Recomp.JumpError("sub_8069E0C", 0x8069e84, addr5);
                    }
                    Recomp.IndirectJump(ctx, addr5);
                }
            }
        }
    }
}
