/*
 * Two routines run menu steps on an emulated register context. Each one saves R4 and the return
 * register on the stack addressed by R13. It then calls named helpers, charging fetch cycles to
 * AGBModern.Scheduler, and branches on the values those helpers leave in R0 or in a stack slot. At
 * the end it pops the saved return value and jumps to it. sub_8034254 reads a result code into a
 * stack slot and then shows the friend list, frees it, or opens the recruited-monster summary
 * menu. sub_8034310 handles input for that summary menu and can close it. Both reach one structure
 * through the word at 33796924: sub_8034254 writes 126 to its offset 4, and sub_8034310 reads that
 * field back to choose the next menu state.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Pushes R4 and R14 plus one four-byte result slot, so the frame is 12 bytes. The slot
        /// starts as 0xFFFFFFFF and is later read back as the code that picks a branch. Codes 8 or
        /// 5 show the friend list, 9 frees it and sets state 41, and 10 opens the summary menu and
        /// sets state 40. Any other code changes nothing here.
        /// </summary>
        public static void sub_8034254(LibRecomp.RecompContext ctx)
        {
            // The entry return address with bit 0 cleared. At the end, a popped target equal to
            // this is a plain return that needs no indirect jump.
            uint _restore_pc = ctx.R14 & ~1u;
            uint _label = default;
            // The entry cost is charged first. Pending scheduler events are serviced here, and
            // only here, when the running cycle count has reached NextEvent.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint _addr = ctx.R13;
            // R4 goes to SP-8 and R14 to SP-4, matching the pop order in the epilogue.
            // SequentialSaving is then subtracted once for the two adjacent 32-bit writes.
            AGBModern.Memory.Write32(_addr - 8, ctx.R4);
            AGBModern.Memory.Write32(_addr - 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr - 8, 2);
            ctx.R13 = _addr - 8u;
            // A further 4 bytes are reserved for the result slot. After this step R13 points at
            // the slot and the saved R4 sits at R13+4.
            ctx.R13 = ctx.R13 - 4u;
            // 0 minus 1 gives 0xFFFFFFFF with C false (a borrow) and V false. That value is stored
            // as the slot's initial contents.
            ctx.R0 = 1u;
            uint _op1 = ctx.R0;
            uint _op2 = 0u;
            uint _res = _op2 - _op1;
            ctx.C = _op2 >= _op1;
            ctx.V = ((_op2 ^ _op1) & (_op2 ^ _res)) >> 31 != 0;
            ctx.R0 = _res;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            // R0 is then zeroed, with N false and Z true, as the argument for
            // FriendList_HandleInput.
            uint _t = 0u;
            ctx.N = (int)_t < 0;
            ctx.Z = _t == 0u;
            ctx.R0 = _t;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is loaded with 0x8034265, the resume address 0x8034264 used below with bit 0
            // set. Every call in both methods follows this pattern.
            ctx.R14 = 134431333u;
            Funcs.FriendList_HandleInput(ctx);
            // If the callee has started an unwind, TryResumeAt decides whether execution may
            // continue here. A false result makes this method return at once, without running its
            // epilogue.
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x8034264u)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 is set to 33796924 and the word read there is used as a base pointer. 195 shifted
            // left by 2 gives offset 780, so sub_8012FD8 receives base+780.
            ctx.R4 = 33796924u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 8978569u);
            ctx.R1 = 195u;
            ctx.R1 = ctx.R1 << 2;
            // These flags follow the add but nothing reads them before the unconditional call.
            _op1 = ctx.R0;
            _op2 = ctx.R1;
            _res = _op1 + _op2;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0u;
            ctx.C = _res < _op1;
            ctx.V = ((_op1 ^ _res) & (_op2 ^ _res)) >> 31 != 0;
            ctx.R0 = _res;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134431347u;
            Funcs.sub_8012FD8(ctx);
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x8034272u)) return;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_8012FD8's result, so Z is set
            // exactly when that byte is zero. For example, 0x100 becomes 0 and takes this branch,
            // while 0x01 becomes 0x01000000 and does not.
            ctx.R0 = ctx.R0 << 24;
            _t = ctx.R0;
            ctx.Z = _t == 0u;
            if (ctx.Z)
            {
                // Recomputes base+780 from the word at R4 and passes R13, the address of the
                // result slot, in R1 to sub_8013114.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 8978569u);
                ctx.R1 = 195u;
                ctx.R1 = ctx.R1 << 2;
                _op1 = ctx.R0;
                _op2 = ctx.R1;
                _res = _op1 + _op2;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.C = _res < _op1;
                ctx.V = ((_op1 ^ _res) & (_op2 ^ _res)) >> 31 != 0;
                ctx.R0 = _res;
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134431367u;
                Funcs.sub_8013114(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x8034286u)) return;
                }
            }
            else
            {
                // When the low byte is nonzero, only the fetch cost is charged and sub_8013114 is
                // skipped.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The result slot is loaded into R0 and tested against 8 first. Equality leaves
            // _showFriendList true.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0u, 3492728878u);
            _res = ctx.R0 - 8u;
            ctx.Z = _res == 0u;
            // _showFriendList marks the paths that end by showing the friend list. Each path that
            // must not show it clears the flag.
            bool _showFriendList = true;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // For codes other than 8, !Z && N==V is a signed greater-than test. Code 9 gives
                // res 1 with N and V false, so the branch is taken. 0xFFFFFFFF (signed -1) gives N
                // true and V false, so it falls to the else branch.
                _op1 = ctx.R0;
                _op2 = 8u;
                _res = _op1 - _op2;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Among codes above 8, a zero result means code 9, which goes to the freeing
                    // branch in the else part. Any other code is tested against 10.
                    _op1 = ctx.R0;
                    _op2 = 9u;
                    _res = _op1 - _op2;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _op1 >= _op2;
                    ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        _op1 = ctx.R0;
                        _op2 = 10u;
                        _res = _op1 - _op2;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0u;
                        ctx.C = _op1 >= _op2;
                        ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                            // For code 10, the word at R4 is used as a pointer and 126 is written
                            // at its offset 4. 239 shifted left by 2 gives offset 956 for
                            // RestoreSavedWindows.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 1614897217u);
                            ctx.R1 = 126u;
                            AGBModern.Memory.Write32(ctx.R0 + 4, ctx.R1);
                            ctx.R1 = 239u;
                            ctx.R1 = ctx.R1 << 2;
                            _op1 = ctx.R0;
                            _op2 = ctx.R1;
                            _res = _op1 + _op2;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.C = _res < _op1;
                            ctx.V = ((_op1 ^ _res) & (_op2 ^ _res)) >> 31 != 0;
                            ctx.R0 = _res;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431427u;
                            Funcs.RestoreSavedWindows(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x80342c2u)) return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431431u;
                            Funcs.ResetUnusedInputStruct(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x80342c6u)) return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // ShowWindows receives R0 = 0, R1 = 1 and R2 = 1. N and Z follow R2,
                            // the last value moved.
                            ctx.R0 = 0u;
                            ctx.R1 = 1u;
                            ctx.R2 = 1u;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431441u;
                            Funcs.ShowWindows(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x80342d0u)) return;
                            }
                            // 167 shifted left by 3 gives offset 1336. The sign-extended 16-bit
                            // value read there becomes R0, with R1 = 0, for
                            // RecruitedMonSummaryMenu_Create.
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 13172937u);
                            ctx.R1 = 167u;
                            ctx.R1 = ctx.R1 << 3;
                            _op1 = ctx.R0;
                            _op2 = ctx.R1;
                            _res = _op1 + _op2;
                            ctx.C = _res < _op1;
                            ctx.V = ((_op1 ^ _res) & (_op2 ^ _res)) >> 31 != 0;
                            ctx.R0 = _res;
                            ctx.R1 = 0u;
                            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 4159764464u);
                            ctx.R1 = 0u;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431459u;
                            Funcs.RecruitedMonSummaryMenu_Create(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x80342e2u)) return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Menu state 40 is set once the summary menu has been created.
                            ctx.R0 = 40u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431465u;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x80342e8u)) return;
                            }
                            // Both arms of the test against 10 end with the same two fetch
                            // charges, so either outcome costs the same cycles.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // For code 9, the list is freed with FriendList_Free and the menu state is
                        // set to 41.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134431403u;
                        Funcs.FriendList_Free(ctx);
                        if (LibRecomp.Recomp.IsUnwinding)
                        {
                            if (!LibRecomp.Recomp.TryResumeAt(0x80342aau)) return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 41u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134431409u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding)
                        {
                            if (!LibRecomp.Recomp.TryResumeAt(0x80342b0u)) return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Every code above 8 ends here without showing the friend list.
                    _showFriendList = false;
                }
                else
                {
                    // For signed codes below 8, only 5 keeps _showFriendList true. Any other
                    // clears it, including the initial 0xFFFFFFFF if nothing has written the slot.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _op1 = ctx.R0;
                    _op2 = 5u;
                    _res = _op1 - _op2;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _op1 >= _op2;
                    ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _showFriendList = false;
                    }
                }
            }
            if (_showFriendList)
            {
                // Shared by codes 8 and 5: base+860 (215 shifted left by 2) and R1 = 3 go to
                // sub_8035CC0. Then FriendList_ShowWindow runs and the state becomes 38.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                ctx.R0 = 33796924u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0u, 8978569u);
                ctx.R1 = 215u;
                ctx.R1 = ctx.R1 << 2;
                _op1 = ctx.R0;
                _op2 = ctx.R1;
                _res = _op1 + _op2;
                ctx.C = _res < _op1;
                ctx.V = ((_op1 ^ _res) & (_op2 ^ _res)) >> 31 != 0;
                ctx.R0 = _res;
                ctx.R1 = 3u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134431483u;
                Funcs.sub_8035CC0(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x80342fau)) return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134431487u;
                Funcs.FriendList_ShowWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x80342feu)) return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 38u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134431493u;
                Funcs.SetFriendRescueMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x8034304u)) return;
                }
            }
            // The epilogue first drops the 4-byte result slot. It then pops R4 and, into R0, the
            // saved R14.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4u;
            _addr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(_addr + 0u, 1191200512u);
            ctx.R13 = ctx.R13 + 4u;
            _addr = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(_addr + 0u, 3007099708u);
            ctx.R13 = ctx.R13 + 4u;
            _label = ctx.R0;
            // Cycles for the jump are charged from the popped target, with its bit 0 passed as a
            // flag.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_label, (_label & 1u) != 0);
            // A target equal to the entry-time return address is a normal return. Otherwise, a
            // masked target in 0x8034256..0x803430F throws JumpError, and any other target goes to
            // IndirectJump. Unsigned subtraction makes lower addresses wrap to large values, so
            // they also fail the range test.
            if ((_label & ~1u) != _restore_pc)
            {
                if ((_label & ~1u) - 0x8034256u < 0xbau)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8034254", 0x803430au, _label);
                }
                LibRecomp.Recomp.IndirectJump(ctx, _label);
            }
        }

        /// <summary>
        /// Pushes only R4 and R14 (8 bytes) and branches on the R0 returned by
        /// RecruitedMonSummaryMenu_Input. Code 1 sets up and shows the windows again, codes 2 and 3
        /// close the summary menu, and 0 or anything above 3 changes nothing here.
        /// </summary>
        public static void sub_8034310(LibRecomp.RecompContext ctx)
        {
            uint _restore_pc = ctx.R14 & ~1u;
            uint _label = default;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint _addr = ctx.R13;
            // Same prologue as sub_8034254 but with no result slot, so R13 ends exactly 8 bytes
            // lower.
            AGBModern.Memory.Write32(_addr - 8, ctx.R4);
            AGBModern.Memory.Write32(_addr - 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_addr - 8, 2);
            ctx.R13 = _addr - 8u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134431511u;
            Funcs.RecruitedMonSummaryMenu_Input(ctx);
            if (LibRecomp.Recomp.IsUnwinding)
            {
                if (!LibRecomp.Recomp.TryResumeAt(0x8034316u)) return;
            }
            // The first test checks for code 1, which is handled by the else branch at the end of
            // the method.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _op1 = ctx.R0;
            uint _op2 = 1u;
            uint _res = _op1 - _op2;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0u;
            ctx.C = _op1 >= _op2;
            ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // With 1 ruled out, C after r-1 is set for every r except 0 (unsigned borrow). So
                // code 0 goes straight to the epilogue.
                _op1 = ctx.R0;
                _op2 = 1u;
                _res = _op1 - _op2;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.C = _op1 >= _op2;
                ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                if (ctx.C)
                {
                    // C && !Z after r-3 is an unsigned greater-than test. For example, 4 gives 1
                    // and skips the closing branch. Code 2 gives 0xFFFFFFFF with C false and code
                    // 3 gives zero, so both reach it.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _op1 = ctx.R0;
                    _op2 = 3u;
                    _res = _op1 - _op2;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _op1 >= _op2;
                    ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                    if (ctx.C && !ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // For codes 2 and 3, the summary menu is destroyed and input is reset. The
                        // windows at offset 956 (239 shifted left by 2) of the shared structure
                        // are then shown with R1 = R2 = 1.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134431533u;
                        Funcs.RecruitedMonSummaryMenu_Destroy(ctx);
                        if (LibRecomp.Recomp.IsUnwinding)
                        {
                            if (!LibRecomp.Recomp.TryResumeAt(0x803432cu)) return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134431537u;
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (LibRecomp.Recomp.IsUnwinding)
                        {
                            if (!LibRecomp.Recomp.TryResumeAt(0x8034330u)) return;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                        ctx.R4 = 33796924u;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 8978569u);
                        ctx.R1 = 239u;
                        ctx.R1 = ctx.R1 << 2;
                        _op1 = ctx.R0;
                        _op2 = ctx.R1;
                        _res = _op1 + _op2;
                        ctx.C = _res < _op1;
                        ctx.V = ((_op1 ^ _res) & (_op2 ^ _res)) >> 31 != 0;
                        ctx.R0 = _res;
                        ctx.R1 = 1u;
                        ctx.R2 = 1u;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134431555u;
                        Funcs.ShowWindows(ctx);
                        if (LibRecomp.Recomp.IsUnwinding)
                        {
                            if (!LibRecomp.Recomp.TryResumeAt(0x8034342u)) return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 1u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134431561u;
                        // sub_8023B7C receives R0 = 1.
                        Funcs.sub_8023B7C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding)
                        {
                            if (!LibRecomp.Recomp.TryResumeAt(0x8034348u)) return;
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // R4, set to 33796924 above, is replaced by the word stored at that
                        // address. R0 then reads offset 4, the field sub_8034254 sets to 126
                        // before creating the summary menu.
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R4 + 0u, 679356542u);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 4u, 3507343629u);
                        _op1 = ctx.R0;
                        _op2 = 126u;
                        _res = _op1 - _op2;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0u;
                        ctx.C = _op1 >= _op2;
                        ctx.V = ((_op1 ^ _op2) & (_op1 ^ _res)) >> 31 != 0;
                        // Any value other than 126 is passed unchanged in R0 to
                        // SetFriendRescueMenuState as the new state.
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431601u;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x8034370u)) return;
                            }
                        }
                        else
                        {
                            // When the field is 126, sub_8035CF4 receives base+540 (135 shifted
                            // left by 2), R1 = 3 and R2 = 1. The state is then set to 39.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            ctx.R1 = 135u;
                            ctx.R1 = ctx.R1 << 2;
                            _op1 = ctx.R4;
                            _op2 = ctx.R1;
                            _res = _op1 + _op2;
                            ctx.C = _res < _op1;
                            ctx.V = (((_op1 ^ _res) & (_op2 ^ _res)) >> 31) != 0u;
                            ctx.R0 = _res;
                            ctx.R1 = 3u;
                            ctx.R2 = 1u;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431583u;
                            Funcs.sub_8035CF4(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x803435eu)) return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 39u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134431589u;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (LibRecomp.Recomp.IsUnwinding)
                            {
                                if (!LibRecomp.Recomp.TryResumeAt(0x8034364u)) return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    // Codes above 3 only pay the branch cost.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                // Code 1 calls RecruitedMonSummaryMenu_SetupAndShowWindows, then goes to the
                // epilogue.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134431519u;
                Funcs.RecruitedMonSummaryMenu_SetupAndShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding)
                {
                    if (!LibRecomp.Recomp.TryResumeAt(0x803431eu)) return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // No extra slot was reserved, so the epilogue pops R4 straight from R13 and then the
            // saved return value into R0.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            _addr = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(_addr + 0u, 1191200512u);
            ctx.R13 = ctx.R13 + 4u;
            _addr = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(_addr + 0u, 0u);
            ctx.R13 = ctx.R13 + 4u;
            _label = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_label, (_label & 1u) != 0);
            // Same return check as sub_8034254, with a rejected range of 0x8034312..0x8034375. For
            // example, a target of 0x8034320 gives 0xE, which is below 0x64, so JumpError is
            // thrown.
            if ((_label & ~1u) != _restore_pc)
            {
                if ((_label & ~1u) - 0x8034312u < 0x64u)
                {
                    throw LibRecomp.Recomp.JumpError("sub_8034310", 0x8034374u, _label);
                }
                LibRecomp.Recomp.IndirectJump(ctx, _label);
            }
        }
    }
}
