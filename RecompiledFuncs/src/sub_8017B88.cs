/*
 * Two routines run on a shared RecompContext register file with R0–R14 and N, Z, C, V flags. Each
 * one saves R4 and R14 on the emulated stack, then calls sub_801CA08 with a fixed argument. It
 * branches on the value that call chain leaves in R0 to one of several call sequences, several of
 * which end by passing a small constant to UpdateKangaskhanStorageState. Every fetch and jump adds
 * its cost to Scheduler.Cycles, and after each nested call the code checks Recomp.IsUnwinding and
 * leaves early unless TryResumeAt accepts the resume address. Both routines end in a shared exit
 * block that pops the saved registers and either returns or hands an unexpected target to
 * Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using LibRecomp;

using AGBModern;

public static partial class Funcs {
public static partial class Original {

// -------------------------
// Function: sub_8017B88
// -------------------------
public static void sub_8017B88(RecompContext ctx) {
            // ret is the caller's return address with bit 0 cleared; the exit block compares the
            // popped target against it to tell a plain return from any other jump.
            uint ret = ctx.R14 & ~1u;

    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    // Pending events are handled only here, on entry before the frame is built, once the cycle
    // count has reached Scheduler.NextEvent.
    if(Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    // Pushes a pair: R4 goes to R13-8 and R14 to R13-4, then R13 drops by 8. The exit block pops
    // in the same order, so the saved R14 comes back in R0.
    uint tmp = ctx.R13;
    uint addr = (uint)((tmp-8));
    Memory.Write32(addr, ctx.R4);
    Memory.Write32(((uint)((addr+4))), ctx.R14);
    // The cost from SequentialSaving for the two consecutive stores at addr is taken back off the
    // cycle count.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);;
    ctx.R13 = ((uint)((tmp-8)));

    // Argument 1 for sub_801CA08; N and Z are set as for a flag-setting move, so Z ends false.
    ctx.R0 = (uint)((1));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
    
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 is loaded with the resume address plus one (bit 0 set); TryResumeAt below receives the
    // same address with bit 0 clear.
    ctx.R14 = (uint)(134314897U);

            Funcs.sub_801CA08(ctx);
        // During an unwind that cannot resume here, the method returns at once without popping its
        // frame, so R13 stays 8 below its entry value.
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314896U)) {
            return;
        }
    
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_1 = (uint)(ctx.R0);
            uint var_imm_1 = (uint)((2));
            // Compare R0 with 2. For example, R0 = 2 gives result 0 and sets Z, which jumps to
            // local_case2.
            uint result_1 = (uint)((var_R0_1 - var_imm_1));
            ctx.N = (int)result_1 < 0;
            ctx.Z = result_1 == 0;
            ctx.C = var_R0_1 >= var_imm_1;
            ctx.V = (((var_R0_1 ^ var_imm_1) & (var_R0_1 ^ result_1)) >> 31) != 0;;
    if(ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto local_case2;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_2 = (uint)(ctx.R0);
            uint var_imm_2 = (uint)((2));
            uint result_2 = (uint)((var_R0_2 - var_imm_2));
            // Only Z and C are refreshed, which is all the unsigned test below reads. R0 = 3 gives
            // 1 with C true and Z false, so it takes the R0 > 2 path; R0 = 1 gives 0xFFFFFFFF with
            // C false, so it takes the else branch.
            ctx.Z = result_2 == 0;
            ctx.C = var_R0_2 >= var_imm_2;;
    if(ctx.C && !ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        // Here R0 is 0 or 1: 1 jumps to local_case1, and 0 exits without further calls.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_3 = (uint)(ctx.R0);
            uint var_imm_3 = (uint)((1));
            uint result_3 = (uint)((var_R0_3 - var_imm_3));
            ctx.N = (int)result_3 < 0;
            ctx.Z = result_3 == 0;
            ctx.C = var_R0_3 >= var_imm_3;
            ctx.V = (((var_R0_3 ^ var_imm_3) & (var_R0_3 ^ result_3)) >> 31) != 0;;
        if(ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_case1;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto local_exit;
    }
        // Here R0 is above 2: 3 continues to the sub_801CFB8 sequence, 4 jumps to local_case4, and
        // any larger value exits.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_R0_4 = (uint)(ctx.R0);
            uint var_imm_4 = (uint)((3));
            uint result_4 = (uint)((var_R0_4 - var_imm_4));
            ctx.N = (int)result_4 < 0;
            ctx.Z = result_4 == 0;
            ctx.C = var_R0_4 >= var_imm_4;
            ctx.V = (((var_R0_4 ^ var_imm_4) & (var_R0_4 ^ result_4)) >> 31) != 0;
        if(ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_R0_5 = (uint)(ctx.R0);
            uint var_imm_5 = (uint)((4));
            uint result_5 = (uint)((var_R0_5 - var_imm_5));
            ctx.N = (int)result_5 < 0;
            ctx.Z = result_5 == 0;
            ctx.C = var_R0_5 >= var_imm_5;
            ctx.V = (((var_R0_5 ^ var_imm_5) & (var_R0_5 ^ result_5)) >> 31) != 0;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto local_case4;
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto local_exit;
            }
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R0 == 3 path: calls sub_801CFB8 and tests its result for zero.
    ctx.R14 = (uint)(134314925U);

            Funcs.sub_801CFB8(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314924U)) {
                return;
            }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint var_R0_6 = (uint)(ctx.R0);
            uint var_imm_6 = (uint)((0));
            uint result_6 = (uint)((var_R0_6 - var_imm_6));
            ctx.N = (int)result_6 < 0;
            ctx.Z = result_6 == 0;
            ctx.C = var_R0_6 >= var_imm_6;
            ctx.V = (((var_R0_6 ^ var_imm_6) & (var_R0_6 ^ result_6)) >> 31) != 0;;
        // A zero result from sub_801CFB8 falls to the sub_801CB24 sequence below. Any other value
        // passes 28 to UpdateKangaskhanStorageState and exits.
        if(ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((28));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134314935U);

            Funcs.UpdateKangaskhanStorageState(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314934U)) {
                    return;
                }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_exit;
        }
        // The same steps as local_case4, except that the state value passed at the end is 25
        // instead of 26.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (uint)(134314941U);

            Funcs.sub_801CB24(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314940U)) {
                return;
            }
        
        // R4 is given a fixed value here and used as the first argument of each Loads.Word that
        // follows, including after ItemIdToItem returns.
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
            ctx.R4 = 33796616U;
            ctx.R1 = Loads.Word(ctx.R4, 1747019809U);
            // Stores the low byte of sub_801CB24's R0 result at offset 20 of the first loaded
            // word.
            Memory.Write8((uint)(((uint)(ctx.R1+20))), (byte)(ctx.R0))
            ;;
            ctx.R1 = Loads.Word(ctx.R4, 806105100U);
            // ItemIdToItem gets R0 = second loaded word + 12, R1 = the byte at offset 20 of that
            // same second word (R1 was reloaded above), and R2 = 0.
            ctx.R0 = ctx.R1;;
            uint var_R0_7 = (uint)(ctx.R0);
            uint var_imm_7 = (uint)((12));
            uint result_7 = (uint)((var_R0_7 + var_imm_7));
            // The add updates C and V only; N and Z are then set from the move of 0 into R2.
            ctx.C = result_7 < var_R0_7;
            ctx.V = (((var_R0_7 ^ result_7) & (var_imm_7 ^ result_7)) >> 31) != 0;
            ctx.R0 = result_7;
            ctx.R1 = Memory.Read8((uint)(((uint)(ctx.R1+20))), 4034457720);;
            ctx.R2 = (uint)((0));
        ctx.N = (int)ctx.R2 < 0;
        ctx.Z = ctx.R2 == 0;;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134314961U);

            Funcs.ItemIdToItem(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314960U)) {
                    return;
                }
            
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            // After ItemIdToItem, byte 1 is written at offset 13 of a third word loaded through
            // R4.
            ctx.R1 = Loads.Word(ctx.R4, 1934127944U);
            ctx.R0 = (uint)((1));
            Memory.Write8((uint)(((uint)(ctx.R1+13))), (byte)(ctx.R0))
            ;;
            ctx.R0 = (uint)((25));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134314973U);

            Funcs.UpdateKangaskhanStorageState(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314972U)) {
                    return;
                }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_exit;
    // R0 == 4: calls sub_801CB24, does the same byte store and ItemIdToItem call as the R0 == 3
    // zero-result path, then passes 26 to UpdateKangaskhanStorageState.
    local_case4:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (uint)(134314985U);

            Funcs.sub_801CB24(ctx);
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134314984U)) {
            return;
        }
    
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
        ctx.R4 = 33796616U;
        ctx.R1 = Loads.Word(ctx.R4, 1747019809U);
        Memory.Write8((uint)(((uint)(ctx.R1+20))), (byte)(ctx.R0))
        ;;
        ctx.R1 = Loads.Word(ctx.R4, 806105100U);
        ctx.R0 = ctx.R1;;
        uint var_R0_8 = (uint)(ctx.R0);
        uint var_imm_8 = (uint)((12));
        uint result_8 = (uint)((var_R0_8 + var_imm_8));
        ctx.C = result_8 < var_R0_8;
        ctx.V = (((var_R0_8 ^ result_8) & (var_imm_8 ^ result_8)) >> 31) != 0;
        ctx.R0 = result_8;
        ctx.R1 = Memory.Read8((uint)(((uint)(ctx.R1+20))), 4034457720);;
        ctx.R2 = (uint)((0));
        ctx.N = (int)ctx.R2 < 0;
        ctx.Z = ctx.R2 == 0;;
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = (uint)(134315005U);

        Funcs.ItemIdToItem(ctx);
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315004U)) {
            return;
        }
    
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
        ctx.R1 = Loads.Word(ctx.R4, 1934127944U);
        ctx.R0 = (uint)((1));
        Memory.Write8((uint)(((uint)(ctx.R1+13))), (byte)(ctx.R0))
        ;;
        ctx.R0 = (uint)((26));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = (uint)(134315017U);

        Funcs.UpdateKangaskhanStorageState(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315016U)) {
                return;
            }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto local_exit;
    // R0 == 2: calls sub_801CBB8, then passes 1 to UpdateKangaskhanStorageState.
    local_case2:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (uint)(134315029U);

        Funcs.sub_801CBB8(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315028U)) {
                    return;
                }
    
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((1));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134315035U);

            Funcs.UpdateKangaskhanStorageState(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315034U)) {
                    return;
                }
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_exit;
    // R0 == 1: calls sub_801AD34 with argument 0, then falls straight into local_exit.
    local_case1:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((0));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134315043U);

            Funcs.sub_801AD34(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315042U)) {
                    return;
                }
    // Every path that is not cut short by an unwind reaches here with R13 still 8 below its entry
    // value.
    local_exit:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            uint pop_tmp = ctx.R13;
            uint pop_addr = pop_tmp;;
            // Pops the saved R4, then the saved R14 into R0; R13 ends 8 higher, back at its entry
            // value.
            ctx.R4 = Memory.Read32(pop_addr, 1191200512);;
            ctx.R13 = ((uint)(pop_tmp + 4));
            
            uint pop_tmp_2 = ctx.R13;
            uint pop_addr_2 = pop_tmp_2;;
            ctx.R0 = Memory.Read32(pop_addr_2, 3037771024);
            ctx.R13 = ((uint)(pop_tmp_2 + 4));;
        // JumpCycles receives bit 0 of the target as its flag argument.
        uint jump_target_8017C88 = ctx.R0;Scheduler.Cycles += CPUTiming.JumpCycles(jump_target_8017C88, (jump_target_8017C88 & 1) != 0);

        // A target equal to ret is a normal return, and the method simply ends.
        if ((jump_target_8017C88 & ~1u) != ret) {
            // Unsigned subtraction makes targets below 134314890 wrap to large values. Only
            // targets inside [134314890, 134314890 + 0x9E) throw JumpError; for example, 134314900
            // gives 10 < 158 and throws. Every other target goes to IndirectJump.
            if ((jump_target_8017C88 & ~1u) - 134314890 >= 0x9E) {
                Recomp.IndirectJump(ctx, jump_target_8017C88);
            } else {
                throw Recomp.JumpError("sub_8017B88", 134315046U, jump_target_8017C88);
            }
        }
}

// -------------------------
// Function: sub_8017C28
// -------------------------
public static void sub_8017C28(RecompContext ctx) {
            // Same prologue and exit pattern as sub_8017B88, with R0's value after three calls
            // selecting the branch.
            uint ret = ctx.R14 & ~1u;

    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    if(Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint tmp = ctx.R13;
    uint addr = (uint)((tmp-8));
    Memory.Write32(addr, ctx.R4);
    Memory.Write32(((uint)((addr+4))), ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);;
    ctx.R13 = ((uint)((tmp-8)));

    // Argument 0 for sub_801CA08, where sub_8017B88 passes 1.
    ctx.R0 = (uint)((0));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
    
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (uint)(134315057U);

            Funcs.sub_801CA08(ctx);
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315056U)) {
            return;
        }
    
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
        // R4 is set once and is not reloaded after later calls. local_case3 still reads through it
        // after three nested calls.
        ctx.R4 = 33796616U;
        ctx.R0 = Loads.Word(ctx.R4, 4160485371);;
        // sub_8012FD8 receives the loaded word plus 88. The same word is read again below and
        // offset by 168 for sub_8013BBC.
        uint var_R0_5 = (uint)(ctx.R0);
        uint var_imm_5 = (uint)((88));
        uint result_5 = (uint)((var_R0_5 + var_imm_5));
        ctx.N = (int)result_5 < 0;
        ctx.Z = result_5 == 0;
        ctx.C = result_5 < var_R0_5;
        ctx.V = (((var_R0_5 ^ result_5) & (var_imm_5 ^ result_5)) >> 31) != 0;
        ctx.R0 = result_5;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = (uint)(134315067U);

        Funcs.sub_8012FD8(ctx);
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315066U)) {
            return;
        }
    
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4, 4160485371);;
        uint var_R0_6 = (uint)(ctx.R0);
        uint var_imm_6 = (uint)((168));
        uint result_6 = (uint)((var_R0_6 + var_imm_6));
        ctx.N = (int)result_6 < 0;
        ctx.Z = result_6 == 0;
        ctx.C = result_6 < var_R0_6;
        ctx.V = (((var_R0_6 ^ result_6) & (var_imm_6 ^ result_6)) >> 31) != 0;
        ctx.R0 = result_6;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = (uint)(134315075U);

        Funcs.sub_8013BBC(ctx);
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315074U)) {
            return;
        }
    
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_7 = (uint)(ctx.R0);
            uint var_imm_7 = (uint)((1));
            uint result_7 = (uint)((var_R0_7 - var_imm_7));
            ctx.N = (int)result_7 < 0;
            ctx.Z = result_7 == 0;
            ctx.C = var_R0_7 >= var_imm_7;
            ctx.V = (((var_R0_7 ^ var_imm_7) & (var_R0_7 ^ result_7)) >> 31) != 0;;
    // R0 == 1 calls sub_8017598 and then exits.
    if(ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_8 = (uint)(ctx.R0);
            uint var_imm_8 = (uint)((1));
            uint result_8 = (uint)((var_R0_8 - var_imm_8));
            ctx.N = (int)result_8 < 0;
            ctx.Z = result_8 == 0;
            ctx.C = var_R0_8 >= var_imm_8;
            ctx.V = (((var_R0_8 ^ var_imm_8) & (var_R0_8 ^ result_8)) >> 31) != 0;;
        // Repeats the compare with 1; C false means R0 is unsigned below 1, that is 0, which
        // exits.
        if(!ctx.C) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_exit;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_9 = (uint)(ctx.R0);
            uint var_imm_9 = (uint)((2));
            uint result_9 = (uint)((var_R0_9 - var_imm_9));
            ctx.Z = result_9 == 0;
            ctx.C = var_R0_9 >= var_imm_9;
            ctx.V = (((var_R0_9 ^ var_imm_9) & (var_R0_9 ^ result_9)) >> 31) != 0;;
        // R0 == 2 jumps to local_case2, R0 == 3 to local_case3, and any other value exits.
        if(ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_case2;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint var_R0_10 = (uint)(ctx.R0);
        uint var_imm_10 = (uint)((3));
        uint result_10 = (uint)((var_R0_10 - var_imm_10));
        ctx.N = (int)result_10 < 0;
        ctx.Z = result_10 == 0;
        ctx.C = var_R0_10 >= var_imm_10;
        ctx.V = (((var_R0_10 ^ var_imm_10) & (var_R0_10 ^ result_10)) >> 31) != 0;
        if(ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto local_case3;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto local_exit;
    }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (uint)(134315101U);

        Funcs.sub_8017598(ctx);
        if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315100U)) {
            return;
        }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto local_exit;
    local_case3:
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
        // R0 is a word loaded through R4, and R1 is read by Loads.Word from R0 + 168. R1's low
        // byte is stored at R0 + 13, then 27 is passed to UpdateKangaskhanStorageState.
        ctx.R0 = Loads.Word(ctx.R4, 833106344);;
        ctx.R1 = ctx.R0;;
        uint var_R1_11 = (uint)(ctx.R1);
        uint var_imm_11 = (uint)((168));
        uint result_11 = (uint)((var_R1_11 + var_imm_11));
        ctx.C = result_11 < var_R1_11;
        ctx.V = (((var_R1_11 ^ result_11) & (var_imm_11 ^ result_11)) >> 31) != 0;
        ctx.R1 = result_11;
        ctx.R1 = Loads.Word(ctx.R1, 538648603);;
        Memory.Write8((uint)(((uint)(ctx.R0+13))), (byte)(ctx.R1))
        ;;
        ctx.R0 = (uint)((27));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = (uint)(134315119U);

        Funcs.UpdateKangaskhanStorageState(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315118U)) {
                return;
            }
        
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto local_exit;
    // R0 == 2: passes 23 to UpdateKangaskhanStorageState, then falls into local_exit.
    local_case2:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((23));
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;;
            
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(134315127U);

            Funcs.UpdateKangaskhanStorageState(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134315126U)) {
                    return;
                }
    // Pops R4 and the saved R14 exactly as in sub_8017B88, restoring R13 to its entry value.
    local_exit:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            uint pop_tmp = ctx.R13;
            uint pop_addr = pop_tmp;;
            ctx.R4 = Memory.Read32(pop_addr, 1191200512);;
            ctx.R13 = ((uint)(pop_tmp + 4));
            
            uint pop_tmp_2 = ctx.R13;
            uint pop_addr_2 = pop_tmp_2;;
            ctx.R0 = Memory.Read32(pop_addr_2, 3037771024);
            ctx.R13 = ((uint)(pop_tmp_2 + 4));;
        uint jump_target_8017CDC = ctx.R0;Scheduler.Cycles += CPUTiming.JumpCycles(jump_target_8017CDC, (jump_target_8017CDC & 1) != 0);

        if ((jump_target_8017CDC & ~1u) != ret) {
            // Same range check with base 134315050 and width 0x52 (82). For example, 134315060
            // gives 10 and throws, while a target below the base wraps and goes to IndirectJump.
            if ((jump_target_8017CDC & ~1u) - 134315050 >= 0x52) {
                Recomp.IndirectJump(ctx, jump_target_8017CDC);
            } else {
                throw Recomp.JumpError("sub_8017C28", 134315130U, jump_target_8017CDC);
            }
        }
}

}
}
