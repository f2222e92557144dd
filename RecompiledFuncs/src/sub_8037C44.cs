/*
 * Two routines each take a selector in R0 and use it to index a word table in ROM, at selector
 * times four. The loaded address picks a case that passes the constant 8, 48, 136 or 180 to a
 * callee, or goes straight to the epilogue. A selector above 10 (unsigned) skips the table and
 * goes straight to the epilogue. sub_8037C44 first calls sub_800D68C with R0 = 0 and then R0 = 1,
 * then calls sub_800D59C once with the value that arrived in R1. sub_8037CC4 calls sub_800D670
 * twice per case: first with R0 = 0 and the incoming R1, then with R0 = 1 and the incoming R2.
 */
using LibRecomp;
using AGBModern;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // sub_8037C44 @ 0x08037C44, 0x80 bytes
        public static void sub_8037C44(RecompContext ctx) {
            // Prologue
            uint lr_entry = ctx.R14 & ~1u;
            // Charges the fetch cost of the entry instructions, then services pending scheduler
            // events once the cycle count reaches NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint t3 = ctx.R13;  // original SP for prologue fetch check
            uint t4 = t3 - 16;  // SP after pushes
            // Emulated push of R4, R5, R6 and LR, with R4 at the lowest address, so the epilogue
            // can read them back upward from the new SP.
            Memory.Write32(t4 + 0, ctx.R4);
            Memory.Write32(t4 + 4, ctx.R5);
            Memory.Write32(t4 + 8, ctx.R6);
            Memory.Write32(t4 + 12, ctx.R14);
            // The cycle count is reduced by SequentialSaving for the four consecutive words just
            // written at t4.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t4, 4);

            ctx.R13 = t4;  // t3 - 16
            // The selector and second argument go into callee-saved R6 and R5 because R0 and R1
            // are overwritten by the calls below; R4 becomes the loop counter.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = 0;

        // Loop body runs once with R4 = 0 and once with R4 = 1, passing the counter to sub_800D68C
        // in R0.
        LAB_08037C48:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The event check repeats on every pass through the loop head.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint t0 = ctx.R4;
            uint tmp29 = 0;
            // Adding zero copies R4 into R0 and sets flags as the guest instruction does; C and V
            // always come out false here.
            ctx.R0 = t0 + tmp29;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < t0;
            ctx.V = (int)((t0 ^ ctx.R0) & (tmp29 ^ ctx.R0)) < 0;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR gets the return address with bit 0 set for Thumb, while TryResumeAt gets it
            // without that bit. If an unwind is in progress and cannot resume here, the method
            // returns at once without popping the stack.
            ctx.R14 = 0x08037C53;
            Funcs.sub_800D68C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037C52u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Trace: after the first call R4 = 1, t2 = 0, Z is set and the loop repeats. After the
            // second call R4 = 2, t2 = 1, Z is clear and N equals V, so the loop ends after
            // exactly two calls.
            ctx.R4 += 1;
            uint t1 = ctx.R4;
            uint t2 = t1 - 1;
            ctx.N = (int)t2 < 0;
            ctx.Z = t2 == 0;
            ctx.V = (int)((t1 ^ 1) & (t1 ^ t2)) < 0;

            // Signed less-or-equal test (Z or N != V) of R4 against 1.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_08037C48;
            }

            // Unsigned compare of the saved selector with 10: only 0 to 10 reach the table. A
            // selector that is negative as an int looks huge unsigned and also skips to the
            // epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t5 = ctx.R6;
            uint t6 = t5 - 10;
            ctx.N = (int)t6 < 0;
            ctx.Z = t6 == 0;
            ctx.C = t5 >= 10;
            ctx.V = (int)((t5 ^ 10) & (t5 ^ t6)) < 0;

            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_08037CBE;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Table entry address is selector * 4 + 0x08037C6C; for example, selector 3 reads the
            // word at 0x08037C78.
            ctx.R0 = ctx.R6 << 2;
            ctx.R1 = 0x08037C6C;
            uint addr3 = ctx.R0 + ctx.R1;
            ctx.N = (int)(addr3) < 0;
            ctx.Z = addr3 == 0;
            ctx.C = addr3 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ addr3) & (ctx.R1 ^ addr3)) < 0;
            ctx.R0 = addr3;
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Bit 0 of the loaded entry is masked off so Thumb-tagged entries match the even label
            // addresses. Any entry outside the five listed targets throws SwitchError with the
            // dispatch address and the loaded value.
            switch (ctx.R0 & ~1u) {
                case 0x08037C98u: goto LAB_08037C98;
                case 0x08037CA2u: goto LAB_08037CA2;
                case 0x08037CACu: goto LAB_08037CAC;
                case 0x08037CB6u: goto LAB_08037CB6;
                case 0x08037CBEu: goto LAB_08037CBE;
                default: throw Recomp.SwitchError("sub_8037C44", 0x08037C64u, ctx.R0);
            }

        // Case calls sub_800D59C with R0 = the caller's original R1 and R1 = 8, then joins the
        // epilogue; the next three cases differ only in the R1 constant (48, 136, 180).
        LAB_08037C98:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint t12 = ctx.R5;
            uint tmp61 = 0;
            ctx.R0 = t12 + tmp61;
            ctx.C = ctx.R0 < t12;
            ctx.V = (int)((t12 ^ ctx.R0) & (tmp61 ^ ctx.R0)) < 0;
            ctx.R1 = 8;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037CA1;
            Funcs.sub_800D59C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037CA0u)) return;
            // Cost of the instruction after the return and of the branch to the epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LAB_08037CBE;

        LAB_08037CA2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint t12a = ctx.R5;
            uint tmp61a = 0;
            ctx.R0 = t12a + tmp61a;
            ctx.C = ctx.R0 < t12a;
            ctx.V = (int)((t12a ^ ctx.R0) & (tmp61a ^ ctx.R0)) < 0;
            ctx.R1 = 48;
            // N and Z are fixed to false, the same result the other cases compute for their
            // positive constant.
            ctx.N = 0 < 0;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037CAB;
            Funcs.sub_800D59C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037CAAu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LAB_08037CBE;

        LAB_08037CAC:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint t12b = ctx.R5;
            uint tmp61b = 0;
            ctx.R0 = t12b + tmp61b;
            ctx.C = ctx.R0 < t12b;
            ctx.V = (int)((t12b ^ ctx.R0) & (tmp61b ^ ctx.R0)) < 0;
            ctx.R1 = 136;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037CB5;
            Funcs.sub_800D59C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037CB4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LAB_08037CBE;

        // Last case: it has no branch and falls through into the epilogue label, which is also its
        // call's return address.
        LAB_08037CB6:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint t12c = ctx.R5;
            uint tmp61c = 0;
            ctx.R0 = t12c + tmp61c;
            ctx.C = ctx.R0 < t12c;
            ctx.V = (int)((t12c ^ ctx.R0) & (tmp61c ^ ctx.R0)) < 0;
            ctx.R1 = 180;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037CBF;
            Funcs.sub_800D59C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037CBEu)) return;

        // Epilogue, reached from every case and from selectors above 10. It pops R4, R5 and R6
        // from the three words at SP, then pops the saved return address into R0, so SP ends back
        // at its value on entry.
        LAB_08037CBE:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t13 = ctx.R13;
            uint t13b = t13;
            ctx.R4 = Memory.Read32(t13b, 0x47004700u);
            ctx.R5 = Memory.Read32(t13b + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(t13b + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t13b, 3);

            ctx.R13 += 12;
            uint t13c = ctx.R13;
            uint t13d = t13c;
            ctx.R0 = Memory.Read32(t13d, 0xB510B510u);
            ctx.R13 += 4;

            uint target = ctx.R0;
            // Branch cost depends on the target address and on whether bit 0 selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);

            // Normal path: the popped address equals LR at entry (bit 0 ignored), and the method
            // just returns to its C# caller. On return R0 holds that address.
            if ((target & ~1u) != lr_entry) {
                // A different target inside this function's own span throws JumpError; the span
                // starts at 0x08037C46 and runs 0x7E bytes. The single unsigned subtraction wraps
                // for lower addresses, so 0x08037C40, for example, goes to IndirectJump like any
                // other outside address.
                if (((target & ~1u) - 0x08037C46u) < 0x7E) {
                    throw Recomp.JumpError("sub_8037C44", 0x08037CC2u, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }

            return;
        }

        // sub_8037CC4 @ 0x08037CC4, 0xA0 bytes
        public static void sub_8037CC4(RecompContext ctx) {
            // Prologue
            uint lr_entry = ctx.R14 & ~1u;
            // The only event check in this function, which has no loop.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Pushes R4 and LR; R4 is callee-saved and is reused to hold the third argument across
            // calls.
            uint t3 = ctx.R13;
            uint t4 = t3 - 8;
            Memory.Write32(t4 + 0, ctx.R4);
            Memory.Write32(t4 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t4, 2);

            ctx.R13 = t4;
            // R1 and R2 are moved aside because each case reloads R1 and R2 for its calls. R3 is
            // read only before a case's first call, while R4 survives that call to feed the
            // second.
            ctx.R3 = ctx.R1;
            ctx.R4 = ctx.R2;

            // Same selector rule as sub_8037C44, applied to R0 directly: above 10 unsigned goes to
            // the epilogue.
            uint t6 = ctx.R0;
            uint tmp45 = 10;
            uint t7 = t6 - tmp45;
            ctx.N = (int)t7 < 0;
            ctx.Z = t7 == 0;
            ctx.C = t6 >= tmp45;
            ctx.V = (int)((t6 ^ tmp45) & (t6 ^ t7)) < 0;

            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_08037D5E;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Table entry address is selector * 4 + 0x08037CDC; for example, selector 2 reads the
            // word at 0x08037CE4.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x08037CDC;
            uint addr4 = ctx.R0 + ctx.R1;
            ctx.N = (int)(addr4) < 0;
            ctx.Z = addr4 == 0;
            ctx.C = addr4 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ addr4) & (ctx.R1 ^ addr4)) < 0;
            ctx.R0 = addr4;
            ctx.R0 = Loads.Word(ctx.R0, 0x7CDC7CDCu);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Bit 0 is masked before matching; an unlisted entry throws SwitchError with the
            // dispatch address and the loaded value.
            switch (ctx.R0 & ~1u) {
                case 0x08037D08u: goto LAB_08037D08;
                case 0x08037D1Eu: goto LAB_08037D1E;
                case 0x08037D34u: goto LAB_08037D34;
                case 0x08037D4Au: goto LAB_08037D4A;
                case 0x08037D5Eu: goto LAB_08037D5E;
                default: throw Recomp.SwitchError("sub_8037CC4", 0x08037CD6u, ctx.R0);
            }

        // Case for 8: calls sub_800D670(0, original R1, 8) and then sub_800D670(1, original R2,
        // 8). The other cases repeat this pattern with 48, 136 and 180.
        LAB_08037D08:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            uint t18a = ctx.R3;
            uint tmp79 = 0;
            ctx.R1 = t18a + tmp79;
            ctx.C = ctx.R1 < t18a;
            ctx.V = (int)((t18a ^ ctx.R1) & (tmp79 ^ ctx.R1)) < 0;
            ctx.R2 = 8;
            ctx.N = (8 < 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D13;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D12u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 1;
            uint t18b = ctx.R4;
            uint tmp91 = 0;
            ctx.R1 = t18b + tmp91;
            ctx.C = ctx.R1 < t18b;
            ctx.V = (int)((t18b ^ ctx.R1) & (tmp91 ^ ctx.R1)) < 0;
            ctx.R2 = 8;
            ctx.N = (8 < 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D1D;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D1Cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LAB_08037D5E;

        // Case for 48; unlike the others it has no branch and falls through into the epilogue that
        // directly follows it.
        LAB_08037D1E:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            uint t18a2 = ctx.R3;
            uint tmp91a = 0;
            ctx.R1 = t18a2 + tmp91a;
            ctx.C = ctx.R1 < t18a2;
            ctx.V = (int)((t18a2 ^ ctx.R1) & (tmp91a ^ ctx.R1)) < 0;
            ctx.R2 = 48;
            ctx.N = (48 < 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D29;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D28u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 1;
            uint t18b2 = ctx.R4;
            uint tmp79a = 0;
            ctx.R1 = t18b2 + tmp79a;
            ctx.C = ctx.R1 < t18b2;
            ctx.V = (int)((t18b2 ^ ctx.R1) & (tmp79a ^ ctx.R1)) < 0;
            ctx.R2 = 48;
            ctx.N = (48 < 0);
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D33;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D32u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        // Epilogue, reached by fall-through, by gotos from the cases placed after it, and for
        // selectors above 10. It pops R4 and then the return address into R0, restoring SP to its
        // entry value.
        LAB_08037D5E:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t19 = ctx.R13;
            uint t19b = t19;
            ctx.R4 = Memory.Read32(t19b, 0x47004700u);
            ctx.R13 += 4;
            uint t19c = ctx.R13;
            uint t19d = t19c;
            ctx.R0 = Memory.Read32(t19d, 0xB5F0B5F0u);
            ctx.R13 += 4;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);

            if ((target & ~1u) != lr_entry) {
                // Targets inside this function's span, from 0x08037CC6 and running 0x9E bytes,
                // throw JumpError; every other mismatch goes to IndirectJump.
                if (((target & ~1u) - 0x08037CC6u) < 0x9E) {
                    throw Recomp.JumpError("sub_8037CC4", 0x08037D62u, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }

            return;

        // Case for 136, placed after the epilogue, so it is reached only through the jump table
        // and must jump back.
        LAB_08037D34:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            uint t18c = ctx.R3;
            uint tmp113 = 0;
            ctx.R1 = t18c + tmp113;
            ctx.C = ctx.R1 < t18c;
            ctx.V = (int)((t18c ^ ctx.R1) & (tmp113 ^ ctx.R1)) < 0;
            ctx.R2 = 136;
            ctx.N = false;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D3F;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D3Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 1;
            uint t18d = ctx.R4;
            uint tmp113a = 0;
            ctx.R1 = t18d + tmp113a;
            ctx.C = ctx.R1 < t18d;
            ctx.V = (int)((t18d ^ ctx.R1) & (tmp113a ^ ctx.R1)) < 0;
            ctx.R2 = 136;
            ctx.N = false;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D49;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D48u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LAB_08037D5E;

        // Case for 180. Its second call returns to the epilogue address, and the goto after the
        // unwind check leads there too.
        LAB_08037D4A:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            uint t18e = ctx.R3;
            uint tmp135 = 0;
            ctx.R1 = t18e + tmp135;
            ctx.C = ctx.R1 < t18e;
            ctx.V = (int)((t18e ^ ctx.R1) & (tmp135 ^ ctx.R1)) < 0;
            ctx.R2 = 180;
            ctx.N = false;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D55;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D54u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 1;
            uint t18f = ctx.R4;
            uint tmp135a = 0;
            ctx.R1 = t18f + tmp135a;
            ctx.C = ctx.R1 < t18f;
            ctx.V = (int)((t18f ^ ctx.R1) & (tmp135a ^ ctx.R1)) < 0;
            ctx.R2 = 180;
            ctx.N = false;
            ctx.Z = (ctx.R2 == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08037D5F;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08037D5Eu)) return;
            goto LAB_08037D5E;
        }
    }
}
