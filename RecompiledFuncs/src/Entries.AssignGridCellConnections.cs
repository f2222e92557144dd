/*
 * Routes calls by name: each public static method takes a LibRecomp.RecompContext and hands that
 * same object, unchanged, to the Invoke method of the member of Patches that has the same name. No
 * method here reads or changes ctx, so the inputs a routine needs and the results it produces
 * travel only through the context, or through whatever state the Patches members keep. Funcs is
 * static and declares no fields, which leaves it holding no state between calls. The forwarders
 * impose no order of calls on one another; any sequencing rule between them lives in the state
 * carried by ctx.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// The same steps run here and in each line below. First the member
    /// Patches.AssignGridCellConnections is read at the moment of the call. Then its Invoke runs
    /// with the caller's context object, not a copy of it. The method returns as soon as Invoke
    /// returns. Anything Invoke might return is discarded, because the call stands alone as a
    /// statement. There is no try or catch, so an exception raised inside Invoke passes straight to
    /// the caller of this method. For example, a call Funcs.AssignGridCellConnections(ctx) leaves
    /// ctx in whatever state Invoke left it.
    /// </summary>
    public static void AssignGridCellConnections(LibRecomp.RecompContext ctx) { Patches.AssignGridCellConnections.Invoke(ctx); }
    public static void CreateGridCellConnections(LibRecomp.RecompContext ctx) { Patches.CreateGridCellConnections.Invoke(ctx); }
    public static void GenerateRoomImperfections(LibRecomp.RecompContext ctx) { Patches.GenerateRoomImperfections.Invoke(ctx); }
    public static void CreateHallway(LibRecomp.RecompContext ctx) { Patches.CreateHallway.Invoke(ctx); }
    /// <summary>
    /// Because Patches.EnsureConnectedGrid is looked up at call time and not cached here, any
    /// change to what that member holds takes effect from the next call onward with no edit to this
    /// class.
    /// </summary>
    public static void EnsureConnectedGrid(LibRecomp.RecompContext ctx) { Patches.EnsureConnectedGrid.Invoke(ctx); }
    public static void SetTerrainObstacleChecked(LibRecomp.RecompContext ctx) { Patches.SetTerrainObstacleChecked.Invoke(ctx); }
    public static void FinalizeJunctions(LibRecomp.RecompContext ctx) { Patches.FinalizeJunctions.Invoke(ctx); }
    /// <summary>
    /// The entry and the Patches member use the identical token sub_804EB30. Renaming the Patches
    /// member therefore requires editing this line, or it will not compile. Renaming only the entry
    /// still forwards correctly, but it breaks every caller that uses the old name.
    /// </summary>
    public static void sub_804EB30(LibRecomp.RecompContext ctx) { Patches.sub_804EB30.Invoke(ctx); }
    public static void GenerateKecleonShop(LibRecomp.RecompContext ctx) { Patches.GenerateKecleonShop.Invoke(ctx); }
    public static void GenerateMonsterHouse(LibRecomp.RecompContext ctx) { Patches.GenerateMonsterHouse.Invoke(ctx); }
    public static void GenerateMazeRoom(LibRecomp.RecompContext ctx) { Patches.GenerateMazeRoom.Invoke(ctx); }
    public static void GenerateMaze(LibRecomp.RecompContext ctx) { Patches.GenerateMaze.Invoke(ctx); }
    public static void GenerateMazeLine(LibRecomp.RecompContext ctx) { Patches.GenerateMazeLine.Invoke(ctx); }
    public static void SetTerrainSecondaryWithFlag(LibRecomp.RecompContext ctx) { Patches.SetTerrainSecondaryWithFlag.Invoke(ctx); }
    public static void SetSpawnFlag5(LibRecomp.RecompContext ctx) { Patches.SetSpawnFlag5.Invoke(ctx); }
    /// <summary>
    /// IsNextToHallway is worded as a question, yet it returns void. Whatever answer the routine
    /// computes can reach the caller only through ctx or other shared state, and never as a return
    /// value of this method.
    /// </summary>
    public static void IsNextToHallway(LibRecomp.RecompContext ctx) { Patches.IsNextToHallway.Invoke(ctx); }
    public static void GenerateSecondaryStructure(LibRecomp.RecompContext ctx) { Patches.GenerateSecondaryStructure.Invoke(ctx); }
    public static void ResolveInvalidSpawns(LibRecomp.RecompContext ctx) { Patches.ResolveInvalidSpawns.Invoke(ctx); }
    public static void sub_804FC74(LibRecomp.RecompContext ctx) { Patches.sub_804FC74.Invoke(ctx); }
    public static void EnsureImpassableTilesAreWalls(LibRecomp.RecompContext ctx) { Patches.EnsureImpassableTilesAreWalls.Invoke(ctx); }
    public static void ResetTile(LibRecomp.RecompContext ctx) { Patches.ResetTile.Invoke(ctx); }
    public static void ResetFloor(LibRecomp.RecompContext ctx) { Patches.ResetFloor.Invoke(ctx); }
    /// <summary>
    /// The forwarders take no lock. Two calls that share one ctx, for instance
    /// ShuffleSpawnPositions running at the same time as SpawnEnemies, are not coordinated by
    /// anything in this class.
    /// </summary>
    public static void ShuffleSpawnPositions(LibRecomp.RecompContext ctx) { Patches.ShuffleSpawnPositions.Invoke(ctx); }
    public static void SpawnNonEnemies(LibRecomp.RecompContext ctx) { Patches.SpawnNonEnemies.Invoke(ctx); }
    public static void SpawnEnemies(LibRecomp.RecompContext ctx) { Patches.SpawnEnemies.Invoke(ctx); }
    public static void SetSecondaryTerrainOnWall(LibRecomp.RecompContext ctx) { Patches.SetSecondaryTerrainOnWall.Invoke(ctx); }
    public static void GenerateSecondaryTerrainFormations(LibRecomp.RecompContext ctx) { Patches.GenerateSecondaryTerrainFormations.Invoke(ctx); }
    public static void StairsAlwaysReachable(LibRecomp.RecompContext ctx) { Patches.StairsAlwaysReachable.Invoke(ctx); }
    public static void CreateRoomsAndAnchorsForFixedFloor(LibRecomp.RecompContext ctx) { Patches.CreateRoomsAndAnchorsForFixedFloor.Invoke(ctx); }
    public static void sub_80511F0(LibRecomp.RecompContext ctx) { Patches.sub_80511F0.Invoke(ctx); }
    public static void sub_805124C(LibRecomp.RecompContext ctx) { Patches.sub_805124C.Invoke(ctx); }
    public static void sub_8051288(LibRecomp.RecompContext ctx) { Patches.sub_8051288.Invoke(ctx); }
    public static void sub_8051438(LibRecomp.RecompContext ctx) { Patches.sub_8051438.Invoke(ctx); }
    public static void sub_8051654(LibRecomp.RecompContext ctx) { Patches.sub_8051654.Invoke(ctx); }
    /// <summary>
    /// Each entry does exactly one thing, so a fault seen through ResetInnerBoundaryTileRows or any
    /// of its neighbours has to come from Patches.ResetInnerBoundaryTileRows or from the contents
    /// of ctx. It cannot come from this line.
    /// </summary>
    public static void ResetInnerBoundaryTileRows(LibRecomp.RecompContext ctx) { Patches.ResetInnerBoundaryTileRows.Invoke(ctx); }
    public static void SpawnItemAtPos(LibRecomp.RecompContext ctx) { Patches.SpawnItemAtPos.Invoke(ctx); }
    public static void SpawnSpeciesAtPos(LibRecomp.RecompContext ctx) { Patches.SpawnSpeciesAtPos.Invoke(ctx); }
    public static void SpawnEnemyTrapAtPos(LibRecomp.RecompContext ctx) { Patches.SpawnEnemyTrapAtPos.Invoke(ctx); }
    public static void PlaceFixedRoomTile(LibRecomp.RecompContext ctx) { Patches.PlaceFixedRoomTile.Invoke(ctx); }
    public static void sub_8051E3C(LibRecomp.RecompContext ctx) { Patches.sub_8051E3C.Invoke(ctx); }
    public static void sub_8051E7C(LibRecomp.RecompContext ctx) { Patches.sub_8051E7C.Invoke(ctx); }
    public static void sub_805210C(LibRecomp.RecompContext ctx) { Patches.sub_805210C.Invoke(ctx); }
    public static void sub_80521D0(LibRecomp.RecompContext ctx) { Patches.sub_80521D0.Invoke(ctx); }
    public static void sub_8052210(LibRecomp.RecompContext ctx) { Patches.sub_8052210.Invoke(ctx); }
    public static void sub_805229C(LibRecomp.RecompContext ctx) { Patches.sub_805229C.Invoke(ctx); }
    /// <summary>
    /// Despite the _Async suffix, this entry and the others with that suffix are ordinary
    /// synchronous methods. They return void, not a Task, and they contain no await. Control comes
    /// back to the caller as soon as Patches.LogMessageByIdWithPopupCheckUser_Async.Invoke returns.
    /// Any deferred or staged behaviour suggested by the suffix must therefore be carried in ctx,
    /// because this wrapper does not express it.
    /// </summary>
    public static void LogMessageByIdWithPopupCheckUser_Async(LibRecomp.RecompContext ctx) { Patches.LogMessageByIdWithPopupCheckUser_Async.Invoke(ctx); }
    public static void TryDisplayDungeonLoggableMessage2_Async(LibRecomp.RecompContext ctx) { Patches.TryDisplayDungeonLoggableMessage2_Async.Invoke(ctx); }
    public static void DisplayDungeonLoggableMessageFalse_Async(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonLoggableMessageFalse_Async.Invoke(ctx); }
    public static void TryDisplayDungeonLoggableMessage3_Async(LibRecomp.RecompContext ctx) { Patches.TryDisplayDungeonLoggableMessage3_Async.Invoke(ctx); }
    public static void TryDisplayDungeonLoggableMessage4_Async(LibRecomp.RecompContext ctx) { Patches.TryDisplayDungeonLoggableMessage4_Async.Invoke(ctx); }
    public static void LogMessageByIdWithPopupCheckUserUnknown_Async(LibRecomp.RecompContext ctx) { Patches.LogMessageByIdWithPopupCheckUserUnknown_Async.Invoke(ctx); }
    public static void DisplayDungeonLoggableMessageTrue_Async(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonLoggableMessageTrue_Async.Invoke(ctx); }
    public static void DisplayMessageAddToLog_Async(LibRecomp.RecompContext ctx) { Patches.DisplayMessageAddToLog_Async.Invoke(ctx); }
    /// <summary>
    /// The name xxx_draw_string_80524F0 is used as it stands, both for the entry and for the
    /// Patches member it reaches. It follows the same one-to-one rule as every other line.
    /// </summary>
    public static void xxx_draw_string_80524F0(LibRecomp.RecompContext ctx) { Patches.xxx_draw_string_80524F0.Invoke(ctx); }
    public static void sub_80526D0(LibRecomp.RecompContext ctx) { Patches.sub_80526D0.Invoke(ctx); }
    public static void sub_8052740(LibRecomp.RecompContext ctx) { Patches.sub_8052740.Invoke(ctx); }
    public static void DisplayDungeonMessage_Async(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonMessage_Async.Invoke(ctx); }
    public static void DisplayDungeonLoggableMessage(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonLoggableMessage.Invoke(ctx); }
    public static void DisplayDungeonDialogue_Async(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonDialogue_Async.Invoke(ctx); }
    public static void DisplayDungeonYesNoMessage_Async(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonYesNoMessage_Async.Invoke(ctx); }
    public static void DisplayDungeonMenuMessage(LibRecomp.RecompContext ctx) { Patches.DisplayDungeonMenuMessage.Invoke(ctx); }
    public static void BufferCutsceneProtagonists(LibRecomp.RecompContext ctx) { Patches.BufferCutsceneProtagonists.Invoke(ctx); }
    public static void sub_8052DC0(LibRecomp.RecompContext ctx) { Patches.sub_8052DC0.Invoke(ctx); }
    public static void TryDisplayGeneralTutorialMessage(LibRecomp.RecompContext ctx) { Patches.TryDisplayGeneralTutorialMessage.Invoke(ctx); }
    public static void DisplayItemTip(LibRecomp.RecompContext ctx) { Patches.DisplayItemTip.Invoke(ctx); }
    public static void DisplayYouReachedDestFloorStr(LibRecomp.RecompContext ctx) { Patches.DisplayYouReachedDestFloorStr.Invoke(ctx); }
    public static void sub_8052FB8(LibRecomp.RecompContext ctx) { Patches.sub_8052FB8.Invoke(ctx); }
    /// <summary>
    /// GetCurrentDungeonName returns void as well. Any name it obtains is delivered through ctx, so
    /// callers must read it from there after the call returns.
    /// </summary>
    public static void GetCurrentDungeonName(LibRecomp.RecompContext ctx) { Patches.GetCurrentDungeonName.Invoke(ctx); }
    public static void ResetMessageLog(LibRecomp.RecompContext ctx) { Patches.ResetMessageLog.Invoke(ctx); }
    public static void sub_8053200(LibRecomp.RecompContext ctx) { Patches.sub_8053200.Invoke(ctx); }
    public static void CopyStringToMessageLog(LibRecomp.RecompContext ctx) { Patches.CopyStringToMessageLog.Invoke(ctx); }
    public static void DisplayMessageLog(LibRecomp.RecompContext ctx) { Patches.DisplayMessageLog.Invoke(ctx); }
    public static void PutStringsOnMessageLog(LibRecomp.RecompContext ctx) { Patches.PutStringsOnMessageLog.Invoke(ctx); }
    public static void TryScrollLogUp(LibRecomp.RecompContext ctx) { Patches.TryScrollLogUp.Invoke(ctx); }
    public static void TryScrollLogDown(LibRecomp.RecompContext ctx) { Patches.TryScrollLogDown.Invoke(ctx); }
    public static void CreateMessageLogArrow(LibRecomp.RecompContext ctx) { Patches.CreateMessageLogArrow.Invoke(ctx); }
    /// <summary>
    /// The order in which these entries are declared has no effect on behaviour. Moving, grouping
    /// or adding lines changes nothing about what runs, as long as each name still pairs with its
    /// own Patches member.
    /// </summary>
    public static void UseMoveAgainstTargets(LibRecomp.RecompContext ctx) { Patches.UseMoveAgainstTargets.Invoke(ctx); }
    public static void HandleRegularDamagingMove(LibRecomp.RecompContext ctx) { Patches.HandleRegularDamagingMove.Invoke(ctx); }
    public static void HandleDamagingMove(LibRecomp.RecompContext ctx) { Patches.HandleDamagingMove.Invoke(ctx); }
    public static void sub_80556BC(LibRecomp.RecompContext ctx) { Patches.sub_80556BC.Invoke(ctx); }
    public static void TryHitTarget_Async(LibRecomp.RecompContext ctx) { Patches.TryHitTarget_Async.Invoke(ctx); }
    /// <summary>
    /// sub_8055864_Async is the one entry that combines a sub_ name with the _Async suffix. It is
    /// still a single synchronous forward to Patches.sub_8055864_Async.Invoke.
    /// </summary>
    public static void sub_8055864_Async(LibRecomp.RecompContext ctx) { Patches.sub_8055864_Async.Invoke(ctx); }
    public static void TargetNotImmuneTo(LibRecomp.RecompContext ctx) { Patches.TargetNotImmuneTo.Invoke(ctx); }
    public static void sub_8055988(LibRecomp.RecompContext ctx) { Patches.sub_8055988.Invoke(ctx); }
    public static void sub_80559DC(LibRecomp.RecompContext ctx) { Patches.sub_80559DC.Invoke(ctx); }
    public static void TryUseMoveInMoveset(LibRecomp.RecompContext ctx) { Patches.TryUseMoveInMoveset.Invoke(ctx); }
    public static void TriggerTargetAbilityEffect(LibRecomp.RecompContext ctx) { Patches.TriggerTargetAbilityEffect.Invoke(ctx); }
    public static void TryUseChosenMove(LibRecomp.RecompContext ctx) { Patches.TryUseChosenMove.Invoke(ctx); }
    public static void sub_8056468(LibRecomp.RecompContext ctx) { Patches.sub_8056468.Invoke(ctx); }
    public static void sub_8056564(LibRecomp.RecompContext ctx) { Patches.sub_8056564.Invoke(ctx); }
    public static void sub_80566F8(LibRecomp.RecompContext ctx) { Patches.sub_80566F8.Invoke(ctx); }
    public static void AccuracyCalc(LibRecomp.RecompContext ctx) { Patches.AccuracyCalc.Invoke(ctx); }
    public static void SetTargetsForMove(LibRecomp.RecompContext ctx) { Patches.SetTargetsForMove.Invoke(ctx); }
    public static void SetNewTarget(LibRecomp.RecompContext ctx) { Patches.SetNewTarget.Invoke(ctx); }
    public static void sub_8057070(LibRecomp.RecompContext ctx) { Patches.sub_8057070.Invoke(ctx); }
    public static void MoveCausesPaused(LibRecomp.RecompContext ctx) { Patches.MoveCausesPaused.Invoke(ctx); }
    public static void MoveMatchesBideClassStatus(LibRecomp.RecompContext ctx) { Patches.MoveMatchesBideClassStatus.Invoke(ctx); }
    public static void IsChargingAnyTwoTurnMove(LibRecomp.RecompContext ctx) { Patches.IsChargingAnyTwoTurnMove.Invoke(ctx); }
    public static void sub_8057144(LibRecomp.RecompContext ctx) { Patches.sub_8057144.Invoke(ctx); }
    public static void sub_80571F0(LibRecomp.RecompContext ctx) { Patches.sub_80571F0.Invoke(ctx); }
    public static void sub_805727C(LibRecomp.RecompContext ctx) { Patches.sub_805727C.Invoke(ctx); }
    public static void RollSecondaryEffect(LibRecomp.RecompContext ctx) { Patches.RollSecondaryEffect.Invoke(ctx); }
    public static void CanAIUseMove(LibRecomp.RecompContext ctx) { Patches.CanAIUseMove.Invoke(ctx); }
    public static void CanMonsterUseMove(LibRecomp.RecompContext ctx) { Patches.CanMonsterUseMove.Invoke(ctx); }
    public static void sub_805744C(LibRecomp.RecompContext ctx) { Patches.sub_805744C.Invoke(ctx); }
    public static void SortTargets(LibRecomp.RecompContext ctx) { Patches.SortTargets.Invoke(ctx); }
    public static void MoveRequiresCharging(LibRecomp.RecompContext ctx) { Patches.MoveRequiresCharging.Invoke(ctx); }
    public static void sub_8057588(LibRecomp.RecompContext ctx) { Patches.sub_8057588.Invoke(ctx); }
    public static void GetDungeonExitReasonFromMoveOrItem(LibRecomp.RecompContext ctx) { Patches.GetDungeonExitReasonFromMoveOrItem.Invoke(ctx); }
    /// <summary>
    /// ToItemID likewise returns void. Any converted value travels back in ctx, not as a return
    /// value of this entry.
    /// </summary>
    public static void ToItemID(LibRecomp.RecompContext ctx) { Patches.ToItemID.Invoke(ctx); }
    /// <summary>
    /// Each of the MoveAction entries forwards to its own Patches member. This class has no table
    /// or switch that chooses among them, so the decision about which one runs is made by whoever
    /// calls it.
    /// </summary>
    public static void IronTailMoveAction(LibRecomp.RecompContext ctx) { Patches.IronTailMoveAction.Invoke(ctx); }
    public static void sub_805768C(LibRecomp.RecompContext ctx) { Patches.sub_805768C.Invoke(ctx); }
    public static void YawnMoveAction(LibRecomp.RecompContext ctx) { Patches.YawnMoveAction.Invoke(ctx); }
    public static void BasicSleepMoveAction(LibRecomp.RecompContext ctx) { Patches.BasicSleepMoveAction.Invoke(ctx); }
    public static void NightmareMoveAction(LibRecomp.RecompContext ctx) { Patches.NightmareMoveAction.Invoke(ctx); }
    public static void MorningSunMoveAction(LibRecomp.RecompContext ctx) { Patches.MorningSunMoveAction.Invoke(ctx); }
    public static void VitalThrowMoveAction(LibRecomp.RecompContext ctx) { Patches.VitalThrowMoveAction.Invoke(ctx); }
    public static void DigMoveAction(LibRecomp.RecompContext ctx) { Patches.DigMoveAction.Invoke(ctx); }
    public static void SweetScentMoveAction(LibRecomp.RecompContext ctx) { Patches.SweetScentMoveAction.Invoke(ctx); }
    public static void CharmMoveAction(LibRecomp.RecompContext ctx) { Patches.CharmMoveAction.Invoke(ctx); }
    public static void RainDanceMoveAction(LibRecomp.RecompContext ctx) { Patches.RainDanceMoveAction.Invoke(ctx); }
    public static void HailMoveAction(LibRecomp.RecompContext ctx) { Patches.HailMoveAction.Invoke(ctx); }
    public static void sub_80578EC(LibRecomp.RecompContext ctx) { Patches.sub_80578EC.Invoke(ctx); }
    public static void BubbleMoveAction(LibRecomp.RecompContext ctx) { Patches.BubbleMoveAction.Invoke(ctx); }
    public static void EncoreMoveAction(LibRecomp.RecompContext ctx) { Patches.EncoreMoveAction.Invoke(ctx); }
    public static void RageMoveAction(LibRecomp.RecompContext ctx) { Patches.RageMoveAction.Invoke(ctx); }
    public static void SuperFangMoveAction(LibRecomp.RecompContext ctx) { Patches.SuperFangMoveAction.Invoke(ctx); }
    public static void PainSplitMoveAction(LibRecomp.RecompContext ctx) { Patches.PainSplitMoveAction.Invoke(ctx); }
    public static void TormentMoveAction(LibRecomp.RecompContext ctx) { Patches.TormentMoveAction.Invoke(ctx); }
    public static void StringShotMoveAction(LibRecomp.RecompContext ctx) { Patches.StringShotMoveAction.Invoke(ctx); }
    public static void SwaggerMoveAction(LibRecomp.RecompContext ctx) { Patches.SwaggerMoveAction.Invoke(ctx); }
    public static void SnoreMoveAction(LibRecomp.RecompContext ctx) { Patches.SnoreMoveAction.Invoke(ctx); }
    public static void ScreechMoveAction(LibRecomp.RecompContext ctx) { Patches.ScreechMoveAction.Invoke(ctx); }
    public static void RockSlideMoveAction(LibRecomp.RecompContext ctx) { Patches.RockSlideMoveAction.Invoke(ctx); }
    public static void WeatherBallMoveAction(LibRecomp.RecompContext ctx) { Patches.WeatherBallMoveAction.Invoke(ctx); }
    public static void WhirlpoolMoveAction(LibRecomp.RecompContext ctx) { Patches.WhirlpoolMoveAction.Invoke(ctx); }
    public static void FakeTearsMoveAction(LibRecomp.RecompContext ctx) { Patches.FakeTearsMoveAction.Invoke(ctx); }
    public static void SpiteMoveAction(LibRecomp.RecompContext ctx) { Patches.SpiteMoveAction.Invoke(ctx); }
    public static void FocusEnergyMoveAction(LibRecomp.RecompContext ctx) { Patches.FocusEnergyMoveAction.Invoke(ctx); }
    public static void SmokescreenMoveAction(LibRecomp.RecompContext ctx) { Patches.SmokescreenMoveAction.Invoke(ctx); }
    public static void MirrorMoveMoveAction(LibRecomp.RecompContext ctx) { Patches.MirrorMoveMoveAction.Invoke(ctx); }
    public static void OverheatMoveAction(LibRecomp.RecompContext ctx) { Patches.OverheatMoveAction.Invoke(ctx); }
    public static void AuroraBeamMoveAction(LibRecomp.RecompContext ctx) { Patches.AuroraBeamMoveAction.Invoke(ctx); }
    public static void MementoMoveAction(LibRecomp.RecompContext ctx) { Patches.MementoMoveAction.Invoke(ctx); }
    public static void OctazookaMoveAction(LibRecomp.RecompContext ctx) { Patches.OctazookaMoveAction.Invoke(ctx); }
    public static void FlatterMoveAction(LibRecomp.RecompContext ctx) { Patches.FlatterMoveAction.Invoke(ctx); }
    public static void WillOWispMoveAction(LibRecomp.RecompContext ctx) { Patches.WillOWispMoveAction.Invoke(ctx); }
    public static void ReturnMoveAction(LibRecomp.RecompContext ctx) { Patches.ReturnMoveAction.Invoke(ctx); }
    public static void GrudgeMoveAction(LibRecomp.RecompContext ctx) { Patches.GrudgeMoveAction.Invoke(ctx); }
    public static void CounterMoveAction(LibRecomp.RecompContext ctx) { Patches.CounterMoveAction.Invoke(ctx); }
    public static void FlameWheelMoveAction(LibRecomp.RecompContext ctx) { Patches.FlameWheelMoveAction.Invoke(ctx); }
    public static void BasicFireMoveAction(LibRecomp.RecompContext ctx) { Patches.BasicFireMoveAction.Invoke(ctx); }
    public static void ExposeMoveAction(LibRecomp.RecompContext ctx) { Patches.ExposeMoveAction.Invoke(ctx); }
    public static void DoubleTeamMoveAction(LibRecomp.RecompContext ctx) { Patches.DoubleTeamMoveAction.Invoke(ctx); }
    public static void GustMoveAction(LibRecomp.RecompContext ctx) { Patches.GustMoveAction.Invoke(ctx); }
    public static void BasicRaiseDefenseMoveAction(LibRecomp.RecompContext ctx) { Patches.BasicRaiseDefenseMoveAction.Invoke(ctx); }
    public static void DisableMoveAction(LibRecomp.RecompContext ctx) { Patches.DisableMoveAction.Invoke(ctx); }
    public static void BasicRaiseAttackMoveAction(LibRecomp.RecompContext ctx) { Patches.BasicRaiseAttackMoveAction.Invoke(ctx); }
    public static void RazorWindMoveAction(LibRecomp.RecompContext ctx) { Patches.RazorWindMoveAction.Invoke(ctx); }
    public static void BideMoveAction(LibRecomp.RecompContext ctx) { Patches.BideMoveAction.Invoke(ctx); }
    /// <summary>
    /// BideMoveAction and Bide2MoveAction are separate entries with separate Patches members. A
    /// call to one never reaches the other through this class.
    /// </summary>
    public static void Bide2MoveAction(LibRecomp.RecompContext ctx) { Patches.Bide2MoveAction.Invoke(ctx); }
    public static void ShadowBallMoveAction(LibRecomp.RecompContext ctx) { Patches.ShadowBallMoveAction.Invoke(ctx); }
    public static void BiteMoveAction(LibRecomp.RecompContext ctx) { Patches.BiteMoveAction.Invoke(ctx); }
    public static void ThunderMoveAction(LibRecomp.RecompContext ctx) { Patches.ThunderMoveAction.Invoke(ctx); }
    public static void EndeavorMoveAction(LibRecomp.RecompContext ctx) { Patches.EndeavorMoveAction.Invoke(ctx); }
    public static void FacadeMoveAction(LibRecomp.RecompContext ctx) { Patches.FacadeMoveAction.Invoke(ctx); }
    public static void sub_8058580(LibRecomp.RecompContext ctx) { Patches.sub_8058580.Invoke(ctx); }
    public static void BrickBreakMoveAction(LibRecomp.RecompContext ctx) { Patches.BrickBreakMoveAction.Invoke(ctx); }
    public static void RockTombMoveAction(LibRecomp.RecompContext ctx) { Patches.RockTombMoveAction.Invoke(ctx); }
    public static void FocusPunchMoveAction(LibRecomp.RecompContext ctx) { Patches.FocusPunchMoveAction.Invoke(ctx); }
    public static void GigaDrainMoveAction(LibRecomp.RecompContext ctx) { Patches.GigaDrainMoveAction.Invoke(ctx); }
    public static void ReversalMoveAction(LibRecomp.RecompContext ctx) { Patches.ReversalMoveAction.Invoke(ctx); }
    public static void SmellingSaltMoveAction(LibRecomp.RecompContext ctx) { Patches.SmellingSaltMoveAction.Invoke(ctx); }
    public static void MetalSoundMoveAction(LibRecomp.RecompContext ctx) { Patches.MetalSoundMoveAction.Invoke(ctx); }
    public static void TickleMoveAction(LibRecomp.RecompContext ctx) { Patches.TickleMoveAction.Invoke(ctx); }
    public static void sub_805889C(LibRecomp.RecompContext ctx) { Patches.sub_805889C.Invoke(ctx); }
    public static void HazeMoveAction(LibRecomp.RecompContext ctx) { Patches.HazeMoveAction.Invoke(ctx); }
    public static void OutrageMoveAction(LibRecomp.RecompContext ctx) { Patches.OutrageMoveAction.Invoke(ctx); }
    public static void LowKickMoveAction(LibRecomp.RecompContext ctx) { Patches.LowKickMoveAction.Invoke(ctx); }
    public static void AncientPowerMoveAction(LibRecomp.RecompContext ctx) { Patches.AncientPowerMoveAction.Invoke(ctx); }
    public static void SynthesisMoveAction(LibRecomp.RecompContext ctx) { Patches.SynthesisMoveAction.Invoke(ctx); }
    public static void AgilityMoveAction(LibRecomp.RecompContext ctx) { Patches.AgilityMoveAction.Invoke(ctx); }
    public static void RapidSpinMoveAction(LibRecomp.RecompContext ctx) { Patches.RapidSpinMoveAction.Invoke(ctx); }
    public static void SureShotMoveAction(LibRecomp.RecompContext ctx) { Patches.SureShotMoveAction.Invoke(ctx); }
    public static void CosmicPowerMoveAction(LibRecomp.RecompContext ctx) { Patches.CosmicPowerMoveAction.Invoke(ctx); }
    public static void SkyAttackMoveAction(LibRecomp.RecompContext ctx) { Patches.SkyAttackMoveAction.Invoke(ctx); }
    public static void BasicIceMoveAction(LibRecomp.RecompContext ctx) { Patches.BasicIceMoveAction.Invoke(ctx); }
    public static void MeteorMashMoveAction(LibRecomp.RecompContext ctx) { Patches.MeteorMashMoveAction.Invoke(ctx); }
    public static void EndureMoveAction(LibRecomp.RecompContext ctx) { Patches.EndureMoveAction.Invoke(ctx); }
    public static void ScaryFaceMoveAction(LibRecomp.RecompContext ctx) { Patches.ScaryFaceMoveAction.Invoke(ctx); }
    public static void sub_8058C00(LibRecomp.RecompContext ctx) { Patches.sub_8058C00.Invoke(ctx); }
    public static void PsywaveMoveAction(LibRecomp.RecompContext ctx) { Patches.PsywaveMoveAction.Invoke(ctx); }
    public static void DamageLowerDefMoveAction(LibRecomp.RecompContext ctx) { Patches.DamageLowerDefMoveAction.Invoke(ctx); }
    public static void PsychoBoostMoveAction(LibRecomp.RecompContext ctx) { Patches.PsychoBoostMoveAction.Invoke(ctx); }
    public static void UproarMoveAction(LibRecomp.RecompContext ctx) { Patches.UproarMoveAction.Invoke(ctx); }
    /// <summary>
    /// A new entry must follow the same one-line form: a public static void method taking a
    /// LibRecomp.RecompContext. It also needs a Patches member with the identical name whose Invoke
    /// accepts that context.
    /// </summary>
    public static void WaterSpoutMoveAction(LibRecomp.RecompContext ctx) { Patches.WaterSpoutMoveAction.Invoke(ctx); }
}
