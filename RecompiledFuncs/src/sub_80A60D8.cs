/*
 * Runs a guest routine on the CPU context. It saves R4–R6 and LR, reserves 40 bytes of stack, and
 * leaves at once if the byte at offset 2 of a structure is zero; the structure's address is the
 * word stored at a fixed address. Otherwise the structure's first halfword, plus one, selects an
 * entry in a table of code addresses, and the switch maps that entry to one of six cases. Most
 * cases advance counters in the same structure and fold a quarter of each into accumulated fields.
 * Each case then fills an 8-byte local slot via sub_80A56C0, adjusts it, and passes it to
 * sub_80A4580 and/or SetCameraPositionForLayer. Every case finishes with sub_80A4764, then pops
 * registers and jumps to the saved LR.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// All inputs and outputs go through ctx: registers R0–R14 and flags N, Z, C, V. The method
        /// returns normally only when the value popped at the end equals the LR it was entered
        /// with; otherwise control goes to IndirectJump or a JumpError is thrown.
        /// </summary>
        public static void sub_80A60D8(RecompContext ctx)
        {
            // Bit 0 of LR is cleared so the final comparison with the popped value ignores that
            // bit, which JumpCycles reads separately.
            uint returnAddress = ctx.R14 & ~1u;
            // Each block first charges its fetch cost; pending scheduler events are serviced here,
            // once Cycles reaches NextEvent, before any memory is touched.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // R4, R5, R6 and the incoming LR are stored in ascending order at SP-16 to SP-4, as a
            // push lays them out; the epilogue reloads them from these same slots.
            Memory.Write32(ctx.R13 - 16, ctx.R4);
            Memory.Write32(ctx.R13 - 12, ctx.R5);
            Memory.Write32(ctx.R13 - 8, ctx.R6);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            // Credits back cycles for the four stores being sequential.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16, 4);
            ctx.R13 = ctx.R13 - 16;
            // A separate 40-byte local area holds five 8-byte slots at SP+0, +8, +16, +24 and +32;
            // each case uses one slot as a pair of words filled by sub_80A56C0.
            ctx.R13 = ctx.R13 - 40;
            // R0 and R6 get the same fixed address; the word there points to the structure read
            // here and again, through R6, by the cases below, so R6 must still hold it after their
            // calls.
            ctx.R0 = 50338676u;
            ctx.R3 = Loads.Word(ctx.R0, 470162438u);
            // The byte at offset 2 of that structure gates the whole routine.
            ctx.R1 = Memory.Read8(ctx.R3 + 2, 687876352u);
            ctx.R6 = 50338676u;
            {
                // Compares R1 with zero; C always ends up set because an unsigned value is never
                // below 0, and only Z is tested.
                uint v = ctx.R1;
                uint r = v - 0;
                ctx.N = (int)r < 0;
                ctx.Z = r == 0;
                ctx.C = v >= 0;
                ctx.V = (int)((v ^ 0) & (v ^ r)) < 0;
            }
            // A zero byte jumps straight to the epilogue, skipping every call including
            // sub_80A4764.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else 
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A60DE;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Index = first halfword + 1, sign-extended from 16 bits by the shift pair. Example:
            // halfword 0xFFFF gives 0x10000, whose low 16 bits are 0, so index 0; halfword 15
            // gives 16.
            ctx.R0 = Loads.Halfword(ctx.R3, 67109888u);
            ctx.R0 = ctx.R0 + 1;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            {
                // Only C and Z feed the branch: it falls through for index <= 16 unsigned (17
                // table entries) and goes to label_80A60BE otherwise. Index -1 reads as 0xFFFFFFFF
                // unsigned, so it goes there too, as does halfword 16, which gives index 17.
                uint v = ctx.R0;
                uint r = v - 16;
                ctx.Z = r == 0;
                ctx.C = v >= 16;
            }
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else 
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A60BE;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the index to a word offset; entry n of the code-address table is at base +
            // 4n.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134897932u;
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R0 = c;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            {
                uint v_0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded entry is masked before matching, so tagged and untagged
                // addresses pick the same label; a value matching none of the six cases throws
                // SwitchError carrying the unmasked entry.
                switch (v_0 & ~1u)
                {
                    case 134898000u:
                        goto label_80A6110;
                    case 134898124u:
                        goto label_80A611C;
                    case 134898128u:
                        goto label_80A6130;
                    case 134898212u:
                        goto label_80A6164;
                    case 134898296u:
                        goto label_80A60BE;
                    case 134898348u:
                        goto label_80A61E0;
                    default:
                        throw SwitchError("sub_80A60D8", 134897920u, v_0);
                }
            }
label_80A6110:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
            // Two counters at offsets 4 and 8 advance by 2 and 1; a quarter of each, rounded
            // toward zero, is then added to the fields at offsets 12 and 16.
            ctx.R2 = Loads.Word(ctx.R6, 478682248u);
            ctx.R1 = Loads.Word(ctx.R2 + 4, 1615880272u);
            ctx.R0 = ctx.R1 + 2;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            ctx.R4 = Loads.Word(ctx.R2 + 8, 1620271251u);
            ctx.R3 = ctx.R4 + 1;
            Memory.Write32(ctx.R2 + 8, ctx.R3);
            {
                uint v_0 = ctx.R0;
                uint r = v_0 - 0;
                ctx.N = (int)r < 0;
                ctx.V = (int)((v_0 ^ 0) & (v_0 ^ r)) < 0;
            }
            // Subtracting 0 leaves V clear, so N == V just means the new value is non-negative. A
            // negative value gets 3 more (R1 + 5 = new + 3) before the arithmetic shift, so >>2
            // rounds toward zero: old -9 gives new -7, then -4, then -1, which is -7/4 truncated.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A6118;
            }
            else 
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            ctx.R0 = ctx.R1 + 5;
label_80A6118:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            ctx.R1 = (uint)((int)ctx.R0 >> 2);
            ctx.R0 = Loads.Word(ctx.R2 + 12, 1624269008u);
            // Field 12 accumulates the quotient; R3 still holds the new offset-8 value for the
            // same rounding step next.
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R2 + 12, ctx.R0);
            ctx.R1 = ctx.R3;
            {
                uint v_0 = ctx.R1;
                uint r = v_0 - 0;
                ctx.N = (int)r < 0;
                ctx.V = (int)((v_0 ^ 0) & (v_0 ^ r)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A6126;
            }
            else 
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            // R4 + 4 equals the new offset-8 value plus 3, the same bias for negatives as above.
            ctx.R1 = ctx.R4 + 4;
label_80A6126:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R1 = (uint)((int)ctx.R1 >> 2);
            ctx.R0 = Loads.Word(ctx.R2 + 16, 1628463376u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R2 + 16, ctx.R0);
            // R4 takes a second fixed address whose word is passed in R0 to the calls below; this
            // case reloads it through R4 after sub_80A4580, so R4 must still hold it then.
            ctx.R4 = 50338680u;
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            {
                // R2 becomes the address of the accumulated pair at offsets 12 and 16, and R1 is
                // set to 0, as the arguments for sub_80A4580.
                uint a = ctx.R2;
                uint b = 12u;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R2 = c;
            }
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR gets the address after the call with bit 0 set; the resume address given to
            // TryResumeAt is the same value with that bit clear.
            ctx.R14 = 134898057u;
            Funcs.sub_80A4580(ctx);
            // While the runtime is unwinding, execution continues here only if TryResumeAt accepts
            // this address; otherwise the method returns at once without the epilogue, leaving SP
            // and R4–R6 as they are.
            if (IsUnwinding) { if (!TryResumeAt(134898056u)) return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
            // Once their quarters are folded in, both counters keep only their low two bits.
            // Example: old counter 5 becomes 7, adds 1 to field 12, and is then reduced to 7 & 3 =
            // 3.
            ctx.R1 = Loads.Word(ctx.R6, 570630659u);
            ctx.R0 = Loads.Word(ctx.R1 + 4, 1074806800u);
            ctx.R2 = 3u;
            ctx.R0 = ctx.R0 & ctx.R2;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R1 + 8, 1619550344u);
            {
                uint v_0 = ctx.R0 & ctx.R2;
                ctx.N = (int)v_0 < 0;
                ctx.Z = v_0 == 0;
                ctx.R0 = v_0;
            }
            Memory.Write32(ctx.R1 + 8, ctx.R0);
            // sub_80A56C0 receives the address of local slot SP+0 in R0; the two words it leaves
            // there are adjusted next.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898079u;
            Funcs.sub_80A56C0(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898078u)) return; }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 2, 3, 5, 1);
            // Field 12 is subtracted from the first slot word and field 16 is added to the second.
            // The pair is then passed by address (R2 = SP), with R1 = 0 and R0 from the second
            // fixed address, to sub_80A4580 and then SetCameraPositionForLayer.
            ctx.R2 = Loads.Word(ctx.R6, 1758554321u);
            ctx.R0 = Loads.Word(ctx.R13, 440408640u);
            ctx.R1 = Loads.Word(ctx.R2 + 12, 2415955968u);
            ctx.R0 = ctx.R0 - ctx.R1;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R13 + 4, 406853696u);
            ctx.R1 = Loads.Word(ctx.R2 + 16, 2416021505u);
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R0 = c;
            }
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4, 1181369962u);
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            ctx.R2 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898107u;
            Funcs.sub_80A4580(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898106u)) return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1181369962u);
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            ctx.R2 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898117u;
            Funcs.SetCameraPositionForLayer(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898116u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Joins the common tail that calls sub_80A4764.
            goto label_80A617C;
label_80A611C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // This case updates no counters: it sets slot SP+8 and goes straight to filling it and
            // calling SetCameraPositionForLayer.
            ctx.R4 = ctx.R13 + 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80A6160;
label_80A6130:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // One-counter variant: the offset-4 counter advances by 1 and its quarter goes into
            // field 12 only; the offset-8 counter and field 16 are not touched.
            ctx.R2 = Loads.Word(ctx.R6, 474487880u);
            ctx.R1 = Loads.Word(ctx.R2 + 4, 1615880272u);
            ctx.R0 = ctx.R1 + 1;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            {
                uint v_0 = ctx.R0;
                uint r = v_0 - 0;
                ctx.N = (int)r < 0;
                ctx.V = (int)((v_0 ^ 0) & (v_0 ^ r)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A6144;
            }
            else 
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            // R1 + 4 is the new value plus 3, the same bias that makes the shift truncate toward
            // zero for negatives.
            ctx.R0 = ctx.R1 + 4;
label_80A6144:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R1 = (uint)((int)ctx.R0 >> 2);
            ctx.R0 = Loads.Word(ctx.R2 + 12, 1624269008u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R2 + 12, ctx.R0);
            // Here the second fixed address is held in R5, because R4 is used for the local slot
            // pointer below.
            ctx.R5 = 50338680u;
            ctx.R0 = Loads.Word(ctx.R5, 553656576u);
            {
                uint a = ctx.R2;
                uint b = 12u;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R2 = c;
            }
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898163u;
            Funcs.sub_80A4580(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898162u)) return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            // Only the offset-4 counter is reduced to its low two bits.
            ctx.R2 = Loads.Word(ctx.R6, 553853187u);
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1074282504u);
            ctx.R1 = 3u;
            ctx.R0 = ctx.R0 & ctx.R1;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            // R4 = SP+16 is this case's slot; adding 0 copies it into R0 for sub_80A56C0.
            ctx.R4 = ctx.R13 + 16;
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R0 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898181u;
            Funcs.sub_80A56C0(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898180u)) return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 3, 1);
            ctx.R1 = Loads.Word(ctx.R6, 1758030025u);
            // The first slot word has field 12 subtracted, and the second word is set to 0 before
            // being passed to both following calls.
            ctx.R0 = Loads.Word(ctx.R13 + 16, 440408640u);
            ctx.R1 = Loads.Word(ctx.R1 + 12, 2416218116u);
            ctx.R0 = ctx.R0 - ctx.R1;
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R4 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5, 471997474u);
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R2 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898205u;
            Funcs.sub_80A4580(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898204u)) return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // R0 is reloaded from the second fixed address before the jump to the shared
            // SetCameraPositionForLayer call, which sets R1 and R2 itself.
            ctx.R0 = Loads.Word(ctx.R5, 460856184u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_gamecode_w_80A61A2;
label_80A6164:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // Same steps as the one-counter case above, except the counter advances by 2 (bias R1
            // + 5 for negatives) and the slot is SP+24.
            ctx.R2 = Loads.Word(ctx.R6, 478682248u);
            ctx.R1 = Loads.Word(ctx.R2 + 4, 1615880272u);
            ctx.R0 = ctx.R1 + 2;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            {
                uint v_0 = ctx.R0;
                uint r = v_0 - 0;
                ctx.N = (int)r < 0;
                ctx.V = (int)((v_0 ^ 0) & (v_0 ^ r)) < 0;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A6176;
            }
            else 
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            }
            ctx.R0 = ctx.R1 + 5;
label_80A6176:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
            ctx.R1 = (uint)((int)ctx.R0 >> 2);
            ctx.R0 = Loads.Word(ctx.R2 + 12, 1624269008u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R2 + 12, ctx.R0);
            ctx.R5 = 50338680u;
            ctx.R0 = Loads.Word(ctx.R5, 553656576u);
            {
                uint a = ctx.R2;
                uint b = 12u;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R2 = c;
            }
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898247u;
            Funcs.sub_80A4580(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898246u)) return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            ctx.R2 = Loads.Word(ctx.R6, 553853187u);
            ctx.R0 = Loads.Word(ctx.R2 + 4, 1074282504u);
            ctx.R1 = 3u;
            ctx.R0 = ctx.R0 & ctx.R1;
            Memory.Write32(ctx.R2 + 4, ctx.R0);
            ctx.R4 = ctx.R13 + 24;
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R0 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898265u;
            Funcs.sub_80A56C0(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898264u)) return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 3, 1);
            ctx.R1 = Loads.Word(ctx.R6, 1758030025u);
            ctx.R0 = Loads.Word(ctx.R13 + 24, 440408640u);
            ctx.R1 = Loads.Word(ctx.R1 + 12, 2416349190u);
            ctx.R0 = ctx.R0 - ctx.R1;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R4 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R5, 471997474u);
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R2 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898289u;
            Funcs.sub_80A4580(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898288u)) return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5, 460856184u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_gamecode_w_80A61A2;
label_80A60BE:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 4, 0, 4);
            // Reached for an out-of-range index or from the table. The raw first halfword (without
            // the +1) is sign-extended, scaled by 4 and used to read a signed halfword from a
            // second table. Example: raw 20 reads the halfword at base + 80.
            ctx.R0 = Loads.Word(ctx.R6, 1581276736u);
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1225279752u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 135390708u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3507474703u);
            {
                uint v_0 = ctx.R0;
                uint r = v_0 - 0;
                ctx.Z = r == 0;
                ctx.C = v_0 >= 0;
                ctx.V = (int)((v_0 ^ 0) & (v_0 ^ r)) < 0;
            }
            // A nonzero table halfword selects label_80A61E0; zero falls through and uses slot
            // SP+32.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_80A61E0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 32;
label_80A6160:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R0 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898325u;
            Funcs.sub_80A56C0(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898324u)) return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 50338680u;
            ctx.R0 = Loads.Word(ctx.R0, 471997474u);
label_gamecode_w_80A61A2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 0u;
            {
                uint a = ctx.R4;
                uint b = 0;
                uint c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)(((a ^ c) & (b ^ c)) ) < 0;
                ctx.R2 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898337u;
            Funcs.SetCameraPositionForLayer(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898336u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80A617C;
label_80A61E0:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 2, 1);
            ctx.R0 = 50338680u;
            ctx.R0 = Loads.Word(ctx.R0, 553656576u);
            ctx.R2 = 135362492u;
            {
                uint v = 0;
                ctx.N = (int)v < 0;
                ctx.Z = v == 0;
                ctx.R1 = v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898361u;
            Funcs.SetCameraPositionForLayer(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898360u)) return; }
label_80A617C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = 50338680u;
            ctx.R0 = Loads.Word(ctx.R0, 4199742034u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134898369u;
            Funcs.sub_80A4764(ctx);
            if (IsUnwinding) { if (!TryResumeAt(134898368u)) return; }
label_80A60DE:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 40;
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 460856184u);
            ctx.R13 += 4;
            {
                uint v = ctx.R0;
                // JumpCycles is charged using bit 0 of the target. A target equal to the entry
                // return address simply returns; any other target inside the fixed window throws
                // JumpError, and one outside it goes to IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(v, (v & 1) != 0);
                if ((v & ~1u) != returnAddress)
                {
                    if ((v & ~1u) >= 134897882u && (v & ~1u) < 134898384u)
                    {
                        throw JumpError("sub_80A60D8", 134898374u, v);
                    }
                    else
                    {
                        IndirectJump(ctx, v);
                    }
                }
            }
        }

    }
}
