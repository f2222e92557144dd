/*
 * Two routines run over an emulated ARM register context: CanLayTrap sets R0 to 1 or 0 for whether
 * a map tile can take a trap, and LayTrap places or updates a trap there and sets R0 to 1 on
 * success. Both take in R0 a pointer to two signed halfwords, pass them to GetTileMut, and run the
 * same tests on the returned tile's flag halfword, its byte at offset 9 and its occupant word at
 * offset 20. LayTrap also settles on a trap type, possibly by calling GetRandomFloorTrap, and then
 * either rewrites an existing type-2 entity through GetTrapInfo or creates one with SpawnTrap and
 * stores it in the tile. The blocks add their timing to the shared Cycles counter, and each call
 * sets R14 first and checks for unwinding afterwards. Each method ends by popping the saved link
 * word and either returning normally or handing that word to IndirectJump.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {

        /// <summary>Checks whether or not we can lay down a trap at the given coordinates.</summary>
        /// <param name="ctx">Recomp context.</param>
        public static void CanLayTrap(RecompContext ctx) {
            // The return address is captured on entry with bit 0 cleared, so the epilogue can tell
            // whether the popped link word still points back to this caller.
            uint ____return_addr_ = ctx.R14 & ~1u;
            // The entry cost is charged before any work, and pending scheduler events run here
            // once Cycles reaches NextEvent. Events therefore see the state as it was at the call.
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
                // push lr
                uint ______bitwise__r_13____4894x4_2151x4_8509_ = ctx.R13;
                // Saves R14 one word below SP and lowers SP by 4. The epilogue reads this same
                // slot back into R1 as the return word, so SP must be back at this value when
                // control reaches it.
                Memory.Write32(______bitwise__r_13____4894x4_2151x4_8509_ - 4u, ctx.R14);
                ctx.R13 = ______bitwise__r_13____4894x4_2151x4_8509_ - 4u;
                // R1 = 0 acts as the index for the first load. The halfword at offset 0 of the R0
                // block goes to R2 and the one at offset 2 goes to R1, both sign-extended.
                ctx.R1 = 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1589731009u);
                ctx.R3 = 0x2;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 4157208521u);
                // compiled ADD with r2, 0
                uint ______a__r_2____8444x939_2861x561_7533_ = ctx.R2;
                uint ______b__0____4862x2221_3518x1601_8451_ = 0u;
                uint ______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_ = ______a__r_2____8444x939_2861x561_7533_ + ______b__0____4862x2221_3518x1601_8451_;
                ctx.N = (int)______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_ < 0;
                ctx.Z = ______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_ == 0;
                ctx.C = ______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_ < ______a__r_2____8444x939_2861x561_7533_;
                ctx.V = (int)((______a__r_2____8444x939_2861x561_7533_ ^ ______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_) & (______b__0____4862x2221_3518x1601_8451_ ^ ______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_)) < 0;
                // Moves the first halfword into R0, so GetTileMut receives the offset-0 value in
                // R0 and the offset-2 value in R1.
                ctx.R0 = ______ALU_ADD__r_2_0____2932x5503_5089x4174_9703_;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address after the call with bit 0 set. If the callee leaves
                // the runtime unwinding, TryResumeAt is asked about that address minus one. If it
                // declines, this method returns at once so the unwind continues outward.
                ctx.R14 = 0x807FC91;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FC90)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // The tile pointer returned in R0 is moved to R2 for the later byte and word
                // loads. The flag halfword at offset 0 stays in R1, and every later bit test
                // reuses it.
                ctx.R2 = ctx.R0;
                ctx.R1 = Loads.Halfword(ctx.R2, 8388736u);
                // 0x80 shifted left by 2 gives the mask 0x200. A set bit 9 in the flags rejects
                // the tile.
                ctx.R0 = 0x80u;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,0
                uint ______news__r_0__cmp__0___9668x4597_1036x2610_6909_ = ctx.R0;
                uint ______b__0____3194x2035_3640x2189_6971_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____7178x2036_439x13094_7322_ = ______news__r_0__cmp__0___9668x4597_1036x2610_6909_ - ______b__0____3194x2035_3640x2189_6971_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____7178x2036_439x13094_7322_ == 0;
                ctx.C = ______news__r_0__cmp__0___9668x4597_1036x2610_6909_ >= ______b__0____3194x2035_3640x2189_6971_;
                ctx.V = (int)((______news__r_0__cmp__0___9668x4597_1036x2610_6909_ ^ ______b__0____3194x2035_3640x2189_6971_) & (______news__r_0__cmp__0___9668x4597_1036x2610_6909_ ^ ______ALU_CMP__news__r_0__cmp__0____7178x2036_439x13094_7322_)) < 0;
                // A nonzero masked value means the flag is set, so the code charges the
                // taken-branch timing and jumps to returnFalse.
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0,[r2,9]
                uint ______as_address__264878u__deref__u32_______r_2__9u___________9437x4913 = ctx.R2 + 9u;
                // Reads the unsigned byte at tile offset 9. A value of exactly 255 rejects the
                // tile, and any other value goes on to the next test.
                ctx.R0 = Memory.Read8(______as_address__264878u__deref__u32_______r_2__9u___________9437x4913, 3490893842u);
                // compiled CMP r0, 255
                uint ______a__r_0____9974x16766_922x11040_8925_ = ctx.R0;
                uint ______b__255____9991x14499_3814x6570_9342_ = 255u;
                uint ______ALU_CMP__r_0_255____9274x15985_773x1011_1660_ = ______a__r_0____9974x16766_922x11040_8925_ - ______b__255____9991x14499_3814x6570_9342_;
                ctx.Z = ______ALU_CMP__r_0_255____9274x15985_773x1011_1660_ == 0;
                ctx.C = ______a__r_0____9974x16766_922x11040_8925_ >= ______b__255____9991x14499_3814x6570_9342_;
                ctx.V = (int)((______a__r_0____9974x16766_922x11040_8925_ ^ ______b__255____9991x14499_3814x6570_9342_) & (______a__r_0____9974x16766_922x11040_8925_ ^ ______ALU_CMP__r_0_255____9274x15985_773x1011_1660_)) < 0;
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The same test is repeated with mask 0x8. A set bit 3 rejects the tile.
                ctx.R0 = 0x8u;
                // and r0,r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,0
                uint ______news__r_0__cmp__0___9954x13613_3485x11573_1810_ = ctx.R0;
                uint ______b__0____239x1176_4134x3437_1170_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____5774x15190_6814x22599_14031_ = ______news__r_0__cmp__0___9954x13613_3485x11573_1810_ - ______b__0____239x1176_4134x3437_1170_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____5774x15190_6814x22599_14031_ == 0;
                ctx.C = ______news__r_0__cmp__0___9954x13613_3485x11573_1810_ >= ______b__0____239x1176_4134x3437_1170_;
                ctx.V = (int)((______news__r_0__cmp__0___9954x13613_3485x11573_1810_ ^ ______b__0____239x1176_4134x3437_1170_) & (______news__r_0__cmp__0___9954x13613_3485x11573_1810_ ^ ______ALU_CMP__news__r_0__cmp__0____5774x15190_6814x22599_14031_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Mask 0x20: a set bit 5 rejects the tile.
                ctx.R0 = 0x20u;
                // and r0,r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,0
                uint ______news__r_0__cmp__0___4567x7416_5097x13950_624_ = ctx.R0;
                uint ______b__0____5693x11793_2424x16843_3085_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____3955x349_3057x9487_295_ = ______news__r_0__cmp__0___4567x7416_5097x13950_624_ - ______b__0____5693x11793_2424x16843_3085_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____3955x349_3057x9487_295_ == 0;
                ctx.C = ______news__r_0__cmp__0___4567x7416_5097x13950_624_ >= ______b__0____5693x11793_2424x16843_3085_;
                ctx.V = (int)((______news__r_0__cmp__0___4567x7416_5097x13950_624_ ^ ______b__0____5693x11793_2424x16843_3085_) & (______news__r_0__cmp__0___4567x7416_5097x13950_624_ ^ ______ALU_CMP__news__r_0__cmp__0____3955x349_3057x9487_295_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The low two flag bits must equal exactly 1. For example, flags ending in binary
                // 01 pass, while values 0, 2 and 3 in those bits jump to returnFalse.
                ctx.R0 = 0x3u;
                // and r0,r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,1
                uint ______news__r_0__cmp__1___6555x4446_5265x15452_2515_ = ctx.R0;
                uint ______b__1____8286x9615_4341x2624_5717_ = 0x1u;
                uint ______ALU_CMP__news__r_0__cmp__1____979x12475_7988x3173_7320_ = ______news__r_0__cmp__1___6555x4446_5265x15452_2515_ - ______b__1____8286x9615_4341x2624_5717_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__1____979x12475_7988x3173_7320_ == 0;
                ctx.C = ______news__r_0__cmp__1___6555x4446_5265x15452_2515_ >= ______b__1____8286x9615_4341x2624_5717_;
                ctx.V = (int)((______news__r_0__cmp__1___6555x4446_5265x15452_2515_ ^ ______b__1____8286x9615_4341x2624_5717_) & (______news__r_0__cmp__1___6555x4446_5265x15452_2515_ ^ ______ALU_CMP__news__r_0__cmp__1____979x12475_7988x3173_7320_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldr r0,[r2,20]
                uint ______as_address__6042x8011_1138x6216_8440_p_u32______r_2__20u___________6021x9548_15_ = ctx.R2 + 20u;
                // The word at tile offset 20 is tested next. A zero word accepts at once through
                // returnTrue. A nonzero word is left in R0 as the argument to GetEntityType.
                ctx.R0 = Loads.Word(______as_address__6042x8011_1138x6216_8440_p_u32______r_2__20u___________6021x9548_15_, 3490041861u);
                // cmp r0,0
                uint ______news__r_0__cmp__0___7835x14572_5841x1817_4440_ = ctx.R0;
                uint ______b__0____1753x14297_5502x4748_7567_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____9884x22657_4974x2808_4740_ = ______news__r_0__cmp__0___7835x14572_5841x1817_4440_ - ______b__0____1753x14297_5502x4748_7567_;
                ctx.N = (int)______ALU_CMP__news__r_0__cmp__0____9884x22657_4974x2808_4740_ < 0;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____9884x22657_4974x2808_4740_ == 0;
                ctx.C = ______news__r_0__cmp__0___7835x14572_5841x1817_4440_ >= ______b__0____1753x14297_5502x4748_7567_;
                ctx.V = (int)((______news__r_0__cmp__0___7835x14572_5841x1817_4440_ ^ ______b__0____1753x14297_5502x4748_7567_) & (______news__r_0__cmp__0___7835x14572_5841x1817_4440_ ^ ______ALU_CMP__news__r_0__cmp__0____9884x22657_4974x2808_4740_)) < 0;
                // N is set here along with Z, but only Z decides the branch.
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnTrue; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FCC7;
                // Only an entity type of exactly 2 leads to returnTrue. Any other type falls
                // straight through into returnFalse.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FCC6)) { return; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0,2
                uint ______a__r_0____3386x11940_6250x6598_3025_ = ctx.R0;
                uint ______b__2____7998x9071_4426x15975_4616_ = 0x2u;
                uint ______ALU_CMP__r_0_2____6474x11947_787x2422_8213_ = ______a__r_0____3386x11940_6250x6598_3025_ - ______b__2____7998x9071_4426x15975_4616_;
                ctx.Z = ______ALU_CMP__r_0_2____6474x11947_787x2422_8213_ == 0;
                ctx.C = ______a__r_0____3386x11940_6250x6598_3025_ >= ______b__2____7998x9071_4426x15975_4616_;
                ctx.V = (int)((______a__r_0____3386x11940_6250x6598_3025_ ^ ______b__2____7998x9071_4426x15975_4616_) & (______a__r_0____3386x11940_6250x6598_3025_ ^ ______ALU_CMP__r_0_2____6474x11947_787x2422_8213_)) < 0;
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnTrue; }
            // Shared failure exit. It sets R0 to 0 and sets N and Z as a register move would, then
            // jumps past returnTrue to the epilogue.
            returnFalse:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,0
                uint ______b__0____687x9651_9049x2424_904_ = 0u;
                ctx.N = (int)______b__0____687x9651_9049x2424_904_ < 0;
                ctx.Z = ______b__0____687x9651_9049x2424_904_ == 0;
                ctx.R0 = ______b__0____687x9651_9049x2424_904_;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            // Shared success exit, reached on an empty occupant word or a type-2 occupant. It sets
            // R0 to 1 and falls into the epilogue.
            returnTrue:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0,1
                uint ______b__1____8187x15560_4161x12414_2586_ = 0x1u;
                ctx.N = (int)______b__1____8187x15560_4161x12414_2586_ < 0;
                ctx.Z = ______b__1____8187x15560_4161x12414_2586_ == 0;
                ctx.R0 = ______b__1____8187x15560_4161x12414_2586_;
            // Pops the word saved on entry into R1 and raises SP by 4, which returns SP to its
            // value at the call.
            epilogue:
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop r1
                uint ____pop_ptr____4115x12130_2408x6186_5047_ = ctx.R13;
                uint ____pop_ptr_word_aligned____5156x12192_6766x14004_10570_ = ____pop_ptr____4115x12130_2408x6186_5047_;
                ctx.R1 = Memory.Read32(____pop_ptr_word_aligned____5156x12192_6766x14004_10570_, 3052451312u);
                ctx.R13 = ____pop_ptr____4115x12130_2408x6186_5047_ + 4;
                uint ___return_word___ = ctx.R1;
                // JumpCycles is told whether bit 0 of the target is set, so the jump cost depends
                // on the target's instruction-set state.
                Cycles += CPUTiming.JumpCycles(___return_word___, (___return_word___ & 1u) != 0u);
                // When the popped word matches the return address captured on entry, the method
                // simply returns to its C# caller. Otherwise the stack slot was altered, and
                // control is redirected.
                if ((___return_word___ & ~1u) != ____return_addr_) {
                    // The unsigned subtraction tests whether the target lies in a 0x52-byte window
                    // starting at 0x0807FC82, which contains this method's resume addresses. For
                    // example, 0x0807FC90 gives 0xE, which is below 0x52, so JumpError is thrown.
                    // A target below the base wraps to a huge value and goes to IndirectJump.
                    if ((___return_word___ & ~1u) - 0x0807FC82u < 0x52u) { throw Recomp.JumpError("CanLayTrap", 0x807FCD2, ___return_word___); }
                    Recomp.IndirectJump(ctx, ___return_word___);
                }
        }

        /// <summary>Lays down a trap at a given coordinate. Returns 1 if a trap is successfully laid, 0 otherwise.</summary>
        /// <param name="ctx">Recomp context.</param>
        public static void LayTrap(RecompContext ctx) {
            // Captures the caller's return address with bit 0 cleared, for comparison with the
            // word popped in the epilogue.
            uint ____return_addr_ = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(6, 2, 5, 0, 2);
            if (Cycles >= NextEvent) { HandleEvents(ctx); }
                // push r4, r5, r6, r7, lr
                uint ______bitwise__r_13____1308x785_6727x4274_3295_ = ctx.R13;
                // Pushes R4–R7 and LR as one 20-byte block, lowest address first, with LR at
                // offset 16. SequentialSaving then takes back cycles for the back-to-back word
                // writes.
                uint ______add__r_13_5x4_3560x2528_8911_ = ______bitwise__r_13____1308x785_6727x4274_3295_ - 20u;
                uint ____push_ptr____8639x10723_15565x15022_366_ = ______add__r_13_5x4_3560x2528_8911_;
                Memory.Write32(____push_ptr____8639x10723_15565x15022_366_, ctx.R4);
                Memory.Write32(____push_ptr____8639x10723_15565x15022_366_ + 4, ctx.R5);
                Memory.Write32(____push_ptr____8639x10723_15565x15022_366_ + 8, ctx.R6);
                Memory.Write32(____push_ptr____8639x10723_15565x15022_366_ + 12, ctx.R7);
                Memory.Write32(____push_ptr____8639x10723_15565x15022_366_ + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(____push_ptr____8639x10723_15565x15022_366_, 5);
                ctx.R13 = ______bitwise__r_13____1308x785_6727x4274_3295_ - 20u;
                // R8 is copied through R7 and pushed as a separate word below the block. The
                // epilogue pops it into R3 and restores R8 from there. This frees R7 to hold the
                // position pointer.
                ctx.R7 = ctx.R8;
                // push r7
                uint ______bitwise__r_13____9590x16624_1706x16940_7402_ = ctx.R13;
                Memory.Write32(______bitwise__r_13____9590x16624_1706x16940_7402_ - 4u, ctx.R7);
                ctx.R13 = ______bitwise__r_13____9590x16624_1706x16940_7402_ - 4u;
                // compiled ADD with r0, 0
                uint ______a__r_0____2839x20450_4848x437_4394_ = ctx.R0;
                uint ______b__0____365x2250_4701x117_2394_ = 0u;
                uint ______ALU_ADD__r_0_0____6382x6868_2246x14302_8085_ = ______a__r_0____2839x20450_4848x437_4394_ + ______b__0____365x2250_4701x117_2394_;
                ctx.V = (int)((______a__r_0____2839x20450_4848x437_4394_ ^ ______ALU_ADD__r_0_0____6382x6868_2246x14302_8085_) & (______b__0____365x2250_4701x117_2394_ ^ ______ALU_ADD__r_0_0____6382x6868_2246x14302_8085_)) < 0;
                // R7 keeps the incoming position pointer through the calls, because SpawnTrap
                // later needs it in R1.
                ctx.R7 = ______ALU_ADD__r_0_0____6382x6868_2246x14302_8085_;
                // Shifting left then right by 24 keeps only the low byte of R1 in R5, the
                // requested trap type. For example, R1 = 0x1234 leaves R5 = 0x34.
                ctx.R1 = (ctx.R1 << 24);
                // lsr r5,r1,24
                ctx.R5 = (ctx.R1 >> 24);
                // The low byte of R2 is extracted the same way. C takes bit 23 of the shifted
                // value, which is the last bit the right shift drops. The byte is kept in R8
                // through the calls.
                ctx.R2 = (ctx.R2 << 24);
                uint ______lsr_r_2________r_2___x9035_3710x12480_3966_ = (ctx.R2 >> 24);
                ctx.C = (ctx.R2 & 8388608u) != 0u;
                ctx.R2 = ______lsr_r_2________r_2___x9035_3710x12480_3966_;
                ctx.R8 = ctx.R2;
                ctx.R1 = 0;
                // Loads the two signed halfwords from the position block as CanLayTrap does, this
                // time indexing with R1 = 0 and R2 = 2. GetTileMut then gets the offset-0 value in
                // R0 and the offset-2 value in R1.
                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1589206713u);
                // mov r2,2
                uint ______b__2____mov_r2_imm_ = 0x2u;
                ctx.N = (int)______b__2____mov_r2_imm_ < 0;
                ctx.Z = ______b__2____mov_r2_imm_ == 0;
                ctx.R2 = ______b__2____mov_r2_imm_;
                ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 4233100367u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FCF3;
                Funcs.GetTileMut(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FCF2)) { return; }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 holds the tile pointer for every later flag, byte and occupant access in this
                // method.
                ctx.R6 = ctx.R0;
                // compiled CMP r5, 19
                uint ______a__r_5____2185x5970_5370x11135_0725_ = ctx.R5;
                uint ______b__19____5076x1358_4440x842_1275_ = 19u;
                uint ______ALU_CMP__r_5_19____4312x15014_2873x15022_221_ = ______a__r_5____2185x5970_5370x11135_0725_ - ______b__19____5076x1358_4440x842_1275_;
                ctx.Z = ______ALU_CMP__r_5_19____4312x15014_2873x15022_221_ == 0;
                ctx.C = ______a__r_5____2185x5970_5370x11135_0725_ >= ______b__19____5076x1358_4440x842_1275_;
                // This is an unsigned test: a type of 19 or less goes straight to checkTile with
                // R5 unchanged. For example, 19 sets Z and branches, while 20 sets C with Z clear
                // and falls into the random choice.
                if (!ctx.C || ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto checkTile; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 counts how many random draws have been rejected, starting at zero.
                ctx.R4 = 0u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loopCheck;
            loopNext:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Pending events are serviced on each retry, so a long run of rejected draws still
                // lets the scheduler run.
                if (Cycles >= NextEvent) { HandleEvents(ctx); }
                ctx.R4 = ctx.R4 + 1u;
            loopCheck:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // compiled CMP r4, 29
                uint ______a__r_4____2776x10165_1843x18203_1017_ = ctx.R4;
                uint ______b__29____4072x1301_8098x2076_7751_ = 29u;
                uint ______ALU_CMP__r_4_29____8910x7064_1457x7568_8921_ = ______a__r_4____2776x10165_1843x18203_1017_ - ______b__29____4072x1301_8098x2076_7751_;
                ctx.N = (int)______ALU_CMP__r_4_29____8910x7064_1457x7568_8921_ < 0;
                ctx.Z = ______ALU_CMP__r_4_29____8910x7064_1457x7568_8921_ == 0;
                ctx.C = ______a__r_4____2776x10165_1843x18203_1017_ >= ______b__29____4072x1301_8098x2076_7751_;
                ctx.V = (int)((______a__r_4____2776x10165_1843x18203_1017_ ^ ______b__29____4072x1301_8098x2076_7751_) & (______a__r_4____2776x10165_1843x18203_1017_ ^ ______ALU_CMP__r_4_29____8910x7064_1457x7568_8921_)) < 0;
                // The loop leaves once R4 is signed-greater than 29. R4 therefore takes the values
                // 0 to 29, allowing at most 30 calls to GetRandomFloorTrap.
                if (!ctx.Z && ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto afterLoop; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FD07;
                Funcs.GetRandomFloorTrap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FD06)) { return; }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The drawn type replaces R5. A value of 17 is rejected and drawn again with R4
                // increased by one. Any other value leaves the loop with R4 below 30.
                ctx.R5 = ctx.R0;
                // compiled CMP r5, 17
                uint ______a__r_5____831x17048_551x15474_6320_ = ctx.R5;
                uint ______b__17____7838x21745_1907x9465_2486_ = 0x11u;
                uint ______ALU_CMP__r_5_17____8456x23104_2526x21815_3313_ = ______a__r_5____831x17048_551x15474_6320_ - ______b__17____7838x21745_1907x9465_2486_;
                ctx.Z = ______ALU_CMP__r_5_17____8456x23104_2526x21815_3313_ == 0;
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto loopNext; }
            afterLoop:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // compiled CMP r4, 30
                uint ______a__r_4____770x23432_1304x7756_10502_ = ctx.R4;
                uint ______b__30____7897x22457_1424x9692_9928_ = 0x1Eu;
                uint ______ALU_CMP__r_4_30____2043x23168_2477x11641_4616_ = ______a__r_4____770x23432_1304x7756_10502_ - ______b__30____7897x22457_1424x9692_9928_;
                ctx.Z = ______ALU_CMP__r_4_30____2043x23168_2477x11641_4616_ == 0;
                // R4 equals 30 only when all 30 draws returned 17. Trace: after the 30th rejection
                // R4 becomes 30, the compare with 29 exits the loop, this test sees 30, and R5 is
                // forced to 16. Any earlier exit keeps the drawn value.
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto checkTile; }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 16u;
            checkTile:
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The tile is tested in the same order as in CanLayTrap, and any failing test
                // leads to returnFalse. The flag halfword is kept in R1.
                ctx.R1 = Loads.Halfword(ctx.R6, 8388736u);
                ctx.R0 = 0x80u;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,0
                uint ______news__r_0__cmp__0___6252x7077_7445x7127_4009_ = ctx.R0;
                uint ______b__0____21x22296_423x20362_2330_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____9424x17266_2750x6766_536_ = ______news__r_0__cmp__0___6252x7077_7445x7127_4009_ - ______b__0____21x22296_423x20362_2330_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____9424x17266_2750x6766_536_ == 0;
                ctx.C = ______news__r_0__cmp__0___6252x7077_7445x7127_4009_ >= ______b__0____21x22296_423x20362_2330_;
                ctx.V = (int)((______news__r_0__cmp__0___6252x7077_7445x7127_4009_ ^ ______b__0____21x22296_423x20362_2330_) & (______news__r_0__cmp__0___6252x7077_7445x7127_4009_ ^ ______ALU_CMP__news__r_0__cmp__0____9424x17266_2750x6766_536_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0,[r6,9]
                uint ______as_address__7299x12969_7805x12836_8921___u32______r_6__9u___________9907x10145_4_ = ctx.R6 + 9u;
                // A byte of exactly 255 at tile offset 9 rejects the tile here too.
                ctx.R0 = Memory.Read8(______as_address__7299x12969_7805x12836_8921___u32______r_6__9u___________9907x10145_4_, 3492073508u);
                // compiled CMP r0, 255
                uint ______a__r_0____9055x22750_533x18721_1496_ = ctx.R0;
                uint ______b__255____6218x4632_3470x3475_9956_ = 255u;
                uint ______ALU_CMP__r_0_255____4352x1180_7716x5409_5392_ = ______a__r_0____9055x22750_533x18721_1496_ - ______b__255____6218x4632_3470x3475_9956_;
                ctx.Z = ______ALU_CMP__r_0_255____4352x1180_7716x5409_5392_ == 0;
                ctx.C = ______a__r_0____9055x22750_533x18721_1496_ >= ______b__255____6218x4632_3470x3475_9956_;
                ctx.V = (int)((______a__r_0____9055x22750_533x18721_1496_ ^ ______b__255____6218x4632_3470x3475_9956_) & (______a__r_0____9055x22750_533x18721_1496_ ^ ______ALU_CMP__r_0_255____4352x1180_7716x5409_5392_)) < 0;
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x8u;
                // and r0,r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,0
                uint ______news__r_0__cmp__0___2509x3218_955x16039_8547_ = ctx.R0;
                uint ______b__0____3361x7188_5721x5716_33_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____6006x9464_944x10627_1346_ = ______news__r_0__cmp__0___2509x3218_955x16039_8547_ - ______b__0____3361x7188_5721x5716_33_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____6006x9464_944x10627_1346_ == 0;
                ctx.C = ______news__r_0__cmp__0___2509x3218_955x16039_8547_ >= ______b__0____3361x7188_5721x5716_33_;
                ctx.V = (int)((______news__r_0__cmp__0___2509x3218_955x16039_8547_ ^ ______b__0____3361x7188_5721x5716_33_) & (______news__r_0__cmp__0___2509x3218_955x16039_8547_ ^ ______ALU_CMP__news__r_0__cmp__0____6006x9464_944x10627_1346_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x20u;
                // and r0,r1
                ctx.R0 = ctx.R0 & ctx.R1;
                // cmp r0,0
                uint ______news__r_0__cmp__0___4066x4624_9819x9272_5727_ = ctx.R0;
                uint ______b__0____2174x641_7155x13364_7590_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____5204x21395_3130x12200_4371_ = ______news__r_0__cmp__0___4066x4624_9819x9272_5727_ - ______b__0____2174x641_7155x13364_7590_;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____5204x21395_3130x12200_4371_ == 0;
                ctx.C = ______news__r_0__cmp__0___4066x4624_9819x9272_5727_ >= ______b__0____2174x641_7155x13364_7590_;
                ctx.V = (int)((______news__r_0__cmp__0___4066x4624_9819x9272_5727_ ^ ______b__0____2174x641_7155x13364_7590_) & (______news__r_0__cmp__0___4066x4624_9819x9272_5727_ ^ ______ALU_CMP__news__r_0__cmp__0____5204x21395_3130x12200_4371_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Unlike CanLayTrap, the low two flag bits are placed in R4. After the test
                // passes, R4 is exactly 1, and setCount later writes that value.
                ctx.R4 = 0x3u;
                // and r4,r1
                ctx.R4 = ctx.R4 & ctx.R1;
                // cmp r4,1
                uint ______news__r_4__cmp__1___6982x12774_4475x13409_8311_ = ctx.R4;
                uint ______b__1____1761x680_2861x2722_8456_ = 0x1u;
                uint ______ALU_CMP__news__r_4__cmp__1____9682x15597_2578x3868_3012_ = ______news__r_4__cmp__1___6982x12774_4475x13409_8311_ - ______b__1____1761x680_2861x2722_8456_;
                ctx.Z = ______ALU_CMP__news__r_4__cmp__1____9682x15597_2578x3868_3012_ == 0;
                ctx.C = ______news__r_4__cmp__1___6982x12774_4475x13409_8311_ >= ______b__1____1761x680_2861x2722_8456_;
                ctx.V = (int)((______news__r_4__cmp__1___6982x12774_4475x13409_8311_ ^ ______b__1____1761x680_2861x2722_8456_) & (______news__r_4__cmp__1___6982x12774_4475x13409_8311_ ^ ______ALU_CMP__news__r_4__cmp__1____9682x15597_2578x3868_3012_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldr r0,[r6,20]
                uint ______as_address__3480x14140_3385x6399_7555___u32______r_6__20u_____________2330x11718_ = ctx.R6 + 20u;
                // An empty occupant word (zero) leads to spawnNew. A nonzero word must name an
                // entity of type 2, which is then reused instead of creating a new one.
                ctx.R0 = Loads.Word(______as_address__3480x14140_3385x6399_7555___u32______r_6__20u_____________2330x11718_, 3490631694u);
                // cmp r0,0
                uint ______news__r_0__cmp__0___1056x22705_3709x3210_2084_ = ctx.R0;
                uint ______b__0____1061x6150_7232x12192_9372_ = 0u;
                uint ______ALU_CMP__news__r_0__cmp__0____919x12600_5691x915_9780_ = ______news__r_0__cmp__0___1056x22705_3709x3210_2084_ - ______b__0____1061x6150_7232x12192_9372_;
                ctx.N = (int)______ALU_CMP__news__r_0__cmp__0____919x12600_5691x915_9780_ < 0;
                ctx.Z = ______ALU_CMP__news__r_0__cmp__0____919x12600_5691x915_9780_ == 0;
                ctx.C = ______news__r_0__cmp__0___1056x22705_3709x3210_2084_ >= ______b__0____1061x6150_7232x12192_9372_;
                ctx.V = (int)((______news__r_0__cmp__0___1056x22705_3709x3210_2084_ ^ ______b__0____1061x6150_7232x12192_9372_) & (______news__r_0__cmp__0___1056x22705_3709x3210_2084_ ^ ______ALU_CMP__news__r_0__cmp__0____919x12600_5691x915_9780_)) < 0;
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto spawnNew; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FD47;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FD46)) { return; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0,2
                uint ______a__r_0____8189x8489_6399x11213_5828_ = ctx.R0;
                uint ______b__2____2236x3624_111x20356_7528_ = 0x2u;
                uint ______ALU_CMP__r_0_2____8560x4600_5001x3368_2639_ = ______a__r_0____8189x8489_6399x11213_5828_ - ______b__2____2236x3624_111x20356_7528_;
                ctx.N = (int)______ALU_CMP__r_0_2____8560x4600_5001x3368_2639_ < 0;
                ctx.Z = ______ALU_CMP__r_0_2____8560x4600_5001x3368_2639_ == 0;
                ctx.C = ______a__r_0____8189x8489_6399x11213_5828_ >= ______b__2____2236x3624_111x20356_7528_;
                ctx.V = (int)((______a__r_0____8189x8489_6399x11213_5828_ ^ ______b__2____2236x3624_111x20356_7528_) & (______a__r_0____8189x8489_6399x11213_5828_ ^ ______ALU_CMP__r_0_2____8560x4600_5001x3368_2639_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto returnFalse; }
                // The occupant word is reloaded because GetEntityType replaced R0 with the type.
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // ldr r0,[r6,20]
                uint ______as_address__3819x17601_9359x19260_7055___u32______r_6__20u______________548x1271_ = ctx.R6 + 20u;
                ctx.R0 = Loads.Word(______as_address__3819x17601_9359x19260_7055___u32______r_6__20u______________548x1271_, 4191877594u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FD51;
                // GetTrapInfo receives the occupant pointer in R0. The chosen trap type in R5 is
                // written as a byte at offset 0 of the pointer it returns.
                Funcs.GetTrapInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FD50)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
                // strb r5,[r0,0]
                uint ______as_address__5385x3090_1852x1153_1110_u32________r_0__0u_________________1230x17313_ = ctx.R0 + 0u;
                Memory.Write8(______as_address__5385x3090_1852x1153_1110_u32________r_0__0u_________________1230x17313_, unchecked((byte)(ctx.R5)));
                // ldr r0,[r6,20]
                uint ______as_address__2202x9300_695x21246_391___u32______r_6__20u______________9979x20355_ = ctx.R6 + 20u;
                // R0 now holds the info pointer, so the occupant word is loaded from the tile
                // again. GetTrapInfo is called a second time to get the pointer for the offset-1
                // write of R8's low byte.
                ctx.R0 = Loads.Word(______as_address__2202x9300_695x21246_391___u32______r_6__20u______________9979x20355_, 4191615446u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FD59;
                Funcs.GetTrapInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FD58)) { return; }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                // strb r8,[r0,1]
                uint ______as_address__9099x7136_7820x5023_1689_u32________r_0__1u_________________854x1195_ = ctx.R0 + 1u;
                ctx.R1 = ctx.R8;
                Memory.Write8(______as_address__9099x7136_7820x5023_1689_u32________r_0__1u_________________854x1195_, unchecked((byte)(ctx.R1)));
                // ldr r0,[r6,20]
                uint ______as_address__6303x9944_4299x14094_9010___u32______r_6__20u______________5171x11299_ = ctx.R6 + 20u;
                // Leaves the occupant pointer in R0 for setCount. storeTrap is skipped because the
                // tile already refers to this entity.
                ctx.R0 = Loads.Word(______as_address__6303x9944_4299x14094_9010___u32______r_6__20u______________5171x11299_, 472390696u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto setCount;
            // R0 gets the trap type, R1 the position pointer and R2 the byte kept in R8. A nonzero
            // result from SpawnTrap goes to storeTrap; a zero result falls through into
            // returnFalse.
            spawnNew:
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // add r0,r5,0
                uint ______a__r_5____7327x10349_1755x5935_3334_ = ctx.R5;
                uint ______b__0____8639x16016_9565x14067_7685_ = 0u;
                uint ______ALU_ADD__r_5_0____5184x16197_5561x8796_6211_ = ______a__r_5____7327x10349_1755x5935_3334_ + ______b__0____8639x16016_9565x14067_7685_;
                ctx.R0 = ______ALU_ADD__r_5_0____5184x16197_5561x8796_6211_;
                // add r1,r7,0
                uint ______a__r_7____3183x13674_1410x19857_7612_ = ctx.R7;
                uint ______b__0____7818x3109_4896x16794_3113_ = 0u;
                uint ______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_ = ______a__r_7____3183x13674_1410x19857_7612_ + ______b__0____7818x3109_4896x16794_3113_;
                ctx.N = (int)______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_ < 0;
                ctx.Z = ______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_ == 0;
                ctx.C = ______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_ < ______a__r_7____3183x13674_1410x19857_7612_;
                ctx.V = (int)((______a__r_7____3183x13674_1410x19857_7612_ ^ ______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_) & (______b__0____7818x3109_4896x16794_3113_ ^ ______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_)) < 0;
                ctx.R1 = ______ALU_ADD__r_7_0____3728x15300_9092x3666_3221_;
                // mov r2,r8
                ctx.R2 = ctx.R8;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807FD6B;
                Funcs.SpawnTrap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807FD6A)) { return; }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0,0
                uint ______a__r_0____9449x19391_1675x17291_2210_ = ctx.R0;
                uint ______b__0____4547x908_2963x445_3340_ = 0u;
                uint ______ALU_CMP__r_0_0____9659x4883_4008x20205_7990_ = ______a__r_0____9449x19391_1675x17291_2210_ - ______b__0____4547x908_2963x445_3340_;
                ctx.Z = ______ALU_CMP__r_0_0____9659x4883_4008x20205_7990_ == 0;
                ctx.C = ______a__r_0____9449x19391_1675x17291_2210_ >= ______b__0____4547x908_2963x445_3340_;
                ctx.V = (int)((______a__r_0____9449x19391_1675x17291_2210_ ^ ______b__0____4547x908_2963x445_3340_) & (______a__r_0____9449x19391_1675x17291_2210_ ^ ______ALU_CMP__r_0_0____9659x4883_4008x20205_7990_)) < 0;
                if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto storeTrap; }
            // Shared failure exit for rejected tiles, a non-type-2 occupant or a failed spawn. It
            // sets R0 to 0 and jumps to the epilogue.
            returnFalse:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,0
                uint ______b__0____5265x1290_9899x11227_9251_ = 0u;
                ctx.N = (int)______b__0____5265x1290_9899x11227_9251_ < 0;
                ctx.Z = ______b__0____5265x1290_9899x11227_9251_ == 0;
                ctx.R0 = ______b__0____5265x1290_9899x11227_9251_;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto epilogue;
            // The new entity pointer is written to tile offset 20. Later calls to CanLayTrap or
            // LayTrap then find the tile occupied and go through the GetEntityType path.
            storeTrap:
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                // str r0,[r6,20]
                Memory.Write32(ctx.R6 + 20, ctx.R0);
            // Both paths arrive here with R0 holding the entity pointer. The low byte of R4, which
            // is 1 after the flag test, is written at entity offset 32, and the method then
            // returns 1.
            setCount:
                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // add r0,r0,32
                uint ______a__r_0____8542x11186_946x5776_8081_ = ctx.R0;
                uint ______b__32____2364x14373_6946x18205_2444_ = 0x20u;
                uint ______ALU_ADD__r_0_32____966x6789_9856x23083_9101_ = ______a__r_0____8542x11186_946x5776_8081_ + ______b__32____2364x14373_6946x18205_2444_;
                ctx.C = ______ALU_ADD__r_0_32____966x6789_9856x23083_9101_ < ______a__r_0____8542x11186_946x5776_8081_;
                ctx.V = (int)((______a__r_0____8542x11186_946x5776_8081_ ^ ______ALU_ADD__r_0_32____966x6789_9856x23083_9101_) & (______b__32____2364x14373_6946x18205_2444_ ^ ______ALU_ADD__r_0_32____966x6789_9856x23083_9101_)) < 0;
                ctx.R0 = ______ALU_ADD__r_0_32____966x6789_9856x23083_9101_;
                // strb r4,[r0,0]
                uint ______as_address__3614x1824_4100x22138_1222_u32________r_0__0u_________________9431x4098_ = ctx.R0 + 0u;
                Memory.Write8(______as_address__3614x1824_4100x22138_1222_u32________r_0__0u_________________9431x4098_, unchecked((byte)(ctx.R4)));
                // mov r0,1
                uint ______b__1____3128x110_4374x14440_8711_ = 0x1u;
                ctx.N = (int)______b__1____3128x110_4374x14440_8711_ < 0;
                ctx.Z = ______b__1____3128x110_4374x14440_8711_ == 0;
                ctx.R0 = ______b__1____3128x110_4374x14440_8711_;
            // Pops in the reverse order of the pushes: first the saved R8 word into R3, then
            // R4–R7, then the saved LR into R1. SP ends 24 bytes higher, back at its entry value.
            epilogue:
                Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // pop r3
                uint ____pop_ptr____242x14420_247x14841_9930_ = ctx.R13;
                uint ____pop_ptr_word_aligned____7717x10921_2688x1724_6295_ = ____pop_ptr____242x14420_247x14841_9930_;
                ctx.R3 = Memory.Read32(____pop_ptr_word_aligned____7717x10921_2688x1724_6295_, 3169893616u);
                ctx.R13 = ____pop_ptr____242x14420_247x14841_9930_ + 4;
                // R3 serves only as a carrier here. It returns holding the saved R8 value, not the
                // caller's R3.
                ctx.R8 = ctx.R3;
                uint ____pop_ptr____5238x5221_3284x13796_6653_ = ctx.R13;
                uint ____pop_ptr_word_aligned____5682x19256_8457x10863_3096_ = ____pop_ptr____5238x5221_3284x13796_6653_;
                ctx.R4 = Memory.Read32(____pop_ptr_word_aligned____5682x19256_8457x10863_3096_, 1191724808u);
                ctx.R5 = Memory.Read32(____pop_ptr_word_aligned____5682x19256_8457x10863_3096_ + 4, 1191724808u);
                ctx.R6 = Memory.Read32(____pop_ptr_word_aligned____5682x19256_8457x10863_3096_ + 8, 1191724808u);
                ctx.R7 = Memory.Read32(____pop_ptr_word_aligned____5682x19256_8457x10863_3096_ + 12, 1191724808u);
                // SequentialSaving takes back cycles for the four back-to-back word reads,
                // mirroring the push.
                Cycles -= CPUTiming.SequentialSaving(____pop_ptr_word_aligned____5682x19256_8457x10863_3096_, 4);
                ctx.R13 = ____pop_ptr____5238x5221_3284x13796_6653_ + 16;
                // pop r1
                uint ____pop_ptr____3712x8931_3149x12186_7149_ = ctx.R13;
                uint ____pop_ptr_word_aligned____585x3273_6133x20027_6805_ = ____pop_ptr____3712x8931_3149x12186_7149_;
                ctx.R1 = Memory.Read32(____pop_ptr_word_aligned____585x3273_6133x20027_6805_, 3044062576u);
                ctx.R13 = ____pop_ptr____3712x8931_3149x12186_7149_ + 4;
                uint ___return_word___ = ctx.R1;
                Cycles += CPUTiming.JumpCycles(___return_word___, (___return_word___ & 1u) != 0u);
                if ((___return_word___ & ~1u) != ____return_addr_) {
                    // Same window test as in CanLayTrap, this time covering 0xAE bytes from
                    // 0x0807FCD6. A target inside the window throws JumpError, and any other
                    // mismatched target is passed to IndirectJump.
                    if ((___return_word___ & ~1u) - 0x0807FCD6u < 0xAEu) { throw Recomp.JumpError("LayTrap", 0x807FD82, ___return_word___); }
                    Recomp.IndirectJump(ctx, ___return_word___);
                }
        }
    }

}
