/*
 * Checks a target entity through a chain of tests and then either leaves it alone, shows a
 * message, or writes new status bytes into a block the entity points to. It works on a
 * RecompContext: inputs arrive in R0, R1 and the low byte of R2, each called Funcs routine takes
 * its arguments in R0–R2 and returns in R0, and Scheduler.Cycles is charged for each stretch of
 * fetched instructions. The tests are EntityIsValid, a status byte, SafeguardIsActive,
 * AbilityIsActive, MonsterIsType, a tile lookup and a table byte. Depending on them, control
 * leaves early, jumps to L_ShowMessage with a message pointer, or jumps to L_ApplyFreeze. Every
 * path that finishes reaches L_Epilogue, which pops the six saved words and returns or jumps to
 * the popped address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Expects R0 and R1 as inputs, the low byte of R2 as a flag byte, R13 as the stack
            /// pointer and R14 as the return address. On a normal exit R4–R8 and R13 are back to
            /// their entry values.
            /// </summary>
            public static void FrozenStatusTarget(RecompContext ctx)
            {
                unchecked
                {
                    // Bit 0 of the return address marks Thumb state. Clearing it gives the plain
                    // address, which the epilogue compares with the popped target to tell a normal
                    // return from a redirected one.
                    uint _epilogue_target = ctx.R14 & 4294967294u;
                    // The first block's fetch cycles are charged before anything runs. Once the
                    // total reaches NextEvent, pending events are handled first so they are not
                    // delayed past this point.
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // R4–R7 and LR are pushed as one 20-byte block, R4 at the lowest address and
                    // LR at the highest, the same layout the second and third pops in the epilogue
                    // read back.
                    uint _prologueSp = ctx.R13;
                    // PUSH
                    uint _pushSp = (_prologueSp - 20);
                    Memory.Write32(_pushSp, ctx.R4);
                    Memory.Write32(_pushSp + 4, ctx.R5);
                    Memory.Write32(_pushSp + 8, ctx.R6);
                    Memory.Write32(_pushSp + 12, ctx.R7);
                    Memory.Write32(_pushSp + 16, ctx.R14);
                    // The five stores hit consecutive words, so the sequential-access saving is
                    // taken back off the cycle count.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_pushSp, 5);
                    ctx.R13 = (_prologueSp - 20);
                    // R8 is saved by copying it into R7, which is already on the stack, and
                    // pushing that in its own 4-byte slot. The stack now sits 24 bytes below its
                    // entry value.
                    ctx.R7 = ctx.R8;
                    // PUSH
                    uint _pushSp2 = (ctx.R13 - 4);
                    Memory.Write32(_pushSp2, ctx.R7);
                    ctx.R13 = (ctx.R13 - 4);
                    // R8 keeps the first input and R5 the second for the whole routine, because
                    // R0–R2 are overwritten by every call below.
                    ctx.R8 = ctx.R0;
                    ctx.R5 = ctx.R1;
                    // Shifting left then right by 24 keeps only the low byte of R2, zero-extended:
                    // R2 = 0x00000105 gives 5. Both R4 and R6 hold that byte; R4 gates the
                    // messages after the ability and type checks, R6 the last one.
                    ctx.R2 = (ctx.R2 << 24);
                    ctx.R4 = (ctx.R2 >> 24);
                    ctx.R6 = ctx.R4;
                    // ADDS
                    uint _addRn = ctx.R5;
                    uint _addRm = 0u;
                    // ADDS with 0 copies R5 into R0 while setting flags: N and Z follow the value,
                    // and C and V always come out false.
                    uint _addResult = _addRn + _addRm;
                    ctx.N = (int)_addResult < 0;
                    ctx.Z = _addResult == 0;
                    ctx.C = _addResult < _addRn;
                    ctx.V = (int)((_addRn ^ _addResult) & (_addRm ^ _addResult)) < 0;
                    ctx.R0 = _addResult;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the address after the call with bit 0 set, so a return through
                    // the stack resumes here in Thumb state.
                    ctx.R14 = 0x080767C7u;
                    Funcs.EntityIsValid(ctx);
                    // After each call, if an unwind is in progress and TryResumeAt refuses this
                    // address (the return address with bit 0 cleared), the method returns at once.
                    // The epilogue is skipped, so the pushed words stay on the stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080767C6u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the returned value counts. Shifting it into the top
                    // bits makes the result zero exactly when that byte is zero, so 0x00000100 is
                    // treated as false.
                    ctx.R0 = (ctx.R0 << 24);
                    // CMP
                    uint _cmpRn = ctx.R0;
                    uint _cmpRm = 0u;
                    uint _cmpResult = _cmpRn - _cmpRm;
                    ctx.N = (int)_cmpResult < 0;
                    ctx.Z = _cmpResult == 0;
                    ctx.C = _cmpRn >= _cmpRm;
                    ctx.V = (int)((_cmpRn ^ _cmpRm) & (_cmpRn ^ _cmpResult)) < 0;
                    // A false result from EntityIsValid skips everything and goes straight to
                    // L_Epilogue; the two fetch charges on that path cover the taken branch.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Epilogue;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // SubstitutePlaceholderStringTags receives R0 = 0x0202DF98, R1 = the second
                    // input and R2 = 0. Its return value is not read, since R0 and R7 are reloaded
                    // right after.
                    ctx.R0 = 0x0202DF98u;
                    // ADDS
                    uint _addRn2 = ctx.R5;
                    uint _addRm2 = 0u;
                    uint _addResult2 = _addRn2 + _addRm2;
                    ctx.C = _addResult2 < _addRn2;
                    ctx.V = (int)((_addRn2 ^ _addResult2) & (_addRm2 ^ _addResult2)) < 0;
                    ctx.R1 = _addResult2;
                    // MOVS
                    uint _movsResult = 0u;
                    ctx.N = (int)_movsResult < 0;
                    ctx.Z = _movsResult == 0;
                    ctx.R2 = _movsResult;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080767D9u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080767D8u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R7 becomes the word at offset 112 of the second input and stays the base of
                    // that block for the rest of the routine. Its byte at offset 176 is then
                    // compared with 1.
                    ctx.R7 = Loads.Word(ctx.R5 + 112u, 0x30B030B0u);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 + 176u;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD071D071u);
                    // SUBS
                    uint _subsRn = ctx.R0;
                    uint _subsRm = 1u;
                    uint _subsResult = _subsRn - _subsRm;
                    ctx.N = (int)_subsResult < 0;
                    ctx.Z = _subsResult == 0;
                    ctx.C = _subsRn >= _subsRm;
                    ctx.V = (int)((_subsRn ^ _subsRm) & (_subsRn ^ _subsResult)) < 0;
                    // When that byte is exactly 1, the whole remaining body is skipped and control
                    // falls through to L_Epilogue.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // SafeguardIsActive gets the first input, the second input and the flag
                        // byte from R4. A nonzero low byte in its result ends the routine without
                        // changes.
                        ctx.R0 = ctx.R8;
                        ctx.R1 = ctx.R5;
                        // ADDS
                        uint _addRn4 = ctx.R4;
                        uint _addRm4 = 0u;
                        uint _addResult4 = _addRn4 + _addRm4;
                        ctx.N = (int)_addResult4 < 0;
                        ctx.Z = _addResult4 == 0;
                        ctx.C = _addResult4 < _addRn4;
                        ctx.V = (int)((_addRn4 ^ _addResult4) & (_addRm4 ^ _addResult4)) < 0;
                        ctx.R2 = _addResult4;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080767EFu;
                        Funcs.SafeguardIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080767EEu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0 << 24);
                        // CMP
                        uint _cmpRn5 = ctx.R0;
                        uint _cmpRm5 = 0u;
                        uint _cmpResult5 = _cmpRn5 - _cmpRm5;
                        ctx.N = (int)_cmpResult5 < 0;
                        ctx.Z = _cmpResult5 == 0;
                        ctx.C = _cmpRn5 >= _cmpRm5;
                        ctx.V = (int)((_cmpRn5 ^ _cmpRm5) & (_cmpRn5 ^ _cmpResult5)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // AbilityIsActive is asked about the second input with R1 = 65. The
                            // flag test on its low byte only updates Z, leaving N, C and V from
                            // the MOVS before the call.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // ADDS
                            uint _addRn6 = ctx.R5;
                            uint _addRm6 = 0u;
                            uint _addResult6 = _addRn6 + _addRm6;
                            ctx.C = _addResult6 < _addRn6;
                            ctx.V = (int)((_addRn6 ^ _addResult6) & (_addRm6 ^ _addResult6)) < 0;
                            ctx.R0 = _addResult6;
                            // MOVS
                            uint _movsResult2 = 65u;
                            ctx.N = (int)_movsResult2 < 0;
                            ctx.Z = _movsResult2 == 0;
                            ctx.R1 = _movsResult2;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080767FDu;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080767FCu)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R0 << 24);
                            uint _abilityResult = ctx.R0;
                            ctx.Z = _abilityResult == 0;
                            // A false ability result moves on to the type check.
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // A true ability result shows a message only when the flag byte in
                                // R4 is nonzero. The word stored at 0x080FCDE0 becomes the message
                                // argument at L_ShowMessage; a zero flag byte ends silently.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // CMP
                                uint _cmpRn8 = ctx.R4;
                                uint _cmpRm8 = 0u;
                                uint _cmpResult8 = _cmpRn8 - _cmpRm8;
                                ctx.N = (int)_cmpResult8 < 0;
                                ctx.Z = _cmpResult8 == 0;
                                ctx.C = _cmpRn8 >= _cmpRm8;
                                ctx.V = (int)((_cmpRn8 ^ _cmpRm8) & (_cmpRn8 ^ _cmpResult8)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_Epilogue;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R0 = 0x080FCDE0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_ShowMessage;
                            }
                            // MonsterIsType is asked about the second input with R1 = 6. A true
                            // result follows the same rule as the ability check, using the word at
                            // 0x080FCE00.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // ADDS
                            uint _addRn10 = ctx.R5;
                            uint _addRm10 = 0u;
                            uint _addResult10 = _addRn10 + _addRm10;
                            ctx.C = _addResult10 < _addRn10;
                            ctx.V = (int)((_addRn10 ^ _addResult10) & (_addRm10 ^ _addResult10)) < 0;
                            ctx.R0 = _addResult10;
                            // MOVS
                            uint _movsResult3 = 6u;
                            ctx.N = (int)_movsResult3 < 0;
                            ctx.Z = _movsResult3 == 0;
                            ctx.R1 = _movsResult3;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0807681Du;
                            Funcs.MonsterIsType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807681Cu)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R0 << 24);
                            uint _typeResult = ctx.R0;
                            ctx.Z = _typeResult == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // A zero flag byte in R4 ends the routine without a message.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // CMP
                                uint _cmpRn12 = ctx.R4;
                                uint _cmpRm12 = 0u;
                                uint _cmpResult12 = _cmpRn12 - _cmpRm12;
                                ctx.N = (int)_cmpResult12 < 0;
                                ctx.Z = _cmpResult12 == 0;
                                ctx.C = _cmpRn12 >= _cmpRm12;
                                ctx.V = (int)((_cmpRn12 ^ _cmpRm12) & (_cmpRn12 ^ _cmpResult12)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_Epilogue;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R0 = 0x080FCE00u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_ShowMessage;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // ADDS
                            uint _addRn13 = ctx.R5;
                            uint _addRm13 = 0u;
                            uint _addResult13 = _addRn13 + _addRm13;
                            ctx.N = (int)_addResult13 < 0;
                            ctx.Z = _addResult13 == 0;
                            ctx.C = _addResult13 < _addRn13;
                            ctx.V = (int)((_addRn13 ^ _addResult13) & (_addRm13 ^ _addResult13)) < 0;
                            ctx.R0 = _addResult13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08076837u;
                            // GetTileAtEntitySafe returns an address in R0. The halfword there is
                            // masked to its low two bits, and only the value 2 keeps going down
                            // this path.
                            Funcs.GetTileAtEntitySafe(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076836u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008u);
                            ctx.R0 = 3u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // Halfword 0x0006 masks to 2 and continues; 0x0005 masks to 1 and goes
                            // to L_ApplyFreeze.
                            uint _shortcond_andr2 = (ctx.R0 - 2);
                            ctx.Z = _shortcond_andr2 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_ApplyFreeze;
                            }
                            // For bits equal to 2, the word at 0x0203B418 plus 0x3A0E addresses a
                            // signed halfword. That halfword, sign-extended, indexes bytes
                            // starting at 0x0810ACC0, and any byte other than 1 goes to
                            // L_ApplyFreeze.
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 3, 3, 3);
                            ctx.R1 = 0x0810ACC0u;
                            ctx.R0 = 0x0203B418u;
                            ctx.R0 = Loads.Word(ctx.R0, 0x18801880u);
                            ctx.R2 = 0x3A0Eu;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R2 = 0u;
                            // The halfword is sign-extended, so a stored 0xFFFF adds -1 and reads
                            // the byte just before 0x0810ACC0.
                            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x78007800u);
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD110D110u);
                            uint _shortcond_sub1 = (ctx.R0 - 1);
                            ctx.Z = _shortcond_sub1 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_ApplyFreeze;
                            }
                            // Reaching here means the tile bits were 2 and the table byte was 1.
                            // R6, the flag byte saved at entry, decides: 0 ends silently, anything
                            // else shows the message at 0x080FCE34.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // CMP
                            uint _cmpRn18 = ctx.R6;
                            uint _cmpRm18 = 0u;
                            uint _cmpResult18 = _cmpRn18 - _cmpRm18;
                            ctx.N = (int)_cmpResult18 < 0;
                            ctx.Z = _cmpResult18 == 0;
                            ctx.C = _cmpRn18 >= _cmpRm18;
                            ctx.V = (int)((_cmpRn18 ^ _cmpRm18) & (_cmpRn18 ^ _cmpResult18)) < 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_Epilogue;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R0 = 0x080FCE34u;
// L_ShowMessage is entered with R0 holding the address of a word. That word becomes R2, with the
// first input in R0 and the second in R1, and the routine always ends after the call.
L_ShowMessage:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29u);
                            ctx.R0 = ctx.R8;
                            // ADDS
                            uint _addRn14 = ctx.R5;
                            uint _addRm14 = 0u;
                            uint _addResult14 = _addRn14 + _addRm14;
                            ctx.N = (int)_addResult14 < 0;
                            ctx.Z = _addResult14 == 0;
                            ctx.C = _addResult14 < _addRn14;
                            ctx.V = (int)((_addRn14 ^ _addResult14) & (_addRm14 ^ _addResult14)) < 0;
                            ctx.R1 = _addResult14;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08076867u;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076866u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Epilogue;
// R6 is repointed at the status byte at offset 176 of the R7 block. The store of 1 below goes
// through this address.
L_ApplyFreeze:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                            ctx.R6 = ctx.R7;
                            ctx.R6 = ctx.R6 + 176u;
                            ctx.R0 = Memory.Read8(ctx.R6, 0x06000600u);
                            // Subtracting 3 and keeping the low byte maps 3 to 0 and 4 to 1, while
                            // smaller values wrap: 2 becomes 255 and 0 becomes 253.
                            ctx.R0 = ctx.R0 - 3u;
                            ctx.R0 = (ctx.R0 << 24);
                            ctx.R0 = (ctx.R0 >> 24);
                            uint _subsRn20 = ctx.R0;
                            uint _subsRm20 = 1u;
                            uint _subsResult20 = _subsRn20 - _subsRm20;
                            ctx.Z = _subsResult20 == 0;
                            ctx.C = _subsRn20 >= _subsRm20;
                            // C set with Z clear means that byte is above 1 unsigned, so
                            // sub_8076CB4 runs only when the status byte was 3 or 4.
                            if (ctx.C && !ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                                // sub_8076CB4 receives the word at offset 156 of the R7 block.
                                ctx.R0 = ctx.R7;
                                // ADDS
                                uint _addRn21 = ctx.R0;
                                uint _addRm21 = 156u;
                                uint _addResult21 = _addRn21 + _addRm21;
                                ctx.N = (int)_addResult21 < 0;
                                ctx.Z = _addResult21 == 0;
                                ctx.C = _addResult21 < _addRn21;
                                ctx.V = (int)((_addRn21 ^ _addResult21) & (_addRm21 ^ _addResult21)) < 0;
                                ctx.R0 = _addResult21;
                                ctx.R0 = Loads.Word(ctx.R0, 0xFA11FA11u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08076893u;
                                Funcs.sub_8076CB4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076892u)) return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // ADDS
                            uint _addRn22 = ctx.R5;
                            uint _addRm22 = 0u;
                            uint _addResult22 = _addRn22 + _addRm22;
                            ctx.N = (int)_addResult22 < 0;
                            ctx.Z = _addResult22 == 0;
                            ctx.C = _addResult22 < _addRn22;
                            ctx.V = (int)((_addRn22 ^ _addResult22) & (_addRm22 ^ _addResult22)) < 0;
                            // sub_8041F08 receives the second input and is called on every path
                            // into L_ApplyFreeze.
                            ctx.R0 = _addResult22;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08076899u;
                            Funcs.sub_8041F08(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08076898u)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 1, 1, 0);
                            // R4 is cleared so it can supply the zero stored at offset 185. The
                            // status byte at offset 176 becomes 1 through the address kept in R6.
                            ctx.R4 = 0u;
                            ctx.R0 = 1u;
                            Memory.Write8(ctx.R6, (byte)ctx.R0);
                            // CalculateStatusTurns receives R0 = the second input, R1 = 0x080F4E2C
                            // and R2 = 1.
                            ctx.R1 = 0x080F4E2Cu;
                            // ADDS
                            uint _addRn23 = ctx.R5;
                            uint _addRm23 = 0u;
                            uint _addResult23 = _addRn23 + _addRm23;
                            ctx.C = _addResult23 < _addRn23;
                            ctx.V = (int)((_addRn23 ^ _addResult23) & (_addRm23 ^ _addResult23)) < 0;
                            ctx.R0 = _addResult23;
                            // MOVS
                            uint _movsResult4 = 1u;
                            ctx.N = (int)_movsResult4 < 0;
                            ctx.Z = _movsResult4 == 0;
                            ctx.R2 = _movsResult4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080768A9u;
                            Funcs.CalculateStatusTurns(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080768A8u)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 2, 2, 0);
                            // The returned count plus one is stored as a byte at offset 184,
                            // keeping only the low 8 bits, so a result of 255 stores 0. The byte
                            // at offset 185 gets 0 from R4.
                            ctx.R0 = ctx.R0 + 1u;
                            ctx.R1 = ctx.R7;
                            ctx.R1 = ctx.R1 + 184u;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 + 185u;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            // The message argument is the word stored at 0x080FB610, passed with
                            // the first input in R0 and the second in R1.
                            ctx.R0 = 0x080FB610u;
                            ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29u);
                            ctx.R0 = ctx.R8;
                            // ADDS
                            uint _addRn28 = ctx.R5;
                            uint _addRm28 = 0u;
                            uint _addResult28 = _addRn28 + _addRm28;
                            ctx.N = (int)_addResult28 < 0;
                            ctx.Z = _addResult28 == 0;
                            ctx.C = _addResult28 < _addRn28;
                            ctx.V = (int)((_addRn28 ^ _addResult28) & (_addRm28 ^ _addResult28)) < 0;
                            ctx.R1 = _addResult28;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080768C3u;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080768C2u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // ADDS
                            uint _addRn29 = ctx.R5;
                            uint _addRm29 = 0u;
                            uint _addResult29 = _addRn29 + _addRm29;
                            ctx.N = (int)_addResult29 < 0;
                            ctx.Z = _addResult29 == 0;
                            ctx.C = _addResult29 < _addRn29;
                            ctx.V = (int)((_addRn29 ^ _addResult29) & (_addRm29 ^ _addResult29)) < 0;
                            ctx.R0 = _addResult29;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080768C9u;
                            // UpdateStatusIconFlags receives the second input, and control then
                            // falls into L_Epilogue.
                            Funcs.UpdateStatusIconFlags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080768C8u)) return;
                        }
                    }
// L_Epilogue pops in reverse of the prologue: first the R8 slot through R3, then R4–R7, then the
// saved LR into R0. R3 and R0 are left holding those popped words, so R0 carries no result back.
L_Epilogue:
                    // POP
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                    uint _popSp = ctx.R13;
                    uint _popAddr = _popSp;
                    ctx.R3 = Memory.Read32(_popAddr, 0xBCF0BCF0u);
                    ctx.R13 = (_popSp + 4);
                    ctx.R8 = ctx.R3;
                    // POP
                    uint _popSp2 = ctx.R13;
                    uint _popAddr2 = _popSp2;
                    ctx.R4 = Memory.Read32(_popAddr2, 0x47004700u);
                    ctx.R5 = Memory.Read32(_popAddr2 + 4, 0x47004700u);
                    ctx.R6 = Memory.Read32(_popAddr2 + 8, 0x47004700u);
                    ctx.R7 = Memory.Read32(_popAddr2 + 12, 0x47004700u);
                    // The four loads read consecutive words, so the sequential-access saving is
                    // subtracted just as for the push.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_popAddr2, 4);
                    ctx.R13 = (_popSp2 + 16);
                    // POP
                    uint _popSp3 = ctx.R13;
                    uint _popAddr3 = _popSp3;
                    ctx.R0 = Memory.Read32(_popAddr3, 0x00000000u);
                    ctx.R13 = (_popSp3 + 4);
                    uint _popTarget = ctx.R0;
                    // Jump cycles are charged with the Thumb bit of the popped address, before it
                    // is decided where control goes.
                    Scheduler.Cycles += CPUTiming.JumpCycles(_popTarget, (_popTarget & 1u) != 0u);
                    // A popped address equal to the entry return address (bit 0 cleared) just
                    // returns to the C# caller. Any other target goes to IndirectJump.
                    if ((_popTarget & 4294967294u) != _epilogue_target)
                    {
                        uint _popTargetL = _popTarget & 4294967294u;
                        // The unsigned subtraction covers 0x080767B2 up to 0x080768DB, which
                        // contains every return address used in this method; a target there raises
                        // JumpError instead. Lower addresses wrap to large values and pass
                        // through.
                        if (_popTargetL - 0x080767B2u < 0x12Au) throw Recomp.JumpError("FrozenStatusTarget", 0x080768D0u, _popTarget);
                        Recomp.IndirectJump(ctx, _popTarget);
                    }
                }
            }
        }
    }
}
