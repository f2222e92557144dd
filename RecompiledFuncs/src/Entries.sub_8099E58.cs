/*
 * Gives each routine in this group a public static entry point on Funcs that takes a RecompContext
 * and passes it, unchanged, to the same-named member of Funcs.Patches through Invoke. Control runs
 * from the caller into the wrapper, on to the Patches member, and straight back. Every wrapper
 * returns void and adds no logic of its own. So all inputs and outputs travel through the shared
 * ctx object or through whatever state the targets touch. No wrapper checks or alters ctx, catches
 * exceptions, keeps state or orders calls, so those rules belong entirely to the Patches targets
 * and their callers.
 */
namespace RecompiledFuncs;
using LibRecomp;
using static RecompiledFuncs.Funcs;

public static partial class Funcs {
    // Each forwards the RecompContext to the corresponding function in Funcs.Patches.

    public static void sub_8099E58(RecompContext ctx) {
        Funcs.Patches.sub_8099E58.Invoke(ctx);
    }

    public static void sub_8099E80(RecompContext ctx) {
        Funcs.Patches.sub_8099E80.Invoke(ctx);
    }

    /// <summary>
    /// Nothing here records whether TextboxInit has already run or whether TextboxFree was called.
    /// Calls in any order are simply forwarded, so any required pairing must be kept by the targets
    /// and the callers.
    /// </summary>
    public static void TextboxInit(RecompContext ctx) {
        Funcs.Patches.TextboxInit.Invoke(ctx);
    }

    /// <summary>
    /// The wrapper keeps no handle or flag. A second call goes through exactly like the first, with
    /// the same ctx reaching the target.
    /// </summary>
    public static void TextboxFree(RecompContext ctx) {
        Funcs.Patches.TextboxFree.Invoke(ctx);
    }

    public static void TextboxResetAll(RecompContext ctx) {
        Funcs.Patches.TextboxResetAll.Invoke(ctx);
    }

    /// <summary>
    /// The type to set is not a parameter of this method. Whatever selects it must already be in
    /// ctx before the call, since ctx is the only thing passed along.
    /// </summary>
    public static void SetTextboxType(RecompContext ctx) {
        Funcs.Patches.SetTextboxType.Invoke(ctx);
    }

    public static void sub_809A6E4(RecompContext ctx) {
        Funcs.Patches.sub_809A6E4.Invoke(ctx);
    }

    public static void sub_809A6F8(RecompContext ctx) {
        Funcs.Patches.sub_809A6F8.Invoke(ctx);
    }

    public static void sub_809A70C(RecompContext ctx) {
        Funcs.Patches.sub_809A70C.Invoke(ctx);
    }

    /// <summary>
    /// The wrapper does not short-circuit this entry. The call still reaches
    /// Funcs.Patches.nullsub_209, costing one member access and one Invoke.
    /// </summary>
    public static void nullsub_209(RecompContext ctx) {
        Funcs.Patches.nullsub_209.Invoke(ctx);
    }

    /// <summary>
    /// No value is validated here. Whatever ctx holds for this setter, and for
    /// SetAutoPressTextboxMidEndMsgFrames below, reaches the target unchanged, including zero or
    /// out-of-range numbers.
    /// </summary>
    public static void SetAutoPressTextboxFrames(RecompContext ctx) {
        Funcs.Patches.SetAutoPressTextboxFrames.Invoke(ctx);
    }

    public static void SetAutoPressTextboxMidEndMsgFrames(RecompContext ctx) {
        Funcs.Patches.SetAutoPressTextboxMidEndMsgFrames.Invoke(ctx);
    }

    /// <summary>
    /// Despite the Is prefix, the method returns void. A caller that wants the answer must read it
    /// from ctx after the call, because nothing comes back on the C# side.
    /// </summary>
    public static void IsTextboxOpen_809A750(RecompContext ctx) {
        Funcs.Patches.IsTextboxOpen_809A750.Invoke(ctx);
    }

    public static void sub_809A768(RecompContext ctx) {
        Funcs.Patches.sub_809A768.Invoke(ctx);
    }

    /// <summary>
    /// ScriptClearTextbox and ScriptClearTextbox2 forward to separate Patches members. Neither
    /// calls the other here, so a change to one target leaves the other untouched.
    /// </summary>
    public static void ScriptClearTextbox(RecompContext ctx) {
        Funcs.Patches.ScriptClearTextbox.Invoke(ctx);
    }

    public static void ScriptClearTextbox2(RecompContext ctx) {
        Funcs.Patches.ScriptClearTextbox2.Invoke(ctx);
    }

    /// <summary>
    /// This all-portraits entry does not loop over ResetTextboxPortrait in this layer. Each wrapper
    /// forwards a single call, and any iteration happens inside the target.
    /// </summary>
    public static void ResetAllTextboxPortraits(RecompContext ctx) {
        Funcs.Patches.ResetAllTextboxPortraits.Invoke(ctx);
    }

    public static void ResetTextboxPortrait(RecompContext ctx) {
        Funcs.Patches.ResetTextboxPortrait.Invoke(ctx);
    }

    public static void sub_809A8B8(RecompContext ctx) {
        Funcs.Patches.sub_809A8B8.Invoke(ctx);
    }

    public static void sub_809AB4C(RecompContext ctx) {
        Funcs.Patches.sub_809AB4C.Invoke(ctx);
    }

    public static void sub_809ABB4(RecompContext ctx) {
        Funcs.Patches.sub_809ABB4.Invoke(ctx);
    }

    public static void sub_809AC18(RecompContext ctx) {
        Funcs.Patches.sub_809AC18.Invoke(ctx);
    }

    /// <summary>
    /// The portrait info and position delta for these two setters arrive only through ctx. The
    /// wrappers take no separate arguments and check no ranges.
    /// </summary>
    public static void ScriptSetPortraitInfo(RecompContext ctx) {
        Funcs.Patches.ScriptSetPortraitInfo.Invoke(ctx);
    }

    public static void ScriptSetPortraitPosDelta(RecompContext ctx) {
        Funcs.Patches.ScriptSetPortraitPosDelta.Invoke(ctx);
    }

    /// <summary>
    /// This getter has a void signature. Whatever it finds reaches the caller only through ctx once
    /// Invoke returns.
    /// </summary>
    public static void GetSpeakerPortrait(RecompContext ctx) {
        Funcs.Patches.GetSpeakerPortrait.Invoke(ctx);
    }

    /// <summary>
    /// The four ScriptPrintText variants each go to their own Patches member. Here they share
    /// nothing but the ctx a caller hands them.
    /// </summary>
    public static void ScriptPrintText(RecompContext ctx) {
        Funcs.Patches.ScriptPrintText.Invoke(ctx);
    }

    public static void ScriptPrintTextOnBg(RecompContext ctx) {
        Funcs.Patches.ScriptPrintTextOnBg.Invoke(ctx);
    }

    public static void ScriptPrintTextOnBg2(RecompContext ctx) {
        Funcs.Patches.ScriptPrintTextOnBg2.Invoke(ctx);
    }

    public static void ScriptPrintTextOnBgAuto(RecompContext ctx) {
        Funcs.Patches.ScriptPrintTextOnBgAuto.Invoke(ctx);
    }

    public static void sub_809AFAC(RecompContext ctx) {
        Funcs.Patches.sub_809AFAC.Invoke(ctx);
    }

    public static void sub_809AFC8(RecompContext ctx) {
        Funcs.Patches.sub_809AFC8.Invoke(ctx);
    }

    public static void sub_809AFFC(RecompContext ctx) {
        Funcs.Patches.sub_809AFFC.Invoke(ctx);
    }

    public static void sub_809B028(RecompContext ctx) {
        Funcs.Patches.sub_809B028.Invoke(ctx);
    }

    public static void sub_809B18C(RecompContext ctx) {
        Funcs.Patches.sub_809B18C.Invoke(ctx);
    }

    /// <summary>
    /// ScriptSpecialTextHandler2 and ScriptSpecialTextHandler are independent forwards. Neither
    /// delegates to the other in this class.
    /// </summary>
    public static void ScriptSpecialTextHandler2(RecompContext ctx) {
        Funcs.Patches.ScriptSpecialTextHandler2.Invoke(ctx);
    }

    public static void ScriptSpecialTextHandler(RecompContext ctx) {
        Funcs.Patches.ScriptSpecialTextHandler.Invoke(ctx);
    }

    public static void sub_809B260(RecompContext ctx) {
        Funcs.Patches.sub_809B260.Invoke(ctx);
    }

    public static void ResetTextbox(RecompContext ctx) {
        Funcs.Patches.ResetTextbox.Invoke(ctx);
    }

    /// <summary>
    /// This is a public entry like the rest, so callers can reach it directly without going through
    /// ScriptPrintText or its variants.
    /// </summary>
    public static void ScriptPrintTextInternal(RecompContext ctx) {
        Funcs.Patches.ScriptPrintTextInternal.Invoke(ctx);
    }

    /// <summary>
    /// This is a separate entry from IsTextboxOpen_809A750 and forwards to its own Patches member.
    /// As with that one, the answer is available only through ctx.
    /// </summary>
    public static void IsTextboxOpen_809B40C(RecompContext ctx) {
        Funcs.Patches.IsTextboxOpen_809B40C.Invoke(ctx);
    }

    public static void sub_809B428(RecompContext ctx) {
        Funcs.Patches.sub_809B428.Invoke(ctx);
    }

    /// <summary>
    /// The _Async suffix changes nothing in this layer. The wrapper calls Invoke synchronously,
    /// awaits and schedules nothing, and returns only after the target has returned.
    /// </summary>
    public static void sub_809B474_Async(RecompContext ctx) {
        Funcs.Patches.sub_809B474_Async.Invoke(ctx);
    }

    /// <summary>
    /// Same as sub_809B474_Async: a plain blocking forward with a void result. No task or handle is
    /// returned for a caller to wait on.
    /// </summary>
    public static void sub_809B57C_Async(RecompContext ctx) {
        Funcs.Patches.sub_809B57C_Async.Invoke(ctx);
    }

    public static void sub_809B614(RecompContext ctx) {
        Funcs.Patches.sub_809B614.Invoke(ctx);
    }

    public static void sub_809B638(RecompContext ctx) {
        Funcs.Patches.sub_809B638.Invoke(ctx);
    }

    /// <summary>
    /// Forwarded like every other entry. Nothing here makes this call cheaper or skips it.
    /// </summary>
    public static void nullsub_210(RecompContext ctx) {
        Funcs.Patches.nullsub_210.Invoke(ctx);
    }

    public static void sub_809B648(RecompContext ctx) {
        Funcs.Patches.sub_809B648.Invoke(ctx);
    }

    public static void sub_809C39C(RecompContext ctx) {
        Funcs.Patches.sub_809C39C.Invoke(ctx);
    }

    public static void sub_809C3D8(RecompContext ctx) {
        Funcs.Patches.sub_809C3D8.Invoke(ctx);
    }

    public static void sub_809C414(RecompContext ctx) {
        Funcs.Patches.sub_809C414.Invoke(ctx);
    }

    public static void sub_809C464(RecompContext ctx) {
        Funcs.Patches.sub_809C464.Invoke(ctx);
    }

    public static void sub_809C478(RecompContext ctx) {
        Funcs.Patches.sub_809C478.Invoke(ctx);
    }

    public static void sub_809C4B0(RecompContext ctx) {
        Funcs.Patches.sub_809C4B0.Invoke(ctx);
    }

    public static void sub_809C504(RecompContext ctx) {
        Funcs.Patches.sub_809C504.Invoke(ctx);
    }

    public static void sub_809C550(RecompContext ctx) {
        Funcs.Patches.sub_809C550.Invoke(ctx);
    }

    public static void sub_809C5C4(RecompContext ctx) {
        Funcs.Patches.sub_809C5C4.Invoke(ctx);
    }

    public static void sub_809C618(RecompContext ctx) {
        Funcs.Patches.sub_809C618.Invoke(ctx);
    }

    public static void sub_809C63C(RecompContext ctx) {
        Funcs.Patches.sub_809C63C.Invoke(ctx);
    }

    public static void sub_809C658(RecompContext ctx) {
        Funcs.Patches.sub_809C658.Invoke(ctx);
    }

    public static void sub_809C6CC(RecompContext ctx) {
        Funcs.Patches.sub_809C6CC.Invoke(ctx);
    }

    public static void sub_809C6EC(RecompContext ctx) {
        Funcs.Patches.sub_809C6EC.Invoke(ctx);
    }

    public static void sub_809C724(RecompContext ctx) {
        Funcs.Patches.sub_809C724.Invoke(ctx);
    }

    public static void sub_809C730(RecompContext ctx) {
        Funcs.Patches.sub_809C730.Invoke(ctx);
    }

    public static void sub_809C740(RecompContext ctx) {
        Funcs.Patches.sub_809C740.Invoke(ctx);
    }

    /// <summary>
    /// Each of nullsub_104 through nullsub_120 calls its own Patches member rather than sharing
    /// one. What any one of them does is decided by its own target alone.
    /// </summary>
    public static void nullsub_104(RecompContext ctx) {
        Funcs.Patches.nullsub_104.Invoke(ctx);
    }

    public static void sub_809C760(RecompContext ctx) {
        Funcs.Patches.sub_809C760.Invoke(ctx);
    }

    public static void sub_809C770(RecompContext ctx) {
        Funcs.Patches.sub_809C770.Invoke(ctx);
    }

    public static void nullsub_105(RecompContext ctx) {
        Funcs.Patches.nullsub_105.Invoke(ctx);
    }

    public static void sub_809CA20(RecompContext ctx) {
        Funcs.Patches.sub_809CA20.Invoke(ctx);
    }

    public static void nullsub_106(RecompContext ctx) {
        Funcs.Patches.nullsub_106.Invoke(ctx);
    }

    public static void nullsub_107(RecompContext ctx) {
        Funcs.Patches.nullsub_107.Invoke(ctx);
    }

    public static void nullsub_108(RecompContext ctx) {
        Funcs.Patches.nullsub_108.Invoke(ctx);
    }

    public static void nullsub_109(RecompContext ctx) {
        Funcs.Patches.nullsub_109.Invoke(ctx);
    }

    public static void nullsub_110(RecompContext ctx) {
        Funcs.Patches.nullsub_110.Invoke(ctx);
    }

    public static void nullsub_111(RecompContext ctx) {
        Funcs.Patches.nullsub_111.Invoke(ctx);
    }

    public static void nullsub_112(RecompContext ctx) {
        Funcs.Patches.nullsub_112.Invoke(ctx);
    }

    public static void nullsub_113(RecompContext ctx) {
        Funcs.Patches.nullsub_113.Invoke(ctx);
    }

    public static void nullsub_114(RecompContext ctx) {
        Funcs.Patches.nullsub_114.Invoke(ctx);
    }

    public static void nullsub_115(RecompContext ctx) {
        Funcs.Patches.nullsub_115.Invoke(ctx);
    }

    public static void nullsub_116(RecompContext ctx) {
        Funcs.Patches.nullsub_116.Invoke(ctx);
    }

    /// <summary>
    /// This initializer and FreeInternalScriptItemsData are independent forwards that record no
    /// state. A free before an init, or two inits in a row, passes straight through.
    /// </summary>
    public static void InitInternalScriptItemsData(RecompContext ctx) {
        Funcs.Patches.InitInternalScriptItemsData.Invoke(ctx);
    }

    public static void FreeInternalScriptItemsData(RecompContext ctx) {
        Funcs.Patches.FreeInternalScriptItemsData.Invoke(ctx);
    }

    /// <summary>
    /// Which variables are cleared, and how many, is decided by the target. The wrapper passes no
    /// count or range of its own.
    /// </summary>
    public static void ClearScriptItemScriptVars(RecompContext ctx) {
        Funcs.Patches.ClearScriptItemScriptVars.Invoke(ctx);
    }

    /// <summary>
    /// The item to look for and the outcome both travel in ctx. With a void return, callers read
    /// the outcome from ctx after the call.
    /// </summary>
    public static void HasItemInInventory(RecompContext ctx) {
        Funcs.Patches.HasItemInInventory.Invoke(ctx);
    }

    /// <summary>
    /// A failed attempt cannot be signalled by a return value here. Success is visible only through
    /// ctx or the state the target changes, and any exception passes up uncaught.
    /// </summary>
    public static void TryAddItemWithText(RecompContext ctx) {
        Funcs.Patches.TryAddItemWithText.Invoke(ctx);
    }

    /// <summary>
    /// CheckScriptItemSpace and TryGiveScriptItem are not chained in this layer. A caller that
    /// needs the space check first must call both itself, in that order.
    /// </summary>
    public static void CheckScriptItemSpace(RecompContext ctx) {
        Funcs.Patches.CheckScriptItemSpace.Invoke(ctx);
    }

    public static void TryGiveScriptItem(RecompContext ctx) {
        Funcs.Patches.TryGiveScriptItem.Invoke(ctx);
    }

    public static void ScriptItemTextboxFunc(RecompContext ctx) {
        Funcs.Patches.ScriptItemTextboxFunc.Invoke(ctx);
    }

    public static void nullsub_117(RecompContext ctx) {
        Funcs.Patches.nullsub_117.Invoke(ctx);
    }

    public static void nullsub_118(RecompContext ctx) {
        Funcs.Patches.nullsub_118.Invoke(ctx);
    }

    public static void sub_809CD68(RecompContext ctx) {
        Funcs.Patches.sub_809CD68.Invoke(ctx);
    }

    public static void sub_809CD7C(RecompContext ctx) {
        Funcs.Patches.sub_809CD7C.Invoke(ctx);
    }

    public static void sub_809CD8C(RecompContext ctx) {
        Funcs.Patches.sub_809CD8C.Invoke(ctx);
    }

    public static void sub_809CDB8(RecompContext ctx) {
        Funcs.Patches.sub_809CDB8.Invoke(ctx);
    }

    public static void sub_809CDC8(RecompContext ctx) {
        Funcs.Patches.sub_809CDC8.Invoke(ctx);
    }

    /// <summary>
    /// This conversion takes nothing but ctx and returns nothing. The input must come from ctx, and
    /// any converted value can reach the caller only through ctx.
    /// </summary>
    public static void DpadToDirection(RecompContext ctx) {
        Funcs.Patches.DpadToDirection.Invoke(ctx);
    }

    public static void sub_809D058(RecompContext ctx) {
        Funcs.Patches.sub_809D058.Invoke(ctx);
    }

    public static void sub_809D0AC(RecompContext ctx) {
        Funcs.Patches.sub_809D0AC.Invoke(ctx);
    }

    public static void nullsub_119(RecompContext ctx) {
        Funcs.Patches.nullsub_119.Invoke(ctx);
    }

    public static void sub_809D0BC(RecompContext ctx) {
        Funcs.Patches.sub_809D0BC.Invoke(ctx);
    }

    public static void sub_809D100(RecompContext ctx) {
        Funcs.Patches.sub_809D100.Invoke(ctx);
    }

    public static void sub_809D124(RecompContext ctx) {
        Funcs.Patches.sub_809D124.Invoke(ctx);
    }

    public static void sub_809D148(RecompContext ctx) {
        Funcs.Patches.sub_809D148.Invoke(ctx);
    }

    public static void sub_809D158(RecompContext ctx) {
        Funcs.Patches.sub_809D158.Invoke(ctx);
    }

    public static void sub_809D170(RecompContext ctx) {
        Funcs.Patches.sub_809D170.Invoke(ctx);
    }

    public static void sub_809D180(RecompContext ctx) {
        Funcs.Patches.sub_809D180.Invoke(ctx);
    }

    public static void sub_809D190(RecompContext ctx) {
        Funcs.Patches.sub_809D190.Invoke(ctx);
    }

    public static void sub_809D1A8(RecompContext ctx) {
        Funcs.Patches.sub_809D1A8.Invoke(ctx);
    }

    public static void sub_809D1BC(RecompContext ctx) {
        Funcs.Patches.sub_809D1BC.Invoke(ctx);
    }

    public static void sub_809D1CC(RecompContext ctx) {
        Funcs.Patches.sub_809D1CC.Invoke(ctx);
    }

    public static void sub_809D1E4(RecompContext ctx) {
        Funcs.Patches.sub_809D1E4.Invoke(ctx);
    }

    public static void sub_809D1F8(RecompContext ctx) {
        Funcs.Patches.sub_809D1F8.Invoke(ctx);
    }

    public static void sub_809D208(RecompContext ctx) {
        Funcs.Patches.sub_809D208.Invoke(ctx);
    }

    public static void sub_809D220(RecompContext ctx) {
        Funcs.Patches.sub_809D220.Invoke(ctx);
    }

    public static void sub_809D234(RecompContext ctx) {
        Funcs.Patches.sub_809D234.Invoke(ctx);
    }

    public static void sub_809D248(RecompContext ctx) {
        Funcs.Patches.sub_809D248.Invoke(ctx);
    }

    public static void sub_809D25C(RecompContext ctx) {
        Funcs.Patches.sub_809D25C.Invoke(ctx);
    }

    public static void nullsub_120(RecompContext ctx) {
        Funcs.Patches.nullsub_120.Invoke(ctx);
    }

    public static void sub_809D490(RecompContext ctx) {
        Funcs.Patches.sub_809D490.Invoke(ctx);
    }

    public static void sub_809D4B0(RecompContext ctx) {
        Funcs.Patches.sub_809D4B0.Invoke(ctx);
    }

    public static void sub_809D508(RecompContext ctx) {
        Funcs.Patches.sub_809D508.Invoke(ctx);
    }

    public static void sub_809D520(RecompContext ctx) {
        Funcs.Patches.sub_809D520.Invoke(ctx);
    }

    public static void sub_809D52C(RecompContext ctx) {
        Funcs.Patches.sub_809D52C.Invoke(ctx);
    }

    /// <summary>
    /// Script data setup here does not call InitAction or any other entry in this class. Each
    /// initializer below is reached only when a caller invokes it.
    /// </summary>
    public static void InitScriptData(RecompContext ctx) {
        Funcs.Patches.InitScriptData.Invoke(ctx);
    }

    /// <summary>
    /// InitAction, InitActionWithParams and InitAction2 are three separate entries. The with-params
    /// form takes no extra C# arguments, so its parameters must already be in ctx.
    /// </summary>
    public static void InitAction(RecompContext ctx) {
        Funcs.Patches.InitAction.Invoke(ctx);
    }

    public static void InitActionWithParams(RecompContext ctx) {
        Funcs.Patches.InitActionWithParams.Invoke(ctx);
    }

    public static void InitAction2(RecompContext ctx) {
        Funcs.Patches.InitAction2.Invoke(ctx);
    }

    public static void Action_GetSavedState(RecompContext ctx) {
        Funcs.Patches.Action_GetSavedState.Invoke(ctx);
    }

    public static void sub_809D65C(RecompContext ctx) {
        Funcs.Patches.sub_809D65C.Invoke(ctx);
    }

    /// <summary>
    /// This does not call Action_GetSavedState and compare its result with zero. Each wrapper
    /// forwards independently, and both report only through ctx.
    /// </summary>
    public static void Action_SavedStateIsNot0(RecompContext ctx) {
        Funcs.Patches.Action_SavedStateIsNot0.Invoke(ctx);
    }

    public static void sub_809D684(RecompContext ctx) {
        Funcs.Patches.sub_809D684.Invoke(ctx);
    }

    /// <summary>
    /// SetPredefinedScript and GetPredefinedScript keep no value between them in this class. Any
    /// stored script lives in state the targets manage.
    /// </summary>
    public static void SetPredefinedScript(RecompContext ctx) {
        Funcs.Patches.SetPredefinedScript.Invoke(ctx);
    }

    public static void GetPredefinedScript(RecompContext ctx) {
        Funcs.Patches.GetPredefinedScript.Invoke(ctx);
    }

    public static void GetFunctionScript(RecompContext ctx) {
        Funcs.Patches.GetFunctionScript.Invoke(ctx);
    }

    public static void ActionResetScriptData(RecompContext ctx) {
        Funcs.Patches.ActionResetScriptData.Invoke(ctx);
    }

    /// <summary>
    /// This wrapper does not call ActionResetScriptData first. Any reset steps the two share must
    /// happen inside the target.
    /// </summary>
    public static void ActionResetScriptDataForDeletion(RecompContext ctx) {
        Funcs.Patches.ActionResetScriptDataForDeletion.Invoke(ctx);
    }

    public static void GroundScript_ExecutePP(RecompContext ctx) {
        Funcs.Patches.GroundScript_ExecutePP.Invoke(ctx);
    }

    public static void ExecutePredefinedScript(RecompContext ctx) {
        Funcs.Patches.ExecutePredefinedScript.Invoke(ctx);
    }

    public static void GroundScriptCheckLockCondition(RecompContext ctx) {
        Funcs.Patches.GroundScriptCheckLockCondition.Invoke(ctx);
    }

    public static void GroundScript_Cancel(RecompContext ctx) {
        Funcs.Patches.GroundScript_Cancel.Invoke(ctx);
    }

    /// <summary>
    /// The all-entities form is its own forward, not a loop over GroundScript_Cancel in this class.
    /// </summary>
    public static void GroundCancelAllEntities(RecompContext ctx) {
        Funcs.Patches.GroundCancelAllEntities.Invoke(ctx);
    }

    public static void GroundScriptNotify(RecompContext ctx) {
        Funcs.Patches.GroundScriptNotify.Invoke(ctx);
    }

    /// <summary>
    /// GroundScriptLockJumpZero, GroundScriptLock and GroundScriptLockCond are distinct entries.
    /// The wrappers do no locking, waiting or thread coordination themselves and return as soon as
    /// the target returns.
    /// </summary>
    public static void GroundScriptLockJumpZero(RecompContext ctx) {
        Funcs.Patches.GroundScriptLockJumpZero.Invoke(ctx);
    }

    public static void GroundScriptLock(RecompContext ctx) {
        Funcs.Patches.GroundScriptLock.Invoke(ctx);
    }

    public static void GroundScriptLockCond(RecompContext ctx) {
        Funcs.Patches.GroundScriptLockCond.Invoke(ctx);
    }

    /// <summary>
    /// HandleAction does not call ExecuteScriptCommand from here. If one runs the other, that
    /// happens inside the Patches targets.
    /// </summary>
    public static void HandleAction(RecompContext ctx) {
        Funcs.Patches.HandleAction.Invoke(ctx);
    }

    public static void ExecuteScriptCommand(RecompContext ctx) {
        Funcs.Patches.ExecuteScriptCommand.Invoke(ctx);
    }

    public static void sub_80A1440(RecompContext ctx) {
        Funcs.Patches.sub_80A1440.Invoke(ctx);
    }

    public static void GroundScript_ExecuteTrigger(RecompContext ctx) {
        Funcs.Patches.GroundScript_ExecuteTrigger.Invoke(ctx);
    }

    public static void sub_80A14E8(RecompContext ctx) {
        Funcs.Patches.sub_80A14E8.Invoke(ctx);
    }

    /// <summary>
    /// Unlocking is forwarded as a single call, with no check here that a matching lock call came
    /// first.
    /// </summary>
    public static void GroundScript_Unlock(RecompContext ctx) {
        Funcs.Patches.GroundScript_Unlock.Invoke(ctx);
    }

    /// <summary>
    /// FindLabel returns void, so a missing label cannot surface as null or -1 in C#. The caller
    /// must read whatever the target leaves in ctx, and ResolveJump below follows the same rule.
    /// </summary>
    public static void FindLabel(RecompContext ctx) {
        Funcs.Patches.FindLabel.Invoke(ctx);
    }

    public static void ResolveJump(RecompContext ctx) {
        Funcs.Patches.ResolveJump.Invoke(ctx);
    }

    public static void sub_80A2500(RecompContext ctx) {
        Funcs.Patches.sub_80A2500.Invoke(ctx);
    }

    public static void sub_80A252C(RecompContext ctx) {
        Funcs.Patches.sub_80A252C.Invoke(ctx);
    }

    public static void sub_80A2558(RecompContext ctx) {
        Funcs.Patches.sub_80A2558.Invoke(ctx);
    }

    public static void sub_80A2584(RecompContext ctx) {
        Funcs.Patches.sub_80A2584.Invoke(ctx);
    }

    public static void sub_80A2598(RecompContext ctx) {
        Funcs.Patches.sub_80A2598.Invoke(ctx);
    }

    /// <summary>
    /// The BGM change is requested entirely through ctx. This wrapper touches no audio state
    /// itself.
    /// </summary>
    public static void GroundScriptModifyBGM(RecompContext ctx) {
        Funcs.Patches.GroundScriptModifyBGM.Invoke(ctx);
    }

    public static void GetScriptDungeonInfo(RecompContext ctx) {
        Funcs.Patches.GetScriptDungeonInfo.Invoke(ctx);
    }

    public static void GetRescueDungeonInfo(RecompContext ctx) {
        Funcs.Patches.GetRescueDungeonInfo.Invoke(ctx);
    }

    public static void sub_80A2644(RecompContext ctx) {
        Funcs.Patches.sub_80A2644.Invoke(ctx);
    }

    /// <summary>
    /// Each ID converter from here to ScriptDungeonIdToDungeonId forwards one call, and none
    /// composes others in this layer. For example, RescueDungeonToDungeonId does not go through
    /// RescueDungeonToScriptDungeonId and then ScriptDungeonIdToDungeonId here.
    /// </summary>
    public static void ScriptDungeonIDToRescueDungeonID(RecompContext ctx) {
        Funcs.Patches.ScriptDungeonIDToRescueDungeonID.Invoke(ctx);
    }

    public static void sub_80A2668(RecompContext ctx) {
        Funcs.Patches.sub_80A2668.Invoke(ctx);
    }

    public static void sub_80A2688(RecompContext ctx) {
        Funcs.Patches.sub_80A2688.Invoke(ctx);
    }

    public static void RescueDungeonToScriptDungeonId(RecompContext ctx) {
        Funcs.Patches.RescueDungeonToScriptDungeonId.Invoke(ctx);
    }

    public static void sub_80A26CC(RecompContext ctx) {
        Funcs.Patches.sub_80A26CC.Invoke(ctx);
    }

    public static void sub_80A26D8(RecompContext ctx) {
        Funcs.Patches.sub_80A26D8.Invoke(ctx);
    }

    public static void RescueDungeonToDungeonId(RecompContext ctx) {
        Funcs.Patches.RescueDungeonToDungeonId.Invoke(ctx);
    }

    public static void sub_80A2728(RecompContext ctx) {
        Funcs.Patches.sub_80A2728.Invoke(ctx);
    }

    public static void ScriptDungeonIdToDungeonId(RecompContext ctx) {
        Funcs.Patches.ScriptDungeonIdToDungeonId.Invoke(ctx);
    }

    public static void sub_80A2750(RecompContext ctx) {
        Funcs.Patches.sub_80A2750.Invoke(ctx);
    }

    /// <summary>
    /// The availability result, like every other result in this group, is readable only from ctx
    /// after the call.
    /// </summary>
    public static void IsRescueDungeonAvailable(RecompContext ctx) {
        Funcs.Patches.IsRescueDungeonAvailable.Invoke(ctx);
    }

    public static void sub_80A2824(RecompContext ctx) {
        Funcs.Patches.sub_80A2824.Invoke(ctx);
    }

    public static void sub_80A28B4(RecompContext ctx) {
        Funcs.Patches.sub_80A28B4.Invoke(ctx);
    }

    public static void sub_80A28F0(RecompContext ctx) {
        Funcs.Patches.sub_80A28F0.Invoke(ctx);
    }

    public static void sub_80A293C(RecompContext ctx) {
        Funcs.Patches.sub_80A293C.Invoke(ctx);
    }

    public static void sub_80A29B0(RecompContext ctx) {
        Funcs.Patches.sub_80A29B0.Invoke(ctx);
    }

    public static void sub_80A2A5C(RecompContext ctx) {
        Funcs.Patches.sub_80A2A5C.Invoke(ctx);
    }

    public static void GetGroundPlaceName(RecompContext ctx) {
        Funcs.Patches.GetGroundPlaceName.Invoke(ctx);
    }

    /// <summary>
    /// Despite the prefix in its name, this method is public and forwards like the rest, so a call
    /// does reach its target.
    /// </summary>
    public static void UnusedGetCurrentGroundPlaceName(RecompContext ctx) {
        Funcs.Patches.UnusedGetCurrentGroundPlaceName.Invoke(ctx);
    }

    /// <summary>
    /// GroundBg_Init and GroundBg_FreeAll are unpaired forwards. Nothing here stops a free from
    /// running without an init, or an init from running twice.
    /// </summary>
    public static void GroundBg_Init(RecompContext ctx) {
        Funcs.Patches.GroundBg_Init.Invoke(ctx);
    }

    public static void GroundBg_FreeAll(RecompContext ctx) {
        Funcs.Patches.GroundBg_FreeAll.Invoke(ctx);
    }

    public static void sub_80A2D68(RecompContext ctx) {
        Funcs.Patches.sub_80A2D68.Invoke(ctx);
    }

    public static void sub_80A2D88(RecompContext ctx) {
        Funcs.Patches.sub_80A2D88.Invoke(ctx);
    }

    /// <summary>
    /// The wrapper opens, closes and holds no files itself. All file handling stays with the
    /// target.
    /// </summary>
    public static void CloseOpenedFiles(RecompContext ctx) {
        Funcs.Patches.CloseOpenedFiles.Invoke(ctx);
    }

    public static void sub_80A2E64(RecompContext ctx) {
        Funcs.Patches.sub_80A2E64.Invoke(ctx);
    }

    public static void sub_80A2FBC(RecompContext ctx) {
        Funcs.Patches.sub_80A2FBC.Invoke(ctx);
    }

    public static void sub_80A3440(RecompContext ctx) {
        Funcs.Patches.sub_80A3440.Invoke(ctx);
    }

    public static void CopyBpcTilesToVram(RecompContext ctx) {
        Funcs.Patches.CopyBpcTilesToVram.Invoke(ctx);
    }

    /// <summary>
    /// No buffers are allocated or sized here. Source, destination and lengths for this method and
    /// BmaLayerNrlDecompressor can only come through ctx, and any length reaches the target
    /// unchecked.
    /// </summary>
    public static void _UncompressCell(RecompContext ctx) {
        Funcs.Patches._UncompressCell.Invoke(ctx);
    }

    public static void BmaLayerNrlDecompressor(RecompContext ctx) {
        Funcs.Patches.BmaLayerNrlDecompressor.Invoke(ctx);
    }

    public static void sub_80A3B80(RecompContext ctx) {
        Funcs.Patches.sub_80A3B80.Invoke(ctx);
    }

    public static void sub_80A3BB0(RecompContext ctx) {
        Funcs.Patches.sub_80A3BB0.Invoke(ctx);
    }

    /// <summary>
    /// This setup call and UpdateMapCameraPosition and CallMapTilemapRenderFunc below are separate
    /// calls. This layer does not enforce that setup runs first.
    /// </summary>
    public static void InitMapTilemapRenderContext(RecompContext ctx) {
        Funcs.Patches.InitMapTilemapRenderContext.Invoke(ctx);
    }

    public static void UpdateMapCameraPosition(RecompContext ctx) {
        Funcs.Patches.UpdateMapCameraPosition.Invoke(ctx);
    }

    public static void CallMapTilemapRenderFunc(RecompContext ctx) {
        Funcs.Patches.CallMapTilemapRenderFunc.Invoke(ctx);
    }

    /// <summary>
    /// The single and double tilemap clears are separate forwards. The double form does not call
    /// the single form twice in this class.
    /// </summary>
    public static void ClearSingleBgTilemap(RecompContext ctx) {
        Funcs.Patches.ClearSingleBgTilemap.Invoke(ctx);
    }

    public static void ClearDoubleBgTilemaps(RecompContext ctx) {
        Funcs.Patches.ClearDoubleBgTilemaps.Invoke(ctx);
    }

    /// <summary>
    /// The five 2x2 and 3x3 entries, including the wrap-around one, forward separately. No wrapper
    /// picks a variant or falls back to another, so choosing between them is the caller's job.
    /// </summary>
    public static void RenderChunksToBgTilemap_2x2(RecompContext ctx) {
        Funcs.Patches.RenderChunksToBgTilemap_2x2.Invoke(ctx);
    }

    public static void RenderChunksToBgTilemaps_2x2(RecompContext ctx) {
        Funcs.Patches.RenderChunksToBgTilemaps_2x2.Invoke(ctx);
    }

    public static void RenderChunksToBgTilemap_3x3(RecompContext ctx) {
        Funcs.Patches.RenderChunksToBgTilemap_3x3.Invoke(ctx);
    }

    public static void RenderChunksToBgTilemapWrapAround_3x3(RecompContext ctx) {
        Funcs.Patches.RenderChunksToBgTilemapWrapAround_3x3.Invoke(ctx);
    }

    public static void RenderChunksToBgTilemaps_3x3(RecompContext ctx) {
        Funcs.Patches.RenderChunksToBgTilemaps_3x3.Invoke(ctx);
    }

    /// <summary>
    /// Both the layer selector and the resulting position pass through ctx, since the wrapper takes
    /// nothing else and returns nothing.
    /// </summary>
    public static void GetCameraPositionForLayer(RecompContext ctx) {
        Funcs.Patches.GetCameraPositionForLayer.Invoke(ctx);
    }
}
