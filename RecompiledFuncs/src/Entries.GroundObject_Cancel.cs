/*
 * Exposes ground object and ground effect entry points on the static Funcs class, and each one
 * hands its RecompContext unchanged to the Patches member of the same name by calling Invoke. The
 * methods keep no state and do no work of their own, so every input and output travels through ctx
 * or through whatever the Patches member touches. No call order is enforced here, and any ordering
 * rule rests with the forwarded code. Because Funcs is partial, these method names share one class
 * with its other parts and must stay unique across them.
 */
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {

        /// <summary>
        /// Cancel and CancelBlank forward to two distinct Patches members, so altering one entry
        /// leaves the other unaffected, and nothing here routes one through the other.
        /// </summary>
        public static void GroundObject_Cancel(RecompContext ctx)
        {
            Patches.GroundObject_Cancel.Invoke(ctx);
        }

        public static void GroundObject_CancelBlank(RecompContext ctx)
        {
            Patches.GroundObject_CancelBlank.Invoke(ctx);
        }

        public static void GroundObject_Find(RecompContext ctx)
        {
            Patches.GroundObject_Find.Invoke(ctx);
        }

        public static void GroundObject_Add(RecompContext ctx)
        {
            Patches.GroundObject_Add.Invoke(ctx);
        }

        public static void GroundObject_Delete(RecompContext ctx)
        {
            Patches.GroundObject_Delete.Invoke(ctx);
        }

        /// <summary>
        /// Members with sub_ names are used as they stand. The Patches member name must match
        /// exactly, since each wrapper binds to it at compile time.
        /// </summary>
        public static void sub_80AC1B0(RecompContext ctx)
        {
            Patches.sub_80AC1B0.Invoke(ctx);
        }

        public static void sub_80AC1F4(RecompContext ctx)
        {
            Patches.sub_80AC1F4.Invoke(ctx);
        }

        /// <summary>
        /// GetAction, GetScript and GetFlags return void, so whatever they look up can reach the
        /// caller only through ctx or through side effects of the Patches call.
        /// </summary>
        public static void GroundObject_GetAction(RecompContext ctx)
        {
            Patches.GroundObject_GetAction.Invoke(ctx);
        }

        public static void GroundObject_GetScript(RecompContext ctx)
        {
            Patches.GroundObject_GetScript.Invoke(ctx);
        }

        public static void GroundObject_ExecuteScript(RecompContext ctx)
        {
            Patches.GroundObject_ExecuteScript.Invoke(ctx);
        }

        /// <summary>
        /// NotifyAll and CancelAll take nothing beyond ctx, so any choice of which objects they
        /// reach is made inside the forwarded code.
        /// </summary>
        public static void GroundObjectsNotifyAll(RecompContext ctx)
        {
            Patches.GroundObjectsNotifyAll.Invoke(ctx);
        }

        public static void GroundObjectsCancelAll(RecompContext ctx)
        {
            Patches.GroundObjectsCancelAll.Invoke(ctx);
        }

        public static void sub_80AC3C0(RecompContext ctx)
        {
            Patches.sub_80AC3C0.Invoke(ctx);
        }

        public static void GroundObject_GetFlags(RecompContext ctx)
        {
            Patches.GroundObject_GetFlags.Invoke(ctx);
        }

        public static void sub_80AC408(RecompContext ctx)
        {
            Patches.sub_80AC408.Invoke(ctx);
        }

        public static void sub_80AC448(RecompContext ctx)
        {
            Patches.sub_80AC448.Invoke(ctx);
        }

        public static void sub_80AC49C(RecompContext ctx)
        {
            Patches.sub_80AC49C.Invoke(ctx);
        }

        public static void sub_80AC4C8(RecompContext ctx)
        {
            Patches.sub_80AC4C8.Invoke(ctx);
        }

        public static void sub_80AC554(RecompContext ctx)
        {
            Patches.sub_80AC554.Invoke(ctx);
        }

        /// <summary>
        /// The collision and relative-move entries also return void, so a success or failure
        /// result, if any, has to be read back from ctx after the call.
        /// </summary>
        public static void GetObjectCollision_80AC5F4(RecompContext ctx)
        {
            Patches.GetObjectCollision_80AC5F4.Invoke(ctx);
        }

        public static void TryMoveObjectRelative_80AC6AC(RecompContext ctx)
        {
            Patches.TryMoveObjectRelative_80AC6AC.Invoke(ctx);
        }

        public static void TryMoveRelative_80AC720(RecompContext ctx)
        {
            Patches.TryMoveRelative_80AC720.Invoke(ctx);
        }

        /// <summary>
        /// The CallbackObject entries follow the same one-line pattern. Paired members such as
        /// GetFlags, SetFlags and ClearFlags are independent wrappers, so a value written through
        /// one is visible to another only if the forwarded code shares storage.
        /// </summary>
        public static void CallbackObjectGetIndex(RecompContext ctx)
        {
            Patches.CallbackObjectGetIndex.Invoke(ctx);
        }

        public static void CallbackObjectGetSize(RecompContext ctx)
        {
            Patches.CallbackObjectGetSize.Invoke(ctx);
        }

        public static void CallbackObjectSetHitboxPos(RecompContext ctx)
        {
            Patches.CallbackObjectSetHitboxPos.Invoke(ctx);
        }

        public static void CallbackObjectSetPositionBounds(RecompContext ctx)
        {
            Patches.CallbackObjectSetPositionBounds.Invoke(ctx);
        }

        public static void CallbackObjectGetHitboxCenter(RecompContext ctx)
        {
            Patches.CallbackObjectGetHitboxCenter.Invoke(ctx);
        }

        public static void CallbackObjectMoveReal(RecompContext ctx)
        {
            Patches.CallbackObjectMoveReal.Invoke(ctx);
        }

        public static void CallbackObjectGetPosHeightAndUnk(RecompContext ctx)
        {
            Patches.CallbackObjectGetPosHeightAndUnk.Invoke(ctx);
        }

        public static void CallbackObjectSetPosHeight(RecompContext ctx)
        {
            Patches.CallbackObjectSetPosHeight.Invoke(ctx);
        }

        public static void CallbackObjectGetDirection(RecompContext ctx)
        {
            Patches.CallbackObjectGetDirection.Invoke(ctx);
        }

        public static void CallbackObjectSetDirection(RecompContext ctx)
        {
            Patches.CallbackObjectSetDirection.Invoke(ctx);
        }

        public static void CallbackObjectSetEventIndex(RecompContext ctx)
        {
            Patches.CallbackObjectSetEventIndex.Invoke(ctx);
        }

        public static void CallbackObjectSetUnk_80AC998(RecompContext ctx)
        {
            Patches.CallbackObjectSetUnk_80AC998.Invoke(ctx);
        }

        public static void CallbackObjectSpriteRelatedCheck_80AC9B8(RecompContext ctx)
        {
            Patches.CallbackObjectSpriteRelatedCheck_80AC9B8.Invoke(ctx);
        }

        public static void CallbackObjectSpriteRelated_80AC9DC(RecompContext ctx)
        {
            Patches.CallbackObjectSpriteRelated_80AC9DC.Invoke(ctx);
        }

        public static void CallbackObjectGetFlags(RecompContext ctx)
        {
            Patches.CallbackObjectGetFlags.Invoke(ctx);
        }

        public static void CallbackObjectSetFlags(RecompContext ctx)
        {
            Patches.CallbackObjectSetFlags.Invoke(ctx);
        }

        public static void CallbackObjectClearFlags(RecompContext ctx)
        {
            Patches.CallbackObjectClearFlags.Invoke(ctx);
        }

        public static void CallbackObjectMoveRelative(RecompContext ctx)
        {
            Patches.CallbackObjectMoveRelative.Invoke(ctx);
        }

        /// <summary>
        /// GroundObject_Action adds no checks of its own, so any validation of ctx happens in the
        /// Patches member or not at all.
        /// </summary>
        public static void GroundObject_Action(RecompContext ctx)
        {
            Patches.GroundObject_Action.Invoke(ctx);
        }

        public static void sub_80ACAD4(RecompContext ctx)
        {
            Patches.sub_80ACAD4.Invoke(ctx);
        }

        /// <summary>
        /// AllocGroundEffects, DeleteGroundEffects and FreeGroundEffects are separate wrappers with
        /// no shared guard here, so calls made in any order, or repeated calls, pass straight
        /// through to Patches.
        /// </summary>
        public static void AllocGroundEffects(RecompContext ctx)
        {
            Patches.AllocGroundEffects.Invoke(ctx);
        }

        public static void DeleteGroundEffects(RecompContext ctx)
        {
            Patches.DeleteGroundEffects.Invoke(ctx);
        }

        public static void FreeGroundEffects(RecompContext ctx)
        {
            Patches.FreeGroundEffects.Invoke(ctx);
        }

        /// <summary>
        /// The GroundEffect entries from Select onward mirror the GroundObject Cancel, CancelBlank
        /// and Find names but forward to their own Patches members, so the two families share no
        /// code through this file.
        /// </summary>
        public static void GroundEffect_Select(RecompContext ctx)
        {
            Patches.GroundEffect_Select.Invoke(ctx);
        }

        public static void GroundEffect_Cancel(RecompContext ctx)
        {
            Patches.GroundEffect_Cancel.Invoke(ctx);
        }

        public static void GroundEffect_CancelBlank(RecompContext ctx)
        {
            Patches.GroundEffect_CancelBlank.Invoke(ctx);
        }

        /// <summary>
        /// None of these wrappers catches exceptions, so anything thrown by a Patches member
        /// propagates directly to the caller of the wrapper.
        /// </summary>
        public static void GroundEffect_Find(RecompContext ctx)
        {
            Patches.GroundEffect_Find.Invoke(ctx);
        }
    }
}
