/*
 * Five routines that work on a shared emulated CPU context (registers R0 to R14 and the N, Z, C
 * and V flags), emulated memory and a cycle scheduler. Each one charges cycles and services
 * pending scheduler events on entry, saves registers on the stack at R13, reads and writes fields
 * through Loads and Memory, and calls other Funcs methods. At the end it pops a return address and
 * either returns or passes control to IndirectJump. sub_801E76C and DisplayChosenHint reach their
 * data through a pointer stored at 33796712. The other three use a pointer stored at 33796716:
 * CreateGulpinShop allocates a block, stores its address there and fills in fields, and
 * sub_801E8C0 and GulpinIsNextMoveLinked read fields through that same address. Arguments and
 * results travel in R0 to R3, plus one stack slot.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Copies the low bytes of the halfwords at offsets 32 and 30 of the structure reached
            /// through 33796712 into its bytes 156 and 157, and sets byte 158 to 15 and byte 159 to
            /// 0. It then calls ResetUnusedInputStruct, followed by ShowWindows with R0 set to the
            /// structure pointer plus 60 and R1 and R2 set to 1. R4 is its only saved working
            /// register, so the frame holds just R4 and the link register.
            /// </summary>
            public static void sub_801E76C(RecompContext ctx)
            {
                {
                    // ra_target keeps the caller's return address with bit 0 cleared. The epilogue
                    // compares the popped address against it to choose between a plain return and
                    // IndirectJump.
                    uint ra_target = ctx.R14 & ~1u;
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 6, 6, 7, 0);
                    // The entry cost is added before this check, so a call that pushes Cycles to
                    // or past NextEvent services events before any of the routine's memory
                    // accesses happen.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    uint r13_pre_push = ctx.R13;
                    uint r13_post_push = r13_pre_push - 8;
                    uint push_sp = r13_post_push;
                    Memory.Write32(push_sp + 0, ctx.R4);
                    Memory.Write32(push_sp + 4, ctx.R14);
                    // SequentialSaving is subtracted after both stores, which credits cycles back
                    // for the consecutive writes. R13 itself moves down by 8 only on the next
                    // line.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(push_sp, 2);
                    ctx.R13 = r13_pre_push - 8;
                    // R4 holds the address of a pointer, not the pointer itself. Each Loads.Word
                    // below reads through it again, so every field write uses the pointer value
                    // current at that moment.
                    ctx.R4 = 33796712;
                    ctx.R0 = Loads.Word(ctx.R4, 815542428);
                    // Only the low byte of the halfword survives the Write8 below. For example, a
                    // halfword of 0x0123 stores 0x23 at offset 156.
                    ctx.R1 = Loads.Halfword(ctx.R0 + 32, 570434048);
                    ctx.R0 = ctx.R0 + 156;
                    // R2 is set to 0 here and held for the byte store at offset 159, while R1 is
                    // reused for other values in between.
                    ctx.R2 = 0;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = Loads.Word(ctx.R4, 815607965);
                    ctx.R1 = Loads.Halfword(ctx.R0 + 30, 1879142401);
                    ctx.R0 = ctx.R0 + 157;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = Loads.Word(ctx.R4, 554639631);
                    ctx.R0 = ctx.R0 + 158;
                    ctx.R1 = 15;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = (uint)(Loads.Word(ctx.R4, 1879207938));
                    {
                        // Besides producing pointer+159, this add sets all four flags in ctx. They
                        // are left as they are for whatever reads them next.
                        uint _in0 = (uint)(ctx.R0);
                        uint _in1 = (uint)(159);
                        uint _raw = unchecked( _in0 + _in1 );
                        ctx.N = _raw >> 31 != 0;
                        ctx.Z = _raw == 0;
                        ctx.C = (_raw < _in0) || (_raw < _in1);
                        ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                        ctx.R0 = (uint)(_raw);
                    }
                    Memory.Write8(ctx.R0, (byte)(ctx.R2));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The link register gets the odd return site 134342549. TryResumeAt below uses
                    // 134342548, which is the same address with bit 0 cleared; every call site in
                    // this file follows that pairing.
                    ctx.R14 = 134342549;
                    Funcs.ResetUnusedInputStruct(ctx);
                    // If an unwind is in progress when the callee returns, execution continues
                    // here only if TryResumeAt accepts this site. Otherwise the method returns at
                    // once, without popping its frame or restoring R4.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342548))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // R0 is rebuilt from the pointer address in R4, so ShowWindows receives the
                    // current pointer plus 60 rather than anything left over from the earlier
                    // call.
                    ctx.R0 = Loads.Word(ctx.R4, 553722113);
                    {
                        uint _in0 = (uint)(ctx.R0);
                        uint _in1 = (uint)(60);
                        uint _raw = unchecked( _in0 + _in1 );
                        // Only C and V are updated by this add; N and Z keep their earlier values
                        // until the move of 1 into R2 below sets them.
                        ctx.C = (_raw < _in0) || (_raw < _in1);
                        ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                        ctx.R0 = (uint)(_raw);
                    }
                    ctx.R1 = 1;
                    {
                        // Moving the constant 1 leaves N and Z both clear, and R1 and R2 both hold
                        // 1 for the call.
                        uint _in1 = (uint)(1);
                        ctx.N = _in1 >> 31 != 0;
                        ctx.Z = _in1 == 0;
                        ctx.R2 = (uint)(_in1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342561;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342560))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    {
                        uint pop_sp = ctx.R13;
                        // The first word popped restores R4. The next word is the saved link
                        // register, which is read into R0 rather than R14, so R0 does not carry a
                        // result back to the caller.
                        ctx.R4 = Memory.Read32(pop_sp + 0, 1191200512);
                        ctx.R13 = pop_sp + 4;
                        pop_sp = ctx.R13;
                        ctx.R0 = Memory.Read32(pop_sp + 0, 0);
                        ctx.R13 = pop_sp + 4;
                        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                        // A popped address equal to ra_target means a plain return. Otherwise, the
                        // unsigned subtraction flags addresses inside this routine's own span,
                        // 134342510 up to 134342571, as a JumpError; for example, 134342520 minus
                        // 134342510 is 10, which is below 62. Addresses below that span wrap
                        // around to huge values and, like those above it, go to IndirectJump.
                        if ((ctx.R0 & ~1u) != ra_target)
                        {
                            if ((ctx.R0 & ~1u) - 134342510u < 62u)
                            {
                                throw JumpError("sub_801E76C", 134342564, ctx.R0);
                            }
                            IndirectJump(ctx, ctx.R0);
                            return;
                        }
                    }
                    return;
                }
            }

            // DisplayChosenHint
            public static void DisplayChosenHint(RecompContext ctx)
            {
                {
                    // Passes the word at offset 52 of the structure reached through 33796712 to
                    // sub_80073B8. It then prints the first and second words of one 8-byte entry
                    // of the table at 135113368 with PrintStringOnWindow, choosing the entry by
                    // the signed halfword at offset 30 of that structure, and finally passes the
                    // offset-52 word to sub_80073E0.
                    uint ra_target = ctx.R14 & ~1u;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    uint r13_pre_push = ctx.R13;
                    uint r13_post_push = r13_pre_push - 16;
                    uint push_sp = r13_post_push;
                    Memory.Write32(push_sp + 0, ctx.R4);
                    Memory.Write32(push_sp + 4, ctx.R5);
                    Memory.Write32(push_sp + 8, ctx.R6);
                    Memory.Write32(push_sp + 12, ctx.R14);
                    // Four words are pushed: R4, R5, R6 and the link register. The credit for the
                    // sequential stores is taken before SP is lowered.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(push_sp, 4);
                    ctx.R13 = r13_pre_push - 16;
                    // Four extra bytes reserve the slot at [SP]. It is written with 0 before each
                    // PrintStringOnWindow call and dropped by the epilogue before R4 to R6 are
                    // popped.
                    ctx.R13 = ctx.R13 - 4;
                    ctx.R5 = 33796712;
                    ctx.R0 = Loads.Word(ctx.R5, 4159240168);
                    // R0 becomes the word at offset 52 of the structure, which is the only
                    // argument set up for sub_80073B8.
                    ctx.R0 = Loads.Word(ctx.R0 + 52, 4261412351);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342587;
                    Funcs.sub_80073B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342586))
                    {
                        return;
                    }
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 5, 1, 4);
                    ctx.R3 = Loads.Word(ctx.R5, 1578720793);
                    ctx.R0 = 30;
                    // The signed load means a negative index produces a negative table offset.
                    // Worked example: an index of 3 gives R1 = 24, R0 = 40, and an entry address
                    // of 135113368 + 24 = 135113392, whose first word goes into R2.
                    ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 470293512);
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 16;
                    ctx.R4 = 135113368;
                    {
                        uint _in0 = (uint)(ctx.R1);
                        uint _in1 = (uint)(ctx.R4);
                        uint _raw = unchecked( _in0 + _in1 );
                        ctx.C = (_raw < _in0) || (_raw < _in1);
                        ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                        ctx.R1 = (uint)(_raw);
                    }
                    ctx.R2 = Loads.Word(ctx.R1, 637543936);
                    // R3 again gets the offset-52 word for the print call. The pointer in R3 was
                    // reloaded on the line above, after sub_80073B8 returned.
                    ctx.R3 = Loads.Word(ctx.R3 + 52, 2516620800);
                    // R6 is set to 0 and stays 0 across both prints, so the second stack-slot
                    // store can reuse it without reloading.
                    ctx.R6 = 0;
                    Memory.Write32(ctx.R13, ctx.R6);
                    {
                        uint _in1 = (uint)(0);
                        ctx.N = _in1 >> 31 != 0;
                        ctx.Z = _in1 == 0;
                        // The first print therefore receives R0 = index*8+16, R1 = 0, R2 = the
                        // first word of the entry and R3 = the offset-52 word.
                        ctx.R1 = (uint)(_in1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342617;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342616))
                    {
                        return;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 0, 3, 2, 3);
                    ctx.R1 = Loads.Word(ctx.R5, 1585995400);
                    ctx.R2 = 30;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 872690692);
                    ctx.R0 = ctx.R0 << 3;
                    // R4 still holds the table base, and adding 4 selects the second word of the
                    // same entry. For index 3 that is 135113396.
                    ctx.R4 = ctx.R4 + 4;
                    {
                        uint _in0 = (uint)(ctx.R0);
                        uint _in1 = (uint)(ctx.R4);
                        uint _raw = unchecked( _in0 + _in1 );
                        ctx.C = (_raw < _in0) || (_raw < _in1);
                        ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                        ctx.R0 = (uint)(_raw);
                    }
                    ctx.R2 = Loads.Word(ctx.R0, 2516620800);
                    ctx.R3 = Loads.Word(ctx.R1 + 52, 537534474);
                    Memory.Write32(ctx.R13, ctx.R6);
                    // The second print uses the fixed values R0 = 10 and R1 = 20, where the first
                    // print took R0 from the index.
                    ctx.R0 = 10;
                    {
                        uint _in1 = (uint)(20);
                        ctx.N = _in1 >> 31 != 0;
                        ctx.Z = _in1 == 0;
                        ctx.R1 = (uint)(_in1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342643;
                    Funcs.PrintStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342642))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                    // R0 is rebuilt from the pointer address in R5, because R0 held print
                    // arguments up to this point.
                    ctx.R0 = Loads.Word(ctx.R5, 4159240168);
                    ctx.R0 = Loads.Word(ctx.R0 + 52, 4260625907);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342651;
                    Funcs.sub_80073E0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342650))
                    {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    {
                        // Adding 4 discards the stack-argument slot before R4, R5 and R6 are
                        // restored from the next three words.
                        uint pop_sp = ctx.R13 + 4;
                        ctx.R13 = pop_sp;
                        pop_sp = ctx.R13;
                        ctx.R4 = Memory.Read32(pop_sp + 0, 1191200512);
                        ctx.R5 = Memory.Read32(pop_sp + 4, 1191200512);
                        ctx.R6 = Memory.Read32(pop_sp + 8, 1191200512);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_sp, 3);
                        ctx.R13 = pop_sp + 12;
                        pop_sp = ctx.R13;
                        ctx.R0 = Memory.Read32(pop_sp + 0, 0);
                        ctx.R13 = pop_sp + 4;
                        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                        if ((ctx.R0 & ~1u) != ra_target)
                        {
                            // The self-range check here covers 134342574 to 134342667. The popped
                            // return address is held in R0, as in sub_801E76C.
                            if ((ctx.R0 & ~1u) - 134342574u < 94u)
                            {
                                throw JumpError("DisplayChosenHint", 134342656, ctx.R0);
                            }
                            IndirectJump(ctx, ctx.R0);
                            return;
                        }
                    }
                    return;
                }
            }

            // CreateGulpinShop
            public static void CreateGulpinShop(RecompContext ctx)
            {
                {
                    // Takes a word in R0, a halfword in R1 and an address in R2, and allocates a
                    // block through MemoryAlloc with R0 = 396 and R1 = 8. It stores the block's
                    // address at 33796716 and fills the block: R0 at +0, R1 sign-extended at +12,
                    // R2 at +16, and the halfword at R2+34 copied to +28. After that it fills the
                    // fields from +280 to +296 and calls SetGulpinShopState(0). It always returns
                    // 1 in R0.
                    uint ra_target = ctx.R14 & ~1u;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 3, 3, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    uint r13_pre_push = ctx.R13;
                    uint r13_post_push = r13_pre_push - 16;
                    uint push_sp = r13_post_push;
                    Memory.Write32(push_sp + 0, ctx.R4);
                    Memory.Write32(push_sp + 4, ctx.R5);
                    Memory.Write32(push_sp + 8, ctx.R6);
                    Memory.Write32(push_sp + 12, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(push_sp, 4);
                    ctx.R13 = r13_pre_push - 16;
                    // R8 is saved through R6 into a slot below the four pushed words. R8 then
                    // takes the first argument, and that is the copy still used after MemoryAlloc
                    // returns.
                    ctx.R6 = ctx.R8;
                    push_sp = ctx.R13;
                    Memory.Write32(push_sp - 4, ctx.R6);
                    ctx.R13 = push_sp - 4;
                    ctx.R8 = ctx.R0;
                    ctx.R4 = ctx.R1;
                    {
                        uint _in0 = (uint)(ctx.R2);
                        uint _in1 = (uint)(0);
                        uint _raw = unchecked( _in0 + _in1 );
                        // Adding 0 leaves R2's value unchanged and always clears V. N, Z and C
                        // keep their earlier values.
                        ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                        ctx.R6 = (uint)(_raw);
                    }
                    ctx.R4 = ctx.R4 << 16;
                    // The shift pair sign-extends the low 16 bits. For example, 0x0000FFFF becomes
                    // 0xFFFFFFFF (-1), and 0x00012345 becomes 0x00002345.
                    ctx.R4 = (uint)((int)(ctx.R4) >> 16);
                    ctx.R5 = 33796716;
                    ctx.R0 = 198;
                    {
                        uint _in0 = (uint)(ctx.R0);
                        uint _raw = _in0 << 1;
                        // Shifting 198 left once gives R0 = 396. C takes the old bit 31, which is
                        // 0 for this constant.
                        ctx.C = (_in0 & 0x80000000u) != 0;
                        ctx.R0 = (uint)(_raw);
                    }
                    {
                        uint _in1 = (uint)(8);
                        ctx.N = _in1 >> 31 != 0;
                        ctx.Z = _in1 == 0;
                        ctx.R1 = (uint)(_in1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342697;
                    Funcs.MemoryAlloc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342696))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 4, 0);
                    ctx.R2 = ctx.R0;
                    // The block address is written to 33796716 before any field is filled, so
                    // every later reload through that address in this method sees the new block.
                    Memory.Write32(ctx.R5, ctx.R2);
                    ctx.R0 = ctx.R8;
                    Memory.Write32(ctx.R2, ctx.R0);
                    Memory.Write16(ctx.R2 + 12, (ushort)(ctx.R4));
                    Memory.Write32(ctx.R2 + 16, ctx.R6);
                    // R6 is dereferenced here, so the third argument must address readable memory.
                    // Its halfword at +34 is copied into block+28.
                    ctx.R0 = (ushort)(Loads.Halfword(ctx.R6 + 34, 1178682945));
                    Memory.Write16(ctx.R2 + 28, (ushort)(ctx.R0));
                    ctx.R1 = ctx.R8;
                    ctx.Z = ctx.R1 == 0;
                    // A zero first argument stores the address block+280 into block+296 (280 =
                    // 140<<1, 296 = 148<<1). A nonzero first argument stores 0 there. In both
                    // cases the store happens at the Write32 after the branch.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R3 = 148;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R1 = ctx.R2 + ctx.R3;
                        // Overwriting R4 is harmless here, because its sign-extended argument
                        // value has already been written to +12.
                        ctx.R4 = 140;
                        ctx.R4 = ctx.R4 << 1;
                        {
                            uint _in0 = (uint)(ctx.R2);
                            uint _in1 = (uint)(ctx.R4);
                            uint _raw = unchecked( _in0 + _in1 );
                            ctx.N = _raw >> 31 != 0;
                            ctx.Z = _raw == 0;
                            ctx.C = (_raw < _in0);
                            ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                            ctx.R0 = (uint)(_raw);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The nonzero path adds two separate fetch charges, where the zero path
                        // adds its one charge before the common store.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 148;
                        ctx.R0 = ctx.R0 << 1;
                        {
                            uint _in0 = (uint)(ctx.R2);
                            uint _in1 = (uint)(ctx.R0);
                            uint _raw = unchecked( _in0 + _in1 );
                            ctx.C = (_raw < _in0);
                            ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                            ctx.R1 = (uint)(_raw);
                        }
                        {
                            uint _in1 = (uint)(0);
                            ctx.N = _in1 >> 31 != 0;
                            ctx.Z = _in1 == 0;
                            ctx.R0 = (uint)(_in1);
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                    Memory.Write32(ctx.R1, ctx.R0);
                    // GetDialogueSpriteDataPtr receives 341 in R0. Its returned R0 is stored at
                    // block+280, and the word at that returned address plus 4 is stored at
                    // block+284.
                    ctx.R0 = 341;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342753;
                    Funcs.GetDialogueSpriteDataPtr(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342752))
                    {
                        return;
                    }
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(16, 8, 8, 6, 2);
                    ctx.R2 = 33796716;
                    // R2 holds 33796716 and R3 the block address read through it. R4 = 280 is
                    // reused as an offset and advanced by 4 to reach +284.
                    ctx.R3 = Loads.Word(ctx.R2, 6553700);
                    ctx.R4 = 140;
                    ctx.R4 = ctx.R4 << 1;
                    ctx.R1 = ctx.R3 + ctx.R4;
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R4 = ctx.R4 + 4;
                    ctx.R1 = ctx.R3 + ctx.R4;
                    // The returned value is dereferenced at +4, so it must point to readable
                    // memory.
                    ctx.R0 = Loads.Word(ctx.R0 + 4, 563224978);
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R1 = 146;
                    ctx.R1 = ctx.R1 << 1;
                    // 146<<1 = 292; that byte is set to 0 with R1, which then stays 0 for the next
                    // two byte stores.
                    ctx.R0 = ctx.R3 + ctx.R1;
                    ctx.R1 = 0;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = Loads.Word(ctx.R2, 415242432);
                    // Byte 293 is cleared through a fresh read of the block pointer; R3 = 293 is
                    // kept to derive offset 290 later.
                    ctx.R3 = 293;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R0 = Loads.Word(ctx.R2, 419436800);
                    // R4 goes from 284 to 294, so the third cleared byte is block+294.
                    ctx.R4 = ctx.R4 + 10;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1));
                    ctx.R2 = Loads.Word(ctx.R2, 4194368);
                    ctx.R0 = 144;
                    // 144<<1 = 288; the halfword there is set to 2. R2 now holds the block address
                    // itself after this last reload.
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = ctx.R2 + ctx.R0;
                    ctx.R0 = 2;
                    Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                    // 293 minus 3 gives offset 290, and the halfword there is set to 8.
                    ctx.R3 = ctx.R3 - 3;
                    {
                        uint _in0 = (uint)(ctx.R2);
                        uint _in1 = (uint)(ctx.R3);
                        uint _raw = unchecked( _in0 + _in1 );
                        ctx.C = (_raw < _in0);
                        ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                        ctx.R1 = (uint)(_raw);
                    }
                    ctx.R0 = 8;
                    Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                    {
                        uint _in1 = (uint)(0);
                        ctx.N = _in1 >> 31 != 0;
                        ctx.Z = _in1 == 0;
                        // SetGulpinShopState is called with 0 in R0.
                        ctx.R0 = (uint)(_in1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134342825;
                    Funcs.SetGulpinShopState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342824))
                    {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                    {
                        uint _in1 = (uint)(1);
                        ctx.N = _in1 >> 31 != 0;
                        ctx.Z = _in1 == 0;
                        // The return value is 1, set after the last call so that no callee result
                        // can replace it.
                        ctx.R0 = (uint)(_in1);
                    }
                    uint pop_sp = ctx.R13;
                    // The extra slot is popped into R3 and copied to R8, so R3 holds the caller's
                    // R8 value when the method returns.
                    ctx.R3 = Memory.Read32(pop_sp + 0, 3161504880);
                    ctx.R13 = pop_sp + 4;
                    ctx.R8 = ctx.R3;
                    pop_sp = ctx.R13;
                    ctx.R4 = Memory.Read32(pop_sp + 0, 1191724808);
                    ctx.R5 = Memory.Read32(pop_sp + 4, 1191724808);
                    ctx.R6 = Memory.Read32(pop_sp + 8, 1191724808);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_sp, 3);
                    ctx.R13 = pop_sp + 12;
                    pop_sp = ctx.R13;
                    // The saved link register comes back in R1, leaving R0 = 1 intact as the
                    // result.
                    ctx.R1 = Memory.Read32(pop_sp + 0, 22348117);
                    ctx.R13 = pop_sp + 4;
                    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                    if ((ctx.R1 & ~1u) != ra_target)
                    {
                        // The self-range check here covers 134342670 to 134342847.
                        if ((ctx.R1 & ~1u) - 134342670u < 178u)
                        {
                            throw JumpError("CreateGulpinShop", 134342834, ctx.R1);
                        }
                        IndirectJump(ctx, ctx.R1);
                        return;
                    }
                    return;
                }
            }

            /// <summary>
            /// Reads the word at offset 4 of the block whose address is stored at 33796716 and
            /// returns 0, 2 or 3 in R0. Values from 0 to 6 are dispatched through a table of seven
            /// words at 134342880 read from emulated memory. Some targets call a helper and return
            /// 0, and others return 2 or 3 directly. Values above 6 skip the table and return 0.
            /// </summary>
            public static void sub_801E8C0(RecompContext ctx)
            {
                {
                    uint ra_target = ctx.R14 & ~1u;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    uint r13_pre_push = ctx.R13;
                    uint r13_post_push = r13_pre_push - 4;
                    uint push_sp = r13_post_push;
                    // Only the link register is pushed. No callee-saved register is used, and
                    // there is no cycle credit for a single store.
                    Memory.Write32(push_sp + 0, ctx.R14);
                    ctx.R13 = r13_pre_push - 4;
                    ctx.R0 = 33796716;
                    ctx.R0 = Loads.Word(ctx.R0, 671492102);
                    ctx.R0 = Loads.Word(ctx.R0 + 4, 3626883117);
                    {
                        uint _in0 = (uint)(ctx.R0);
                        uint _in1 = (uint)(6);
                        uint _raw = unchecked( _in0 - _in1 );
                        ctx.Z = _raw == 0;
                        // This is an unsigned comparison with 6, so C and Z together also classify
                        // values that would be negative if read as signed.
                        ctx.C = (_in0 >= _in1);
                        ctx.V = ((_in0 ^ _in1) & (_in0 ^ _raw)) >> 31 != 0;
                    }
                    bool clearResult = true;
                    // C set with Z clear means the value is above 6 as unsigned. For example, 7
                    // and 0xFFFFFFFF both take this path and return 0.
                    if ((ctx.C && ctx.Z == false))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // The value is multiplied by 4 to index words. Worked example: a value of
                        // 4 gives 16 + 134342880 = 134342896, and the word stored there becomes
                        // the target.
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 134342880;
                        {
                            uint _in0 = (uint)(ctx.R0);
                            uint _in1 = (uint)(ctx.R1);
                            uint _raw = unchecked( _in0 + _in1 );
                            ctx.N = _raw >> 31 != 0;
                            ctx.Z = _raw == 0;
                            ctx.C = (_raw < _in0);
                            ctx.V = ((_in0 ^ _raw) & (_in1 ^ _raw)) >> 31 != 0;
                            ctx.R0 = (uint)(_raw);
                        }
                        // The target is whatever word memory holds at that moment. Bit 0 is
                        // ignored by the switch, and a target outside the six cases throws
                        // SwitchError.
                        ctx.R0 = Loads.Word(ctx.R0, 0);
                        uint ra_target_0 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        switch (ra_target_0 & ~1u)
                        {
                            // The first three targets each call one helper and then break with
                            // clearResult still true, so they return 0.
                            case 134342908:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134342913;
                                Funcs.sub_801ECBC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342912))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134342914:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134342919;
                                Funcs.sub_801ED28(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342918))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            case 134342920:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134342925;
                                Funcs.sub_801EDA4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342924))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            // This target calls sub_801EDC0 and then reads the offset-4 word
                            // through a fresh pointer load.
                            case 134342926:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134342931;
                                Funcs.sub_801EDC0(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134342930))
                                {
                                    return;
                                }
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                                ctx.R0 = 33796716;
                                ctx.R0 = Loads.Word(ctx.R0, 671426565);
                                ctx.R0 = Loads.Word(ctx.R0 + 4, 3506819333);
                                {
                                    uint _in0 = (uint)(ctx.R0);
                                    uint _in1 = (uint)(5);
                                    uint _raw = unchecked( _in0 - _in1 );
                                    ctx.Z = _raw == 0;
                                    ctx.C = (_in0 >= _in1);
                                    ctx.V = ((_in0 ^ _in1) & (_in0 ^ _raw)) >> 31 != 0;
                                }
                                // If the re-read value is anything but 5, the method returns 0. If
                                // it is exactly 5, the method returns 3.
                                if (ctx.Z == false)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _in1 = (uint)(3);
                                    ctx.N = _in1 >> 31 != 0;
                                    ctx.Z = _in1 == 0;
                                    ctx.R0 = (uint)(_in1);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                clearResult = false;
                                break;
                            // Returns 3 without calling anything; clearResult is turned off so the
                            // 3 is not replaced by 0.
                            case 134342940:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _in1 = (uint)(3);
                                    ctx.N = _in1 >> 31 != 0;
                                    ctx.Z = _in1 == 0;
                                    ctx.R0 = (uint)(_in1);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                clearResult = false;
                                break;
                            // Returns 2 without calling anything, in the same way.
                            case 134342948:
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint _in1 = (uint)(2);
                                    ctx.N = _in1 >> 31 != 0;
                                    ctx.Z = _in1 == 0;
                                    ctx.R0 = (uint)(_in1);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                clearResult = false;
                                break;
                            default:
                                throw SwitchError("sub_801E8C0", 134342868, ra_target_0);
                        }
                    }
                    // clearResult is still true on the above-6 path, on the three helper-call
                    // paths and on the non-5 path after sub_801EDC0.
                    if (clearResult)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        {
                            uint _in1 = (uint)(0);
                            ctx.N = _in1 >> 31 != 0;
                            ctx.Z = _in1 == 0;
                            ctx.R0 = (uint)(_in1);
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // Despite its name, ra_target_1 holds the stack pointer. The saved link
                    // register is popped into R1, leaving the result in R0 untouched.
                    uint ra_target_1 = ctx.R13;
                    ctx.R1 = Memory.Read32(ra_target_1 + 0, 0);
                    ctx.R13 = ra_target_1 + 4;
                    Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                    if ((ctx.R1 & ~1u) != ra_target)
                    {
                        // The self-range check here covers 134342850 to 134342957, which also
                        // contains the switch's case targets.
                        if ((ctx.R1 & ~1u) - 134342850u < 108u)
                        {
                            throw JumpError("sub_801E8C0", 134342956, ctx.R1);
                        }
                        IndirectJump(ctx, ctx.R1);
                        return;
                    }
                    return;
                }
            }

            // GulpinIsNextMoveLinked
            public static void GulpinIsNextMoveLinked(RecompContext ctx)
            {
                {
                    // A leaf routine with no push or pop. It returns in R0 the byte at offset 14
                    // of the block whose address is stored at 33796716, zero-extended to 32 bits,
                    // and returns through R14 directly.
                    uint ra_target = ctx.R14 & ~1u;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = 33796716;
                    ctx.R0 = Loads.Word(ctx.R0, 1198540656);
                    // Memory.Read8 yields one byte, so R0 ends up between 0 and 255.
                    ctx.R0 = Memory.Read8(ctx.R0 + 14, 2993468012);
                    uint ra_target_0 = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(ra_target_0, (ra_target_0 & 1) != 0);
                    if ((ra_target_0 & ~1u) != ra_target)
                    {
                        // The self-range check here covers 134342962 to 134342971.
                        if ((ra_target_0 & ~1u) - 134342962u < 10u)
                        {
                            throw JumpError("GulpinIsNextMoveLinked", 134342966, ra_target_0);
                        }
                        IndirectJump(ctx, ra_target_0);
                        return;
                    }
                    return;
                }
            }
        }
    }
}
