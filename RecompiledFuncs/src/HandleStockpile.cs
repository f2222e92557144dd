using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void HandleStockpile(RecompContext ctx)
        {
            // The return address with its Thumb bit cleared. The final bx compares against it to
            // tell a normal return from a redirected one.
            uint __return_address = ctx.R14 & ~1u;
            // Fetch for 80787E4   push {r4-r6, lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // This is the routine's only event check. Cycles added after it pile up until the next
            // check made elsewhere.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push {r4-r6, lr} (pc=0x080787E4)
            Memory.Write32(ctx.R13 - 16, ctx.R4);
            Memory.Write32(ctx.R13 - 12, ctx.R5);
            Memory.Write32(ctx.R13 - 8, ctx.R6);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            // Takes back the cycles saved because the four stores are sequential, starting at the
            // lowest slot.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked(ctx.R13 - 16), 4);
            // Lowers the stack pointer by 16 bytes, one word per pushed register.
            unchecked {ctx.R13 = (uint)((int)ctx.R13 - (short)0x10);}
            // mov r6, r0 (pc=0x080787E6)
            ctx.R6 = ctx.R0;
            // mov r5, r1 (pc=0x080787E8)
            ctx.R5 = ctx.R1;
            // adds r0, r5, #0 (pc=0x080787EA)
            {uint _dn = ctx.R5;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // Fetch for 80787EC   bl EntityIsValid
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl EntityIsValid
            ctx.R14 = 0x080787F0 | 1;
            // The target (second argument, kept in r5) goes in r0. Only the low byte of the result
            // is tested, because the lsl #24 drops the upper 24 bits.
            Funcs.EntityIsValid(ctx);
            // If a callee started unwinding and this return address is not accepted for resuming,
            // leave at once so the unwind carries on upward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080787F0)) { return; }
            // Fetch for 80787F0   lsl r0, r0, #24
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24 (pc=0x080787F0)
            {uint _v = ctx.R0 << (sbyte)0x18;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R0 = _v;}
            // cmp r0, #0 (pc=0x080787F2)
            {uint _r0 = ctx.R0;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_r0 - _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r0 >= _i;ctx.V = (((_r0 ^ _i) & (_r0 ^ _r)) >> 31) != 0;}
            // Fetch for 80787F4   beq 0x08078852
            if (ctx.Z)
            {
                // The beq is taken when the low byte is zero. An invalid entity skips all work and
                // goes straight to the epilogue after this else block.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // This is the fall-through path for a valid entity. The block's closing brace
                // marks the beq target.
                Scheduler.Cycles += 2+CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // ldr r4, [r5, #0x70] (pc=0x080787F6)
            ctx.R4 = Loads.Word(ctx.R5 + (uint)(sbyte)(byte)0x70);
            // ldr r0, =0x0202DF98 (pc=0x080787F8)
            ctx.R0 = 0x0202DF98u;
            // adds r1, r5, #0 (pc=0x080787FA)
            {uint _dn = ctx.R5;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // movs r2, #0 (pc=0x080787FC)
            {uint _v = (uint)(sbyte)0x00;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R2 = _v;}
            // Fetch for 80787FE   bl SubstitutePlaceholderStringTags
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SubstitutePlaceholderStringTags
            ctx.R14 = 0x08078802 | 1;
            // Called with r0 = 0x0202DF98, r1 = target and r2 = 0, before the count is read or
            // changed.
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078802)) { return; }
            // Fetch for 8078802   movs r0, #137
            Scheduler.Cycles += 1+CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // movs r0, #137 (pc=0x08078802)
            {uint _v = (uint)(ushort)137;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R0 = _v;}
            // lsl r0, r0, #1 (pc=0x08078804)
            {uint _val = ctx.R0;int _sh = (int)(byte)0x01;uint _v = _sh >= 32 ? 0u : _val << _sh;uint _cout = _sh == 0 ? ctx.C ? 1u : 0u : _sh <= 32 && (_val >> (32 - _sh) & 1) != 0 ? 1u : 0u;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R0 = _v;ctx.C = _cout != 0;}
            // add r4, r4, r0 (pc=0x08078806)
            {uint _dn = ctx.R4;uint _r0 = ctx.R0;uint _v = unchecked(_dn + _r0);ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.C = _v < _dn;ctx.V = (((_dn ^ _v) & (_r0 ^ _v)) >> 31) != 0;ctx.R4 = _v;}
            // ldrb r0, [r4] (pc=0x08078808)
            ctx.R0 = Memory.Read8(ctx.R4);
            // cmp r0, #2 (pc=0x0807880A)
            {uint _r0 = ctx.R0;uint _i = (uint)(sbyte)0x02;uint _r = unchecked(_r0 - _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r0 >= _i;ctx.V = (((_r0 ^ _i) & (_r0 ^ _r)) >> 31) != 0;}
            // Fetch for 807880C   bhi 0x08078840
            if (ctx.C && !ctx.Z)
            {
                // The bhi is taken when the byte at info+274 (137 << 1 = 0x112) is above 2
                // unsigned. The count is left as is and the failure path after this else block
                // runs.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The count is 0, 1 or 2, so it goes up by one. The cap is therefore 3. For
                // example, 2 becomes 3, and a later call finding 3 takes the failure path.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // adds r0, #1 (pc=0x0807880E)
            {uint _dn = ctx.R0;uint _i = (uint)(sbyte)0x01;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // strb r0, [r4] (pc=0x08078810)
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            // movs r0, #1 (pc=0x08078812)
            {uint _v = (uint)(sbyte)0x01;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R0 = _v;}
            // Fetch for 8078814   bl sub_804178C_Async
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_804178C_Async
            ctx.R14 = 0x08078818 | 1;
            // Called with r0 = 1. r4 is callee-saved, so the count pointer survives this call and
            // the next one.
            Funcs.sub_804178C_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078818)) { return; }
            // Fetch for 8078818   adds r0, r5, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r5, #0 (pc=0x08078818)
            {uint _dn = ctx.R5;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // Fetch for 807881A   bl sub_8041D5C
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8041D5C
            ctx.R14 = 0x0807881E | 1;
            // Called with the target in r0.
            Funcs.sub_8041D5C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807881E)) { return; }
            // Fetch for 807881E   ldr r1, =0x0202DE30
            Scheduler.Cycles += 4+CPUTiming.ROMFetch(5, 2, 1, 4, 1);
            // ldr r1, =0x0202DE30 (pc=0x0807881E)
            ctx.R1 = 0x0202DE30u;
            // ldrb r0, [r4] (pc=0x08078820)
            ctx.R0 = Memory.Read8(ctx.R4);
            // str r0, [r1] (pc=0x08078822)
            Memory.Write32(ctx.R1, ctx.R0);
            // ldr r0, =0x080FBA38 (pc=0x08078824)
            ctx.R0 = 0x080FBA38u;
            // ldr r2, [r0] (pc=0x08078826)
            ctx.R2 = Loads.Word(ctx.R0);
            // mov r0, r6 (pc=0x08078828)
            ctx.R0 = ctx.R6;
            // adds r1, r5, #0 (pc=0x0807882A)
            {uint _dn = ctx.R5;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // Fetch for 807882C   bl TryDisplayDungeonLoggableMessage3_Async
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TryDisplayDungeonLoggableMessage3_Async
            ctx.R14 = 0x08078830 | 1;
            // The success message. The pointer is loaded from 0x080FBA38, r0 is the first argument
            // (saved in r6) and r1 is the target. Just before this, the new count is re-read and
            // stored as a full 32-bit word at 0x0202DE30.
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078830)) { return; }
            // Fetch for 8078830   b 0x0807884C
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Fetch for 807884C   adds r0, r5, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This skips the failure message. Both paths meet at L807884C. The cycles for the
            // taken b and the fetch at its target are already counted above.
            goto L807884C;
            } // 08078840
            // Fetch for 8078840   ldr r0, =0x080FBA60
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // ldr r0, =0x080FBA60 (pc=0x08078840)
            ctx.R0 = 0x080FBA60u;
            // ldr r2, [r0] (pc=0x08078842)
            ctx.R2 = Loads.Word(ctx.R0);
            // mov r0, r6 (pc=0x08078844)
            ctx.R0 = ctx.R6;
            // adds r1, r5, #0 (pc=0x08078846)
            {uint _dn = ctx.R5;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // Fetch for 8078848   bl TryDisplayDungeonLoggableMessage3_Async
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TryDisplayDungeonLoggableMessage3_Async
            ctx.R14 = 0x0807884C | 1;
            // The failure message. The pointer comes from 0x080FBA60 and the stored count is
            // unchanged.
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807884C)) { return; }
// Both outcomes update the target's status icons. Only the invalid-entity case skips this.
L807884C:
            // Fetch for 807884C   adds r0, r5, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r5, #0 (pc=0x0807884C)
            {uint _dn = ctx.R5;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // Fetch for 807884E   bl UpdateStatusIconFlags
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl UpdateStatusIconFlags
            ctx.R14 = 0x08078852 | 1;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078852)) { return; }
            } // 08078852
            // The epilogue cost. It is reached from both message paths and from the invalid-entity
            // branch.
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4-r6} (pc=0x08078852)
            ctx.R4 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x00);
            ctx.R5 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x04);
            ctx.R6 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x08);
            // Takes back the cycles saved because the three loads are sequential.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + (uint)(sbyte)(byte)0x00, 3);
            ctx.R13 += (uint)(sbyte)(byte)0x0C;
            // pop {r0} (pc=0x08078854)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x00), (ctx.R0 & 1) != 0);
            // After this the stack pointer is back at its value on entry. r0 holds the saved lr,
            // not a return value.
            ctx.R13 += (uint)(sbyte)(byte)0x04;
            // bx r0 (pc=0x08078856)
            if ((ctx.R0 & ~1u) != __return_address) {
                // A target inside this routine's body, past its entry, cannot be resumed in the
                // middle of a C# method, so it is treated as an error.
                if ((ctx.R0 & ~1u) >= 0x080787E6 && (ctx.R0 & ~1u) <= 0x0807885B) { throw Recomp.JumpError("HandleStockpile", 0x08078856, ctx.R0); }
                // Any other address that differs from the entry lr is dispatched as an indirect
                // jump instead of a plain return.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        public static void InvisibleStatusTarget(RecompContext ctx)
        {
            // The return address with its Thumb bit cleared. The final bx compares against it.
            uint __return_address = ctx.R14 & ~1u;
            // Fetch for 807885C   push {r4-r7, lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // This is the routine's only event check.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // push {r4-r7, lr} (pc=0x0807885C)
            Memory.Write32(ctx.R13 - 20, ctx.R4);
            Memory.Write32(ctx.R13 - 16, ctx.R5);
            Memory.Write32(ctx.R13 - 12, ctx.R6);
            Memory.Write32(ctx.R13 - 8, ctx.R7);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(unchecked(ctx.R13 - 20), 5);
            // Lowers the stack pointer by 20 bytes, one word per pushed register.
            unchecked {ctx.R13 = (uint)((int)ctx.R13 - (sbyte)0x14);}
            // mov r6, r0 (pc=0x0807885E)
            ctx.R6 = ctx.R0;
            // mov r4, r1 (pc=0x08078860)
            ctx.R4 = ctx.R1;
            // adds r0, r4, #0 (pc=0x08078862)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // Fetch for 8078864   bl EntityIsValid
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl EntityIsValid
            ctx.R14 = 0x08078868 | 1;
            // The target (second argument, kept in r4) goes in r0. Only the low byte of the result
            // is tested.
            Funcs.EntityIsValid(ctx);
            // Leave at once if unwinding and this return address is not accepted for resuming.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078868)) { return; }
            // Fetch for 8078868   lsl r0, r0, #24
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0, r0, #24 (pc=0x08078868)
            {uint _v = ctx.R0 << (sbyte)0x18;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R0 = _v;}
            // cmp r0, #0 (pc=0x0807886A)
            {uint _r0 = ctx.R0;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_r0 - _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r0 >= _i;ctx.V = (((_r0 ^ _i) & (_r0 ^ _r)) >> 31) != 0;}
            // Fetch for 807886C   beq 0x080788DE
            if (ctx.Z)
            {
                // The beq is taken when the low byte is zero, so an invalid entity goes straight
                // to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The valid path. r7 keeps the info pointer (the word at target+0x70) for the
                // later +0xE5 store. r5 points at the byte at info+0xE4.
                Scheduler.Cycles += 2+CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // ldr r0, [r4, #0x70] (pc=0x0807886E)
            ctx.R0 = Loads.Word(ctx.R4 + (uint)(sbyte)(byte)0x70);
            // mov r7, r0 (pc=0x08078870)
            ctx.R7 = ctx.R0;
            // mov r5, r7 (pc=0x08078872)
            ctx.R5 = ctx.R7;
            // add r5, #0xe4 (pc=0x08078874)
            ctx.R5 += 0xE4u;
            // ldrb r0, [r5] (pc=0x08078876)
            ctx.R0 = Memory.Read8(ctx.R5);
            // cmp r0, #2 (pc=0x08078878)
            {uint _r0 = ctx.R0;uint _i = (uint)(sbyte)0x02;uint _r = unchecked(_r0 - _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r0 >= _i;ctx.V = (((_r0 ^ _i) & (_r0 ^ _r)) >> 31) != 0;}
            // Fetch for 807887A   bne 0x08078884
            if (!ctx.Z)
            {
                // The byte is not 2, so the transform-end call is skipped.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The byte is 2, so the transform-end message runs first, before tag substitution
                // and before the byte is re-read.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r6 (pc=0x0807887C)
            ctx.R0 = ctx.R6;
            // adds r1, r4, #0 (pc=0x0807887E)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // Fetch for 8078880   bl SendTransformEndMessage
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SendTransformEndMessage
            ctx.R14 = 0x08078884 | 1;
            // Called with r0 = first argument (r6) and r1 = target.
            Funcs.SendTransformEndMessage(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08078884)) { return; }
            } // pc=0x08078884
            // Fetch for 8078884   ldr r0, =0x0202DF98
            Scheduler.Cycles += 1+CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // ldr r0, =0x0202DF98 (pc=0x08078884)
            ctx.R0 = 0x0202DF98u;
            // adds r1, r4, #0 (pc=0x08078886)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // movs r2, #0 (pc=0x08078888)
            {uint _v = (uint)(sbyte)0x00;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R2 = _v;}
            // Fetch for 807888A   bl SubstitutePlaceholderStringTags
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SubstitutePlaceholderStringTags
            ctx.R14 = 0x0807888E | 1;
            // Called with r0 = 0x0202DF98, r1 = target and r2 = 0. The byte at +0xE4 is read again
            // after this, since the calls above may have changed it. r5 is callee-saved, so the
            // pointer still holds.
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807888E)) { return; }
            // Fetch for 807888E   ldrb r0, [r5]
            Scheduler.Cycles += 1+CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldrb r0, [r5] (pc=0x0807888E)
            ctx.R0 = Memory.Read8(ctx.R5);
            // cmp r0, #1 (pc=0x08078890)
            {uint _r0 = ctx.R0;uint _i = (uint)(sbyte)0x01;uint _r = unchecked(_r0 - _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r0 >= _i;ctx.V = (((_r0 ^ _i) & (_r0 ^ _r)) >> 31) != 0;}
            // Fetch for 8078892   beq 0x080788CC
            if (ctx.Z)
            {
                // The byte already equals 1. No turn count is set, and the other message after
                // this else block is shown.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The byte is not 1, so it is set to 1, and a value of 2 found above is replaced.
                Scheduler.Cycles += 1+CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            // mov r0, #1 (pc=0x08078894)
            {uint _v = (uint)(sbyte)0x01;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R0 = _v;}
            // strb r0, [r5] (pc=0x08078896)
            Memory.Write8(ctx.R5, (byte)ctx.R0);
            // ldr r1, =0x080F4EE4 (pc=0x08078898)
            ctx.R1 = 0x080F4EE4u;
            // adds r0, r4, #0 (pc=0x0807889A)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // movs r2, #0 (pc=0x0807889C)
            {uint _v = (uint)(sbyte)0x00;ctx.N = (int)_v < 0;ctx.Z = _v == 0;ctx.R2 = _v;}
            // Fetch for 807889E   bl CalculateStatusTurns
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CalculateStatusTurns
            ctx.R14 = 0x080788A2 | 1;
            // Called with r0 = target, r1 = 0x080F4EE4 and r2 = 0. The result plus one is stored
            // as a byte at info+0xE5. For example, 5 stores 6. Only the low 8 bits are kept, so
            // 255 stores 0.
            Funcs.CalculateStatusTurns(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080788A2)) { return; }
            // Fetch for 80788A2   add r0, #1
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // add r0, #1 (pc=0x080788A2)
            {uint _dn = ctx.R0;uint _i = (uint)(sbyte)0x01;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // mov r1, r7 (pc=0x080788A4)
            ctx.R1 = ctx.R7;
            // add r1, #0xe5 (pc=0x080788A6)
            ctx.R1 += 0xE5u;
            // strb r0, [r1] (pc=0x080788A8)
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // adds r0, r4, #0 (pc=0x080788AA)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // Fetch for 80788AC   bl sub_8041D84
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8041D84
            ctx.R14 = 0x080788B0 | 1;
            // Called with the target in r0 after the turn byte is written.
            Funcs.sub_8041D84(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080788B0)) { return; }
            // Fetch for 80788B0   ldr r0, =0x080FBA80
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // ldr r0, =0x080FBA80 (pc=0x080788B0)
            ctx.R0 = 0x080FBA80u;
            // ldr r2, [r0] (pc=0x080788B2)
            ctx.R2 = Loads.Word(ctx.R0);
            // mov r0, r6 (pc=0x080788B4)
            ctx.R0 = ctx.R6;
            // adds r1, r4, #0 (pc=0x080788B6)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // Fetch for 80788B8   bl TryDisplayDungeonLoggableMessage3_Async
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TryDisplayDungeonLoggableMessage3_Async
            ctx.R14 = 0x080788BC | 1;
            // The message whose pointer is loaded from 0x080FBA80, with r0 = first argument and r1
            // = target.
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080788BC)) { return; }
            // Fetch for 80788BC   b 0x080788D8
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Fetch for 80788D8   adds r0, r4, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This skips the other message. Both paths meet at L80788D8.
            goto L80788D8;
            } // 080788CC
            // Fetch for 80788CC   ldr r0, =0x080FBAA0
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // ldr r0, =0x080FBAA0 (pc=0x080788CC)
            ctx.R0 = 0x080FBAA0u;
            // ldr r2, [r0] (pc=0x080788CE)
            ctx.R2 = Loads.Word(ctx.R0);
            // mov r0, r6 (pc=0x080788D0)
            ctx.R0 = ctx.R6;
            // adds r1, r4, #0 (pc=0x080788D2)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R1 = _r;}
            // Fetch for 80788D4   bl TryDisplayDungeonLoggableMessage3_Async
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl TryDisplayDungeonLoggableMessage3_Async
            ctx.R14 = 0x080788D8 | 1;
            // The message whose pointer is loaded from 0x080FBAA0. The byte at +0xE4 and the turn
            // byte are left untouched.
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080788D8)) { return; }
// Both outcomes update the target's status icons.
L80788D8:
            // Fetch for 80788D8   adds r0, r4, #0
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r4, #0 (pc=0x080788D8)
            {uint _dn = ctx.R4;uint _i = (uint)(sbyte)0x00;uint _r = unchecked(_dn + _i);ctx.N = (int)_r < 0;ctx.Z = _r == 0;ctx.C = _r < _dn;ctx.V = (((_dn ^ _r) & (_i ^ _r)) >> 31) != 0;ctx.R0 = _r;}
            // Fetch for 80788DA   bl UpdateStatusIconFlags
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl UpdateStatusIconFlags
            ctx.R14 = 0x080788DE | 1;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080788DE)) { return; }
            } // 080788DE
            // The epilogue cost. It is also reached from the invalid-entity branch.
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4-r7} (pc=0x080788DE)
            ctx.R4 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x00);
            ctx.R5 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x04);
            ctx.R6 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x08);
            ctx.R7 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x0C);
            // Takes back the cycles saved because the four loads are sequential.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + (uint)(sbyte)(byte)0x00, 4);
            ctx.R13 += (uint)(sbyte)(byte)0x10;
            // pop {r0} (pc=0x080788E0)
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0 = Memory.Read32(ctx.R13 + (uint)(sbyte)(byte)0x00), (ctx.R0 & 1) != 0);
            ctx.R13 += (uint)(sbyte)(byte)0x04;
            // bx r0 (pc=0x080788E2)
            if ((ctx.R0 & ~1u) != __return_address) {
                // A target inside this routine's body, past its entry, cannot be resumed in the
                // middle of a C# method.
                if ((ctx.R0 & ~1u) >= 0x0807885E && (ctx.R0 & ~1u) <= 0x080788E7) { throw Recomp.JumpError("InvisibleStatusTarget", 0x080788E2, ctx.R0); }
                // Any other address that differs from the entry lr is dispatched as an indirect
                // jump.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
