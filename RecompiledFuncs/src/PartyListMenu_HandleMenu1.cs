/*
 * Runs one step of a party-list menu on guest CPU state held in ctx (registers R0–R14 and flags N,
 * Z, C, V). It pushes R4 and the return address, reserves a stack word set to 0, and calls
 * sub_8012FD8 with the pointer stored at 0x203B2B8 plus 0x7C. If the low byte of that result is
 * zero, sub_8013114 fills the stack word, and any value other than 1 is also stored at offset 0x70
 * of that structure. The stack word minus 1, when it is 0 to 12, picks a handler address from a
 * word table at 0x8026914. The switch on that address runs one action, which usually ends by
 * passing a new state number to SetPartyListMenuState. Cycles are charged to Scheduler.Cycles
 * throughout, and every call checks Recomp.IsUnwinding.
 */
using LibRecomp;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        public static void PartyListMenu_HandleMenu1(RecompContext ctx)
        {
                
 	// Keeps the entry return address with bit 0 cleared, so the final return check compares even
 	// addresses whatever the Thumb bit.
 	uint lr = ctx.R14 & ~1U;
 	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
 	// Pending scheduler events run as soon as the charged cycles reach NextEvent, before any guest
 	// state is touched.
 	if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}
 	// Pushes R4 below R14; the epilogue pops them back in that order.
 	ctx.R13 = ctx.R13 - 8;
 	Write32(ctx.R13 + 0, ctx.R4);
 	Write32(ctx.R13 + 4, ctx.R14);
 	// Takes back the cycles CPUTiming.SequentialSaving gives for the two consecutive stores.
 	Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
 	// Reserves a word that sub_8013114 may write through R1. Starting it at 0 matters: if that
 	// call is skipped, 0 - 1 later wraps to 0xFFFFFFFF, which fails the table bound and skips
 	// every handler.
 	ctx.R13 = ctx.R13 - 4;
 	ctx.R0 = 0;
 	Write32(ctx.R13 + 0, ctx.R0);
 	ctx.R4 = 0x203B2B8;
 	// R4 keeps the address 0x203B2B8 for the whole routine; the word loaded from it is used as a
 	// structure pointer, here offset by 0x7C for the call.
 	ctx.R0 = Loads.Word(ctx.R4 + 0, 4159502316u);
 	{
 		uint x_ = ctx.R0;
 		uint y_ = 0x7C;
 		uint add_ = x_ + y_;
 		ctx.N = (int)add_ < 0;
 		ctx.Z = add_ == 0;
 		ctx.C = add_ < x_;
 		// Overflow is set when both operands' signs differ from the result's sign, e.g. 0x7FFFFFFF
 		// + 0x7C.
 		ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 		ctx.R0 = add_;
 	}
 	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 	// R14 carries the return address with bit 0 set, while TryResumeAt takes the even form
 	// 0x80268DE. The same pattern is used at every call below.
 	ctx.R14 = 0x80268DF;
 	// If an unwind is in progress and cannot resume here, the method returns at once with the
 	// stack still pushed.
 	Funcs.sub_8012FD8(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80268DE)) {return;}
 	Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 	// Shifting left by 24 tests only the low byte of the result: 0x100 counts as zero, 0x01 does
 	// not.
 	ctx.R0 = ctx.R0 << 24;
 	ctx.Z = ctx.R0 == 0;
 	if (!ctx.Z)
 	{
 		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 	}
 	else
 	{
 		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
 		ctx.R0 = Loads.Word(ctx.R4 + 0, 1181304425u);
 		{
 			uint x_ = ctx.R0;
 			uint y_ = 0x7C;
 			uint add_ = x_ + y_;
 			ctx.N = (int)add_ < 0;
 			ctx.Z = add_ == 0;
 			ctx.C = add_ < x_;
 			ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 			ctx.R0 = add_;
 		}
 		// Passes the address of the reserved stack word so the callee can write its result there.
 		ctx.R1 = ctx.R13 + 0;
 		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 		ctx.R14 = 0x80268EF;
 		Funcs.sub_8013114(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80268EE)) {return;}
 		Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
 		ctx.R1 = Loads.Word(ctx.R13 + 0, 3489779713u);
 		// A result of exactly 1 is left out of the structure; any other value, including 0, is
 		// written to offset 0x70.
 		ctx.Z = ctx.R1 - 1 == 0;
 		if (ctx.Z)
 		{
 			Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 		}
 		else
 		{
 			Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
 			// Reloads the structure pointer from 0x203B2B8 because R0 was overwritten by the call.
 			ctx.R0 = Loads.Word(ctx.R4 + 0, 2550175744u);
 			Write32(ctx.R0 + 0x70, ctx.R1);
 		}
 	}
 	Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
 	ctx.R0 = Loads.Word(ctx.R13 + 0, 671885324u);
 	// Example: a stack word of 5 gives index 4; a stack word of 0 gives 0xFFFFFFFF.
 	ctx.R0 = ctx.R0 - 1;
 	{
 		uint x_ = ctx.R0;
 		uint y_ = 0xC;
 		uint sub_ = x_ - y_;
 		ctx.N = (int)sub_ < 0;
 		ctx.Z = sub_ == 0;
 		// Carry here means no borrow, so carry clear or zero together mean the index is at most 12
 		// unsigned.
 		ctx.C = x_ >= y_;
 		ctx.V = (int)((x_ ^ y_) & (x_ ^ sub_)) < 0;
 	}
 	if (!ctx.C || ctx.Z)
 	{
 		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 		Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
 		// Each table entry is 4 bytes: index 4 reads the word at 0x8026914 + 16 = 0x8026924.
 		ctx.R0 = ctx.R0 << 2;
 		ctx.R1 = 0x8026914;
 		{
 			uint x_ = ctx.R0;
 			var y_ = ctx.R1;
 			uint add_ = x_ + y_;
 			ctx.N = (int)add_ < 0;
 			ctx.Z = add_ == 0;
 			ctx.C = add_ < x_;
 			ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 			ctx.R0 = add_;
 		}
 		ctx.R0 = Loads.Word(ctx.R0 + 0, 2998448824u);
 		uint entry = ctx.R0;
 		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 		// Entries are matched with bit 0 cleared, so a Thumb-flagged address selects the same
 		// case.
 		switch (entry & ~1U)
 		{
 			case 0x8026948:
 				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
 				ctx.R4 = 0x203B2B8;
 				ctx.R0 = Loads.Word(ctx.R4 + 0, 1581276736u);
 				ctx.R1 = 10;
 				ctx.N = (int)ctx.R1 < 0;
 				ctx.Z = ctx.R1 == 0;
 				// The halfword at offset 10 of the structure is sign-extended and passed in R0.
 				ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4278124286u);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026955;
 				Funcs.sub_808D750(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026954)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				// Only a nonzero low byte of the sub_808D750 result leads to the record update
 				// below.
 				ctx.R0 = ctx.R0 << 24;
 				{
 					uint x_ = ctx.R0;
 					uint y_ = 0x0;
 					uint sub_ = x_ - y_;
 					ctx.N = (int)sub_ < 0;
 					ctx.Z = sub_ == 0;
 					ctx.C = x_ >= y_;
 					ctx.V = (int)((x_ ^ y_) & (x_ ^ sub_)) < 0;
 				}
 				if (ctx.Z)
 				{
 					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				}
 				else
 				{
 					Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 6, 2, 4);
 					ctx.R0 = Loads.Word(ctx.R4 + 0, 1585536641u);
 					ctx.R2 = 10;
 					ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1128350529u);
 					ctx.R0 = 88;
 					Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
 					{
 						uint x_ = ctx.R0;
 						var y_ = ctx.R1;
 						// Records are 88 bytes apart from the base pointer stored at 0x203B45C.
 						// Index 2 gives offset 176; a negative index wraps modulo 2^32, e.g. -1
 						// gives 0xFFFFFFA8, which is 88 bytes before the base.
 						uint mul_ = x_ * y_;
 						ctx.R1 = mul_;
 					}
 					ctx.R0 = 0x203B45C;
 					ctx.R0 = Loads.Word(ctx.R0 + 0, 2282391562u);
 					{
 						uint x_ = ctx.R1;
 						var y_ = ctx.R0;
 						uint add_ = x_ + y_;
 						ctx.C = add_ < x_;
 						ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 						ctx.R1 = add_;
 					}
 					ctx.R2 = Loads.Halfword(ctx.R1 + 0, 1125139216u);
 					ctx.R0 = 2;
 					{
 						uint x_ = ctx.R0;
 						var y_ = ctx.R2;
 						// Sets bit 1 (value 2) in the record's first halfword and keeps its other
 						// bits.
 						uint orr_ = x_ | y_;
 						ctx.N = (int)orr_ < 0;
 						ctx.Z = orr_ == 0;
 						ctx.R0 = orr_;
 					}
 					Write16(ctx.R1 + 0, (ushort)(ctx.R0));
 					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 					ctx.R14 = 0x8026977;
 					Funcs.nullsub_104(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026976)) {return;}
 				}
 				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x802697B;
 				Funcs.sub_808ED00(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802697A)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x5;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026981;
 				// The new state number goes in R0; this case passes 5.
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026980)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x802698C:
 				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 3, 3, 4, 1);
 				ctx.R0 = 0x203B2B8;
 				ctx.R0 = Loads.Word(ctx.R0 + 0, 2282850321u);
 				// Follows the pointer at offset 0x18 of the structure to a halfword, then clears
 				// its bit 1 with the 0xFFFD mask.
 				ctx.R2 = Loads.Word(ctx.R0 + 0x18, 1208371206u);
 				ctx.R1 = Loads.Halfword(ctx.R2 + 0, 1074282504u);
 				ctx.R0 = 0xFFFD;
 				{
 					uint x_ = ctx.R0;
 					var y_ = ctx.R1;
 					uint and_ = x_ & y_;
 					ctx.N = (int)and_ < 0;
 					ctx.Z = and_ == 0;
 					ctx.R0 = and_;
 				}
 				// Only the low 16 bits of the masked value are stored.
 				Write16(ctx.R2 + 0, (ushort)(ctx.R0));
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x802699F;
 				Funcs.nullsub_104(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802699E)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269A3;
 				Funcs.sub_808ED00(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269A2)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x6;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269A9;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269A8)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x80269B4:
 				Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 2, 3, 3, 3);
 				ctx.R2 = 0x203B45C;
 				ctx.R0 = 0x203B2B8;
 				ctx.R0 = Loads.Word(ctx.R0 + 0, 1589731009u);
 				ctx.R3 = 10;
 				ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1128350529u);
 				ctx.R0 = 88;
 				Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
 				{
 					uint x_ = ctx.R0;
 					var y_ = ctx.R1;
 					uint mul_ = x_ * y_;
 					ctx.R1 = mul_;
 				}
 				// R4 gets the address of the record chosen by the index at offset 10, with the
 				// same 88-byte stride as above, and keeps it across the following call.
 				ctx.R0 = Loads.Word(ctx.R2 + 0, 4033278054u);
 				{
 					uint x_ = ctx.R0;
 					var y_ = ctx.R1;
 					uint add_ = x_ + y_;
 					ctx.N = (int)add_ < 0;
 					ctx.Z = add_ == 0;
 					ctx.C = add_ < x_;
 					ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 					ctx.R4 = add_;
 				}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269CB;
 				Funcs.GetLeaderMon1(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269CA)) {return;}
 				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
 				// R0 now holds the pointer returned by GetLeaderMon1.
 				ctx.R1 = Read8(ctx.R4 + 2, 3506753796u);
 				{
 					uint x_ = ctx.R1;
 					uint y_ = 0x0;
 					uint sub_ = x_ - y_;
 					ctx.N = (int)sub_ < 0;
 					ctx.Z = sub_ == 0;
 					ctx.C = x_ >= y_;
 					ctx.V = (int)((x_ ^ y_) & (x_ ^ sub_)) < 0;
 				}
 				// Only when the record's byte at offset 2 is zero: that zero is copied to offset 2
 				// of the returned object, and the record's byte is set to 1.
 				if (!ctx.Z)
 				{
 					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				}
 				else
 				{
 					Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
 					Write8(ctx.R0 + 2, (byte)(ctx.R1));
 					ctx.R0 = 0x1;
 					ctx.N = (int)ctx.R0 < 0;
 					ctx.Z = ctx.R0 == 0;
 					Write8(ctx.R4 + 2, (byte)(ctx.R0));
 					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 					ctx.R14 = 0x80269DB;
 					Funcs.nullsub_104(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269DA)) {return;}
 				}
 				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269DF;
 				Funcs.sub_808ED00(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269DE)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x7;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269E5;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269E4)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x80269F0:
 				// Cases from here to 0x8026A68 only set a menu state (0xC, 0x16, 0xE, 0x12, 3, 4,
 				// 0x19) with no other guest memory changes.
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0xC;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269F7;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269F6)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x80269F8:
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x16;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x80269FF;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80269FE)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x8026A00:
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0xE;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A07;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A06)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x8026A08:
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x12;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A0F;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A0E)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x8026A10:
 				Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
 				ctx.R0 = 0x14D;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A17;
 				// Sound number 0x14D is passed in R0 before the item handling.
 				Funcs.PlaySound(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A16)) {return;}
 				Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
 				ctx.R4 = 0x203B2B8;
 				ctx.R1 = Loads.Word(ctx.R4 + 0, 671098880u);
 				ctx.R0 = Read8(ctx.R1 + 0x14, 3489910787u);
 				{
 					uint x_ = ctx.R0;
 					uint y_ = 0x0;
 					uint sub_ = x_ - y_;
 					ctx.N = (int)sub_ < 0;
 					ctx.Z = sub_ == 0;
 					ctx.C = x_ >= y_;
 					ctx.V = (int)((x_ ^ y_) & (x_ ^ sub_)) < 0;
 				}
 				// AddHeldItemToInventory runs only when the byte at structure offset 0x14 is
 				// nonzero, and receives the address of that byte.
 				if (ctx.Z)
 				{
 					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				}
 				else
 				{
 					Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
 					ctx.R0 = ctx.R1;
 					{
 						uint x_ = ctx.R0;
 						uint y_ = 0x14;
 						uint add_ = x_ + y_;
 						ctx.N = (int)add_ < 0;
 						ctx.Z = add_ == 0;
 						ctx.C = add_ < x_;
 						ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 						ctx.R0 = add_;
 					}
 					Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 					ctx.R14 = 0x8026A29;
 					Funcs.AddHeldItemToInventory(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A28)) {return;}
 				}
 				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A2D;
 				Funcs.FillInventoryGaps(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A2C)) {return;}
 				Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 3, 3, 2);
 				ctx.R0 = Loads.Word(ctx.R4 + 0, 1963029761u);
 				ctx.R1 = 0x0;
 				// Clears the bytes at offsets 0x14 and 0x15 after FillInventoryGaps has run.
 				Write8(ctx.R0 + 0x14, (byte)(ctx.R1));
 				ctx.R0 = Loads.Word(ctx.R4 + 0, 1747019809u);
 				Write8(ctx.R0 + 0x15, (byte)(ctx.R1));
 				ctx.R1 = Loads.Word(ctx.R4 + 0, 1585995400u);
 				ctx.R2 = 10;
 				// GivePokemonItem receives the sign-extended index from offset 10 in R0 and the
 				// address of offset 0x14 in R1. That byte was cleared just above.
 				ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033278054u);
 				{
 					uint x_ = ctx.R1;
 					uint y_ = 0x14;
 					uint add_ = x_ + y_;
 					ctx.N = (int)add_ < 0;
 					ctx.Z = add_ == 0;
 					ctx.C = add_ < x_;
 					ctx.V = (int)((x_ ^ add_) & (y_ ^ add_)) < 0;
 					ctx.R1 = add_;
 				}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A43;
 				Funcs.GivePokemonItem(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A42)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A47;
 				Funcs.nullsub_104(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A46)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x11;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A4D;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A4C)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x8026A58:
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x3;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A5F;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A5E)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x8026A60:
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x4;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A67;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A66)) {return;}
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				break;
 			case 0x8026A68:
 				Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
 				ctx.R0 = 0x19;
 				ctx.N = (int)ctx.R0 < 0;
 				ctx.Z = ctx.R0 == 0;
 				Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 				ctx.R14 = 0x8026A6F;
 				Funcs.SetPartyListMenuState(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026A6E)) {return;}
 				// This case skips the two trailing fetch charges that the other cases add after
 				// their state call.
 				break;
 			// An entry equal to this address does nothing and goes straight to the epilogue.
 			case 0x8026A6E:
 				break;
 			default:
 				// A table word that matches none of the known handler addresses stops execution
 				// with an exception naming this routine and the dispatch address.
 				throw Recomp.SwitchError("PartyListMenu_HandleMenu1", 0x802690A, entry);
 		}
 	}
 	else
 	{
 		// For an out-of-range index only the cycles of the skipped branch are charged.
 		Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
 		Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
 	}
 	Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
 	// Frees the reserved word before popping R4 and the saved return address.
 	ctx.R13 = ctx.R13 + 4;
 	ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
 	ctx.R13 = ctx.R13 + 4;
 	// The return address pushed on entry is popped into R0 and used as the jump target.
 	ctx.R0 = Read32(ctx.R13 + 0, 0u);
 	ctx.R13 = ctx.R13 + 4;
 	uint target = ctx.R0;
 	Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
 	// When the popped target equals the entry return address, the method simply returns to its C#
 	// caller.
 	if ((target & ~1U) != lr)
 	{
 		// The unsigned subtraction checks both bounds at once: targets from 0x80268CE to 0x8026A75
 		// throw, and lower targets wrap to large values and pass to IndirectJump.
 		if ((target & ~1U) - 0x80268CE < 0x1A8)
 		{
 			throw Recomp.JumpError("PartyListMenu_HandleMenu1", 0x8026A74, target);
 		}
 		Recomp.IndirectJump(ctx, target);
 	}
 }

    }
}
