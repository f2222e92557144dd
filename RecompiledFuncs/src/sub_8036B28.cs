/*
 * Runs one step of a state dispatcher in emulated Thumb code. It reads a state word through the
 * global pointer at address 33796952 and leaves at once when the state is above 18; otherwise it
 * jumps through a word table in ROM to one of thirteen targets inside the method, one of which is
 * the exit. The handlers set up registers and stack arguments for calls such as
 * CreateMenuDialogueBoxAndPortrait, CreateDialogueBoxAndPortrait, SetMenuItems and BufferItemName,
 * and one handler clears and recomputes fields of the pointed-to structure between stopping and
 * starting background music. All guest state lives in ctx and in guest memory, and each block adds
 * its fetch cost to Scheduler.Cycles. Every path ends at L_083514AC, which undoes the prologue's
 * frame and returns through the saved link register.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

#pragma warning disable CS0162 // Unreachable code

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes all inputs and outputs through ctx. R5 holds the global address 33796952 for the
        /// handlers that read the shared pointer again, except the handler at L_08035510, which
        /// overwrites R5 with an offset.
        /// </summary>
        public static void sub_8036B28(RecompContext ctx) {
        uint id;
        // The caller's return address with the Thumb bit cleared. The epilogue compares the popped
        // PC against it to choose between a plain C# return and an emulated jump.
        uint old_lr = ctx.R14 & ~1u;
        // Events are serviced only here at entry. The cycle costs added further down are not
        // checked against NextEvent again inside this method.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
        id = ctx.R13;
        // Stores R4, R5 and LR in ascending order below the current stack pointer, as a
        // three-register push would. The epilogue reads them back from the same slots.
        Write32(id - 12, ctx.R4);
        Write32(id - 8, ctx.R5);
        Write32(id - 4, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(id - 12, 3);
    // There are two separate decrements: 12 bytes for the saved registers and a 24-byte frame. In
    // the frame, offsets 0 to 16 hold outgoing stack arguments and offset 20 holds a local word.
    ctx.R13 = ctx.R13 - 12;
    ctx.R13 = ctx.R13 - 24;
    // R1 holds the address of a global pointer. R0 becomes that pointer and then the word it
    // points to, which is the state value tested below.
    ctx.R1 = 33796952;
    ctx.R0 = Loads.Word(ctx.R1, 470621197);
    ctx.R0 = Loads.Word(ctx.R0, 672278546);
    // R5 keeps this address across later calls. This method saves R5 in its prologue and restores
    // it in its epilogue, as a callee-saved register.
    ctx.R5 = ctx.R1;
    {
        // Compares the state with 18 using Thumb CMP flags, where C means no borrow. A state of 19
        // gives C set and Z clear, so the branch below goes to the epilogue. A state of 18 gives Z
        // set, and 0 gives both C and Z set; both of these dispatch.
        uint rn = ctx.R0;
        uint op2 = 18;
        uint result = rn - op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = rn >= op2;
        ctx.V = (int)((rn ^ op2) & (rn ^ result)) < 0;
    }
    // The exit is taken only when the state is unsigned above 18, so the table load below never
    // uses an index past 18.
    if (!ctx.C || ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
    // Scales the state to a word offset into the table at 134441804. For example, state 3 reads
    // the entry at 134441816.
    ctx.R0 = ctx.R0 << 2;
    ctx.R1 = 134441804;
    {
        uint op1 = ctx.R0;
        uint op2 = ctx.R1;
        uint result = op1 + op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R0 = result;
    }
    ctx.R0 = Loads.Word(ctx.R0, 3008934744);
    uint HANDLER;
    HANDLER = ctx.R0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The Thumb bit is cleared before matching. Each listed case is an address inside this method,
    // and any other table value raises SwitchError instead of jumping.
    switch (HANDLER & ~1u) {
    case 134441880: goto L_08035318;
    case 134441948: goto L_08035358;
    case 134441956: goto L_0803535C;
    case 134442004: goto L_08035394;
    case 134442072: goto L_080353D8;
    case 134442078: goto L_080353DC;
    case 134442128: goto L_0803540C;
    case 134442136: goto L_08035410;
    case 134442176: goto L_08035458;
    case 134442200: goto L_08035510;
    case 134442352: goto L_08035540;
    case 134442456: goto L_08035578;
    // This entry is the epilogue itself, so a state mapped to it does nothing.
    case 134442490: goto L_083514AC;
    default: throw Recomp.SwitchError("sub_8036B28", 134441794, HANDLER);
    }
    // Calls sub_801CF14 with R0 = 0, keeps only the low byte of its result, and uses that byte to
    // pick the R3 argument. R0 gets the same value on both paths.
    L_08035318: {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R0 = rm;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Before each call, R14 is set to the return address with the Thumb bit set. After the
        // call, if unwinding is in progress and cannot resume at that address minus 1, the method
        // returns at once.
        ctx.R14 = 134441887;
        Funcs.sub_801CF14(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134441886)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // Shifting left and then right by 24 zero-extends the low byte; for example, 4660 becomes
        // 52.
        ctx.R0 = ctx.R0 << 24;
        ctx.R2 = ctx.R0 >> 24;
        rm = ctx.R2;
        ctx.Z = rm == 0;
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
    ctx.R0 = 135160228;
    ctx.R3 = 135160020;
    ctx.R2 = 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_08035342;
        }
    // On the zero path R2 is already 0, because it holds the byte just tested. So both paths reach
    // L_08035342 with R2 = 0.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 1, 1);
    ctx.R0 = 135160228;
    ctx.R3 = 135159968;
    L_08035342:
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 3, 3, 2, 0);
    // Fills the five outgoing stack arguments at offsets 0 to 16 with 0, 4, 0, 0 and then 4 + 253
    // = 257. The register arguments are R0 and R3 from above, R1 = 0 and R2 = 1.
    Write32(ctx.R13 + 0, ctx.R2);
    ctx.R1 = 4;
    Write32(ctx.R13 + 4, ctx.R1);
    Write32(ctx.R13 + 8, ctx.R2);
    Write32(ctx.R13 + 12, ctx.R2);
    {
        uint rn = ctx.R1;
        uint op2 = 253;
        uint result = rn + op2;
        ctx.C = result < rn;
        ctx.V = (int)((rn ^ result) & (op2 ^ result)) < 0;
        ctx.R1 = result;
    }
    Write32(ctx.R13 + 16, ctx.R1);
    ctx.R1 = 0;
    rm = 1;
    ctx.N = (int)rm < 0;
    ctx.Z = rm == 0;
    ctx.R2 = rm;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134441939;
    Funcs.CreateMenuDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134441938)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    // Sets only the text address in R0 and joins L_08035400. That block supplies R1 = R2 = 0 and
    // R3 = 257 for CreateDialogueBoxAndPortrait.
    L_08035358: {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
    ctx.R0 = 135160256;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_08035400;
    }
    // Calls sub_801D008 and exits when it returns nonzero. Only a zero result continues to the
    // window setup calls.
    L_0803535C: {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134441961;
        Funcs.sub_801D008(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134441960)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        uint rn = ctx.R0;
        uint op2 = 0;
        uint result = rn - op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = rn >= op2;
        ctx.V = (int)((rn ^ op2) & (rn ^ result)) < 0;
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_083514AC;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134441971;
        Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134441970)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    // Arguments for ShowWindows: R0 = 0, R1 = 1, R2 = 1.
    ctx.R0 = 0;
    ctx.R1 = 1;
    {
        uint rm = 1;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134441981;
    Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134441980)) { return; }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
    // Stores the constant in the frame's local slot at offset 20 and passes that slot's address in
    // R2 to sub_801C8C4, with R0 = 0, R1 = 1 and R3 = 9. The slot stays valid until the epilogue
    // releases the frame.
    ctx.R0 = 131075;
    Write32(ctx.R13 + 20, ctx.R0);
    ctx.R0 = 0;
    ctx.R1 = 1;
    ctx.R2 = ctx.R13 + 20;
    {
        uint rm = 9;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R3 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134441997;
    Funcs.sub_801C8C4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134441996)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    // R0 becomes the shared pointer plus 388 (194 << 1). R4 keeps 388 because R4 is callee-saved
    // and the same offset is needed again after RestoreSavedWindows.
    L_08035394: {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    ctx.R0 = Loads.Word(ctx.R5, 6553700);
    ctx.R4 = 194;
    ctx.R4 = ctx.R4 << 1;
    {
        uint op1 = ctx.R0;
        uint op2 = ctx.R4;
        uint result = op1 + op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R0 = result;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442017;
    Funcs.RestoreSavedWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442016)) { return; }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 4, 3, 2);
    // The pointer is reloaded through R5 because the call may have changed R1. R0 becomes pointer
    // + 68 and R1 becomes pointer + 388.
    ctx.R1 = Loads.Word(ctx.R5, 809775172);
    ctx.R0 = ctx.R1;
    ctx.R0 = ctx.R0 + 68;
    {
        uint op1 = ctx.R1;
        uint op2 = ctx.R4;
        uint result = op1 + op2;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R1 = result;
    }
    ctx.R3 = 135160044;
    ctx.R2 = 135160068;
    // Four stack arguments for SetMenuItems: 135160068, 1, 0 and 0. In registers, R3 is 135160044
    // and R2 is 3.
    Write32(ctx.R13 + 0, ctx.R2);
    ctx.R2 = 1;
    Write32(ctx.R13 + 4, ctx.R2);
    ctx.R2 = 0;
    Write32(ctx.R13 + 8, ctx.R2);
    Write32(ctx.R13 + 12, ctx.R2);
    {
        uint rm = 3;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442047;
    Funcs.SetMenuItems(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442046)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442051;
    Funcs.sub_801CCD8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442050)) { return; }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    // Reloads the pointer once more and passes pointer + 68, with R1 = 3 and R2 = 1, to
    // sub_8035CF4.
    ctx.R0 = Loads.Word(ctx.R5, 553853187);
    {
        uint op1 = ctx.R0;
        uint op2 = 68;
        uint result = op1 + op2;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R0 = result;
    }
    ctx.R1 = 3;
    {
        uint rm = 1;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442063;
    Funcs.sub_8035CF4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442062)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    // Nothing here sets arguments, so sub_8036F74 is called with R0 still holding the table entry
    // and R1 the table base.
    L_080353D8: {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134442077;
        Funcs.sub_8036F74(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442076)) { return; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto L_083514AC;
    }
    // Copies the word at pointer + 20 to address 33742384. It then calls BufferItemName with R0 =
    // 33742424, R1 = the byte at pointer + 606 and R2 = 0.
    L_080353DC: {
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 2, 5, 2);
        ctx.R2 = 33742384;
    ctx.R1 = Loads.Word(ctx.R5, 1611685904);
        ctx.R0 = Loads.Word(ctx.R1 + 20, 1208371206);
        Write32(ctx.R2, ctx.R0);
    ctx.R0 = 33742424;
        ctx.R2 = 606;
        {
            uint op1 = ctx.R1;
            uint op2 = ctx.R2;
            uint result = op1 + op2;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        ctx.R1 = Read8(ctx.R1, 4032491610);
    {
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442101;
    Funcs.BufferItemName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442100)) { return; }
    // After the name is buffered, sets R0 and R3 and joins the shared
    // CreateMenuDialogueBoxAndPortrait setup at L_08035450.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
    ctx.R0 = 135160292;
    ctx.R3 = 135160148;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_08035450;
    }
    // L_0803540C and L_08035410 differ only in R0. Both pick up R3 = 135160204 at L_0803544E
    // before the shared setup.
    L_0803540C: {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
    ctx.R0 = 135160340;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_0803544E;
    }
    // Falls through into L_0803544E without a jump.
    L_08035410: {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
    ctx.R0 = 135160424;
    }
    L_0803544E:
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
    ctx.R3 = 135160204;
    // Writes the same stack arguments as L_08035342 (0, 4, 0, 0, 257) with R1 = 0, but passes R2 =
    // 5 instead of 1.
    L_08035450: {
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 3, 3, 2, 0);
    ctx.R2 = 0;
    Write32(ctx.R13 + 0, ctx.R2);
    ctx.R1 = 4;
    Write32(ctx.R13 + 4, ctx.R1);
    Write32(ctx.R13 + 8, ctx.R2);
    Write32(ctx.R13 + 12, ctx.R2);
    {
        uint op1 = ctx.R1;
        uint op2 = 253;
        uint result = op1 + op2;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R1 = result;
    }
    Write32(ctx.R13 + 16, ctx.R1);
    ctx.R1 = 0;
    {
        uint rm = 5;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442165;
    Funcs.CreateMenuDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442164)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    // Calls nullsub_23 with R0 = 0, then calls CreateDialogueBoxAndPortrait with R1, R2 and R3 all
    // 0. The paths through L_08035400 pass R3 = 257 instead.
    L_08035458: {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R0 = rm;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134442183;
        Funcs.nullsub_23(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442182)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
    ctx.R0 = 135160516;
    ctx.R1 = 0;
    ctx.R2 = 0;
    rm = 0;
    ctx.N = (int)rm < 0;
    ctx.Z = rm == 0;
    ctx.R3 = rm;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442195;
    Funcs.CreateDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442194)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    // Clears the word at pointer + 12 and the word pairs at pointer + 580 (145 << 2) and pointer +
    // 588 (147 << 2). From here on R5 holds 580, not the global address, and the copy further down
    // uses R4 + R5 as pointer + 580.
    L_08035510: {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 5, 3, 1);
        ctx.R4 = 33796952;
    ctx.R1 = Loads.Word(ctx.R4, 1623744712);
    ctx.R0 = 0;
    Write32(ctx.R1 + 12, ctx.R0);
    ctx.R2 = 0;
    ctx.R3 = 0;
    ctx.R5 = 145;
        ctx.R5 = ctx.R5 << 2;
        ctx.R0 = ctx.R1 + ctx.R5;
        Write32(ctx.R0, ctx.R2);
        Write32(ctx.R0 + 4, ctx.R3);
        ctx.R0 = 147;
        ctx.R0 = ctx.R0 << 2;
        {
            uint op1 = ctx.R1;
            uint op2 = ctx.R0;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        Write32(ctx.R1, ctx.R2);
        Write32(ctx.R1 + 4, ctx.R3);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134442237;
        Funcs.StopBGMResetSoundEffectCounters(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442236)) { return; }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
        // Passes the word at pointer + 8 to sub_8037B28 and stores the result at pointer + 12. R4
        // is switched from the global address to the pointer itself.
        ctx.R0 = Loads.Word(ctx.R4, 4026593280);
        ctx.R0 = Loads.Word(ctx.R0 + 8, 4279435026);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134442245;
        Funcs.sub_8037B28(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442244)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        ctx.R4 = Loads.Word(ctx.R4, 671098880);
        Write32(ctx.R4 + 12, ctx.R0);
    {
        uint result = ctx.R0;
        ctx.Z = result == 0;
    }
    // A nonzero result goes straight to L_0803559A. For a zero result, the word at pointer + 8
    // decides: 0 copies the pair at pointer + 596 into pointer + 580 and runs sub_8037D64, 1 runs
    // sub_8037D64 without the copy, and any other value goes to L_0803559A.
    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Loads.Word(ctx.R4 + 8, 3489976324);
    {
        uint result = ctx.R0;
        ctx.Z = result == 0;
    }
    if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else {
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    {
        uint result = ctx.R0 - 1;
        ctx.Z = result == 0;
    }
    if (ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_0803558E;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_0803559A;
    }
    // Copies two words from pointer + 596 (149 << 2) to pointer + 580, loading the second word
    // first. R2 = pointer + 580 relies on R5 = 580 being set above.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 0, 3, 1);
    ctx.R2 = ctx.R4 + ctx.R5;
    ctx.R1 = 149;
        ctx.R1 = ctx.R1 << 2;
        ctx.R0 = ctx.R4 + ctx.R1;
        ctx.R1 = Loads.Word(ctx.R0 + 4, 1611685904);
        ctx.R0 = Loads.Word(ctx.R0, 1615945809);
        Write32(ctx.R2, ctx.R0);
    Write32(ctx.R2 + 4, ctx.R1);
    // Passes the word at pointer + 8, pointer + 580 and pointer + 588 to sub_8037D64 and stores
    // its result at pointer + 12. The pointer is reloaded through R4, which has been reset to the
    // global address.
    L_0803558E:
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 1, 1, 2, 1);
        ctx.R4 = 33796952;
    ctx.R2 = Loads.Word(ctx.R4, 596714385);
    ctx.R0 = Loads.Word(ctx.R2 + 8, 10158235);
    ctx.R3 = 145;
        ctx.R3 = ctx.R3 << 2;
        ctx.R1 = ctx.R2 + ctx.R3;
        ctx.R3 = ctx.R3 + 8;
        {
            uint op1 = ctx.R2;
            uint op2 = ctx.R3;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R2 = result;
        }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442305;
    Funcs.sub_8037D64(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442304)) { return; }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
    ctx.R1 = Loads.Word(ctx.R4, 1275677705);
    Write32(ctx.R1 + 12, ctx.R0);
    }
    // If pointer + 12 is still 0 and the word at pointer + 8 is 0 or 1, calls sub_80381F4 with the
    // same three arguments and stores its result at pointer + 12. The unsigned compare with 1
    // reads C set and Z clear as above 1. Every path then calls StartBGMusic.
    L_0803559A: {
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
        ctx.R4 = 33796952;
    ctx.R2 = Loads.Word(ctx.R4, 671098880);
    ctx.R0 = Loads.Word(ctx.R2 + 12, 3507212555);
    {
        uint rn = ctx.R0;
        uint op2 = 0;
        uint result = rn - op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = rn >= op2;
        ctx.V = (int)((rn ^ op2) & (rn ^ result)) < 0;
    }
    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    ctx.R0 = Loads.Word(ctx.R2 + 8, 3624458248);
    {
        uint rn = ctx.R0;
        uint op2 = 1;
        uint result = rn - op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = rn >= op2;
        ctx.V = (int)((rn ^ op2) & (rn ^ result)) < 0;
    }
    if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
    ctx.R3 = 145;
        ctx.R3 = ctx.R3 << 2;
        ctx.R1 = ctx.R2 + ctx.R3;
        ctx.R3 = ctx.R3 + 8;
        {
            uint op1 = ctx.R2;
            uint op2 = ctx.R3;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R2 = result;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 134442339;
        Funcs.sub_80381F4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442338)) { return; }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
        ctx.R1 = Loads.Word(ctx.R4, 4158322650);
        Write32(ctx.R1 + 12, ctx.R0);
    }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442347;
    Funcs.StartBGMusic(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442346)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    }
    // Branches on the word at pointer + 592 (148 << 2). If it is 0, the word at pointer + 584 is
    // stored to 33742384 and the byte at pointer + 580 is buffered. Otherwise the nonzero word
    // itself is stored and the byte at pointer + 588 is buffered. Both cases then show the text at
    // 135160596.
    L_08035540: {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
    ctx.R2 = Loads.Word(ctx.R5, 8978569);
    ctx.R1 = 148;
    ctx.R1 = ctx.R1 << 2;
    ctx.R0 = ctx.R2 + ctx.R1;
        ctx.R1 = Loads.Word(ctx.R0, 3507671314);
    {
        uint result = ctx.R1;
        ctx.Z = result == 0;
    }
    if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
    else {
    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 2, 3, 2, 3);
    ctx.R1 = 33742384;
    ctx.R3 = 146;
    ctx.R3 = ctx.R3 << 2;
    ctx.R0 = ctx.R2 + ctx.R3;
        ctx.R0 = Loads.Word(ctx.R0, 1208305669);
        Write32(ctx.R1, ctx.R0);
        ctx.R0 = 33742424;
        // 584 - 4 = 580, the offset of the byte read below.
        ctx.R3 = ctx.R3 - 4;
        {
            uint op1 = ctx.R2;
            uint op2 = ctx.R3;
            uint result = op1 + op2;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        ctx.R1 = Read8(ctx.R1, 4032491610);
    {
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442393;
    Funcs.BufferItemName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442392)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_080355D0;
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 2, 2, 2);
    ctx.R0 = 33742384;
    Write32(ctx.R0, ctx.R1);
    ctx.R0 = 33742424;
    ctx.R3 = 147;
    ctx.R3 = ctx.R3 << 2;
    {
        uint op1 = ctx.R2;
        uint op2 = ctx.R3;
        uint result = op1 + op2;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R1 = result;
    }
    ctx.R1 = Read8(ctx.R1, 4032491610);
    {
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442425;
    Funcs.BufferItemName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442424)) { return; }
    }
    // Falls into L_08035400 with R0 set, so CreateDialogueBoxAndPortrait gets R1 = R2 = 0 and R3 =
    // 257.
    L_080355D0: {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
    ctx.R0 = 135160596;
    }
    L_08035400: {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
        ctx.R3 = 257;
    ctx.R1 = 0;
    {
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442437;
    Funcs.CreateDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442436)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto L_083514AC;
    }
    // Matches L_080353DC up to BufferItemName. It then shows the text at 135160664 through
    // CreateDialogueBoxAndPortrait with R3 = 257 and falls through to the epilogue.
    L_08035578: {
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 2, 5, 2);
        ctx.R2 = 33742384;
    ctx.R1 = Loads.Word(ctx.R5, 1611685904);
    ctx.R0 = Loads.Word(ctx.R1 + 20, 1208567817);
    Write32(ctx.R2, ctx.R0);
    ctx.R0 = 33742424;
    ctx.R2 = 606;
    {
        uint op1 = ctx.R1;
        uint op2 = ctx.R2;
        uint result = op1 + op2;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R1 = result;
    }
    ctx.R1 = Read8(ctx.R1, 4032426073);
    {
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442479;
    Funcs.BufferItemName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442478)) { return; }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
    ctx.R0 = 135160664;
    ctx.R3 = 257;
    ctx.R1 = 0;
    {
        uint rm = 0;
        ctx.N = (int)rm < 0;
        ctx.Z = rm == 0;
        ctx.R2 = rm;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134442491;
    Funcs.CreateDialogueBoxAndPortrait(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134442490)) { return; }
    }
    // Shared exit. It releases the 24-byte frame, restores R4 and R5 from the prologue's slots,
    // then pops the saved LR into R0 as the target PC. R0 is left holding that address, so no
    // value computed above survives in R0.
    L_083514AC: {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
        ctx.R13 = ctx.R13 + 24;
        id = ctx.R13;
        ctx.R4 = Read32(id, 1191200512);
        ctx.R5 = Read32(id + 4, 1191200512);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(id, 2);
        ctx.R13 = id + 8;
        id = ctx.R13;
        ctx.R0 = Read32(id, 0);
        ctx.R13 = id + 4;
        uint PC;
        PC = ctx.R0;
        // JumpCycles is told whether the target has the Thumb bit set.
        Scheduler.Cycles += CPUTiming.JumpCycles(PC, (PC & 1) != 0);
        // When the target equals the entry LR, the method simply returns to its C# caller. A
        // target inside 134441770 to 134442519 raises JumpError. The unsigned subtraction wraps
        // for targets below that start, so those, like any other target, go through IndirectJump.
        if ((PC & ~1u) != old_lr) {
        if ((PC & ~1u) - 134441770u < 750u) { throw Recomp.JumpError("sub_8036B28", 134442496, PC); } else Recomp.IndirectJump(ctx, PC);
        }
    }
    }
}
}
