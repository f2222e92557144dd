/*
 * Forwards orb actions, a few move actions and several can-use checks from the shared static Funcs
 * class to the Funcs.Patches members of matching names, each taking the RecompContext and
 * returning void. Like the other entry files, it keeps no state and passes the context straight
 * through, so the target member decides everything that happens.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    public static void ReboundOrbAction(RecompContext ctx) => Funcs.Patches.ReboundOrbAction.Invoke(ctx);
    public static void SwitcherOrbAction(RecompContext ctx) => Funcs.Patches.SwitcherOrbAction.Invoke(ctx);
    public static void StayawayOrbAction(RecompContext ctx) => Funcs.Patches.StayawayOrbAction.Invoke(ctx);
    public static void CleanseOrbAction(RecompContext ctx) => Funcs.Patches.CleanseOrbAction.Invoke(ctx);
    public static void SlumberOrbAction(RecompContext ctx) => Funcs.Patches.SlumberOrbAction.Invoke(ctx);
    /// <summary>
    /// TwoEdgeMoveAction, SlowDownMoveAction and VacuumCutMoveAction sit among the orb entries but
    /// forward in exactly the same way.
    /// </summary>
    public static void TwoEdgeMoveAction(RecompContext ctx) => Funcs.Patches.TwoEdgeMoveAction.Invoke(ctx);
    public static void SilenceOrbAction(RecompContext ctx) => Funcs.Patches.SilenceOrbAction.Invoke(ctx);
    public static void ScannerOrbAction(RecompContext ctx) => Funcs.Patches.ScannerOrbAction.Invoke(ctx);
    public static void RadarOrbAction(RecompContext ctx) => Funcs.Patches.RadarOrbAction.Invoke(ctx);
    public static void TransferOrbAction(RecompContext ctx) => Funcs.Patches.TransferOrbAction.Invoke(ctx);
    public static void SlowDownMoveAction(RecompContext ctx) => Funcs.Patches.SlowDownMoveAction.Invoke(ctx);
    public static void LuminousOrbAction(RecompContext ctx) => Funcs.Patches.LuminousOrbAction.Invoke(ctx);
    public static void PetrifyOrbAction(RecompContext ctx) => Funcs.Patches.PetrifyOrbAction.Invoke(ctx);
    public static void PounceOrbAction(RecompContext ctx) => Funcs.Patches.PounceOrbAction.Invoke(ctx);
    public static void TrawlOrbAction(RecompContext ctx) => Funcs.Patches.TrawlOrbAction.Invoke(ctx);
    public static void EscapeOrbAction(RecompContext ctx) => Funcs.Patches.EscapeOrbAction.Invoke(ctx);
    public static void DroughtOrbAction(RecompContext ctx) => Funcs.Patches.DroughtOrbAction.Invoke(ctx);
    public static void TrapbustOrbAction(RecompContext ctx) => Funcs.Patches.TrapbustOrbAction.Invoke(ctx);
    public static void RollcallOrbAction(RecompContext ctx) => Funcs.Patches.RollcallOrbAction.Invoke(ctx);
    public static void InvisifyOrbAction(RecompContext ctx) => Funcs.Patches.InvisifyOrbAction.Invoke(ctx);
    public static void OneShotOrbAction(RecompContext ctx) => Funcs.Patches.OneShotOrbAction.Invoke(ctx);
    public static void IdentifyOrbAction(RecompContext ctx) => Funcs.Patches.IdentifyOrbAction.Invoke(ctx);
    public static void VacuumCutMoveAction(RecompContext ctx) => Funcs.Patches.VacuumCutMoveAction.Invoke(ctx);
    public static void ReviverOrbAction(RecompContext ctx) => Funcs.Patches.ReviverOrbAction.Invoke(ctx);
    public static void ShockerOrbAction(RecompContext ctx) => Funcs.Patches.ShockerOrbAction.Invoke(ctx);
    /// <summary>
    /// The two adjacent hex-suffixed entries are independent, and neither is called by the entries
    /// around it in this class.
    /// </summary>
    public static void sub_805C208(RecompContext ctx) => Funcs.Patches.sub_805C208.Invoke(ctx);
    public static void sub_805C288(RecompContext ctx) => Funcs.Patches.sub_805C288.Invoke(ctx);
    public static void OneRoomOrbAction(RecompContext ctx) => Funcs.Patches.OneRoomOrbAction.Invoke(ctx);
    public static void FillInOrbAction(RecompContext ctx) => Funcs.Patches.FillInOrbAction.Invoke(ctx);
    public static void TrapperOrbAction(RecompContext ctx) => Funcs.Patches.TrapperOrbAction.Invoke(ctx);
    public static void ItemizeOrbAction(RecompContext ctx) => Funcs.Patches.ItemizeOrbAction.Invoke(ctx);
    public static void HurlOrbAction(RecompContext ctx) => Funcs.Patches.HurlOrbAction.Invoke(ctx);
    public static void MobileOrbAction(RecompContext ctx) => Funcs.Patches.MobileOrbAction.Invoke(ctx);
    public static void StairsOrbAction(RecompContext ctx) => Funcs.Patches.StairsOrbAction.Invoke(ctx);
    public static void LongtossOrbAction(RecompContext ctx) => Funcs.Patches.LongtossOrbAction.Invoke(ctx);
    public static void PierceOrbAction(RecompContext ctx) => Funcs.Patches.PierceOrbAction.Invoke(ctx);
    /// <summary>
    /// These checker entries return void despite their predicate-style names, so any answer must
    /// come back through ctx or other shared state, not as a return value.
    /// </summary>
    public static void CanUseOnSelfWithStatusChecker(RecompContext ctx) => Funcs.Patches.CanUseOnSelfWithStatusChecker.Invoke(ctx);
    public static void CanUseOnTargetWithStatusChecker(RecompContext ctx) => Funcs.Patches.CanUseOnTargetWithStatusChecker.Invoke(ctx);
    /// <summary>
    /// No result is inspected here; whatever the Patches member decides is left for the caller to
    /// read back afterward.
    /// </summary>
    public static void HasDisabledMove(RecompContext ctx) => Funcs.Patches.HasDisabledMove.Invoke(ctx);
    public static void LastUsedMoveOutOfPP(RecompContext ctx) => Funcs.Patches.LastUsedMoveOutOfPP.Invoke(ctx);
    /// <summary>
    /// Each new entry needs a matching member on Funcs.Patches under the same name, or this line
    /// will not compile.
    /// </summary>
    public static void HasLastUsedMove(RecompContext ctx) => Funcs.Patches.HasLastUsedMove.Invoke(ctx);
}
