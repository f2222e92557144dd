/*
 * Implements small routines that work on an emulated register context. Arguments arrive in R0–R2
 * and results leave in R0; R13 serves as the stack pointer and R14 as the return link. Most
 * routines read the word stored at 50338672 or 50338668 as a base pointer, then either pass it on
 * with the caller's arguments to another routine in Funcs, or read and write fields at fixed
 * offsets from it (228, 232, 240, 248). Each routine first charges its cost to Scheduler.Cycles
 * and lets pending events run. Those that call others push R14 first, and after each call they
 * give up if an unwind is under way and cannot resume at the expected point. Each routine ends by
 * comparing its return target with the entry R14; on a mismatch it throws a jump error for targets
 * inside its own body and otherwise hands off to Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls sub_80A3B80 with R0 set to the word at 50338672, R1 set to the low byte of the
        /// first argument and R2 set to the low byte of the second argument.
        /// </summary>
        public static void sub_80A56A0(RecompContext ctx) {
            // Entry link with bit 0 cleared; the exit check compares the return target against
            // this value to choose between a plain return and a redirected jump.
            uint returnAddress = ctx.R14 & 4294967294;
            // Charges the cycle cost of the opening instructions; when the running total reaches
            // Scheduler.NextEvent, pending events are handled before any register or memory work.
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(8,2,2,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint p26 = ctx.R13;
            // Saves R14 one word below the stack pointer so the return address survives the nested
            // call, which overwrites R14.
            Memory.Write32(((p26) - (4)), ctx.R14);
            ctx.R13 = ((p26) - (4));
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            // Shifting left and then right by 24 on unsigned values keeps only the low 8 bits, so
            // 0x1234 becomes 0x34; the same is done to R2 on the next line.
            ctx.R3 = (ctx.R3) << 24; ctx.R3 = (ctx.R3) >> 24;
            ctx.R2 = (ctx.R2) << 24; ctx.R2 = (ctx.R2) >> 24;
            ctx.R0 = 50338672;
            ctx.R0 = Loads.Word((ctx.R0), 0xF7FEF7FEu);
            // Adding zero copies R3 into R1 and also sets N, Z, C and V from that value.
            uint p27 = ctx.R3;
            uint p28 = 0;
            uint p29 = ((p27) + (p28));
            ctx.N = ((int)(p29)) < 0; ctx.Z = p29 == 0; ctx.C = p29 < p27; ctx.V = (int)(((p27 ^ p29) & (p28 ^ p29)) & 0x80000000) < 0;
            ctx.R1 = p29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            // The link value is the resume address 134895288 with bit 0 set; the check after the
            // call uses the even form.
            ctx.R14 = 134895289;
            Funcs.sub_80A3B80(ctx);
            // If the callee started an unwind and execution cannot resume here, this routine
            // returns at once and none of the remaining steps run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134895288u)) return;
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0,0,1,0,1);
            uint p30 = ctx.R13; uint p31 = p30;
            // Pops the saved link into R0 and moves the stack pointer back to its entry value.
            ctx.R0 = Memory.Read32((p31), 0x1B701B70u);
            ctx.R13 = ((p30) + (4));
            uint p32 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(p32,(p32 & 1) != 0);
            // A target that matches the entry link is an ordinary return and nothing more happens.
            // Any other target inside the unsigned window that starts at 0x080A56A2 and spans 0x1E
            // bytes throws a JumpError. Every remaining target goes to Recomp.IndirectJump.
            if(((p32) & ~1u) != returnAddress) { if (((p32) & ~1u) - 0x080A56A2u < 0x1Eu) throw Recomp.JumpError("sub_80A56A0", 134895290u, p32); Recomp.IndirectJump(ctx, p32); }
        }
        /// <summary>
        /// Passes its single argument in R2 to GetCameraPositionForLayer, with R0 set to the word
        /// at 50338672 and R1 set to zero.
        /// </summary>
        public static void sub_80A56C0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(3,2,2,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint p33 = ctx.R13;
            Memory.Write32(((p33) - (4)), ctx.R14);
            ctx.R13 = ((p33) - (4));
            uint p34 = ctx.R0;
            uint p35 = 0;
            uint p36 = ((p34) + (p35));
            // This zero add sets only C and V; N and Z come from moving zero into R1 three lines
            // below, so afterwards Z is set and N is clear.
            ctx.C = p36 < p34; ctx.V = (int)(((p34 ^ p36) & (p35 ^ p36)) & 0x80000000) < 0;
            ctx.R2 = p36;
            ctx.R0 = 50338672;
            ctx.R0 = Loads.Word((ctx.R0), 0xF7FEF7FEu);
            uint p37 = 0;
            ctx.N = ((int)(p37)) < 0; ctx.Z = p37 == 0;
            ctx.R1 = p37;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134895311;
            Funcs.GetCameraPositionForLayer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134895310u)) return;
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0,0,1,0,1);
            uint p38 = ctx.R13; uint p39 = p38;
            // R0 is reused to carry the popped link, so on return it holds that address rather
            // than anything left by the callee.
            ctx.R0 = Memory.Read32((p39), 0x00000000);
            ctx.R13 = ((p38) + (4));
            uint p40 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(p40,(p40 & 1) != 0);
            if(((p40) & ~1u) != returnAddress) { if (((p40) & ~1u) - 0x080A56C2u < 0x16u) throw Recomp.JumpError("sub_80A56C0", 134895312u, p40); Recomp.IndirectJump(ctx, p40); }
        }
        /// <summary>
        /// Has the same shape as sub_80A56C0 but calls SetCameraPositionForLayer: the argument
        /// moves to R2, R0 receives the word at 50338672 and R1 is zero.
        /// </summary>
        public static void sub_80A56D8(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(3,2,2,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint p41 = ctx.R13;
            Memory.Write32(((p41) - (4)), ctx.R14);
            ctx.R13 = ((p41) - (4));
            uint p42 = ctx.R0;
            uint p43 = 0;
            uint p44 = ((p42) + (p43));
            ctx.C = p44 < p42; ctx.V = (int)(((p42 ^ p44) & (p43 ^ p44)) & 0x80000000) < 0;
            ctx.R2 = p44;
            ctx.R0 = 50338672;
            ctx.R0 = Loads.Word((ctx.R0), 0xF7FEF7FEu);
            uint p45 = 0;
            ctx.N = ((int)(p45)) < 0; ctx.Z = p45 == 0;
            ctx.R1 = p45;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134895335;
            Funcs.SetCameraPositionForLayer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134895334u)) return;
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0,0,1,0,1);
            uint p46 = ctx.R13; uint p47 = p46;
            ctx.R0 = Memory.Read32((p47), 0x00000000);
            ctx.R13 = ((p46) + (4));
            uint p48 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(p48,(p48 & 1) != 0);
            if(((p48) & ~1u) != returnAddress) { if (((p48) & ~1u) - 0x080A56DAu < 0x16u) throw Recomp.JumpError("sub_80A56D8", 134895336u, p48); Recomp.IndirectJump(ctx, p48); }
        }
        /// <summary>
        /// Copies an 8-byte pair from the address in R0 to offset 232 of the structure whose
        /// address is stored at 50338668. It makes no calls, so nothing is pushed and the link
        /// stays in R14.
        /// </summary>
        public static void sub_80A56F0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (4) + CPUTiming.ROMFetch(1,1,2,4,2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 50338668;
            ctx.R2 = Loads.Word((ctx.R1), 0x68416841u);
            uint p49 = ctx.R2;
            uint p50 = 232;
            uint p51 = ((p49) + (p50));
            ctx.N = ((int)(p51)) < 0; ctx.Z = p51 == 0; ctx.C = p51 < p49; ctx.V = (int)(((p49 ^ p51) & (p50 ^ p51)) & 0x80000000) < 0;
            ctx.R2 = p51;
            // The second word is read first because the next load overwrites R0, which still holds
            // the source pointer.
            ctx.R1 = Loads.Word((ctx.R0 + 4), 0x60106010u);
            ctx.R0 = Loads.Word((ctx.R0), 0x60516051u);
            // Both stores go to the destination computed above; on return R0 and R1 still hold the
            // two copied words.
            Memory.Write32((ctx.R2), ctx.R0);
            Memory.Write32((ctx.R2 + 4), ctx.R1);
            uint p52 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(p52,(p52 & 1) != 0);
            if(((p52) & ~1u) != returnAddress) { if (((p52) & ~1u) - 0x080A56F2u < 0x12u) throw Recomp.JumpError("sub_80A56F0", 134895358u, p52); Recomp.IndirectJump(ctx, p52); }
        }
        /// <summary>
        /// Copies an 8-byte pair from R0 to offset 248 of the structure at the address stored at
        /// 50338668, then zeroes the two words at offsets 240 and 244.
        /// </summary>
        public static void sub_80A5704(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (4) + CPUTiming.ROMFetch(4,3,4,4,2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 50338668;
            ctx.R3 = Loads.Word((ctx.R1), 0x32F832F8u);
            // R3 keeps the base pointer so the offset-240 destination can still be derived from it
            // after R2 has been advanced to offset 248.
            ctx.R2 = ctx.R3;
            ctx.R2 = ((ctx.R2) + (248));
            ctx.R1 = Loads.Word((ctx.R0 + 4), 0x60106010u);
            ctx.R0 = Loads.Word((ctx.R0), 0x60516051u);
            Memory.Write32((ctx.R2), ctx.R0);
            Memory.Write32((ctx.R2 + 4), ctx.R1);
            ctx.R0 = ctx.R3;
            ctx.R0 = ((ctx.R0) + (240));
            ctx.R1 = 0;
            // R1 is zero, so this store and the one after the add clear offsets 240 and 244; R0 is
            // left pointing at offset 244 on return.
            Memory.Write32((ctx.R0), ctx.R1);
            uint p53 = ctx.R0;
            uint p54 = 4;
            uint p55 = ((p53) + (p54));
            ctx.N = ((int)(p55)) < 0; ctx.Z = p55 == 0; ctx.C = p55 < p53; ctx.V = (int)(((p53 ^ p55) & (p54 ^ p55)) & 0x80000000) < 0;
            ctx.R0 = p55;
            Memory.Write32((ctx.R0), ctx.R1);
            uint p56 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(p56,(p56 & 1) != 0);
            if(((p56) & ~1u) != returnAddress) { if (((p56) & ~1u) - 0x080A5706u < 0x22u) throw Recomp.JumpError("sub_80A5704", 134895392u, p56); Recomp.IndirectJump(ctx, p56); }
        }
        /// <summary>
        /// Returns in R0 the signed halfword at offset 228 of the structure addressed by the word
        /// at 50338668.
        /// </summary>
        public static void GetGroundMapID(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (3) + CPUTiming.ROMFetch(2,1,2,1,2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 50338668;
            ctx.R0 = Loads.Word((ctx.R0), 0x21002100u);
            uint p57 = ctx.R0;
            uint p58 = 228;
            uint p59 = ((p57) + (p58));
            ctx.C = p59 < p57; ctx.V = (int)(((p57 ^ p59) & (p58 ^ p59)) & 0x80000000) < 0;
            ctx.R0 = p59;
            uint p60 = 0;
            ctx.N = ((int)(p60)) < 0; ctx.Z = p60 == 0;
            ctx.R1 = p60;
            // Sign extension means a stored 0xFFFF comes back as 0xFFFFFFFF, that is -1, and
            // sub_80A579C tests for exactly that value.
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 0x1B6C1B6Cu);
            uint p61 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(p61,(p61 & 1) != 0);
            if(((p61) & ~1u) != returnAddress) { if (((p61) & ~1u) - 0x080A572Au < 0xEu) throw Recomp.JumpError("GetGroundMapID", 134895410u, p61); Recomp.IndirectJump(ctx, p61); }
        }
        /// <summary>
        /// Reads the same signed halfword as GetGroundMapID and returns the address of that
        /// numbered entry in a table of 12-byte entries that starts at 135379700.
        /// </summary>
        public static void GetGroundConversionStruct(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (4) + CPUTiming.ROMFetch(6,2,3,1,3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 50338668;
            ctx.R0 = Loads.Word((ctx.R0), 0x22002200u);
            ctx.R0 = ((ctx.R0) + (228));
            ctx.R2 = 0;
            ctx.R1 = Loads.SignedHalfword((ctx.R0 + ctx.R2), 0x18401840u);
            // Multiplies by 12 using shifts and an add. For a halfword of 3, R0 becomes 6, then 9,
            // then 36, and the returned address is 135379736.
            ctx.R0 = (ctx.R1) << 1;
            ctx.R0 = ((ctx.R0) + (ctx.R1));
            ctx.R0 = (ctx.R0) << 2;
            ctx.R1 = 135379700;
            uint p62 = ctx.R0;
            uint p63 = ctx.R1;
            uint p64 = ((p62) + (p63));
            ctx.N = ((int)(p64)) < 0; ctx.Z = p64 == 0; ctx.C = p64 < p62; ctx.V = (int)(((p62 ^ p64) & (p63 ^ p64)) & 0x80000000) < 0;
            ctx.R0 = p64;
            uint p65 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(p65,(p65 & 1) != 0);
            if(((p65) & ~1u) != returnAddress) { if (((p65) & ~1u) - 0x080A573Au < 0x1Eu) throw Recomp.JumpError("GetGroundConversionStruct", 134895436u, p65); Recomp.IndirectJump(ctx, p65); }
        }
        /// <summary>
        /// If the word at 50338672 is zero, returns 0 without calling anything. Otherwise calls
        /// sub_80A4608 with that word in R0 and the caller's argument in R1, then returns 1.
        /// </summary>
        public static void sub_80A5758(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(2,2,2,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint p66 = ctx.R13;
            Memory.Write32(((p66) - (4)), ctx.R14);
            ctx.R13 = ((p66) - (4));
            // The argument moves to R1 before R0 is reused for the loaded word, which puts both
            // values where the callee reads them.
            ctx.R1 = ctx.R0;
            ctx.R0 = 50338672;
            ctx.R0 = Loads.Word((ctx.R0), 0xD103D103u);
            uint p67 = ctx.R0;
            uint p68 = 0;
            uint p69 = ((p67) - (p68));
            // Subtracting zero acts as a comparison with zero; only Z decides the branch below.
            ctx.N = ((int)(p69)) < 0; ctx.Z = p69 == 0; ctx.C = p67 >= p68; ctx.V = (int)(((p67 ^ p68) & (p67 ^ p69)) & 0x80000000) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                uint p70 = 0;
                ctx.N = ((int)(p70)) < 0; ctx.Z = p70 == 0;
                ctx.R0 = p70;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // Jumps to the shared exit with R0 = 0, skipping the call.
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134895473;
            Funcs.sub_80A4608(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134895472u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            uint p71 = 1;
            ctx.N = ((int)(p71)) < 0; ctx.Z = p71 == 0;
            // The callee's own R0 is replaced by 1, so the caller learns only that the call was
            // made.
            ctx.R0 = p71;
            L0: ;
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0,0,1,0,1);
            uint p72 = ctx.R13; uint p73 = p72;
            // The link is popped into R1 so that the 0 or 1 placed in R0 reaches the caller.
            ctx.R1 = Memory.Read32((p73), 0x00000000);
            ctx.R13 = ((p72) + (4));
            uint p74 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(p74,(p74 & 1) != 0);
            if(((p74) & ~1u) != returnAddress) { if (((p74) & ~1u) - 0x080A575Au < 0x1Cu) throw Recomp.JumpError("sub_80A5758", 134895476u, p74); Recomp.IndirectJump(ctx, p74); }
        }
        /// <summary>
        /// Returns 0 when the word at 50338672 is zero. Otherwise calls GetDungeonBounds with that
        /// word in R0, the first argument in R1 and the second in R2, then returns 1.
        /// </summary>
        public static void GetCurrentDungeonBounds(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(3,2,2,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint p75 = ctx.R13;
            Memory.Write32(((p75) - (4)), ctx.R14);
            ctx.R13 = ((p75) - (4));
            // The arguments are parked in R3 and R2 because R0 is about to receive the loaded
            // word; R2 already sits where the callee expects it.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R0 = 50338672;
            ctx.R0 = Loads.Word((ctx.R0), 0xD104D104u);
            uint p76 = ctx.R0;
            uint p77 = 0;
            uint p78 = ((p76) - (p77));
            ctx.Z = p78 == 0; ctx.C = p76 >= p77; ctx.V = (int)(((p76 ^ p77) & (p76 ^ p78)) & 0x80000000) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                uint p79 = 0;
                ctx.N = ((int)(p79)) < 0; ctx.Z = p79 == 0;
                ctx.R0 = p79;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            uint p80 = ctx.R3;
            uint p81 = 0;
            uint p82 = ((p80) + (p81));
            ctx.N = ((int)(p82)) < 0; ctx.Z = p82 == 0; ctx.C = p82 < p80; ctx.V = (int)(((p80 ^ p82) & (p81 ^ p82)) & 0x80000000) < 0;
            ctx.R1 = p82;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 134895511;
            Funcs.GetDungeonBounds(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134895510u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            uint p83 = 1;
            ctx.N = ((int)(p83)) < 0; ctx.Z = p83 == 0;
            ctx.R0 = p83;
            L0: ;
            Scheduler.Cycles += (1) + CPUTiming.ROMFetch(0,0,1,0,1);
            uint p84 = ctx.R13; uint p85 = p84;
            ctx.R1 = Memory.Read32((p85), 0xB5F0B5F0u);
            ctx.R13 = ((p84) + (4));
            uint p86 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(p86,(p86 & 1) != 0);
            if(((p86) & ~1u) != returnAddress) { if (((p86) & ~1u) - 0x080A577Au < 0x22u) throw Recomp.JumpError("GetCurrentDungeonBounds", 134895514u, p86); Recomp.IndirectJump(ctx, p86); }
        }
        /// <summary>
        /// Fills two two-word records through the pointers passed in R0 and R1 and returns 1. It
        /// returns 0 with nothing written when the word at 50338672 is zero or the halfword at
        /// offset 228 is -1. After GetDungeonBounds fills the records, it adds fixed amounts to the
        /// first record's words and subtracts the same amounts from the second's. It then raises
        /// each second-record word to at least the matching first-record word.
        /// </summary>
        public static void sub_80A579C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(3,2,2,1,1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint p87 = ctx.R13;
            uint p88 = ((p87) - (20));
            // Pushes R4–R7 and the link as five words (20 bytes), since R4–R7 are overwritten and
            // R4 must hold a value across the GetDungeonBounds call.
            Memory.Write32((p88), ctx.R4);
            Memory.Write32((p88 + 4), ctx.R5);
            Memory.Write32((p88 + 8), ctx.R6);
            Memory.Write32((p88 + 12), ctx.R7);
            Memory.Write32((p88 + 16), ctx.R14);
            // Deducts the saving for five sequential stores from the cycle count charged above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(p88,5);
            ctx.R13 = ((p87) - (20));
            // R6 and R5 keep the two record pointers available across the call.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 50338672;
            ctx.R3 = Loads.Word((ctx.R0), 0xD054D054u);
            uint p89 = ctx.R3;
            uint p90 = 0;
            uint p91 = ((p89) - (p90));
            ctx.Z = p91 == 0; ctx.C = p89 >= p90; ctx.V = (int)(((p89 ^ p90) & (p89 ^ p91)) & 0x80000000) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            else {
                Scheduler.Cycles += (3) + CPUTiming.ROMFetch(6,1,2,1,2);
                ctx.R0 = 50338668;
                ctx.R0 = Loads.Word((ctx.R0), 0x32E432E4u);
                ctx.R2 = ctx.R0;
                ctx.R2 = ((ctx.R2) + (228));
                ctx.R0 = 0;
                ctx.R1 = Loads.SignedHalfword((ctx.R2 + ctx.R0), 0x42404240u);
                ctx.R0 = 1;
                // R0 becomes 0xFFFFFFFF, which is -1, the halfword value that makes the routine
                // return 0.
                ctx.R0 = 0 - ctx.R0;
                uint p92 = ctx.R1;
                uint p93 = ctx.R0;
                uint p94 = ((p92) - (p93));
                ctx.Z = p94 == 0; ctx.C = p92 >= p93; ctx.V = (int)(((p92 ^ p93) & (p92 ^ p94)) & 0x80000000) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                }
                else {
                    Scheduler.Cycles += (1) + CPUTiming.ROMFetch(10,1,1,0,1);
                    ctx.R0 = ctx.R1;
                    // R4 = halfword × 12 + 135379700, the same table entry address that
                    // GetGroundConversionStruct computes; holding it in R4 lets the entry be read
                    // after the call.
                    ctx.R4 = (ctx.R0) << 1;
                    ctx.R4 = ((ctx.R4) + (ctx.R0));
                    ctx.R4 = (ctx.R4) << 2;
                    ctx.R0 = 135379700;
                    ctx.R4 = ((ctx.R4) + (ctx.R0));
                    // Call arguments: R0 is the word from 50338672, R1 the first record pointer
                    // and R2 the second.
                    ctx.R0 = ctx.R3;
                    ctx.R1 = ctx.R6;
                    uint p95 = ctx.R5;
                    uint p96 = 0;
                    uint p97 = ((p95) + (p96));
                    ctx.N = ((int)(p97)) < 0; ctx.Z = p97 == 0; ctx.C = p97 < p95; ctx.V = (int)(((p95 ^ p97) & (p96 ^ p97)) & 0x80000000) < 0;
                    ctx.R2 = p97;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    ctx.R14 = 134895573;
                    Funcs.GetDungeonBounds(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134895572u)) return;
                    Scheduler.Cycles += (7) + CPUTiming.ROMFetch(8,6,6,5,2);
                    // The four words written by GetDungeonBounds stay unchanged in R12, R3, R2 and
                    // R1. This lets the special case below recompute from them rather than adding
                    // on top of values already adjusted.
                    ctx.R2 = Loads.Word((ctx.R6), 0x20F020F0u);
                    ctx.R12 = ctx.R2;
                    ctx.R0 = 240;
                    // 240 << 7 is 30720 and 160 << 7 is 20480; the constants 0xFFFF8800 and
                    // 0xFFFFB000 below subtract those same amounts, because 32-bit wraparound
                    // turns the add into a subtraction.
                    ctx.R0 = (ctx.R0) << 7;
                    ctx.R0 = ((ctx.R0) + (ctx.R12));
                    Memory.Write32((ctx.R6), ctx.R0);
                    ctx.R3 = Loads.Word((ctx.R6 + 4), 0x01FF01FFu);
                    ctx.R7 = 160;
                    ctx.R7 = (ctx.R7) << 7;
                    ctx.R0 = ((ctx.R3) + (ctx.R7));
                    Memory.Write32((ctx.R6 + 4), ctx.R0);
                    ctx.R2 = Loads.Word((ctx.R5), 0x18501850u);
                    ctx.R1 = 0xFFFF8800u;
                    ctx.R0 = ((ctx.R2) + (ctx.R1));
                    Memory.Write32((ctx.R5), ctx.R0);
                    ctx.R1 = Loads.Word((ctx.R5 + 4), 0x19C819C8u);
                    ctx.R7 = 0xFFFFB000u;
                    ctx.R0 = ((ctx.R1) + (ctx.R7));
                    Memory.Write32((ctx.R5 + 4), ctx.R0);
                    ctx.R7 = 0;
                    // Reads the first signed halfword of the table entry; only the value 10
                    // selects the larger offsets.
                    ctx.R0 = Loads.SignedHalfword((ctx.R4 + ctx.R7), 0xD10DD10Du);
                    uint p98 = ctx.R0;
                    uint p99 = 10;
                    uint p100 = ((p98) - (p99));
                    ctx.Z = p100 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else {
                        Scheduler.Cycles += (2) + CPUTiming.ROMFetch(7,6,3,2,0);
                        ctx.R0 = 144;
                        // 144 << 8 is 36864 and 208 << 7 is 26624, while 0xFFFF7000 and 0xFFFF9800
                        // subtract the same amounts; all four words set earlier are overwritten.
                        ctx.R0 = (ctx.R0) << 8;
                        ctx.R0 = ((ctx.R0) + (ctx.R12));
                        Memory.Write32((ctx.R6), ctx.R0);
                        ctx.R4 = 208;
                        ctx.R4 = (ctx.R4) << 7;
                        ctx.R0 = ((ctx.R3) + (ctx.R4));
                        Memory.Write32((ctx.R6 + 4), ctx.R0);
                        ctx.R7 = 0xFFFF7000u;
                        ctx.R0 = ((ctx.R2) + (ctx.R7));
                        Memory.Write32((ctx.R5), ctx.R0);
                        ctx.R2 = 0xFFFF9800u;
                        ctx.R0 = ((ctx.R1) + (ctx.R2));
                        Memory.Write32((ctx.R5 + 4), ctx.R0);
                    }
                    Scheduler.Cycles += (2) + CPUTiming.ROMFetch(1,0,1,1,1);
                    // Rereads the adjusted first words of both records and compares them as signed
                    // values.
                    ctx.R1 = Loads.Word((ctx.R6), 0x42814281u);
                    ctx.R0 = Loads.Word((ctx.R5), 0xDD00DD00u);
                    uint p101 = ctx.R1;
                    uint p102 = ctx.R0;
                    uint p103 = ((p101) - (p102));
                    ctx.N = ((int)(p103)) < 0; ctx.Z = p103 == 0; ctx.V = (int)(((p101 ^ p102) & (p101 ^ p103)) & 0x80000000) < 0;
                    // When the first record's word is less than or equal to the second's, nothing
                    // changes. If it is greater, the second is set equal to it: a first word of
                    // 5000 and a second of 4000 leaves both at 5000.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
                        Memory.Write32((ctx.R5), ctx.R1);
                    }
                    Scheduler.Cycles += (2) + CPUTiming.ROMFetch(1,0,1,1,1);
                    // Applies the same clamp to the second words of the two records.
                    ctx.R1 = Loads.Word((ctx.R6 + 4), 0x42814281u);
                    ctx.R0 = Loads.Word((ctx.R5 + 4), 0xDD00DD00u);
                    uint p104 = ctx.R1;
                    uint p105 = ctx.R0;
                    uint p106 = ((p104) - (p105));
                    ctx.N = ((int)(p106)) < 0; ctx.Z = p106 == 0; ctx.C = p104 >= p105; ctx.V = (int)(((p104 ^ p105) & (p104 ^ p106)) & 0x80000000) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0,1,0,0,0);
                        Memory.Write32((ctx.R5 + 4), ctx.R1);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // Returns 1 through the shared exit after filling and clamping.
                    uint p107 = 1;
                    ctx.N = ((int)(p107)) < 0; ctx.Z = p107 == 0;
                    ctx.R0 = p107;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    goto L0;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            // Reached when the word at 50338672 is zero or the halfword is -1; returns 0 with
            // neither record touched.
            uint p108 = 0;
            ctx.N = ((int)(p108)) < 0; ctx.Z = p108 == 0;
            ctx.R0 = p108;
            L0: ;
            Scheduler.Cycles += (2) + CPUTiming.ROMFetch(0,0,1,1,1);
            uint p109 = ctx.R13; uint p110 = p109;
            // Restores R4–R7 from the first four pushed words; the fifth word, the link, is then
            // popped into R1 so R0 keeps the result.
            ctx.R4 = Memory.Read32((p110), 0x47084708u);
            ctx.R5 = Memory.Read32((p110 + 4), 0x47084708u);
            ctx.R6 = Memory.Read32((p110 + 8), 0x47084708u);
            ctx.R7 = Memory.Read32((p110 + 12), 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(p110,4);
            ctx.R13 = ((p109) + (16));
            uint p111 = ctx.R13; uint p112 = p111;
            ctx.R1 = Memory.Read32((p112), 0xB5F0B5F0u);
            ctx.R13 = ((p111) + (4));
            uint p113 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(p113,(p113 & 1) != 0);
            // The guarded window starts at 0x080A579E and spans 0xBE bytes, which matches this
            // routine's longer body.
            if(((p113) & ~1u) != returnAddress) { if (((p113) & ~1u) - 0x080A579Eu < 0xBEu) throw Recomp.JumpError("sub_80A579C", 134895706u, p113); Recomp.IndirectJump(ctx, p113); }
        }
    }
}
