/*
 * Runs a guest routine on the shared RecompContext register set. It keeps the caller's argument
 * from R0 in R5 and passes it to ReadBlame. It then calls ReadU32 twice, ReadBool8 eight times and
 * ReadU16 once, storing each R0 result into consecutive fields at offsets 0x37f0 through 0x3800
 * from a base that Word returns for R4 = 0x0203b418. Next it calls ReadMonster four times with R1
 * = 1 and sixteen times with R1 = 0, passing the loop index in R2. Timing is charged to the shared
 * Cycles counter, and the scheduler runs whenever Cycles reaches NextEvent.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Numerics;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
	
	public static partial class Original
	{
		public static void ReadDungeonMonsters(RecompContext ctx) {
	        // Entry return address with bit 0 cleared; the epilogue compares the popped target
	        // against it to choose between a plain return and IndirectJump.
	        uint LR = ctx.R14 & ~1U;
	        Cycles++; // Fetch 3
	        Cycles += ROMFetch(1, 2, 3, 0, 1);
	        // Runs scheduler events that are already due before any guest work; the same check
	        // repeats at the top of every loop iteration below.
	        if (Cycles >= NextEvent) HandleEvents(ctx);
	        // Prologue
	        uint _sp = ctx.R13;
	        // Pushes R4, R5 and R14 in that order from the lowest address up. R4 and R5 are
	        // overwritten here and restored in the epilogue, and every call below overwrites R14.
	        uint _ea = _sp - 12;
	        Write32(_ea, ctx.R4);
	        Write32(_ea + 4, ctx.R5);
	        Write32(_ea + 8, ctx.R14);
	        Cycles -= SequentialSaving(_ea, 3);
	        ctx.R13 = _sp - 12;
	        // Adding zero copies R0 into R5 while setting flags. N and Z follow the value, while C
	        // and V always end false, because rd + 0 can't wrap and (rd ^ result) is 0. R5 keeps
	        // the caller's argument across all the calls below, and each callee receives it again
	        // in R0.
	        uint _rd = ctx.R0;
	        uint _rs = 0;
	        uint _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R5 = _v_add;
	        ctx.R1 = 0x081071e0;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        // Return address with bit 0 set; the TryResumeAt check after the call uses the same
	        // value with bit 0 cleared.
	        ctx.R14 = 0x08082187;
	        Funcs.ReadBlame(ctx);
	        // While the context is unwinding, execution continues past this call only if
	        // TryResumeAt accepts this address. Otherwise the method returns at once, skipping
	        // every later store and the epilogue.
	        if (IsUnwinding && !TryResumeAt(0x08082186U)) return;
	        Cycles += ROMFetch(3, 0, 0, 0, 0); // Fetch 7
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x0808218d;
	        // The 32-bit result comes back in R0 and is written to base + 0x37f0; the second
	        // ReadU32 result goes to base + 0x37f4.
	        Funcs.ReadU32(ctx);
	        if (IsUnwinding && !TryResumeAt(0x0808218cU)) return;
	        Cycles += 3; // Shift Ldr/Str 0
	        Cycles += ROMFetch(4, 3, 2, 2, 1); // Fetch 3 Fetch 4
	        // R4 keeps this address through all the field stores and is only reused as the loop
	        // counter afterwards.
	        ctx.R4 = 0x0203b418;
	        // The base is recomputed from R4 before every store instead of being kept in R1,
	        // because each call in between may change R1 and R2.
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37f0;
	        ctx.R1 += ctx.R2; // Small 1
	        Write32(ctx.R1, ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x0808219d;
	        Funcs.ReadU32(ctx);
	        if (IsUnwinding && !TryResumeAt(0x0808219cU)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 7 Fetch 0
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37f4;
	        ctx.R1 += ctx.R2; // Small 1
	        Write32(ctx.R1, ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821ab;
	        // The eight ReadBool8 results are written as single bytes at offsets 0x37f8 through
	        // 0x37ff, one offset higher per call. The order of the calls therefore fixes which
	        // byte each result lands in.
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821aaU)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 4 Fetch 5
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37f8;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821b9;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821b8U)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 1 Fetch 2
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37f9;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821c7;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821c6U)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 6 Fetch 7
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37fa;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821d5;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821d4U)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 2 Fetch 3
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37fb;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821e3;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821e2U)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 7 Fetch 0
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37fc;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821f1;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821f0U)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1); // Fetch 4 Fetch 5
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37fd;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x080821ff;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x080821feU)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1);
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37fe;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x0808220d;
	        Funcs.ReadBool8(ctx);
	        if (IsUnwinding && !TryResumeAt(0x0808220cU)) return;
	        Cycles += 2; // Shift Ldr/Str 0
	        Cycles += ROMFetch(3, 2, 2, 1, 1);
	        ctx.R1 = Word(ctx.R4, 411637897U); // Small 0
	        ctx.R2 = 0x37ff;
	        ctx.R1 += ctx.R2; // Small 1
	        Write8(ctx.R1, (byte)ctx.R0);
	        ctx.R0 = ctx.R5;
	        _rd = ctx.R0;
	        _rs = 0;
	        _v_add = _rd + _rs;
	        ctx.N = (int)_v_add < 0;
	        ctx.Z = _v_add == 0;
	        ctx.C = _v_add < _rd;
	        ctx.V = (int)(((_rd ^ _v_add) & (_rs ^ _v_add)) & (1 << 31)) != 0;
	        ctx.R0 = _v_add;
	        Cycles += ROMFetch(1, 1, 0, 0, 0);
	        ctx.R14 = 0x0808221b;
	        Funcs.ReadU16(ctx);
	        if (IsUnwinding && !TryResumeAt(0x0808221aU)) return;
	        Cycles += ROMFetch(2, 1, 2, 0, 1); // Fetch 0 Fetch 1
	        Cycles += 1; // Shift Ldr/Str 0
	        // R4 still holds 0x0203b418 here. R2 = 0xe0 << 6 = 0x3800, so this halfword lands
	        // right after the last bool byte at 0x37ff.
	        ctx.R1 = Word(ctx.R4, 26345874U); // Small 0
	        ctx.R2 = 0xe0;
	        ctx.R2 <<= 6; // Small 0
	        ctx.R1 += ctx.R2; // Small 1
	        Write16(ctx.R1, (ushort)ctx.R0);
	        // From here R4 is the ReadMonster index, since the stored address is no longer needed.
	        ctx.R4 = 0;
	        while (true) {
	            Cycles += ROMFetch(5, 0, 0, 0, 0); // Fetch 2
	            if (Cycles >= NextEvent) HandleEvents(ctx);
	            ctx.R0 = ctx.R5;
	            // The first group of ReadMonster calls gets R1 = 1, with the argument again in R0.
	            ctx.R1 = 1;
	            uint _v_cmp0 = ctx.R4;
	            uint _v_cmp1 = 0;
	            // Adding zero puts the index into R2 and sets flags the same way as the copies
	            // above.
	            uint _v_cmp_res = _v_cmp0 + _v_cmp1;
	            ctx.N = (int)(_v_cmp_res) < 0;
	            ctx.Z = (_v_cmp_res) == 0;
	            ctx.C = _v_cmp_res < _v_cmp0;
	            ctx.V = (int)(((_v_cmp0 ^ _v_cmp_res) & (_v_cmp1 ^ _v_cmp_res)) & (1 << 31)) != 0;
	            ctx.R2 = _v_cmp_res;
	            Cycles += ROMFetch(1, 1, 0, 0, 0);
	            ctx.R14 = 0x08082231;
	            Funcs.ReadMonster(ctx);
	            if (IsUnwinding && !TryResumeAt(0x08082230U)) return;
	            Cycles += ROMFetch(3, 0, 0, 0, 0); // Fetch 4
	            // The index is advanced only after ReadMonster returns, so the call sees the value
	            // from before the increment.
	            ctx.R4 += 1;
	            // Shift Alu 0
	            uint _f_cmp0 = ctx.R4;
	            uint _f_cmp1 = 3;
	            // Exit needs Z clear and N equal to V, which means R4 > 3 as signed values. R4
	            // takes the values 0, 1, 2 and 3 into ReadMonster, giving four calls, and the loop
	            // leaves with R4 = 4: 4 - 3 = 1, so Z, N and V are all clear.
	            uint _f_cmp_res = _f_cmp0 - _f_cmp1;
	            ctx.N = (int)(_f_cmp_res) < 0;
	            ctx.Z = (_f_cmp_res) == 0;
	            ctx.V = (int)(((_f_cmp0 ^ _f_cmp1) & (_f_cmp0 ^ _f_cmp_res)) & (1 << 31)) != 0;
	            if (!ctx.Z && ctx.N == ctx.V) {
	                break;
	            } else {
	                // Staying in the loop charges the extra fetch cycles of a taken branch back to
	                // the top.
	                Cycles += ROMFetch(1, 1, 0, 0, 0);
	                continue;
	            }
	        }
	        Cycles += ROMFetch(1, 0, 0, 0, 0); // Fetch 6
	        // The index restarts at 0 for the second group.
	        ctx.R4 = 0;
	        while (true) {
	            Cycles += ROMFetch(5, 0, 0, 0, 0); // Fetch 7
	            if (Cycles >= NextEvent) HandleEvents(ctx);
	            ctx.R0 = ctx.R5;
	            // The second group passes R1 = 0 instead of 1, with the same argument in R0 and
	            // the index in R2.
	            ctx.R1 = 0;
	            uint _v_cmp0_2 = ctx.R4;
	            uint _v_cmp1_2 = 0;
	            uint _v_cmp_res_2 = _v_cmp0_2 + _v_cmp1_2;
	            ctx.N = (int)(_v_cmp_res_2) < 0;
	            ctx.Z = (_v_cmp_res_2) == 0;
	            ctx.C = _v_cmp_res_2 < _v_cmp0_2;
	            ctx.V = (int)(((_v_cmp0_2 ^ _v_cmp_res_2) & (_v_cmp1_2 ^ _v_cmp_res_2)) & (1 << 31)) != 0;
	            ctx.R2 = _v_cmp_res_2;
	            Cycles += ROMFetch(1, 1, 0, 0, 0);
	            ctx.R14 = 0x08082243;
	            Funcs.ReadMonster(ctx);
	            if (IsUnwinding && !TryResumeAt(0x08082242U)) return;
	            Cycles += ROMFetch(3, 0, 0, 0, 0); // Fetch 1
	            ctx.R4 += 1; // Shift Alu 0
	            uint _f_cmp0_2 = ctx.R4;
	            uint _f_cmp1_2 = 15;
	            uint _f_cmp_res_2 = _f_cmp0_2 - _f_cmp1_2;
	            ctx.N = (int)(_f_cmp_res_2) < 0;
	            ctx.Z = (_f_cmp_res_2) == 0;
	            ctx.C = _f_cmp0_2 >= _f_cmp1_2;
	            ctx.V = (int)(((_f_cmp0_2 ^ _f_cmp1_2) & (_f_cmp0_2 ^ _f_cmp_res_2)) & (1 << 31)) != 0;
	            // This is the same signed greater-than test, now against 15, so indices 0 through
	            // 15 give sixteen calls. After the sixteenth call R4 = 16, and 16 - 15 = 1 leaves
	            // Z clear with N = V = false, so the loop exits.
	            if (!ctx.Z && ctx.N == ctx.V) {
	                break;
	            } else {
	                Cycles += ROMFetch(1, 1, 0, 0, 0);
	                continue;
	            }
	        }
	        Cycles += 2; // Ldr 0
	        Cycles += ROMFetch(0, 0, 1, 1, 1); // Fetch 3 Fetch 4 Fetch 5
	        // Epilogue
	        uint _sp_e = ctx.R13;
	        uint _ea_e = _sp_e;
	        // Restores R4 and R5 from the two lowest slots written in the prologue, then moves the
	        // stack pointer past them.
	        ctx.R4 = Read32(_ea_e, 1191200512U);
	        ctx.R5 = Read32(_ea_e + 4, 1191200512U);
	        Cycles -= SequentialSaving(_ea_e, 2);
	        ctx.R13 = _sp_e + 8;
	        {
	            uint _sp_pop = ctx.R13;
	            // The R14 value saved in the prologue is popped into R0 and becomes the jump
	            // target; R0 therefore carries no result out of this method.
	            ctx.R0 = Read32(_sp_pop, 0U); // Small 0
	            ctx.R13 = _sp_pop + 4;
	        }
	        var _target_addr = ctx.R0;
	        // Jump cost depends on the target and on whether bit 0 of the target is set.
	        Cycles += JumpCycles(_target_addr, (_target_addr & 1) != 0);
	        // A target matching the entry LR simply returns to the C# caller. Any other target
	        // inside the given address range raises JumpError, and every other target is passed to
	        // IndirectJump.
	        if ((_target_addr & ~1u) != LR) {
	            if (((_target_addr & ~1u) >= 134750590U) && ((_target_addr & ~1u) <= 134750847U)) {
	                throw JumpError("ReadDungeonMonsters", 134750796U, _target_addr);
	            }
	            IndirectJump(ctx, _target_addr);
	        }
		}
	}
}
