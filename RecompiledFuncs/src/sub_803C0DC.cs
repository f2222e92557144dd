/*
 * Runs a group of small routines against a shared emulated CPU context. Each one reads its
 * arguments from ctx.R0/R1, returns its result in ctx.R0 and keeps the stack pointer R13 at its
 * entry depth. Each adds cycle costs to the scheduler's Cycles counter and services pending events
 * once Cycles reaches NextEvent. Two routines combine zero-terminated halfword lists with other
 * queries to produce a 0/1 answer, three read a word from a table indexed by a byte, and two bump
 * a value and clamp it. Each routine ends by jumping to a return address: when that equals the R14
 * it received, the C# method simply returns; otherwise control goes to Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Sign-extends the 16-bit argument, passes it to GetBaseSpecies, then looks for the result
        /// in a zero-terminated list of signed halfwords. Returns 0 in R0 when it finds a match and
        /// 1 when it reaches the terminator first. Clobbers R1–R3 and the flags; R14 is pushed and
        /// popped so the stack ends at its entry depth.
        /// </summary>
        public static void sub_803C0DC(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared; the final jump compares against it to
            // decide whether a plain C# return is enough.
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Checking before any work lets a pending event run at routine entry.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // The nested call below overwrites R14, so the return address must sit on the guest
            // stack until the pop at the end.
            Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword:
            // 0x0001FFFF becomes 0xFFFFFFFF (-1).
            ctx.R0 <<= 16;
            {
                uint _s = (uint)(((int)ctx.R0) >> 16);
                ctx.N = ((int)_s) < 0;
                ctx.Z = _s == 0u;
                // C receives bit 15 of the left-shifted value, which is the last bit the right
                // shift by 16 pushes out.
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = _s;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address carries bit 0 set here, while TryResumeAt below is given the same
            // address with bit 0 cleared.
            ctx.R14 = 0x803C0E7u;
            Funcs.GetBaseSpecies(ctx);
            // If an unwind is in progress and this frame is not where it resumes, the method
            // leaves at once without popping its frame or setting R0.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C0E6u)) return;
            Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 <<= 16;
            // R2 becomes the search key, the sign-extended base value; R1 starts at the first list
            // entry.
            ctx.R2 = (uint)(((int)(ctx.R0)) >> 16);
            ctx.R1 = 0x80E80E0u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Control enters at the terminator test, so a list whose first entry is 0 yields 1
            // without any comparison.
            goto l_lower_loading_record_scan;
        l_lower_loading_record_loop:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Checking at the loop head keeps long scans from starving scheduled events.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = 0u;
            // The loop reloads the entry the scan step just found nonzero, then compares it with
            // the key. Only Z decides the branch; C (no borrow) and V (signed overflow) are set
            // but unused here.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xD101D101u);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R2);
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_lower_loading_record_not_found;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Match found: result 0.
            ctx.R0 = 0u;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_lower_loading_record_done;
        l_lower_loading_record_not_found:
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Entries are halfwords, so the cursor advances 2 bytes.
            ctx.R1 += 2u;
        l_lower_loading_record_scan:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R3 = 0u;
            // Example trace: with list {5, 9, 0} and key 9, entry 5 mismatches, entry 9 matches
            // and the result is 0. With key 7, the scan reaches the 0 and the result is 1.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xD1F4D1F4u);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0u;
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_lower_loading_record_loop;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Terminator reached without a match: result 1.
            ctx.R0 = 1u;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
        l_lower_loading_record_done:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            // Pops the saved R14 into R1 and restores R13 to its value at entry.
            ctx.R1 = Read32(top, 0xB510B510u);
            ctx.R13 = top + 4u;
            {
                uint _r = ctx.R1;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                // When the popped address matches the entry return address, falling off the end of
                // this method returns to the C# caller.
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    // A target inside this routine's own address range cannot be entered midway as
                    // a method, so it throws, naming the routine and the address of the returning
                    // instruction.
                    if ((_r & 0xFFFFFFFEu) >= 0x803C0DEu && (_r & 0xFFFFFFFEu) <= 0x803C10Fu) {
                        throw Recomp.JumpError("sub_803C0DC", 0x803C10Eu, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }

        /// <summary>
        /// Returns 1 in R0 only if every test passes. The seen flag's low byte must be nonzero, the
        /// identifier must equal its own base value, and sub_803C0DC must return a nonzero low
        /// byte. Then either CheckQuest(6) is nonzero, or the identifier is absent from a second
        /// list and differs from the halfword at offset 8 of both the GetLeaderMon1 and
        /// GetPartnerMon results. The two result labels only mean "return 0" and "return 1".
        /// </summary>
        public static void sub_803C110(RecompContext ctx)
        {
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // An 8-byte frame holds R4 at the lower word and R14 above it, matching the two pops
            // at the end.
            uint frame = sp - 8u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            ctx.R0 <<= 16;
            // R4 keeps the sign-extended identifier for the whole routine; before each call it is
            // copied back into R0 through a flag-setting add of zero.
            ctx.R4 = (uint)(((int)ctx.R0) >> 16);
            {
                uint _a = unchecked(ctx.R4);
                uint _b = 0u;
                uint _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a > _r;
                ctx.V =  unchecked((int)((_a ^ _r) & (_b ^ _r)) < 0) ;
                ctx.R0 = _r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C11Du;
            Funcs.GetMonSeenFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C11Cu)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 keeps only the low byte of the result, so a return value such as
            // 0x100 counts as false.
            ctx.R0 <<= 24;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0u;
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_playable_by_form_leader;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _a = unchecked(ctx.R4);
                uint _b = 0u;
                uint _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a > _r;
                ctx.V =  unchecked((int)((_a ^ _r) & (_b ^ _r)) < 0) ;
                ctx.R0 = _r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C129u;
            Funcs.GetBaseSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C128u)) return;
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 16;
            // The base value is sign-extended before the comparison; an identifier that is not its
            // own base value yields 0.
            ctx.R0 = (uint)(((int)ctx.R0) >> 16);
            {
                uint _a = unchecked(ctx.R4);
                uint _b = unchecked(ctx.R0);
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_playable_by_form_leader;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _a = unchecked(ctx.R4);
                uint _b = 0u;
                uint _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a > _r;
                ctx.V =  unchecked((int)((_a ^ _r) & (_b ^ _r)) < 0) ;
                ctx.R0 = _r;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C137u;
            // sub_803C0DC returns 0 when the identifier is in its list, and that leads to result 0
            // here.
            Funcs.sub_803C0DC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C136u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0u;
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_playable_by_form_leader;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // CheckQuest receives 6; a nonzero low byte returns 1 immediately and skips the
            // remaining checks.
            ctx.R0 = 0x06u;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C143u;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C142u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0u;
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_playable_by_form_partner;
            }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R1 = 0x80E8126u;
            ctx.R2 = 0u;
            // If the second list's first entry is 0, the loop is skipped and the leader/partner
            // checks run directly.
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD00AD00Au);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0u;
                uint _r = unchecked(_a - _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_extra_form_record_done;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R1 and R2 start equal and both advance by 2 on each pass: R2's entry is compared
            // with the identifier, and R1's entry is tested for the terminator.
            ctx.R2 = ctx.R1;
        l_extra_form_record_loop:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xD011D011u);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R4);
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The identifier appears in the second list: result 0.
                goto l_playable_by_form_leader;
            }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 += 2u;
            ctx.R2 += 2u;
            ctx.R3 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xD1F5D1F5u);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0u;
                uint _r = unchecked(_a - _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_extra_form_record_loop;
            }
        l_extra_form_record_done:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C16Du;
            // GetLeaderMon1 returns an address in R0; the signed halfword at offset 8 from it is
            // compared with the identifier, and equality gives 0.
            Funcs.GetLeaderMon1(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C16Cu)) return;
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0x8u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xD005D005u);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R4);
                uint _r = unchecked(_a - _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_playable_by_form_leader;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C179u;
            // The same test runs on GetPartnerMon's result: inequality gives 1, and equality falls
            // through into the shared 0 path.
            Funcs.GetPartnerMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C178u)) return;
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 0x8u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xD103D103u);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R4);
                uint _r = unchecked(_a - _b);
                ctx.Z =  _r == 0u ;
                ctx.C =  _a >= _b ;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_playable_by_form_partner;
            }
        l_playable_by_form_leader:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Shared exit for every rejecting path.
            ctx.R0 = 0u;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_playable_by_form_done;
        l_playable_by_form_partner:
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x1u;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
        l_playable_by_form_done:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint top = ctx.R13;
            // Pops R4 first and then the return address into R1, releasing the whole 8-byte frame.
            ctx.R4 = Read32(top, 0x47084708u);
            ctx.R13 = top + 4u;
            top = ctx.R13;
            ctx.R1 = Read32(top, 0x06000600u);
            ctx.R13 = top + 4u;
            {
                uint _r = ctx.R1;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    if ((_r & 0xFFFFFFFEu) >= 0x803C112u && (_r & 0xFFFFFFFEu) <= 0x803C18Fu) {
                        throw Recomp.JumpError("sub_803C110", 0x803C18Eu, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }

        /// <summary>
        /// Uses the low byte of R0 to index 8-byte records and returns the first word of the chosen
        /// record. Example: R0 = 0x203 gives low byte 3, offset 24, and the word at table start +
        /// 24. It uses no stack and returns through R14 directly.
        /// </summary>
        public static void GetPokemonMailHeadline(RecompContext ctx)
        {
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 <<= 24;
            ctx.R1 = 0x80EBA18u;
            // Shifting left 24 and then logically right 21 equals (R0 & 0xFF) << 3.
            ctx.R0 >>= 21;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R1);
                uint _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a > _r;
                ctx.V =  unchecked((int)((_a ^ _r) & (_b ^ _r)) < 0) ;
                ctx.R0 = _r;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0xBA18BA18u);
            {
                uint _r = ctx.R14;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    if ((_r & 0xFFFFFFFEu) >= 0x803C192u && (_r & 0xFFFFFFFEu) <= 0x803C19Fu) {
                        throw Recomp.JumpError("GetPokemonMailHeadline", 0x803C19Au, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }

        /// <summary>
        /// Indexes the same 8-byte records but returns the second word, because the base is
        /// advanced by 4. Example: R0 = 5 reads table start + 4 + 40.
        /// </summary>
        public static void GetPokemonMailText(RecompContext ctx)
        {
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 <<= 24;
            ctx.R1 = 0x80EBA18u;
            ctx.R0 >>= 21;
            ctx.R1 += 0x00000004u;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R1);
                uint _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a > _r;
                ctx.V =  unchecked((int)((_a ^ _r) & (_b ^ _r)) < 0) ;
                ctx.R0 = _r;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            {
                uint _r = ctx.R14;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    if ((_r & 0xFFFFFFFEu) >= 0x803C1A2u && (_r & 0xFFFFFFFEu) <= 0x803C1B3u) {
                        throw Recomp.JumpError("GetPokemonMailText", 0x803C1ACu, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }

        /// <summary>
        /// Saves the low byte of R1 in R4 and calls GetDungeonLocMissionDifficulty with R0 and R1
        /// untouched. If the saved byte is 2, it adds 2 to the result. It then caps the result at
        /// 15 using a signed comparison. Examples: 14 with byte 2 gives 16, capped to 15; 14 with
        /// byte 1 stays 14; negative results pass unchanged.
        /// </summary>
        public static void sub_803C1B4(RecompContext ctx)
        {
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 8u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            ctx.R4 = ctx.R1 << 24;
            {
                uint _s = ctx.R4 >> 24;
                ctx.N = ((int)_s) < 0;
                ctx.Z = _s == 0u;
                // C receives bit 23 of the left-shifted value, which is the last bit a logical
                // right shift by 24 pushes out.
                ctx.C = (ctx.R4 & 0x800000u) != 0u;
                ctx.R4 = _s;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C1BFu;
            Funcs.GetDungeonLocMissionDifficulty(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C1BEu)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Only Z is computed for this test; the next compare overwrites every flag before
                // any other flag is read.
                uint _r = ctx.R4 - 2u;
                ctx.Z =  _r == 0u ;
            }
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_do_patch;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 + 2u;
        l_do_patch:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 0xFu;
                uint _r = unchecked(_a - _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a >= _b;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            // Signed less-or-equal (Z, or N different from V): values up to 15, including
            // negatives, skip the clamp.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_not_above_15;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0xFu;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
        l_not_above_15:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint top = ctx.R13;
            ctx.R4 = Read32(top, 0x47084708u);
            ctx.R13 = top + 4u;
            top = ctx.R13;
            ctx.R1 = Read32(top, 0xB500B500u);
            ctx.R13 = top + 4u;
            {
                uint _r = ctx.R1;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    if ((_r & 0xFFFFFFFEu) >= 0x803C1B6u && (_r & 0xFFFFFFFEu) <= 0x803C1CFu) {
                        throw Recomp.JumpError("sub_803C1B4", 0x803C1CEu, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }

        /// <summary>
        /// Passes R0 and the low byte of R1 to sub_803C1B4, halves the result toward zero, keeps
        /// its low byte and caps it at 6 unsigned. Examples: 13 gives 6; 15 gives 7, capped to 6; 4
        /// gives 2.
        /// </summary>
        public static void sub_803C1D0(RecompContext ctx)
        {
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R1 = ctx.R1 << 24;
            {
                uint _s = ctx.R1 >> 24;
                ctx.N = ((int)_s) < 0;
                ctx.Z = _s == 0u;
                ctx.C = (ctx.R1 & 0x800000u) != 0u;
                ctx.R1 = _s;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803C1DBu;
            Funcs.sub_803C1B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C1DAu)) return;
            Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            // Adding the sign bit before the arithmetic shift makes negative values round toward
            // zero: -3 becomes -2, then -1.
            ctx.R0 = ctx.R1 >> 31;
            ctx.R0 = ctx.R1 + ctx.R0;
            ctx.R1 = (uint)(((int)ctx.R0) >> 1);
            // Keeping only the low byte turns -1 into 255, which then exceeds 6 and is clamped.
            ctx.R0 = ctx.R1 << 24;
            ctx.R0 >>= 24;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = 6u;
                uint _r = unchecked(_a - _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a >= _b;
                ctx.V =  unchecked((int)((_a ^ _b) & (_a ^ _r)) < 0) ;
            }
            // Unsigned less-or-equal (C clear or Z set) leaves values 0 through 6 unchanged.
            if (!ctx.C || ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_not_above_6;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x6u;
            {
                int _s = unchecked((int)ctx.R0);
                ctx.N = ((int)_s) < 0;
                ctx.Z = ctx.R0 == 0u;
            }
        l_not_above_6:
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            ctx.R1 = Read32(top, 0x06000600u);
            ctx.R13 = top + 4u;
            {
                uint _r = ctx.R1;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    if ((_r & 0xFFFFFFFEu) >= 0x803C1D2u && (_r & 0xFFFFFFFEu) <= 0x803C1EFu) {
                        throw Recomp.JumpError("sub_803C1D0", 0x803C1EEu, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }

        /// <summary>
        /// Uses the low byte of R0 to index a table of words and returns the chosen word; shifting
        /// left 24 and right 22 scales the byte by 4. Example: R0 = 4 reads table start + 16. It
        /// uses no stack and returns through R14.
        /// </summary>
        public static void GetMissionRankText(RecompContext ctx)
        {
            uint lsb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 <<= 24;
            ctx.R1 = 0x80E8BF8u;
            ctx.R0 >>= 22;
            {
                uint _a = unchecked(ctx.R0);
                uint _b = unchecked(ctx.R1);
                uint _r = unchecked(_a + _b);
                ctx.N = ((int)_r) < 0;
                ctx.Z =  _r == 0u ;
                ctx.C = _a > _r;
                ctx.V =  unchecked((int)((_a ^ _r) & (_b ^ _r)) < 0) ;
                ctx.R0 = _r;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0x8BF88BF8u);
            {
                uint _r = ctx.R14;
                Cycles += CPUTiming.JumpCycles(_r, (_r & 1u) != 0);
                if ((_r & 0xFFFFFFFEu) != lsb) {
                    if ((_r & 0xFFFFFFFEu) >= 0x803C1F2u && (_r & 0xFFFFFFFEu) <= 0x803C1FFu) {
                        throw Recomp.JumpError("GetMissionRankText", 0x803C1FAu, _r);
                    }
                    Recomp.IndirectJump(ctx, _r);
                }
            }
        }
    }
}
