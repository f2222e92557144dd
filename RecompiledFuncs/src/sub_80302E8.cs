/*
 * Three routines share one heap block whose pointer is kept in the word at 0x0203b31c, and they
 * run ARM Thumb logic against a register context (ctx), emulated memory and a cycle counter
 * (Scheduler.Cycles). sub_80302E8 allocates that block if the pointer is zero, fills a 24-byte
 * entry from a ROM table, and opens windows and a menu on it. sub_80303AC then reads input through
 * the menu at block+0x30 and reports 0 to 3. sub_8030418 reads one signed halfword out of the same
 * block. Each helper call sets R14 to a resume address and returns early if an unwind cannot
 * resume there, and each routine ends by checking where it jumps.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{

    public static partial class Original
    {
        /// <summary>
        /// Takes R0, R1 and R2 as arguments and returns 1 in R0 when it builds the menu, or 0 when
        /// the first helper's low byte is nonzero. __returnAddress is the caller's R14 with the
        /// Thumb bit cleared, and the final jump is compared against it.
        /// </summary>
        public static void sub_80302E8(RecompContext ctx) { uint __returnAddress = ctx.R14 & 0xfffffffeu;
    // Every routine first adds its entry fetch cost and, once the counter reaches the next
    // scheduled event, lets pending events run before any register or memory work.
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    // Pushes R4-R7 and LR as five words below SP, lowest register at the lowest address, and then
    // credits the sequential-access saving for the multi-word store.
    uint __temp_22 = ctx.R13 - 20;
    Memory.Write32(__temp_22 + (uint)0, ctx.R4);
    Memory.Write32(__temp_22 + (uint)4, ctx.R5);
    Memory.Write32(__temp_22 + (uint)8, ctx.R6);
    Memory.Write32(__temp_22 + (uint)12, ctx.R7);
    Memory.Write32(__temp_22 + (uint)16, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(__temp_22, 5);
    ctx.R13 = ctx.R13 - 20;
    // R8 cannot be pushed directly in Thumb, so it is copied to R7 (already saved) and pushed as a
    // sixth word. The epilogue must therefore pop this word first.
    ctx.R7 = ctx.R8;
    uint __temp_23 = ctx.R13 - 4;
    Memory.Write32(__temp_23, ctx.R7);
    ctx.R13 -= 4;
    // The three arguments are parked in callee-saved registers: R5 keeps R0, R6 keeps R1 and R8
    // keeps R2. They survive the helper calls below.
    ctx.R5 = ctx.R0;
    uint __op_x_87 = ctx.R1;
    uint __op_y_87 = 0x00000000u;
    // This is a flag-setting move done as an add of zero. With a zero addend, C and V always come
    // out clear, and only N and Z depend on R1.
    uint __result_87 = __op_x_87 + __op_y_87;
    ctx.N = (int)__result_87 < 0;
    ctx.Z = __result_87 == 0;
    ctx.C = __result_87 < __op_x_87;
    ctx.V = (int)((__op_x_87 ^ __result_87) & (__op_y_87 ^ __result_87)) < 0;
    ctx.R6 = __result_87;
    ctx.R8 = ctx.R2;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The return address carries bit 0 set for Thumb state. The resume check after the call uses
    // the same address with that bit cleared.
    ctx.R14 = 0x080302f9u;
    Funcs.MakuhitaDojo_ReturnFalse(ctx);
    // If an unwind is in progress and cannot resume at this call site, the routine returns at once
    // without running its epilogue.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080302f8u))
    {
        return;
    }
    
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Shifting left by 24 keeps only the low byte of the helper's result, so only that byte
    // decides the branch.
    ctx.R0 <<= 24;
    uint __op_x_91 = ctx.R0;
    uint __op_y_91 = 0x00000000u;
    uint __result_91 = __op_x_91 - __op_y_91;
    ctx.Z = __result_91 == 0;
    ctx.C = __op_x_91 >= __op_y_91;
    ctx.V = (int)((__op_x_91 ^ __op_y_91) & (__op_x_91 ^ __result_91)) < 0;
    // The setup path runs only when that byte is zero. A nonzero byte goes to the else branch,
    // which returns 0.
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
        // R4 holds the address of the shared pointer and is reused for every later reload of it. A
        // zero pointer means the block does not exist yet.
        ctx.R4 = 0x0203b31cu;
        ctx.R0 = (uint)(Loads.Word(ctx.R4, 0xd104d104));
        uint __op_x_94 = ctx.R0;
        uint __op_y_94 = 0x00000000u;
        uint __result_94 = __op_x_94 - __op_y_94;
        ctx.Z = __result_94 == 0;
        ctx.C = __op_x_94 >= __op_y_94;
        ctx.V = (int)((__op_x_94 ^ __op_y_94) & (__op_x_94 ^ __result_94)) < 0;
        if (!ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            
            // Requests 0xd0 bytes with 8 as the second argument, then stores the returned pointer
            // into the shared slot. Later code then reloads the same value.
            uint __value_95 = 0x000000d0u;
            ctx.R0 = __value_95;
            uint __value_96 = 0x00000008u;
            ctx.N = (int)(__value_96) < 0;
            ctx.Z = __value_96 == 0;
            ctx.R1 = __value_96;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08030313u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030312u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32((ctx.R4), ctx.R0);
        }
        
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
        // Stores argument R5 at block+100 and stores the address of entry R5 at block+104. Entries
        // are 24 bytes wide and start at block+0x6c. The multiply by 24 is done as
        // ((R5<<1)+R5)<<3, so R5=2 gives ((4+2)<<3)=48, plus 0x6c gives block+156.
        ctx.R0 = (uint)(Loads.Word(ctx.R4, 0x00690069));
        Memory.Write32((ctx.R0 + (uint)100), ctx.R5);
        ctx.R1 = ctx.R5;
        ctx.R1 <<= 1;
        ctx.R1 += ctx.R5;
        ctx.R1 <<= 3;
        uint __value_103 = 0x0000006cu;
        ctx.R1 += __value_103;
        ctx.R1 = (uint)(ctx.R0 + ctx.R1);
        Memory.Write32((ctx.R0 + (uint)104), ctx.R1);
        uint __op_x_98 = ctx.R0;
        uint __op_y_98 = 0x0000006cu;
        uint __result_98 = __op_x_98 + __op_y_98;
        ctx.N = (int)__result_98 < 0;
        ctx.Z = __result_98 == 0;
        ctx.C = __result_98 < __op_x_98;
        ctx.V = (int)((__op_x_98 ^ __result_98) & (__op_y_98 ^ __result_98)) < 0;
        // Passes block+0x6c, the start of the entry array, to RestoreSavedWindows.
        ctx.R0 = __result_98;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803032bu;
        Funcs.RestoreSavedWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803032au))
        {
            return;
        }
        
        Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
        // Reloads the block pointer and the stored index and recomputes the same entry address,
        // because the call may have changed R0-R3.
        ctx.R1 = (uint)(Loads.Word(ctx.R4, 0x00500050));
        ctx.R2 = (uint)(Loads.Word(ctx.R1 + (uint)100, 0x18801880));
        ctx.R0 = ctx.R2;
        ctx.R0 <<= 1;
        ctx.R0 += ctx.R2;
        ctx.R0 <<= 3;
        ctx.R1 = (uint)(ctx.R1 + ctx.R0);
        ctx.R0 = 0x0000006cu;
        ctx.R1 = (uint)(ctx.R1 + ctx.R0);
        ctx.R0 = 0x080e0804u;
        // Copies 24 bytes from the ROM table at 0x080e0804 into the entry as two
        // load/store-multiple rounds of three words. Each round advances both pointers by 12.
        uint __ctx_r0_l1 = ctx.R0;
        uint __ctx_r0_offset_l1 = __ctx_r0_l1;
        ctx.R2 = Memory.Read32(__ctx_r0_offset_l1 + (uint)0, 0xc88cc88cu);
        ctx.R3 = Memory.Read32(__ctx_r0_offset_l1 + (uint)4, 0xc88cc88cu);
        ctx.R7 = Memory.Read32(__ctx_r0_offset_l1 + (uint)8, 0xc88cc88cu);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(__ctx_r0_offset_l1, 3);
        ctx.R0 = (uint)((__ctx_r0_l1 + 12) + 0);
        uint __ctx_r1_l0 = ctx.R1;
        uint __ctx_r1_offset_l0 = __ctx_r1_l0;
        Memory.Write32(__ctx_r1_offset_l0 + (uint)0, ctx.R2);
        Memory.Write32(__ctx_r1_offset_l0 + (uint)4, ctx.R3);
        Memory.Write32(__ctx_r1_offset_l0 + (uint)8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(__ctx_r1_offset_l0, 3);
        ctx.R1 = (uint)((__ctx_r1_l0 + 12) + 0);
        uint __ctx_r0_l2 = ctx.R0;
        uint __ctx_r0_offset_l2 = __ctx_r0_l2;
        ctx.R2 = Memory.Read32(__ctx_r0_offset_l2 + (uint)0, 0x68226822u);
        ctx.R3 = Memory.Read32(__ctx_r0_offset_l2 + (uint)4, 0x68226822u);
        ctx.R7 = Memory.Read32(__ctx_r0_offset_l2 + (uint)8, 0x68226822u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(__ctx_r0_offset_l2, 3);
        ctx.R0 = (uint)((__ctx_r0_l2 + 12) + 0);
        uint __ctx_r1_l1 = ctx.R1;
        uint __ctx_r1_offset_l1 = __ctx_r1_l1;
        Memory.Write32(__ctx_r1_offset_l1 + (uint)0, ctx.R2);
        Memory.Write32(__ctx_r1_offset_l1 + (uint)4, ctx.R3);
        Memory.Write32(__ctx_r1_offset_l1 + (uint)8, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(__ctx_r1_offset_l1, 3);
        ctx.R1 = (uint)((__ctx_r1_l1 + 12) + 0);
        // Links the entry back into the block by writing block+0xcc into offset 20 of the entry
        // whose address is held at block+104.
        ctx.R2 = (uint)(Loads.Word(ctx.R4, 0x1c101c10));
        ctx.R1 = (uint)(Loads.Word(ctx.R2 + (uint)104, 0x30cc30cc));
        ctx.R0 = ctx.R2;
        uint __value_101 = 0x000000ccu;
        ctx.R0 += __value_101;
        Memory.Write32((ctx.R1 + (uint)20), ctx.R0);
        uint __op_x_100 = ctx.R6;
        uint __op_y_100 = 0x00000000u;
        uint __result_100 = __op_x_100 - __op_y_100;
        ctx.N = (int)__result_100 < 0;
        ctx.Z = __result_100 == 0;
        ctx.C = __op_x_100 >= __op_y_100;
        ctx.V = (int)((__op_x_100 ^ __op_y_100) & (__op_x_100 ^ __result_100)) < 0;
        // Skips the next store when the second argument (kept in R6) is zero, so R6 is
        // dereferenced only when it is nonzero.
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 2);
            // Recomputes the entry address as block+0x74+index*24, which is offset 8 of the entry,
            // and stores there the word that R6 points to.
            ctx.R1 = (uint)(Loads.Word(ctx.R2 + (uint)100, 0x18401840));
            ctx.R0 = ctx.R1;
            ctx.R0 <<= 1;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 3;
            ctx.R1 = ctx.R2;
            uint __value_104 = 0x00000074u;
            ctx.R1 += __value_104;
            uint __op_x_104 = ctx.R1;
            uint __op_y_104 = ctx.R0;
            uint __result_104 = __op_x_104 + __op_y_104;
            ctx.N = (int)__result_104 < 0;
            ctx.Z = __result_104 == 0;
            ctx.C = __result_104 < __op_x_104;
            ctx.V = (int)((__op_x_104 ^ __result_104) & (__op_y_104 ^ __result_104)) < 0;
            ctx.R1 = __result_104;
            ctx.R0 = (uint)(Loads.Word(ctx.R6, 0x68206820));
            Memory.Write32((ctx.R1 + (uint)0), ctx.R0);
        }
        
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        // Calls sub_8012D08 with the entry pointer from block+104 and the third argument (kept in
        // R8).
        ctx.R0 = (uint)(Loads.Word(ctx.R4, 0x46414641));
        ctx.R0 = (uint)(Loads.Word(ctx.R0 + (uint)104, 0xf7e2f7e2));
        ctx.R1 = ctx.R8;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803036du;
        Funcs.sub_8012D08(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803036cu))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08030371u;
        // Called with whatever R0-R3 hold after the previous call, since nothing is set up for it
        // here.
        Funcs.ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030370u))
        {
            return;
        }
        
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        // Calls ShowWindows with the entry array at block+0x6c and 1 in both R1 and R2.
        ctx.R0 = (uint)(Loads.Word(ctx.R4, 0x21012101));
        uint __op_x_107 = ctx.R0;
        uint __op_y_107 = 0x0000006cu;
        uint __result_107 = __op_x_107 + __op_y_107;
        ctx.C = __result_107 < __op_x_107;
        ctx.V = (int)((__op_x_107 ^ __result_107) & (__op_y_107 ^ __result_107)) < 0;
        ctx.R0 = __result_107;
        ctx.R1 = 0x00000001u;
        uint __value_107 = 0x00000001u;
        ctx.N = (int)(__value_107) < 0;
        ctx.Z = __value_107 == 0;
        ctx.R2 = __value_107;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0803037du;
        Funcs.ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803037cu))
        {
            return;
        }
        
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        // R4 changes from the slot address to block+0x30 before the call, so it survives
        // sub_8030668 as a callee-saved register and serves as CreateMenuOnWindow's first
        // argument.
        ctx.R4 = (uint)(Loads.Word(ctx.R4, 0xf000f000));
        uint __op_x_108 = ctx.R4;
        uint __op_y_108 = 0x00000030u;
        uint __result_108 = __op_x_108 + __op_y_108;
        ctx.N = (int)__result_108 < 0;
        ctx.Z = __result_108 == 0;
        ctx.C = __result_108 < __op_x_108;
        ctx.V = (int)((__op_x_108 ^ __result_108) & (__op_y_108 ^ __result_108)) < 0;
        ctx.R4 = __result_108;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08030385u;
        Funcs.sub_8030668(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030384u))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // CreateMenuOnWindow receives block+0x30, the value sub_8030668 returned, the third
        // argument and the first argument. The last is copied with an add of zero that also sets
        // flags.
        ctx.R1 = ctx.R0;
        ctx.R0 = ctx.R4;
        ctx.R2 = ctx.R8;
        uint __op_x_105 = ctx.R5;
        uint __op_y_105 = 0x00000000u;
        uint __result_105 = __op_x_105 + __op_y_105;
        ctx.N = (int)__result_105 < 0;
        ctx.Z = __result_105 == 0;
        ctx.C = __result_105 < __op_x_105;
        ctx.V = (int)((__op_x_105 ^ __result_105) & (__op_y_105 ^ __result_105)) < 0;
        ctx.R3 = __result_105;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08030391u;
        Funcs.CreateMenuOnWindow(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030390u))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08030395u;
        // The same two calls, sub_80304C8 and then the course-list draw, also follow a nonzero
        // cursor update in sub_80303AC.
        Funcs.sub_80304C8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030394u))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08030399u;
        Funcs.MakuhitaDojo_DrawCourseList(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08030398u))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        uint __value_109 = 0x00000001u;
        ctx.N = (int)(__value_109) < 0;
        ctx.Z = __value_109 == 0;
        ctx.R0 = __value_109;
    }
    else
    {
        // Path taken when the first helper's low byte is nonzero: nothing is allocated or drawn,
        // and the result is 0.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        
        uint __value_92 = 0x00000000u;
        ctx.N = (int)(__value_92) < 0;
        ctx.Z = __value_92 == 0;
        ctx.R0 = __value_92;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    
    // Pops in reverse of the push: first the saved R8 through R3, then R4-R7, then the return
    // address into R1. SP rises by 24 in total.
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
    uint __ctx_r13_l0 = ctx.R13;
    uint __ctx_r13_offset_l0 = __ctx_r13_l0;
    ctx.R3 = Memory.Read32(__ctx_r13_offset_l0 + (uint)0, 0xbcf0bcf0u);
    ctx.R13 += 4;
    ctx.R8 = ctx.R3;
    uint __ctx_r13_l1 = ctx.R13;
    uint __ctx_r13_offset_l1 = __ctx_r13_l1;
    ctx.R4 = Memory.Read32(__ctx_r13_offset_l1 + (uint)0, 0x47084708u);
    ctx.R5 = Memory.Read32(__ctx_r13_offset_l1 + (uint)4, 0x47084708u);
    ctx.R6 = Memory.Read32(__ctx_r13_offset_l1 + (uint)8, 0x47084708u);
    ctx.R7 = Memory.Read32(__ctx_r13_offset_l1 + (uint)12, 0x47084708u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(__ctx_r13_offset_l1, 4);
    ctx.R13 = (uint)(ctx.R13 + 16);
    uint __ctx_r13_l2 = ctx.R13;
    uint __ctx_r13_offset_l2 = __ctx_r13_l2;
    ctx.R1 = Memory.Read32(__ctx_r13_offset_l2 + (uint)0, 0xb31cb31cu);
    ctx.R13 += 4;
    var __target_99 = ctx.R1;
    // A target equal to the caller's return address is a plain return. Any other target is first
    // range-checked and then dispatched indirectly.
    Scheduler.Cycles += CPUTiming.JumpCycles(__target_99, (__target_99 & 1) != 0);
    if ((__target_99 & ~(uint)1) != __returnAddress)
    {
        // The unsigned subtraction tests for a target inside this routine's own body, from
        // 0x080302ea up to 0x080303ac. For example, 0x08030300 gives 0x16, which is below 0xC2, so
        // it throws. Any address below the start wraps to a large value and passes through.
        if ((__target_99 & ~(uint)1) - 0x080302eau < 0xC2u) throw Recomp.JumpError("sub_80302E8", 0x080303a2u, __target_99);
        Recomp.IndirectJump(ctx, __target_99);
    } }
        /// <summary>
        /// Takes a flag in R0 and returns a code in R0: 0 for the idle or no-change cases, 1 after
        /// a redraw, 2 or 3 after the two handled key results. Only R4 and LR are saved.
        /// </summary>
        public static void sub_80303AC(RecompContext ctx) { uint __returnAddress = ctx.R14 & 0xfffffffeu;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint __temp_24 = ctx.R13 - 8;
    Memory.Write32(__temp_24 + (uint)0, ctx.R4);
    Memory.Write32(__temp_24 + (uint)4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(__temp_24, 2);
    ctx.R13 = ctx.R13 - 8;
    // Only the low byte of R0 decides the branch: a nonzero byte processes input, a zero byte goes
    // to sub_8013660.
    ctx.R0 <<= 24;
    uint __value_24 = ctx.R0;
    ctx.Z = __value_24 == 0;
    if (!ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        // Passes the menu at block+0x30 to GetKeyPress. R4 keeps the slot address for the later
        // reload.
        ctx.R4 = 0x0203b31cu;
        ctx.R0 = (uint)(Loads.Word(ctx.R4, 0xf7e2f7e2));
        uint __op_x_112 = ctx.R0;
        uint __op_y_112 = 0x00000030u;
        uint __result_112 = __op_x_112 + __op_y_112;
        ctx.N = (int)__result_112 < 0;
        ctx.Z = __result_112 == 0;
        ctx.C = __result_112 < __op_x_112;
        ctx.V = (int)((__op_x_112 ^ __result_112) & (__op_y_112 ^ __result_112)) < 0;
        ctx.R0 = __result_112;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080303d3u;
        Funcs.GetKeyPress(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080303d2u))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // A GetKeyPress result of exactly 1 plays sound effect 0 and returns 3.
        uint __op_x_113 = ctx.R0;
        uint __op_y_113 = 0x00000001u;
        uint __result_113 = __op_x_113 - __op_y_113;
        ctx.Z = __result_113 == 0;
        ctx.C = __op_x_113 >= __op_y_113;
        ctx.V = (int)((__op_x_113 ^ __op_y_113) & (__op_x_113 ^ __result_113)) < 0;
        if (ctx.Z)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint __value_112 = 0x00000000u;
            ctx.N = (int)(__value_112) < 0;
            ctx.Z = __value_112 == 0;
            ctx.R0 = __value_112;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080303efu;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080303eeu))
            {
                return;
            }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            
            uint __value_117 = 0x00000003u;
            ctx.N = (int)(__value_117) < 0;
            ctx.Z = __value_117 == 0;
            ctx.R0 = __value_117;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            
            // A result of 2 plays sound effect 1 and returns 2. Any other value goes to the cursor
            // update.
            uint __value_115 = ctx.R0;
            uint __op_x_116 = __value_115;
            uint __op_y_116 = 0x00000002u;
            uint __result_116 = __op_x_116 - __op_y_116;
            ctx.Z = __result_116 == 0;
            ctx.C = __op_x_116 >= __op_y_116;
            ctx.V = (int)((__op_x_116 ^ __op_y_116) & (__op_x_116 ^ __result_116)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Calls MenuCursorUpdate with block+0x30 and 1.
                ctx.R0 = (uint)(Loads.Word(ctx.R4, 0x21012101));
                uint __op_x_117 = ctx.R0;
                uint __op_y_117 = 0x00000030u;
                uint __result_117 = __op_x_117 + __op_y_117;
                ctx.C = __result_117 < __op_x_117;
                ctx.V = (int)((__op_x_117 ^ __result_117) & (__op_y_117 ^ __result_117)) < 0;
                ctx.R0 = __result_117;
                uint __value_118 = 0x00000001u;
                ctx.N = (int)(__value_118) < 0;
                ctx.Z = __value_118 == 0;
                ctx.R1 = __value_118;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080303fdu;
                Funcs.MenuCursorUpdate(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080303fcu))
                {
                    return;
                }
                
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A nonzero low byte from the cursor update redraws through sub_80304C8 and the
                // course list, then returns 1.
                ctx.R0 <<= 24;
                uint __op_x_119 = ctx.R0;
                uint __op_y_119 = 0x00000000u;
                uint __result_119 = __op_x_119 - __op_y_119;
                ctx.N = (int)__result_119 < 0;
                ctx.Z = __result_119 == 0;
                ctx.C = __op_x_119 >= __op_y_119;
                ctx.V = (int)((__op_x_119 ^ __op_y_119) & (__op_x_119 ^ __result_119)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803040bu;
                    Funcs.sub_80304C8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803040au))
                    {
                        return;
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803040fu;
                    Funcs.MakuhitaDojo_DrawCourseList(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803040eu))
                    {
                        return;
                    }
                    
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint __value_121 = 0x00000001u;
                    ctx.N = (int)(__value_121) < 0;
                    ctx.Z = __value_121 == 0;
                    ctx.R0 = __value_121;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    
                    // The cursor did not report a change, so nothing is redrawn and the result is
                    // 0.
                    uint __value_120 = 0x00000000u;
                    ctx.N = (int)(__value_120) < 0;
                    ctx.Z = __value_120 == 0;
                    ctx.R0 = __value_120;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                
                // Reached when GetKeyPress returned 2.
                uint __value_114 = 0x00000001u;
                ctx.N = (int)(__value_114) < 0;
                ctx.Z = __value_114 == 0;
                ctx.R0 = __value_114;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080303e1u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080303e0u))
                {
                    return;
                }
                
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                
                uint __value_116 = 0x00000002u;
                ctx.N = (int)(__value_116) < 0;
                ctx.Z = __value_116 == 0;
                ctx.R0 = __value_116;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
    else
    {
        // The flag's low byte was zero: the routine hands block+0x30 to sub_8013660 and returns 0
        // without reading input.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        ctx.R0 = 0x0203b31cu;
        ctx.R0 = (uint)(Loads.Word(ctx.R0, 0xf7e3f7e3));
        uint __op_x_110 = ctx.R0;
        uint __op_y_110 = 0x00000030u;
        uint __result_110 = __op_x_110 + __op_y_110;
        ctx.N = (int)__result_110 < 0;
        ctx.Z = __result_110 == 0;
        ctx.C = __result_110 < __op_x_110;
        ctx.V = (int)((__op_x_110 ^ __result_110) & (__op_y_110 ^ __result_110)) < 0;
        ctx.R0 = __result_110;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x080303bfu;
        Funcs.sub_8013660(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080303beu))
        {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        
        uint __value_111 = 0x00000000u;
        ctx.N = (int)(__value_111) < 0;
        ctx.Z = __value_111 == 0;
        ctx.R0 = __value_111;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    
    // Pops R4 and then the return address into R1, matching the two-word push at entry.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
    uint __ctx_r13_l0 = ctx.R13;
    uint __ctx_r13_offset_l0 = __ctx_r13_l0;
    ctx.R4 = Memory.Read32(__ctx_r13_offset_l0 + (uint)0, 0x47084708u);
    ctx.R13 += 4;
    uint __ctx_r13_l1 = ctx.R13;
    uint __ctx_r13_offset_l1 = __ctx_r13_l1;
    ctx.R1 = Memory.Read32(__ctx_r13_offset_l1 + (uint)0, 0x00000000u);
    ctx.R13 += 4;
    var __target_100 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(__target_100, (__target_100 & 1) != 0);
    if ((__target_100 & ~(uint)1) != __returnAddress)
    {
        // Throws for a target inside this routine, from 0x080303ae up to 0x08030416. Any other
        // address that is not the caller's return address goes to IndirectJump.
        if ((__target_100 & ~(uint)1) - 0x080303aeu < 0x68u) throw Recomp.JumpError("sub_80303AC", 0x08030414u, __target_100);
        Recomp.IndirectJump(ctx, __target_100);
    } }
        /// <summary>
        /// A leaf routine with no stack frame. It returns in R0 the signed halfword at block +
        /// 2*(h4c*h4e + h48), where hN is the signed halfword at block+N. For example, h4c=3, h4e=2
        /// and h48=1 give 3*2+1=7, so it reads block+14.
        /// </summary>
        public static void sub_8030418(RecompContext ctx) { uint __returnAddress = ctx.R14 & 0xfffffffeu;
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 1, 5, 2, 5); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    ctx.R0 = 0x0203b31cu;
    ctx.R2 = (uint)(Loads.Word(ctx.R0, 0x304e304e));
    ctx.R0 = ctx.R2;
    uint __value_122 = 0x0000004eu;
    ctx.R0 += __value_122;
    ctx.R3 = 0x00000000u;
    // Register-offset halfword loads are used with R3 set to zero, so the address is just R0. Each
    // value is sign-extended to 32 bits.
    ctx.R1 = (uint)(Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x23002300));
    ctx.R0 -= 2;
    ctx.R3 = 0x00000000u;
    ctx.R0 = (uint)(Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x1c111c11));
    // Multiply timing depends on the value of the multiplier operand. The low 32 bits of the
    // product are the same whether the operands are treated as signed or unsigned.
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
    uint __op_x_121 = ctx.R1;
    uint __op_y_121 = ctx.R0;
    uint __result_121 = __op_x_121 * __op_y_121;
    ctx.R0 = __result_121;
    ctx.R1 = ctx.R2;
    ctx.R1 += 0x48;
    ctx.R3 = 0x00000000u;
    ctx.R1 = (uint)(Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x00400040));
    ctx.R0 += ctx.R1;
    // The doubling turns the element index into a byte offset, because the elements are two bytes
    // wide.
    ctx.R0 <<= 1;
    uint __op_x_126 = ctx.R2;
    uint __op_y_126 = ctx.R0;
    uint __result_126 = __op_x_126 + __op_y_126;
    ctx.C = __result_126 < __op_x_126;
    ctx.V = (int)((__op_x_126 ^ __result_126) & (__op_y_126 ^ __result_126)) < 0;
    ctx.R0 = __result_126;
    uint __value_123 = 0x00000000u;
    ctx.N = (int)(__value_123) < 0;
    ctx.Z = __value_123 == 0;
    ctx.R1 = __value_123;
    ctx.R0 = (uint)(Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xb31cb31c));
    uint __ctx_r14_l0 = ctx.R14;
    // R14 was never overwritten, so it is used directly as the return target. The same own-range
    // check then covers 0x0803041a up to 0x08030444.
    Scheduler.Cycles += CPUTiming.JumpCycles(__ctx_r14_l0, (__ctx_r14_l0 & 1) != 0);
    if ((__ctx_r14_l0 & ~(uint)1) != __returnAddress)
    {
        if ((__ctx_r14_l0 & ~(uint)1) - 0x0803041au < 0x2au) throw Recomp.JumpError("sub_8030418", 0x0803043eu, __ctx_r14_l0);
        Recomp.IndirectJump(ctx, __ctx_r14_l0);
    } }
    }
}
