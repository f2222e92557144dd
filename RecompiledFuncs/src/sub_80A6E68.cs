/*
 * Three routines work on one shared RecompContext (registers and flags), emulated memory and
 * Scheduler.Cycles. Each block carries out the instruction named in the comment above it and
 * charges cycles for it. Each routine saves lr on the emulated stack and calls other Funcs
 * routines in a fixed order. It returns by popping the saved lr into r0 and branching to it. After
 * each call, an unwind in progress ends the routine early unless it can resume at the instruction
 * after that call.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_80A6E68(RecompContext ctx) {
            // Bit 0, the Thumb marker, is cleared so the closing bx can compare its target with
            // this value; a match means a plain C# return rather than an indirect dispatch.
            uint funcReturn = ctx.R14 & ~1u;
            // 80a6e68	push {lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are handled only here at entry, before the push, once the
            // cycle count reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint _sp=(ctx.R13-4);Memory.Write32(_sp,ctx.R14);ctx.R13=_sp;}
            // 80a6e6a	movs r0, #0
            ctx.R0 = 0;
            // movs sets flags from the result, so after loading zero N is false and Z is true.
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6e6c	bl ResetSprites
            ctx.R14 = 0x80a6e71u;
            // lr is the next instruction's address with bit 0 set, and ResetSprites is entered
            // with r0 = 0.
            Funcs.ResetSprites(ctx);

            // While unwinding, the routine carries on only if TryResumeAt accepts the address of
            // the next instruction; otherwise it returns at once and skips the rest, including the
            // pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6e70u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // 80a6e70	movs r0, #0
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6e72	bl nullsub_10
            ctx.R14 = 0x80a6e77u;
            Funcs.nullsub_10(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6e76u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // These are two separate fetch charges: the tail of the previous call's timing and the
            // fetch for the next bl.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 80a6e76	bl sub_800E970
            ctx.R14 = 0x80a6e7bu;
            Funcs.sub_800E970(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6e7au)) return;
            // 80a6e7a	pop {r0}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {uint _sp=ctx.R13;
            // The word pushed at entry, the caller's lr, is popped into r0 rather than pc, so the
            // return goes through the bx below.
            ctx.R0 = Memory.Read32(_sp+0, 0u);
            ctx.R13=_sp+4;}

            // 80a6e7c	bx r0
            uint funcTarget = ctx.R0;
            // JumpCycles is told whether the target keeps Thumb state, taken from bit 0 of the
            // target.
            Scheduler.Cycles += CPUTiming.JumpCycles(funcTarget, (funcTarget & 1) != 0);
            if ((funcTarget & ~1u) != (funcReturn)) {
                // A target inside this routine's own body (0x80a6e6a up to 0x80a6e7d) cannot be
                // reached through a C# call, so it throws. For example, a popped 0x80a6e71 masks
                // to 0x80a6e70 and throws; any other outside address goes to IndirectJump.
                if ((funcTarget & ~1u) >= 0x80a6e6aUL && (funcTarget & ~1u) < 0x80a6e7eUL) {
                    throw Recomp.JumpError("sub_80A6E68", 0x80a6e7cu, funcTarget);
                }
                Recomp.IndirectJump(ctx, funcTarget);
            }
        }
    
        /// <summary>
        /// Frame is 12 bytes: r4 and lr pushed, then a 4-byte scratch slot reserved; the epilogue
        /// undoes these in reverse order.
        /// </summary>
        public static void sub_80A6E80(RecompContext ctx) {
            uint funcReturn = ctx.R14 & ~1u;
            // 80a6e80	push {r4, lr}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint _sp=(ctx.R13-8);Memory.Write32(_sp+0,ctx.R4);Memory.Write32(_sp+4,ctx.R14);Scheduler.Cycles-=CPUTiming.SequentialSaving(_sp,2);ctx.R13=_sp;}
            // 80a6e82	sub sp, #4
            ctx.R13 = ctx.R13 - 4;
            // 80a6e84	ldr r4, [pc, #208]
            ctx.R4 = 33791448;
            // 80a6e86	adds r0, r4, #0
            {uint _alpha=ctx.R4,_beta=0,_res=_alpha+_beta;ctx.N=(int)_res<0;ctx.Z=_res==0;ctx.C=_res<_alpha;ctx.V=(int)((_alpha^_res)&(_beta^_res))<0;ctx.R0=_res;}
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6e88	bl sub_809D248
            ctx.R14 = 0x80a6e8du;
            // r0 and r4 both hold the constant address, and the later code relies on r4 still
            // holding it after each call.
            Funcs.sub_809D248(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6e8cu)) return;
            // 80a6e8c	lsls r0, r0, #24
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only whether the low byte of the returned r0 is zero reaches the branch. For
            // example, 0x100 shifts to 0 and takes the store path, while 0x1FF leaves a nonzero
            // value and skips it.
            ctx.R0 = ctx.R0 << 24;
            // 80a6e8e	asrs r0, r0, #24
            ctx.R0 = ctx.R0 >> 24;
            // 80a6e90	cmp r0, #0
            {uint _alpha=ctx.R0,_beta=0,_res=_alpha-_beta;ctx.N=(int)_res<0;ctx.Z=_res==0;ctx.C=_alpha>=_beta;ctx.V=(int)((_alpha^_beta)&(_alpha^_res))<0;}
            // 80a6e92	bne #0x80a6e98
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // The zero branch writes r0, which is 0 here, into both words at r4 and r4+4.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                // 80a6e94	str r0, [r4]
                Memory.Write32(ctx.R4+0,ctx.R0);
                // 80a6e96	str r0, [r4, #4]
                Memory.Write32(ctx.R4+4,ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6e98	bl sub_80ABA7C
            ctx.R14 = 0x80a6e9du;
            Funcs.sub_80ABA7C(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6e9cu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6e9c	bl sub_80ACAD4
            ctx.R14 = 0x80a6ea1u;
            Funcs.sub_80ACAD4(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6ea0u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6ea0	bl sub_80AD7AC
            ctx.R14 = 0x80a6ea5u;
            Funcs.sub_80AD7AC(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6ea4u)) return;
            // 80a6ea4	ldrh r1, [r4, #4]
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            // The halfword at r4+4 becomes the upper half and the halfword at r4 the lower half of
            // one word. For example, 0x0034 and 0x0012 give 0x00340012.
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4+4,2283833376u);
            // 80a6ea6	lsls r1, r1, #16
            {uint _val=ctx.R1;ctx.C=(ctx.R1&(1u<<(32-16)))!=0;ctx.R1=((uint)((int)_val<<16));}
            // 80a6ea8	ldrh r0, [r4]
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4,2415955968u);
            // 80a6eaa	orrs r0, r1
            {uint _val=ctx.R0|ctx.R1;ctx.N=(int)_val<0;ctx.Z=_val==0;ctx.R0=_val;}
            // 80a6eac	str r0, [sp]
            Memory.Write32(ctx.R13+0,ctx.R0);
            // 80a6eae	mov r0, sp
            ctx.R0 = ctx.R13;
            // The combined word sits in the scratch slot at sp, and sub_800E90C receives a pointer
            // to it in r0 rather than the value.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6eb0	bl sub_800E90C
            ctx.R14 = 0x80a6eb5u;
            Funcs.sub_800E90C(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6eb4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        
            // 80a6eb4	bl sub_8005180
            ctx.R14 = 0x80a6eb9u;
            Funcs.sub_8005180(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6eb8u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 80a6eb8	bl nullsub_12
            ctx.R14 = 0x80a6ebdu;
            Funcs.nullsub_12(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a6ebcu)) return;
            // 80a6ebc	add sp, #4
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The scratch slot is released first, so the next two pops read the saved r4 and then
            // the saved lr.
            ctx.R13 = ctx.R13 + 4;
            // 80a6ebe	pop {r4}
            {uint _sp=ctx.R13;ctx.R4=Memory.Read32(_sp+0,1191200512u);ctx.R13=_sp+4;}
            // 80a6ec0	pop {r0}
            {uint _sp=ctx.R13;ctx.R0=Memory.Read32(_sp+0,2648219096u);ctx.R13=_sp+4;}
            // 80a6ec2	bx r0
            uint funcTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(funcTarget, (funcTarget & 1) != 0);
            if ((funcTarget & ~1u) != (funcReturn)) {
                // Targets from 0x80a6e82 up to 0x80a6ec7 lie inside this routine and are rejected
                // in the same way as in sub_80A6E68.
                if ((funcTarget & ~1u) >= 0x80a6e82UL && (funcTarget & ~1u) < 0x80a6ec8UL) {
                    throw Recomp.JumpError("sub_80A6E80", 0x80a6ec2u, funcTarget);
                }
                Recomp.IndirectJump(ctx, funcTarget);
            }
        }
    
        /// <summary>
        /// r0 points to a structure, kept in r2 because r0 is reused for addresses, and r1 carries
        /// a candidate value. If the signed halfword at +0x52 is positive, r1 is raised to at least
        /// the signed halfword at +0x48. That result is stored at +0x66 only when it differs from
        /// the halfword at +0x64.
        /// </summary>
        public static void sub_80A6EC8(RecompContext ctx) {
            uint funcReturn = ctx.R14 & ~1u;
            // 80a6ec8	push {lr}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {uint _sp=(ctx.R13-4);Memory.Write32(_sp,ctx.R14);ctx.R13=_sp;}
            // 80a6eca	mov r2, r0
            ctx.R2 = ctx.R0;
            // 80a6ecc	adds r0, #0x52
            ctx.R0 = ctx.R0 + 82;
            // 80a6ece	movs r3, #0
            ctx.R3 = 0;
            // 80a6ed0	ldrsh r0, [r0, r3]
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0+ctx.R3,3708804367u);
            // 80a6ed2	cmp r0, #0
            {uint _alpha=ctx.R0,_beta=0,_res=_alpha-_beta;ctx.N=(int)_res<0;ctx.Z=_res==0;ctx.C=_alpha>=_beta;ctx.V=(int)((_alpha^_beta)&(_alpha^_res))<0;}
            // 80a6ed4	ble #0x80a6ef6
            if (ctx.Z || ctx.N != ctx.V) {
                // ble uses signed flags: a halfword of -3 sign-extends to 0xFFFFFFFD, so N is set
                // and V clear, and the routine goes straight to the return.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // 80a6ed6	mov r0, r2
                ctx.R0 = ctx.R2;
                // 80a6ed8	adds r0, #0x48
                ctx.R0 = ctx.R0 + 72;
                // 80a6eda	movs r3, #0
                ctx.R3 = 0;
                // 80a6edc	ldrsh r0, [r0, r3]
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0+ctx.R3,3691043840u);
                // 80a6ede	cmp r1, r0
                {uint _alpha=ctx.R1,_beta=ctx.R0,_res=_alpha-_beta;ctx.N=(int)_res<0;ctx.Z=_res==0;ctx.V=(int)((_alpha^_beta)&(_alpha^_res))<0;}
                // 80a6ee0	bgt #0x80a6ee4
                if (!ctx.Z && ctx.N == ctx.V) {
                    // bgt keeps r1 when it is greater than the +0x48 value in a signed comparison.
                    // For example, r1 = 15 against 10 stays 15, while r1 = 5 falls through and
                    // becomes 10.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // 80a6ee2	mov r1, r0
                    ctx.R1 = ctx.R0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // 80a6ee4	mov r0, r2
                ctx.R0 = ctx.R2;
                // 80a6ee6	adds r0, #0x64
                ctx.R0 = ctx.R0 + 100;
                // 80a6ee8	movs r3, #0
                ctx.R3 = 0;
                // 80a6eea	ldrsh r0, [r0, r3]
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0+ctx.R3,3489845250u);
                // 80a6eec	cmp r0, r1
                {uint _alpha=ctx.R0,_beta=ctx.R1,_res=_alpha-_beta;ctx.N=(int)_res<0;ctx.Z=_res==0;ctx.C=_alpha>=_beta;ctx.V=(int)((_alpha^_beta)&(_alpha^_res))<0;}
                // 80a6eee	beq #0x80a6ef6
                if (ctx.Z) {
                    // When +0x64 already equals r1 as a full 32-bit signed value, the store is
                    // skipped.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Only the low 16 bits of r1 are written to +0x66.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                    // 80a6ef0	mov r0, r2
                    ctx.R0 = ctx.R2;
                    // 80a6ef2	adds r0, #0x66
                    {uint _alpha=ctx.R0,_beta=102,_res=_alpha+_beta;ctx.N=(int)_res<0;ctx.Z=_res==0;ctx.C=_res<_alpha;ctx.V=(int)((_alpha^_res)&(_beta^_res))<0;ctx.R0=_res;}
                    // 80a6ef4	strh r1, [r0]
                    Memory.Write16(ctx.R0,(ushort)ctx.R1);
                }
            }
        
            // Every path, including both early exits, joins here to pop the single word that was
            // pushed.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // 80a6ef6	pop {r0}
            {uint _sp=ctx.R13;ctx.R0=Memory.Read32(_sp+0,0u);ctx.R13=_sp+4;}
            // 80a6ef8	bx r0
            uint funcTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(funcTarget, (funcTarget & 1) != 0);
            if ((funcTarget & ~1u) != (funcReturn)) {
                // This routine's own body spans 0x80a6eca up to 0x80a6ef9, and a return address
                // inside it throws instead of being dispatched.
                if ((funcTarget & ~1u) >= 0x80a6ecaUL && (funcTarget & ~1u) < 0x80a6efaUL) {
                    throw Recomp.JumpError("sub_80A6EC8", 0x80a6ef8u, funcTarget);
                }
                Recomp.IndirectJump(ctx, funcTarget);
            }
        }
    }
}
