/*
 * Three routines run on the shared emulated CPU context. Each saves the link register on the
 * emulated stack and calls a helper. It then uses the helper's result in R0 to choose a code that
 * it passes in R0 to sub_802D1A0, sometimes first writing fields of the structure whose pointer is
 * stored at 0x203B2F8. The first two routines also pass the address of a reserved stack word to
 * sub_80144A4 and read that word back to choose their branch. Each step adds its fetch cost to the
 * shared Cycles counter, and pending scheduler events are handled once at entry. The epilogue pops
 * the saved return address, then either returns normally or continues through Recomp.IndirectJump.
 */
using System.Numerics;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802D7D0(RecompContext ctx) {
            // The caller's link value is kept locally so the epilogue can tell whether the address
            // popped from the stack is the normal return point.
            uint local_r14 = ctx.R14;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events are serviced only at entry, once the accumulated cycle count has reached the
            // next scheduled event; later steps only add cycles.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R14 with a pre-decrement, so the saved link sits at the new R13.
            uint sp = ctx.R13;
            Write32(sp - 4, (uint)local_r14);
            ctx.R13 = sp = sp - 4;
            // Reserves a second 4-byte stack word and passes its address in R0; this same word is
            // read back at L_802D7DA and L_802D7F4.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return link is the call-site address with bit 0 set (0x802D7DA | 1 = 0x802D7DB).
            // The epilogue ignores that bit when it compares addresses.
            ctx.R14 = 0x802D7DB;
            ret_802D7DA: {
                Funcs.sub_80144A4(ctx);
                // If an unwind is running and this frame cannot resume at the call site, the
                // routine returns at once. The stack words it pushed are not popped on that path.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D7DA)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Comparing R0 with 0 sets all four flags. Any non-zero result from sub_80144A4 skips
            // every branch below and goes straight to the epilogue.
            uint left0 = (uint)(int)ctx.R0;
            uint right0 = (uint)(int)0;
            uint diff0 = unchecked(left0 - right0);
            ctx.N = (int)(diff0) < 0;
            ctx.Z = diff0 == 0U;
            ctx.C = left0 >= right0;
            ctx.V = (int)((uint)((left0 ^ right0) & (left0 ^ diff0)) >> 31) != 0;
            if (ctx.Z == false) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D842; }
            goto L_802D7DA;
        L_802D7DA:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R1 is the word from the reserved stack slot.
            ctx.R1 = Loads.Word(ctx.R13, 0xD002D002);
            // Only the Z result of R1 - 1 is kept, so the store is skipped exactly when R1 is 1.
            // For example, R1 = 5 is stored at offset 112. R1 = 0 wraps to 0xFFFFFFFF, is not
            // zero, and so is stored too.
            uint decremented = unchecked(ctx.R1 - 1);
            ctx.Z = decremented == 0U;
            if (ctx.Z == true) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D7F4; } else { Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1); }
            ctx.R0 = 0x203B2F8;
            // R0 becomes the pointer held at 0x203B2F8, and R1 is written 112 bytes past it.
            ctx.R0 = Loads.Word(ctx.R0, 0x98009800);
            Write32(ctx.R0 + 112, (uint)ctx.R1);
            goto L_802D7F4;
        L_802D7F4:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The same slot word is reloaded into R0 and classified: 3 leads to code 2; 6 leads to
            // code 16; any other value leads to code 0.
            ctx.R0 = Loads.Word(ctx.R13, 0xD009D009);
            uint left1 = (uint)(int)ctx.R0;
            uint right1 = (uint)(int)3;
            uint diff1 = unchecked(left1 - right1);
            // Only Z is tested at this branch, so N keeps its earlier value.
            ctx.Z = diff1 == 0U;
            ctx.C = left1 >= right1;
            ctx.V = (int)((uint)((left1 ^ right1) & (left1 ^ diff1)) >> 31) != 0;
            if (ctx.Z == true) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D80E; } else { Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); }
            uint left2 = (uint)(int)ctx.R0;
            uint right2 = (uint)(int)3;
            uint diff2 = unchecked(left2 - right2);
            ctx.N = (int)(diff2) < 0;
            ctx.Z = diff2 == 0U;
            ctx.C = left2 >= right2;
            ctx.V = (int)((uint)((left2 ^ right2) & (left2 ^ diff2)) >> 31) != 0;
            // The second compare with 3 tests signed less-or-equal (Z set, or N differing from V).
            // Equality was already taken, so only values below 3 branch here, including any word
            // with the top bit set.
            if (ctx.Z == true || ctx.N != ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D836; } else { Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); }
            uint left3 = (uint)(int)ctx.R0;
            uint right3 = (uint)(int)4;
            uint diff3 = unchecked(left3 - right3);
            ctx.Z = diff3 == 0U;
            ctx.C = left3 >= right3;
            ctx.V = (int)((uint)((left3 ^ right3) & (left3 ^ diff3)) >> 31) != 0;
            // A value of 4 goes to the code-0 path, just as the values below 3 do.
            if (ctx.Z == true) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D836; } else { Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); }
            uint left4 = (uint)(int)ctx.R0;
            uint right4 = (uint)(int)6;
            uint diff4 = unchecked(left4 - right4);
            ctx.Z = diff4 == 0U;
            ctx.C = left4 >= right4;
            ctx.V = (int)((uint)((left4 ^ right4) & (left4 ^ diff4)) >> 31) != 0;
            // Only 6 reaches L_802D824. Values 5 and 7 or more charge two fetches and fall through
            // to the code-0 path.
            if (ctx.Z == true) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D824; } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            goto L_802D836;
        L_802D80E:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Slot value 3 passes 2 to sub_802D1A0. Flags N and Z are updated to match the loaded
            // constant.
            ctx.R0 = 2;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D80B;
            ret_802D80A: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D80A)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802D842;
        L_802D824:
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R0 = 0x203B2F8;
            // R1 is the pointer stored at 0x203B2F8. For slot value 6, the word at offset 4 is set
            // to 1 before 16 is passed to sub_802D1A0.
            ctx.R1 = Loads.Word(ctx.R0, 0x60486048);
            ctx.R0 = 1;
            Write32(ctx.R1 + 4, (uint)ctx.R0);
            ctx.R0 = 16;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D81B;
            ret_802D81A: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D81A)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802D842;
        L_802D836:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The default outcome passes 0 to sub_802D1A0.
            ctx.R0 = 0;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D827;
            ret_802D826: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D826)) {
                    return;
                }
            }
            goto L_802D842;
        L_802D842:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the reserved slot first, so the pop below reads the pushed link value.
            ctx.R13 += 4;
            uint popSp = (uint)ctx.R13;
            // The popped return address goes through R0, which overwrites any value left there by
            // sub_802D1A0.
            ctx.R0 = Read32(popSp, 0xB500B500);
            ctx.R13 = popSp + 4;
            uint returnAddr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
            // A popped address that matches the entry link, ignoring bit 0, is a plain return.
            if ((returnAddr & 0xFFFFFFFE) != (local_r14 & 0xFFFFFFFE)) {
                // The unsigned subtraction checks whether the address lies inside this routine's
                // own range, from 0x802D7D2 for 90 bytes. For example, 0x802D800 gives 46 and
                // throws. Addresses below the start wrap to large values and take the indirect
                // jump.
                if ((returnAddr & 0xFFFFFFFE) - 0x802D7D2u < 90u) {
                    throw Recomp.JumpError("sub_802D7D0", 0x802D82A, returnAddr);
                }
                Recomp.IndirectJump(ctx, returnAddr);
            }
            return;
        }
        /// <summary>
        /// Follows the same entry sequence as sub_802D7D0, with a reserved stack word passed to
        /// sub_80144A4 and a non-zero result going straight to the epilogue.
        /// </summary>
        public static void sub_802D82C(RecompContext ctx) {
            uint local_r14 = ctx.R14;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Write32(sp - 4, (uint)local_r14);
            ctx.R13 = sp = sp - 4;
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D837;
            ret_802D836: {
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D836)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint left0 = (uint)(int)ctx.R0;
            uint right0 = (uint)(int)0;
            uint diff0 = unchecked(left0 - right0);
            ctx.N = (int)(diff0) < 0;
            ctx.Z = diff0 == 0U;
            ctx.C = left0 >= right0;
            ctx.V = (int)((uint)((left0 ^ right0) & (left0 ^ diff0)) >> 31) != 0;
            if (ctx.Z == false) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802DA30; }
            goto L_802D958;
        L_802D958:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The slot word is stored at offset 116 of the pointed-to structure, unless it is
            // exactly 1.
            ctx.R1 = Loads.Word(ctx.R13, 0xD002D002);
            uint decremented = unchecked(ctx.R1 - 1);
            ctx.Z = decremented == 0U;
            if (ctx.Z == true) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D972; } else { Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 2, 1); }
            ctx.R0 = 0x203B2F8;
            ctx.R0 = Loads.Word(ctx.R0, 0x98009800);
            Write32(ctx.R0 + 116, (uint)ctx.R1);
            goto L_802D972;
        L_802D972:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The word is reduced by 1 to become a zero-based table index, so a slot value of 1
            // selects entry 0.
            ctx.R0 = Loads.Word(ctx.R13, 0x28062806);
            ctx.R0 = unchecked(ctx.R0 - 1);
            uint left1 = (uint)(int)ctx.R0;
            uint right1 = (uint)(int)6;
            uint diff1 = unchecked(left1 - right1);
            ctx.Z = diff1 == 0U;
            ctx.C = left1 >= right1;
            ctx.V = (int)((uint)((left1 ^ right1) & (left1 ^ diff1)) >> 31) != 0;
            // This is an unsigned higher-than test against 6. Slot values above 7, and 0 (which
            // wraps to 0xFFFFFFFF), skip the table and take the path that passes 1.
            if (ctx.C == true && ctx.Z == false) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802DA18; } else { Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2); }
            // The index is multiplied by 4 because each table entry is a 32-bit word. For example,
            // index 2 reads 0x802D860 + 8 = 0x802D868.
            ctx.R0 = (uint)ctx.R0 << 2;
            ctx.R1 = 0x802D860;
            uint offset = (uint)ctx.R0;
            uint tableBase = (uint)ctx.R1;
            uint entryAddr = unchecked(offset + tableBase);
            ctx.N = (int)(entryAddr) < 0;
            ctx.Z = entryAddr == 0U;
            ctx.C = entryAddr < offset;
            // The add flags are computed for completeness; the dispatch below uses only the loaded
            // word.
            ctx.V = (int)((uint)((offset ^ entryAddr) & (tableBase ^ entryAddr)) >> 31) != 0;
            ctx.R0 = entryAddr;
            ctx.R0 = Loads.Word(ctx.R0, 0xB2F8B2F8);
            uint target = (uint)(int)ctx.R0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The loaded entry has bit 0 cleared before matching. An entry that matches none of
            // the four accepted addresses raises a SwitchError that carries the unmasked value.
            uint targetAddr = unchecked(target & 0xFFFFFFFE);
            switch (unchecked(targetAddr)) {
                case 0x0802D87C: goto L_802D9C4;
                case 0x0802D898: goto L_802D9CE;
                case 0x0802D8AC: goto L_802D9F4;
                case 0x0802D8C0: goto L_802DA18;
                default: throw Recomp.SwitchError("sub_802D82C", 0x802D856, target);
            }
        L_802D9C4:
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            ctx.R0 = 0x203B2F8;
            // R0 is loaded from the pointer at 0x203B2F8, then the byte at offset 16 of the
            // structure is passed to ResetJobSlot.
            ctx.R0 = Loads.Word(ctx.R0, 0xF069F069);
            ctx.R0 = Read8(ctx.R0 + 16, 0xF9DBF9DB);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D887;
            ret_802D886: {
                Funcs.ResetJobSlot(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D886)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D88B;
            ret_802D88A: {
                // ShiftJobSlotsDown receives whatever R0 and the other registers hold after
                // ResetJobSlot returns. After it, code 8 is passed to sub_802D1A0.
                Funcs.ShiftJobSlotsDown(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D88A)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 8;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D891;
            ret_802D890: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D890)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802DA30;
        L_802D9CE:
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R0 = 0x203B2F8;
            ctx.R1 = Loads.Word(ctx.R0, 0x60486048);
            ctx.R0 = 9;
            // Writes 9 to offset 4 and passes 16. The next path writes the same 9 but passes 15.
            Write32(ctx.R1 + 4, (uint)ctx.R0);
            ctx.R0 = 16;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D8A7;
            ret_802D8A6: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D8A6)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802DA30;
        L_802D9F4:
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R0 = 0x203B2F8;
            ctx.R1 = Loads.Word(ctx.R0, 0x60486048);
            ctx.R0 = 9;
            Write32(ctx.R1 + 4, (uint)ctx.R0);
            ctx.R0 = 15;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D8BB;
            ret_802D8BA: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D8BA)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802DA30;
        L_802DA18:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Out-of-range slot values, and the matching table entry, pass 1 to sub_802D1A0.
            ctx.R0 = 1;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D8C7;
            ret_802D8C6: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D8C6)) {
                    return;
                }
            }
            goto L_802DA30;
        L_802DA30:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the reserved word before the saved link is popped.
            ctx.R13 += 4;
            uint popSp = (uint)ctx.R13;
            ctx.R0 = Read32(popSp, 0xB500B500);
            ctx.R13 = popSp + 4;
            uint returnAddr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
            if ((returnAddr & 0xFFFFFFFE) != (local_r14 & 0xFFFFFFFE)) {
                // Throws when the return address lies inside this routine's own range, from
                // 0x802D82E for 158 bytes.
                if ((returnAddr & 0xFFFFFFFE) - 0x802D82Eu < 158u) {
                    throw Recomp.JumpError("sub_802D82C", 0x802D8CA, returnAddr);
                }
                Recomp.IndirectJump(ctx, returnAddr);
            }
            return;
        }
        /// <summary>
        /// Unlike the two routines above, this one reserves no extra stack word. It passes 1 to
        /// sub_802C598 and dispatches on the value R0 holds when that call returns.
        /// </summary>
        public static void sub_802D8CC(RecompContext ctx) {
            uint local_r14 = ctx.R14;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            Write32(sp - 4, (uint)local_r14);
            ctx.R13 = sp = sp - 4;
            ctx.R0 = 1;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D8D5;
            ret_802D8D4: {
                Funcs.sub_802C598(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D8D4)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint left0 = (uint)(int)ctx.R0;
            uint right0 = (uint)(int)4;
            uint diff0 = unchecked(left0 - right0);
            ctx.N = (int)(diff0) < 0;
            ctx.Z = diff0 == 0U;
            ctx.C = left0 >= right0;
            ctx.V = (int)((uint)((left0 ^ right0) & (left0 ^ diff0)) >> 31) != 0;
            // An unsigned higher-than test against 4: results of 5 or more skip to the epilogue,
            // so the table is only indexed with 0 through 4.
            if (ctx.C == true && ctx.Z == false) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L_802D9C4; } else { Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2); }
            goto L_802D8E6;
        L_802D8E6:
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x802D8E8;
            uint offset = (uint)ctx.R0;
            uint tableBase = (uint)ctx.R1;
            uint entryAddr = unchecked(offset + tableBase);
            ctx.N = (int)(entryAddr) < 0;
            ctx.Z = entryAddr == 0U;
            ctx.C = entryAddr < offset;
            ctx.V = (int)((uint)((offset ^ entryAddr) & (tableBase ^ entryAddr)) >> 31) != 0;
            ctx.R0 = entryAddr;
            ctx.R0 = Loads.Word(ctx.R0, 0);
            uint target = (uint)(int)ctx.R0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint targetAddr = unchecked(target & 0xFFFFFFFE);
            switch (unchecked(targetAddr)) {
                case 0x0802D8FC: goto L_802D912;
                case 0x0802D914: goto L_802D942;
                case 0x0802D930: goto L_802D98C;
                // This target has no action of its own and goes straight to the epilogue.
                case 0x0802D93A: goto L_802D9C4;
                default: throw Recomp.SwitchError("sub_802D8CC", 0x802D8E0, target);
            }
        L_802D912:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D901;
            ret_802D900: {
                Funcs.GetPelipperBoardSlotIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D900)) {
                    return;
                }
            }
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R1 = 0x203B2F8;
            ctx.R1 = Loads.Word(ctx.R1, 0x200D200D);
            // Only the low byte of GetPelipperBoardSlotIndex's result is stored at offset 16. For
            // example, 0x105 would be stored as 0x05. Then 13 is passed to sub_802D1A0.
            Write8(ctx.R1 + 16, (byte)ctx.R0);
            ctx.R0 = 13;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D90D;
            ret_802D90C: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D90C)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802D9C4;
        L_802D942:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D919;
            ret_802D918: {
                Funcs.GetPelipperBoardSlotIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D918)) {
                    return;
                }
            }
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
            ctx.R2 = 0x203B2F8;
            // R2 keeps the address 0x203B2F8, so the pointer can be read twice without reloading
            // the constant. Both reads give the same structure base unless Write8 changed it.
            ctx.R1 = Loads.Word(ctx.R2, 0x68116811);
            Write8(ctx.R1 + 16, (byte)ctx.R0);
            ctx.R1 = Loads.Word(ctx.R2, 0x60486048);
            ctx.R0 = 12;
            // Besides the byte at offset 16, this path sets the word at offset 4 to 12, then
            // passes 15.
            Write32(ctx.R1 + 4, (uint)ctx.R0);
            ctx.R0 = 15;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D92B;
            ret_802D92A: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D92A)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_802D9C4;
        L_802D98C:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D935;
            ret_802D934: {
                // Runs sub_802C688 first, then passes 1 to sub_802D1A0 regardless of what that
                // call returned.
                Funcs.sub_802C688(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D934)) {
                    return;
                }
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0U;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802D93B;
            ret_802D93A: {
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802D93A)) {
                    return;
                }
            }
            goto L_802D9C4;
        L_802D9C4:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // R13 already points at the pushed link, because this routine reserved no extra word.
            uint popSp = (uint)ctx.R13;
            ctx.R0 = Read32(popSp, 0);
            ctx.R13 = popSp + 4;
            uint returnAddr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1) != 0);
            if ((returnAddr & 0xFFFFFFFE) != (local_r14 & 0xFFFFFFFE)) {
                // Return addresses inside this routine's range, from 0x802D8CE for 112 bytes,
                // throw a JumpError. Any other mismatching address is passed to
                // Recomp.IndirectJump.
                if ((returnAddr & 0xFFFFFFFE) - 0x802D8CEu < 112u) {
                    throw Recomp.JumpError("sub_802D8CC", 0x802D93C, returnAddr);
                }
                Recomp.IndirectJump(ctx, returnAddr);
            }
            return;
        }
    }
}
