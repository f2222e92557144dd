/*
 * Reproduces a set of guest CPU routines on an emulated register context: each method reads and
 * writes the ctx registers R0–R14 and the N/Z/C/V flags, moves data through AGBModern.Memory and
 * charges cycle costs to AGBModern.Scheduler. Every method follows one frame: it charges fetch
 * cycles and services due events, pushes saved registers and the return address onto the R13
 * stack, makes calls with R14 set to a return point, then pops and leaves through the popped
 * address. Most of the reader routines fill a caller-supplied buffer or a stack slot through
 * ReadBytes, ReadBool8, ReadU16 or ReadTilePos, and pass the source in R0 along unchanged. After
 * each nested call a method checks LibRecomp.Recomp.IsUnwinding and stops early when it cannot
 * resume at its own return point.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// OpenFile runs with the caller's registers, and its R0 result is kept in R4. Only when
        /// that result is non-zero does GetFileDataPtr run, with R0 still holding the result and R1
        /// = 0. The method leaves with R0 equal to the OpenFile result (0 on the skip path),
        /// because R4 is copied back after the branch. R4 is pushed on entry and popped on exit so
        /// the caller's value survives.
        /// </summary>
        public static void OpenFileAndGetFileDataPtr(LibRecomp.RecompContext ctx) {
            // Clearing bit 0 (mask 0xFFFFFFFE) drops the interworking Thumb bit, so the caller's
            // return address can be compared with the popped target at the end. A match there
            // means a plain return to the C# caller.
            uint r14_untagged = ctx.R14 & 4294967294u;
            // The cycle cost is charged before the body. When the running count reaches NextEvent,
            // pending scheduler events are handled before any guest state changes.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            // This pushes two words, R4 at sp-8 and the return address at sp-4, with the lower
            // register at the lower address. The pops below read them back in the same order.
            uint t0 = (r13_delta) - (8u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R4);
            AGBModern.Memory.Write32(t0 + 4, ctx.R14);
            // The two stores form one sequential burst, so the saving reported for that burst is
            // taken back off the cycle count.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t0, 2);
            // R13 is lowered only after both stores, which address the slots through t0 computed
            // from the entry value.
            ctx.R13 = (r13_delta) - (8u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return point has bit 0 set. The resume check below uses the same address with
            // bit 0 cleared (134261235 -> 134261234).
            ctx.R14 = (134261235u);
            RecompiledFuncs.Funcs.OpenFile(ctx);
            // If an unwind is in progress and cannot resume at this call's return point, the
            // method returns at once without popping its frame, leaving the unwind to its own
            // caller.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134261234u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R4 keeps OpenFile's result across the possible GetFileDataPtr call, whose own result
            // comes back in R0.
            ctx.R4 = ctx.R0;
            uint tmp0 = ctx.R4;
            // This compares R4 with zero. Because the subtrahend is 0, Z is set only when OpenFile
            // returned 0, C is always set and V is always clear (tmp0 & 0 = 0). N is not updated.
            uint tmp1 = (0u) - (0u);
            ctx.Z = (tmp0 - tmp1) == 0;
            ctx.C = tmp0 >= tmp1;
            ctx.V = (int)((tmp0 ^ tmp1) & (tmp0 ^ (tmp0 - tmp1))) < 0;
            // A zero result skips GetFileDataPtr. Each path charges its own fetch cost.
            if ((ctx.R4) == (0u)) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R1 = 0 is the second argument for GetFileDataPtr. The move also leaves N clear
                // and Z set.
                uint xVal0 = (0u);
                ctx.N = (int)xVal0 < 0;
                ctx.Z = ((xVal0) == 0);
                ctx.R1 = (xVal0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (134261247u);
                RecompiledFuncs.Funcs.GetFileDataPtr(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134261246u)){
                    return;
                }
            }
            // R0 = R4 + 0 moves the OpenFile result into the return register with flags: N and Z
            // come from the value, and C and V are always clear because adding zero cannot carry
            // or overflow.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1) + (2);
            uint tmp2 = ctx.R4;
            uint tmp3 = (0u);
            uint xVal1 = (tmp2) + (tmp3);
            ctx.N = (int)xVal1 < 0;
            ctx.Z = ((xVal1) == 0);
            ctx.C = (xVal1) < (tmp2);
            ctx.V = (int)((tmp2 ^ xVal1) & (tmp3 ^ xVal1)) < 0;
            ctx.R0 = (xVal1);
            uint r13_delta_1 = ctx.R13;
            uint t1 = r13_delta_1;
            // R4 is popped from the old sp-8 slot, then the saved return address is popped into
            // R1. This leaves R13 back at its entry value. The second argument to Read32 is passed
            // as it stands.
            ctx.R4 = AGBModern.Memory.Read32(t1, 1191724808u);
            ctx.R13 = r13_delta_1 + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t2 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t2, 0u);
            ctx.R13 = r13_delta_2 + (4u);
            // The routine leaves through the popped address. A target equal to the entry R14
            // (ignoring bit 0) is a normal return. A target inside 134261230..134261253, the span
            // holding this routine's return points, is reported through JumpError. Any other
            // target is handed to IndirectJump.
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134261230u && (target & 4294967294u) < 134261254u) {
                    throw LibRecomp.Recomp.JumpError("OpenFileAndGetFileDataPtr", 134261252u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// This wrapper saves only the return address and calls OpenFileAndGetFileDataPtr with the
        /// caller's R0–R3 untouched, passing its R0 result through. The inner call sees R14 set to
        /// this method's return point, so the inner exit check returns normally to here.
        /// </summary>
        public static void Call_OpenFileAndGetFileDataPtr(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is set on the return point, and the resume check uses 134261262.
            ctx.R14 = (134261263u);
            RecompiledFuncs.Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134261262u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1) + (1);
            uint r13_delta_1 = ctx.R13;
            uint t1 = r13_delta_1;
            // The saved return address is popped into R1 rather than R0, so the value from the
            // inner call stays in R0 for the caller.
            ctx.R1 = AGBModern.Memory.Read32(t1, 0u);
            ctx.R13 = r13_delta_1 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The exit rule matches OpenFileAndGetFileDataPtr, here over this wrapper's span
            // 134261258..134261265.
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134261258u && (target & 4294967294u) < 134261266u) {
                    throw LibRecomp.Recomp.JumpError("Call_OpenFileAndGetFileDataPtr", 134261264u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Reads one byte from the source the caller left in R0 and returns it in R0. A 4-byte
        /// stack slot is reserved below the saved return address and its first byte is cleared. The
        /// slot's address is then passed to ReadBytes as the destination with a count of 1.
        /// </summary>
        public static void ReadAbility(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            // The second 4-byte decrement reserves the scratch slot at the new sp, directly below
            // the saved return address. R2 briefly holds the slot's address for the clearing
            // store.
            uint r13_delta_1 = ctx.R13;
            uint xVal0 = (r13_delta_1) - (4u);
            ctx.R13 = (xVal0);
            ctx.R2 = (xVal0);
            uint xVal1 = (0u);
            // Clearing the byte first means R0 ends up 0 unless ReadBytes stores into the slot.
            AGBModern.Memory.Write8(ctx.R2, (byte)(xVal1));
            // The ReadBytes arguments are R0 as the source (left as the caller passed it), R1 as
            // the destination (the slot at sp) and R2 as the count (1). Setting R2 also sets N and
            // Z from 1, so both end clear.
            ctx.R1 = ctx.R13;
            uint xVal2 = (1u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753323u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753322u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2) + (2);
            // The byte is loaded while the slot is still reserved. R13 then moves up by 4 to
            // release the slot before the return address is popped.
            ctx.R0 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = (ctx.R13) + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t1 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t1, 3036722432u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The exit rule matches OpenFileAndGetFileDataPtr, over this routine's span
            // 134753306..134753331.
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753306u && (target & 4294967294u) < 134753332u) {
                    throw LibRecomp.Recomp.JumpError("ReadAbility", 134753330u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Same sequence as ReadAbility: one byte is read from R0's source into a cleared stack
        /// slot and returned in R0. Only the return points and the exit span differ.
        /// </summary>
        public static void ReadMonsterUnkFF(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            uint r13_delta_1 = ctx.R13;
            uint xVal0 = (r13_delta_1) - (4u);
            ctx.R13 = (xVal0);
            ctx.R2 = (xVal0);
            uint xVal1 = (0u);
            // The cleared byte makes 0 the result when ReadBytes leaves the slot untouched.
            AGBModern.Memory.Write8(ctx.R2, (byte)(xVal1));
            ctx.R1 = ctx.R13;
            uint xVal2 = (1u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753351u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753350u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2) + (2);
            ctx.R0 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = (ctx.R13) + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t1 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t1, 3036722432u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The exit check covers 134753334..134753359, the span holding this routine's return
            // point 134753350.
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753334u && (target & 4294967294u) < 134753360u) {
                    throw LibRecomp.Recomp.JumpError("ReadMonsterUnkFF", 134753358u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Same one-byte read as ReadAbility, returning the byte in R0, with its own return points
        /// and its exit span 134753362..134753387.
        /// </summary>
        public static void ReadDecoyAITracker(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            uint r13_delta_1 = ctx.R13;
            uint xVal0 = (r13_delta_1) - (4u);
            ctx.R13 = (xVal0);
            ctx.R2 = (xVal0);
            uint xVal1 = (0u);
            // The slot is cleared before the call for the same reason as in ReadAbility.
            AGBModern.Memory.Write8(ctx.R2, (byte)(xVal1));
            ctx.R1 = ctx.R13;
            uint xVal2 = (1u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753379u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753378u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2) + (2);
            ctx.R0 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = (ctx.R13) + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t1 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t1, 3036722432u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753362u && (target & 4294967294u) < 134753388u) {
                    throw LibRecomp.Recomp.JumpError("ReadDecoyAITracker", 134753386u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Four-byte variant of the readers. The whole stack slot is zeroed with a word store,
        /// ReadBytes fills it with R2 = 4 bytes from R0's source, and the word is loaded into R0
        /// through LibRecomp.Loads.Word.
        /// </summary>
        public static void ReadSpeedStage(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            uint r13_delta_1 = ctx.R13;
            uint xVal0 = (r13_delta_1) - (4u);
            ctx.R13 = (xVal0);
            uint xVal1 = (0u);
            // R1 serves only as the zero source for the clearing store. It is then overwritten
            // with the slot address as the ReadBytes destination.
            ctx.R1 = (xVal1);
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            ctx.R1 = ctx.R13;
            uint xVal2 = (4u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753405u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753404u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 2) + (2);
            // The word is read at sp before R13 rises by 4 to release the slot. The return address
            // is popped after that.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3154295810u);
            ctx.R13 = (ctx.R13) + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t1 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t1, 3036722432u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753390u && (target & 4294967294u) < 134753412u) {
                    throw LibRecomp.Recomp.JumpError("ReadSpeedStage", 134753410u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Same one-byte read as ReadAbility, returning the byte in R0. The exit span is
        /// 134753414..134753439.
        /// </summary>
        public static void ReadTactic(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            uint r13_delta_1 = ctx.R13;
            uint xVal0 = (r13_delta_1) - (4u);
            ctx.R13 = (xVal0);
            ctx.R2 = (xVal0);
            uint xVal1 = (0u);
            // This clears the single byte that ReadBytes is asked to fill.
            AGBModern.Memory.Write8(ctx.R2, (byte)(xVal1));
            ctx.R1 = ctx.R13;
            uint xVal2 = (1u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753431u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753430u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2) + (2);
            ctx.R0 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = (ctx.R13) + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t1 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t1, 3036722432u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753414u && (target & 4294967294u) < 134753440u) {
                    throw LibRecomp.Recomp.JumpError("ReadTactic", 134753438u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Same one-byte read as ReadAbility, returning the byte in R0. Only the return point, the
        /// exit span and the second argument passed to Read32 on the return-address pop differ.
        /// </summary>
        public static void ReadMonsterBehavior(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            uint r13_delta_1 = ctx.R13;
            uint xVal0 = (r13_delta_1) - (4u);
            ctx.R13 = (xVal0);
            ctx.R2 = (xVal0);
            uint xVal1 = (0u);
            AGBModern.Memory.Write8(ctx.R2, (byte)(xVal1));
            ctx.R1 = ctx.R13;
            uint xVal2 = (1u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753459u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753458u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2) + (2);
            ctx.R0 = ctx.R13;
            // The byte is taken from the slot before the slot is released.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3154295810u);
            ctx.R13 = (ctx.R13) + (4u);
            uint r13_delta_2 = ctx.R13;
            uint t1 = r13_delta_2;
            ctx.R1 = AGBModern.Memory.Read32(t1, 3039868208u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753442u && (target & 4294967294u) < 134753468u) {
                    throw LibRecomp.Recomp.JumpError("ReadMonsterBehavior", 134753466u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Fills a record at the destination in R1 from the source in R0. The halfword at offset 0
        /// is set to 0, one byte is read into offset 2, offset 3 is set to 7, and ReadTilePos fills
        /// from offset 20. R5 and R4 carry the source and destination across the calls, which
        /// relies on the callees preserving them as the ARM calling convention requires. Both are
        /// pushed here and restored before return.
        /// </summary>
        public static void ReadActionContainer(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (12u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R4);
            AGBModern.Memory.Write32(t0 + 4, ctx.R5);
            AGBModern.Memory.Write32(t0 + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t0, 3);
            ctx.R13 = (r13_delta) - (12u);
            // The source and destination are copied into R5 and R4 so they outlive the argument
            // registers, which each call overwrites.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            uint xVal0 = (0u);
            // Offset 0 is cleared as a halfword before anything is read.
            AGBModern.Memory.Write16(ctx.R4, (ushort)(xVal0));
            // ReadBytes writes one byte (R2 = 1) to destination + 2. R0 is the source copied back
            // from R5, with C and V cleared by the add of 0.
            ctx.R1 = (ctx.R4) + (2u);
            uint tmp0 = ctx.R5;
            uint tmp1 = (0u);
            uint xVal1 = (tmp0) + (tmp1);
            ctx.C = (xVal1) < (tmp0);
            ctx.V = (int)((tmp0 ^ xVal1) & (tmp1 ^ xVal1)) < 0;
            ctx.R0 = (xVal1);
            uint xVal2 = (1u);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.R2 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753489u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753488u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            uint xVal3 = (7u);
            // The constant 7 is stored at destination + 3 after the read. R4 then advances by 20
            // to become the ReadTilePos destination; for example, a destination of 1000 sends the
            // tile position to 1020.
            AGBModern.Memory.Write8((ctx.R4) + (3u), (byte)(xVal3));
            ctx.R4 = (ctx.R4) + (20u);
            ctx.R0 = ctx.R5;
            uint tmp2 = ctx.R4;
            uint tmp3 = (0u);
            uint xVal4 = (tmp2) + (tmp3);
            ctx.N = (int)xVal4 < 0;
            ctx.Z = ((xVal4) == 0);
            ctx.C = (xVal4) < (tmp2);
            ctx.V = (int)((tmp2 ^ xVal4) & (tmp3 ^ xVal4)) < 0;
            ctx.R1 = (xVal4);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753503u);
            RecompiledFuncs.Funcs.ReadTilePos(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753502u)){
                return;
            }
            // Pops R4 and R5 in one sequential two-word read, with the saving subtracted. The
            // return address is then popped into R0 as the jump target, so R0 holds that address
            // at exit.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1) + (2);
            uint r13_delta_1 = ctx.R13;
            uint t1 = r13_delta_1;
            ctx.R4 = AGBModern.Memory.Read32(t1, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(t1 + 4, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t1, 2);
            ctx.R13 = (ctx.R13) + (8u);
            uint r13_delta_2 = ctx.R13;
            uint t2 = r13_delta_2;
            ctx.R0 = AGBModern.Memory.Read32(t2, 3044062576u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                // The exit check covers 134753470..134753507, the span holding both of this
                // routine's return points.
                if ((target & 4294967294u) >= 134753470u && (target & 4294967294u) < 134753508u) {
                    throw LibRecomp.Recomp.JumpError("ReadActionContainer", 134753506u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Fills a record at the destination in R1 from the source in R0. Offset 0 gets one byte
        /// via ReadBytes and offsets 1, 2 and 3 each get one ReadBool8 result. Offset 4 gets a
        /// ReadU16 halfword, offsets 8 and 12 get zero words, and ReadTilePos fills from offset 16.
        /// The source, destination and zero are kept in R5, R4 and R6, which are pushed with the
        /// return address and popped before leaving.
        /// </summary>
        public static void ReadAITarget(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (16u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R4);
            AGBModern.Memory.Write32(t0 + 4, ctx.R5);
            AGBModern.Memory.Write32(t0 + 8, ctx.R6);
            AGBModern.Memory.Write32(t0 + 12, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t0, 4);
            ctx.R13 = (r13_delta) - (16u);
            ctx.R5 = ctx.R0;
            // R4 takes the destination, while R1 itself stays the destination for the first
            // ReadBytes call. R2 = 1 makes that a one-byte read into offset 0.
            uint tmp0 = ctx.R1;
            uint tmp1 = (0u);
            uint xVal0 = (tmp0) + (tmp1);
            ctx.C = (xVal0) < (tmp0);
            ctx.V = (int)((tmp0 ^ xVal0) & (tmp1 ^ xVal0)) < 0;
            ctx.R4 = (xVal0);
            uint xVal1 = (1u);
            ctx.N = (int)xVal1 < 0;
            ctx.Z = ((xVal1) == 0);
            ctx.R2 = (xVal1);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753521u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753520u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Each ReadBool8 call gets the source again in R0, because the previous call's result
            // replaced it.
            uint tmp2 = ctx.R5;
            uint tmp3 = (0u);
            uint xVal2 = (tmp2) + (tmp3);
            ctx.N = (int)xVal2 < 0;
            ctx.Z = ((xVal2) == 0);
            ctx.C = (xVal2) < (tmp2);
            ctx.V = (int)((tmp2 ^ xVal2) & (tmp3 ^ xVal2)) < 0;
            ctx.R0 = (xVal2);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753527u);
            RecompiledFuncs.Funcs.ReadBool8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753526u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            uint xVal3 = (0u);
            // R6 is zeroed here and used three calls later for the zero words at offsets 8 and 12.
            // This depends on the callees leaving R6 unchanged.
            ctx.R6 = (xVal3);
            // Only the low byte of the ReadBool8 result in R0 is stored.
            AGBModern.Memory.Write8((ctx.R4) + (1u), (byte)(ctx.R0));
            uint tmp4 = ctx.R5;
            uint tmp5 = (0u);
            uint xVal4 = (tmp4) + (tmp5);
            ctx.N = (int)xVal4 < 0;
            ctx.Z = ((xVal4) == 0);
            ctx.C = (xVal4) < (tmp4);
            ctx.V = (int)((tmp4 ^ xVal4) & (tmp5 ^ xVal4)) < 0;
            ctx.R0 = (xVal4);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753537u);
            RecompiledFuncs.Funcs.ReadBool8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753536u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // The second ReadBool8 result goes to offset 2, and the third goes to offset 3.
            AGBModern.Memory.Write8((ctx.R4) + (2u), (byte)(ctx.R0));
            uint tmp6 = ctx.R5;
            uint tmp7 = (0u);
            uint xVal5 = (tmp6) + (tmp7);
            ctx.N = (int)xVal5 < 0;
            ctx.Z = ((xVal5) == 0);
            ctx.C = (xVal5) < (tmp6);
            ctx.V = (int)((tmp6 ^ xVal5) & (tmp7 ^ xVal5)) < 0;
            ctx.R0 = (xVal5);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753545u);
            RecompiledFuncs.Funcs.ReadBool8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753544u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            AGBModern.Memory.Write8((ctx.R4) + (3u), (byte)(ctx.R0));
            uint tmp8 = ctx.R5;
            uint tmp9 = (0u);
            uint xVal6 = (tmp8) + (tmp9);
            ctx.N = (int)xVal6 < 0;
            ctx.Z = ((xVal6) == 0);
            ctx.C = (xVal6) < (tmp8);
            ctx.V = (int)((tmp8 ^ xVal6) & (tmp9 ^ xVal6)) < 0;
            ctx.R0 = (xVal6);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753553u);
            RecompiledFuncs.Funcs.ReadU16(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753552u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 2, 0);
            // The low halfword of the ReadU16 result goes to offset 4, then zero words go to
            // offsets 8 and 12. R4 advances by 16 so ReadTilePos writes from offset 16; for
            // example, a destination of 1000 sends it to 1016.
            AGBModern.Memory.Write16((ctx.R4) + (4u), (ushort)(ctx.R0));
            AGBModern.Memory.Write32((ctx.R4) + (8u), ctx.R6);
            AGBModern.Memory.Write32((ctx.R4) + (12u), ctx.R6);
            ctx.R4 = (ctx.R4) + (16u);
            ctx.R0 = ctx.R5;
            uint tmp10 = ctx.R4;
            uint tmp11 = (0u);
            uint xVal7 = (tmp10) + (tmp11);
            ctx.N = (int)xVal7 < 0;
            ctx.Z = ((xVal7) == 0);
            ctx.C = (xVal7) < (tmp10);
            ctx.V = (int)((tmp10 ^ xVal7) & (tmp11 ^ xVal7)) < 0;
            ctx.R1 = (xVal7);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753569u);
            RecompiledFuncs.Funcs.ReadTilePos(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753568u)){
                return;
            }
            // Pops R4–R6 in one sequential three-word read, then pops the return address into R0
            // as the jump target.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1) + (2);
            uint r13_delta_1 = ctx.R13;
            uint t1 = r13_delta_1;
            ctx.R4 = AGBModern.Memory.Read32(t1, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(t1 + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(t1 + 8, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(t1, 3);
            ctx.R13 = (ctx.R13) + (12u);
            uint r13_delta_2 = ctx.R13;
            uint t2 = r13_delta_2;
            ctx.R0 = AGBModern.Memory.Read32(t2, 0u);
            ctx.R13 = r13_delta_2 + (4u);
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != r14_untagged) {
                // The exit check covers 134753510..134753573, the span holding all five of this
                // routine's return points.
                if ((target & 4294967294u) >= 134753510u && (target & 4294967294u) < 134753574u) {
                    throw LibRecomp.Recomp.JumpError("ReadAITarget", 134753572u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
        /// <summary>
        /// Reads three bytes by passing the caller's R0 source and R1 destination straight through
        /// to ReadBytes with R2 = 3. Only the return address is saved. It is popped into R0 for the
        /// exit, so R0 does not keep anything ReadBytes returned.
        /// </summary>
        public static void ReadIQSkills(LibRecomp.RecompContext ctx) {
            uint r14_untagged = ctx.R14 & 4294967294u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent){
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint r13_delta = ctx.R13;
            uint t0 = (r13_delta) - (4u);
            AGBModern.Memory.Write32(t0 + 0, ctx.R14);
            ctx.R13 = (r13_delta) - (4u);
            // The count 3 is the only argument this routine sets itself.
            uint xVal0 = (3u);
            ctx.N = (int)xVal0 < 0;
            ctx.Z = ((xVal0) == 0);
            ctx.R2 = (xVal0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (134753585u);
            RecompiledFuncs.Funcs.ReadBytes(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134753584u)){
                return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1) + (1);
            uint r13_delta_1 = ctx.R13;
            uint t1 = r13_delta_1;
            ctx.R0 = AGBModern.Memory.Read32(t1, 3039868208u);
            ctx.R13 = r13_delta_1 + (4u);
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The exit check covers this routine's span 134753578..134753587.
            if ((target & 4294967294u) != r14_untagged) {
                if ((target & 4294967294u) >= 134753578u && (target & 4294967294u) < 134753588u) {
                    throw LibRecomp.Recomp.JumpError("ReadIQSkills", 134753586u, target);
                }
                else {
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
