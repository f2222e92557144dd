/*
 * Gives each routine in the list a public static entry point on Funcs that passes its
 * RecompContext to the member of Funcs.Patches with the same name and calls Invoke on it. Every
 * method here has this shape, so the behavior lives entirely behind Funcs.Patches, and these
 * bodies add no logic, checks or state. Control goes from the caller into the entry point, then
 * into the matching Patches member, and back. The only value passed along is ctx, and each entry
 * returns void. Any input or result therefore reaches the callee through the context, or through
 * state it changes.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Takes a RecompContext and returns nothing, like every entry below. Because they share this
    /// signature, any of them can be passed as a method group wherever a RecompContext-taking void
    /// delegate is expected. The Funcs.Patches member is read fresh on each call, so the wrapper
    /// keeps no copy of it.
    /// </summary>
    public static void sub_806A3D4(RecompContext ctx) { Funcs.Patches.sub_806A3D4.Invoke(ctx); }
    /// <summary>
    /// There is no try or catch, so an exception thrown by the Patches target goes straight through
    /// this wrapper to its caller. The same holds for every entry in the class.
    /// </summary>
    public static void sub_806A458(RecompContext ctx) { Funcs.Patches.sub_806A458.Invoke(ctx); }
    public static void sub_806A4DC(RecompContext ctx) { Funcs.Patches.sub_806A4DC.Invoke(ctx); }
    public static void sub_806A538(RecompContext ctx) { Funcs.Patches.sub_806A538.Invoke(ctx); }
    /// <summary>
    /// The wrapper names its target explicitly. Renaming or removing the Patches member without
    /// updating this line stops the class from compiling, so the two must change together.
    /// </summary>
    public static void sub_806A564(RecompContext ctx) { Funcs.Patches.sub_806A564.Invoke(ctx); }
    public static void sub_806A58C(RecompContext ctx) { Funcs.Patches.sub_806A58C.Invoke(ctx); }
    public static void sub_806A5A4(RecompContext ctx) { Funcs.Patches.sub_806A5A4.Invoke(ctx); }
    public static void sub_806A5B8(RecompContext ctx) { Funcs.Patches.sub_806A5B8.Invoke(ctx); }
    public static void sub_806A6E8(RecompContext ctx) { Funcs.Patches.sub_806A6E8.Invoke(ctx); }
    /// <summary>
    /// A descriptive name takes the same route as the sub_ names around it. The form of a name has
    /// no effect on dispatch here, because each wrapper just names its matching Patches member.
    /// </summary>
    public static void DisplayMsgIfTeamMonsLearnedNewIqSkill(RecompContext ctx) { Funcs.Patches.DisplayMsgIfTeamMonsLearnedNewIqSkill.Invoke(ctx); }
    public static void DisplayMsgIfNewIqSkillLearned(RecompContext ctx) { Funcs.Patches.DisplayMsgIfNewIqSkillLearned.Invoke(ctx); }
    public static void sub_806A898(RecompContext ctx) { Funcs.Patches.sub_806A898.Invoke(ctx); }
    /// <summary>
    /// The context object is passed by reference, not copied. Anything the target changes on ctx is
    /// visible to this wrapper's caller once the call returns.
    /// </summary>
    public static void sub_806A914(RecompContext ctx) { Funcs.Patches.sub_806A914.Invoke(ctx); }
    public static void sub_806A974(RecompContext ctx) { Funcs.Patches.sub_806A974.Invoke(ctx); }
    public static void sub_806A9B4(RecompContext ctx) { Funcs.Patches.sub_806A9B4.Invoke(ctx); }
    public static void sub_806AA0C(RecompContext ctx) { Funcs.Patches.sub_806AA0C.Invoke(ctx); }
    public static void sub_806AA70(RecompContext ctx) { Funcs.Patches.sub_806AA70.Invoke(ctx); }
    public static void sub_806AB2C(RecompContext ctx) { Funcs.Patches.sub_806AB2C.Invoke(ctx); }
    /// <summary>
    /// The wrapper has no return value of its own. A caller that needs this routine's outcome must
    /// read it from the context after the call, not from the method.
    /// </summary>
    public static void EndAbilityImmuneStatus(RecompContext ctx) { Funcs.Patches.EndAbilityImmuneStatus.Invoke(ctx); }
    public static void MarkLastUsedMonMove(RecompContext ctx) { Funcs.Patches.MarkLastUsedMonMove.Invoke(ctx); }
    public static void sub_806AD3C(RecompContext ctx) { Funcs.Patches.sub_806AD3C.Invoke(ctx); }
    public static void sub_806AED8(RecompContext ctx) { Funcs.Patches.sub_806AED8.Invoke(ctx); }
    public static void sub_806B09C(RecompContext ctx) { Funcs.Patches.sub_806B09C.Invoke(ctx); }
    public static void sub_806B168(RecompContext ctx) { Funcs.Patches.sub_806B168.Invoke(ctx); }
    public static void sub_806B404(RecompContext ctx) { Funcs.Patches.sub_806B404.Invoke(ctx); }
    public static void sub_806B678(RecompContext ctx) { Funcs.Patches.sub_806B678.Invoke(ctx); }
    /// <summary>
    /// If the target calls other entries on Funcs, each hop adds one extra stack frame for the
    /// wrapper. There is no work between frames, so the call order the target chooses is the order
    /// things happen.
    /// </summary>
    public static void SpawnWildMonsOnFloor(RecompContext ctx) { Funcs.Patches.SpawnWildMonsOnFloor.Invoke(ctx); }
    public static void SpawnWildMon(RecompContext ctx) { Funcs.Patches.SpawnWildMon.Invoke(ctx); }
    public static void SpawnTeamMember(RecompContext ctx) { Funcs.Patches.SpawnTeamMember.Invoke(ctx); }
    /// <summary>
    /// The argument goes through unchanged. Whatever validation or defaulting the context needs is
    /// left to the Patches member, not done here.
    /// </summary>
    public static void UpdateEntitySpecies(RecompContext ctx) { Funcs.Patches.UpdateEntitySpecies.Invoke(ctx); }
    public static void InitEntityFromSpawnInfo(RecompContext ctx) { Funcs.Patches.InitEntityFromSpawnInfo.Invoke(ctx); }
    public static void ResetMonEntityData(RecompContext ctx) { Funcs.Patches.ResetMonEntityData.Invoke(ctx); }
    public static void sub_806C1D8(RecompContext ctx) { Funcs.Patches.sub_806C1D8.Invoke(ctx); }
    public static void sub_806C264(RecompContext ctx) { Funcs.Patches.sub_806C264.Invoke(ctx); }
    public static void sub_806C330(RecompContext ctx) { Funcs.Patches.sub_806C330.Invoke(ctx); }
    public static void sub_806C3C0(RecompContext ctx) { Funcs.Patches.sub_806C3C0.Invoke(ctx); }
    public static void sub_806C42C(RecompContext ctx) { Funcs.Patches.sub_806C42C.Invoke(ctx); }
    /// <summary>
    /// The name looks like that of a computation, but it still returns void. Any computed value
    /// must come back through ctx, as with every other entry.
    /// </summary>
    public static void CalcSpeciesHPAtLevel(RecompContext ctx) { Funcs.Patches.CalcSpeciesHPAtLevel.Invoke(ctx); }
    public static void CalcSpeciesAtkAtLevel(RecompContext ctx) { Funcs.Patches.CalcSpeciesAtkAtLevel.Invoke(ctx); }
    public static void CalcSpeciesDefAtLevel(RecompContext ctx) { Funcs.Patches.CalcSpeciesDefAtLevel.Invoke(ctx); }
    public static void UpdateMonsterSprite(RecompContext ctx) { Funcs.Patches.UpdateMonsterSprite.Invoke(ctx); }
    public static void sub_806CC10(RecompContext ctx) { Funcs.Patches.sub_806CC10.Invoke(ctx); }
    public static void sub_806CC70(RecompContext ctx) { Funcs.Patches.sub_806CC70.Invoke(ctx); }
    public static void sub_806CCB4(RecompContext ctx) { Funcs.Patches.sub_806CCB4.Invoke(ctx); }
    public static void sub_806CD90(RecompContext ctx) { Funcs.Patches.sub_806CD90.Invoke(ctx); }
    public static void sub_806CDD4(RecompContext ctx) { Funcs.Patches.sub_806CDD4.Invoke(ctx); }
    public static void sub_806CDFC(RecompContext ctx) { Funcs.Patches.sub_806CDFC.Invoke(ctx); }
    /// <summary>
    /// A static class cannot be instantiated, and these methods touch no static fields of their
    /// own. Calling the same entry twice with the same context depends only on what the target and
    /// the context do.
    /// </summary>
    public static void sub_806CE34(RecompContext ctx) { Funcs.Patches.sub_806CE34.Invoke(ctx); }
    public static void sub_806CE68(RecompContext ctx) { Funcs.Patches.sub_806CE68.Invoke(ctx); }
    public static void sub_806CE94(RecompContext ctx) { Funcs.Patches.sub_806CE94.Invoke(ctx); }
    public static void sub_806CEBC(RecompContext ctx) { Funcs.Patches.sub_806CEBC.Invoke(ctx); }
    public static void sub_806CEFC(RecompContext ctx) { Funcs.Patches.sub_806CEFC.Invoke(ctx); }
    public static void sub_806CF18(RecompContext ctx) { Funcs.Patches.sub_806CF18.Invoke(ctx); }
    public static void GetEntityShadowIndex(RecompContext ctx) { Funcs.Patches.GetEntityShadowIndex.Invoke(ctx); }
    public static void DetermineAllMonsterShadow(RecompContext ctx) { Funcs.Patches.DetermineAllMonsterShadow.Invoke(ctx); }
    public static void DetermineMonsterShadow(RecompContext ctx) { Funcs.Patches.DetermineMonsterShadow.Invoke(ctx); }
    /// <summary>
    /// The _Async suffix does not change the wrapper. It is a plain synchronous void method that
    /// returns when Invoke returns, and any value Invoke produces is not passed back by this line.
    /// </summary>
    public static void HandleDealingDamage_Async(RecompContext ctx) { Funcs.Patches.HandleDealingDamage_Async.Invoke(ctx); }
    /// <summary>
    /// This entry is forwarded in exactly the same way as the one above. Any link between the two
    /// comes from their targets, not from this class.
    /// </summary>
    public static void HandleDealingDamageInternal_Async(RecompContext ctx) { Funcs.Patches.HandleDealingDamageInternal_Async.Invoke(ctx); }
    public static void sub_806E100(RecompContext ctx) { Funcs.Patches.sub_806E100.Invoke(ctx); }
    public static void WeightWeakTypePicker(RecompContext ctx) { Funcs.Patches.WeightWeakTypePicker.Invoke(ctx); }
    public static void ApplyAtkDefStatBoosts(RecompContext ctx) { Funcs.Patches.ApplyAtkDefStatBoosts.Invoke(ctx); }
    public static void CalcDamage(RecompContext ctx) { Funcs.Patches.CalcDamage.Invoke(ctx); }
    public static void sub_806F2BC(RecompContext ctx) { Funcs.Patches.sub_806F2BC.Invoke(ctx); }
    public static void DealDamageToEntity_Async(RecompContext ctx) { Funcs.Patches.DealDamageToEntity_Async.Invoke(ctx); }
    /// <summary>
    /// A name can mix the sub_ form with the _Async suffix, and it is still forwarded unchanged to
    /// the member of the same name.
    /// </summary>
    public static void sub_806F370_Async(RecompContext ctx) { Funcs.Patches.sub_806F370_Async.Invoke(ctx); }
    public static void SetShopkeeperAggression(RecompContext ctx) { Funcs.Patches.SetShopkeeperAggression.Invoke(ctx); }
    public static void sub_806F480(RecompContext ctx) { Funcs.Patches.sub_806F480.Invoke(ctx); }
    public static void sub_806F4A4(RecompContext ctx) { Funcs.Patches.sub_806F4A4.Invoke(ctx); }
    public static void sub_806F500(RecompContext ctx) { Funcs.Patches.sub_806F500.Invoke(ctx); }
    public static void sub_806F62C(RecompContext ctx) { Funcs.Patches.sub_806F62C.Invoke(ctx); }
    public static void sub_806F63C(RecompContext ctx) { Funcs.Patches.sub_806F63C.Invoke(ctx); }
    public static void TryRecruitMonster(RecompContext ctx) { Funcs.Patches.TryRecruitMonster.Invoke(ctx); }
    /// <summary>
    /// A name that starts with nullsub still makes a real lookup and call. Nothing here skips the
    /// target, so whatever the Patches member holds at call time runs.
    /// </summary>
    public static void nullsub_96(RecompContext ctx) { Funcs.Patches.nullsub_96.Invoke(ctx); }
    public static void sub_806F910(RecompContext ctx) { Funcs.Patches.sub_806F910.Invoke(ctx); }
    public static void IsMonsterRecruitable(RecompContext ctx) { Funcs.Patches.IsMonsterRecruitable.Invoke(ctx); }
    public static void MonsterJoinSequence_Async(RecompContext ctx) { Funcs.Patches.MonsterJoinSequence_Async.Invoke(ctx); }
    public static void CanEntityBeRecruited(RecompContext ctx) { Funcs.Patches.CanEntityBeRecruited.Invoke(ctx); }
    public static void HandleSpecialEntityJoinSequence(RecompContext ctx) { Funcs.Patches.HandleSpecialEntityJoinSequence.Invoke(ctx); }
    public static void HasStatusThatPreventsActing(RecompContext ctx) { Funcs.Patches.HasStatusThatPreventsActing.Invoke(ctx); }
    public static void sub_80701A4(RecompContext ctx) { Funcs.Patches.sub_80701A4.Invoke(ctx); }
    public static void GetCrossableTerrain(RecompContext ctx) { Funcs.Patches.GetCrossableTerrain.Invoke(ctx); }
    public static void sub_807034C(RecompContext ctx) { Funcs.Patches.sub_807034C.Invoke(ctx); }
    public static void sub_80703A0(RecompContext ctx) { Funcs.Patches.sub_80703A0.Invoke(ctx); }
    public static void CanCrossWalls(RecompContext ctx) { Funcs.Patches.CanCrossWalls.Invoke(ctx); }
    public static void sub_807049C(RecompContext ctx) { Funcs.Patches.sub_807049C.Invoke(ctx); }
    public static void sub_8070564(RecompContext ctx) { Funcs.Patches.sub_8070564.Invoke(ctx); }
    public static void sub_80705F0(RecompContext ctx) { Funcs.Patches.sub_80705F0.Invoke(ctx); }
    public static void sub_80706A4(RecompContext ctx) { Funcs.Patches.sub_80706A4.Invoke(ctx); }
    /// <summary>
    /// Any caller outside the class reaches this routine only through this static entry or the
    /// Patches member directly. Going through the entry keeps the call on the same path as every
    /// other routine here.
    /// </summary>
    public static void CalcSpeedStage(RecompContext ctx) { Funcs.Patches.CalcSpeedStage.Invoke(ctx); }
    public static void sub_8070828(RecompContext ctx) { Funcs.Patches.sub_8070828.Invoke(ctx); }
    public static void SetMessageArgument_2(RecompContext ctx) { Funcs.Patches.SetMessageArgument_2.Invoke(ctx); }
    public static void sub_8070968(RecompContext ctx) { Funcs.Patches.sub_8070968.Invoke(ctx); }
    public static void CopyEntityNameForDungeonExitSummary(RecompContext ctx) { Funcs.Patches.CopyEntityNameForDungeonExitSummary.Invoke(ctx); }
    public static void MonsterHasNegativeStatus(RecompContext ctx) { Funcs.Patches.MonsterHasNegativeStatus.Invoke(ctx); }
    public static void IsMonsterSleeping(RecompContext ctx) { Funcs.Patches.IsMonsterSleeping.Invoke(ctx); }
    public static void MonsterHasQuarterHp(RecompContext ctx) { Funcs.Patches.MonsterHasQuarterHp.Invoke(ctx); }
    /// <summary>
    /// Entries whose names differ by a trailing digit, such as this and CheckVariousStatuses, are
    /// separate methods with separate targets. Neither wrapper calls the other.
    /// </summary>
    public static void CheckVariousStatuses2(RecompContext ctx) { Funcs.Patches.CheckVariousStatuses2.Invoke(ctx); }
    public static void sub_8070BC0(RecompContext ctx) { Funcs.Patches.sub_8070BC0.Invoke(ctx); }
    public static void CheckVariousConditions(RecompContext ctx) { Funcs.Patches.CheckVariousConditions.Invoke(ctx); }
    public static void CheckVariousStatuses(RecompContext ctx) { Funcs.Patches.CheckVariousStatuses.Invoke(ctx); }
    public static void CannotAttack(RecompContext ctx) { Funcs.Patches.CannotAttack.Invoke(ctx); }
    public static void CanMoveInDirection(RecompContext ctx) { Funcs.Patches.CanMoveInDirection.Invoke(ctx); }
    /// <summary>
    /// The listed order is not sorted: sub_8070F3C comes before sub_8070F14. The order of
    /// declarations in a class has no runtime effect, so nothing depends on it.
    /// </summary>
    public static void sub_8070F3C(RecompContext ctx) { Funcs.Patches.sub_8070F3C.Invoke(ctx); }
    public static void sub_8070F14(RecompContext ctx) { Funcs.Patches.sub_8070F14.Invoke(ctx); }
    public static void sub_8070F80(RecompContext ctx) { Funcs.Patches.sub_8070F80.Invoke(ctx); }
    public static void sub_8071058(RecompContext ctx) { Funcs.Patches.sub_8071058.Invoke(ctx); }
    public static void CanAttackInDirection(RecompContext ctx) { Funcs.Patches.CanAttackInDirection.Invoke(ctx); }
    public static void CanAIMonsterMoveInDirection(RecompContext ctx) { Funcs.Patches.CanAIMonsterMoveInDirection.Invoke(ctx); }
    public static void IsAtJunction(RecompContext ctx) { Funcs.Patches.IsAtJunction.Invoke(ctx); }
    public static void ShouldAvoidFirstHit(RecompContext ctx) { Funcs.Patches.ShouldAvoidFirstHit.Invoke(ctx); }
    public static void ShouldMonsterRunAway(RecompContext ctx) { Funcs.Patches.ShouldMonsterRunAway.Invoke(ctx); }
    public static void ShouldMonsterRunAwayAndShowEffect(RecompContext ctx) { Funcs.Patches.ShouldMonsterRunAwayAndShowEffect.Invoke(ctx); }
    public static void CheckRunAwayVisualFlag(RecompContext ctx) { Funcs.Patches.CheckRunAwayVisualFlag.Invoke(ctx); }
    public static void GetTreatmentBetweenMonsters(RecompContext ctx) { Funcs.Patches.GetTreatmentBetweenMonsters.Invoke(ctx); }
    public static void GetTreatmentBetweenMonstersIgnoreStatus(RecompContext ctx) { Funcs.Patches.GetTreatmentBetweenMonstersIgnoreStatus.Invoke(ctx); }
    public static void SafeguardIsActive(RecompContext ctx) { Funcs.Patches.SafeguardIsActive.Invoke(ctx); }
    public static void IsProtectedFromStatDrops(RecompContext ctx) { Funcs.Patches.IsProtectedFromStatDrops.Invoke(ctx); }
    public static void sub_80717A4(RecompContext ctx) { Funcs.Patches.sub_80717A4.Invoke(ctx); }
    /// <summary>
    /// Lookups of this kind are forwarded in the same void form. A true or false outcome can only
    /// reach the caller through ctx, never as a C# bool from this method.
    /// </summary>
    public static void AbilityIsActive(RecompContext ctx) { Funcs.Patches.AbilityIsActive.Invoke(ctx); }
    public static void MonsterIsType(RecompContext ctx) { Funcs.Patches.MonsterIsType.Invoke(ctx); }
    public static void CanSeeInvisibleMonsters(RecompContext ctx) { Funcs.Patches.CanSeeInvisibleMonsters.Invoke(ctx); }
    public static void IsTacticSet(RecompContext ctx) { Funcs.Patches.IsTacticSet.Invoke(ctx); }
    public static void IqSkillIsEnabled(RecompContext ctx) { Funcs.Patches.IqSkillIsEnabled.Invoke(ctx); }
    /// <summary>
    /// The capitalization differs from IqSkillIsEnabled above, and the name is used exactly as the
    /// Patches member spells it. C# names are case-sensitive, so this spelling must match the
    /// target.
    /// </summary>
    public static void IQSkillPairIsEnabled(RecompContext ctx) { Funcs.Patches.IQSkillPairIsEnabled.Invoke(ctx); }
    public static void LoadIQSkills(RecompContext ctx) { Funcs.Patches.LoadIQSkills.Invoke(ctx); }
    public static void CanSeeTeammate(RecompContext ctx) { Funcs.Patches.CanSeeTeammate.Invoke(ctx); }
    public static void GetMoveTypeForMonster(RecompContext ctx) { Funcs.Patches.GetMoveTypeForMonster.Invoke(ctx); }
    public static void GetMovePower(RecompContext ctx) { Funcs.Patches.GetMovePower.Invoke(ctx); }
    public static void MonsterCanThrowItems(RecompContext ctx) { Funcs.Patches.MonsterCanThrowItems.Invoke(ctx); }
    public static void sub_8071A8C(RecompContext ctx) { Funcs.Patches.sub_8071A8C.Invoke(ctx); }
    public static void SetVisualFlags(RecompContext ctx) { Funcs.Patches.SetVisualFlags.Invoke(ctx); }
    public static void TrySpawnWildMonster(RecompContext ctx) { Funcs.Patches.TrySpawnWildMonster.Invoke(ctx); }
    /// <summary>
    /// To add a new entry, follow this pattern. A Patches member with the identical name must
    /// exist, and the new line must forward ctx to it with the same one-argument Invoke.
    /// </summary>
    public static void AddExpPoints(RecompContext ctx) { Funcs.Patches.AddExpPoints.Invoke(ctx); }
    public static void EnemyEvolution(RecompContext ctx) { Funcs.Patches.EnemyEvolution.Invoke(ctx); }
    public static void LevelUpTarget(RecompContext ctx) { Funcs.Patches.LevelUpTarget.Invoke(ctx); }
    public static void sub_807218C(RecompContext ctx) { Funcs.Patches.sub_807218C.Invoke(ctx); }
    public static void LevelDownTarget(RecompContext ctx) { Funcs.Patches.LevelDownTarget.Invoke(ctx); }
    public static void LevelUp(RecompContext ctx) { Funcs.Patches.LevelUp.Invoke(ctx); }
    public static void sub_80725A4(RecompContext ctx) { Funcs.Patches.sub_80725A4.Invoke(ctx); }
    public static void sub_8072778(RecompContext ctx) { Funcs.Patches.sub_8072778.Invoke(ctx); }
    public static void sub_8072938(RecompContext ctx) { Funcs.Patches.sub_8072938.Invoke(ctx); }
    public static void sub_8072AC8(RecompContext ctx) { Funcs.Patches.sub_8072AC8.Invoke(ctx); }
    public static void sub_8072B24(RecompContext ctx) { Funcs.Patches.sub_8072B24.Invoke(ctx); }
    public static void sub_8072B78(RecompContext ctx) { Funcs.Patches.sub_8072B78.Invoke(ctx); }
    public static void TargetLeader(RecompContext ctx) { Funcs.Patches.TargetLeader.Invoke(ctx); }
    public static void GetLeaderIfVisible(RecompContext ctx) { Funcs.Patches.GetLeaderIfVisible.Invoke(ctx); }
    /// <summary>
    /// This entry is reached like all the others. Any handling of other routines that it performs
    /// happens inside its target, so changes to that handling belong in the Patches member, not
    /// here.
    /// </summary>
    public static void ExecuteEntityDungeonAction_Async(RecompContext ctx) { Funcs.Patches.ExecuteEntityDungeonAction_Async.Invoke(ctx); }
    public static void HandleSleepTalk(RecompContext ctx) { Funcs.Patches.HandleSleepTalk.Invoke(ctx); }
    public static void HandleSnore(RecompContext ctx) { Funcs.Patches.HandleSnore.Invoke(ctx); }
    public static void HandleFlashFire(RecompContext ctx) { Funcs.Patches.HandleFlashFire.Invoke(ctx); }
    public static void AIDecideUseItem(RecompContext ctx) { Funcs.Patches.AIDecideUseItem.Invoke(ctx); }
    public static void GetPossibleAIThrownItemDirections(RecompContext ctx) { Funcs.Patches.GetPossibleAIThrownItemDirections.Invoke(ctx); }
    public static void GetPossibleAIArcItemTargets(RecompContext ctx) { Funcs.Patches.GetPossibleAIArcItemTargets.Invoke(ctx); }
    public static void TargetThrownItem(RecompContext ctx) { Funcs.Patches.TargetThrownItem.Invoke(ctx); }
    public static void HandleEatAIAction(RecompContext ctx) { Funcs.Patches.HandleEatAIAction.Invoke(ctx); }
    public static void HandleThrowItemAIAction(RecompContext ctx) { Funcs.Patches.HandleThrowItemAIAction.Invoke(ctx); }
    public static void HandlePickUpAIAction(RecompContext ctx) { Funcs.Patches.HandlePickUpAIAction.Invoke(ctx); }
    public static void MonTryPickUpItem(RecompContext ctx) { Funcs.Patches.MonTryPickUpItem.Invoke(ctx); }
    /// <summary>
    /// Like the other _Async names, this wrapper blocks until Invoke returns. Nothing here
    /// schedules, awaits or defers the target's work.
    /// </summary>
    public static void DoEndOfTurnEffects_Async(RecompContext ctx) { Funcs.Patches.DoEndOfTurnEffects_Async.Invoke(ctx); }
    public static void TickStatusAndHealthRegen(RecompContext ctx) { Funcs.Patches.TickStatusAndHealthRegen.Invoke(ctx); }
    public static void sub_8074FB0(RecompContext ctx) { Funcs.Patches.sub_8074FB0.Invoke(ctx); }
    public static void sub_8075050(RecompContext ctx) { Funcs.Patches.sub_8075050.Invoke(ctx); }
    public static void DisplayActions_Async(RecompContext ctx) { Funcs.Patches.DisplayActions_Async.Invoke(ctx); }
    public static void sub_8075680(RecompContext ctx) { Funcs.Patches.sub_8075680.Invoke(ctx); }
    public static void nullsub_97(RecompContext ctx) { Funcs.Patches.nullsub_97.Invoke(ctx); }
    public static void TryInteractWithTile(RecompContext ctx) { Funcs.Patches.TryInteractWithTile.Invoke(ctx); }
    public static void CheckEntityTileForInteraction(RecompContext ctx) { Funcs.Patches.CheckEntityTileForInteraction.Invoke(ctx); }
    public static void TryTriggerMonsterHouseWithMsg_Async(RecompContext ctx) { Funcs.Patches.TryTriggerMonsterHouseWithMsg_Async.Invoke(ctx); }
    public static void RunMonsterAI(RecompContext ctx) { Funcs.Patches.RunMonsterAI.Invoke(ctx); }
    public static void sub_8075BA4(RecompContext ctx) { Funcs.Patches.sub_8075BA4.Invoke(ctx); }
    public static void sub_8075BF4(RecompContext ctx) { Funcs.Patches.sub_8075BF4.Invoke(ctx); }
    /// <summary>
    /// The context is the only argument, so the wrapper cannot see which entity the call concerns.
    /// That choice is made inside the target, using data it reads from ctx.
    /// </summary>
    public static void SleepStatusTarget(RecompContext ctx) { Funcs.Patches.SleepStatusTarget.Invoke(ctx); }
    public static void CannotSleep(RecompContext ctx) { Funcs.Patches.CannotSleep.Invoke(ctx); }
    public static void NightmareStatusTarget(RecompContext ctx) { Funcs.Patches.NightmareStatusTarget.Invoke(ctx); }
    public static void NappingStatusTarget(RecompContext ctx) { Funcs.Patches.NappingStatusTarget.Invoke(ctx); }
    public static void YawnedStatusTarget(RecompContext ctx) { Funcs.Patches.YawnedStatusTarget.Invoke(ctx); }
    public static void SleeplessStatusTarget(RecompContext ctx) { Funcs.Patches.SleeplessStatusTarget.Invoke(ctx); }
    public static void PausedStatusTarget(RecompContext ctx) { Funcs.Patches.PausedStatusTarget.Invoke(ctx); }
    public static void InfatuateStatusTarget(RecompContext ctx) { Funcs.Patches.InfatuateStatusTarget.Invoke(ctx); }
    public static void BurnedStatusTarget(RecompContext ctx) { Funcs.Patches.BurnedStatusTarget.Invoke(ctx); }
    public static void PoisonedStatusTarget(RecompContext ctx) { Funcs.Patches.PoisonedStatusTarget.Invoke(ctx); }
    public static void BadlyPoisonedStatusTarget(RecompContext ctx) { Funcs.Patches.BadlyPoisonedStatusTarget.Invoke(ctx); }
    public static void FrozenStatusTarget(RecompContext ctx) { Funcs.Patches.FrozenStatusTarget.Invoke(ctx); }
    public static void SqueezedStatusTarget(RecompContext ctx) { Funcs.Patches.SqueezedStatusTarget.Invoke(ctx); }
    public static void ImmobilizedStatusTarget(RecompContext ctx) { Funcs.Patches.ImmobilizedStatusTarget.Invoke(ctx); }
    public static void IngrainedStatusTarget(RecompContext ctx) { Funcs.Patches.IngrainedStatusTarget.Invoke(ctx); }
    public static void WrapTarget(RecompContext ctx) { Funcs.Patches.WrapTarget.Invoke(ctx); }
    public static void sub_8076CB4(RecompContext ctx) { Funcs.Patches.sub_8076CB4.Invoke(ctx); }
    public static void PetrifiedStatusTarget(RecompContext ctx) { Funcs.Patches.PetrifiedStatusTarget.Invoke(ctx); }
    /// <summary>
    /// Paired names such as Lower and Boost, or Offensive and Defensive, are independent wrappers.
    /// Each forwards only to its own same-named member, so changing one target leaves its partner
    /// alone.
    /// </summary>
    public static void LowerOffensiveStat(RecompContext ctx) { Funcs.Patches.LowerOffensiveStat.Invoke(ctx); }
    public static void LowerDefensiveStat(RecompContext ctx) { Funcs.Patches.LowerDefensiveStat.Invoke(ctx); }
    public static void BoostOffensiveStat(RecompContext ctx) { Funcs.Patches.BoostOffensiveStat.Invoke(ctx); }
    public static void BoostDefensiveStat(RecompContext ctx) { Funcs.Patches.BoostDefensiveStat.Invoke(ctx); }
    public static void GetFlashFireStatus(RecompContext ctx) { Funcs.Patches.GetFlashFireStatus.Invoke(ctx); }
    public static void ActivateFlashFire(RecompContext ctx) { Funcs.Patches.ActivateFlashFire.Invoke(ctx); }
    public static void ApplyOffensiveStatMultiplier(RecompContext ctx) { Funcs.Patches.ApplyOffensiveStatMultiplier.Invoke(ctx); }
    public static void ApplyDefensiveStatMultiplier(RecompContext ctx) { Funcs.Patches.ApplyDefensiveStatMultiplier.Invoke(ctx); }
    public static void BoostHitChanceStat(RecompContext ctx) { Funcs.Patches.BoostHitChanceStat.Invoke(ctx); }
    public static void LowerHitChanceStat(RecompContext ctx) { Funcs.Patches.LowerHitChanceStat.Invoke(ctx); }
    /// <summary>
    /// The class ends with the same one-line forwarding pattern. A wrapper added after this entry
    /// needs no other registration, since nothing in this class keeps a list of the entries.
    /// </summary>
    public static void TryInflictCringeStatus(RecompContext ctx) { Funcs.Patches.TryInflictCringeStatus.Invoke(ctx); }
}
