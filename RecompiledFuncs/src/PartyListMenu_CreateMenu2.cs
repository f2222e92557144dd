/*
 * Sets up a two-entry list in the structure whose pointer is stored at 0x0203b2b8, and keeps the
 * word at base+116 pointing at an enabled entry. It clears the area at base+524 with MemoryFill16,
 * then stores the word 0x080dd694 and 11 at base+364/+368. If GetNumberOfFilledInventorySlots
 * returns 0, it sets the halfword at base+524 to 1. It then writes records at base+372..+384,
 * where base+376 holds 4. Each entry i has a value word at base+368+8*i, so 11 and 4, and a
 * halfword at base+524+2*i that is nonzero when the entry is off.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void PartyListMenu_CreateMenu2(RecompContext ctx) {
            uint targetSum = ctx.R14 & 0xfffffffe;
            Cycles += 2 + CPUTiming.ROMFetch(7, 2, 1, 2, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and the link register into 20 bytes below the stack pointer. The
            // epilogue pops them in the same order.
            uint r13Plus20 = ctx.R13;
            uint r13v20 = r13Plus20 - 0x14;
            Write32(r13v20, ctx.R4);
            Write32(r13v20 + 0x4, ctx.R5);
            Write32(r13v20 + 0x8, ctx.R6);
            Write32(r13v20 + 0xc, ctx.R7);
            Write32(r13v20 + 0x10, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(r13v20, 5);
            ctx.R13 = (uint)(r13Plus20 - 0x14);
            // R5 holds the address of the base pointer, not the base itself. The pointer is read
            // again after each call, because the calls run other code.
            ctx.R5 = 0x0203b2b8;
            ctx.R0 = Loads.Word(ctx.R5, 0x00bf00bf);
            ctx.R7 = 131;
            ctx.R7 = (uint)((int)ctx.R7 << 2);
            { uint v201 = ctx.R0; uint v202 = ctx.R7; uint v203 = (uint)((long)v201 + v202); ctx.C = v203 < v201;  ctx.V = ((int)((v201 ^ v203) & (v202 ^ v203)) < 0); ctx.R0 = v203; }
            ctx.R1 = 0;
            { uint v204 = 20; ctx.N = (int)v204 < 0; ctx.Z = v204 == 0; ctx.R2 = v204;}
            // MemoryFill16 receives R0 = base+524 (131<<2), R1 = 0 and R2 = 20. R14 is set to the
            // return address with bit 0 set.
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080267a1;
            Funcs.MemoryFill16(ctx);
            // If a callee started unwinding and execution cannot resume at this return point, the
            // function leaves at once without restoring registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080267a0)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(6, 2, 4, 1, 2);
            // The word 0x080dd694 goes to base+364 and 11 to base+368. The 11 is entry 0's value
            // that the search below compares and copies.
            ctx.R2 = Loads.Word(ctx.R5, 0x00400040);
            ctx.R0 = 182;
            ctx.R0 = (uint)((int)ctx.R0 << 1);
            ctx.R1 = (uint)((long)ctx.R2 + (long)ctx.R0);
            ctx.R0 = 0x080dd694;
            Write32(ctx.R1, ctx.R0);
            ctx.R3 = 184;
            ctx.R3 = (uint)((int)ctx.R3 << 1);
            { uint v205 = ctx.R2; uint v206 = ctx.R3; uint v207 = (uint)((long)v205 + v206); ctx.C = v207 < v205;  ctx.V = ((int)((v205 ^ v207) & (v206 ^ v207)) < 0); ctx.R1 = v207; }
            { uint v208 = 11; ctx.N = (int)v208 < 0; ctx.Z = v208 == 0; ctx.R0 = v208;}
            Write32(ctx.R1, ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080267bb;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080267ba)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint v209 = ctx.R0; ctx.Z = v209 == 0;}
            // A zero result disables entry 0: its halfword at base+524 (R7 still holds 524) is set
            // to 1.
            if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x19001900);
                ctx.R4 = (uint)ctx.R7;
                ctx.R0 = (uint)((long)ctx.R0 + (long)ctx.R4);
                ctx.R1 = 1;
                Write16(ctx.R0, (ushort)ctx.R1);
            }
            Cycles += 3 + CPUTiming.ROMFetch(19, 4, 5, 2, 2);
            // Writes the word from 0x080d4970, then 4, 0 and 1 at base+372..+384. The 4 at
            // base+376 is entry 1's value. R6 = 2 is the entry count for both searches.
            ctx.R4 = Loads.Word(ctx.R5, 0x20ba20ba);
            ctx.R2 = 1;
            ctx.R0 = 186;
            ctx.R0 = (uint)((int)ctx.R0 << 1);
            ctx.R1 = (uint)((long)ctx.R4 + (long)ctx.R0);
            ctx.R0 = 0x080d4970;
            ctx.R0 = Loads.Word(ctx.R0, 0x23bc23bc);
            Write32(ctx.R1, ctx.R0);
            ctx.R3 = 188;
            ctx.R3 = (uint)((int)ctx.R3 << 1);
            ctx.R1 = (uint)((long)ctx.R4 + (long)ctx.R3);
            ctx.R0 = 4;
            Write32(ctx.R1, ctx.R0);
            ctx.R6 = 2;
            ctx.R0 = 190;
            ctx.R0 = (uint)((int)ctx.R0 << 1);
            ctx.R1 = (uint)((long)ctx.R4 + (long)ctx.R0);
            ctx.R0 = 0;
            Write32(ctx.R1, ctx.R0);
            ctx.R1 = 192;
            ctx.R1 = (uint)((int)ctx.R1 << 1);
            ctx.R0 = (uint)((long)ctx.R4 + (long)ctx.R1);
            Write32(ctx.R0, ctx.R2);
            ctx.R3 = 0;
            // Loop state: R12 = base, R4 walks the values from base+368 by 8, R2 walks the
            // halfwords from base+524 by 2, and R3 is the index.
            ctx.R12 = (uint)ctx.R4;
            ctx.R4 = 184;
            ctx.R4 = (uint)((int)ctx.R4 << 1);
            ctx.R4 = (uint)(ctx.R4 + ctx.R12);
            ctx.R0 = (uint)ctx.R12;
            ctx.R2 = (uint)((long)ctx.R0 + (long)ctx.R7);
        // Looks for an enabled entry whose value already equals the word at base+116. If one is
        // found, it returns without changing anything. For example, with base+116 = 4 and entry 1
        // enabled, the loop returns on its second pass.
        LR0:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = Loads.Halfword(ctx.R2, 0xd104d104);
            { uint v210 = ctx.R0; ctx.Z = v210 == 0;}
            if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                ctx.R1 = Loads.Word(ctx.R4, 0x6f786f78);
                ctx.R7 = ctx.R12;
                ctx.R0 = Loads.Word((uint)((long)ctx.R7 + 116L), 0xd02ed02e);
                { uint v211 = ctx.R1; uint v212 = ctx.R0; uint v213 = v211 - v212; ctx.N = (int)v213 < 0; ctx.Z = v213 == 0; ctx.C = v211 >= v212; ctx.V = ((int)((v211 ^ v212) & (v211 ^ v213)) < 0); }
                if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto LRET; }
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = (uint)((long)ctx.R4 + 8L);
            ctx.R2 = (uint)((long)ctx.R2 + 2L);
            // Continues while index < 2, using a signed compare (N != V).
            ctx.R3 = (uint)((long)ctx.R3 + 1L);
            { uint v214 = ctx.R3; uint v215 = ctx.R6; uint v216 = v214 - v215; ctx.N = (int)v216 < 0;  ctx.V = ((int)((v214 ^ v215) & (v214 ^ v216)) < 0); }
            if (ctx.N != ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto LR0; }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // With R6 fixed at 2, the check 0 < 2 does not branch, so control always continues to
            // the fallback search.
            ctx.R3 = 0;
            { uint v217 = ctx.R3; uint v218 = ctx.R6; uint v219 = v217 - v218; ctx.N = (int)v219 < 0; ctx.Z = v219 == 0; ctx.C = v217 >= v218; ctx.V = ((int)((v217 ^ v218) & (v217 ^ v219)) < 0); }
            if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto LRET; }
            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // When no entry matched, base+116 takes the value of the first enabled entry. If entry
            // 0 is enabled, it copies the word at base+368, which is 11.
            ctx.R1 = Loads.Word(ctx.R5, 0x00920092);
            ctx.R2 = 131;
            ctx.R2 = (uint)((int)ctx.R2 << 2);
            ctx.R0 = (uint)((long)ctx.R1 + (long)ctx.R2);
            ctx.R0 = Loads.Halfword(ctx.R0, 0xd10cd10c);
            { uint v220 = ctx.R0; ctx.Z = v220 == 0;}
            if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto LR5; }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R3 = 184;
            ctx.R3 = (uint)((int)ctx.R3 << 1);
            { uint v221 = ctx.R1; uint v222 = ctx.R3; uint v223 = (uint)((long)v221 + (long)v222); ctx.N = (int)v223 < 0; ctx.Z = v223 == 0; ctx.C = v223 < v221;  ctx.V = ((int)((v221 ^ v223) & (v222 ^ v223)) < 0); ctx.R0 = v223; }
            ctx.R0 = Loads.Word(ctx.R0, 0xe019e019);
            Write32((uint)((long)ctx.R1 + 116L), ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LRET;
        // Skips disabled entries starting from index 1. If all are disabled, it returns with
        // base+116 unchanged. For example, if entry 0 is disabled and entry 1 enabled, R3 = 1, so
        // base+116 takes the word at base+368+8 = 4.
        LR5:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R3 = (uint)((long)ctx.R3 + 1L);
            { uint v224 = ctx.R3; uint v225 = ctx.R6; uint v226 = v224 - v225; ctx.N = (int)v226 < 0; ctx.Z = v226 == 0; ctx.C = v224 >= v225; ctx.V = ((int)((v224 ^ v225) & (v224 ^ v226)) < 0); }
            if (ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto LRET; }
            Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            ctx.R2 = Loads.Word(ctx.R5, 0x24832483);
            ctx.R0 = (uint)(ctx.R3 << 1);
            ctx.R4 = 131;
            ctx.R4 = (uint)((int)ctx.R4 << 2);
            ctx.R1 = (uint)((long)ctx.R2 + (long)ctx.R4);
            ctx.R1 = (uint)((long)ctx.R1 + (long)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R1, 0xd1f3d1f3);
            { uint v227 = ctx.R0; ctx.Z = v227 == 0; }
            if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto LR5; }
            Cycles += 1 + CPUTiming.ROMFetch(5, 0, 0, 1, 1);
            ctx.R0 = (uint)(ctx.R3 << 3);
            ctx.R7 = 184;
            ctx.R7 = (uint)((int)ctx.R7 << 1);
            { uint v228 = ctx.R2; uint v229 = ctx.R7; uint v230 = (uint)((long)v228 + v229); ctx.N = (int)v230 < 0; ctx.Z = v230 == 0; ctx.C = v230 < v228;  ctx.V = ((int)((v228 ^ v230) & (v229 ^ v230)) < 0); ctx.R1 = v230; }
            { uint v231 = ctx.R1; uint v232 = ctx.R0; uint v233 = (uint)((long)v231 + (long)v232); ctx.N = (int)v233 < 0; ctx.Z = v233 == 0; ctx.C = v233 < v231;  ctx.V = ((int)((v231 ^ v233) & (v232 ^ v233)) < 0); ctx.R1 = v233; }
            ctx.R0 = Loads.Word(ctx.R1, 0xbcf0bcf0);
            Write32((uint)((long)ctx.R2 + 116L), ctx.R0);
            // Every path joins here: the matched return, both fallback stores, and the case where
            // no entry is enabled.
            LRET:;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13s, r13v234;
            r13s = ctx.R13;
            r13v234 = r13s;
            // Restores R4–R7 from the four words the prologue saved.
            ctx.R4 = Read32(r13v234, 0x47004700);
            ctx.R5 = Read32(r13v234 + 0x4, 0x47004700);
            ctx.R6 = Read32(r13v234 + 0x8, 0x47004700);
            ctx.R7 = Read32(r13v234 + 0xc, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(r13v234, 4);
            ctx.R13 = (uint)((long)r13s + 0x10L);
            uint r13s235, r13v236;
            r13s235 = ctx.R13;
            r13v236 = r13s235;
            // The saved link register is popped into R0 as the return target, and the stack
            // pointer ends 20 bytes higher, where it was on entry.
            ctx.R0 = Read32(r13v236, 0x48114811);
            ctx.R13 = (uint)((long)r13s235 + 0x4L);
            uint t;
            t = ctx.R0;
            Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
            // If the popped return address differs from the one captured on entry, a target inside
            // this function's own address range throws a jump error. Any other target goes to
            // IndirectJump.
            if ((t & 0xfffffffe) != targetSum) { if ((t & 0xfffffffe) - 0x0802678e < 234) { throw Recomp.JumpError("PartyListMenu_CreateMenu2", 0x08026876, t); } Recomp.IndirectJump(ctx, t); }
        }
    }
}
