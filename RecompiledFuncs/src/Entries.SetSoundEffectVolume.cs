/*
 * Gives each routine a public static entry point on Funcs that takes a RecompContext and passes it
 * straight to the member of the same name under the nested Funcs.Patches type, through that
 * member's Invoke. No wrapper reads, checks or changes the context. None keeps state, catches
 * errors or enforces an order between calls. So what a call does depends entirely on what its
 * Patches member does with the context it is given. Every wrapper returns void, so any result a
 * caller expects has to be read back from the context or from other state that Invoke touches.
 * This alias lets each body write Patches.X instead of the full nested path.
 */
using Patches = RecompiledFuncs.Funcs.Patches;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// This line sets the pattern every method below follows. The same ctx reference goes to Invoke
    /// with nothing done before or after the call. A null ctx is not caught here and reaches Invoke
    /// as is. An exception thrown inside Invoke propagates to the caller, because there is no try
    /// or catch. If Invoke returns a value, the expression body discards it. The method matches the
    /// shape of Action&lt;RecompContext&gt;, so it can be passed as a method group wherever that
    /// delegate type is expected.
    /// </summary>
    public static void SetSoundEffectVolume(RecompContext ctx) => Patches.SetSoundEffectVolume.Invoke(ctx);
    /// <summary>
    /// This wrapper and the next one share a suffix but point at two separate Patches members.
    /// Neither calls the other, and this file enforces no calling order between them.
    /// </summary>
    public static void StopFanfareSE(RecompContext ctx) => Patches.StopFanfareSE.Invoke(ctx);
    public static void FadeOutFanfareSE(RecompContext ctx) => Patches.FadeOutFanfareSE.Invoke(ctx);
    /// <summary>
    /// Like every query-named wrapper below (Has, Is, Get, Count, Find), this returns void. A
    /// caller that needs the answer must take it from the context after the call, not from a return
    /// value.
    /// </summary>
    public static void HasIQForSkill(RecompContext ctx) => Patches.HasIQForSkill.Invoke(ctx);
    public static void GetNumAvailableIQSkills(RecompContext ctx) => Patches.GetNumAvailableIQSkills.Invoke(ctx);
    /// <summary>
    /// ToggleIQSkill, SetIQSkill and SetDefaultIQSkills each forward on their own. Any shared state
    /// they act on is reached only through ctx or the Patches members, never through this class.
    /// </summary>
    public static void ToggleIQSkill(RecompContext ctx) => Patches.ToggleIQSkill.Invoke(ctx);
    public static void SetIQSkill(RecompContext ctx) => Patches.SetIQSkill.Invoke(ctx);
    public static void SetDefaultIQSkills(RecompContext ctx) => Patches.SetDefaultIQSkills.Invoke(ctx);
    public static void IsIQSkillSet(RecompContext ctx) => Patches.IsIQSkillSet.Invoke(ctx);
    /// <summary>
    /// Names such as sub_808ECFC stand exactly as written, and the wrapper's name must match its
    /// Patches member character for character. The compiler only checks that the Patches member
    /// exists. A wrapper pointing at a different but existing member would still build, so check
    /// both names when adding or renaming an entry.
    /// </summary>
    public static void sub_808ECFC(RecompContext ctx) => Patches.sub_808ECFC.Invoke(ctx);
    public static void sub_808ED00(RecompContext ctx) => Patches.sub_808ED00.Invoke(ctx);
    /// <summary>
    /// This Save and Restore pair are two independent forwards. Nothing here makes one call the
    /// other or checks that they run in matching order. Any pairing that callers rely on is not
    /// enforced in this file.
    /// </summary>
    public static void SaveRecruitedPokemon(RecompContext ctx) => Patches.SaveRecruitedPokemon.Invoke(ctx);
    public static void RestoreRecruitedPokemon(RecompContext ctx) => Patches.RestoreRecruitedPokemon.Invoke(ctx);
    /// <summary>
    /// The Read and Write bit routines from here to WriteHiddenPowerBits come in name pairs, but
    /// each is a single forward with no link to its partner. Whatever buffer or position they use
    /// passes through ctx untouched by this class.
    /// </summary>
    public static void WritePoke1Bits(RecompContext ctx) => Patches.WritePoke1Bits.Invoke(ctx);
    public static void ReadPoke1Bits(RecompContext ctx) => Patches.ReadPoke1Bits.Invoke(ctx);
    /// <summary>
    /// SavePoke2s and RestorePoke2s follow the same rule as the pair above. They are separate
    /// calls, and neither the order of the pair nor whether both happen is checked here.
    /// </summary>
    public static void SavePoke2s(RecompContext ctx) => Patches.SavePoke2s.Invoke(ctx);
    public static void RestorePoke2s(RecompContext ctx) => Patches.RestorePoke2s.Invoke(ctx);
    public static void ReadPoke1LevelBits(RecompContext ctx) => Patches.ReadPoke1LevelBits.Invoke(ctx);
    public static void WritePoke1LevelBits(RecompContext ctx) => Patches.WritePoke1LevelBits.Invoke(ctx);
    public static void ReadHiddenPowerBits(RecompContext ctx) => Patches.ReadHiddenPowerBits.Invoke(ctx);
    public static void WriteHiddenPowerBits(RecompContext ctx) => Patches.WriteHiddenPowerBits.Invoke(ctx);
    public static void SetMonEvolveStatus(RecompContext ctx) => Patches.SetMonEvolveStatus.Invoke(ctx);
    public static void GetMonSummaryScreenEvoStringId(RecompContext ctx) => Patches.GetMonSummaryScreenEvoStringId.Invoke(ctx);
    /// <summary>
    /// This wrapper and the next two keep their names verbatim. No meaning is attached to them here
    /// beyond the Patches member each one reaches.
    /// </summary>
    public static void sub_808F734(RecompContext ctx) => Patches.sub_808F734.Invoke(ctx);
    public static void sub_808F798(RecompContext ctx) => Patches.sub_808F798.Invoke(ctx);
    public static void sub_808F83C(RecompContext ctx) => Patches.sub_808F83C.Invoke(ctx);
    public static void ShowPokemonSummaryWindow(RecompContext ctx) => Patches.ShowPokemonSummaryWindow.Invoke(ctx);
    public static void SetMonSummaryInfo(RecompContext ctx) => Patches.SetMonSummaryInfo.Invoke(ctx);
    /// <summary>
    /// GetDungeonName1 and GetDungeonName2 are distinct members, each bound to its own Patches
    /// entry. Merging them or swapping their targets would change which routine callers reach.
    /// </summary>
    public static void GetDungeonName1(RecompContext ctx) => Patches.GetDungeonName1.Invoke(ctx);
    public static void GetDungeonName2(RecompContext ctx) => Patches.GetDungeonName2.Invoke(ctx);
    public static void IsStairDirectionUp(RecompContext ctx) => Patches.IsStairDirectionUp.Invoke(ctx);
    public static void GetTurnLimit(RecompContext ctx) => Patches.GetTurnLimit.Invoke(ctx);
    public static void IsEnterWithoutGameSave(RecompContext ctx) => Patches.IsEnterWithoutGameSave.Invoke(ctx);
    public static void HasCheckpoint(RecompContext ctx) => Patches.HasCheckpoint.Invoke(ctx);
    public static void IsLevelResetDungeon(RecompContext ctx) => Patches.IsLevelResetDungeon.Invoke(ctx);
    public static void GetMaxItemsAllowed(RecompContext ctx) => Patches.GetMaxItemsAllowed.Invoke(ctx);
    public static void IsMoneyAllowed(RecompContext ctx) => Patches.IsMoneyAllowed.Invoke(ctx);
    public static void GetRescuesAllowed(RecompContext ctx) => Patches.GetRescuesAllowed.Invoke(ctx);
    public static void IsRecruitingEnabled(RecompContext ctx) => Patches.IsRecruitingEnabled.Invoke(ctx);
    public static void CanLeaderSwitch(RecompContext ctx) => Patches.CanLeaderSwitch.Invoke(ctx);
    /// <summary>
    /// This getter, like the other dungeon-rule getters above it, only hands off the context. Any
    /// value it yields is read from ctx after the call, not returned.
    /// </summary>
    public static void GetRandomMovementChance(RecompContext ctx) => Patches.GetRandomMovementChance.Invoke(ctx);
    public static void sub_809017C(RecompContext ctx) => Patches.sub_809017C.Invoke(ctx);
    public static void GeneralizeMazeDungeonLoc(RecompContext ctx) => Patches.GeneralizeMazeDungeonLoc.Invoke(ctx);
    public static void PrintYellowDungeonNametoBuffer(RecompContext ctx) => Patches.PrintYellowDungeonNametoBuffer.Invoke(ctx);
    public static void PrintDungeonLocationtoBuffer(RecompContext ctx) => Patches.PrintDungeonLocationtoBuffer.Invoke(ctx);
    public static void CopyDungeonName1toBuffer(RecompContext ctx) => Patches.CopyDungeonName1toBuffer.Invoke(ctx);
    public static void GetDungeonFloorCount(RecompContext ctx) => Patches.GetDungeonFloorCount.Invoke(ctx);
    public static void GetDungeonStartingFloor(RecompContext ctx) => Patches.GetDungeonStartingFloor.Invoke(ctx);
    /// <summary>
    /// WriteDungeonLocationBits and ReadDungeonLocationBits follow the same pair pattern as the
    /// earlier bit routines. Each is a lone forward with no shared state in this class.
    /// </summary>
    public static void WriteDungeonLocationBits(RecompContext ctx) => Patches.WriteDungeonLocationBits.Invoke(ctx);
    public static void ReadDungeonLocationBits(RecompContext ctx) => Patches.ReadDungeonLocationBits.Invoke(ctx);
    public static void DoEnemiesEvolveWhenKOed(RecompContext ctx) => Patches.DoEnemiesEvolveWhenKOed.Invoke(ctx);
    public static void BufferDungeonRequirementsText(RecompContext ctx) => Patches.BufferDungeonRequirementsText.Invoke(ctx);
    public static void TeamMonWithMove(RecompContext ctx) => Patches.TeamMonWithMove.Invoke(ctx);
    public static void AppendWithNewLines(RecompContext ctx) => Patches.AppendWithNewLines.Invoke(ctx);
    public static void GetDungeonLocMissionDifficulty(RecompContext ctx) => Patches.GetDungeonLocMissionDifficulty.Invoke(ctx);
    public static void GetRandomItemForValidDungeonLoc(RecompContext ctx) => Patches.GetRandomItemForValidDungeonLoc.Invoke(ctx);
    public static void IsNotValidDungeon(RecompContext ctx) => Patches.IsNotValidDungeon.Invoke(ctx);
    /// <summary>
    /// No caching or one-time guard exists here. Each call to this wrapper goes through Invoke
    /// again, so repeat calls run the Patches member again.
    /// </summary>
    public static void LoadItemParameters(RecompContext ctx) => Patches.LoadItemParameters.Invoke(ctx);
    public static void GetMoneyItemsInfo(RecompContext ctx) => Patches.GetMoneyItemsInfo.Invoke(ctx);
    public static void InitializeMoneyItems(RecompContext ctx) => Patches.InitializeMoneyItems.Invoke(ctx);
    public static void GetNumberOfFilledInventorySlots(RecompContext ctx) => Patches.GetNumberOfFilledInventorySlots.Invoke(ctx);
    public static void IsThrownItem(RecompContext ctx) => Patches.IsThrownItem.Invoke(ctx);
    /// <summary>
    /// The item conversion wrappers from here to ItemToBulkItem each pass only the context. Source
    /// and destination for a conversion must already be described by ctx before the call.
    /// </summary>
    public static void ItemIdToItem(RecompContext ctx) => Patches.ItemIdToItem.Invoke(ctx);
    public static void InitBulkItem(RecompContext ctx) => Patches.InitBulkItem.Invoke(ctx);
    public static void BulkItemToItem(RecompContext ctx) => Patches.BulkItemToItem.Invoke(ctx);
    public static void ItemToBulkItem(RecompContext ctx) => Patches.ItemToBulkItem.Invoke(ctx);
    public static void GetItemCategory(RecompContext ctx) => Patches.GetItemCategory.Invoke(ctx);
    /// <summary>
    /// The buy and sell price getters down to GetItemSellPrice are separate members with separate
    /// targets. Similar names do not mean they share code through this class.
    /// </summary>
    public static void GetStackBuyValue(RecompContext ctx) => Patches.GetStackBuyValue.Invoke(ctx);
    public static void GetStackSellValue(RecompContext ctx) => Patches.GetStackSellValue.Invoke(ctx);
    public static void GetActualBuyPrice(RecompContext ctx) => Patches.GetActualBuyPrice.Invoke(ctx);
    public static void GetActualSellPrice(RecompContext ctx) => Patches.GetActualSellPrice.Invoke(ctx);
    public static void GetItemBuyPrice(RecompContext ctx) => Patches.GetItemBuyPrice.Invoke(ctx);
    public static void GetItemSellPrice(RecompContext ctx) => Patches.GetItemSellPrice.Invoke(ctx);
    public static void GetItemOrder(RecompContext ctx) => Patches.GetItemOrder.Invoke(ctx);
    public static void GetItemPalette(RecompContext ctx) => Patches.GetItemPalette.Invoke(ctx);
    public static void GetItemActionType(RecompContext ctx) => Patches.GetItemActionType.Invoke(ctx);
    public static void GetThrownItemQuantityLimit(RecompContext ctx) => Patches.GetThrownItemQuantityLimit.Invoke(ctx);
    public static void GetItemDescription(RecompContext ctx) => Patches.GetItemDescription.Invoke(ctx);
    public static void TestItemAIFlag(RecompContext ctx) => Patches.TestItemAIFlag.Invoke(ctx);
    public static void BufferItemName(RecompContext ctx) => Patches.BufferItemName.Invoke(ctx);
    public static void sub_8090E14(RecompContext ctx) => Patches.sub_8090E14.Invoke(ctx);
    public static void sub_8090F58(RecompContext ctx) => Patches.sub_8090F58.Invoke(ctx);
    public static void WriteHighDecimal(RecompContext ctx) => Patches.WriteHighDecimal.Invoke(ctx);
    /// <summary>
    /// The inventory routines from here to ClearItemSlotAt each forward independently. Any ordering
    /// they need, such as shifting before clearing, is not arranged by these wrappers.
    /// </summary>
    public static void FillInventoryGaps(RecompContext ctx) => Patches.FillInventoryGaps.Invoke(ctx);
    public static void FindItemInInventory(RecompContext ctx) => Patches.FindItemInInventory.Invoke(ctx);
    public static void GetItemCountInInventory(RecompContext ctx) => Patches.GetItemCountInInventory.Invoke(ctx);
    public static void GetItemPossessionCount(RecompContext ctx) => Patches.GetItemPossessionCount.Invoke(ctx);
    public static void ShiftItemsDownFrom(RecompContext ctx) => Patches.ShiftItemsDownFrom.Invoke(ctx);
    public static void ClearItemSlotAt(RecompContext ctx) => Patches.ClearItemSlotAt.Invoke(ctx);
    /// <summary>
    /// AddItemIdToInventory, AddHeldItemToInventory and AddItemToInventory are three entry points
    /// bound to three different Patches members. Callers pick one by name, and nothing here routes
    /// between them.
    /// </summary>
    public static void AddItemIdToInventory(RecompContext ctx) => Patches.AddItemIdToInventory.Invoke(ctx);
    public static void AddHeldItemToInventory(RecompContext ctx) => Patches.AddHeldItemToInventory.Invoke(ctx);
    public static void AddItemToInventory(RecompContext ctx) => Patches.AddItemToInventory.Invoke(ctx);
    public static void ConvertMoneyItemToMoney(RecompContext ctx) => Patches.ConvertMoneyItemToMoney.Invoke(ctx);
    public static void AddToTeamMoney(RecompContext ctx) => Patches.AddToTeamMoney.Invoke(ctx);
    public static void GetItemMoveID(RecompContext ctx) => Patches.GetItemMoveID.Invoke(ctx);
    public static void sub_80913E0(RecompContext ctx) => Patches.sub_80913E0.Invoke(ctx);
    public static void IsShoppableItem(RecompContext ctx) => Patches.IsShoppableItem.Invoke(ctx);
    public static void IsNotMoneyOrUsedTMItem(RecompContext ctx) => Patches.IsNotMoneyOrUsedTMItem.Invoke(ctx);
    public static void IsNotSpecialItem(RecompContext ctx) => Patches.IsNotSpecialItem.Invoke(ctx);
    public static void IsEdibleItem(RecompContext ctx) => Patches.IsEdibleItem.Invoke(ctx);
    public static void IsHMItem(RecompContext ctx) => Patches.IsHMItem.Invoke(ctx);
    public static void GetMoneyValue(RecompContext ctx) => Patches.GetMoneyValue.Invoke(ctx);
    public static void GetMoneyValueHeld(RecompContext ctx) => Patches.GetMoneyValueHeld.Invoke(ctx);
    public static void GetGummiItemStatBoost(RecompContext ctx) => Patches.GetGummiItemStatBoost.Invoke(ctx);
    public static void IsGummiItem(RecompContext ctx) => Patches.IsGummiItem.Invoke(ctx);
    public static void HasGummiItem(RecompContext ctx) => Patches.HasGummiItem.Invoke(ctx);
    public static void MoveToStorage(RecompContext ctx) => Patches.MoveToStorage.Invoke(ctx);
    /// <summary>
    /// The shop item wrappers, from here to AddKecleonShopItem, mirror the ware wrappers further
    /// down name for name, but each forwards to its own Patches member. Editing one group does not
    /// affect the other.
    /// </summary>
    public static void CountKecleonShopItems(RecompContext ctx) => Patches.CountKecleonShopItems.Invoke(ctx);
    public static void InitKecleonShopItem(RecompContext ctx) => Patches.InitKecleonShopItem.Invoke(ctx);
    public static void GetKecleonShopItem(RecompContext ctx) => Patches.GetKecleonShopItem.Invoke(ctx);
    public static void FillKecleonShopGaps(RecompContext ctx) => Patches.FillKecleonShopGaps.Invoke(ctx);
    public static void SortKecleonShopInventory(RecompContext ctx) => Patches.SortKecleonShopInventory.Invoke(ctx);
    public static void ChooseKecleonShopInventory(RecompContext ctx) => Patches.ChooseKecleonShopInventory.Invoke(ctx);
    public static void AddKecleonShopItem(RecompContext ctx) => Patches.AddKecleonShopItem.Invoke(ctx);
    /// <summary>
    /// The ware group is kept parallel to the shop group above. When an entry is added to one
    /// group, a matching entry in the other is not created automatically.
    /// </summary>
    public static void CountKecleonWareItems(RecompContext ctx) => Patches.CountKecleonWareItems.Invoke(ctx);
    public static void InitKecleonWareItem(RecompContext ctx) => Patches.InitKecleonWareItem.Invoke(ctx);
    public static void GetKecleonWareItem(RecompContext ctx) => Patches.GetKecleonWareItem.Invoke(ctx);
    public static void FillKecleonWareGaps(RecompContext ctx) => Patches.FillKecleonWareGaps.Invoke(ctx);
    public static void SortKecleonWareInventory(RecompContext ctx) => Patches.SortKecleonWareInventory.Invoke(ctx);
    public static void ChooseKecleonWareInventory(RecompContext ctx) => Patches.ChooseKecleonWareInventory.Invoke(ctx);
    public static void AddKecleonWareItem(RecompContext ctx) => Patches.AddKecleonWareItem.Invoke(ctx);
    /// <summary>
    /// SaveTeamInventory and RestoreTeamInventory are independent forwards, like the other save and
    /// restore pairs in this class.
    /// </summary>
    public static void SaveTeamInventory(RecompContext ctx) => Patches.SaveTeamInventory.Invoke(ctx);
    public static void RestoreTeamInventory(RecompContext ctx) => Patches.RestoreTeamInventory.Invoke(ctx);
    public static void ReadHeldItemBits(RecompContext ctx) => Patches.ReadHeldItemBits.Invoke(ctx);
    public static void WriteHeldItemBits(RecompContext ctx) => Patches.WriteHeldItemBits.Invoke(ctx);
    public static void ReadItemSlotBits(RecompContext ctx) => Patches.ReadItemSlotBits.Invoke(ctx);
    public static void WriteItemSlotBits(RecompContext ctx) => Patches.WriteItemSlotBits.Invoke(ctx);
    /// <summary>
    /// This wrapper and the next share a trailing part in their names, yet they are two separate
    /// members forwarding to two separate Patches members. Neither is an alias of the other.
    /// </summary>
    public static void sub_8091E50(RecompContext ctx) => Patches.sub_8091E50.Invoke(ctx);
    public static void xxx_bit_lut_lookup_8091E50(RecompContext ctx) => Patches.xxx_bit_lut_lookup_8091E50.Invoke(ctx);
    public static void GetRandomItemForSet(RecompContext ctx) => Patches.GetRandomItemForSet.Invoke(ctx);
    /// <summary>
    /// The suffix on this name is part of the identifier and must match the Patches member exactly.
    /// </summary>
    public static void ClearAllItems_8091FB4(RecompContext ctx) => Patches.ClearAllItems_8091FB4.Invoke(ctx);
    public static void IsInvalidItemReward(RecompContext ctx) => Patches.IsInvalidItemReward.Invoke(ctx);
    public static void LoadRescueTeamInfo(RecompContext ctx) => Patches.LoadRescueTeamInfo.Invoke(ctx);
    public static void GetRescueTeamInfo(RecompContext ctx) => Patches.GetRescueTeamInfo.Invoke(ctx);
    public static void InitializeRescueTeamInfo(RecompContext ctx) => Patches.InitializeRescueTeamInfo.Invoke(ctx);
    public static void CopyTeamNameToBuffer(RecompContext ctx) => Patches.CopyTeamNameToBuffer.Invoke(ctx);
    /// <summary>
    /// StrncpyTeamName and the later StrncpyCustom are distinct forwards. Any length limit or
    /// buffer they use comes through ctx, not from this class.
    /// </summary>
    public static void StrncpyTeamName(RecompContext ctx) => Patches.StrncpyTeamName.Invoke(ctx);
    public static void SetRescueTeamName(RecompContext ctx) => Patches.SetRescueTeamName.Invoke(ctx);
    /// <summary>
    /// The rank point wrappers from here to AddToTeamRankPts read and change nothing themselves.
    /// Any arithmetic, limits or overflow handling happen inside the Patches members they call.
    /// </summary>
    public static void GetTeamRankPts(RecompContext ctx) => Patches.GetTeamRankPts.Invoke(ctx);
    public static void GetPtsToNextRank(RecompContext ctx) => Patches.GetPtsToNextRank.Invoke(ctx);
    public static void SetTeamRankPoints(RecompContext ctx) => Patches.SetTeamRankPoints.Invoke(ctx);
    public static void AddToTeamRankPts(RecompContext ctx) => Patches.AddToTeamRankPts.Invoke(ctx);
    public static void GetRescueTeamRank(RecompContext ctx) => Patches.GetRescueTeamRank.Invoke(ctx);
    public static void GetTeamRankString(RecompContext ctx) => Patches.GetTeamRankString.Invoke(ctx);
    public static void GetIsTeamRenamed(RecompContext ctx) => Patches.GetIsTeamRenamed.Invoke(ctx);
    /// <summary>
    /// SaveRescueTeamInfo and ReadRescueTeamInfo are named differently from the other save pairs,
    /// but they follow the same single-forward pattern with no link between them.
    /// </summary>
    public static void SaveRescueTeamInfo(RecompContext ctx) => Patches.SaveRescueTeamInfo.Invoke(ctx);
    public static void ReadRescueTeamInfo(RecompContext ctx) => Patches.ReadRescueTeamInfo.Invoke(ctx);
    public static void ReturnIntFromChar(RecompContext ctx) => Patches.ReturnIntFromChar.Invoke(ctx);
    public static void GetCharId(RecompContext ctx) => Patches.GetCharId.Invoke(ctx);
    /// <summary>
    /// This wrapper keeps its name as written and forwards the context like the rest.
    /// </summary>
    public static void sub_8092290(RecompContext ctx) => Patches.sub_8092290.Invoke(ctx);
    public static void StrncpyCustom(RecompContext ctx) => Patches.StrncpyCustom.Invoke(ctx);
    public static void GetDigitInvertedFontStr(RecompContext ctx) => Patches.GetDigitInvertedFontStr.Invoke(ctx);
    public static void CopyStringtoBuffer(RecompContext ctx) => Patches.CopyStringtoBuffer.Invoke(ctx);
    public static void BoundedCopyStringtoBuffer(RecompContext ctx) => Patches.BoundedCopyStringtoBuffer.Invoke(ctx);
    public static void GetUnformattedTypeString(RecompContext ctx) => Patches.GetUnformattedTypeString.Invoke(ctx);
    public static void GetFormattedTypeString(RecompContext ctx) => Patches.GetFormattedTypeString.Invoke(ctx);
    public static void IsTypePhysical(RecompContext ctx) => Patches.IsTypePhysical.Invoke(ctx);
    public static void GetBestResistingType(RecompContext ctx) => Patches.GetBestResistingType.Invoke(ctx);
    public static void CopyAbilityNametoBuffer(RecompContext ctx) => Patches.CopyAbilityNametoBuffer.Invoke(ctx);
    public static void GetAbilityDescription(RecompContext ctx) => Patches.GetAbilityDescription.Invoke(ctx);
    /// <summary>
    /// LoadFriendAreas and the friend-area wrappers that follow through ReadSavedFriendAreas share
    /// no state in this class. Each is a separate entry point into Patches.
    /// </summary>
    public static void LoadFriendAreas(RecompContext ctx) => Patches.LoadFriendAreas.Invoke(ctx);
    public static void GetBoughtFriendAreas(RecompContext ctx) => Patches.GetBoughtFriendAreas.Invoke(ctx);
    public static void InitializeFriendAreas(RecompContext ctx) => Patches.InitializeFriendAreas.Invoke(ctx);
    /// <summary>
    /// These three wrappers keep their names verbatim, with no behaviour attached here beyond the
    /// hand-off.
    /// </summary>
    public static void sub_80923D4(RecompContext ctx) => Patches.sub_80923D4.Invoke(ctx);
    public static void sub_8092404(RecompContext ctx) => Patches.sub_8092404.Invoke(ctx);
    public static void sub_809249C(RecompContext ctx) => Patches.sub_809249C.Invoke(ctx);
    public static void GetFriendAreaName(RecompContext ctx) => Patches.GetFriendAreaName.Invoke(ctx);
    public static void GetFriendAreaUnlockCondition(RecompContext ctx) => Patches.GetFriendAreaUnlockCondition.Invoke(ctx);
    public static void GetFriendAreaPrice(RecompContext ctx) => Patches.GetFriendAreaPrice.Invoke(ctx);
    public static void sub_8092558(RecompContext ctx) => Patches.sub_8092558.Invoke(ctx);
    public static void WriteFriendAreaName(RecompContext ctx) => Patches.WriteFriendAreaName.Invoke(ctx);
    public static void GetFriendAreaDescription(RecompContext ctx) => Patches.GetFriendAreaDescription.Invoke(ctx);
    public static void UnlockFriendArea(RecompContext ctx) => Patches.UnlockFriendArea.Invoke(ctx);
    public static void GetFriendAreaStatus(RecompContext ctx) => Patches.GetFriendAreaStatus.Invoke(ctx);
    public static void HasAllFriendAreas(RecompContext ctx) => Patches.HasAllFriendAreas.Invoke(ctx);
    /// <summary>
    /// GetFriendAreaCapacity2 and GetFriendAreaCapacity are two different members bound to two
    /// different Patches entries. Their names differ only by the trailing digit, so take care not
    /// to cross their targets.
    /// </summary>
    public static void GetFriendAreaCapacity2(RecompContext ctx) => Patches.GetFriendAreaCapacity2.Invoke(ctx);
    public static void GetFriendAreaCapacity(RecompContext ctx) => Patches.GetFriendAreaCapacity.Invoke(ctx);
    public static void SaveFriendAreas(RecompContext ctx) => Patches.SaveFriendAreas.Invoke(ctx);
    public static void ReadSavedFriendAreas(RecompContext ctx) => Patches.ReadSavedFriendAreas.Invoke(ctx);
    /// <summary>
    /// The move wrappers from here to the end of the class follow the same pattern. Each query
    /// leaves its answer wherever its Patches member puts it, since none returns a value.
    /// </summary>
    public static void LoadWazaParameters(RecompContext ctx) => Patches.LoadWazaParameters.Invoke(ctx);
    public static void GetColorForMove(RecompContext ctx) => Patches.GetColorForMove.Invoke(ctx);
    public static void BufferDefaultMoveName(RecompContext ctx) => Patches.BufferDefaultMoveName.Invoke(ctx);
    public static void BufferMoveName(RecompContext ctx) => Patches.BufferMoveName.Invoke(ctx);
    /// <summary>
    /// InitPokemonMove, InitPokemonMoveOrNullObject and InitZeroedPPPokemonMove are separate entry
    /// points. The object being set up must be reachable through ctx, because nothing else is
    /// passed in.
    /// </summary>
    public static void InitPokemonMove(RecompContext ctx) => Patches.InitPokemonMove.Invoke(ctx);
    public static void InitPokemonMoveOrNullObject(RecompContext ctx) => Patches.InitPokemonMoveOrNullObject.Invoke(ctx);
    public static void InitZeroedPPPokemonMove(RecompContext ctx) => Patches.InitZeroedPPPokemonMove.Invoke(ctx);
    public static void GetMoveTargetAndRange(RecompContext ctx) => Patches.GetMoveTargetAndRange.Invoke(ctx);
    public static void GetMoveType(RecompContext ctx) => Patches.GetMoveType.Invoke(ctx);
    public static void GetLevelUpMoves(RecompContext ctx) => Patches.GetLevelUpMoves.Invoke(ctx);
    public static void GetHMTMMoves(RecompContext ctx) => Patches.GetHMTMMoves.Invoke(ctx);
    public static void GetMoveAIWeight(RecompContext ctx) => Patches.GetMoveAIWeight.Invoke(ctx);
    public static void GetMoveNumberOfChainedHits(RecompContext ctx) => Patches.GetMoveNumberOfChainedHits.Invoke(ctx);
    public static void GetMoveBasePower(RecompContext ctx) => Patches.GetMoveBasePower.Invoke(ctx);
    public static void GetMoveAccuracyOrAiChance(RecompContext ctx) => Patches.GetMoveAccuracyOrAiChance.Invoke(ctx);
    public static void GetMoveBasePP(RecompContext ctx) => Patches.GetMoveBasePP.Invoke(ctx);
    public static void GetMoveMaxUpgradeLevel(RecompContext ctx) => Patches.GetMoveMaxUpgradeLevel.Invoke(ctx);
    /// <summary>
    /// This is the last entry. A new one should keep the same shape: public static, void, a single
    /// RecompContext parameter, and a body that forwards to the Patches member with exactly the
    /// same name.
    /// </summary>
    public static void GetMoveCritChance(RecompContext ctx) => Patches.GetMoveCritChance.Invoke(ctx);
}
