/*
 * Exposes a flat set of static entry points on Funcs, each taking one RecompContext and passing
 * it, unchanged and unchecked, to the Invoke member reached through Patches under the same name.
 * Every entry returns void and takes only the context, so any arguments and results have to travel
 * through ctx, and its state is shared by whatever the Patches targets read or write. Funcs holds
 * no fields of its own, so any rules about call order or shared state belong to the targets and to
 * the contents of ctx, not to these wrappers.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Every wrapper below has this same shape: no null check, no try/catch, and no work before or
    /// after the call. A null ctx therefore reaches Invoke exactly as given, and any exception
    /// thrown there surfaces directly to the caller of this method.
    /// </summary>
    public static void HandleJirachiBossFaint_Async(RecompContext ctx) {
        Patches.HandleJirachiBossFaint_Async.Invoke(ctx);
    }

    public static void JirachiPreFightDialogue(RecompContext ctx) {
        Patches.JirachiPreFightDialogue.Invoke(ctx);
    }

    /// <summary>
    /// Each method name matches its Patches member name one for one, so a rename has to touch both
    /// sides to keep the pairing. Renaming only the Patches side breaks this line, and renaming
    /// only this side breaks callers that use the Funcs name.
    /// </summary>
    public static void sub_808B50C_Async(RecompContext ctx) {
        Patches.sub_808B50C_Async.Invoke(ctx);
    }

    /// <summary>
    /// Despite the _Async suffix, this wrapper is synchronous. It returns void and awaits nothing,
    /// so control comes back as soon as Invoke returns.
    /// </summary>
    public static void JirachiWish_Async(RecompContext ctx) {
        Patches.JirachiWish_Async.Invoke(ctx);
    }

    public static void JirachiReFightDialogue(RecompContext ctx) {
        Patches.JirachiReFightDialogue.Invoke(ctx);
    }

    public static void JirachiWishGrantFlash(RecompContext ctx) {
        Patches.JirachiWishGrantFlash.Invoke(ctx);
    }

    public static void sub_808BB3C(RecompContext ctx) {
        Patches.sub_808BB3C.Invoke(ctx);
    }

    public static void sub_808BBA8(RecompContext ctx) {
        Patches.sub_808BBA8.Invoke(ctx);
    }

    public static void JirachiDropInEffect(RecompContext ctx) {
        Patches.JirachiDropInEffect.Invoke(ctx);
    }

    public static void JirachiSpinEffect(RecompContext ctx) {
        Patches.JirachiSpinEffect.Invoke(ctx);
    }

    public static void JirachiWishGrantDialogue(RecompContext ctx) {
        Patches.JirachiWishGrantDialogue.Invoke(ctx);
    }

    public static void CreateJirachiWishWarpTile(RecompContext ctx) {
        Patches.CreateJirachiWishWarpTile.Invoke(ctx);
    }

    public static void EnableJirachiWishWarpTile(RecompContext ctx) {
        Patches.EnableJirachiWishWarpTile.Invoke(ctx);
    }

    public static void JirachiFriendAreaSearch(RecompContext ctx) {
        Patches.JirachiFriendAreaSearch.Invoke(ctx);
    }

    public static void sub_808BDEC(RecompContext ctx) {
        Patches.sub_808BDEC.Invoke(ctx);
    }

    public static void HandleLugiaBossFaint(RecompContext ctx) {
        Patches.HandleLugiaBossFaint.Invoke(ctx);
    }

    public static void LugiaPreFightDialogue(RecompContext ctx) {
        Patches.LugiaPreFightDialogue.Invoke(ctx);
    }

    public static void LugiaScreenFlash(RecompContext ctx) {
        Patches.LugiaScreenFlash.Invoke(ctx);
    }

    public static void LugiaScreenFlash2(RecompContext ctx) {
        Patches.LugiaScreenFlash2.Invoke(ctx);
    }

    public static void sub_808C0CC(RecompContext ctx) {
        Patches.sub_808C0CC.Invoke(ctx);
    }

    public static void sub_808C10C(RecompContext ctx) {
        Patches.sub_808C10C.Invoke(ctx);
    }

    public static void HandleKyogreBossFaint(RecompContext ctx) {
        Patches.HandleKyogreBossFaint.Invoke(ctx);
    }

    public static void KyogrePreFightDialogue(RecompContext ctx) {
        Patches.KyogrePreFightDialogue.Invoke(ctx);
    }

    /// <summary>
    /// Even an entry named nullsub_99 still makes the call, because the wrapper never skips Invoke.
    /// Whether anything happens is decided entirely by the target.
    /// </summary>
    public static void nullsub_99(RecompContext ctx) {
        Patches.nullsub_99.Invoke(ctx);
    }

    public static void KyogreScreenFlash(RecompContext ctx) {
        Patches.KyogreScreenFlash.Invoke(ctx);
    }

    public static void sub_808C360(RecompContext ctx) {
        Patches.sub_808C360.Invoke(ctx);
    }

    public static void sub_808C3A0(RecompContext ctx) {
        Patches.sub_808C3A0.Invoke(ctx);
    }

    public static void HandleDeoxysNormalBossFaint(RecompContext ctx) {
        Patches.HandleDeoxysNormalBossFaint.Invoke(ctx);
    }

    public static void DeoxysPreFightDialogue(RecompContext ctx) {
        Patches.DeoxysPreFightDialogue.Invoke(ctx);
    }

    public static void DeoxysScreenFlash(RecompContext ctx) {
        Patches.DeoxysScreenFlash.Invoke(ctx);
    }

    public static void sub_808C550(RecompContext ctx) {
        Patches.sub_808C550.Invoke(ctx);
    }

    public static void sub_808C590(RecompContext ctx) {
        Patches.sub_808C590.Invoke(ctx);
    }

    public static void SetupDeoxysFacingDirection(RecompContext ctx) {
        Patches.SetupDeoxysFacingDirection.Invoke(ctx);
    }

    public static void SetupDeoxysFightHP(RecompContext ctx) {
        Patches.SetupDeoxysFightHP.Invoke(ctx);
    }

    public static void sub_808C5C0(RecompContext ctx) {
        Patches.sub_808C5C0.Invoke(ctx);
    }

    public static void HandleCelebiBossFaint(RecompContext ctx) {
        Patches.HandleCelebiBossFaint.Invoke(ctx);
    }

    public static void CelebiJoinDialogue(RecompContext ctx) {
        Patches.CelebiJoinDialogue.Invoke(ctx);
    }

    public static void sub_808C8E0(RecompContext ctx) {
        Patches.sub_808C8E0.Invoke(ctx);
    }

    public static void sub_808C938(RecompContext ctx) {
        Patches.sub_808C938.Invoke(ctx);
    }

    public static void HandleMazeBossFaint(RecompContext ctx) {
        Patches.HandleMazeBossFaint.Invoke(ctx);
    }

    public static void sub_808C998(RecompContext ctx) {
        Patches.sub_808C998.Invoke(ctx);
    }

    public static void sub_808C9B0(RecompContext ctx) {
        Patches.sub_808C9B0.Invoke(ctx);
    }

    public static void sub_808C9C4(RecompContext ctx) {
        Patches.sub_808C9C4.Invoke(ctx);
    }

    public static void MedichamRescueDialogue(RecompContext ctx) {
        Patches.MedichamRescueDialogue.Invoke(ctx);
    }

    public static void sub_808CB5C(RecompContext ctx) {
        Patches.sub_808CB5C.Invoke(ctx);
    }

    /// <summary>
    /// The brace placement differs from its neighbours, but the behaviour is identical to every
    /// other forwarder here.
    /// </summary>
    public static void DummyFightDialogue(RecompContext ctx)
    {
        Patches.DummyFightDialogue.Invoke(ctx);
    }

    public static void sub_808CBB0(RecompContext ctx) {
        Patches.sub_808CBB0.Invoke(ctx);
    }

    public static void SmeargleRescueDialogue(RecompContext ctx) {
        Patches.SmeargleRescueDialogue.Invoke(ctx);
    }

    public static void sub_808CD44(RecompContext ctx) {
        Patches.sub_808CD44.Invoke(ctx);
    }

    public static void sub_808CD9C(RecompContext ctx) {
        Patches.sub_808CD9C.Invoke(ctx);
    }

    public static void GetPortraitPlacementInfo(RecompContext ctx) {
        Patches.GetPortraitPlacementInfo.Invoke(ctx);
    }

    public static void LoadMonsterParameters(RecompContext ctx)
    {
        Patches.LoadMonsterParameters.Invoke(ctx);
    }

    public static void GetRecruitedPokemon(RecompContext ctx) {
        Patches.GetRecruitedPokemon.Invoke(ctx);
    }

    public static void InitializeRecruitedPokemon(RecompContext ctx)
    {
        Patches.InitializeRecruitedPokemon.Invoke(ctx);
    }

    public static void CreateLeaderPartnerData(RecompContext ctx) {
        Patches.CreateLeaderPartnerData.Invoke(ctx);
    }

    public static void CreateLevel1Pokemon(RecompContext ctx) {
        Patches.CreateLevel1Pokemon.Invoke(ctx);
    }

    public static void sub_808D0D8(RecompContext ctx) {
        Patches.sub_808D0D8.Invoke(ctx);
    }

    public static void ConvertStoryMonToPokemon(RecompContext ctx)
    {
        Patches.ConvertStoryMonToPokemon.Invoke(ctx);
    }

    public static void TryAddPokemonToRecruited(RecompContext ctx)
    {
        Patches.TryAddPokemonToRecruited.Invoke(ctx);
    }

    public static void sub_808D278(RecompContext ctx) {
        Patches.sub_808D278.Invoke(ctx);
    }

    public static void TryAddLevel1PokemonToRecruited(RecompContext ctx) {
        Patches.TryAddLevel1PokemonToRecruited.Invoke(ctx);
    }

    public static void TryResetPokemonFlags(RecompContext ctx) {
        Patches.TryResetPokemonFlags.Invoke(ctx);
    }

    public static void GetLeaderMon1(RecompContext ctx)
    {
        Patches.GetLeaderMon1.Invoke(ctx);
    }

    public static void GetPartnerMon(RecompContext ctx) {
        Patches.GetPartnerMon.Invoke(ctx);
    }

    public static void GetLeaderMon2(RecompContext ctx) {
        Patches.GetLeaderMon2.Invoke(ctx);
    }

    public static void GetPartnerMon2(RecompContext ctx) {
        Patches.GetPartnerMon2.Invoke(ctx);
    }

    public static void GetRecruitedMonBySpecies(RecompContext ctx)
    {
        Patches.GetRecruitedMonBySpecies.Invoke(ctx);
    }

    public static void GetFriendSum_808D480(RecompContext ctx)
    {
        Patches.GetFriendSum_808D480.Invoke(ctx);
    }

    public static void sub_808D4B0(RecompContext ctx) {
        Patches.sub_808D4B0.Invoke(ctx);
    }

    public static void sub_808D500(RecompContext ctx) {
        Patches.sub_808D500.Invoke(ctx);
    }

    public static void GetUnitSum_808D544(RecompContext ctx)
    {
        Patches.GetUnitSum_808D544.Invoke(ctx);
    }

    public static void sub_808D580(RecompContext ctx) {
        Patches.sub_808D580.Invoke(ctx);
    }

    public static void sub_808D654(RecompContext ctx) {
        Patches.sub_808D654.Invoke(ctx);
    }

    public static void sub_808D6A4(RecompContext ctx) {
        Patches.sub_808D6A4.Invoke(ctx);
    }

    public static void sub_808D6E8(RecompContext ctx) {
        Patches.sub_808D6E8.Invoke(ctx);
    }

    public static void sub_808D750(RecompContext ctx) {
        Patches.sub_808D750.Invoke(ctx);
    }

    public static void PeekPokemonItem(RecompContext ctx)
    {
        Patches.PeekPokemonItem.Invoke(ctx);
    }

    public static void GivePokemonItem(RecompContext ctx)
    {
        Patches.GivePokemonItem.Invoke(ctx);
    }

    public static void IsPokemonRenamed(RecompContext ctx) {
        Patches.IsPokemonRenamed.Invoke(ctx);
    }

    public static void ComparePokemonNames(RecompContext ctx) {
        Patches.ComparePokemonNames.Invoke(ctx);
    }

    public static void CopyMonsterNameToBuffer(RecompContext ctx)
    {
        Patches.CopyMonsterNameToBuffer.Invoke(ctx);
    }

    public static void CopyYellowMonsterNametoBuffer(RecompContext ctx) {
        Patches.CopyYellowMonsterNametoBuffer.Invoke(ctx);
    }

    public static void CopyCyanMonsterNametoBuffer(RecompContext ctx) {
        Patches.CopyCyanMonsterNametoBuffer.Invoke(ctx);
    }

    public static void sub_808D930(RecompContext ctx) {
        Patches.sub_808D930.Invoke(ctx);
    }

    public static void GetMonSpecies(RecompContext ctx) {
        Patches.GetMonSpecies.Invoke(ctx);
    }

    public static void PrintColoredPokeNameToBuffer(RecompContext ctx) {
        Patches.PrintColoredPokeNameToBuffer.Invoke(ctx);
    }

    public static void sub_808D9DC(RecompContext ctx)
    {
        Patches.sub_808D9DC.Invoke(ctx);
    }

    public static void sub_808DA0C(RecompContext ctx) {
        Patches.sub_808DA0C.Invoke(ctx);
    }

    public static void PrintPokeNameToBuffer(RecompContext ctx) {
        Patches.PrintPokeNameToBuffer.Invoke(ctx);
    }

    public static void sub_808DA44(RecompContext ctx) {
        Patches.sub_808DA44.Invoke(ctx);
    }

    public static void GetCategoryString(RecompContext ctx)
    {
        Patches.GetCategoryString.Invoke(ctx);
    }

    public static void GetBodySize(RecompContext ctx)
    {
        Patches.GetBodySize.Invoke(ctx);
    }

    public static void GetShadowSize(RecompContext ctx) {
        Patches.GetShadowSize.Invoke(ctx);
    }

    public static void GetMovementSpeed(RecompContext ctx) {
        Patches.GetMovementSpeed.Invoke(ctx);
    }

    public static void GetMovementType(RecompContext ctx) {
        Patches.GetMovementType.Invoke(ctx);
    }

    public static void GetRegenSpeed(RecompContext ctx) {
        Patches.GetRegenSpeed.Invoke(ctx);
    }

    public static void GetCanMoveFlag(RecompContext ctx) {
        Patches.GetCanMoveFlag.Invoke(ctx);
    }

    public static void GetChanceAsleep(RecompContext ctx) {
        Patches.GetChanceAsleep.Invoke(ctx);
    }

    public static void GetWeight(RecompContext ctx) {
        Patches.GetWeight.Invoke(ctx);
    }

    public static void GetSize(RecompContext ctx) {
        Patches.GetSize.Invoke(ctx);
    }

    public static void GetFriendArea(RecompContext ctx) {
        Patches.GetFriendArea.Invoke(ctx);
    }

    public static void GetBaseHP(RecompContext ctx) {
        Patches.GetBaseHP.Invoke(ctx);
    }

    public static void MonsterIDCanThrowItems(RecompContext ctx) {
        Patches.MonsterIDCanThrowItems.Invoke(ctx);
    }

    public static void GetUnk12(RecompContext ctx) {
        Patches.GetUnk12.Invoke(ctx);
    }

    public static void GetPokemonEvolveFrom(RecompContext ctx) {
        Patches.GetPokemonEvolveFrom.Invoke(ctx);
    }

    public static void GetBaseOffensiveStat(RecompContext ctx) {
        Patches.GetBaseOffensiveStat.Invoke(ctx);
    }

    public static void GetBaseDefensiveStat(RecompContext ctx) {
        Patches.GetBaseDefensiveStat.Invoke(ctx);
    }

    public static void GetPokemonType(RecompContext ctx) {
        Patches.GetPokemonType.Invoke(ctx);
    }

    public static void GetPokemonAbility(RecompContext ctx) {
        Patches.GetPokemonAbility.Invoke(ctx);
    }

    public static void GetDexInternalNo(RecompContext ctx) {
        Patches.GetDexInternalNo.Invoke(ctx);
    }

    public static void GetRecruitRate(RecompContext ctx) {
        Patches.GetRecruitRate.Invoke(ctx);
    }

    public static void GetAlphabetParentNo(RecompContext ctx) {
        Patches.GetAlphabetParentNo.Invoke(ctx);
    }

    public static void GetInternalNo(RecompContext ctx) {
        Patches.GetInternalNo.Invoke(ctx);
    }

    public static void CalculateEXPGain(RecompContext ctx) {
        Patches.CalculateEXPGain.Invoke(ctx);
    }

    public static void GetPokemonEvolveConditions(RecompContext ctx) {
        Patches.GetPokemonEvolveConditions.Invoke(ctx);
    }

    public static void GetPokemonOverworldPalette(RecompContext ctx) {
        Patches.GetPokemonOverworldPalette.Invoke(ctx);
    }

    public static void OpenPokemonDialogueSpriteFile(RecompContext ctx)
    {
        Patches.OpenPokemonDialogueSpriteFile.Invoke(ctx);
    }

    public static void GetDialogueSpriteDataPtr(RecompContext ctx) {
        Patches.GetDialogueSpriteDataPtr.Invoke(ctx);
    }

    public static void IsPokemonDialogueSpriteAvail(RecompContext ctx)
    {
        Patches.IsPokemonDialogueSpriteAvail.Invoke(ctx);
    }

    /// <summary>
    /// The conversion entries in this run each forward only ctx. Which source and destination are
    /// used must therefore be set in ctx before the call and read back from ctx afterwards. The
    /// wrapper copies nothing itself.
    /// </summary>
    public static void RecruitedPokemonToDungeonMon(RecompContext ctx) {
        Patches.RecruitedPokemonToDungeonMon.Invoke(ctx);
    }

    public static void PokemonToDungeonMon(RecompContext ctx) {
        Patches.PokemonToDungeonMon.Invoke(ctx);
    }

    public static void DungeonMonToRecruitedPokemon(RecompContext ctx) {
        Patches.DungeonMonToRecruitedPokemon.Invoke(ctx);
    }

    public static void DungeonMonToPokemon(RecompContext ctx) {
        Patches.DungeonMonToPokemon.Invoke(ctx);
    }

    public static void sub_808DFDC(RecompContext ctx) {
        Patches.sub_808DFDC.Invoke(ctx);
    }

    public static void GetLvlUpEntry(RecompContext ctx) {
        Patches.GetLvlUpEntry.Invoke(ctx);
    }

    public static void DecompressMoveID(RecompContext ctx)
    {
        Patches.DecompressMoveID.Invoke(ctx);
    }

    public static void GetMovesLearnedAtLevel(RecompContext ctx) {
        Patches.GetMovesLearnedAtLevel.Invoke(ctx);
    }

    public static void CanMonLearnMove(RecompContext ctx) {
        Patches.CanMonLearnMove.Invoke(ctx);
    }

    public static void sub_808E218(RecompContext ctx) {
        Patches.sub_808E218.Invoke(ctx);
    }

    public static void GetEvolutionSequence(RecompContext ctx) {
        Patches.GetEvolutionSequence.Invoke(ctx);
    }

    public static void sub_808E400(RecompContext ctx)
    {
        Patches.sub_808E400.Invoke(ctx);
    }

    public static void InitializeLevel1MovesBySpecies(RecompContext ctx) {
        Patches.InitializeLevel1MovesBySpecies.Invoke(ctx);
    }

    public static void sub_808E4FC(RecompContext ctx) {
        Patches.sub_808E4FC.Invoke(ctx);
    }

    public static void sub_808E51C(RecompContext ctx) {
        Patches.sub_808E51C.Invoke(ctx);
    }

    public static void InitShadowSprites(RecompContext ctx) {
        Patches.InitShadowSprites.Invoke(ctx);
    }

    public static void AddShadowSprite(RecompContext ctx) {
        Patches.AddShadowSprite.Invoke(ctx);
    }

    public static void GenerateHiddenPower(RecompContext ctx) {
        Patches.GenerateHiddenPower.Invoke(ctx);
    }

    public static void HasRecruitedMon(RecompContext ctx) {
        Patches.HasRecruitedMon.Invoke(ctx);
    }

    public static void GetBaseSpecies(RecompContext ctx) {
        Patches.GetBaseSpecies.Invoke(ctx);
    }

    public static void GetBaseSpeciesNoUnown(RecompContext ctx) {
        Patches.GetBaseSpeciesNoUnown.Invoke(ctx);
    }

    public static void GetUnownIndex(RecompContext ctx) {
        Patches.GetUnownIndex.Invoke(ctx);
    }

    public static void ExtractSpeciesIndex(RecompContext ctx) {
        Patches.ExtractSpeciesIndex.Invoke(ctx);
    }

    /// <summary>
    /// SetSpeciesToExtract and SetSpeciesLevelToExtract are separate calls from the Extract entries
    /// that follow. The wrappers keep no state between calls, so any link between a set call and a
    /// later extract call can only live in ctx or in the targets.
    /// </summary>
    public static void SetSpeciesToExtract(RecompContext ctx) {
        Patches.SetSpeciesToExtract.Invoke(ctx);
    }

    public static void SetSpeciesLevelToExtract(RecompContext ctx)
    {
        Patches.SetSpeciesLevelToExtract.Invoke(ctx);
    }

    public static void ExtractLevel(RecompContext ctx)
    {
        Patches.ExtractLevel.Invoke(ctx);
    }

    public static void GetMonOffenseStats(RecompContext ctx) {
        Patches.GetMonOffenseStats.Invoke(ctx);
    }

    public static void GetIQSkillName(RecompContext ctx) {
        Patches.GetIQSkillName.Invoke(ctx);
    }

    public static void CopyTacticsNameToBuffer(RecompContext ctx)
    {
        Patches.CopyTacticsNameToBuffer.Invoke(ctx);
    }

    public static void GetIQSkillDescription(RecompContext ctx) {
        Patches.GetIQSkillDescription.Invoke(ctx);
    }

    public static void GetTacticsDescription(RecompContext ctx)
    {
        Patches.GetTacticsDescription.Invoke(ctx);
    }

    public static void TacticsTargetLeader(RecompContext ctx) {
        Patches.TacticsTargetLeader.Invoke(ctx);
    }

    public static void GetAvailTacticsforLvl(RecompContext ctx) {
        Patches.GetAvailTacticsforLvl.Invoke(ctx);
    }

    public static void GetUnlockedTacticFlags(RecompContext ctx) {
        Patches.GetUnlockedTacticFlags.Invoke(ctx);
    }

    public static void CloseFile(RecompContext ctx) {
        Patches.CloseFile.Invoke(ctx);
    }

    public static void GetSiroPtr(RecompContext ctx)
    {
        Patches.GetSiroPtr.Invoke(ctx);
    }

    public static void UnusedGetSir0Ptr(RecompContext ctx) {
        Patches.UnusedGetSir0Ptr.Invoke(ctx);
    }

    public static void NDS_DecompressRLE(RecompContext ctx)
    {
        Patches.NDS_DecompressRLE.Invoke(ctx);
    }

    public static void nullsub_16(RecompContext ctx) {
        Patches.nullsub_16.Invoke(ctx);
    }

    public static void nullsub_175(RecompContext ctx) {
        Patches.nullsub_175.Invoke(ctx);
    }

    public static void DecompressATFile(RecompContext ctx)
    {
        Patches.DecompressATFile.Invoke(ctx);
    }

    public static void DecompressAT(RecompContext ctx)
    {
        Patches.DecompressAT.Invoke(ctx);
    }

    public static void DecompressATGlobalFile(RecompContext ctx) {
        Patches.DecompressATGlobalFile.Invoke(ctx);
    }

    public static void DecompressATGlobal(RecompContext ctx)
    {
        Patches.DecompressATGlobal.Invoke(ctx);
    }

    /// <summary>
    /// The DecompressAT_Init, GetByte, AppendByte and Finish wrappers are independent forwards.
    /// Nothing here enforces calling them in that sequence or tracks whether Init has run.
    /// </summary>
    public static void DecompressAT_Init(RecompContext ctx)
    {
        Patches.DecompressAT_Init.Invoke(ctx);
    }

    public static void DecompressAT_GetByte(RecompContext ctx)
    {
        Patches.DecompressAT_GetByte.Invoke(ctx);
    }

    public static void DecompressAT_AppendByte(RecompContext ctx)
    {
        Patches.DecompressAT_AppendByte.Invoke(ctx);
    }

    public static void DecompressAT_Finish(RecompContext ctx) {
        Patches.DecompressAT_Finish.Invoke(ctx);
    }

    public static void IsATxPCompressed_unused(RecompContext ctx) {
        Patches.IsATxPCompressed_unused.Invoke(ctx);
    }

    public static void StrsDifferent_IgnoreCase(RecompContext ctx) {
        Patches.StrsDifferent_IgnoreCase.Invoke(ctx);
    }

    /// <summary>
    /// This entry gets no special setup either: ctx is passed through as received, so the caller
    /// has to prepare it before the call.
    /// </summary>
    public static void AgbMain(RecompContext ctx) {
        Patches.AgbMain.Invoke(ctx);
    }

    public static void sub_800B540(RecompContext ctx) {
        Patches.sub_800B540.Invoke(ctx);
    }

    /// <summary>
    /// Nothing here pairs this call with DisableInterrupts, counts nesting, or takes a lock. Each
    /// call is a separate forward, so any balancing between the two is left to callers and targets.
    /// </summary>
    public static void EnableInterrupts(RecompContext ctx) {
        Patches.EnableInterrupts.Invoke(ctx);
    }

    public static void DisableInterrupts(RecompContext ctx) {
        Patches.DisableInterrupts.Invoke(ctx);
    }

    public static void sub_800B650(RecompContext ctx) {
        Patches.sub_800B650.Invoke(ctx);
    }

    public static void AckInterrupt(RecompContext ctx) {
        Patches.AckInterrupt.Invoke(ctx);
    }

    public static void InitIntrTable(RecompContext ctx) {
        Patches.InitIntrTable.Invoke(ctx);
    }

    public static void GetInterruptHandler(RecompContext ctx) {
        Patches.GetInterruptHandler.Invoke(ctx);
    }

    public static void SetInterruptCallback(RecompContext ctx) {
        Patches.SetInterruptCallback.Invoke(ctx);
    }

    public static void sub_800B720(RecompContext ctx) {
        Patches.sub_800B720.Invoke(ctx);
    }

    public static void sub_800B850(RecompContext ctx) {
        Patches.sub_800B850.Invoke(ctx);
    }

    public static void UnusedIntrFunc(RecompContext ctx) {
        Patches.UnusedIntrFunc.Invoke(ctx);
    }

    /// <summary>
    /// The interrupt-related entries are plain static methods with no reentrancy guard. If one is
    /// reached while another wrapper is still inside its Invoke, both calls see the same ctx only
    /// when the same instance is passed to both.
    /// </summary>
    public static void VBlankIntr(RecompContext ctx) {
        Patches.VBlankIntr.Invoke(ctx);
    }

    public static void VCountIntr(RecompContext ctx) {
        Patches.VCountIntr.Invoke(ctx);
    }

    public static void sub_800BA5C(RecompContext ctx) {
        Patches.sub_800BA5C.Invoke(ctx);
    }

    public static void xxx_update_bg_sound_input(RecompContext ctx) {
        Patches.xxx_update_bg_sound_input.Invoke(ctx);
    }

    public static void Timer3Intr(RecompContext ctx) {
        Patches.Timer3Intr.Invoke(ctx);
    }

    public static void sub_800BB34(RecompContext ctx) {
        Patches.sub_800BB34.Invoke(ctx);
    }

    public static void nullsub_178(RecompContext ctx) {
        Patches.nullsub_178.Invoke(ctx);
    }

    public static void sub_800BB44(RecompContext ctx) {
        Patches.sub_800BB44.Invoke(ctx);
    }

    public static void nullsub_17(RecompContext ctx) {
        Patches.nullsub_17.Invoke(ctx);
    }

    public static void UpdateBGControlRegisters(RecompContext ctx) {
        Patches.UpdateBGControlRegisters.Invoke(ctx);
    }

    public static void InitMusic(RecompContext ctx) {
        Patches.InitMusic.Invoke(ctx);
    }

    public static void StopAllMusic(RecompContext ctx) {
        Patches.StopAllMusic.Invoke(ctx);
    }

    /// <summary>
    /// The music entries are plain forwarders like the rest. They do no queuing or deduplication,
    /// so two calls in a row produce two Invoke calls.
    /// </summary>
    public static void StartNewBGM(RecompContext ctx) {
        Patches.StartNewBGM.Invoke(ctx);
    }

    public static void FadeInNewBGM(RecompContext ctx) {
        Patches.FadeInNewBGM.Invoke(ctx);
    }

    public static void QueueBGM(RecompContext ctx) {
        Patches.QueueBGM.Invoke(ctx);
    }

    public static void StopBGM(RecompContext ctx) {
        Patches.StopBGM.Invoke(ctx);
    }

    public static void FadeOutBGM(RecompContext ctx) {
        Patches.FadeOutBGM.Invoke(ctx);
    }

    public static void GetCurrentBGSong(RecompContext ctx) {
        Patches.GetCurrentBGSong.Invoke(ctx);
    }

    /// <summary>
    /// A new entry needs a member under Patches with the same name, whose Invoke accepts a
    /// RecompContext. Otherwise a wrapper written in this style will not compile.
    /// </summary>
    public static void PlayFanfareSE(RecompContext ctx) {
        Patches.PlayFanfareSE.Invoke(ctx);
    }
}
