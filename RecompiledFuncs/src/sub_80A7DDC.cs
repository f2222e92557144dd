using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// The routine below takes r0 as a pointer to a signed halfword id and r1 as a pointer to a
    /// halfword output. It stores a chosen value at r1 and returns in r0 either -1 or the 16-bit
    /// status from sub_80A7B94. When nothing fits, it writes -1 over the id at r0.
    /// </summary>
    public static partial class Original
    {
        /// <summary>
        /// rom function 0x80A7DDC
        /// </summary>
        public static void sub_80A7DDC(RecompContext ctx)
        {
            // Fragment: push {r4, r5, r6, r7, lr}
            uint returnAddress = ctx.R14 & ~1u;
            // Cycles are charged as each block runs, and pending events are handled before the
            // frame is built.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // The five words are written below sp before sp moves, and the epilogue pops them back
            // in reverse order.
            uint __sp = ctx.R13;
            uint __ptr = __sp - 20;
            Memory.Write32(__ptr + 0, ctx.R4);
            Memory.Write32(__ptr + 4, ctx.R5);
            Memory.Write32(__ptr + 8, ctx.R6);
            Memory.Write32(__ptr + 12, ctx.R7);
            Memory.Write32(__ptr + 16, ctx.R14);
            // Cycles are reduced by SequentialSaving for the five consecutive stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__ptr, 5);
            ctx.R13 = __sp - 20;
            // Fragment: mov r7, r8
            ctx.R7 = ctx.R8;
            // Fragment: push {r7}
            __sp = ctx.R13;
            // Thumb push cannot name r8, so it goes through r7. The frame totals 20 + 4 + 0x24 =
            // 60 bytes.
            __ptr = __sp - 4;
            Memory.Write32(__ptr, ctx.R7);
            ctx.R13 = __sp - 4;
            // Fragment: sub sp, #0x24
            ctx.R13 -= 0x24;
            // Fragment: mov r7, r0
            ctx.R7 = ctx.R0;
            // Fragment: adds r5, r1, #0x0
            {
                uint __rs = ctx.R1, __rv = 0u, __result = __rs + __rv;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __result < __rs; ctx.V = (((__rs ^ __result) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R5 = __result;
            }
            // Fragment: bl sub_80A7B94
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the address after the call with bit 0 set for Thumb. If the callee
            // is unwinding, execution continues only when that address, with the bit cleared, can
            // be resumed here; otherwise the routine returns at once. Every call below follows
            // this pattern.
            ctx.R14 = 134905325u;
            Funcs.sub_80A7B94(ctx);
            if (IsUnwinding && !TryResumeAt(134905324u)) return;
            // Fragment: lsls r0, r0, #0x10
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 1, 1);
            // The result of sub_80A7B94 is sign-extended from 16 bits, so 0xFFFE becomes -2. It
            // stays in r8 across all later calls and is the status returned at L_80A8096.
            ctx.R0 = ctx.R0 << 16;
            // Fragment: asrs r0, r0, #0x10
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // Fragment: mov r8, r0
            ctx.R8 = ctx.R0;
            // Fragment: movs r0, #0x0
            ctx.R0 = 0u;
            // Fragment: strh r0, [r5]
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // Fragment: ldrh r3, [r7]
            ctx.R3 = Loads.Halfword(ctx.R7, 1584946808u);
            // Fragment: movs r1, #0x0
            ctx.R1 = 0u;
            // Fragment: ldrsh r0, [r7, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R1, 1115046518u);
            // Fragment: movs r6, #0x1
            ctx.R6 = 1u;
            // Fragment: negs r6, r6
            ctx.R6 = 0u - ctx.R6;
            // Fragment: cmp r0, r6
            {
                // r0 is sign-extended, so a stored 0xFFFF compares equal to -1. That returns -1 at
                // once with the output left at 0.
                uint __a = ctx.R0, __b = ctx.R6, __r = __a - __b;
                ctx.Z = __r == 0;
            }
            // Fragment: bne 0x80a7e0a
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E0A;
            }
            // Every path here returns -1 in r0, whatever was stored in the output. This label and
            // the entry are the only points that service pending events.
            L_80A7E04:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Fragment: movs r0, #0x1
            ctx.R0 = 1u;
            // Fragment: negs r0, r0
            {
                uint __rs = ctx.R0, __rv = 0u, __result = __rv - __rs;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __rv >= __rs; ctx.V = (((__rv ^ __rs) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R0 = __result;
            }
            // Fragment: b 0x80a8098
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A8098;
            L_80A7E0A:
            // Fragment: movs r0, #0x0
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
            // The entry for the id sits in a table of 12-byte records at 0x811E63C. The steps r2*2
            // + r2, then *4, give id*12, so id 5 gives 0x811E678. On paths through L_80A7F38, r4
            // still holds this pointer when L_80A808A reads its field at +2.
            ctx.R0 = 0u;
            // Fragment: ldrsh r2, [r7, r0]
            ctx.R2 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 411048064u);
            // Fragment: lsls r0, r2, #0x1
            ctx.R0 = ctx.R2 << 1;
            // Fragment: add r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // Fragment: lsls r0, r0, #0x2
            ctx.R0 = ctx.R0 << 2;
            // Fragment: ldr r1, =0x811e63c
            ctx.R1 = 135390780u;
            // Fragment: add r4, r0, r1
            ctx.R4 = ctx.R0 + ctx.R1;
            // Fragment: movs r1, #0x0
            ctx.R1 = 0u;
            // Fragment: ldrsh r0, [r4, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3489714176u);
            // Fragment: cmp r0, #0x3
            {
                // An entry whose first halfword is 3 picks from the tables and records below.
                // Every other entry goes through the id jump table.
                uint __rs = ctx.R0 - 3, __result = __rs;
                ctx.Z = __result == 0;
            }
            // Fragment: beq
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7F38;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Subtracting 10 and keeping 16 bits makes ids below 10 wrap to large values (9
            // becomes 0xFFFF). One unsigned compare against 3 therefore admits only ids 10 to 13.
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 - 10u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            // Fragment: cmp r0, #0x3
            {
                uint __rs = ctx.R0, __rv = 3u, __result = __rs - __rv;
                ctx.Z = __result == 0;
                ctx.C = __rs >= __rv;
            }
            // Fragment: bhi 0x80a7e90
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E90;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = ctx.R2;
            // Fragment: subs r4, #0xa
            {
                uint __a = ctx.R4, __b = 10u, __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.Z = __r == 0;
                ctx.C = __a >= __b;
                ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0;
                ctx.R4 = __r;
            }
            // Fragment: bl sub_8098F88
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905399u;
            Funcs.sub_8098F88(ctx);
            if (IsUnwinding && !TryResumeAt(134905398u)) return;
            // Fragment: lsls r0, r0, #0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value is tested, hence the shift by 24.
            ctx.R0 = ctx.R0 << 24;
            // Fragment: cmp r0, #0x0
            {
                uint __rs = ctx.R0, __rv = 0u, __result = __rs - __rv;
                ctx.Z = __result == 0;
                ctx.C = __rs >= __rv;
                ctx.V = (int)((__rs ^ __rv) & (__rs ^ __result)) < 0;
            }
            // Fragment: beq 0x80a7e58
            if (!ctx.Z)
            {
                // Fragment: ldr r0, =0x81180f0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                // This halfword table at 0x81180F0 is indexed by id minus 10, so id 12 reads
                // 0x81180F4.
                ctx.R0 = 135364848u;
                // Fragment: lsls r1, r4, #0x1
                ctx.R1 = ctx.R4 << 1;
                // Fragment: add r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // Fragment: ldrh r0, [r1]
                ctx.R0 = Loads.Halfword(ctx.R1, 671098880u);
                // Fragment: strh r0, [r5]
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                // Fragment: cmp r0, #0x0
                ctx.Z = ctx.R0 == 0;
                // A non-zero table value stays in the output, and the routine returns -1 with the
                // slot untouched.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_80A7E04;
                }
                // Fragment: strh r6, [r7]
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // r6 still holds -1 from the start, because callees keep r4 to r7. A zero table
                // value therefore marks the slot at r7 as -1.
                Memory.Write16(ctx.R7, (ushort)ctx.R6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E04;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Fragment: movs r0, #0x9
            {
                uint __v = 9u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R0 = __v;
            }
            // Fragment: bl CheckQuest
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905439u;
            Funcs.CheckQuest(ctx);
            if (IsUnwinding && !TryResumeAt(134905438u)) return;
            // Fragment: lsls r0, r0, #0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // Fragment: cmp r0, #0x0
            {
                uint __rs = ctx.R0, __rv = 0u, __result = __rs - __rv;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __rs >= __rv; ctx.V = (((__rs ^ __rv) & (__rs ^ __result)) & 0x80000000) != 0;
            }
            if (!ctx.Z)
            {
                // Fragment: mov r0, sp
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                // Fragment: bl sub_808D6A4
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134905451u;
                Funcs.sub_808D6A4(ctx);
                if (IsUnwinding && !TryResumeAt(134905450u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E72;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: mov r0, sp
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            // Fragment: bl sub_808D654
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905459u;
            Funcs.sub_808D654(ctx);
            if (IsUnwinding && !TryResumeAt(134905458u)) return;
            L_80A7E72:
            // Fragment: cmp r4, r0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint __rs = ctx.R4, __rv = ctx.R0, __result = __rs - __rv;
                ctx.N = (int)__result < 0;
                ctx.V = (int)((__rs ^ __rv) & (__rs ^ __result)) < 0;
            }
            // Fragment: blt
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldr r2, =0x203b45c
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 4);
            // The word at 0x203B45C is a base pointer to 88-byte records. The index read from the
            // sp buffer selects one record, so index 3 gives base + 264, and the halfword at +8 of
            // that record is the value.
            ctx.R2 = 33797212u;
            // Fragment: lsls r0, r4, #0x2
            ctx.R0 = ctx.R4 << 2;
            // Fragment: add r0, sp
            ctx.R0 = ctx.R0 + ctx.R13;
            // Fragment: ldr r1, [r0]
            ctx.R1 = Loads.Word(ctx.R0, 1128350529u);
            // Fragment: movs r0, #0x58
            ctx.R0 = 88u;
            // Multiply timing depends on the operand value, so it is charged from r1 before the
            // product replaces it.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            // Fragment: muls r1, r0
            {
                uint __rs = ctx.R0, __rv = ctx.R1, __result = __rs * __rv;
                ctx.R1 = __result;
            }
            // Fragment: ldr r0, [r2]
            ctx.R0 = Loads.Word(ctx.R2, 2298513664u);
            // Fragment: add r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // Fragment: ldrh r0, [r0, #0x8]
            ctx.R0 = Loads.Halfword(ctx.R0 + 8u, 3025974364u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A800A;
            L_80A7E90:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The same wrap means only ids 14 to 29 pass the compare against 15.
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 - 14u;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = ctx.R0 >> 16;
            // Fragment: cmp r0, #0xf
            {
                uint __rs = ctx.R0, __rv = 15u, __result = __rs - __rv;
                ctx.Z = __result == 0;
                ctx.C = __rs >= __rv;
                ctx.V = (int)((__rs ^ __rv) & (__rs ^ __result)) < 0;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: movs r0, #0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            // Fragment: movs r1, #0x10
            {
                uint __v = 16u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R1 = __v;
            }
            // Fragment: bl GetScriptVarValue
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905511u;
            Funcs.GetScriptVarValue(ctx);
            if (IsUnwinding && !TryResumeAt(134905510u)) return;
            // Fragment: lsls r0, r0, #0x10
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The script variable is sign-extended from 16 bits before it is mapped to an area.
            ctx.R0 = ctx.R0 << 16;
            // Fragment: asrs r0, r0, #0x10
            {
                uint __v = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.C = (ctx.R0 & 0x8000u) != 0;
                ctx.R0 = __v;
            }
            // Fragment: bl MapIdToFriendAreaId
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905519u;
            Funcs.MapIdToFriendAreaId(ctx);
            if (IsUnwinding && !TryResumeAt(134905518u)) return;
            // Fragment: lsls r0, r0, #0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // Fragment: lsrs r1, r0, #0x18
            ctx.R1 = ctx.R0 >> 24;
            // Fragment: cmp r1, #0x0
            ctx.Z = ctx.R1 == 0;
            // An area id of 0 from MapIdToFriendAreaId rejects the id and marks the slot.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: movs r2, #0x0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            ctx.R2 = 0u;
            // Fragment: ldrsh r0, [r7, r2]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 1007565838u);
            ctx.R4 = ctx.R0;
            ctx.R4 = ctx.R4 - 14u;
            // Fragment: adds r0, r1, #0x0
            {
                uint __rs = ctx.R1, __rv = 0u, __result = __rs + __rv;
                ctx.C = __result < __rs; ctx.V = (((__rs ^ __result) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R0 = __result;
            }
            // Fragment: mov r1, sp
            ctx.R1 = ctx.R13;
            // Fragment: movs r2, #0x0
            ctx.R2 = 0u;
            // Fragment: movs r3, #0x0
            {
                uint __v = 0u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R3 = __v;
            }
            // Fragment: bl GetFriendAreaCapacity2
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905549u;
            // The call gets the area in r0, the sp buffer in r1, and zeros in r2 and r3. The
            // halfword at sp and the word at sp+8 are read afterwards.
            Funcs.GetFriendAreaCapacity2(ctx);
            if (IsUnwinding && !TryResumeAt(134905548u)) return;
            // Fragment: mov r0, sp
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            // Fragment: movs r1, #0x0
            ctx.R1 = 0u;
            // Fragment: ldrsh r0, [r0, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3674266368u);
            // Fragment: cmp r4, r0
            {
                // The area index in r4 must be below the signed halfword that
                // GetFriendAreaCapacity2 left at sp.
                uint __rs = ctx.R4, __rv = ctx.R0, __result = __rs - __rv;
                ctx.N = (int)__result < 0;
                ctx.V = (int)((__rs ^ __rv) & (__rs ^ __result)) < 0;
            }
            // Fragment: blt
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldr r2, =0x203b45c
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 2, 2);
            // The record index is the word at sp+8 plus r4. For example, 10 + 2 gives byte offset
            // 12*88 = 1056.
            ctx.R2 = 33797212u;
            // Fragment: ldr r0, [sp, #0x8]
            ctx.R0 = Loads.Word(ctx.R13 + 8, 559423832u);
            // Fragment: add r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // Fragment: movs r1, #0x58
            ctx.R1 = 88u;
            // Fragment: muls r1, r0
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
            {
                uint __rs = ctx.R0, __rv = ctx.R1, __result = __rs * __rv;
                ctx.R1 = __result;
            }
            // Fragment: ldr r0, [r2]
            ctx.R0 = Loads.Word(ctx.R2, 537468937u);
            // Fragment: adds r4, r0, r1
            {
                uint __rs = ctx.R0, __rv = ctx.R1, __result = __rs + __rv;
                ctx.C = __result < __rs; ctx.V = (((__rs ^ __result) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R4 = __result;
            }
            // Fragment: movs r0, #0x9
            {
                uint __v = 9u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R0 = __v;
            }
            // Fragment: bl CheckQuest
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905581u;
            Funcs.CheckQuest(ctx);
            if (IsUnwinding && !TryResumeAt(134905580u)) return;
            // Fragment: lsls r0, r0, #0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            // When CheckQuest(9) gives zero in its low byte, the record is checked at L_80A7F0A
            // with one extra rule: byte +4 must not be 0x41.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7F0A;
            }
            // Fragment: ldrb r1, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // A record qualifies only when bit 0 of byte +0 is set and byte +2 is zero. Failing
            // either test marks the slot with -1.
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            // Fragment: movs r0, #0x1
            ctx.R0 = 1u;
            // Fragment: ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldrb r0, [r4, #0x2]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 3489714176u);
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldrh r0, [r4, #0x8]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 8, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A800A;
            L_80A7F0A:
            // Fragment: ldrb r1, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            // Fragment: movs r0, #0x1
            ctx.R0 = 1u;
            // Fragment: ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldrb r0, [r4, #0x2]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 3489714176u);
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: movs r1, #0x0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // r1 becomes 1 only when byte +4 equals 0x41, and a set r1 rejects the record.
            ctx.R1 = 0u;
            // Fragment: ldrb r0, [r4, #0x4]
            ctx.R0 = Memory.Read8(ctx.R4 + 4, 3506491648u);
            // Fragment: cmp r0, #0x41
            ctx.Z = (ctx.R0 - 65u) == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Fragment: movs r1, #0x1
                ctx.R1 = 1u;
            }
            // Fragment: cmp r1, #0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8080;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldrh r0, [r4, #0x8]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 8u, 509091416u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A800A;
            L_80A7F38:
            // Fragment: subs r0, r3, #0x1
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // r3 is the unsigned id. Subtracting 1 and then sign-extending maps id 0 to -1, which
            // as unsigned is above 35, so only ids 1 to 36 reach the table. For example, id 4
            // gives index 3 and reads the word at 0x80A7F60.
            ctx.R0 = ctx.R3 - 1u;
            // Fragment: lsls r0, r0, #0x10
            ctx.R0 = ctx.R0 << 16;
            // Fragment: asrs r0, r0, #0x10
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // Fragment: cmp r0, #0x23
            {
                uint __rs = ctx.R0, __rv = 35u, __result = __rs - __rv;
                ctx.Z = __result == 0;
                ctx.C = __rs >= __rv;
            }
            // Fragment: bhi 0x80a808a
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A808A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: lsls r0, r0, #0x2
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            // Fragment: ldr r1, =0x80a7f54
            ctx.R1 = 134905684u;
            // Fragment: adds r0, r0, r1
            {
                uint __rs = ctx.R0, __rv = ctx.R1, __result = __rs + __rv;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __result < __rs; ctx.V = (((__rs ^ __result) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R0 = __result;
            }
            // Fragment: ldr r0, [r0]
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            uint switchTarget = ctx.R0;
            // Fragment: mov pc, r0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Table words have bit 0 masked, since a Thumb target sets it. The 36 slots for ids 1
            // to 36 share these seven targets, and any other word throws.
            switch (switchTarget & ~1u)
            {
                case 134905828: goto L_80A7FE4;
                case 134905836: goto L_80A7FEC;
                case 134905844: goto L_80A7FF4;
                case 134905852: goto L_80A7FFC;
                case 134905876: goto L_80A8014;
                case 134905906: goto L_80A8032;
                case 134905994: goto L_80A808A;
                default: throw SwitchError("sub_80A7DDC", 134905676u, switchTarget);
            }
            L_80A7FE4:
            // Fragment: bl GetLeaderMon2
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905833u;
            Funcs.GetLeaderMon2(ctx);
            if (IsUnwinding && !TryResumeAt(134905832u)) return;
            // Fragment: ldrh r0, [r0, #0x8]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R0 + 8u, 4159043557u);
            // Fragment: b 0x80a8094
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A8094;
            L_80A7FEC:
            // Fragment: bl GetPartnerMon2
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905841u;
            Funcs.GetPartnerMon2(ctx);
            if (IsUnwinding && !TryResumeAt(134905840u)) return;
            // Fragment: ldrh r0, [r0, #0x8]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R0 + 8u, 4159043557u);
            // Fragment: b 0x80a8094
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A8094;
            L_80A7FF4:
            // Fragment: bl GetLeaderMon1
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905849u;
            Funcs.GetLeaderMon1(ctx);
            if (IsUnwinding && !TryResumeAt(134905848u)) return;
            // Fragment: ldrh r0, [r0, #0x8]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R0 + 8u, 537862159u);
            // Fragment: b 0x80a8094
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A8094;
            L_80A7FFC:
            // Fragment: movs r0, #0xf
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint __v = 15u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R0 = __v;
            }
            // Fragment: bl RandInt
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905859u;
            Funcs.RandInt(ctx);
            if (IsUnwinding && !TryResumeAt(134905858u)) return;
            // Fragment: ldr r1, =0x81180fc
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
            // The RandInt result, doubled, indexes the halfword table at 0x81180FC, so 7 reads
            // 0x811810A.
            ctx.R1 = 135364860u;
            // Fragment: lsls r0, r0, #0x1
            ctx.R0 = ctx.R0 << 1;
            // Fragment: add r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // Fragment: ldrh r0, [r0]
            ctx.R0 = Loads.Halfword(ctx.R0, 3875202810u);
            // Stores the picked value and returns -1.
            L_80A800A:
            // Fragment: strh r0, [r5]
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A7E04;
            L_80A8014:
            // Fragment: movs r0, #0x0
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0u;
            // Fragment: movs r1, #0x1f
            {
                uint __v = 31u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R1 = __v;
            }
            // Fragment: bl GetScriptVarValue
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905885u;
            Funcs.GetScriptVarValue(ctx);
            if (IsUnwinding && !TryResumeAt(134905884u)) return;
            // Fragment: lsls r0, r0, #0x10
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 16;
            // Fragment: asrs r0, r0, #0x10
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            // A non-zero script variable 31 becomes the output, while zero marks the slot with -1.
            // Both return -1.
            if (!ctx.Z)
            {
                // Fragment: strh r0, [r5]
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E04;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: movs r1, #0x1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R1 = 1u;
            // Fragment: negs r1, r1
            ctx.R1 = 0u - ctx.R1;
            // Fragment: strh r1, [r7]
            ctx.R0 = ctx.R1;
            Memory.Write16(ctx.R7, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A7E04;
            L_80A8032:
            // Fragment: movs r0, #0x89
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // 137 is stored first so the output stays non-zero if no later value replaces it.
            // L_80A8076 then returns without marking the slot.
            ctx.R0 = 137u;
            // Fragment: strh r0, [r5]
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            // Fragment: add r6, sp, #0x10
            ctx.R6 = ctx.R13 + 16u;
            // Fragment: adds r0, r6, #0x0
            {
                uint __rs = ctx.R6, __rv = 0u, __result = __rs + __rv;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __result < __rs; ctx.V = (((__rs ^ __result) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R0 = __result;
            }
            // Fragment: bl sub_8099328
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905919u;
            Funcs.sub_8099328(ctx);
            if (IsUnwinding && !TryResumeAt(134905918u)) return;
            // Fragment: lsls r0, r0, #0x18
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // Fragment: cmp r0, #0x0
            {
                uint __rs = ctx.R0, __rv = 0u, __result = __rs - __rv;
                ctx.Z = __result == 0;
                ctx.C = __rs >= __rv;
                ctx.V = (int)((__rs ^ __rv) & (__rs ^ __result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E04;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: add r1, sp, #0x14
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R13 + 20u;
            // Fragment: add r2, sp, #0x18
            ctx.R2 = ctx.R13 + 24u;
            // Fragment: movs r0, #0x2
            {
                uint __v = 2u;
                ctx.N = (int)__v < 0; ctx.Z = __v == 0;
                ctx.R0 = __v;
            }
            // Fragment: bl GetScriptVarScenario
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905937u;
            Funcs.GetScriptVarScenario(ctx);
            if (IsUnwinding && !TryResumeAt(134905936u)) return;
            // Fragment: add r4, sp, #0x1c
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R4 = ctx.R13 + 28u;
            // Fragment: ldr r1, [sp, #0x18]
            ctx.R1 = Loads.Word(ctx.R13 + 24, 235474441u);
            // Fragment: lsls r1, r1, #0x18
            ctx.R1 = ctx.R1 << 24;
            // Fragment: lsrs r1, r1, #0x18
            ctx.R1 = ctx.R1 >> 24;
            // Fragment: ldrb r2, [r6]
            ctx.R2 = Memory.Read8(ctx.R6, 4159633390u);
            // Fragment: adds r0, r4, #0x0
            {
                uint __rs = ctx.R4, __rv = 0u, __result = __rs + __rv;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __result < __rs; ctx.V = (((__rs ^ __result) & (__rv ^ __result)) & 0x80000000) != 0;
                ctx.R0 = __result;
            }
            // Fragment: bl sub_8096AF8
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134905953u;
            Funcs.sub_8096AF8(ctx);
            if (IsUnwinding && !TryResumeAt(134905952u)) return;
            // Fragment: ldrb r0, [r4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero byte at sp+28 skips the store, so the output keeps 137.
            ctx.R0 = Memory.Read8(ctx.R4, 3490172935u);
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8076;
            }
            // Fragment: movs r2, #0x0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 0u;
            // Fragment: ldrsh r0, [r7, r2]
            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 3506557185u);
            // Fragment: cmp r0, #0x1e
            ctx.Z = (ctx.R0 - 30u) == 0;
            // Slot id 30 takes the halfword at sp+30, and all others take the one at sp+32.
            if (ctx.Z)
            {
                // Fragment: ldrh r0, [r4, #0x2]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R0 = Loads.Halfword(ctx.R4 + 2u, 2292222112u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8074;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Fragment: ldrh r0, [r4, #0x4]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 4u, 553656576u);
            L_80A8074:
            // Fragment: strh r0, [r5]
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            L_80A8076:
            // Fragment: movs r1, #0x0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0u;
            // Fragment: ldrsh r0, [r5, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3489714176u);
            // Fragment: cmp r0, #0x0
            ctx.Z = ctx.R0 == 0;
            // A non-zero output returns -1 as it is, while a zero output marks the slot with -1
            // first.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A7E04;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This is the common rejection: the slot at r7 is set to -1 and the routine returns
            // -1.
            L_80A8080:
            // Fragment: movs r2, #0x1
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R2 = 1u;
            // Fragment: negs r2, r2
            ctx.R2 = 0u - ctx.R2;
            // Fragment: strh r2, [r7]
            ctx.R0 = ctx.R2;
            Memory.Write16(ctx.R7, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_80A7E04;
            // This is the fallback for ids outside 1 to 36 and for table slots that point here.
            // The field at +2 of the 12-byte entry is stored only if the output is still zero.
            // Either way, the r8 status is returned.
            L_80A808A:
            // Fragment: movs r1, #0x0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0u;
            // Fragment: ldrsh r0, [r5, r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3506557185u);
            // Fragment: cmp r0, #0x0
            {
                uint __rs = ctx.R0, __rv = 0u, __result = __rs - __rv;
                ctx.N = (int)__result < 0; ctx.Z = __result == 0;
                ctx.C = __rs >= __rv; ctx.V = (((__rs ^ __rv) & (__rs ^ __result)) & 0x80000000) != 0;
            }
            // Fragment: bne 0x80a8096
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_80A8096;
            }
            // Fragment: ldrh r0, [r4, #0x2]
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R4 + 2u, 1178617408u);
            // Stores the value and returns the r8 status rather than -1.
            L_80A8094:
            // Fragment: strh r0, [r5]
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            L_80A8096:
            // Fragment: mov r0, r8
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            L_80A8098:
            // Fragment: add sp, #0x24
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            ctx.R13 += 0x24;
            // Fragment: pop {r3}
            __sp = ctx.R13;
            ctx.R3 = Memory.Read32(__sp, 3169893616u);
            ctx.R13 = __sp + 4;
            // Fragment: mov r8, r3
            ctx.R8 = ctx.R3;
            // Fragment: pop {r4, r5, r6, r7}
            __sp = ctx.R13;
            ctx.R4 = Memory.Read32(__sp + 0, 1191724808u);
            ctx.R5 = Memory.Read32(__sp + 4, 1191724808u);
            ctx.R6 = Memory.Read32(__sp + 8, 1191724808u);
            ctx.R7 = Memory.Read32(__sp + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
            ctx.R13 = __sp + 16;
            // Fragment: pop {r1}
            __sp = ctx.R13;
            ctx.R1 = Memory.Read32(__sp, 3052451312u);
            ctx.R13 = __sp + 4;
            // Fragment: bx r1
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0);
            // A normal return pops the same address that r14 held at entry, with bit 0 cleared on
            // both sides. Only a different popped value is treated as an indirect jump.
            if ((jumpTarget & ~1u) != returnAddress)
            {
                // Subtracting the start first makes any address below the routine wrap to a huge
                // unsigned value. One compare therefore tests 0x80A7DDC up to, but not including,
                // 0x80A80A2. A target inside that body throws instead of jumping.
                if ((jumpTarget & ~1u) - 134905308u < 710u)
                    throw JumpError("sub_80A7DDC", 134906018u, jumpTarget);
                IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
