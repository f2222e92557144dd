using System;
using System.Runtime.CompilerServices;
using AGBModern;
using System.Diagnostics.CodeAnalysis;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Sets up eight consecutive 60-byte slots at base + 0x4A30 + 60*i, for i = 0 through 7.
        /// Each slot's first halfword is zeroed. When the current entry's i-th signed halfword is
        /// non-negative and selects a record with a non-zero first byte, AxResInitFile is also
        /// called on that slot. The pointer stored at 0x203B0E4 is used as the base.
        /// </summary>
        public static void FriendAreasMap_ShowDirectionArrows(RecompContext ctx)
        {
            // The entry return address, with its Thumb bit cleared, is compared at exit to decide
            // whether a plain C# return reaches the caller.
            var start_ra = ctx.R14 & ~(uint)1;
Scheduler.Cycles += 6 + CPUTiming.ROMFetch(13, 6, 6, 2, 4);
// Pending scheduler events are serviced once the cycle count reaches the next event. The same
// check runs at the top of every loop pass.
if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}

{var _tmp1 = ctx.R13;
// Pushes R4–R7 and LR as five words (0x14 bytes) below SP. SP is updated only after all the
// writes.
var _tmp2 = unchecked(_tmp1 - 0x14u);
            Memory.Write32(_tmp2, (ctx.R4));
Memory.Write32(unchecked(_tmp2 + 0x4u), (ctx.R5));
Memory.Write32(unchecked(_tmp2 + 0x8u), (ctx.R6));
Memory.Write32(unchecked(_tmp2 + 0xCu), (ctx.R7));
Memory.Write32(unchecked(_tmp2 + 0x10u), (ctx.R14));
Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp2, 5);
ctx.R13 = _tmp2;}

// R8 and R9 are copied into low registers so they can be pushed. The loop overwrites both of them.
ctx.R7 = (ctx.R9);

ctx.R6 = (ctx.R8);


{var _tmp3 = ctx.R13;
var _tmp4 = unchecked(_tmp3 - 0x8u);
            Memory.Write32(_tmp4, (ctx.R6));
Memory.Write32(unchecked(_tmp4 + 0x4u), (ctx.R7));
Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp4, 2);
ctx.R13 = _tmp4;}

// Reserves 12 bytes at SP. These hold the three stack arguments passed to AxResInitFile.
ctx.R13 -= 0xCu;

ctx.R0 = 0x203B0E4u;

ctx.R2 = Loads.Word(ctx.R0, 0x18501850u);
ctx.R1 = 0x4A18u;

ctx.R0 = unchecked(ctx.R2 + ctx.R1);

ctx.R1 = Loads.Word(ctx.R0, 0x18401840u);
// Multiplies the index by 80 as ((x<<2)+x)<<4. For example, index 3 gives (12+3)*16 = 240, so R9 =
// base + 0x4018 + 240.
ctx.R0 = ctx.R1 << 0x2;
ctx.R0 = unchecked(ctx.R0 + ctx.R1);
ctx.R0 = ctx.R0 << 0x4;
ctx.R3 = 0x4018u;
ctx.R0 = unchecked(ctx.R0 + ctx.R3);
ctx.R2 = unchecked(ctx.R2 + ctx.R0);

ctx.R9 = (ctx.R2);

// R4 is the loop counter i. R5 and R6 both advance by 60 per pass: R5 counts from 0 and R6 counts
// from 0x4A30.
ctx.R4 = 0x0u;

ctx.R0 = 0x4A30u;

ctx.R8 = (ctx.R0);

ctx.R7 = 0x0u;

ctx.R6 = (ctx.R8);

ctx.R5 = 0x0u;
for(;;) {
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}

// The base is re-read from 0x203B0E4 on every pass instead of being kept in a register.
ctx.R0 = 0x203B0E4u;

ctx.R2 = Loads.Word(ctx.R0, 0x44404440u);

ctx.R0 = unchecked(ctx.R5 + ctx.R2);

ctx.R0 = unchecked(ctx.R0 + ctx.R8);
            // Writes the zero held in R7 as a halfword at base + 0x4A30 + 60*i.
            Memory.Write16(ctx.R0, (ushort)(ctx.R7));

ctx.R1 = ctx.R4 << 0x1;

ctx.R0 = ctx.R9;

ctx.R0 = unchecked(ctx.R0 + 0x2u);

ctx.R1 = unchecked(ctx.R0 + ctx.R1);
ctx.R3 = 0x0u;

// Reads the i-th signed halfword of the array that starts 2 bytes into the entry at R9.
ctx.R0 = Loads.SignedHalfword(unchecked(ctx.R1 + ctx.R3), 0xDB13DB13u);

uint _tmp5 = (uint)(ctx.R0);
uint _tmp6 = 0x0u;
uint _tmp7 = unchecked(_tmp5 - _tmp6);
ctx.N = (int)_tmp7 < 0;
ctx.V = (int)(((_tmp5 ^ _tmp6) & (_tmp5 ^ _tmp7))) < 0;
// N != V after comparing with 0 means the value is signed-negative. A negative value skips
// straight to the loop tail without calling anything.
if(ctx.N != ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);


// Scales the halfword value by 80 and adds 0x4018, using the same layout as the entry selected
// before the loop. A first byte of 0 in that record also skips the call.
ctx.R1 = ctx.R0 << 0x2;

ctx.R1 = unchecked(ctx.R1 + ctx.R0);

ctx.R1 = ctx.R1 << 0x4;
ctx.R0 = 0x4018u;

ctx.R1 = unchecked(ctx.R1 + ctx.R0);

ctx.R1 = unchecked(ctx.R2 + ctx.R1);

ctx.R0 = Memory.Read8(ctx.R1, 0xD00AD00Au);

uint _tmp8 = (uint)(ctx.R0);
ctx.Z = _tmp8 == 0;
if(ctx.Z) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
} else {
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);


// R0 is the slot that was just cleared. R1 is the word at base+8, and R2 = i + 4.
ctx.R0 = unchecked(ctx.R2 + ctx.R6);

ctx.R1 = Loads.Word(unchecked(ctx.R2 + 0x8u), 0x23402340u);

uint _tmp9 = ctx.R4;
uint _tmp10 = 0x4u;
uint _tmp11 = unchecked(_tmp9 + _tmp10);
ctx.C = _tmp11 < _tmp9;
ctx.V = (int)(((_tmp9 ^ _tmp11) & (_tmp10 ^ _tmp11))) < 0;
ctx.R2 = _tmp11;

ctx.R3 = 0x40u;

            // The stack arguments are 0x40, 0 and 1, stored at SP, SP+4 and SP+8. R3 is set to 0
            // just before the call.
            Memory.Write32(ctx.R13, (ctx.R3));

            Memory.Write32(unchecked(ctx.R13 + 0x4u), (ctx.R7));

ctx.R3 = 0x1u;

            Memory.Write32(unchecked(ctx.R13 + 0x8u), (ctx.R3));

uint _tmp12 = 0x0u;
ctx.N = (int)_tmp12 < 0;
ctx.Z = _tmp12 == 0;
ctx.R3 = _tmp12;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8011371u;



Funcs.AxResInitFile(ctx);
// If the callee is unwinding and execution cannot resume at the return address, this method
// returns at once.
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011370u)) {return;}
}
}
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);



ctx.R6 = unchecked(ctx.R6 + 0x3Cu);

ctx.R5 = unchecked(ctx.R5 + 0x3Cu);

ctx.R4 = unchecked(ctx.R4 + 0x1u);

uint _tmp13 = (uint)(ctx.R4);
uint _tmp14 = 0x7u;
uint _tmp15 = unchecked(_tmp13 - _tmp14);
ctx.N = (int)_tmp15 < 0;
ctx.Z = _tmp15 == 0;
ctx.C = _tmp13 >= _tmp14;
ctx.V = (int)(((_tmp13 ^ _tmp14) & (_tmp13 ^ _tmp15))) < 0;
// The loop stops when i > 7 (signed) after the increment. The last pass therefore has i = 7,
// giving eight passes in total.
if(!ctx.Z && ctx.N == ctx.V) {break;}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);


// Frees the argument area before the saved registers are popped, in the reverse order they were
// pushed.
ctx.R13 += 0xCu;

{var _tmp16 = ctx.R13;
ctx.R3 = Memory.Read32(_tmp16, 0x46A146A1u);
ctx.R4 = Memory.Read32(unchecked(_tmp16 + 0x4u), 0x46A146A1u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp16, 2);
ctx.R13 = unchecked(_tmp16 + 0x8u);}

// The two popped words are moved back into R8 and R9, restoring their values from entry.
ctx.R8 = (ctx.R3);

ctx.R9 = (ctx.R4);


{var _tmp17 = ctx.R13;
            ctx.R4 = Memory.Read32(_tmp17, 0x47004700u);
ctx.R5 = Memory.Read32(unchecked(_tmp17 + 0x4u), 0x47004700u);
ctx.R6 = Memory.Read32(unchecked(_tmp17 + 0x8u), 0x47004700u);
ctx.R7 = Memory.Read32(unchecked(_tmp17 + 0xCu), 0x47004700u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp17, 4);
ctx.R13 = unchecked(_tmp17 + 0x10u);}


{var _tmp18 = ctx.R13;
ctx.R0 = Memory.Read32(_tmp18, 0xB0E4B0E4u);
ctx.R13 = unchecked(_tmp18 + 0x4u);}
{
uint ra = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(ra, (ra & 1) != 0);
// A plain return happens only when the popped address equals the entry LR. A target inside this
// method's own address range throws JumpError. Any other target is dispatched through
// IndirectJump.
if ((ra & ~1u) != start_ra) {
if (((ra & ~1u) - 0x8011302u) <= 149u) {throw Recomp.JumpError("FriendAreasMap_ShowDirectionArrows", 0x8011386u, ra);} else {Recomp.IndirectJump(ctx, ra);return;}}
}}
        /// <summary>
        /// Builds a 96-byte block on the stack and passes it to ShowWindows. It then prints, at
        /// column/row arguments 12 and 2, a string formatted from the first word of a 32-byte
        /// record. Finally it stores four values derived from the block into the state reached
        /// through 0x203B0E4.
        /// </summary>
        public static void FriendAreasMap_PrintCurrAreaName(RecompContext ctx)
        {
            var start_ra = ctx.R14 & ~(uint)1;
Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 4, 4, 3, 3);
if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx);}

{var _tmp21 = ctx.R13;
var _tmp22 = unchecked(_tmp21 - 0x10u);
            Memory.Write32(_tmp22, (ctx.R4));
Memory.Write32(unchecked(_tmp22 + 0x4u), (ctx.R5));
Memory.Write32(unchecked(_tmp22 + 0x8u), (ctx.R6));
Memory.Write32(unchecked(_tmp22 + 0xCu), (ctx.R14));
Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp22, 4);
ctx.R13 = _tmp22;}

// Reserves 300 bytes. SP+4 up to SP+0xCC is a 200-byte text buffer, and SP+0xCC holds the 96-byte
// block.
ctx.R13 -= 0x12Cu;

ctx.R5 = 0x203B0E4u;

ctx.R0 = Loads.Word(ctx.R5, 0x18811881u);
ctx.R2 = 0x4A18u;

ctx.R1 = unchecked(ctx.R0 + ctx.R2);

ctx.R1 = Loads.Word(ctx.R1, 0x18C018C0u);
ctx.R3 = 0x4014u;

ctx.R0 = unchecked(ctx.R0 + ctx.R3);

// Shifting the index at base+0x4A18 left by 5 selects a 32-byte record after the pointer read from
// base+0x4014. That record's address is kept in R6.
ctx.R1 = ctx.R1 << 0x5;

ctx.R0 = Loads.Word(ctx.R0, 0xAC33AC33u);
ctx.R6 = unchecked(ctx.R0 + ctx.R1);
ctx.R4 = unchecked(ctx.R13 + 0xCCu);

uint _tmp23 = ctx.R4;
uint _tmp24 = 0x0u;
uint _tmp25 = unchecked(_tmp23 + _tmp24);
ctx.C = _tmp25 < _tmp23;
ctx.V = (int)(((_tmp23 ^ _tmp25) & (_tmp24 ^ _tmp25))) < 0;
ctx.R0 = _tmp25;

ctx.R1 = 0x0u;
uint _tmp26 = 0x60u;

ctx.N = (int)_tmp26 < 0;
ctx.Z = _tmp26 == 0;
ctx.R2 = _tmp26;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x80113BDu;



// Clears the 96-byte block at R4 before its fields are set.
Funcs.memset(ctx);
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80113BCu)) {return;}
Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 5, 6, 7, 2);


ctx.R2 = 0x3u;
Memory.Write32(unchecked(ctx.R4 + 0x4u), (ctx.R2));

ctx.R0 = 0x7u;
Memory.Write16(unchecked(ctx.R4 + 0x8u), (ushort)(ctx.R0));

ctx.R1 = 0x2u;
Memory.Write16(unchecked(ctx.R4 + 0xAu), (ushort)(ctx.R1));

ctx.R0 = 0x15u;
Memory.Write16(unchecked(ctx.R4 + 0xCu), (ushort)(ctx.R0));
Memory.Write16(unchecked(ctx.R4 + 0xEu), (ushort)(ctx.R1));
Memory.Write16(unchecked(ctx.R4 + 0x10u), (ushort)(ctx.R1));
// Offsets 0x4, 0x1C, 0x34 and 0x4C are 24 bytes apart. Each of the four 24-byte parts of the block
// therefore gets the word 3 at its offset 4.
Memory.Write32(unchecked(ctx.R4 + 0x1Cu), (ctx.R2));
Memory.Write32(unchecked(ctx.R4 + 0x34u), (ctx.R2));
Memory.Write32(unchecked(ctx.R4 + 0x4Cu), (ctx.R2));

ctx.R0 = Loads.Word(ctx.R5, 0x18811881u);
ctx.R2 = 0x4DDAu;

ctx.R1 = unchecked(ctx.R0 + ctx.R2);
ctx.R3 = 0x0u;

ctx.R1 = Loads.SignedHalfword(unchecked(ctx.R1 + ctx.R3), 0x18801880u);
// 0x4DDA - 4 = 0x4DD6, so R1 becomes the halfword at 0x4DDA minus the halfword at 0x4DD6.
ctx.R2 = unchecked(ctx.R2 - 0x4u);

ctx.R0 = unchecked(ctx.R0 + ctx.R2);
ctx.R3 = 0x0u;

ctx.R0 = Loads.SignedHalfword(unchecked(ctx.R0 + ctx.R3), 0x29502950u);

ctx.R1 = unchecked(ctx.R1 - ctx.R0);

uint _tmp27 = (uint)(ctx.R1);
uint _tmp28 = 0x50u;
uint _tmp29 = unchecked(_tmp27 - _tmp28);
ctx.N = (int)_tmp29 < 0;
ctx.Z = _tmp29 == 0;
ctx.V = (int)(((_tmp27 ^ _tmp28) & (_tmp27 ^ _tmp29))) < 0;
// The branch is taken when the difference is greater than 80 (signed). In that case offset 0xA
// gets 1; otherwise it gets 17. For example, a difference of 100 gives 1 and a difference of
// exactly 80 gives 17. Either value overwrites the 2 stored earlier.
if(!ctx.Z && ctx.N == ctx.V) {
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);


ctx.R0 = 0x1u;
} else {
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);


ctx.R0 = 0x11u;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);


Memory.Write16(unchecked(ctx.R4 + 0xAu), (ushort)(ctx.R0));

uint _tmp30 = ctx.R4;
uint _tmp31 = 0x0u;
uint _tmp32 = unchecked(_tmp30 + _tmp31);
ctx.C = _tmp32 < _tmp30;
ctx.V = (int)(((_tmp30 ^ _tmp32) & (_tmp31 ^ _tmp32))) < 0;
ctx.R0 = _tmp32;

ctx.R1 = 0x1u;
uint _tmp33 = 0x1u;

ctx.N = (int)_tmp33 < 0;
ctx.Z = _tmp33 == 0;
ctx.R2 = _tmp33;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8011413u;



// Passes the block with R1 = 1 and R2 = 1. The block must stay alive on the stack until the method
// exits.
Funcs.ShowWindows(ctx);
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011412u)) {return;}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

uint _tmp34 = 0x0u;

ctx.N = (int)_tmp34 < 0;
ctx.Z = _tmp34 == 0;
ctx.R0 = _tmp34;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8011419u;



Funcs.sub_80073B8(ctx);
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011418u)) {return;}
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);


ctx.R1 = 0x80D40FCu;
ctx.R2 = Loads.Word(ctx.R6, 0xF7FBF7FBu);
ctx.R0 = unchecked(ctx.R13 + 0x4u);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8011423u;
// The destination is the stack buffer at SP+4. The format is at 0x80D40FC, and the single argument
// is the first word of the record in R6.
Funcs.sprintfStatic(ctx);
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011422u)) {return;}
Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);


ctx.R0 = 0x0u;

            // A zero at SP is the fifth argument to PrintFormattedStringOnWindow. The other
            // arguments are R0 = 12, R1 = 2, R2 = the formatted buffer and R3 = 0.
            Memory.Write32(ctx.R13, (ctx.R0));


ctx.R0 = 0xCu;

ctx.R1 = 0x2u;

ctx.R2 = unchecked(ctx.R13 + 0x4u);

uint _tmp35 = 0x0u;
ctx.N = (int)_tmp35 < 0;
ctx.Z = _tmp35 == 0;
ctx.R3 = _tmp35;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8011433u;



Funcs.PrintFormattedStringOnWindow(ctx);
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011432u)) {return;}
Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

uint _tmp36 = 0x0u;

ctx.N = (int)_tmp36 < 0;
ctx.Z = _tmp36 == 0;
ctx.R0 = _tmp36;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8011439u;



Funcs.sub_80073E0(ctx);
if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8011438u)) {return;}
Scheduler.Cycles += 12 + CPUTiming.ROMFetch(13, 9, 10, 6, 6);


ctx.R0 = 0x203B0E4u;

ctx.R1 = Loads.Word(ctx.R0, 0x180A180Au);
ctx.R0 = 0x4DDCu;

ctx.R2 = unchecked(ctx.R1 + ctx.R0);
ctx.R3 = 0x8u;

// Each stored value is a block halfword times 8 plus an offset: offset 8 uses -5, offset 0xA uses
// +5, and offsets 0xC and 0xE use +10. The halfwords are re-read from memory, so any changes made
// by the calls are picked up. With the values stored above they would be 51, 13 or 141, 178 and
// 26.
ctx.R0 = Loads.SignedHalfword(unchecked(ctx.R4 + ctx.R3), 0x38053805u);

ctx.R0 = ctx.R0 << 0x3;

ctx.R0 = unchecked(ctx.R0 - 0x5u);

Memory.Write32(ctx.R2, (ctx.R0));
ctx.R0 = 0x4DE0u;

ctx.R2 = unchecked(ctx.R1 + ctx.R0);
ctx.R3 = 0xAu;

ctx.R0 = Loads.SignedHalfword(unchecked(ctx.R4 + ctx.R3), 0x30053005u);

ctx.R0 = ctx.R0 << 0x3;

ctx.R0 = unchecked(ctx.R0 + 0x5u);

Memory.Write32(ctx.R2, (ctx.R0));
ctx.R0 = 0x4DE4u;

ctx.R2 = unchecked(ctx.R1 + ctx.R0);
ctx.R3 = 0xCu;

ctx.R0 = Loads.SignedHalfword(unchecked(ctx.R4 + ctx.R3), 0x300A300Au);

ctx.R0 = ctx.R0 << 0x3;

ctx.R0 = unchecked(ctx.R0 + 0xAu);

Memory.Write32(ctx.R2, (ctx.R0));
ctx.R0 = 0x4DE8u;

ctx.R1 = unchecked(ctx.R1 + ctx.R0);
ctx.R2 = 0xEu;

ctx.R0 = Loads.SignedHalfword(unchecked(ctx.R4 + ctx.R2), 0x300A300Au);

ctx.R0 = ctx.R0 << 0x3;

uint _tmp37 = ctx.R0;
uint _tmp38 = 0xAu;
uint _tmp39 = unchecked(_tmp37 + _tmp38);
ctx.N = (int)_tmp39 < 0;
ctx.Z = _tmp39 == 0;
ctx.C = _tmp39 < _tmp37;
ctx.V = (int)(((_tmp37 ^ _tmp39) & (_tmp38 ^ _tmp39))) < 0;
ctx.R0 = _tmp39;

Memory.Write32(ctx.R1, (ctx.R0));

// Releases the 300-byte frame before popping R4–R6 and the return address.
ctx.R13 += 0x12Cu;

{var _tmp40 = ctx.R13;
ctx.R4 = Memory.Read32(_tmp40, 0x47004700u);
ctx.R5 = Memory.Read32(unchecked(_tmp40 + 0x4u), 0x47004700u);
ctx.R6 = Memory.Read32(unchecked(_tmp40 + 0x8u), 0x47004700u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp40, 3);
ctx.R13 = unchecked(_tmp40 + 0xCu);}


{var _tmp41 = ctx.R13;
ctx.R0 = Memory.Read32(_tmp41, 0x40FC40FCu);
ctx.R13 = unchecked(_tmp41 + 0x4u);}
{
uint ra = ctx.R0;
Scheduler.Cycles += CPUTiming.JumpCycles(ra, (ra & 1) != 0);
if ((ra & ~1u) != start_ra) {
// As at the previous exit, only a target equal to the entry LR returns normally. Targets inside
// this method's range throw, and all others go through IndirectJump.
if (((ra & ~1u) - 0x801139Au) <= 249u) {throw Recomp.JumpError("FriendAreasMap_PrintCurrAreaName", 0x801147Au, ra);} else {Recomp.IndirectJump(ctx, ra);return;}}
}}
    }
}
