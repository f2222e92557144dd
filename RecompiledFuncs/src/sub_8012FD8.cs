/*
 * Two menu input handlers that work on a menu object passed in R0 and kept in R4 for the whole
 * call. Each saves registers to the emulated stack and checks the byte at offset 76. Only when
 * that byte is nonzero does it read a key code through GetKeyPress on the sub-object at offset 20
 * and branch on the code. The branches move the cursor, or take the word of an 8-byte entry at the
 * current menu index or at the index in the halfword at offset 46, store it at offset 72, clear
 * the byte at 76 and play a sound. Both methods end by calling sub_8012EBC on the object,
 * returning the byte at offset 76 in R0 and charging cycles to Scheduler.Cycles along the way.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Handles key codes 1, 2, 7 and 8 for the menu object in R0; any other code goes straight
        /// to the shared tail at L_8013094. The result in R0 is the byte at offset 76 as read after
        /// sub_8012EBC returns.
        /// </summary>
        public static void sub_8012FD8(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared; the exit path compares the
            // popped return address against it to decide between a plain return and
            // Recomp.IndirectJump.
            uint reg132 = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
            // Pending scheduler events are serviced here, before any register or memory state of
            // this method is changed.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint reg133 = ctx.R13;
            // Pushes R4 to R7 and R14 as five words in the 20 bytes below SP; the pop at the end
            // reads back the same slots in the same order.
            uint reg134 = reg133 - 20;
            Memory.Write32(reg134, ctx.R4);
            Memory.Write32(reg134 + 4, ctx.R5);
            Memory.Write32(reg134 + 8, ctx.R6);
            Memory.Write32(reg134 + 12, ctx.R7);
            Memory.Write32(reg134 + 16, ctx.R14);
            // The cycle adjustment for the five-word store run is subtracted after the stores, and
            // SP is lowered only once all five words are written.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(reg134, 5);
            ctx.R13 = reg133 - 20;
            // R4 holds the object pointer across every call below, which works because R4 is among
            // the saved registers restored at exit.
            ctx.R4 = ctx.R0;
            ctx.R0 = 44;
            // R7 keeps the signed halfword at offset 44 as it was before the key is handled;
            // L_8013018 compares it with the value after a cursor move.
            ctx.R7 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 910964300);
            // R6 is set to the address of the flag byte at offset 76 and kept so later branches
            // can clear it without recomputing the address.
            ctx.R6 = ctx.R4;
            ctx.R6 += 76;
            ctx.R0 = Memory.Read8(ctx.R6, 3495219284);
            uint reg135 = ctx.R0;
            ctx.Z = reg135 == 0;
            // When the flag byte is zero, no key is read and control falls straight to L_8013094.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R4;
                ctx.R5 += 20;
                // Copies R4 + 20 into R0 as GetKeyPress's argument; adding zero can never carry or
                // overflow, so C and V end clear and N and Z describe the pointer.
                uint reg136 = ctx.R5,
                     reg137 = 0,
                     reg138 = reg136 + reg137;
                ctx.N = (int)(reg138) < 0;
                ctx.Z = (uint)(reg138) == 0;
                ctx.C = reg138 < reg136;
                ctx.V = (int)((reg136 ^ reg138) & (reg137 ^ reg138)) < 0;
                ctx.R0 = reg138;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the return point before each call. Afterwards, if an unwind is in
                // progress and TryResumeAt rejects the address one below it, the method returns at
                // once and leaves the saved registers and stack frame as they are. The same
                // pattern follows every call below.
                ctx.R14 = 134295541;
                Funcs.GetKeyPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295540))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Key code 2 selects the entry indexed by the halfword at offset 46, at L_8013078.
                uint reg139 = ctx.R0 - 2;
                ctx.Z = reg139 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013078;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A signed compare with 2: not Z with N equal to V means R0 > 2 as a signed value,
                // so 7 or 8 go to L_8013002, while a code such as 0xFFFFFFFF counts as -1 and
                // falls through.
                uint reg140 = ctx.R0,
                     reg141 = 2,
                     reg142 = reg140 - reg141;
                ctx.N = (int)(reg142) < 0;
                ctx.Z = (uint)(reg142) == 0;
                ctx.V = (int)((reg140 ^ reg141) & (reg140 ^ reg142)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013002;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Key code 1 goes to L_8013028; the remaining codes, such as 0 or negatives, reach
                // the tail through the jump below.
                uint reg143 = ctx.R0 - 1;
                ctx.Z = reg143 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013028;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8013094;
            L_8013002:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Code 7 moves the cursor up at L_8013012 and code 8 moves it down; any other code
                // above 2, such as 3, goes to the tail.
                uint reg144 = ctx.R0 - 7;
                ctx.Z = reg144 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013012;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg145 = ctx.R0 - 8;
                ctx.Z = reg145 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013094;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R5 still holds R4 + 20 from before GetKeyPress, since R5 is saved across calls,
                // and is passed again as the cursor routine's argument.
                uint reg146 = ctx.R5,
                     reg147 = 0,
                     reg148 = reg146 + reg147;
                ctx.N = (int)(reg148) < 0;
                ctx.Z = (uint)(reg148) == 0;
                ctx.C = reg148 < reg146;
                ctx.V = (int)((reg146 ^ reg148) & (reg147 ^ reg148)) < 0;
                ctx.R0 = reg148;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295569;
                Funcs.MoveMenuCursorDown(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295568))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // After the downward move, control joins the upward branch at L_8013018 so both
                // share the change check and sound.
                goto L_8013018;
            L_8013012:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg149 = ctx.R5,
                     reg150 = 0,
                     reg151 = reg149 + reg150;
                ctx.N = (int)(reg151) < 0;
                ctx.Z = (uint)(reg151) == 0;
                ctx.C = reg151 < reg149;
                ctx.V = (int)((reg149 ^ reg151) & (reg150 ^ reg151)) < 0;
                ctx.R0 = reg151;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295577;
                Funcs.MoveMenuCursorUp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295576))
                {
                    return;
                }
            L_8013018:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 44;
                // Rereads the halfword at offset 44 and compares it with R7. For example, 0 before
                // and 1 after plays sound 3, while 0 both times skips the sound and goes to the
                // tail.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3493449785);
                uint reg152 = ctx.R7,
                     reg153 = ctx.R0,
                     reg154 = reg152 - reg153;
                ctx.Z = (uint)(reg154) == 0;
                ctx.C = reg152 >= reg153;
                ctx.V = (int)((reg152 ^ reg153) & (reg152 ^ reg154)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013094;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Sound id 3 is passed in R0; the N and Z updates mirror the flag-setting move and
                // nothing here reads them.
                ctx.R0 = 3;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295591;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295590))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8013094;
            L_8013028:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg155 = ctx.R5,
                     reg156 = 0,
                     reg157 = reg155 + reg156;
                ctx.N = (int)(reg157) < 0;
                ctx.Z = (uint)(reg157) == 0;
                ctx.C = reg157 < reg155;
                ctx.V = (int)((reg155 ^ reg157) & (reg156 ^ reg157)) < 0;
                ctx.R0 = reg157;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295599;
                // The returned index is copied to R2 and used for two lookups: the 8-byte entries
                // at the word at offset 4, and the halfword table at the word at offset 12.
                Funcs.GetCurrMenuIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295598))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R2 = ctx.R0;
                // The entry address is the word at offset 4 plus index times 8, and R3 takes the
                // word 4 bytes into it. For example, index 3 reads the word at base + 28.
                ctx.R1 = ctx.R2 << 3;
                ctx.R0 = Loads.Word(ctx.R4 + 4, 1749248067);
                ctx.R0 += ctx.R1;
                ctx.R3 = Loads.Word(ctx.R0 + 4, 3675642645);
                uint reg158 = ctx.R3,
                     reg159 = 0,
                     reg160 = reg158 - reg159;
                ctx.N = (int)(reg160) < 0;
                ctx.C = reg158 >= reg159;
                ctx.V = (int)((reg158 ^ reg159) & (reg158 ^ reg160)) < 0;
                // After subtracting 0, N differing from V means R3 is negative as a signed value;
                // such an entry stores nothing and plays sound 2.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013068;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The word at offset 12 is a table pointer that may be zero; when it is zero, the
                // halfword check is skipped and the entry is accepted.
                ctx.R1 = Loads.Word(ctx.R4 + 12, 3489976324);
                uint reg161 = ctx.R1;
                ctx.Z = (uint)(reg161) == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Reads the halfword at table + index times 2, so index 3 reads table + 6; a
                    // value of 1 rejects the entry with sound 2, the same as a negative word.
                    ctx.R0 = ctx.R2 << 1;
                    ctx.R0 += ctx.R1;
                    ctx.R0 = Loads.Halfword(ctx.R0, 3490566157);
                    uint reg162 = ctx.R0,
                         reg163 = 1,
                         reg164 = reg162 - reg163;
                    ctx.Z = (uint)(reg164) == 0;
                    ctx.C = reg162 >= reg163;
                    ctx.V = (int)((reg162 ^ reg163) & (reg162 ^ reg164)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8013068;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 2, 0);
                // Accepting stores R3 at offset 72, then uses R0 = 0 to clear both the flag byte
                // at offset 76 (R1 here, the same address as R6) and the halfword at offset 56.
                Memory.Write32(ctx.R4 + 72, ctx.R3);
                ctx.R1 = ctx.R4;
                ctx.R1 += 76;
                ctx.R0 = 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Memory.Write16(ctx.R4 + 56, (ushort)ctx.R0);
                // The table word is read again after the stores. When it is zero the sound is 0;
                // when the index's halfword is 2 control falls into L_8013068 and plays sound 2
                // even though the entry was stored; any other value plays sound 0.
                ctx.R1 = Loads.Word(ctx.R4 + 12, 3490238472);
                uint reg165 = ctx.R1,
                     reg166 = 0,
                     reg167 = reg165 - reg166;
                ctx.Z = (uint)(reg167) == 0;
                ctx.C = reg165 >= reg166;
                ctx.V = (int)((reg165 ^ reg166) & (reg165 ^ reg167)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013070;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 = Loads.Halfword(ctx.R0, 3506688259);
                uint reg168 = ctx.R0,
                     reg169 = 2,
                     reg170 = reg168 - reg169;
                ctx.Z = (uint)(reg170) == 0;
                ctx.C = reg168 >= reg169;
                ctx.V = (int)((reg168 ^ reg169) & (reg168 ^ reg170)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8013070;
                }
            L_8013068:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // L_8013068 is reached both by rejected entries and by stored entries whose table
                // halfword is 2; either way it plays sound id 2.
                ctx.R0 = 2;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295663;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295662))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8013094;
            L_8013070:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Sound id 0 follows a stored entry that either has no halfword table or whose
                // table value is neither 1 nor 2.
                ctx.R0 = 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295671;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295670))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8013094;
            L_8013078:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The index comes from the signed halfword at offset 46 rather than from
                // GetCurrMenuIndex; it uses the same 8-byte stride and the word 4 bytes into the
                // entry.
                ctx.R1 = 46;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 12583104);
                ctx.R1 = Loads.Word(ctx.R4 + 4, 406853696);
                ctx.R0 <<= 3;
                ctx.R0 += ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0 + 4, 3674594053);
                uint reg171 = ctx.R0,
                     reg172 = 0,
                     reg173 = reg171 - reg172;
                ctx.N = (int)(reg173) < 0;
                ctx.C = reg171 >= reg172;
                ctx.V = (int)((reg171 ^ reg172) & (reg171 ^ reg173)) < 0;
                // A negative entry word leaves the object untouched and plays no sound.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
                    // Stores the word at offset 72 and clears the flag byte through R6, but unlike
                    // key code 1 it leaves the halfword at offset 56 as it is; it then plays sound
                    // 1.
                    Memory.Write32(ctx.R4 + 72, ctx.R0);
                    ctx.R0 = 0;
                    Memory.Write8(ctx.R6, (byte)ctx.R0);
                    ctx.R0 = 1;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (uint)(ctx.R0) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134295701;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295700))
                    {
                        return;
                    }
                }
            }
        // Every path ends here, including the one where the flag byte was zero; sub_8012EBC is
        // called with the object pointer in R0.
        L_8013094:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint reg174 = ctx.R4,
                 reg175 = 0,
                 reg176 = reg174 + reg175;
            ctx.N = (int)(reg176) < 0;
            ctx.Z = (uint)(reg176) == 0;
            ctx.C = reg176 < reg174;
            ctx.V = (int)((reg174 ^ reg176) & (reg175 ^ reg176)) < 0;
            ctx.R0 = reg176;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134295707;
            Funcs.sub_8012EBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295706))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            // The flag byte is read after sub_8012EBC, so any change that call makes appears in
            // the result, and before R4 is restored, which would otherwise lose the object
            // pointer.
            ctx.R0 = ctx.R4;
            uint reg177 = ctx.R0,
                 reg178 = 76,
                 reg179 = reg177 + reg178;
            ctx.N = (int)(reg179) < 0;
            ctx.Z = (uint)(reg179) == 0;
            ctx.C = reg179 < reg177;
            ctx.V = (int)((reg177 ^ reg179) & (reg178 ^ reg179)) < 0;
            ctx.R0 = reg179;
            ctx.R0 = Memory.Read8(ctx.R0, 3154295810);
            // Pops R4 to R7 from the four lowest slots and raises SP by 16; the return address is
            // then popped separately into R1, which leaves SP where it was on entry.
            uint reg180 = ctx.R13;
            uint reg181 = reg180;
            ctx.R4 = Memory.Read32(reg181, 1191724808);
            ctx.R5 = Memory.Read32(reg181 + 4, 1191724808);
            ctx.R6 = Memory.Read32(reg181 + 8, 1191724808);
            ctx.R7 = Memory.Read32(reg181 + 12, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(reg181, 4);
            ctx.R13 = reg180 + 16;
            uint reg182 = ctx.R13;
            uint reg183 = reg182;
            ctx.R1 = Memory.Read32(reg183, 0);
            ctx.R13 = reg182 + 4;
            uint reg184 = ctx.R1;
            // The jump cost depends on bit 0 of the popped address, while target comparisons use
            // the address with that bit cleared.
            Scheduler.Cycles += CPUTiming.JumpCycles(reg184, (reg184 & 1) != 0);
            uint jumpTarget155 = reg184 & ~1U;
            // A popped address that differs from the caller's return address and lies in the 204
            // bytes from base156 throws a JumpError instead of jumping into that span.
            if (jumpTarget155 != reg132)
            {
                const uint base156 = 134295514;
                if (jumpTarget155 >= base156 && jumpTarget155 < base156 + 204)
                {
                    throw Recomp.JumpError("sub_8012FD8", 134295716, reg184);
                }
            }
            // Any other differing address is handed to Recomp.IndirectJump; a matching one returns
            // normally to the caller.
            if ((reg184 & ~1U) != reg132)
            {
                Recomp.IndirectJump(ctx, reg184);
            }
            return;
        }

        /// <summary>
        /// Handles only key codes 1 and 2 for the menu object in R0, with the same entry check on
        /// the flag byte at offset 76 and the same tail as sub_8012FD8. It pushes only R4 to R6 and
        /// R14, 16 bytes in all.
        /// </summary>
        public static void sub_80130A8(RecompContext ctx)
        {
            // This is the caller's return address with bit 0 cleared, compared with the popped
            // address at exit.
            uint reg186 = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint reg187 = ctx.R13;
            uint reg188 = reg187 - 16;
            Memory.Write32(reg188, ctx.R4);
            Memory.Write32(reg188 + 4, ctx.R5);
            Memory.Write32(reg188 + 8, ctx.R6);
            Memory.Write32(reg188 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(reg188, 4);
            ctx.R13 = reg187 - 16;
            ctx.R4 = ctx.R0;
            // As in sub_8012FD8, R6 holds the address of the flag byte at offset 76 for the
            // clearing stores below.
            ctx.R6 = ctx.R4;
            ctx.R6 += 76;
            ctx.R0 = Memory.Read8(ctx.R6, 3492073508);
            uint reg189 = ctx.R0;
            ctx.Z = reg189 == 0;
            // A zero flag byte skips key handling and goes straight to L_8013100.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R5 = ctx.R4;
                ctx.R5 += 20;
                // R0 = R4 + 20 is GetKeyPress's argument; adding zero leaves C and V clear.
                uint reg190 = ctx.R5,
                     reg191 = 0,
                     reg192 = reg190 + reg191;
                ctx.N = (int)(reg192) < 0;
                ctx.Z = (uint)(reg192) == 0;
                ctx.C = reg192 < reg190;
                ctx.V = (int)((reg190 ^ reg192) & (reg191 ^ reg192)) < 0;
                ctx.R0 = reg192;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295745;
                Funcs.GetKeyPress(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295744))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Code 1 takes the entry at the current menu index, code 2 the entry at the index
                // in offset 46, and any other code goes to the tail.
                uint reg193 = ctx.R0 - 1;
                ctx.Z = reg193 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80130CA;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg194 = ctx.R0 - 2;
                ctx.Z = reg194 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80130E6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8013100;
            L_80130CA:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R5 still holds R4 + 20 and is passed to GetCurrMenuIndex.
                uint reg195 = ctx.R5,
                     reg196 = 0,
                     reg197 = reg195 + reg196;
                ctx.N = (int)(reg197) < 0;
                ctx.Z = (uint)(reg197) == 0;
                ctx.C = reg197 < reg195;
                ctx.V = (int)((reg195 ^ reg197) & (reg196 ^ reg197)) < 0;
                ctx.R0 = reg197;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295761;
                Funcs.GetCurrMenuIndex(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295760))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 2, 2);
                // Unlike key code 1 in sub_8012FD8, there is no sign check and no halfword table
                // check here: the word at base + index times 8 + 4 is always stored at offset 72.
                // For example, index 2 reads base + 20.
                ctx.R0 <<= 3;
                ctx.R1 = Loads.Word(ctx.R4 + 4, 1749575752);
                uint reg198 = ctx.R1,
                     reg199 = ctx.R0,
                     reg200 = reg198 + reg199;
                ctx.C = reg200 < reg198;
                ctx.V = (int)((reg198 ^ reg200) & (reg199 ^ reg200)) < 0;
                ctx.R1 = reg200;
                ctx.R0 = Loads.Word(ctx.R1 + 4, 536879104);
                Memory.Write32(ctx.R4 + 72, ctx.R0);
                // R0 = 0 clears the flag byte and the halfword at offset 56, and is also the sound
                // id passed to PlayMenuSoundEffect.
                ctx.R0 = 0;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (uint)(ctx.R0) == 0;
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                Memory.Write16(ctx.R4 + 56, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134295781;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295780))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8013100;
            L_80130E6:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R1 = 46;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 12583104);
                ctx.R1 = Loads.Word(ctx.R4 + 4, 406853696);
                ctx.R0 <<= 3;
                ctx.R0 += ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0 + 4, 3674528516);
                uint reg201 = ctx.R0,
                     reg202 = 0,
                     reg203 = reg201 - reg202;
                ctx.N = (int)(reg203) < 0;
                ctx.C = reg201 >= reg202;
                ctx.V = (int)((reg201 ^ reg202) & (reg201 ^ reg203)) < 0;
                // A negative entry word stores nothing and plays no sound.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
                    // Stores the word and clears only the flag byte, leaving offset 56; the sound
                    // id here is 0, where sub_8012FD8 uses 1 for the same key.
                    Memory.Write32(ctx.R4 + 72, ctx.R0);
                    ctx.R0 = 0;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (uint)(ctx.R0) == 0;
                    Memory.Write8(ctx.R6, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134295809;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295808))
                    {
                        return;
                    }
                }
            }
        // Shared tail, reached on every path: sub_8012EBC runs on the object before the result is
        // read.
        L_8013100:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint reg204 = ctx.R4,
                 reg205 = 0,
                 reg206 = reg204 + reg205;
            ctx.N = (int)(reg206) < 0;
            ctx.Z = (uint)(reg206) == 0;
            ctx.C = reg206 < reg204;
            ctx.V = (int)((reg204 ^ reg206) & (reg205 ^ reg206)) < 0;
            ctx.R0 = reg206;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134295815;
            Funcs.sub_8012EBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134295814))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            ctx.R0 = ctx.R4;
            uint reg207 = ctx.R0,
                 reg208 = 76,
                 reg209 = reg207 + reg208;
            ctx.N = (int)(reg209) < 0;
            ctx.Z = (uint)(reg209) == 0;
            ctx.C = reg209 < reg207;
            ctx.V = (int)((reg207 ^ reg209) & (reg208 ^ reg209)) < 0;
            ctx.R0 = reg209;
            // Reads the flag byte after sub_8012EBC and before R4 is restored from the stack.
            ctx.R0 = Memory.Read8(ctx.R0, 3154295810);
            // Pops R4 to R6 and raises SP by 12, then pops the return address into R1 for 4 more
            // bytes, matching the 16-byte push.
            uint reg210 = ctx.R13;
            uint reg211 = reg210;
            ctx.R4 = Memory.Read32(reg211, 1191724808);
            ctx.R5 = Memory.Read32(reg211 + 4, 1191724808);
            ctx.R6 = Memory.Read32(reg211 + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(reg211, 3);
            ctx.R13 = reg210 + 12;
            uint reg212 = ctx.R13;
            uint reg213 = reg212;
            ctx.R1 = Memory.Read32(reg213, 0);
            ctx.R13 = reg212 + 4;
            uint reg214 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(reg214, (reg214 & 1) != 0);
            uint jumpTarget185 = reg214 & ~1U;
            // The guarded span here is 104 bytes from base186; a differing target inside it throws
            // a JumpError.
            if (jumpTarget185 != reg186)
            {
                const uint base186 = 134295722;
                if (jumpTarget185 >= base186 && jumpTarget185 < base186 + 104)
                {
                    throw Recomp.JumpError("sub_80130A8", 134295824, reg214);
                }
            }
            // A target other than the caller's return address goes through Recomp.IndirectJump;
            // otherwise the method returns normally.
            if ((reg214 & ~1U) != reg186)
            {
                Recomp.IndirectJump(ctx, reg214);
            }
            return;
        }
    }
}
