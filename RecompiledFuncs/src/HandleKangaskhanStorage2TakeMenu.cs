/*
 * Emulates three ARM-style routines on a shared RecompContext: each saves R14 on the emulated
 * stack, adds CPUTiming costs to the global Cycles counter, and services pending events at entry.
 * Each then branches on the results of the routines it calls by setting the N, Z, C and V flags
 * the way ARM compares do. HandleKangaskhanStorage2TakeMenu reads a result code into a stack word,
 * and for code 3 checks the filled inventory slot count, subtracts from a halfword table entry,
 * packs two bytes into a record and calls AddHeldItemToInventory before picking the next state,
 * while sub_8018AC8 and sub_8018AE4 map a result of 2 or 3 to states 5 and 11. Every state change
 * goes through UpdateKangaskhanStorage2State with the state in R0, and before each call R14 is set
 * to a resume address. At exit the popped return address is compared with the entry R14 and
 * otherwise routed to IndirectJump or rejected with JumpError.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HandleKangaskhanStorage2TakeMenu(RecompContext ctx) {
            // LR is used only as the argument to JumpError when the popped return address lands
            // inside this routine's own span.
            const uint LR = 134318788u;
            // Bit 0 of the caller's R14 is masked off so it can be compared with the masked
            // address popped at exit.
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The entry fetch cost is charged first, so a pending event that has become due is
            // serviced before any register or memory work.
            Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // R4 and R14 are stored as a pair below the stack pointer; SequentialSaving then takes
            // back cycles for the two sequential stores.
            var __v72 = ctx.R13;
            Memory.Write32(__v72 - 8u, ctx.R4);
            Memory.Write32(__v72 - 4u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(__v72 - 8u, 2);
            ctx.R13 = __v72 - 8u;
            // Reserves 8 bytes of locals: the word at sp+0 receives a result code and the word at
            // sp+4 holds the record built for AddHeldItemToInventory; both are released in the
            // epilogue.
            ctx.R13 = ctx.R13 - 8u;
            // The result word starts at 0, so if the query below is skipped the dispatch sees 0,
            // which is neither 1, 3 nor 4, and the routine exits with no state change.
            var __v74 = 0u;
            ctx.N = (int)__v74 < 0;
            ctx.Z = __v74 == 0u;
            ctx.R0 = __v74;
            Memory.Write32(ctx.R13, ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume point with bit 0 set; the TryResumeAt check after the call
            // uses the same value minus one, e.g. 134318549 and 134318548.
            ctx.R14 = 134318549u;
            Funcs.sub_801CA08(ctx);
            // If the callee began an unwind that cannot resume here, the routine returns at once
            // without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318548u)) return;
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 holds the address of a global pointer word; the later loads in the query branch
            // reuse R4 across the calls instead of reloading it.
            ctx.R4 = 33796620u;
            ctx.R0 = Loads.Word(ctx.R4, 4160419834u);
            var __v79 = ctx.R0;
            var __v80 = 112u;
            // R0 becomes the pointer plus 112 with full ADD flags; C is set only if the unsigned
            // sum wraps.
            var __v81 = __v79 + __v80;
            ctx.N = (int)__v81 < 0;
            ctx.Z = __v81 == 0u;
            ctx.C = __v81 < __v79;
            ctx.V = (int)((__v79 ^ __v81) & (__v80 ^ __v81)) < 0;
            ctx.R0 = __v81;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318559u;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318558u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the returned value, so Z is set
            // exactly when that byte is 0; a non-zero byte skips the query and leaves the result
            // word at 0.
            ctx.R0 = ctx.R0 << 24;
            var __v82 = ctx.R0;
            ctx.Z = __v82 == 0u;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                var __v85 = ctx.R0;
                var __v86 = 112u;
                var __v87 = __v85 + __v86;
                ctx.N = (int)__v87 < 0;
                ctx.Z = __v87 == 0u;
                ctx.C = __v87 < __v85;
                ctx.V = (int)((__v85 ^ __v87) & (__v86 ^ __v87)) < 0;
                ctx.R0 = __v87;
                // R1 passes the address of the result word at sp+0, which is read back right after
                // the call.
                ctx.R1 = ctx.R13;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318575u;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318574u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The result word is reloaded and compared with 1; a value of 1 skips the store
                // below.
                ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                var __v92 = ctx.R1 - 1u;
                ctx.Z = __v92 == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    // Any other value, 0 included, is written as a word at offset 28 of the
                    // structure the global pointer refers to.
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                    Memory.Write32(ctx.R0 + 28u, ctx.R1);
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Dispatch on the result word: 3 goes on to take an item, 1 ends in state 11, 4 ends
            // in state 14, and any other value exits with no state change.
            ctx.R0 = Loads.Word(ctx.R13, 3490304009u);
            var __v98 = ctx.R0;
            var __v99 = 3u;
            var __v100 = __v98 - __v99;
            ctx.N = (int)__v100 < 0;
            ctx.Z = __v100 == 0u;
            // The flags copy an ARM CMP: for R0 = 2, 2 - 3 wraps to 4294967295, giving N set, Z
            // clear, C clear and V clear.
            ctx.C = __v98 >= __v99;
            ctx.V = (int)((__v98 ^ __v99) & (__v98 ^ __v100)) < 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var __v102 = ctx.R0;
                var __v103 = 3u;
                var __v104 = __v102 - __v103;
                ctx.N = (int)__v104 < 0;
                ctx.Z = __v104 == 0u;
                ctx.V = (int)((__v102 ^ __v103) & (__v102 ^ __v104)) < 0;
                // Signed greater-than test (Z clear and N equal to V): values above 3, such as 4
                // or 7, go to the check against 4; values below 3, including any that are negative
                // as signed, go to the check against 1.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var __v107 = ctx.R0;
                    var __v108 = 1u;
                    var __v109 = __v107 - __v108;
                    ctx.N = (int)__v109 < 0;
                    ctx.Z = __v109 == 0u;
                    ctx.C = __v107 >= __v108;
                    ctx.V = (int)((__v107 ^ __v108) & (__v107 ^ __v109)) < 0;
                    // A code of 1 jumps to _L2; anything else below 3 leaves through _L3.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _L2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L3;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var __v112 = ctx.R0;
                var __v113 = 4u;
                var __v114 = __v112 - __v113;
                ctx.N = (int)__v114 < 0;
                ctx.Z = __v114 == 0u;
                ctx.C = __v112 >= __v113;
                ctx.V = (int)((__v112 ^ __v113) & (__v112 ^ __v114)) < 0;
                // A code of 4 jumps to _L1; any larger value leaves through _L3.
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L1;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _L3;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318615u;
            // Code 3 first asks for the filled slot count, which is returned in R0.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318614u)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __v118 = ctx.R0;
            var __v119 = 19u;
            var __v120 = __v118 - __v119;
            ctx.N = (int)__v120 < 0;
            ctx.Z = __v120 == 0u;
            ctx.C = __v118 >= __v119;
            ctx.V = (int)((__v118 ^ __v119) & (__v118 ^ __v120)) < 0;
            // Continues to the take only when the count is 19 or less as a signed value; for 20,
            // 20 - 19 = 1 leaves Z clear and N equal to V, so the else branch runs.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // With 20 or more slots filled, sub_8012EA4 gets the pointer plus 112 and R1 = 1,
                // and the routine exits with no state change; here N and Z come from the move of
                // 1, not from the add.
                ctx.R0 = 33796620u;
                ctx.R0 = Loads.Word(ctx.R0, 553722113u);
                var __v123 = ctx.R0;
                var __v124 = 112u;
                var __v125 = __v123 + __v124;
                ctx.C = __v125 < __v123;
                ctx.V = (int)((__v123 ^ __v125) & (__v124 ^ __v125)) < 0;
                ctx.R0 = __v125;
                var __v127 = 1u;
                ctx.N = (int)__v127 < 0;
                ctx.Z = __v127 == 0u;
                ctx.R1 = __v127;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318631u;
                Funcs.sub_8012EA4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318630u)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _L3;
            }
            Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            ctx.R4 = 33796620u;
            // The byte at offset 10 of the structure the global points to is passed to
            // IsThrownItem.
            ctx.R0 = Loads.Word(ctx.R4, 4034457720u);
            ctx.R0 = Memory.Read8(ctx.R0 + 10u, 4162189333u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318647u;
            Funcs.IsThrownItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318646u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var __v128 = ctx.R0;
            var __v129 = 0u;
            var __v130 = __v128 - __v129;
            ctx.Z = __v130 == 0u;
            ctx.C = __v128 >= __v129;
            ctx.V = (int)((__v128 ^ __v129) & (__v128 ^ __v130)) < 0;
            // A zero low byte continues with the take; a non-zero byte sets state 12 and exits.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var __v131 = 12u;
                ctx.N = (int)__v131 < 0;
                ctx.Z = __v131 == 0u;
                ctx.R0 = __v131;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318659u;
                Funcs.UpdateKangaskhanStorage2State(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318658u)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _L3;
            }
            Cycles += 11 + CPUTiming.ROMFetch(9, 6, 6, 8, 3);
            // Address math: R1 = word at 33797216, plus 80, plus twice byte[+10], so byte 5
            // selects the halfword at base + 90.
            ctx.R0 = 33797216u;
            ctx.R1 = Loads.Word(ctx.R0, 2056813208u);
            ctx.R3 = Loads.Word(ctx.R4, 4194368u);
            ctx.R0 = Memory.Read8(ctx.R3 + 10u, 827339088u);
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + 80u;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R2 = Memory.Read8(ctx.R3 + 9u, 444603008u);
            ctx.R0 = Loads.Halfword(ctx.R1, 2148040712u);
            var __v137 = ctx.R0;
            var __v138 = ctx.R2;
            // Subtracts byte[+9] from that halfword and stores only the low 16 bits, so an
            // underflow wraps, e.g. 3 - 5 stores 65534.
            var __v139 = __v137 - __v138;
            ctx.V = (int)((__v137 ^ __v138) & (__v137 ^ __v139)) < 0;
            ctx.R0 = __v139;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R2 = Memory.Read8(ctx.R3 + 10u, 2550241281u);
            // 4294967040 clears bits 0 to 7 of the word at sp+4 before byte[+10] is ORed in; the
            // upper bytes keep whatever the stack slot already held.
            ctx.R1 = 4294967040u;
            ctx.R0 = Loads.Word(ctx.R13 + 4u, 1125139216u);
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            ctx.R1 = Memory.Read8(ctx.R3 + 9u, 1242384909u);
            // byte[+9] moves into bits 8 to 15; C takes bit 24 of a byte value, which is always 0.
            var __v147 = ctx.R1 << 8;
            ctx.C = (ctx.R1 & 16777216u) != 0u;
            ctx.R1 = __v147;
            // 4294902015 clears bits 8 to 15 before the OR; for byte[+10] = 7 and byte[+9] = 3 the
            // low halfword becomes 3 × 256 + 7 = 775.
            ctx.R2 = 4294902015u;
            ctx.R0 = ctx.R0 & ctx.R2;
            var __v149 = ctx.R0 | ctx.R1;
            ctx.N = (int)__v149 < 0;
            ctx.Z = __v149 == 0u;
            ctx.R0 = __v149;
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            // R0 passes the address of the record at sp+4, not its value.
            ctx.R0 = ctx.R13 + 4u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318717u;
            Funcs.AddHeldItemToInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318716u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __v150 = 1u;
            ctx.N = (int)__v150 < 0;
            ctx.Z = __v150 == 0u;
            ctx.R0 = __v150;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318723u;
            // Called with R0 = 1; only the low byte of its result is tested.
            Funcs.sub_801CF14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318722u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            var __v151 = ctx.R0;
            var __v152 = 0u;
            var __v153 = __v151 - __v152;
            ctx.N = (int)__v153 < 0;
            ctx.Z = __v153 == 0u;
            ctx.C = __v151 >= __v152;
            ctx.V = (int)((__v151 ^ __v152) & (__v151 ^ __v153)) < 0;
            // A non-zero byte goes straight to sub_801CBB8 and state 1; a zero byte counts the
            // filled slots again first.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318733u;
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318732u)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var __v157 = ctx.R0;
                var __v158 = 19u;
                var __v159 = __v157 - __v158;
                ctx.N = (int)__v159 < 0;
                ctx.Z = __v159 == 0u;
                ctx.C = __v157 >= __v158;
                ctx.V = (int)((__v157 ^ __v158) & (__v157 ^ __v159)) < 0;
                // After the take, 19 or fewer filled slots jump to _L0 and state 11; 20 or more
                // fall through to sub_801CBB8 and state 1.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _L0;
                }
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318741u;
            // Runs before the state is set to 1; the state call sees only the R0 value set below.
            Funcs.sub_801CBB8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318740u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __v162 = 1u;
            ctx.N = (int)__v162 < 0;
            ctx.Z = __v162 == 0u;
            ctx.R0 = __v162;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318747u;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318746u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto _L3;
            // State 11 after a successful take with room left.
            _L0:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __v164 = 11u;
            ctx.N = (int)__v164 < 0;
            ctx.Z = __v164 == 0u;
            ctx.R0 = __v164;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318767u;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318766u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto _L3;
            // State 14 for result code 4.
            _L1:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __v166 = 14u;
            ctx.N = (int)__v166 < 0;
            ctx.Z = __v166 == 0u;
            ctx.R0 = __v166;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318775u;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318774u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto _L3;
            // State 11 for result code 1; this block falls straight into _L3 instead of jumping
            // there.
            _L2:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var __v170 = 11u;
            ctx.N = (int)__v170 < 0;
            ctx.Z = __v170 == 0u;
            ctx.R0 = __v170;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318783u;
            Funcs.UpdateKangaskhanStorage2State(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318782u)) return;
            // Shared epilogue for every path: the 8 bytes of locals are dropped before the saved
            // pair is popped.
            _L3:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8u;
            var __v174 = ctx.R13;
            // Restores the caller's R4 from the first saved word.
            var __v175 = Memory.Read32(__v174, 1191200512u);
            ctx.R4 = __v175;
            ctx.R13 = __v174 + 4u;
            var __v176 = __v174 + 4u;
            // The saved return address is popped into R0, so R0 ends holding that address rather
            // than any earlier result.
            var __v177 = Memory.Read32(__v176, 0u);
            ctx.R0 = __v177;
            var __v178 = __v177;
            ctx.R13 = __v176 + 4u;
            // JumpCycles is charged for the branch, with bit 0 of the target passed as the mode
            // flag.
            Cycles += CPUTiming.JumpCycles(__v178, (__v178 & 1) != 0);
            // A target equal to the entry R14 is a plain return; one inside the 252-byte span
            // starting at 134318538 throws JumpError, and any other target goes through
            // IndirectJump.
            if ((__v178 & 0xFFFFFFFEu) != returnAddress) {
                if ((__v178 & 0xFFFFFFFEu) - 134318538u < 252) throw Recomp.JumpError("HandleKangaskhanStorage2TakeMenu", LR, __v178);
                Recomp.IndirectJump(ctx, __v178);
            }
        }

        /// <summary>
        /// Runs sub_801B410 and, for a result of 2 or 3, frees the item description window and sets
        /// state 5; other results return with no change.
        /// </summary>
        public static void sub_8018AC8(RecompContext ctx) {
            const uint LR = 134318818u;
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var __v66 = ctx.R13;
            // Only R14 is saved and no locals are reserved, so the epilogue pops a single word.
            Memory.Write32(__v66 - 4u, ctx.R14);
            ctx.R13 = __v66 - 4u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318799u;
            Funcs.sub_801B410(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318798u)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __v68 = ctx.R0;
            var __v69 = 1u;
            var __v70 = __v68 - __v69;
            ctx.N = (int)__v70 < 0;
            ctx.Z = __v70 == 0u;
            ctx.C = __v68 >= __v69;
            ctx.V = (int)((__v68 ^ __v69) & (__v68 ^ __v70)) < 0;
            // Z set or C clear means unsigned lower-or-same, so 0 and 1 exit; a value negative as
            // signed counts as large and reaches the next test.
            if (!ctx.C || ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var __v73 = ctx.R0;
                var __v74 = 3u;
                var __v75 = __v73 - __v74;
                ctx.N = (int)__v75 < 0;
                ctx.Z = __v75 == 0u;
                ctx.C = __v73 >= __v74;
                ctx.V = (int)((__v73 ^ __v74) & (__v73 ^ __v75)) < 0;
                // Unsigned higher than 3 exits, e.g. 4 gives C set and Z clear; only 2 and 3 reach
                // the window release.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318811u;
                    // The window is freed before the state is changed, in that order.
                    Funcs.FreeItemDescriptionWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318810u)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var __v78 = 5u;
                    ctx.N = (int)__v78 < 0;
                    ctx.Z = __v78 == 0u;
                    ctx.R0 = __v78;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318817u;
                    // State 5 is passed in R0.
                    Funcs.UpdateKangaskhanStorage2State(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318816u)) return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var __v80 = ctx.R13;
            // Pops the return address into R0 and releases the saved slot.
            var __v81 = Memory.Read32(__v80, 3036722432u);
            ctx.R0 = __v81;
            var __v82 = __v81;
            ctx.R13 = __v80 + 4u;
            Cycles += CPUTiming.JumpCycles(__v82, (__v82 & 1) != 0);
            if ((__v82 & 0xFFFFFFFEu) != returnAddress) {
                // The routine's own span is 26 bytes starting at 134318794; a popped target there
                // throws JumpError.
                if ((__v82 & 0xFFFFFFFEu) - 134318794u < 26) throw Recomp.JumpError("sub_8018AC8", LR, __v82);
                Recomp.IndirectJump(ctx, __v82);
            }
        }

        /// <summary>
        /// Same flow as sub_8018AC8: a sub_801B410 result of 2 or 3 frees the item description
        /// window, but the state passed is 11 instead of 5.
        /// </summary>
        public static void sub_8018AE4(RecompContext ctx) {
            const uint LR = 134318846u;
            var returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            var __v84 = ctx.R13;
            Memory.Write32(__v84 - 4u, ctx.R14);
            ctx.R13 = __v84 - 4u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134318827u;
            Funcs.sub_801B410(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318826u)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            var __v86 = ctx.R0;
            var __v87 = 1u;
            var __v88 = __v86 - __v87;
            ctx.N = (int)__v88 < 0;
            ctx.Z = __v88 == 0u;
            ctx.C = __v86 >= __v87;
            ctx.V = (int)((__v86 ^ __v87) & (__v86 ^ __v88)) < 0;
            // 0 and 1 exit without a state change.
            if (!ctx.C || ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var __v91 = ctx.R0;
                var __v92 = 3u;
                var __v93 = __v91 - __v92;
                ctx.N = (int)__v93 < 0;
                ctx.Z = __v93 == 0u;
                ctx.C = __v91 >= __v92;
                ctx.V = (int)((__v91 ^ __v92) & (__v91 ^ __v93)) < 0;
                // Results above 3 exit; only 2 and 3 fall into the branch below.
                if (ctx.C && !ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318839u;
                    Funcs.FreeItemDescriptionWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318838u)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var __v96 = 11u;
                    ctx.N = (int)__v96 < 0;
                    ctx.Z = __v96 == 0u;
                    ctx.R0 = __v96;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318845u;
                    // State 11 is passed in R0 after the window is freed.
                    Funcs.UpdateKangaskhanStorage2State(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318844u)) return;
                }
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var __v98 = ctx.R13;
            // The saved return address is popped into R0.
            var __v99 = Memory.Read32(__v98, 3039868208u);
            ctx.R0 = __v99;
            var __v100 = __v99;
            ctx.R13 = __v98 + 4u;
            Cycles += CPUTiming.JumpCycles(__v100, (__v100 & 1) != 0);
            if ((__v100 & 0xFFFFFFFEu) != returnAddress) {
                // The span checked here is 26 bytes starting at 134318822.
                if ((__v100 & 0xFFFFFFFEu) - 134318822u < 26) throw Recomp.JumpError("sub_8018AE4", LR, __v100);
                Recomp.IndirectJump(ctx, __v100);
            }
        }
    }
}
