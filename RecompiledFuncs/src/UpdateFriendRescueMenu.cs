/*
 * Runs one step of a table-driven dispatch. A small integer is reached through two chained word
 * loads. It is bounds-checked against 125, and then used to read a 32-bit word at 134423352 plus
 * four times the integer. That word, with bit 0 cleared, picks one of 106 handler blocks. Every
 * handler but one calls exactly one routine, either a named helper or QueueNextFriendRescueState
 * with a constant in R0, and then returns 0 in R0; the exception returns 3 without calling
 * anything. Every step adds its fetch cost to Scheduler.Cycles. At the end the saved link word is
 * popped and compared with the caller's R14 to choose between a plain return and an indirect jump.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Reads R13 and R14 from ctx on entry and leaves the result in R0: 0 on most paths, 3
            /// on one. It also leaves the popped link word in R1. Registers R0, R1 and R14 and the
            /// flags are overwritten.
            /// </summary>
            public static void UpdateFriendRescueMenu(RecompContext ctx)
            {
                // Captures the caller's return address before any handler overwrites R14, with bit
                // 0 cleared so the later comparison ignores the Thumb mode bit. For example, an
                // entry R14 of 1001 gives 1000. A popped word of 1000 or 1001 both count as a
                // normal return.
                uint return_pop = ctx.R14 & ~1u;
                // Charges the cost of the push and the first loads. In this method, this is the
                // only place where pending scheduler events are checked, so the check runs once
                // per entry and before any state is read.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                {
                    // Pushes the entry R14 onto a full-descending stack. With R13 = 1000 the word
                    // goes to 996, and R13 becomes 996. The epilogue pops this same slot into R1,
                    // so the push and the pop must stay paired on every path that reaches the
                    // epilogue.
                    uint sp = (ctx.R13 - 4);
                    Memory.Write32(sp + 0, ctx.R14);
                    ctx.R13 = sp;
                }
                // The constant is used as an address, not as data. The word stored there is read,
                // and that word is read again as an address; the second result is the dispatch
                // index.
                ctx.R0 = 33796924;
                ctx.R0 = Loads.Word(ctx.R0, 679291005);
                ctx.R0 = Loads.Word(ctx.R0, 3640711424);
                {
                    // Compares R0 with 125 by subtracting without storing the result, setting Z, C
                    // and V as an ARM compare does. For R0 = 125 the result is 0, so Z and C are
                    // set. For R0 = 126 the result is 1, so C is set and Z is clear.
                    uint op1 = ctx.R0;
                    uint op2 = (uint)(125);
                    uint res = op1 - op2;
                    ctx.Z = res == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = (((op1 ^ op2) & (op1 ^ res)) >> 31) == 1;
                }
                // Unsigned "higher" test: it is taken only when C is set and Z is clear, that is,
                // when R0 is greater than 125. Large values such as 4294967295 also land here,
                // because the test is unsigned. Indexes 0 through 125 fall through to the table
                // lookup.
                if (ctx.C && !ctx.Z)
                {
                    // When the branch is taken, an out-of-range index charges two fetches and
                    // returns 0 without reading the table or calling anything.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto return_zero;
                }
                else
                {
                    // When the branch is not taken, only the single fetch for the branch itself is
                    // charged.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Scales the index by 4 because each table entry is one 32-bit word. Index 125
                // becomes 500.
                ctx.R0 = ctx.R0 << 2;
                // Base address of the word table read below. With index 125 the entry is at
                // 134423852, so the table spans 134423352 to 134423855, just below the lowest
                // handler value 134423856.
                ctx.R1 = 134423352;
                {
                    // ARM add with flags. Because the offset is at most 500, the sum never wraps,
                    // so C, V and N all end up false here; only R0 matters afterwards.
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint res = op1 + op2;
                    ctx.N = ((int)res) < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < op1;
                    ctx.V = (((op1 ^ res) & (op2 ^ res)) >> 31) == 1;
                    ctx.R0 = res;
                }
                // Reads the table entry. This word is the address of the handler block to run, and
                // bit 0 may be set as a Thumb marker.
                ctx.R0 = Loads.Word(ctx.R0, 3007099708);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Clears bit 0 before matching, so a table word of 134423857 selects the same
                // block as 134423856. Each case value is the address of the block it jumps to.
                switch (ctx.R0 & ~1u)
                {
                    case 134423856: goto case_0;
                    case 134423862: goto case_1;
                    case 134423870: goto case_2;
                    case 134423876: goto case_3;
                    case 134423884: goto case_4;
                    case 134423890: goto case_5;
                    case 134423898: goto case_6;
                    case 134423904: goto case_7;
                    case 134423910: goto case_8;
                    case 134423916: goto case_9;
                    case 134423922: goto case_10;
                    case 134423928: goto case_11;
                    case 134423934: goto case_12;
                    case 134423942: goto case_13;
                    case 134423948: goto case_14;
                    case 134423956: goto case_15;
                    case 134423962: goto case_16;
                    case 134423968: goto case_17;
                    case 134423976: goto case_18;
                    case 134423982: goto case_19;
                    case 134423988: goto case_20;
                    case 134423994: goto case_21;
                    case 134424000: goto case_22;
                    case 134424006: goto case_23;
                    case 134424014: goto case_24;
                    case 134424020: goto case_25;
                    case 134424028: goto case_26;
                    case 134424034: goto case_27;
                    case 134424040: goto case_28;
                    case 134424046: goto case_29;
                    case 134424052: goto case_30;
                    case 134424058: goto case_31;
                    case 134424064: goto case_32;
                    case 134424070: goto case_33;
                    case 134424076: goto case_34;
                    case 134424082: goto case_35;
                    case 134424090: goto case_36;
                    case 134424096: goto case_37;
                    case 134424102: goto case_38;
                    case 134424108: goto case_39;
                    case 134424116: goto case_40;
                    case 134424122: goto case_41;
                    case 134424128: goto case_42;
                    case 134424134: goto case_43;
                    case 134424140: goto case_44;
                    case 134424146: goto case_45;
                    case 134424152: goto case_46;
                    case 134424160: goto case_47;
                    case 134424166: goto case_48;
                    case 134424172: goto case_49;
                    case 134424178: goto case_50;
                    case 134424184: goto case_51;
                    case 134424190: goto case_52;
                    case 134424196: goto case_53;
                    case 134424202: goto case_54;
                    case 134424208: goto case_55;
                    case 134424216: goto case_56;
                    case 134424224: goto case_57;
                    case 134424230: goto case_58;
                    case 134424236: goto case_59;
                    case 134424240: goto case_60;
                    case 134424246: goto case_61;
                    case 134424252: goto case_62;
                    case 134424258: goto case_63;
                    case 134424266: goto case_64;
                    case 134424272: goto case_65;
                    case 134424278: goto case_66;
                    case 134424284: goto case_67;
                    case 134424290: goto case_68;
                    case 134424296: goto case_69;
                    case 134424302: goto case_70;
                    case 134424308: goto case_71;
                    case 134424316: goto case_72;
                    case 134424322: goto case_73;
                    case 134424328: goto case_74;
                    case 134424336: goto case_75;
                    case 134424342: goto case_76;
                    case 134424348: goto case_77;
                    case 134424354: goto case_78;
                    case 134424362: goto case_79;
                    case 134424368: goto case_80;
                    case 134424376: goto case_81;
                    case 134424382: goto case_82;
                    case 134424388: goto case_83;
                    case 134424396: goto case_84;
                    case 134424402: goto case_85;
                    case 134424408: goto case_86;
                    case 134424414: goto case_87;
                    case 134424420: goto case_88;
                    case 134424428: goto case_89;
                    case 134424436: goto case_90;
                    case 134424442: goto case_91;
                    case 134424448: goto case_92;
                    case 134424456: goto case_93;
                    case 134424462: goto case_94;
                    case 134424468: goto case_95;
                    case 134424476: goto case_96;
                    case 134424482: goto case_97;
                    case 134424488: goto case_98;
                    case 134424494: goto case_99;
                    case 134424500: goto case_100;
                    case 134424506: goto case_101;
                    case 134424512: goto case_102;
                    case 134424520: goto case_103;
                    case 134424526: goto case_104;
                    case 134424534: goto case_105;
                    // This value is the address reached right after the call in the last handler,
                    // which is the return_zero block itself. Such an entry returns 0 without
                    // calling anything.
                    case 134424540: goto return_zero;
                    // Any table word that matches no listed address aborts with SwitchError,
                    // carrying the method name, a fixed address and the unmatched word in R0,
                    // instead of continuing at an unknown place.
                    default: throw SwitchError(nameof(UpdateFriendRescueMenu), 134423342, ctx.R0);
                }
                // Runs when the table word is 134423856. It calls sub_8035300 with R14 =
                // 134423861, which is the resume point 134423860 with bit 0 set for Thumb.
                case_0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is always the resume address plus one. A callee that returns by
                // popping or branching to R14 hands back this odd value, and the epilogue's
                // masking clears it again.
                ctx.R14 = 134423861;
                sub_8035300(ctx);
                // When IsUnwinding is set after the callee returns, TryResumeAt receives the
                // address right after this call. If it reports false, the method returns at once,
                // skipping the epilogue, so the stack word pushed at entry is not popped here.
                if (IsUnwinding && !TryResumeAt(134423860)) return;
                // After a normal return the callee's R0 is discarded: the branch to return_zero
                // replaces it with 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423862. It passes 120 in R0 to QueueNextFriendRescueState; for any
                // non-zero constant, N and Z both come out false.
                case_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 carries the first argument under the ARM calling convention. The constant
                // differs per handler and is the only thing that distinguishes these blocks.
                ctx.R0 = (uint)(120);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423869;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134423868)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423870. It calls sub_8035374 with link 134423875 and resume point
                // 134423874.
                case_2:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423875;
                sub_8035374(ctx);
                if (IsUnwinding && !TryResumeAt(134423874)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423876. It passes 122 to QueueNextFriendRescueState, then returns 0
                // whatever the callee left in R0.
                case_3:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(122);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423883;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134423882)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423884. It calls sub_80353BC with link 134423889 and resume point
                // 134423888.
                case_4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423889;
                sub_80353BC(ctx);
                if (IsUnwinding && !TryResumeAt(134423888)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423890. It passes 124 to QueueNextFriendRescueState; resume point
                // 134423896.
                case_5:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(124);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423897;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134423896)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423898. It calls sub_8033A2C with link 134423903.
                case_6:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423903;
                sub_8033A2C(ctx);
                if (IsUnwinding && !TryResumeAt(134423902)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423904. It calls sub_803477C, resuming at 134423908 if unwinding.
                case_7:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423909;
                sub_803477C(ctx);
                if (IsUnwinding && !TryResumeAt(134423908)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423910. It calls sub_80347AC with link 134423915.
                case_8:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423915;
                sub_80347AC(ctx);
                if (IsUnwinding && !TryResumeAt(134423914)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423916. It calls sub_80347C8 with link 134423921.
                case_9:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423921;
                sub_80347C8(ctx);
                if (IsUnwinding && !TryResumeAt(134423920)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423922. It calls sub_80347E4, resuming at 134423926 if unwinding.
                case_10:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423927;
                sub_80347E4(ctx);
                if (IsUnwinding && !TryResumeAt(134423926)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423928. It calls sub_8034804 with link 134423933.
                case_11:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423933;
                sub_8034804(ctx);
                if (IsUnwinding && !TryResumeAt(134423932)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423934. It passes 46 to QueueNextFriendRescueState with link
                // 134423941.
                case_12:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(46);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423941;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134423940)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423942. It calls sub_80344C0, resuming at 134423946 if unwinding.
                case_13:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423947;
                sub_80344C0(ctx);
                if (IsUnwinding && !TryResumeAt(134423946)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423948. It passes 13 to QueueNextFriendRescueState; resume point
                // 134423954.
                case_14:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(13);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423955;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134423954)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423956. It calls sub_8034478 with link 134423961.
                case_15:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423961;
                sub_8034478(ctx);
                if (IsUnwinding && !TryResumeAt(134423960)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423962. It calls sub_80344A0 with link 134423967.
                case_16:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423967;
                sub_80344A0(ctx);
                if (IsUnwinding && !TryResumeAt(134423966)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423968. It passes 38 to QueueNextFriendRescueState with link
                // 134423975.
                case_17:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(38);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423975;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134423974)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423976. It calls sub_803418C, resuming at 134423980 if unwinding.
                case_18:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423981;
                sub_803418C(ctx);
                if (IsUnwinding && !TryResumeAt(134423980)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423982. It calls sub_8034254 with link 134423987.
                case_19:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423987;
                sub_8034254(ctx);
                if (IsUnwinding && !TryResumeAt(134423986)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423988. It calls sub_8034310 with link 134423993.
                case_20:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423993;
                sub_8034310(ctx);
                if (IsUnwinding && !TryResumeAt(134423992)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134423994. It calls sub_8034378, resuming at 134423998 if unwinding.
                case_21:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134423999;
                sub_8034378(ctx);
                if (IsUnwinding && !TryResumeAt(134423998)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424000. It calls sub_80343C4 with link 134424005.
                case_22:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424005;
                sub_80343C4(ctx);
                if (IsUnwinding && !TryResumeAt(134424004)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424006. It passes 33 to QueueNextFriendRescueState; resume point
                // 134424012.
                case_23:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(33);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424013;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424012)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424014. It calls sub_8034404 with link 134424019.
                case_24:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424019;
                sub_8034404(ctx);
                if (IsUnwinding && !TryResumeAt(134424018)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424020. It passes 50 to QueueNextFriendRescueState with link
                // 134424027.
                case_25:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(50);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424027;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424026)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424028. It calls sub_8034500, resuming at 134424032 if unwinding.
                case_26:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424033;
                sub_8034500(ctx);
                if (IsUnwinding && !TryResumeAt(134424032)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424034. It calls sub_8034590 with link 134424039.
                case_27:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424039;
                sub_8034590(ctx);
                if (IsUnwinding && !TryResumeAt(134424038)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424040. It calls sub_803464C with link 134424045.
                case_28:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424045;
                sub_803464C(ctx);
                if (IsUnwinding && !TryResumeAt(134424044)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424046. It calls sub_80346A8, resuming at 134424050 if unwinding.
                case_29:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424051;
                sub_80346A8(ctx);
                if (IsUnwinding && !TryResumeAt(134424050)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424052. It calls sub_80346D8 with link 134424057.
                case_30:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424057;
                sub_80346D8(ctx);
                if (IsUnwinding && !TryResumeAt(134424056)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424058. It calls sub_8034700 with link 134424063.
                case_31:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424063;
                sub_8034700(ctx);
                if (IsUnwinding && !TryResumeAt(134424062)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424064. It calls sub_8034720, resuming at 134424068 if unwinding.
                case_32:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424069;
                sub_8034720(ctx);
                if (IsUnwinding && !TryResumeAt(134424068)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424070. It calls sub_803473C with link 134424075.
                case_33:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424075;
                sub_803473C(ctx);
                if (IsUnwinding && !TryResumeAt(134424074)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424076. It calls sub_8033FB4 with link 134424081.
                case_34:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424081;
                sub_8033FB4(ctx);
                if (IsUnwinding && !TryResumeAt(134424080)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424082. It passes 29 to QueueNextFriendRescueState; resume point
                // 134424088.
                case_35:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(29);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424089;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424088)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424090. It calls sub_8034074 with link 134424095.
                case_36:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424095;
                sub_8034074(ctx);
                if (IsUnwinding && !TryResumeAt(134424094)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424096. It calls sub_8034130, resuming at 134424100 if unwinding.
                case_37:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424101;
                sub_8034130(ctx);
                if (IsUnwinding && !TryResumeAt(134424100)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424102. It calls sub_8033FE4 with link 134424107.
                case_38:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424107;
                sub_8033FE4(ctx);
                if (IsUnwinding && !TryResumeAt(134424106)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424108. It passes 18 to QueueNextFriendRescueState with link
                // 134424115.
                case_39:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(18);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424115;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424114)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424116. It calls nullsub_42 with link 134424121 and then returns 0.
                case_40:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424121;
                nullsub_42(ctx);
                if (IsUnwinding && !TryResumeAt(134424120)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424122. It calls nullsub_43, resuming at 134424126 if unwinding.
                case_41:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424127;
                nullsub_43(ctx);
                if (IsUnwinding && !TryResumeAt(134424126)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424128. It calls nullsub_44 with link 134424133.
                case_42:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424133;
                nullsub_44(ctx);
                if (IsUnwinding && !TryResumeAt(134424132)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424134. It calls nullsub_45 with link 134424139.
                case_43:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424139;
                nullsub_45(ctx);
                if (IsUnwinding && !TryResumeAt(134424138)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424140. It calls sub_8033D74, resuming at 134424144 if unwinding.
                case_44:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424145;
                sub_8033D74(ctx);
                if (IsUnwinding && !TryResumeAt(134424144)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424146. It calls sub_8033D94 with link 134424151.
                case_45:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424151;
                sub_8033D94(ctx);
                if (IsUnwinding && !TryResumeAt(134424150)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424152. It passes 26 to QueueNextFriendRescueState; resume point
                // 134424158.
                case_46:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(26);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424159;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424158)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424160. It calls sub_8033DBC with link 134424165.
                case_47:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424165;
                sub_8033DBC(ctx);
                if (IsUnwinding && !TryResumeAt(134424164)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424166. It calls sub_8033F64, resuming at 134424170 if unwinding.
                case_48:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424171;
                sub_8033F64(ctx);
                if (IsUnwinding && !TryResumeAt(134424170)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424172. It calls sub_8033C54 with link 134424177.
                case_49:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424177;
                sub_8033C54(ctx);
                if (IsUnwinding && !TryResumeAt(134424176)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424178. It calls nullsub_41 with link 134424183.
                case_50:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424183;
                nullsub_41(ctx);
                if (IsUnwinding && !TryResumeAt(134424182)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424184. It calls sub_8033CAC, resuming at 134424188 if unwinding.
                case_51:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424189;
                sub_8033CAC(ctx);
                if (IsUnwinding && !TryResumeAt(134424188)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424190. It calls sub_8033D48 with link 134424195.
                case_52:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424195;
                sub_8033D48(ctx);
                if (IsUnwinding && !TryResumeAt(134424194)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424196. It calls sub_8035424 with link 134424201.
                case_53:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424201;
                sub_8035424(ctx);
                if (IsUnwinding && !TryResumeAt(134424200)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424202. It calls nullsub_50, resuming at 134424206 if unwinding.
                case_54:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424207;
                nullsub_50(ctx);
                if (IsUnwinding && !TryResumeAt(134424206)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424208. It passes 6 to QueueNextFriendRescueState with link
                // 134424215.
                case_55:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(6);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424215;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424214)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424216. It passes 7 to QueueNextFriendRescueState; resume point
                // 134424222.
                case_56:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(7);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424223;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424222)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424224. It calls sub_8033B8C with link 134424229.
                case_57:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424229;
                sub_8033B8C(ctx);
                if (IsUnwinding && !TryResumeAt(134424228)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424230. It calls sub_80339C8, resuming at 134424234 if unwinding.
                case_58:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424235;
                sub_80339C8(ctx);
                if (IsUnwinding && !TryResumeAt(134424234)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424236. It is the only handler that calls nothing and returns a
                // non-zero value: it sets R0 to 3 and jumps past return_zero straight to the
                // epilogue, so the 3 survives.
                case_59:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = (uint)(3);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
                // Runs for 134424240. It calls sub_80348C4 with link 134424245.
                case_60:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424245;
                sub_80348C4(ctx);
                if (IsUnwinding && !TryResumeAt(134424244)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424246. It calls sub_803482C, resuming at 134424250 if unwinding.
                case_61:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424251;
                sub_803482C(ctx);
                if (IsUnwinding && !TryResumeAt(134424250)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424252. It calls sub_80349B0 with link 134424257.
                case_62:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424257;
                sub_80349B0(ctx);
                if (IsUnwinding && !TryResumeAt(134424256)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424258. It passes 92 to QueueNextFriendRescueState with link
                // 134424265.
                case_63:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(92);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424265;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424264)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424266. It calls sub_8034A70, resuming at 134424270 if unwinding.
                case_64:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424271;
                sub_8034A70(ctx);
                if (IsUnwinding && !TryResumeAt(134424270)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424272. It calls sub_8034B2C with link 134424277.
                case_65:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424277;
                sub_8034B2C(ctx);
                if (IsUnwinding && !TryResumeAt(134424276)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424278. It calls sub_80349E0 with link 134424283.
                case_66:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424283;
                sub_80349E0(ctx);
                if (IsUnwinding && !TryResumeAt(134424282)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424284. It calls sub_8034B88, resuming at 134424288 if unwinding.
                case_67:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424289;
                sub_8034B88(ctx);
                if (IsUnwinding && !TryResumeAt(134424288)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424290. It calls sub_8034C98 with link 134424295.
                case_68:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424295;
                sub_8034C98(ctx);
                if (IsUnwinding && !TryResumeAt(134424294)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424296. It calls sub_8034C38 with link 134424301.
                case_69:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424301;
                sub_8034C38(ctx);
                if (IsUnwinding && !TryResumeAt(134424300)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424302. It calls sub_8034D54, resuming at 134424306 if unwinding.
                case_70:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424307;
                sub_8034D54(ctx);
                if (IsUnwinding && !TryResumeAt(134424306)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424308. It passes 103 to QueueNextFriendRescueState; resume point
                // 134424314.
                case_71:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(103);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424315;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424314)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424316. It calls sub_8034970 with link 134424321.
                case_72:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424321;
                sub_8034970(ctx);
                if (IsUnwinding && !TryResumeAt(134424320)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424322. It calls sub_80351E0, resuming at 134424326 if unwinding.
                case_73:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424327;
                sub_80351E0(ctx);
                if (IsUnwinding && !TryResumeAt(134424326)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424328. It passes 115 to QueueNextFriendRescueState with link
                // 134424335.
                case_74:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(115);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424335;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424334)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424336. It calls sub_8034D74 with link 134424341.
                case_75:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424341;
                sub_8034D74(ctx);
                if (IsUnwinding && !TryResumeAt(134424340)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424342. It calls sub_8034EF0, resuming at 134424346 if unwinding.
                case_76:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424347;
                sub_8034EF0(ctx);
                if (IsUnwinding && !TryResumeAt(134424346)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424348. It calls sub_8034F38 with link 134424353.
                case_77:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424353;
                sub_8034F38(ctx);
                if (IsUnwinding && !TryResumeAt(134424352)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424354. It passes 110 to QueueNextFriendRescueState; resume point
                // 134424360.
                case_78:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(110);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424361;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424360)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424362. It calls sub_80352A4 with link 134424367.
                case_79:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424367;
                sub_80352A4(ctx);
                if (IsUnwinding && !TryResumeAt(134424366)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424368. It passes 106 to QueueNextFriendRescueState with link
                // 134424375.
                case_80:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(106);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424375;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424374)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424376. It calls sub_8034EC8, resuming at 134424380 if unwinding.
                case_81:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424381;
                sub_8034EC8(ctx);
                if (IsUnwinding && !TryResumeAt(134424380)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424382. It calls sub_8034F18 with link 134424387.
                case_82:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424387;
                sub_8034F18(ctx);
                if (IsUnwinding && !TryResumeAt(134424386)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424388. It passes 98 to QueueNextFriendRescueState; resume point
                // 134424394.
                case_83:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(98);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424395;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424394)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424396. It calls sub_8034F58 with link 134424401.
                case_84:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424401;
                sub_8034F58(ctx);
                if (IsUnwinding && !TryResumeAt(134424400)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424402. It calls sub_8034F88, resuming at 134424406 if unwinding.
                case_85:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424407;
                sub_8034F88(ctx);
                if (IsUnwinding && !TryResumeAt(134424406)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424408. It calls sub_8035018 with link 134424413.
                case_86:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424413;
                sub_8035018(ctx);
                if (IsUnwinding && !TryResumeAt(134424412)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424414. It calls sub_8035038, resuming at 134424418 if unwinding.
                case_87:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424419;
                sub_8035038(ctx);
                if (IsUnwinding && !TryResumeAt(134424418)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424420. It passes 2 to QueueNextFriendRescueState with link
                // 134424427.
                case_88:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(2);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424427;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424426)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424428. It passes 95 to QueueNextFriendRescueState; resume point
                // 134424434.
                case_89:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(95);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424435;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424434)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424436. It calls sub_8035094 with link 134424441.
                case_90:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424441;
                sub_8035094(ctx);
                if (IsUnwinding && !TryResumeAt(134424440)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424442. It calls sub_80350F4, resuming at 134424446 if unwinding.
                case_91:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424447;
                sub_80350F4(ctx);
                if (IsUnwinding && !TryResumeAt(134424446)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424448. It passes 84 to QueueNextFriendRescueState with link
                // 134424455.
                case_92:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(84);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424455;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424454)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424456. It calls sub_803517C with link 134424461.
                case_93:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424461;
                sub_803517C(ctx);
                if (IsUnwinding && !TryResumeAt(134424460)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424462. It calls sub_8035210, resuming at 134424466 if unwinding.
                case_94:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424467;
                sub_8035210(ctx);
                if (IsUnwinding && !TryResumeAt(134424466)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424468. It passes 71 to QueueNextFriendRescueState; resume point
                // 134424474.
                case_95:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(71);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424475;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424474)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424476. It calls nullsub_46 with link 134424481.
                case_96:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424481;
                nullsub_46(ctx);
                if (IsUnwinding && !TryResumeAt(134424480)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424482. It calls nullsub_47, resuming at 134424486 if unwinding.
                case_97:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424487;
                nullsub_47(ctx);
                if (IsUnwinding && !TryResumeAt(134424486)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424488. It calls nullsub_48 with link 134424493.
                case_98:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424493;
                nullsub_48(ctx);
                if (IsUnwinding && !TryResumeAt(134424492)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424494. It calls nullsub_49 with link 134424499.
                case_99:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424499;
                nullsub_49(ctx);
                if (IsUnwinding && !TryResumeAt(134424498)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424500. It calls sub_8035430, resuming at 134424504 if unwinding.
                case_100:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424505;
                sub_8035430(ctx);
                if (IsUnwinding && !TryResumeAt(134424504)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424506. It calls nullsub_51 with link 134424511.
                case_101:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424511;
                nullsub_51(ctx);
                if (IsUnwinding && !TryResumeAt(134424510)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424512. It passes 79 to QueueNextFriendRescueState; resume point
                // 134424518.
                case_102:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(79);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424519;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424518)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424520. It calls sub_8034848 with link 134424525.
                case_103:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424525;
                sub_8034848(ctx);
                if (IsUnwinding && !TryResumeAt(134424524)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424526. It passes 1 to QueueNextFriendRescueState with link
                // 134424533. The last handler passes the same constant.
                case_104:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(1);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424533;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424532)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto return_zero;
                // Runs for 134424534. It passes 1 to QueueNextFriendRescueState. This block has no
                // jump at its end and falls straight into return_zero, whose address 134424540 is
                // also its resume point.
                case_105:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)(1);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134424541;
                QueueNextFriendRescueState(ctx);
                if (IsUnwinding && !TryResumeAt(134424540)) return;
                // Common exit for every handler except the one returning 3, for indexes above 125,
                // and for the table value that points here directly.
                return_zero:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Forces the return value to 0, overwriting whatever a callee left in R0. This
                // sets Z and clears N.
                ctx.R0 = (uint)(0);
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = (ctx.R0 <= 0u) && (ctx.R0 >= 0u);
                // Entered from return_zero with R0 = 0, or directly with R0 = 3. It must not
                // modify R0, since the caller reads the result there.
                epilogue:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    // Pops the word pushed at entry into R1 rather than straight into the program
                    // counter, so the target can be checked before control moves. R13 goes back to
                    // its entry value, for example from 996 to 1000.
                    uint sp = ctx.R13;
                    ctx.R1 = Memory.Read32(sp, 0);
                    ctx.R13 = sp + 4;
                }
                // The popped word keeps its bit 0. That bit is passed to JumpCycles as the Thumb
                // flag and is masked off only for the address comparisons.
                uint public_pop = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(public_pop, (public_pop & 1u) != 0);
                // In the usual case the popped word equals the entry R14 with bit 0 cleared, and
                // the method returns to its C# caller. A different value means the stack slot was
                // changed while the handlers ran, so control goes elsewhere.
                if ((public_pop & ~1u) != return_pop) {
                    // A redirected target inside 0x0803231A up to, but not including, 0x080327E2
                    // raises JumpError with the method name, a fixed address and R1 instead of
                    // jumping.
                    if ((public_pop & ~1u) >= 0x0803231A && (public_pop & ~1u) < 0x080327E2) throw JumpError(nameof(UpdateFriendRescueMenu), 0x080327E0, ctx.R1);
                    // Any other redirected target is handed to IndirectJump with the full popped
                    // value, bit 0 included, so the target's mode bit is preserved.
                    IndirectJump(ctx, public_pop);
                }
            }
        }
    }
}
