/*
 * Reads fields from fixed-size records chosen by an index and returns the results in registers.
 * Each method works on a shared RecompContext that holds registers R0–R14 and the N, Z, C, V
 * flags. Most methods sign-extend the low halfword of R0, multiply it by 72 and add the pointer
 * stored at 0x202F3E0 to reach a record; RecruitedPokemonToDungeonMon instead multiplies R1 by
 * 0x58 and adds the pointer at 0x203B45C. Every method charges cycles to the shared Scheduler on
 * entry and handles due events before any other work. Every method ends by comparing its return
 * target with the R14 it was entered with.
 */
using AGBModern;
using LibRecomp;
using AGBMem = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
	/// <summary>
	/// Returns in R0 the signed halfword at offset 62 of record R0. For index 2 the record starts
	/// 2*72 = 144 bytes past the base, so the load reads from base+144+62.
	/// </summary>
	public static void GetInternalNo(RecompContext ctx)
	{
	    // This is the entry return address with bit 0 cleared. The closing check compares the
	    // return target against it, so a normal return simply leaves the method.
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    // Cycles for the whole body are charged before the work is done, and any events that are
	    // now due are handled before registers or memory are touched.
	    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 2, 1, 2);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	// Shifting left and then arithmetically right by 16 sign-extends the low halfword, so 0xFFFF
	// becomes 0xFFFFFFFF (-1).
	ctx.R0 = ctx.R0 << 16;
	ctx.R0 = (uint)((int)ctx.R0 >> 16);
	ctx.R1 = 0x202F3E0;
	ctx.R2 = Loads.Word(ctx.R1, 0x18091809);
	// These two shift-and-add steps compute index*72: (i<<3)+i gives 9i, and shifting left by 3
	// again gives 72i.
	ctx.R1 = ctx.R0 << 3;
	ctx.R1 = ctx.R1 + ctx.R0;
	ctx.R1 = ctx.R1 << 3;
	uint m = ctx.R1;
	uint n = ctx.R2;
	uint o = m + n;
	// C and V hold the unsigned carry and the signed overflow of this add, which is the ARM flag
	// state after it.
	ctx.C = o < m;
	ctx.V = (int)((m ^ o) & (n ^ o)) < 0;
	ctx.R1 = o;
	uint p = 62;
	// N and Z are set from the constant 62 that is moved into R2, not from the add.
	ctx.N = (int)p < 0;
	ctx.Z = p == 0;
	ctx.R2 = p;
	ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0);
	uint q = ctx.R14;
	            Scheduler.Cycles += CPUTiming.JumpCycles(q, (q & 1) != 0);
	// Only a target that differs from the entry return address needs handling, and bit 0 is masked
	// on both sides. A target within the 26 bytes from 0x808DCFE throws. Lower addresses wrap in
	// the unsigned subtraction, so only that window matches, and any other target goes through
	// IndirectJump.
	if ((q & ~1u) != r14_rot) {
	    if ((q & ~1u) - 0x808DCFEu < 26) throw Recomp.JumpError(nameof(GetInternalNo), 0x808DD10u, q);
	    Recomp.IndirectJump(ctx, q);
	}
	}
	
	/// <summary>
	/// Returns w + (R1-1)*w/10 in R0, where w is the word at offset 0x20 of record R0. For w = 100
	/// and R1 = 5: 4*100 = 400, divided by 10 is 40, so R0 = 140. If R1 = 0 the multiplier wraps to
	/// -1, which gives 100 - 10 = 90.
	/// </summary>
	public static void CalculateEXPGain(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 2, 4, 1, 3);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	// Saves R4 at the lower address of an 8-byte frame and R14 above it. The pops at the end read
	// them back in the same order.
	uint lr = ctx.R13;
	uint sp = lr - 0x8;
	AGBMem.Write32(sp, ctx.R4);
	AGBMem.Write32(sp + 0x4, ctx.R14);
	        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
	ctx.R13 = lr - 0x8;
	ctx.R0 = ctx.R0 << 16;
	ctx.R0 = (uint)((int)ctx.R0 >> 16);
	ctx.R2 = 0x202F3E0;
	ctx.R3 = Loads.Word(ctx.R2, 0x18121812);
	ctx.R2 = ctx.R0 << 3;
	ctx.R2 = ctx.R2 + ctx.R0;
	ctx.R2 = ctx.R2 << 3;
	ctx.R2 = ctx.R2 + ctx.R3;
	ctx.R4 = Loads.Word(ctx.R2 + 0x20, 0x1C201C20);
	ctx.R1 = ctx.R1 - 0x1;
	uint w = ctx.R4;
	uint x = 0;
	uint y = w + x;
	ctx.C = y < w;
	ctx.V = (int)((w ^ y) & (x ^ y)) < 0;
	ctx.R0 = y;
	            // The cost of the multiply depends on the value of the R0 operand.
	            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
	uint z = ctx.R1 * ctx.R0;
	ctx.R0 = z;
	uint aa = 0xa;
	ctx.N = (int)aa < 0;
	ctx.Z = aa == 0;
	ctx.R1 = aa;
	            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	// R14 is set to the address after the call with bit 0 set. If unwinding is in progress and
	// resuming at 0x808DD38 fails, the rest of this method is skipped.
	ctx.R14 = 0x808DD39;
	// __divsi3 divides R0 by R1 as signed integers and truncates toward zero.
	Funcs.__divsi3(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DD38))
	    return;
	        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
	// Adds the quotient in R0 to the value in R4 and sets all four flags from the sum.
	ctx.R4 = ctx.R4 + ctx.R0;
	uint ab = ctx.R4;
	uint ac = 0;
	uint ad = ab + ac;
	ctx.N = (int)ad < 0;
	ctx.Z = ad == 0;
	ctx.C = ad < ab;
	ctx.V = (int)((ab ^ ad) & (ac ^ ad)) < 0;
	ctx.R0 = ad;
	uint ae = ctx.R13;
	uint af = ae;
	// Restores R4 first and then pops the saved return address into R1, which becomes the jump
	// target.
	ctx.R4 = AGBMem.Read32(af, 0x47084708);
	ctx.R13 = ae + 4;
	uint ag = ctx.R13;
	uint ah = ag;
	ctx.R1 = AGBMem.Read32(ah, 0x0);
	ctx.R13 = ag + 4;
	uint ai = ctx.R1;
	            Scheduler.Cycles += CPUTiming.JumpCycles(ai, (ai & 1) != 0);
	if ((ai & ~1u) != r14_rot) {
	    if ((ai & ~1u) - 0x808DD1Au < 46) throw Recomp.JumpError(nameof(CalculateEXPGain), 0x808DD40u, ai);
	    Recomp.IndirectJump(ctx, ai);
	}
	}
	
	/// <summary>
	/// Copies the words at offsets 0x34 and 0x38 of record R0 into the 8 bytes at the address in
	/// R1, in that order. R1 must point at 8 writable bytes, and R0 keeps the sign-extended index.
	/// </summary>
	public static void GetPokemonEvolveConditions(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1, 2, 4, 2);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	ctx.R0 = ctx.R0 << 16;
	ctx.R0 = (uint)((int)ctx.R0 >> 16);
	ctx.R2 = 0x202F3E0;
	ctx.R3 = Loads.Word(ctx.R2, 0x18121812);
	ctx.R2 = ctx.R0 << 3;
	ctx.R2 = ctx.R2 + ctx.R0;
	ctx.R2 = ctx.R2 << 3;
	uint ao = ctx.R2;
	uint ap = ctx.R3;
	uint aq = ao + ap;
	ctx.N = (int)aq < 0;
	ctx.Z = aq == 0;
	ctx.C = aq < ao;
	ctx.V = (int)((ao ^ aq) & (ap ^ aq)) < 0;
	ctx.R2 = aq;
	ctx.R3 = Loads.Word(ctx.R2 + 0x38, 0x600A600A);
	ctx.R2 = Loads.Word(ctx.R2 + 0x34, 0x604B604B);
	// Both words are loaded before either store, so the destination in R1 may overlap the record.
	AGBMem.Write32(ctx.R1, ctx.R2);
	AGBMem.Write32(ctx.R1 + 0x4, ctx.R3);
	uint ar = ctx.R14;
	            Scheduler.Cycles += CPUTiming.JumpCycles(ar, (ar & 1) != 0);
	if ((ar & ~1u) != r14_rot) {
	    if ((ar & ~1u) - 0x808DD4Au < 30) throw Recomp.JumpError(nameof(GetPokemonEvolveConditions), 0x808DD60u, ar);
	    Recomp.IndirectJump(ctx, ar);
	}
	}
	
	/// <summary>
	/// Returns 10 in R0 when R1 is nonzero; otherwise it returns the byte at offset 8 of record R0.
	/// Only R14 is pushed because R4 is not used.
	/// </summary>
	public static void GetPokemonOverworldPalette(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	uint r13 = ctx.R13;
	AGBMem.Write32(r13 - 4, ctx.R14);
	ctx.R13 = r13 - 4;
	ctx.R0 = ctx.R0 << 16;
	// The sign-extended index is kept in R2 so that R0 can be reused for the base address.
	ctx.R2 = (uint)((int)ctx.R0 >> 16);
	uint ca = ctx.R1;
	uint cb = 0;
	uint cc = ca - cb;
	ctx.Z = cc == 0;
	ctx.C = ca >= cb;
	ctx.V = (int)((ca ^ cb) & (ca ^ cc)) < 0;
	// Z comes from comparing R1 with 0. A nonzero R1 skips the record lookup entirely.
	if (!ctx.Z) {
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	    uint cg = 0xa;
	    ctx.N = (int)cg < 0;
	    ctx.Z = cg == 0;
	    ctx.R0 = cg;
	} else {
	    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
	    ctx.R0 = 0x202F3E0;
	    ctx.R1 = Loads.Word(ctx.R0, 0x18801880);
	    ctx.R0 = ctx.R2 << 3;
	    ctx.R0 = ctx.R0 + ctx.R2;
	    ctx.R0 = ctx.R0 << 3;
	    uint cd = ctx.R0;
	    uint ce = ctx.R1;
	    uint cf = cd + ce;
	    ctx.N = (int)cf < 0;
	    ctx.Z = cf == 0;
	    ctx.C = cf < cd;
	    ctx.V = (int)((cd ^ cf) & (ce ^ cf)) < 0;
	    ctx.R0 = cf;
	    ctx.R0 = AGBMem.Read8(ctx.R0 + 0x8, 0);
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
	uint ch = ctx.R13;
	uint ci = ch;
	// Pops the saved return address into R1 for the return check.
	ctx.R1 = AGBMem.Read32(ci, 0);
	ctx.R13 = ch + 4;
	uint cj = ctx.R1;
	            Scheduler.Cycles += CPUTiming.JumpCycles(cj, (cj & 1) != 0);
	if ((cj & ~1u) != r14_rot) {
	    if ((cj & ~1u) - 0x808DD6Au < 36) throw Recomp.JumpError(nameof(GetPokemonOverworldPalette), 0x808DD8Cu, cj);
	    Recomp.IndirectJump(ctx, cj);
	}
	}
	
	/// <summary>
	/// Returns 0 if the halfword at offset 0x10 of record R0 is zero. Otherwise it formats a name
	/// into a 12-byte stack buffer and returns whatever OpenFile leaves in R0.
	/// </summary>
	public static void OpenPokemonDialogueSpriteFile(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	uint r13 = ctx.R13;
	AGBMem.Write32(r13 - 4, ctx.R14);
	ctx.R13 = r13 - 4;
	// Reserves 12 bytes below the saved R14, and R13 now points at that buffer.
	ctx.R13 = ctx.R13 - 12;
	ctx.R0 = ctx.R0 << 16;
	ctx.R2 = (uint)((int)ctx.R0 >> 16);
	ctx.R0 = 0x202F3E0;
	ctx.R1 = Loads.Word(ctx.R0, 0x18801880);
	ctx.R0 = ctx.R2 << 3;
	ctx.R0 = ctx.R0 + ctx.R2;
	ctx.R0 = ctx.R0 << 3;
	ctx.R0 = ctx.R0 + ctx.R1;
	ctx.R0 = Loads.Halfword(ctx.R0 + 0x10, 0xD00ED00E);
	uint ck = ctx.R0;
	uint cl = 0;
	uint cm = ck - cl;
	ctx.N = (int)cm < 0;
	ctx.Z = cm == 0;
	ctx.C = ck >= cl;
	ctx.V = (int)((ck ^ cl) & (ck ^ cm)) < 0;
	if (ctx.Z) {
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	    uint cn = 0;
	    ctx.N = (int)cn < 0;
	    ctx.Z = cn == 0;
	    ctx.R0 = cn;
	} else {
	    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
	    // sprintf receives the buffer in R0, the format at 0x8107684 in R1, and the sign-extended
	    // index, still in R2, as its argument.
	    ctx.R1 = 0x8107684;
	    ctx.R0 = ctx.R13;
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    ctx.R14 = 0x808DDB3;
	    Funcs.sprintf(ctx);
	    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DDB2))
	        return;
	    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
	    // OpenFile receives the formatted name in R0 and 0x8510000 in R1.
	    ctx.R1 = 0x8510000;
	    ctx.R0 = ctx.R13;
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    ctx.R14 = 0x808DDBB;
	    Funcs.OpenFile(ctx);
	    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DDBA))
	        return;
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
	// The buffer must be released before the pop, because the pop reads the saved return address
	// at R13.
	ctx.R13 = ctx.R13 + 12;
	uint co = ctx.R13;
	uint cp = co;
	ctx.R1 = AGBMem.Read32(cp, 0xB500B500);
	ctx.R13 = co + 4;
	uint cq = ctx.R1;
	            Scheduler.Cycles += CPUTiming.JumpCycles(cq, (cq & 1) != 0);
	if ((cq & ~1u) != r14_rot) {
	    if ((cq & ~1u) - 0x808DD92u < 62) throw Recomp.JumpError(nameof(OpenPokemonDialogueSpriteFile), 0x808DDCEu, cq);
	    Recomp.IndirectJump(ctx, cq);
	}
	}
	
	/// <summary>
	/// Works like OpenPokemonDialogueSpriteFile but passes the name to OpenFileAndGetFileDataPtr
	/// and returns its R0. A zero halfword at offset 0x10 still gives 0.
	/// </summary>
	public static void GetDialogueSpriteDataPtr(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	uint r13 = ctx.R13;
	AGBMem.Write32(r13 - 4, ctx.R14);
	ctx.R13 = r13 - 4;
	ctx.R13 = ctx.R13 - 12;
	ctx.R0 = ctx.R0 << 16;
	ctx.R2 = (uint)((int)ctx.R0 >> 16);
	ctx.R0 = 0x202F3E0;
	ctx.R1 = Loads.Word(ctx.R0, 0x18801880);
	ctx.R0 = ctx.R2 << 3;
	ctx.R0 = ctx.R0 + ctx.R2;
	ctx.R0 = ctx.R0 << 3;
	ctx.R0 = ctx.R0 + ctx.R1;
	ctx.R0 = Loads.Halfword(ctx.R0 + 0x10, 0xD00ED00E);
	uint cr = ctx.R0;
	uint cs = 0;
	uint ct = cr - cs;
	ctx.N = (int)ct < 0;
	ctx.Z = ct == 0;
	ctx.C = cr >= cs;
	ctx.V = (int)((cr ^ cs) & (cr ^ ct)) < 0;
	if (ctx.Z) {
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	    uint cu = 0;
	    ctx.N = (int)cu < 0;
	    ctx.Z = cu == 0;
	    ctx.R0 = cu;
	} else {
	    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
	    ctx.R1 = 0x8107684;
	    ctx.R0 = ctx.R13;
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    ctx.R14 = 0x808DDF3;
	    Funcs.sprintf(ctx);
	    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DDF2))
	        return;
	    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
	    ctx.R1 = 0x8510000;
	    ctx.R0 = ctx.R13;
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	    ctx.R14 = 0x808DDFB;
	    Funcs.OpenFileAndGetFileDataPtr(ctx);
	    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DDFA))
	        return;
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	}
	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
	ctx.R13 = ctx.R13 + 12;
	uint cv = ctx.R13;
	uint cw = cv;
	ctx.R1 = AGBMem.Read32(cw, 0x4000400);
	ctx.R13 = cv + 4;
	uint cx = ctx.R1;
	            Scheduler.Cycles += CPUTiming.JumpCycles(cx, (cx & 1) != 0);
	if ((cx & ~1u) != r14_rot) {
	    if ((cx & ~1u) - 0x808DDD2u < 62) throw Recomp.JumpError(nameof(GetDialogueSpriteDataPtr), 0x808DE0Eu, cx);
	    Recomp.IndirectJump(ctx, cx);
	}
	}
	
	/// <summary>
	/// Returns in R0 bit number R1 of the halfword at offset 0x10 of record R0, as 0 or 1. With the
	/// halfword 0b0110 and R1 = 2, the shift gives 0b01 and the AND gives 1; with R1 = 0 the result
	/// is 0.
	/// </summary>
	public static void IsPokemonDialogueSpriteAvail(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 1, 2, 2, 2);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	ctx.R0 = ctx.R0 << 16;
	ctx.R0 = (uint)((int)ctx.R0 >> 16);
	ctx.R2 = 0x202F3E0;
	ctx.R3 = Loads.Word(ctx.R2, 0x18121812);
	ctx.R2 = ctx.R0 << 3;
	ctx.R2 = ctx.R2 + ctx.R0;
	ctx.R2 = ctx.R2 << 3;
	uint cy = ctx.R2;
	uint cz = ctx.R3;
	uint da = cy + cz;
	ctx.C = da < cy;
	ctx.V = (int)((cy ^ da) & (cz ^ da)) < 0;
	ctx.R2 = da;
	ctx.R0 = Loads.Halfword(ctx.R2 + 0x10, 0x21012101);
	// Only the low byte of R1 is used as the shift amount. C follows ARM rules for a shift by
	// register, so a shift of 0 keeps the incoming C.
	uint dc = Shifter.ASR(ctx.R0, ctx.R1 & 0xff);
	ctx.C = Shifter.ASRCarry(ctx.R0, ctx.R1 & 0xff, ctx.C);
	ctx.R0 = dc;
	ctx.R1 = 1;
	uint de = ctx.R0 & ctx.R1;
	ctx.N = (int)de < 0;
	ctx.Z = de == 0;
	ctx.R0 = de;
	uint df = ctx.R14;
	            Scheduler.Cycles += CPUTiming.JumpCycles(df, (df & 1) != 0);
	if ((df & ~1u) != r14_rot) {
	    if ((df & ~1u) - 0x808DE12u < 30) throw Recomp.JumpError(nameof(IsPokemonDialogueSpriteAvail), 0x808DE28u, df);
	    Recomp.IndirectJump(ctx, df);
	}
	}
	
	/// <summary>
	/// Points R1 at entry R1 of the 0x58-byte records whose base pointer is stored at 0x203B45C,
	/// then calls PokemonToDungeonMon with R0 passed through unchanged. Index 3 gives 3*0x58 = 264
	/// bytes past the base.
	/// </summary>
	public static void RecruitedPokemonToDungeonMon(RecompContext ctx)
	{
	    uint r14_rot = ctx.R14 & 4294967294;
	    
	    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
	    if (Scheduler.Cycles >= Scheduler.NextEvent)
	    	Recomp.HandleEvents(ctx);
	uint lr = ctx.R13;
	uint sp = lr - 0x8;
	AGBMem.Write32(sp, ctx.R4);
	AGBMem.Write32(sp + 0x4, ctx.R14);
	        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
	ctx.R13 = lr - 0x8;
	ctx.R2 = ctx.R1;
	ctx.R4 = 0x203B45C;
	ctx.R1 = 0x58;
	ctx.R3 = ctx.R2;
	            // The cost of the multiply depends on the value of R3.
	            Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
	uint dg = ctx.R1 * ctx.R3;
	ctx.R3 = dg;
	ctx.R1 = Loads.Word(ctx.R4, 0xF000F000);
	uint dh = ctx.R1;
	uint di = ctx.R3;
	uint dj = dh + di;
	ctx.N = (int)dj < 0;
	ctx.Z = dj == 0;
	ctx.C = dj < dh;
	ctx.V = (int)((dh ^ dj) & (di ^ dj)) < 0;
	ctx.R1 = dj;
	            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	ctx.R14 = 0x808DE45;
	Funcs.PokemonToDungeonMon(ctx);
	if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DE44))
	    return;
	        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	uint dk = ctx.R13;
	uint dl = dk;
	// Restores R4 and then pops the saved return address into R0, so R0 is the jump target for the
	// return check.
	ctx.R4 = AGBMem.Read32(dl, 0x47004700);
	ctx.R13 = dk + 4;
	uint dm = ctx.R13;
	uint dn = dm;
	ctx.R0 = AGBMem.Read32(dn, 0x0);
	ctx.R13 = dm + 4;
	uint dp = ctx.R0;
	            Scheduler.Cycles += CPUTiming.JumpCycles(dp, (dp & 1) != 0);
	if ((dp & ~1u) != r14_rot) {
	    if ((dp & ~1u) - 0x808DE32u < 30) throw Recomp.JumpError(nameof(RecruitedPokemonToDungeonMon), 0x808DE48u, dp);
	    Recomp.IndirectJump(ctx, dp);
	}
	}
    }
}
