/*
 * Recompiled Thumb routine that runs on an emulated register context. It saves R4–R10 and copies
 * two two-word records, from the pointers in R2 and R3, into a 32-byte stack frame. From them it
 * derives start cells, end cells and inclusive spans in units of 2048. Bits 4 and 8 of the flags
 * in R1 then choose up to two chains of calls, and if any chain reports success the routine
 * returns 3 in R0; otherwise sub_80A595C decides between 6 and 0. Each step adds emulated cycles
 * to Scheduler, and any nested call can end the routine early while the recompiler is unwinding.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads R0 as a pointer (signed halfword at offset 0, byte at offset 322), R1 as flag
        /// bits, and R2/R3 as pointers to two-word records; the result is left in R0 and R1–R3 are
        /// overwritten.
        /// </summary>
        public static void sub_80AA2BC(RecompContext ctx)
        {
            // Bit 0 is cleared because ARM uses it only to select Thumb state; the exit code
            // compares the popped address against this value to tell a plain return from a
            // redirected one.
            uint return_address = ctx.R14 & ~1u;
            // Entry cost is charged first, and pending scheduler events are serviced once the
            // running count reaches NextEvent.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 3, 8, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Push R4–R7 and LR as five words below SP, lowest address first; SequentialSaving
            // then takes back the discount for sequential memory access.
            uint ea_push220 = (uint)(ctx.R13);
            Memory.Write32(ea_push220 - 20, (uint)ctx.R4);
            Memory.Write32(ea_push220 - 16, (uint)ctx.R5);
            Memory.Write32(ea_push220 - 12, (uint)ctx.R6);
            Memory.Write32(ea_push220 - 8, (uint)ctx.R7);
            Memory.Write32(ea_push220 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_push220 - 20, 5);
            ctx.R13 = (uint)(ea_push220 - 20);
            // High registers cannot be pushed directly, so R8–R10 go through R5–R7; the epilogue
            // reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint ea_push221 = (uint)(ctx.R13);
            Memory.Write32(ea_push221 - 12, (uint)ctx.R5);
            Memory.Write32(ea_push221 - 8, (uint)ctx.R6);
            Memory.Write32(ea_push221 - 4, (uint)ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_push221 - 12, 3);
            ctx.R13 = (uint)(ea_push221 - 12);
            // Frame layout: sp+0 and sp+16 hold copies of the R2 and R3 records, sp+8 holds the
            // start cells and sp+24 the spans.
            ctx.R13 = ctx.R13 - 32u;
            // R7 and R8 are callee-saved, so the pointer and flag arguments survive every call
            // below.
            ctx.R7 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R0 = Loads.Word((uint)(ctx.R2 + 0), 2415955968u);
            ctx.R1 = Loads.Word((uint)(ctx.R2 + 4), 2432798977u);
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R0 = Loads.Word((uint)(ctx.R3 + 0), 2416218116u);
            ctx.R1 = Loads.Word((uint)(ctx.R3 + 4), 2433061125u);
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            Memory.Write32(ctx.R13 + 20, ctx.R1);
            // Signed division by 2048 rounding toward zero: a negative value gets 2047 added
            // before the arithmetic shift by 11. For example, -1 becomes 2046 >> 11 = 0, where a
            // bare shift would give -1, and -4096 becomes -2049 >> 11 = -2.
            ctx.R0 = Loads.Word((uint)(ctx.R13 + 0), 3657554433u);
            uint op0791_cmp222 = (uint)(ctx.R0);
            uint op0791_sub_i223 = (uint)(0);
            uint op0791_res224 = (uint)(op0791_cmp222 - op0791_sub_i223);
            // Comparing with zero leaves V false, so N == V means the value is non-negative and
            // the adjustment is skipped.
            ctx.N = (int)op0791_res224 < 0;
            ctx.V = (int)((op0791_cmp222 ^ op0791_sub_i223) & (op0791_cmp222 ^ op0791_res224)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 2047;
                ctx.R0 = ctx.R0 + ctx.R1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 11);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = Loads.Word((uint)(ctx.R13 + 4), 3657554433u);
            uint op0801_cmp225 = (uint)(ctx.R0);
            uint op0801_sub_i226 = (uint)(0);
            uint op0801_res227 = (uint)(op0801_cmp225 - op0801_sub_i226);
            ctx.N = (int)op0801_res227 < 0;
            ctx.V = (int)((op0801_cmp225 ^ op0801_sub_i226) & (op0801_cmp225 ^ op0801_res227)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R2 = 2047;
                ctx.R0 = ctx.R0 + ctx.R2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 0);
            ctx.R0 = (uint)((int)ctx.R0 >> 11);
            // R10 keeps the address sp+8 for the span calculation and for the final call.
            ctx.R1 = (uint)(ctx.R13 + 8);
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            // End cell = (value - 1) divided toward zero; the negative branch adds 2046 to the
            // original value, which equals adding 2047 to value - 1. For example, 4096 gives 4095
            // >> 11 = 1, and 0 gives -1, then 2046 >> 11 = 0.
            ctx.R4 = Loads.Word((uint)(ctx.R13 + 16), 1183467146u);
            ctx.R0 = ctx.R4 - 1u;
            ctx.R10 = ctx.R1;
            uint op0814_cmp228 = (uint)(ctx.R0);
            uint op0814_sub_i229 = (uint)(0);
            uint op0814_res230 = (uint)(op0814_cmp228 - op0814_sub_i229);
            ctx.N = (int)op0814_res230 < 0;
            ctx.V = (int)((op0814_cmp228 ^ op0814_sub_i229) & (op0814_cmp228 ^ op0814_res230)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 2046;
                ctx.R0 = ctx.R4 + ctx.R1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = (uint)((int)ctx.R0 >> 11);
            ctx.R0 = (uint)(ctx.R13 + 16);
            ctx.R4 = Loads.Word((uint)(ctx.R0 + 4), 1182877313u);
            ctx.R1 = ctx.R4 - 1u;
            // R9 keeps the address sp+16, which both check chains pass as a pointer argument.
            ctx.R9 = ctx.R0;
            uint op0823_cmp231 = (uint)(ctx.R1);
            uint op0823_sub_i232 = (uint)(0);
            uint op0823_res233 = (uint)(op0823_cmp231 - op0823_sub_i232);
            ctx.N = (int)op0823_res233 < 0;
            ctx.V = (int)((op0823_cmp231 ^ op0823_sub_i232) & (op0823_cmp231 ^ op0823_res233)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 2046;
                ctx.R1 = ctx.R4 + ctx.R0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 4, 0, 2);
            ctx.R3 = (uint)((int)ctx.R1 >> 11);
            // Span = end cell - start cell + 1, counting both ends. For example, values 0 and 4096
            // give cells 0 and 1, so the span is 2.
            ctx.R0 = Loads.Word((uint)(ctx.R13 + 8), 805384193u);
            ctx.R0 = ctx.R2 - ctx.R0;
            ctx.R0 = ctx.R0 + 1u;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            ctx.R1 = ctx.R10;
            ctx.R0 = Loads.Word((uint)(ctx.R1 + 4), 805384193u);
            ctx.R0 = ctx.R3 - ctx.R0;
            ctx.R0 = ctx.R0 + 1u;
            ctx.R1 = (uint)(ctx.R13 + 24);
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            // Bit 4 of the flags (mask 4) enables the first chain; a zero result sets Z and skips
            // it.
            ctx.R0 = 4;
            ctx.R2 = ctx.R8;
            ctx.R0 = ctx.R0 & ctx.R2;
            uint op0839_cmp234 = (uint)(ctx.R0);
            uint op0839_sub_i235 = (uint)(0);
            uint op0839_res236 = (uint)(op0839_cmp234 - op0839_sub_i235);
            ctx.Z = op0839_res236 == 0u;
            ctx.C = op0839_cmp234 >= op0839_sub_i235;
            ctx.V = (int)((op0839_cmp234 ^ op0839_sub_i235) & (op0839_cmp234 ^ op0839_res236)) < 0;
            // Set only when one of the two chains succeeds; it selects return value 3 and skips
            // any later chain.
            bool actionHandled = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R1 = 0;
                // Arguments: the signed halfword at R7, 128 in R1, the address of the first record
                // in R2 and sp+16 in R3.
                ctx.R0 = Loads.SignedHalfword((uint)(ctx.R7 + ctx.R1), 1181369962u);
                ctx.N = (int)128 < 0;
                ctx.Z = 128 == 0u;
                ctx.R1 = 128;
                ctx.R2 = ctx.R13;
                ctx.R3 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // LR receives the resume address with bit 0 set. If an unwind is under way and
                // TryResumeAt rejects the same address without that bit, the routine returns at
                // once, leaving its frame and saved registers in place.
                ctx.R14 = 134914889;
                GetLivesCollision_80A92A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914888u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1.
                ctx.R0 = ctx.R0 << 16;
                ctx.R5 = (uint)((int)ctx.R0 >> 16);
                uint op0854_cmp237 = (uint)(ctx.R5);
                uint op0854_sub_i238 = (uint)(0);
                uint op0854_res239 = (uint)(op0854_cmp237 - op0854_sub_i238);
                ctx.N = (int)op0854_res239 < 0;
                ctx.V = (int)((op0854_cmp237 ^ op0854_sub_i238) & (op0854_cmp237 ^ op0854_res239)) < 0;
                // A negative result skips the rest of this chain, leaving actionHandled false so
                // the flag-8 chain is tried next.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 1, 3, 0, 3);
                    // R1 becomes the base pointer read from that address, and the entry is base +
                    // R5 * 496, built as ((R5 << 5) - R5) << 4. For example, R5 = 2 gives 64 - 2 =
                    // 62, then 62 << 4 = 992.
                    ctx.R1 = 50338692u;
                    ctx.R0 = ctx.R5 << 5;
                    ctx.R0 = ctx.R0 - ctx.R5;
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = Loads.Word((uint)(ctx.R1 + 0), 579740302u);
                    ctx.R6 = ctx.R1 + ctx.R0;
                    // Tests mask 512 (128 << 2) of the word at offset 284 (142 << 1) in the
                    // selected entry.
                    ctx.R2 = 142;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R0 = ctx.R6 + ctx.R2;
                    ctx.R0 = Loads.Word((uint)(ctx.R0 + 0), 8978569u);
                    ctx.R1 = 128;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint op0881_res242 = (uint)(ctx.R0);
                    ctx.Z = op0881_res242 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                        // R4 = 322 (161 << 1) is the byte offset used on both sides: the byte at
                        // R7 + 322 is read and sign-extended, and the low byte of
                        // TransformDirection1's result is written to R6 + 322.
                        ctx.R4 = 161;
                        ctx.R4 = ctx.R4 << 1;
                        uint op0890_add_a = (uint)(ctx.R7);
                        uint op0890_add_b = (uint)(ctx.R4);
                        uint op0890_res = (uint)(op0890_add_a + op0890_add_b);
                        ctx.V = (int)((op0890_add_a ^ op0890_res) & (op0890_add_b ^ op0890_res)) < 0;
                        ctx.R0 = op0890_res;
                        ctx.R0 = Memory.Read8(ctx.R0, 369104384u);
                        ctx.R0 = ctx.R0 << 24;
                        uint op0894_asr = (uint)((int)ctx.R0 >> 24);
                        // C takes bit 23, the last bit shifted out by the arithmetic shift of 24.
                        ctx.C = (ctx.R0 & 0x00800000) != 0u;
                        ctx.R0 = op0894_asr;
                        ctx.N = (int)5 < 0;
                        ctx.Z = 5 == 0u;
                        ctx.R1 = 5;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134914945;
                        TransformDirection1(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914944u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R4 = ctx.R6 + ctx.R4;
                        Memory.Write8(ctx.R4, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    // The call overwrote R0, so the halfword is reloaded; R1 receives the entry
                    // index R5 through an add of zero that also sets flags.
                    ctx.R0 = Loads.SignedHalfword((uint)(ctx.R7 + ctx.R1), 4160681982u);
                    uint op0903_add_a = (uint)(ctx.R5);
                    uint op0903_add_b = (uint)(0);
                    uint op0903_res = (uint)(op0903_add_a + op0903_add_b);
                    ctx.N = (int)op0903_res < 0;
                    ctx.Z = op0903_res == 0u;
                    ctx.C = op0903_res < op0903_add_a;
                    ctx.V = (int)((op0903_add_a ^ op0903_res) & (op0903_add_b ^ op0903_res)) < 0;
                    ctx.R1 = op0903_res;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134914959;
                    GroundLives_ExecutePlayerScriptActionLives(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914958u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts: shifting left by 24 makes the value
                    // zero exactly when that byte is zero.
                    ctx.R0 = ctx.R0 << 24;
                    uint op0933_cmp246 = (uint)(ctx.R0);
                    uint op0933_sub_i247 = (uint)(0);
                    uint op0933_res248 = (uint)(op0933_cmp246 - op0933_sub_i247);
                    ctx.Z = op0933_res248 == 0u;
                    ctx.C = op0933_cmp246 >= op0933_sub_i247;
                    ctx.V = (int)((op0933_cmp246 ^ op0933_sub_i247) & (op0933_cmp246 ^ op0933_res248)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        actionHandled = true;
                    }
                }
            }
            // Reached when flag bit 4 is clear or when the first chain stopped at any stage
            // without success.
            if (!actionHandled)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Bit 8 of the flags (mask 8) enables the second chain.
                ctx.R0 = 8;
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R0 & ctx.R2;
                uint op0946_cmp249 = (uint)(ctx.R0);
                uint op0946_sub_i250 = (uint)(0);
                uint op0946_res251 = (uint)(op0946_cmp249 - op0946_sub_i250);
                ctx.Z = op0946_res251 == 0u;
                ctx.C = op0946_cmp249 >= op0946_sub_i250;
                ctx.V = (int)((op0946_cmp249 ^ op0946_sub_i250) & (op0946_cmp249 ^ op0946_res251)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.N = (int)128 < 0;
                    ctx.Z = 128 == 0u;
                    // The argument order differs from the first chain: 128 in R0, the first record
                    // in R1 and sp+16 in R2.
                    ctx.R0 = 128;
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134914985;
                    sub_80AC4C8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134914984u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    // The sign-extended result stays in R1 as the second argument of sub_80A8A5C;
                    // a negative value ends the chain.
                    ctx.R1 = (uint)((int)ctx.R0 >> 16);
                    uint op0959_cmp252 = (uint)(ctx.R1);
                    uint op0959_sub_i253 = (uint)(0);
                    uint op0959_res254 = (uint)(op0959_cmp252 - op0959_sub_i253);
                    ctx.N = (int)op0959_res254 < 0;
                    ctx.C = op0959_cmp252 >= op0959_sub_i253;
                    ctx.V = (int)((op0959_cmp252 ^ op0959_sub_i253) & (op0959_cmp252 ^ op0959_res254)) < 0;
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        ctx.N = (int)0 < 0;
                        ctx.Z = 0 == 0u;
                        // R2 = 0 serves only as the offset for the halfword load from R7.
                        ctx.R2 = 0;
                        ctx.R0 = Loads.SignedHalfword((uint)(ctx.R7 + ctx.R2), 4216519506u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134915001;
                        sub_80A8A5C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915000u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint op0992_cmp255 = (uint)(ctx.R0);
                        uint op0992_sub_i256 = (uint)(0);
                        uint op0992_res257 = (uint)(op0992_cmp255 - op0992_sub_i256);
                        ctx.Z = op0992_res257 == 0u;
                        ctx.C = op0992_cmp255 >= op0992_sub_i256;
                        ctx.V = (int)((op0992_cmp255 ^ op0992_sub_i256) & (op0992_cmp255 ^ op0992_res257)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            actionHandled = true;
                        }
                    }
                }
            }
            if (actionHandled)
            {
                // Either chain succeeded, so the result is 3 and the final check is skipped.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)3 < 0;
                ctx.Z = 3 == 0u;
                ctx.R0 = 3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.N = (int)16 < 0;
                ctx.Z = 16 == 0u;
                ctx.R0 = 16;
                // Arguments: 16, the start cells at sp+8 and the spans at sp+24. A nonzero low
                // byte in the result makes the return value 6; otherwise it is 0.
                ctx.R1 = ctx.R10;
                ctx.R2 = (uint)(ctx.R13 + 24);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134915035;
                sub_80A595C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134915034u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint op1012_cmp258 = (uint)(ctx.R0);
                uint op1012_sub_i259 = (uint)(0);
                uint op1012_res260 = (uint)(op1012_cmp258 - op1012_sub_i259);
                ctx.Z = op1012_res260 == 0u;
                ctx.C = op1012_cmp258 >= op1012_sub_i259;
                ctx.V = (int)((op1012_cmp258 ^ op1012_sub_i259) & (op1012_cmp258 ^ op1012_res260)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.N = (int)6 < 0;
                    ctx.Z = 6 == 0u;
                    ctx.R0 = 6;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)0 < 0;
                    ctx.Z = 0 == 0u;
                    ctx.R0 = 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Releases the 32-byte frame; the pops below run in reverse order to the pushes.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 32u;
            uint ea_pop265 = (uint)(ctx.R13);
            ctx.R3 = Memory.Read32((uint)(ea_pop265 + 0), 1184974497u);
            ctx.R4 = Memory.Read32((uint)(ea_pop265 + 4), 1184974497u);
            ctx.R5 = Memory.Read32((uint)(ea_pop265 + 8), 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_pop265, 3);
            ctx.R13 = (uint)(ea_pop265 + 12);
            // The three words pushed last are the saved R8–R10 and come back through R3–R5, so R3
            // is overwritten.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint ea_pop266 = (uint)(ctx.R13);
            ctx.R4 = Memory.Read32((uint)(ea_pop266 + 0), 1191724808u);
            ctx.R5 = Memory.Read32((uint)(ea_pop266 + 4), 1191724808u);
            ctx.R6 = Memory.Read32((uint)(ea_pop266 + 8), 1191724808u);
            ctx.R7 = Memory.Read32((uint)(ea_pop266 + 12), 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea_pop266, 4);
            ctx.R13 = (uint)(ea_pop266 + 16);
            uint ea_pop267 = (uint)(ctx.R13);
            // The saved LR is popped into R1 rather than PC, so R0 still holds the result when the
            // jump happens.
            ctx.R1 = Memory.Read32((uint)(ea_pop267 + 0), 0x0);
            ctx.R13 = (uint)(ea_pop267 + 4);
            uint target_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target_1, (target_1 & 1u) != 0);
            // A target equal to the entry return address ends the routine normally. A target in
            // [134914750, 134915062) raises JumpError naming this routine; wraparound of the
            // unsigned subtraction lets one compare cover both bounds. Any other target is handed
            // to IndirectJump.
            if ((target_1 & ~1u) != return_address)
            {
                if (((uint)target_1 & ~1u) - 134914750u < 312u) { throw Recomp.JumpError("sub_80AA2BC", 134915060u, target_1); }
                Recomp.IndirectJump(ctx, target_1);
            }
        }
    }
}
