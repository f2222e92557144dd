/*
 * Four routines work on a shared register context (R0 to R14 plus the N, Z, C and V flags) and on
 * memory helpers. Each charges cycle costs to Scheduler.Cycles and calls HandleEvents once the
 * count reaches Scheduler.NextEvent. sub_802F108 fills six consecutive words in a structure whose
 * base comes through Word for address 0x203B30C. The other three push their return address on the
 * stack held in R13, call helper routines and pick a sub_802EFEC code from a value in R0 or in a
 * stack slot. Each call sets R14 to the resume address plus one, and afterwards the caller stops
 * early if unwinding is in progress and TryResumeAt rejects that address. Each routine exits by
 * comparing its target with R14 as captured at entry: a match returns normally, a target inside
 * the routine's own range throws JumpError, and any other target goes to IndirectJump.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Stores a fixed record of six words at offsets 0xB0 to 0xC4 from the base pointer, then
        /// returns through R14 without using the stack. R0 to R3 and the flags are left as the last
        /// steps set them.
        /// </summary>
        public static void sub_802F108(RecompContext ctx) {
            // Bit 0 is cleared so that a Thumb-style return address with its low bit set, such as
            // 0x8001235, matches a target of 0x8001234 once that target is masked the same way at
            // exit.
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 7, 7, 4, 5 - 2);
            // Pending scheduler events run before any register or memory work in this routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // R12 keeps the base pointer that Word yields for address 0x203B30C, and every store
            // below is relative to it.
            ctx.R0 = 0x203B30C;
            ctx.R0 = Word(ctx.R0, 0x23002300);
            ctx.R12 = ctx.R0;
            ctx.R3 = 0;
    	    // R1 moves forward 4 bytes per store: base+0xB0, +0xB4, +0xB8, then +0xBC.
    	    ctx.R1 = ctx.R12;
            ctx.R1 = ctx.R1 + 0xB0;
            ctx.R0 = 0x80E040C;
            Write32(ctx.R1, ctx.R0);
    	    ctx.R1 = ctx.R1 + 4;
            ctx.R0 = 2;
            Write32(ctx.R1, ctx.R0);
    	    ctx.R2 = 1;
            ctx.R1 = ctx.R1 + 4;
            // Unlike the other entries, the word stored at base+0xB8 comes through Word from
            // address 0x80D4970 rather than being a literal.
            ctx.R0 = 0x80D4970;
            ctx.R0 = Word(ctx.R0, 0x31043104);
            Write32(ctx.R1, ctx.R0);
    	    ctx.R1 = ctx.R1 + 4;
            ctx.R0 = 3;
            Write32(ctx.R1, ctx.R0);
        	// The last two words take R3 (0) and R2 (1), which were loaded earlier so they are
        	// ready here.
        	ctx.R0 = ctx.R12;
    	    ctx.R0 = ctx.R0 + 0xC0;
            Write32(ctx.R0, ctx.R3);
            uint b = ctx.R0;
            uint a = 4;
            uint cv = b + a;
            // Flags follow an add with flag setting: C is the unsigned carry (the sum wrapped
            // below b), and V is the signed overflow (both inputs share a sign that the result
            // lacks).
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = cv < b; ctx.V = (int)((b ^ cv) & (a ^ cv)) < 0; ctx.R0 = cv;
            Write32(ctx.R0, ctx.R2);
            // This routine never changes R14, so the exit normally takes the plain-return path.
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedReturnAddr) {
                // A target from 0x802F10A up to 0x802F147 would land inside this routine's own
                // body, where it cannot be entered, so it is raised as JumpError.
                if ((target & ~1u) >= 0x802F10A && (target & ~1u) < 0x802F148) {
                    throw JumpError("sub_802F108", 0x802F138, target);
                }
                IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Calls sub_802CE5C with R0 = 1 and branches on its result. A result of 2 runs sub_802CF14
        /// and then sub_802EFEC(5). A result of 3 runs sub_802CEBC, stores its low byte at base+4
        /// and then calls sub_802EFEC(2). Any other value goes straight to the exit.
        /// </summary>
        public static void sub_802F148(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint cv;
            // Pushes R14 so the return address survives the nested calls; the shared exit pops it
            // back into R0.
            uint b = ctx.R13;
            Write32(b - 4, ctx.R14);
            ctx.R13 = b - 4;
            uint a = 1;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with bit 0 set, while TryResumeAt below uses the same
            // address with that bit cleared.
            ctx.R14 = 0x802F151;
	        sub_802CE5C(ctx);
            // If unwinding is in progress and cannot resume at 0x802F150, the routine returns at
            // once and the pushed word stays on the stack.
            if (IsUnwinding && !TryResumeAt(0x802F150)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 2;
            cv = b - a;
            // This is a subtract-compare: C means no borrow (R0 >= 2 unsigned) and Z means R0
            // equals 2.
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F17A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 2;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    // Results below 2 unsigned go to the exit: for R0 = 1, 1 - 2 wraps to 0xFFFFFFFF with
    	    // C clear, so both 0 and 1 skip all further calls.
    	    if (!ctx.C) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F17E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 3;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    // Having passed the two earlier tests, R0 is at least 3 here, and any value above 3
    	    // also exits without further calls.
    	    if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F17E;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F161;
	        sub_802CEBC(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F160)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 2 - 1);
            // Only the low byte of sub_802CEBC's result is kept, written at offset 4 from the
            // pointer Word yields for 0x203B30C.
            ctx.R1 = 0x203B30C;
            ctx.R1 = Word(ctx.R1, 0x20022002);
            Write8(ctx.R1 + 4, unchecked((byte)(ctx.R0)));
    	    a = 2;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F16D;
	        sub_802EFEC(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F16C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_802F17E;
            // Reached only when sub_802CE5C returned exactly 2.
            l_802F17A:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F179;
	        sub_802CF14(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F178)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    	    a = 5;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F17F;
	        sub_802EFEC(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F17E)) {
                return;
            }
            // Shared exit: the saved return address is popped into R0, so whatever sub_802EFEC
            // left in R0 is not kept.
            l_802F17E:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 5 - 4);
            uint addr_802F178 = ctx.R13;
            ctx.R0 = Read32(addr_802F178, 0x0);
            ctx.R13 = addr_802F178 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedReturnAddr) {
                // The range 0x802F14A up to 0x802F181 covers this routine's own body.
                if ((target & ~1u) >= 0x802F14A && (target & ~1u) < 0x802F182) {
                    throw JumpError("sub_802F148", 0x802F180, target);
                }
                IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Reserves one zeroed stack word as a local slot. After sub_802CE5C(0) it calls
        /// sub_8012FD8 with R0 = base+0x60. Only if the low byte of that result is zero does it
        /// call sub_8013114 with the same R0 and with R1 pointing at the slot. The slot's value
        /// then selects which sub_802EFEC code, if any, is used.
        /// </summary>
        public static void sub_802F184(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint cv;
            uint b = ctx.R13;
            // Pushes R4 and R14 as two consecutive words at SP-8 and SP-4, and subtracts the
            // amount SequentialSaving returns for that pair of stores.
            Write32(b - 8, ctx.R4);
            Write32((b - 8) + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(b - 8, 2);
            ctx.R13 = b - 8;
            // The extra word below the pushed pair is the local slot, set to 0 here.
            ctx.R13 = ctx.R13 - 4;
            uint a = 0;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F191;
	        sub_802CE5C(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F190)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps 0x203B30C across the calls, so the base is fetched again through Word after
            // sub_8012FD8 rather than reused.
            ctx.R4 = 0x203B30C;
            ctx.R0 = Word(ctx.R4, 0xF7E3F7E3);
            b = ctx.R0;
            a = 0x60;
            cv = b + a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = cv < b; ctx.V = (int)((b ^ cv) & (a ^ cv)) < 0; ctx.R0 = cv;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F19B;
	        sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F19A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte, so a result such as 0x100 counts as
            // zero and still leads to sub_8013114.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F1C4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 0x46694669);
            b = ctx.R0;
            a = 0x60;
            cv = b + a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = cv < b; ctx.V = (int)((b ^ cv) & (a ^ cv)) < 0; ctx.R0 = cv;
            // R1 = SP passes the address of the local slot.
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F1AB;
	        sub_8013114(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F1AA)) {
                return;
            }
            // From here R0 is read through Word at the local slot's address, and that value drives
            // the dispatch.
            l_802F1C4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R13, 0xD00AD00A);
            a = 2;
            cv = ctx.R0 - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = ctx.R0 >= a; ctx.V = (int)((ctx.R0 ^ a) & (ctx.R0 ^ cv)) < 0;
    	    if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F1C0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 2;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
            // This is a signed greater-than test (not equal and N == V). For R0 = 5, cv = 3 with N
            // and V clear, so control goes on to test for 3. Values below 2, including negative
            // ones, test for 1 next.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F1BA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 1;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F1D8;
            }
    	    // Values below 2 other than 1, such as a slot still holding 0, skip straight to the
    	    // exit.
    	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_802F204;
            l_802F1BA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 3;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F1CE;
            }
    	    // Any value above 3 exits without calling anything.
    	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_802F204;
            // Slot value 2 calls sub_802CF14 and then sub_802EFEC with 4.
            l_802F1C0:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F1CB;
	        sub_802CF14(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F1CA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    	    a = 4;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F1D1;
	        sub_802EFEC(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F1D0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_802F204;
            // Slot value 3 calls sub_802EFEC with 3.
            l_802F1CE:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    	    a = 3;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F1D9;
	        sub_802EFEC(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F1D8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_802F204;
            // Slot value 1 calls sub_802EFEC with 1 and then falls into the exit.
            l_802F1D8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    	    a = 1;
            ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F1E1;
	        sub_802EFEC(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F1E0)) {
                return;
            }
            // Dropping the local slot first lines R13 up with the saved R4 and return address,
            // which are then popped in the order they were pushed.
            l_802F204:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4;
            uint addr_802F20C = ctx.R13;
            ctx.R4 = Read32(addr_802F20C, 0x47004700);
            ctx.R13 = addr_802F20C + 4;
            uint addr_802F210 = ctx.R13;
            ctx.R0 = Read32(addr_802F210, 0xB500B500);
            ctx.R13 = addr_802F210 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedReturnAddr) {
                if ((target & ~1u) >= 0x802F186 && (target & ~1u) < 0x802F1E8) {
                    throw JumpError("sub_802F184", 0x802F1E6, target);
                }
                IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Calls sub_802DEE0 and, when its unsigned result is 2 or 3, calls sub_802DF24 followed by
        /// sub_802EFEC(1). Results 0, 1 and anything above 3 go directly to the exit.
        /// </summary>
        public static void sub_802F1E8(RecompContext ctx) {
            uint savedReturnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint cv;
            uint b = ctx.R13;
            Write32(b - 4, ctx.R14);
            ctx.R13 = b - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802F1EF;
	        sub_802DEE0(ctx);
            if (IsUnwinding && !TryResumeAt(0x802F1EE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            uint a = 1;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    // !C || Z means unsigned lower-or-same, so R0 <= 1 exits; for R0 = 0, 0 - 1 gives
    	    // 0xFFFFFFFF with C clear.
    	    if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_802F220;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            b = ctx.R0;
            a = 3;
            cv = b - a;
            ctx.N = (int)cv < 0; ctx.Z = cv == 0; ctx.C = b >= a; ctx.V = (int)((b ^ a) & (b ^ cv)) < 0;
    	    // Here R0 >= 2. R0 = 3 gives cv = 0 with Z set, and R0 = 2 borrows with C clear, so
    	    // both run the call pair.
    	    if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F1FB;
	            sub_802DF24(ctx);
                if (IsUnwinding && !TryResumeAt(0x802F1FA)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    	        a = 1;
                ctx.N = (int)a < 0; ctx.Z = a == 0; ctx.R0 = a;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802F201;
	            sub_802EFEC(ctx);
                if (IsUnwinding && !TryResumeAt(0x802F200)) {
                    return;
                }
                goto l_802F220;
            }
            // Results above 3 fall through to this line, which charges for the branch to the exit.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            l_802F220:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 5 - 4);
            uint addr_802F228 = ctx.R13;
            ctx.R0 = Read32(addr_802F228, 0xB570B570);
            ctx.R13 = addr_802F228 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != savedReturnAddr) {
                // The range 0x802F1EA up to 0x802F203 covers this routine's own body.
                if ((target & ~1u) >= 0x802F1EA && (target & ~1u) < 0x802F204) {
                    throw JumpError("sub_802F1E8", 0x802F202, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
