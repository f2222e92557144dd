// Generated file, do not modify.
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void sub_809C770(RecompContext ctx) {
            // The caller's return address with bit 0 (the Thumb state bit) cleared. At exit it is
            // compared with the address popped from the emulated stack to decide whether a plain
            // C# return is enough.
            uint var_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 3, 2, 1);
            // Pending scheduler events are polled only here at entry, after the entry cost is
            // charged. Later cycle charges in the body are not checked until the next function
            // entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint old_r13 = ctx.R13;
            // Pushes R4–R7 and R14 in ascending address order, 20 bytes below the old stack
            // pointer. The epilogue at loc_809CA10 pops the same layout, so the two must change
            // together.
            uint sp = old_r13 - 20;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            Memory.Write32(sp + 12, ctx.R7);
            Memory.Write32(sp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = old_r13 - 20;
            // A Thumb push can only take the low registers, so R8 is copied through R7 (already
            // saved) and pushed as its own word. The epilogue pops it first.
            ctx.R7 = ctx.R8;
            old_r13 = ctx.R13;
            sp = old_r13 - 4;
            Memory.Write32(sp, ctx.R7);
            ctx.R13 = old_r13 - 4;
            // Shifting left 16 and then arithmetic-shifting right 16 sign-extends the low
            // halfword. For example, 0x0001FFFF becomes 0xFFFFFFFF (-1). R8 keeps this first id
            // for the whole call and is later compared with the signed halfword at +20.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R8 = ctx.R0;
            // The second argument is sign-extended the same way into R6. R6 picks the branch below
            // and is compared with the halfword at +22.
            ctx.R1 = ctx.R1 << 16;
            ctx.R6 = (uint)((int)ctx.R1 >> 16);
            // R4 first holds the address of a pointer word, and Loads.Word dereferences it to get
            // the state block base. R4 is callee-saved, so it survives the call below; later it is
            // reused for the mode value 0, 1 or 2.
            ctx.R4 = 0x3001B68;
            ctx.R1 = Loads.Word(ctx.R4, 671098880u);
            // Byte +14 acts as a one-shot skip. When it is nonzero it is cleared and the function
            // returns with no other change.
            ctx.R0 = Memory.Read8(ctx.R1 + 14, 3489976324u);
            { uint _a = ctx.R0; uint _b = 0; { uint _r = _a - _b; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Memory.Write8(ctx.R1 + 14, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809CA10;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // When the halfword at +8 is zero, sub_809C6EC runs first. R14 is set to the odd
            // (Thumb) return address so the callee's return lands back here.
            ctx.R0 = Loads.Halfword(ctx.R1 + 8, 3506557185u);
            { uint _a = ctx.R0; uint _b = 0; { uint _r = _a - _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C79F;
                RecompiledFuncs.Funcs.sub_809C6EC(ctx);
                // If an unwind is in progress and cannot resume at this call site, the function
                // returns at once without running the epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C79EU)) return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            // The block base is reloaded through R4 because the call may have changed R0–R3.
            ctx.R0 = Loads.Word(ctx.R4, 2118614599u);
            // R5 and R7 default to the stored bytes +24 and +25. Paths that don't compute new
            // values therefore write the same bytes back at store_target.
            ctx.R5 = Memory.Read8(ctx.R0 + 24, 774254118u);
            ctx.R7 = Memory.Read8(ctx.R0 + 25, 3640711424u);
            { uint _a = ctx.R6; uint _b = 38; { uint _r = _a - _b; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); } }
            if (ctx.C == false || ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809C8C8;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is four bytes. For example, R6 = 5 gives 0x809C7B8 + 20 =
            // 0x809C7CC, and the word there is the target. Bit 0 of the target is masked off, and
            // any target other than these five throws SwitchError.
            ctx.R0 = ctx.R6 << 2;
            ctx.R1 = 0x809C7B8;
            { uint _a = ctx.R0; uint _b = ctx.R1; { uint _r = _a + _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_r) < (_a); ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; } }
            ctx.R0 = Loads.Word(ctx.R0, 3350775736u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint jump_table_0 = ctx.R0;
            switch (jump_table_0 & ~1u) {
                case 0x809C854: goto loc_809C854;
                case 0x809C868: goto loc_809C868;
                case 0x809C86E: goto loc_809C86E;
                case 0x809C8C4: goto loc_809C8C4;
                case 0x809C8C8: goto loc_809C8C8;
                default: throw Recomp.SwitchError("sub_809C770", 0x809C7B2U, jump_table_0);
            }
            // The first id goes through MapIdToFriendAreaId, and the low byte of the result
            // becomes R5. A zero byte exits with the state block unchanged; otherwise the mode is
            // 1.
            loc_809C854:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C85B;
            RecompiledFuncs.Funcs.MapIdToFriendAreaId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C85AU)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            { uint _a = ctx.R5; uint _b = 0; { uint _r = _a - _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809CA10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto compare_mode;
            // Mode 1 with R5 forced to 0, which also makes compare_mode go on to check the second
            // id.
            loc_809C868:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 1;
            ctx.R5 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto compare_mode;
            loc_809C86E:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            // R8 − 164, sign-extended, is compared unsigned against 13. Only R8 in 164..177
            // indexes the 14-entry table at 0x809C88C; for example, R8 = 170 reads the word at
            // 0x809C8A4. Each entry leads either to mode 0 or to exit.
            ctx.R0 = ctx.R0 - 164;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            { uint _a = ctx.R0; uint _b = 13; { uint _r = _a - _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (ctx.C == false || ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809CA10;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x809C88C;
            { uint _a = ctx.R0; uint _b = ctx.R1; { uint _r = _a + _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_r) < (_a); ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; } }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            jump_table_0 = ctx.R0;
            switch (jump_table_0 & ~1u) {
                case 0x809C8C4: goto loc_809C8C4;
                case 0x809CA10: goto loc_809CA10;
                default: throw Recomp.SwitchError("sub_809C770", 0x809C884U, jump_table_0);
            }
            // Mode 0 keeps the R5 and R7 values read from the block.
            loc_809C8C4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R4 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto compare_mode;
            loc_809C8C8:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            // R6 − 12 in 0..22 (R6 from 12 to 34) indexes the table at 0x809C8E4. Larger results
            // fall through to loc_809C968. Every arrival from the R6 > 38 check lands there, since
            // R6 − 12 is then at least 27 or wraps to a large unsigned value.
            ctx.R0 = ctx.R0 - 12;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            { uint _a = ctx.R0; uint _b = 22; { uint _r = _a - _b; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x809C8E4;
                { uint _a = ctx.R0; uint _b = ctx.R1; { uint _r = _a + _b; ctx.C = (_r) < (_a); ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; } }
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                jump_table_0 = ctx.R0;
                switch (jump_table_0 & ~1u) {
                    // Each accepted target stands for loading a fixed value into R1, which then
                    // continues at loc_809C974 as if that code had run.
                    case 0x809C940: ctx.R1 = 0; break;
                    case 0x809C944: ctx.R1 = 7; break;
                    case 0x809C948: ctx.R1 = 9; break;
                    case 0x809C94C: ctx.R1 = 10; break;
                    case 0x809C950: ctx.R1 = 11; break;
                    case 0x809C954: ctx.R1 = 13; break;
                    case 0x809C958: ctx.R1 = 15; break;
                    case 0x809C95C: ctx.R1 = 17; break;
                    case 0x809C960: ctx.R1 = 19; break;
                    case 0x809C964: ctx.R1 = 32; break;
                    case 0x809C968: goto loc_809C968;
                    default: throw Recomp.SwitchError("sub_809C770", 0x809C8DCU, jump_table_0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809C974;
            }
            // Gets R1 from GetScriptVarValue, called with R0 = 0 and R1 = 19. The result is
            // sign-extended from 16 bits.
            loc_809C968:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 19;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C971;
            RecompiledFuncs.Funcs.GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C970U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            loc_809C974:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            // R1 equal to −1 (0xFFFFFFFF) exits with no change. None of the table constants is −1,
            // so only a GetScriptVarValue result can take this exit.
            ctx.R0 = 0U - ctx.R0;
            { uint _a = ctx.R1; uint _b = ctx.R0; { uint _r = _a - _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_809CA10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _a = ctx.R1; uint _b = 0; { uint _r = _a + _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_r) < (_a); ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; } }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C983;
            RecompiledFuncs.Funcs.ScriptDungeonIdToDungeonId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C982U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // The low byte of ScriptDungeonIdToDungeonId's result becomes R7, and the mode is 2.
            ctx.R7 = ctx.R0 >> 24;
            ctx.R4 = 2;
            compare_mode:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            // R2 gets the state block and R3 keeps the address of the pointer word, so later steps
            // can reload the block base.
            ctx.R0 = 0x3001B68;
            ctx.R2 = Loads.Word(ctx.R0, 469965827u);
            ctx.R1 = Loads.Word(ctx.R2 + 16, 1117864609u);
            ctx.R3 = ctx.R0;
            { uint _a = ctx.R1; uint _b = ctx.R4; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
            if (ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 2;
                Memory.Write32(ctx.R2, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto set_flag;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint _a = ctx.R4; uint _b = 1; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R2 + 24, 3506688259u);
                { uint _a = ctx.R5; uint _b = ctx.R0; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 20;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 3489976324u);
                    { uint _a = ctx.R0; uint _b = ctx.R8; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
                    if (ctx.Z == true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto check_second_id;
                    }
                }
                // On a mismatch, byte +12 and the byte at block+32 are both set to R4, which is 1
                // here.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 2, 1, 0);
                Memory.Write8(ctx.R2 + 12, (byte)ctx.R4);
                ctx.R0 = Loads.Word(ctx.R3, 1879339012u);
                ctx.R0 = ctx.R0 + 32;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto store_target;
                // When both match, the second id is checked against +22 only if R5 is zero. A
                // mismatch then sets byte +12 alone.
                check_second_id:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint _a = ctx.R5; uint _b = 0; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto store_target;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 22;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 3490697231u);
                { uint _a = ctx.R0; uint _b = ctx.R6; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto store_target;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write8(ctx.R2 + 12, (byte)ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto store_target;
            }
            // Mode 0 with an unchanged stored mode reaches store_target without marking anything,
            // so only an earlier nonzero +12 causes a store.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint _a = ctx.R4; uint _b = 2; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto store_target;
            }
            // For mode 2, R7 is compared with byte +25 and R6 with halfword +22. Any mismatch
            // falls into set_flag.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R2 + 25, 3506688259u);
            { uint _a = ctx.R7; uint _b = ctx.R0; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 22;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 3489976324u);
                { uint _a = ctx.R0; uint _b = ctx.R6; { uint _r = _a - _b; ctx.Z = (_r) == 0; } }
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto store_target;
                }
            }
            set_flag:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 1, 0);
            ctx.R1 = 1;
            Memory.Write8(ctx.R2 + 12, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R3, 1879142401u);
            ctx.R0 = ctx.R0 + 32;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // Byte +12 gates the store. When it is zero nothing is written; otherwise the mode,
            // both ids and both bytes are saved, so a later call with the same inputs matches.
            store_target:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R3, 671098880u);
            ctx.R0 = Memory.Read8(ctx.R1 + 12, 3490697231u);
            { uint _a = ctx.R0; uint _b = 0; { uint _r = _a - _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 6, 0);
                Memory.Write32(ctx.R1 + 16, ctx.R4);
                ctx.R2 = 0;
                ctx.R0 = ctx.R8;
                Memory.Write16(ctx.R1 + 20, (ushort)ctx.R0);
                Memory.Write16(ctx.R1 + 22, (ushort)ctx.R6);
                Memory.Write8(ctx.R1 + 24, (byte)ctx.R5);
                // The block base is reloaded through R3 before this access and the next one.
                ctx.R0 = Loads.Word(ctx.R3, 1746495513u);
                Memory.Write8(ctx.R0 + 25, (byte)ctx.R7);
                ctx.R1 = Loads.Word(ctx.R3, 671361028u);
                // If halfword +8 equals 4, bytes +12 and +32 stay set after the store. Any other
                // value, for example 0, clears both again.
                ctx.R0 = Loads.Halfword(ctx.R1 + 8, 3489910787u);
                { uint _a = ctx.R0; uint _b = 4; { uint _r = _a - _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_a) >= (_b); ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; } }
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 1, 1, 0);
                    Memory.Write8(ctx.R1 + 12, (byte)ctx.R2);
                    ctx.R0 = Loads.Word(ctx.R3, 1879207938u);
                    { uint _a = ctx.R0; uint _b = 32; { uint _r = _a + _b; ctx.N = (int)(_r) < 0; ctx.Z = (_r) == 0; ctx.C = (_r) < (_a); ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0; ctx.R0 = _r; } }
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                }
            }
            // The epilogue pops R8 (through R3), then R4–R7, then the return address, reversing
            // the two pushes at entry.
            loc_809CA10:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp, 3169893616u);
            ctx.R13 = sp + 4;
            ctx.R8 = ctx.R3;
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
            ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
            ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4;
            uint jump_table_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_table_1, (jump_table_1 & 1) != 0);
            // If the popped address matches the entry return address, the function simply returns
            // to its C# caller. Otherwise, a target inside this function's own address window
            // throws JumpError, and any other target goes through IndirectJump.
            if ((jump_table_1 & ~1u) != var_lr) {
                if ((jump_table_1 & ~1u) - 0x809C772u < 680u) {
                    throw Recomp.JumpError("sub_809C770", 0x809CA18U, jump_table_1);
                }
                Recomp.IndirectJump(ctx, jump_table_1);
            }
        }
        /// <summary>
        /// Does no work beyond charging one fetch, polling events and returning through R14 with
        /// jump cycles charged.
        /// </summary>
        public static void nullsub_105(RecompContext ctx) {
            uint var_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint jump_table_0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_table_0, (jump_table_0 & 1) != 0);
            if ((jump_table_0 & ~1u) != var_lr) {
                Recomp.IndirectJump(ctx, jump_table_0);
            }
        }
    }
}
}
