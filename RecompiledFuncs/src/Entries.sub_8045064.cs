/*
 * Exposes a flat set of public static entry points. Each takes one RecompContext and forwards it
 * untouched to the Patches member of the same name. No entry here reads or changes ctx, holds
 * state or checks arguments, so behaviour, ordering rules and error handling all come from
 * Patches. Because every entry has the same void(RecompContext) shape, callers can bind any of
 * them through one delegate type such as Action<RecompContext>. Nothing is returned, so results
 * can only come back through ctx or through state the callee writes elsewhere.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;

public static partial class Funcs
{
    /// <summary>
    /// Every entry below follows this shape: it passes the same ctx reference to Patches and
    /// returns when Patches returns. A null ctx is passed on as is. Any exception thrown inside
    /// Patches reaches the caller unchanged, because nothing here catches it. The target is bound
    /// by name at compile time, so renaming or removing a Patches member breaks this file's build
    /// rather than failing at run time.
    /// </summary>
    public static void sub_8045064(RecompContext ctx) { Patches.sub_8045064(ctx); }
    /// <summary>
    /// EntityIsValid returns void like the rest, so any validity answer has to be read from ctx or
    /// shared state after the call, not from a return value.
    /// </summary>
    public static void EntityIsValid(RecompContext ctx) { Patches.EntityIsValid(ctx); }
    public static void GetEntityType(RecompContext ctx) { Patches.GetEntityType(ctx); }
    public static void GetEntityRoom(RecompContext ctx) { Patches.GetEntityRoom(ctx); }
    /// <summary>
    /// GetTrapInfo and GetItemInfo are distinct entries, and neither wrapper calls the other. The
    /// same holds for the _1 variants two lines down, so changing one target leaves its neighbours
    /// as they were.
    /// </summary>
    public static void GetTrapInfo(RecompContext ctx) { Patches.GetTrapInfo(ctx); }
    public static void GetItemInfo(RecompContext ctx) { Patches.GetItemInfo(ctx); }
    public static void GetTrapData_1(RecompContext ctx) { Patches.GetTrapData_1(ctx); }
    public static void GetItemData_1(RecompContext ctx) { Patches.GetItemData_1(ctx); }
    public static void GetTileAtEntity(RecompContext ctx) { Patches.GetTileAtEntity(ctx); }
    /// <summary>
    /// GetTileAtEntitySafe and GetTileAtEntity forward to separate members. Whatever separates them
    /// is decided inside Patches, because this layer adds no bounds or null checks of its own.
    /// </summary>
    public static void GetTileAtEntitySafe(RecompContext ctx) { Patches.GetTileAtEntitySafe(ctx); }
    public static void sub_804513C(RecompContext ctx) { Patches.sub_804513C(ctx); }
    public static void sub_804522C(RecompContext ctx) { Patches.sub_804522C(ctx); }
    /// <summary>
    /// UpdateEntityPixelPos, SetEntityPixelPos and IncreaseEntityPixelPos each make one call and
    /// share no code here. If one builds on another, that chaining happens in Patches, not through
    /// these wrappers.
    /// </summary>
    public static void UpdateEntityPixelPos(RecompContext ctx) { Patches.UpdateEntityPixelPos(ctx); }
    public static void SetEntityPixelPos(RecompContext ctx) { Patches.SetEntityPixelPos(ctx); }
    public static void IncreaseEntityPixelPos(RecompContext ctx) { Patches.IncreaseEntityPixelPos(ctx); }
    public static void sub_80453AC(RecompContext ctx) { Patches.sub_80453AC(ctx); }
    public static void sub_804550C(RecompContext ctx) { Patches.sub_804550C(ctx); }
    public static void SpawnTrap(RecompContext ctx) { Patches.SpawnTrap(ctx); }
    public static void SpawnItemEntity(RecompContext ctx) { Patches.SpawnItemEntity(ctx); }
    public static void sub_80457DC(RecompContext ctx) { Patches.sub_80457DC(ctx); }
    public static void ShouldMinimapDisplayEntity(RecompContext ctx) { Patches.ShouldMinimapDisplayEntity(ctx); }
    public static void ShouldDisplayEntity(RecompContext ctx) { Patches.ShouldDisplayEntity(ctx); }
    /// <summary>
    /// CanSeeTarget, CanTargetEntity and CanTargetPosition are still void calls that all receive
    /// the same ctx. If an answer is placed in ctx, a caller making two of these back to back
    /// should read the first answer before the second call gets that ctx.
    /// </summary>
    public static void CanSeeTarget(RecompContext ctx) { Patches.CanSeeTarget(ctx); }
    public static void CanTargetEntity(RecompContext ctx) { Patches.CanTargetEntity(ctx); }
    public static void sub_8045A70(RecompContext ctx) { Patches.sub_8045A70(ctx); }
    public static void sub_8045AAC(RecompContext ctx) { Patches.sub_8045AAC(ctx); }
    public static void CanTargetPosition(RecompContext ctx) { Patches.CanTargetPosition(ctx); }
    public static void sub_8045ACC(RecompContext ctx) { Patches.sub_8045ACC(ctx); }
    public static void GetTeamMemberEntityIndex(RecompContext ctx) { Patches.GetTeamMemberEntityIndex(ctx); }
    public static void SubstitutePlaceholderStringTags(RecompContext ctx) { Patches.SubstitutePlaceholderStringTags(ctx); }
    public static void sub_8045BF8(RecompContext ctx) { Patches.sub_8045BF8(ctx); }
    public static void sub_8045C08(RecompContext ctx) { Patches.sub_8045C08(ctx); }
    public static void sub_8045C18(RecompContext ctx) { Patches.sub_8045C18(ctx); }
    public static void CreateItemWithStickyChance(RecompContext ctx) { Patches.CreateItemWithStickyChance(ctx); }
    public static void CreateFloorItems(RecompContext ctx) { Patches.CreateFloorItems(ctx); }
    /// <summary>
    /// TryLeaderItemPickUp_Async is a plain synchronous call despite its suffix. No Task is
    /// returned, so the wrapper finishes only when Patches returns, and any waiting or resuming has
    /// to be handled in Patches or through ctx. The same applies to PotentiallyCreateMusicBox_Async
    /// and MusicBoxCreation_Async below.
    /// </summary>
    public static void TryLeaderItemPickUp_Async(RecompContext ctx) { Patches.TryLeaderItemPickUp_Async(ctx); }
    public static void SpawnItem(RecompContext ctx) { Patches.SpawnItem(ctx); }
    public static void RemoveGroundItem(RecompContext ctx) { Patches.RemoveGroundItem(ctx); }
    public static void GetItemIconId(RecompContext ctx) { Patches.GetItemIconId(ctx); }
    public static void sub_80462AC(RecompContext ctx) { Patches.sub_80462AC(ctx); }
    public static void sub_80464AC(RecompContext ctx) { Patches.sub_80464AC(ctx); }
    /// <summary>
    /// SpawnDroppedItemWrapper and SpawnDroppedItem are separate entries. The first does not reach
    /// the second through Funcs; each forwards only to its own Patches member.
    /// </summary>
    public static void SpawnDroppedItemWrapper(RecompContext ctx) { Patches.SpawnDroppedItemWrapper(ctx); }
    public static void SpawnDroppedItem(RecompContext ctx) { Patches.SpawnDroppedItem(ctx); }
    public static void sub_8046734(RecompContext ctx) { Patches.sub_8046734(ctx); }
    public static void sub_8046860(RecompContext ctx) { Patches.sub_8046860(ctx); }
    public static void sub_804687C(RecompContext ctx) { Patches.sub_804687C(ctx); }
    public static void HasHeldItem(RecompContext ctx) { Patches.HasHeldItem(ctx); }
    public static void sub_8046CE4(RecompContext ctx) { Patches.sub_8046CE4(ctx); }
    public static void PotentiallyCreateMusicBox_Async(RecompContext ctx) { Patches.PotentiallyCreateMusicBox_Async(ctx); }
    public static void sub_8046D70(RecompContext ctx) { Patches.sub_8046D70(ctx); }
    public static void MusicBoxCreation_Async(RecompContext ctx) { Patches.MusicBoxCreation_Async(ctx); }
    public static void sub_8046F00(RecompContext ctx) { Patches.sub_8046F00(ctx); }
    /// <summary>
    /// ClearAllItemsWithFlag, AllItemsToPlainSeed, PlayerHasItemWithFlag, CleanUpInventoryItems and
    /// ClearUnpaidFlagFromAllItems take nothing but ctx. Any flag or item selection must therefore
    /// already be in ctx or shared state before the call.
    /// </summary>
    public static void ClearAllItemsWithFlag(RecompContext ctx) { Patches.ClearAllItemsWithFlag(ctx); }
    public static void AllItemsToPlainSeed(RecompContext ctx) { Patches.AllItemsToPlainSeed(ctx); }
    public static void PlayerHasItemWithFlag(RecompContext ctx) { Patches.PlayerHasItemWithFlag(ctx); }
    public static void CleanUpInventoryItems(RecompContext ctx) { Patches.CleanUpInventoryItems(ctx); }
    public static void ClearUnpaidFlagFromAllItems(RecompContext ctx) { Patches.ClearUnpaidFlagFromAllItems(ctx); }
    public static void HandleStraightProjectileThrow(RecompContext ctx) { Patches.HandleStraightProjectileThrow(ctx); }
    public static void HandleCurvedProjectileThrow(RecompContext ctx) { Patches.HandleCurvedProjectileThrow(ctx); }
    public static void CanProjectileHitTarget(RecompContext ctx) { Patches.CanProjectileHitTarget(ctx); }
    public static void sub_80479B8(RecompContext ctx) { Patches.sub_80479B8(ctx); }
    /// <summary>
    /// nullsub_205 forwards instead of having an empty body here, so whatever Patches defines for
    /// it runs on every call. The later nullsub entries follow the same rule.
    /// </summary>
    public static void nullsub_205(RecompContext ctx) { Patches.nullsub_205(ctx); }
    /// <summary>
    /// The item-action entries from here down to MusicBoxItemAction each forward on their own, with
    /// no shared dispatcher in this layer. An action is reachable through Funcs only once a line of
    /// this shape exists for it.
    /// </summary>
    public static void SleepSeedItemAction(RecompContext ctx) { Patches.SleepSeedItemAction(ctx); }
    public static void sub_80482FC(RecompContext ctx) { Patches.sub_80482FC(ctx); }
    public static void sub_8048340(RecompContext ctx) { Patches.sub_8048340(ctx); }
    public static void HealSeedItemAction(RecompContext ctx) { Patches.HealSeedItemAction(ctx); }
    public static void OranBerryItemAction(RecompContext ctx) { Patches.OranBerryItemAction(ctx); }
    public static void SitrusBerryItemAction(RecompContext ctx) { Patches.SitrusBerryItemAction(ctx); }
    public static void MaxElixirAction(RecompContext ctx) { Patches.MaxElixirAction(ctx); }
    public static void LifeSeedItemAction(RecompContext ctx) { Patches.LifeSeedItemAction(ctx); }
    public static void BlinkerSeedItemAction(RecompContext ctx) { Patches.BlinkerSeedItemAction(ctx); }
    public static void AllureSeedItemAction(RecompContext ctx) { Patches.AllureSeedItemAction(ctx); }
    public static void QuickSeedItemAction(RecompContext ctx) { Patches.QuickSeedItemAction(ctx); }
    public static void EyedropSeedItemAction(RecompContext ctx) { Patches.EyedropSeedItemAction(ctx); }
    public static void CheriBerryItemAction(RecompContext ctx) { Patches.CheriBerryItemAction(ctx); }
    public static void PechaBerryItemAction(RecompContext ctx) { Patches.PechaBerryItemAction(ctx); }
    public static void WarpSeedItemAction(RecompContext ctx) { Patches.WarpSeedItemAction(ctx); }
    public static void ChestoBerryItemAction(RecompContext ctx) { Patches.ChestoBerryItemAction(ctx); }
    public static void TotterSeedItemAction(RecompContext ctx) { Patches.TotterSeedItemAction(ctx); }
    public static void JoySeedItemAction(RecompContext ctx) { Patches.JoySeedItemAction(ctx); }
    public static void StunSeedItemAction(RecompContext ctx) { Patches.StunSeedItemAction(ctx); }
    public static void PlainSeedItemAction(RecompContext ctx) { Patches.PlainSeedItemAction(ctx); }
    public static void DoomSeedItemAction(RecompContext ctx) { Patches.DoomSeedItemAction(ctx); }
    public static void RawstBerryItemAction(RecompContext ctx) { Patches.RawstBerryItemAction(ctx); }
    public static void HungerSeedItemAction(RecompContext ctx) { Patches.HungerSeedItemAction(ctx); }
    public static void GinsengItemAction(RecompContext ctx) { Patches.GinsengItemAction(ctx); }
    public static void BlastSeedItemAction(RecompContext ctx) { Patches.BlastSeedItemAction(ctx); }
    public static void sub_80487CC(RecompContext ctx) { Patches.sub_80487CC(ctx); }
    /// <summary>
    /// HandleGummiItemAction and the four stat-item entries after it are separate calls. Nothing
    /// here routes ProteinItemAction or the others through HandleGummiItemAction, so any sharing
    /// between them lives in Patches.
    /// </summary>
    public static void HandleGummiItemAction(RecompContext ctx) { Patches.HandleGummiItemAction(ctx); }
    public static void ProteinItemAction(RecompContext ctx) { Patches.ProteinItemAction(ctx); }
    public static void CalciumItemAction(RecompContext ctx) { Patches.CalciumItemAction(ctx); }
    public static void IronItemAction(RecompContext ctx) { Patches.IronItemAction(ctx); }
    public static void ZincItemAction(RecompContext ctx) { Patches.ZincItemAction(ctx); }
    public static void nullsub_94(RecompContext ctx) { Patches.nullsub_94(ctx); }
    public static void sub_8048950(RecompContext ctx) { Patches.sub_8048950(ctx); }
    public static void sub_8048A68(RecompContext ctx) { Patches.sub_8048A68(ctx); }
    public static void HandleLinkBoxAction(RecompContext ctx) { Patches.HandleLinkBoxAction(ctx); }
    public static void sub_8048D50(RecompContext ctx) { Patches.sub_8048D50(ctx); }
    public static void KeyItemAction(RecompContext ctx) { Patches.KeyItemAction(ctx); }
    public static void GrimyFoodItemAction(RecompContext ctx) { Patches.GrimyFoodItemAction(ctx); }
    public static void IcePartItemAction(RecompContext ctx) { Patches.IcePartItemAction(ctx); }
    public static void RockPartItemAction(RecompContext ctx) { Patches.RockPartItemAction(ctx); }
    public static void SteelPartItemAction(RecompContext ctx) { Patches.SteelPartItemAction(ctx); }
    public static void WishStoneItemAction(RecompContext ctx) { Patches.WishStoneItemAction(ctx); }
    public static void MusicBoxItemAction(RecompContext ctx) { Patches.MusicBoxItemAction(ctx); }
    public static void GetAIUseItemProbability(RecompContext ctx) { Patches.GetAIUseItemProbability(ctx); }
    public static void IsAdjacentToEnemy(RecompContext ctx) { Patches.IsAdjacentToEnemy(ctx); }
    /// <summary>
    /// GetTile and GetTileMut both forward the same ctx with no extra argument. Any difference
    /// between them comes from what Patches does with ctx, not from anything this layer passes.
    /// </summary>
    public static void GetTile(RecompContext ctx) { Patches.GetTile(ctx); }
    public static void GetTileMut(RecompContext ctx) { Patches.GetTileMut(ctx); }
    public static void sub_80495E4(RecompContext ctx) { Patches.sub_80495E4(ctx); }
    public static void LoadDungeonTilesetAssets(RecompContext ctx) { Patches.LoadDungeonTilesetAssets(ctx); }
    /// <summary>
    /// ShowWindowsInternal and RestoreSavedWindows are independent calls. If windows must be saved
    /// before they are restored, the caller or Patches has to keep that order, because these
    /// wrappers check nothing.
    /// </summary>
    public static void ShowWindowsInternal(RecompContext ctx) { Patches.ShowWindowsInternal(ctx); }
    public static void nullsub_152(RecompContext ctx) { Patches.nullsub_152(ctx); }
    public static void RestoreSavedWindows(RecompContext ctx) { Patches.RestoreSavedWindows(ctx); }
    public static void nullsub_153(RecompContext ctx) { Patches.nullsub_153(ctx); }
    public static void sub_8006544(RecompContext ctx) { Patches.sub_8006544(ctx); }
    public static void AddWindow(RecompContext ctx) { Patches.AddWindow(ctx); }
    /// <summary>
    /// The five PutWindow...Tilemap entries and PutHeaderWindowTopBorderTilemap do not call one
    /// another. If a window's borders and fill must be drawn in a set order, the caller or Patches
    /// enforces it.
    /// </summary>
    public static void PutWindowTopBorderTilemap(RecompContext ctx) { Patches.PutWindowTopBorderTilemap(ctx); }
    public static void PutWindowLeftBorderTilemap(RecompContext ctx) { Patches.PutWindowLeftBorderTilemap(ctx); }
    public static void PutWindowFillTilemap(RecompContext ctx) { Patches.PutWindowFillTilemap(ctx); }
    public static void PutWindowRightBorderTilemap(RecompContext ctx) { Patches.PutWindowRightBorderTilemap(ctx); }
    public static void PutWindowBottomBorderTilemap(RecompContext ctx) { Patches.PutWindowBottomBorderTilemap(ctx); }
    public static void PutHeaderWindowTopBorderTilemap(RecompContext ctx) { Patches.PutHeaderWindowTopBorderTilemap(ctx); }
    public static void sub_8007334(RecompContext ctx) { Patches.sub_8007334(ctx); }
    public static void nullsub_154(RecompContext ctx) { Patches.nullsub_154(ctx); }
    public static void sub_80073B8(RecompContext ctx) { Patches.sub_80073B8(ctx); }
    public static void nullsub_155(RecompContext ctx) { Patches.nullsub_155(ctx); }
    public static void sub_80073E0(RecompContext ctx) { Patches.sub_80073E0(ctx); }
    public static void nullsub_156(RecompContext ctx) { Patches.nullsub_156(ctx); }
    /// <summary>
    /// DrawCharOnWindow and DrawCharOnWindowInternal are both public. A caller can reach either
    /// directly, since this layer does not restrict access to the Internal one.
    /// </summary>
    public static void DrawCharOnWindow(RecompContext ctx) { Patches.DrawCharOnWindow(ctx); }
    public static void sub_8007464(RecompContext ctx) { Patches.sub_8007464(ctx); }
    public static void DrawCharOnWindowInternal(RecompContext ctx) { Patches.DrawCharOnWindowInternal(ctx); }
    /// <summary>
    /// AddDoubleUnderScoreHighlight, AddUnderScoreHighlight and AddUnderScoreHighlightInternal each
    /// forward separately. No entry here invokes another, so a change to one Patches member does
    /// not alter the others' path through Funcs.
    /// </summary>
    public static void AddDoubleUnderScoreHighlight(RecompContext ctx) { Patches.AddDoubleUnderScoreHighlight(ctx); }
    public static void sub_80078E8(RecompContext ctx) { Patches.sub_80078E8(ctx); }
    public static void AddUnderScoreHighlight(RecompContext ctx) { Patches.AddUnderScoreHighlight(ctx); }
    public static void nullsub_129(RecompContext ctx) { Patches.nullsub_129(ctx); }
    public static void AddUnderScoreHighlightInternal(RecompContext ctx) { Patches.AddUnderScoreHighlightInternal(ctx); }
    public static void sub_8007A78(RecompContext ctx) { Patches.sub_8007A78(ctx); }
    public static void nullsub_157(RecompContext ctx) { Patches.nullsub_157(ctx); }
    public static void sub_8007AA4(RecompContext ctx) { Patches.sub_8007AA4(ctx); }
    public static void sub_8007B7C(RecompContext ctx) { Patches.sub_8007B7C(ctx); }
    public static void nullsub_158(RecompContext ctx) { Patches.nullsub_158(ctx); }
    public static void sub_8007BA8(RecompContext ctx) { Patches.sub_8007BA8(ctx); }
    public static void sub_8007CD4(RecompContext ctx) { Patches.sub_8007CD4(ctx); }
    public static void nullsub_159(RecompContext ctx) { Patches.nullsub_159(ctx); }
    public static void sub_8007D00(RecompContext ctx) { Patches.sub_8007D00(ctx); }
    public static void WriteGFXToBG0Window(RecompContext ctx) { Patches.WriteGFXToBG0Window(ctx); }
    public static void nullsub_160(RecompContext ctx) { Patches.nullsub_160(ctx); }
    public static void WriteGFXToWindow(RecompContext ctx) { Patches.WriteGFXToWindow(ctx); }
    /// <summary>
    /// FlipPixelsHorizontally is its own entry. The Flipped portrait entries further down do not
    /// call it through this layer.
    /// </summary>
    public static void FlipPixelsHorizontally(RecompContext ctx) { Patches.FlipPixelsHorizontally(ctx); }
    public static void sub_8007FEC(RecompContext ctx) { Patches.sub_8007FEC(ctx); }
    public static void nullsub_161(RecompContext ctx) { Patches.nullsub_161(ctx); }
    public static void sub_8008030(RecompContext ctx) { Patches.sub_8008030(ctx); }
    public static void sub_80081A4(RecompContext ctx) { Patches.sub_80081A4(ctx); }
    /// <summary>
    /// DisplayMonPortraitSprite, DisplayMonPortrait and their Flipped counterparts are four
    /// separate calls. Choosing between flipped and unflipped drawing happens in the caller's pick
    /// of entry, not inside this file.
    /// </summary>
    public static void DisplayMonPortraitSprite(RecompContext ctx) { Patches.DisplayMonPortraitSprite(ctx); }
    public static void nullsub_162(RecompContext ctx) { Patches.nullsub_162(ctx); }
    public static void DisplayMonPortrait(RecompContext ctx) { Patches.DisplayMonPortrait(ctx); }
    public static void sub_8008334(RecompContext ctx) { Patches.sub_8008334(ctx); }
    public static void DisplayMonPortraitSpriteFlipped(RecompContext ctx) { Patches.DisplayMonPortraitSpriteFlipped(ctx); }
    public static void nullsub_163(RecompContext ctx) { Patches.nullsub_163(ctx); }
    public static void DisplayMonPortraitFlipped(RecompContext ctx) { Patches.DisplayMonPortraitFlipped(ctx); }
    public static void sub_8049820(RecompContext ctx) { Patches.sub_8049820(ctx); }
    public static void sub_8049840(RecompContext ctx) { Patches.sub_8049840(ctx); }
    public static void sub_8049884(RecompContext ctx) { Patches.sub_8049884(ctx); }
    public static void sub_80498A8(RecompContext ctx) { Patches.sub_80498A8(ctx); }
    public static void sub_8049B8C(RecompContext ctx) { Patches.sub_8049B8C(ctx); }
    public static void sub_8049BB0(RecompContext ctx) { Patches.sub_8049BB0(ctx); }
    /// <summary>
    /// UpdateTrapsVisibility and DiscoverMinimap read whatever state ctx and shared memory hold at
    /// the moment of the call. Nothing here refreshes that state first, so calling order relative
    /// to position or camera updates is left to the caller.
    /// </summary>
    public static void UpdateTrapsVisibility(RecompContext ctx) { Patches.UpdateTrapsVisibility(ctx); }
    public static void sub_804A1F0(RecompContext ctx) { Patches.sub_804A1F0(ctx); }
    public static void sub_804A49C(RecompContext ctx) { Patches.sub_804A49C(ctx); }
    public static void ChangeDungeonCameraPos(RecompContext ctx) { Patches.ChangeDungeonCameraPos(ctx); }
    public static void sub_804AA60(RecompContext ctx) { Patches.sub_804AA60(ctx); }
    public static void sub_804AAAC(RecompContext ctx) { Patches.sub_804AAAC(ctx); }
    public static void sub_804AAD4(RecompContext ctx) { Patches.sub_804AAD4(ctx); }
    public static void DiscoverMinimap(RecompContext ctx) { Patches.DiscoverMinimap(ctx); }
    public static void PosHasItem(RecompContext ctx) { Patches.PosHasItem(ctx); }
    public static void GetMonsterAtPos(RecompContext ctx) { Patches.GetMonsterAtPos(ctx); }
    public static void sub_804AD34(RecompContext ctx) { Patches.sub_804AD34(ctx); }
    public static void sub_804AE08(RecompContext ctx) { Patches.sub_804AE08(ctx); }
    public static void sub_804AE84(RecompContext ctx) { Patches.sub_804AE84(ctx); }
    public static void IsTileGround(RecompContext ctx) { Patches.IsTileGround(ctx); }
    public static void IsWaterTileset(RecompContext ctx) { Patches.IsWaterTileset(ctx); }
    /// <summary>
    /// GenerateFloor and the Generate...Floor entries below it each forward on their own. No layout
    /// is chosen in this layer, so a direct call to GenerateStandardFloor reaches only that
    /// routine, whatever GenerateFloor itself would pick.
    /// </summary>
    public static void GenerateFloor(RecompContext ctx) { Patches.GenerateFloor(ctx); }
    public static void sub_804B534(RecompContext ctx) { Patches.sub_804B534(ctx); }
    public static void GenerateStandardFloor(RecompContext ctx) { Patches.GenerateStandardFloor(ctx); }
    public static void GenerateOuterRingFloor(RecompContext ctx) { Patches.GenerateOuterRingFloor(ctx); }
    public static void GenerateCrossroadsFloor(RecompContext ctx) { Patches.GenerateCrossroadsFloor(ctx); }
    public static void GenerateLineFloor(RecompContext ctx) { Patches.GenerateLineFloor(ctx); }
    public static void GenerateCrossFloor(RecompContext ctx) { Patches.GenerateCrossFloor(ctx); }
    public static void GenerateBeetleFloor(RecompContext ctx) { Patches.GenerateBeetleFloor(ctx); }
    public static void MergeRoomsVertically(RecompContext ctx) { Patches.MergeRoomsVertically(ctx); }
    public static void GenerateOuterRoomsFloor(RecompContext ctx) { Patches.GenerateOuterRoomsFloor(ctx); }
    public static void ProcessFixedRoom(RecompContext ctx) { Patches.ProcessFixedRoom(ctx); }
    public static void sub_804C790(RecompContext ctx) { Patches.sub_804C790(ctx); }
    public static void GenerateOneRoomMonsterHouseFloor(RecompContext ctx) { Patches.GenerateOneRoomMonsterHouseFloor(ctx); }
    public static void GenerateTwoRoomsWithMonsterHouseFloor(RecompContext ctx) { Patches.GenerateTwoRoomsWithMonsterHouseFloor(ctx); }
    public static void GenerateExtraHallways(RecompContext ctx) { Patches.GenerateExtraHallways(ctx); }
    /// <summary>
    /// GetGridPositions, InitDungeonGrid, AssignRooms, CreateRoomsAndAnchors,
    /// GenerateSecondaryStructures and AssignRandomGridCellConnections add no ordering checks. A
    /// call made before the grid is prepared is not caught here; any such rule must be kept by the
    /// caller or by Patches.
    /// </summary>
    public static void GetGridPositions(RecompContext ctx) { Patches.GetGridPositions(ctx); }
    public static void InitDungeonGrid(RecompContext ctx) { Patches.InitDungeonGrid(ctx); }
    public static void AssignRooms(RecompContext ctx) { Patches.AssignRooms(ctx); }
    public static void CreateRoomsAndAnchors(RecompContext ctx) { Patches.CreateRoomsAndAnchors(ctx); }
    public static void GenerateSecondaryStructures(RecompContext ctx) { Patches.GenerateSecondaryStructures(ctx); }
    /// <summary>
    /// AssignRandomGridCellConnections ends the list. An entry added here needs a Patches member
    /// with the same name and a parameter list that accepts a RecompContext, or the file will not
    /// compile.
    /// </summary>
    public static void AssignRandomGridCellConnections(RecompContext ctx) { Patches.AssignRandomGridCellConnections(ctx); }
}
