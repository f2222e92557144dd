/*
 * Passes a fixed series of fields to writer routines, each together with the R0 value the caller
 * passed in, which is kept in R6 for the whole method. The fields sit at fixed offsets from a base
 * pointer stored in the word at 0x203b418. WriteBlame runs first, then WriteU32, WriteBool8 and
 * WriteU16 for single fields, then WriteMonster over two word arrays. Registers and N/Z/C/V flags
 * live in the RecompContext, and each step is charged to AGBModern.Scheduler.Cycles, with
 * HandleEvents run once the count reaches NextEvent. R4–R6 and R14 are saved on the emulated stack
 * at entry, restored at exit, and the method leaves through the saved return address.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    
public static partial class Original {
    /// <summary>
    /// Every call below uses the same pattern: R0 holds the caller's value, R1 holds the field
    /// value, and R14 holds the address to resume at. After each call, if unwinding is active and
    /// TryResumeAt fails, the method returns at once without restoring the stack or registers.
    /// </summary>
    public static void WriteDungeonMonsters(LibRecomp.RecompContext ctx) {
	// Bit 0 is cleared so that the exit path can compare this address with the popped target
	// whatever that bit is.
	var __returnAddress = ctx.R14 & ~(uint)1;
	
			// Pending scheduler events are handled before any state changes, so an event that is
			// already due is not held back until the first call.
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 1);
			if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
				LibRecomp.Recomp.HandleEvents(ctx);
			}
	
			// Stores R4, R5, R6 and R14 to four consecutive words just below the stack pointer,
			// lowest address first. The epilogue reads them back in that same order.
			uint __x04_0826d168 = (ctx.R13);
			AGBModern.Memory.Write32(__x04_0826d168 - 16, ctx.R4);
			AGBModern.Memory.Write32(__x04_0826d168 - 12, ctx.R5);
			AGBModern.Memory.Write32(__x04_0826d168 - 8, ctx.R6);
			AGBModern.Memory.Write32(__x04_0826d168 - 4, ctx.R14);
			// The cost of the four stores is subtracted as a block, which credits them as
			// sequential accesses rather than separate ones.
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__x04_0826d168 - 16, 4);
			// R13 is lowered only after all four stores, so a stack frame of 16 bytes stays in
			// place until the epilogue adds 12 and then 4 back.
			ctx.R13 = __x04_0826d168 - 16;
	
			// Copies R0 to R6 through an add of zero, which also sets the flags. N and Z follow
			// the value, and C and V always end up false: for example 0x80000000 + 0 gives N=1,
			// Z=0, C=0, V=0. The same copy is repeated before every later call to restore R0 from
			// R6.
			uint __op_0826d16a_src1 = (ctx.R0);
			uint __op_0826d16a_src2 = (0);
			uint __op_0826d16a_result = __op_0826d16a_src1 + __op_0826d16a_src2;
			ctx.N = ((int)(__op_0826d16a_result) < 0);
			ctx.Z = __op_0826d16a_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d16a_result < (uint)__op_0826d16a_src1);
			ctx.V = ((int)((__op_0826d16a_src1 ^ __op_0826d16a_result) & (__op_0826d16a_src2 ^ __op_0826d16a_result)) < 0);
			ctx.R6 = __op_0826d16a_result;
	
			// WriteBlame receives the caller's value in R0 and this constant in R1.
			ctx.R1 = (0x81071e0);
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			// 134745339 is 0x8080CFB, which is the resume address 0x8080cfa checked below with bit
			// 0 set. Each later R14 value likewise equals its following TryResumeAt address plus
			// one.
			ctx.R14 = 134745339;
	
			Funcs.WriteBlame(ctx);
			// The method continues only when no unwinding is active or when TryResumeAt accepts
			// this point. Otherwise it returns immediately.
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080cfa)) {
				return;
			}
			// Cycle cost of the instructions between this call and the next, charged in one step.
			AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 2);
	
			// R4 holds the pointer's address for the rest of the method. The code relies on the
			// calls leaving R4, R5 and R6 unchanged, because it reads them afterwards without
			// reloading them.
			ctx.R4 = (0x203b418);
	
			// The base pointer is re-read from 0x203b418 before every field rather than being kept
			// in a register, so each field uses the value stored there at that moment.
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18401840);
	
			ctx.R1 = (0x37f0);
	
			ctx.R0 = ctx.R0 + ctx.R1;
	
			// R1 receives the 32-bit field at base+0x37f0. The next field comes from base+0x37f4.
			ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0xf002f002);
	
			// R0 is rebuilt from R6 because the loads above have used R0 as a scratch register.
			uint __op_0826d17c_src1 = (ctx.R6);
			uint __op_0826d17c_src2 = (0);
			uint __op_0826d17c_result = __op_0826d17c_src1 + __op_0826d17c_src2;
			ctx.N = ((int)(__op_0826d17c_result) < 0);
			ctx.Z = __op_0826d17c_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d17c_result < (uint)__op_0826d17c_src1);
			ctx.V = ((int)((__op_0826d17c_src1 ^ __op_0826d17c_result) & (__op_0826d17c_src2 ^ __op_0826d17c_result)) < 0);
			ctx.R0 = __op_0826d17c_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745355;
	
			Funcs.WriteU32(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d0a)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			// Same pattern as the previous field, but with offset 0x37f4 held in R2 rather than
			// R1, since R1 is about to receive the loaded value.
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18801880);
	
			ctx.R2 = (0x37f4);
	
			ctx.R0 = ctx.R0 + ctx.R2;
	
			ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0xf002f002);
	
			uint __op_0826d18a_src1 = (ctx.R6);
			uint __op_0826d18a_src2 = (0);
			uint __op_0826d18a_result = __op_0826d18a_src1 + __op_0826d18a_src2;
			ctx.N = ((int)(__op_0826d18a_result) < 0);
			ctx.Z = __op_0826d18a_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d18a_result < (uint)__op_0826d18a_src1);
			ctx.V = ((int)((__op_0826d18a_src1 ^ __op_0826d18a_result) & (__op_0826d18a_src2 ^ __op_0826d18a_result)) < 0);
			ctx.R0 = __op_0826d18a_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745369;
	
			Funcs.WriteU32(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d18)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			// Eight single bytes follow, at offsets 0x37f8 through 0x37ff, one WriteBool8 call
			// each. R1 and R2 take turns holding the offset.
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18401840);
	
			ctx.R1 = (0x37f8);
	
			ctx.R0 = ctx.R0 + ctx.R1;
	
			// The byte is widened into R1, so WriteBool8 sees a value from 0 to 255.
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d198_src1 = (ctx.R6);
			uint __op_0826d198_src2 = (0);
			uint __op_0826d198_result = __op_0826d198_src1 + __op_0826d198_src2;
			ctx.N = ((int)(__op_0826d198_result) < 0);
			ctx.Z = __op_0826d198_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d198_result < (uint)__op_0826d198_src1);
			ctx.V = ((int)((__op_0826d198_src1 ^ __op_0826d198_result) & (__op_0826d198_src2 ^ __op_0826d198_result)) < 0);
			ctx.R0 = __op_0826d198_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745383;
	
			// Each WriteBool8 call gets the same R0 and one byte in R1.
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d26)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18801880);
	
			ctx.R2 = (0x37f9);
	
			ctx.R0 = ctx.R0 + ctx.R2;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1a6_src1 = (ctx.R6);
			uint __op_0826d1a6_src2 = (0);
			uint __op_0826d1a6_result = __op_0826d1a6_src1 + __op_0826d1a6_src2;
			ctx.N = ((int)(__op_0826d1a6_result) < 0);
			ctx.Z = __op_0826d1a6_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1a6_result < (uint)__op_0826d1a6_src1);
			ctx.V = ((int)((__op_0826d1a6_src1 ^ __op_0826d1a6_result) & (__op_0826d1a6_src2 ^ __op_0826d1a6_result)) < 0);
			ctx.R0 = __op_0826d1a6_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745397;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d34)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18401840);
	
			ctx.R1 = (0x37fa);
	
			ctx.R0 = ctx.R0 + ctx.R1;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1b4_src1 = (ctx.R6);
			uint __op_0826d1b4_src2 = (0);
			uint __op_0826d1b4_result = __op_0826d1b4_src1 + __op_0826d1b4_src2;
			ctx.N = ((int)(__op_0826d1b4_result) < 0);
			ctx.Z = __op_0826d1b4_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1b4_result < (uint)__op_0826d1b4_src1);
			ctx.V = ((int)((__op_0826d1b4_src1 ^ __op_0826d1b4_result) & (__op_0826d1b4_src2 ^ __op_0826d1b4_result)) < 0);
			ctx.R0 = __op_0826d1b4_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745411;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d42)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18801880);
	
			ctx.R2 = (0x37fb);
	
			ctx.R0 = ctx.R0 + ctx.R2;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1c2_src1 = (ctx.R6);
			uint __op_0826d1c2_src2 = (0);
			uint __op_0826d1c2_result = __op_0826d1c2_src1 + __op_0826d1c2_src2;
			ctx.N = ((int)(__op_0826d1c2_result) < 0);
			ctx.Z = __op_0826d1c2_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1c2_result < (uint)__op_0826d1c2_src1);
			ctx.V = ((int)((__op_0826d1c2_src1 ^ __op_0826d1c2_result) & (__op_0826d1c2_src2 ^ __op_0826d1c2_result)) < 0);
			ctx.R0 = __op_0826d1c2_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745425;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d50)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18401840);
	
			ctx.R1 = (0x37fc);
	
			ctx.R0 = ctx.R0 + ctx.R1;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1d0_src1 = (ctx.R6);
			uint __op_0826d1d0_src2 = (0);
			uint __op_0826d1d0_result = __op_0826d1d0_src1 + __op_0826d1d0_src2;
			ctx.N = ((int)(__op_0826d1d0_result) < 0);
			ctx.Z = __op_0826d1d0_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1d0_result < (uint)__op_0826d1d0_src1);
			ctx.V = ((int)((__op_0826d1d0_src1 ^ __op_0826d1d0_result) & (__op_0826d1d0_src2 ^ __op_0826d1d0_result)) < 0);
			ctx.R0 = __op_0826d1d0_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745439;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d5e)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18801880);
	
			ctx.R2 = (0x37fd);
	
			ctx.R0 = ctx.R0 + ctx.R2;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1de_src1 = (ctx.R6);
			uint __op_0826d1de_src2 = (0);
			uint __op_0826d1de_result = __op_0826d1de_src1 + __op_0826d1de_src2;
			ctx.N = ((int)(__op_0826d1de_result) < 0);
			ctx.Z = __op_0826d1de_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1de_result < (uint)__op_0826d1de_src1);
			ctx.V = ((int)((__op_0826d1de_src1 ^ __op_0826d1de_result) & (__op_0826d1de_src2 ^ __op_0826d1de_result)) < 0);
			ctx.R0 = __op_0826d1de_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745453;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d6c)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18401840);
	
			ctx.R1 = (0x37fe);
	
			ctx.R0 = ctx.R0 + ctx.R1;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1ec_src1 = (ctx.R6);
			uint __op_0826d1ec_src2 = (0);
			uint __op_0826d1ec_result = __op_0826d1ec_src1 + __op_0826d1ec_src2;
			ctx.N = ((int)(__op_0826d1ec_result) < 0);
			ctx.Z = __op_0826d1ec_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1ec_result < (uint)__op_0826d1ec_src1);
			ctx.V = ((int)((__op_0826d1ec_src1 ^ __op_0826d1ec_result) & (__op_0826d1ec_src2 ^ __op_0826d1ec_result)) < 0);
			ctx.R0 = __op_0826d1ec_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745467;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d7a)) {
				return;
			}
			AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 2);
	
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x18801880);
	
			ctx.R2 = (0x37ff);
	
			ctx.R0 = ctx.R0 + ctx.R2;
	
			ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 0xf002f002);
	
			uint __op_0826d1fa_src1 = (ctx.R6);
			uint __op_0826d1fa_src2 = (0);
			uint __op_0826d1fa_result = __op_0826d1fa_src1 + __op_0826d1fa_src2;
			ctx.N = ((int)(__op_0826d1fa_result) < 0);
			ctx.Z = __op_0826d1fa_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d1fa_result < (uint)__op_0826d1fa_src1);
			ctx.V = ((int)((__op_0826d1fa_src1 ^ __op_0826d1fa_result) & (__op_0826d1fa_src2 ^ __op_0826d1fa_result)) < 0);
			ctx.R0 = __op_0826d1fa_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745481;
	
			Funcs.WriteBool8(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d88)) {
				return;
			}
			// The cost figures here differ from the preceding byte fields because this step is
			// built from a different run of instructions.
			AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 0, 2, 0, 2);
	
			// The base pointer is loaded again for the 16-bit field.
			ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x1890189);
	
			ctx.R1 = (0xe0);
	
			// 0xe0 << 6 = 0x3800, which gives the offset directly after the eight bytes ending at
			// 0x37ff.
			ctx.R1 = (ctx.R1 << 6);
	
			ctx.R0 = ctx.R0 + ctx.R1;
	
			// The halfword at base+0x3800 is loaded into R1 for WriteU16.
			ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0, 0xf002f002);
	
			uint __op_0826d208_src1 = (ctx.R6);
			uint __op_0826d208_src2 = (0);
			uint __op_0826d208_result = __op_0826d208_src1 + __op_0826d208_src2;
			ctx.N = ((int)(__op_0826d208_result) < 0);
			ctx.Z = __op_0826d208_result == (0 & 0xFFFFFFFF);
			ctx.C = ((uint)__op_0826d208_result < (uint)__op_0826d208_src1);
			ctx.V = ((int)((__op_0826d208_src1 ^ __op_0826d208_result) & (__op_0826d208_src2 ^ __op_0826d208_result)) < 0);
			ctx.R0 = __op_0826d208_result;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
			ctx.R14 = 134745497;
	
			// This is the last single-field write. After it, the two loops hand array elements to
			// WriteMonster.
			Funcs.WriteU16(ctx);
			if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080d98)) {
				return;
			}
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
	
			// R5 is the loop index. Because R5 is preserved across WriteMonster calls, the count
			// stays correct.
			ctx.R5 = (0);
			while (true) {
				AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 0, 3);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					LibRecomp.Recomp.HandleEvents(ctx);
				}
	
				// Each iteration re-reads the base pointer, then adds 0x1357c and R5*4.
				ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x4a194a19);
	
				// Elements are 4 bytes apart. For R5=2 the element is at base+0x1357c+8 =
				// base+0x13584.
				ctx.R1 = (ctx.R5 << 2);
	
				ctx.R2 = (0x1357c);
	
				ctx.R0 = ctx.R0 + ctx.R2;
	
				ctx.R0 = ctx.R0 + ctx.R1;
	
				// R1 receives the array word that is passed to WriteMonster.
				ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0xf000f000);
	
				uint __op_0826d21e_src1 = (ctx.R6);
				uint __op_0826d21e_src2 = (0);
				uint __op_0826d21e_result = __op_0826d21e_src1 + __op_0826d21e_src2;
				ctx.N = ((int)(__op_0826d21e_result) < 0);
				ctx.Z = __op_0826d21e_result == (0 & 0xFFFFFFFF);
				ctx.C = ((uint)__op_0826d21e_result < (uint)__op_0826d21e_src1);
				ctx.V = ((int)((__op_0826d21e_src1 ^ __op_0826d21e_result) & (__op_0826d21e_src2 ^ __op_0826d21e_result)) < 0);
				ctx.R0 = __op_0826d21e_result;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
				ctx.R14 = 134745517;
	
				// WriteMonster receives the caller's value in R0 and the array word in R1.
				Funcs.WriteMonster(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080dac)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	
				// R5 is increased before the compare, so the test below sees the index of the next
				// element.
				ctx.R5 = ctx.R5 + 1;
				uint __cmp_lhs_0826d228 = ctx.R5;
				uint __cmp_rhs_0826d228 = (3);
				uint __cmp_result_0826d228 = __cmp_lhs_0826d228 - __cmp_rhs_0826d228;
				ctx.N = ((int)(__cmp_result_0826d228) < 0);
				ctx.Z = __cmp_result_0826d228 == (0 & 0xFFFFFFFF);
				ctx.V = ((int)((__cmp_lhs_0826d228 ^ __cmp_rhs_0826d228) & (__cmp_lhs_0826d228 ^ __cmp_result_0826d228)) < 0);
	
				// The loop exits when R5 > 3 as a signed value, so it covers R5 = 0..3, which is
				// four elements at base+0x1357c..0x13588. With R5=4, 4-3=1 gives Z=0, N=0, V=0,
				// and the loop breaks.
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 0, 0, 1);
	
			// The second loop starts again from index 0.
			ctx.R5 = (0);
	
			// R4 is set again to the same address 0x203b418 before the second loop.
			ctx.R4 = (0x203b418);
			while (true) {
				AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 0, 3);
				if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
					LibRecomp.Recomp.HandleEvents(ctx);
				}
	
				ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0x4a134a13);
	
				ctx.R1 = (ctx.R5 << 2);
	
				// The second array starts at base+0x1358c, directly after the four words of the
				// first array, which end at 0x13588+4.
				ctx.R2 = (0x1358c);
	
				ctx.R0 = ctx.R0 + ctx.R2;
	
				ctx.R0 = ctx.R0 + ctx.R1;
	
				ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0xf000f000);
	
				uint __op_0826d23c_src1 = (ctx.R6);
				uint __op_0826d23c_src2 = (0);
				uint __op_0826d23c_result = __op_0826d23c_src1 + __op_0826d23c_src2;
				ctx.N = ((int)(__op_0826d23c_result) < 0);
				ctx.Z = __op_0826d23c_result == (0 & 0xFFFFFFFF);
				ctx.C = ((uint)__op_0826d23c_result < (uint)__op_0826d23c_src1);
				ctx.V = ((int)((__op_0826d23c_src1 ^ __op_0826d23c_result) & (__op_0826d23c_src2 ^ __op_0826d23c_result)) < 0);
				ctx.R0 = __op_0826d23c_result;
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
	
				ctx.R14 = 134745545;
	
				Funcs.WriteMonster(ctx);
				if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8080dc8)) {
					return;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
	
				ctx.R5 = ctx.R5 + 1;
				uint __cmp_lhs_0826d246 = ctx.R5;
				// The loop exits once R5 > 15 signed, so it covers R5 = 0..15, which is sixteen
				// elements at base+0x1358c..0x135c8.
				uint __cmp_rhs_0826d246 = (15);
				uint __cmp_result_0826d246 = __cmp_lhs_0826d246 - __cmp_rhs_0826d246;
				ctx.N = ((int)(__cmp_result_0826d246) < 0);
				ctx.Z = __cmp_result_0826d246 == (0 & 0xFFFFFFFF);
				ctx.C = (__cmp_lhs_0826d246 >= __cmp_rhs_0826d246);
				ctx.V = ((int)((__cmp_lhs_0826d246 ^ __cmp_rhs_0826d246) & (__cmp_lhs_0826d246 ^ __cmp_result_0826d246)) < 0);
	
				// The test is the same signed greater-than as in the first loop. At R5=16, 16-15=1
				// exits the loop, and at R5=15 Z=1 keeps it going.
				if (!ctx.Z && ctx.N == ctx.V) {
					break;
				}
				AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
			}
			AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
	
			// Restores R4, R5 and R6 from the first three saved words, which undoes the register
			// use of this method.
			uint __x04_0826d248 = (ctx.R13);
			ctx.R4 = AGBModern.Memory.Read32(__x04_0826d248 + 0, 0x47004700);
			ctx.R5 = AGBModern.Memory.Read32(__x04_0826d248 + 4, 0x47004700);
			ctx.R6 = AGBModern.Memory.Read32(__x04_0826d248 + 8, 0x47004700);
			// As in the prologue, the three reads are credited as one sequential block.
			AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__x04_0826d248 + 0, 3);
			ctx.R13 = __x04_0826d248 + 12;
			// The saved R14 is popped into R0 rather than straight into the program counter, so R0
			// does not carry a result back to the caller.
			ctx.R0 = (AGBModern.Memory.Read32(ctx.R13, 0x71e071e0));
			ctx.R13 = ctx.R13 + 4;
			// Branching to R0 charges jump cycles, and bit 0 of the target is passed to
			// JumpCycles.
			var __target = ctx.R0;
			AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(__target, (__target & 1) != 0);
			// When the popped address matches the return address recorded at entry (bit 0
			// ignored), the method simply returns to its caller.
			if ((__target & ~(uint)1) != __returnAddress) {
			// A mismatched target that lies between 0x08080cf2 and 0x08080e0b would land inside
			// this method's own address span, which cannot be entered here. In that case a
			// JumpError is raised that names this method and 0x8080dd2.
			if (((__target & ~(uint)1)) >= 0x08080cf2 && ((__target & ~(uint)1)) <= 0x08080e0b) {
				throw LibRecomp.Recomp.JumpError("WriteDungeonMonsters", 0x8080dd2, __target);
			}
				// Any other mismatched target is handed to IndirectJump together with the current
				// context. Once that call finishes, the method returns.
				LibRecomp.Recomp.IndirectJump(ctx, __target);
			}
			return;
		}
	}
}
