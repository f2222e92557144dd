/*
 * Publishes static entry points on Funcs. Each takes one RecompContext and passes it unchanged to
 * the Patches method with the same name. No wrapper reads, checks or alters ctx, keeps state, or
 * does work before or after its call. The result, side effects and exceptions of each entry are
 * therefore exactly those of its Patches counterpart. The file fixes no order of calls among the
 * entries: each one can be reached on its own, and callers decide the sequence.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        /// <summary>
        /// The body has no null check and no try block, so a null ctx or an exception thrown by
        /// Patches.TryInflictParalysisStatus reaches the caller just as Patches leaves it. Nothing
        /// runs after the call, so an early exit in Patches is also the wrapper's exit.
        /// </summary>
        public static void TryInflictParalysisStatus(RecompContext ctx) => Patches.TryInflictParalysisStatus(ctx);
        /// <summary>
        /// Each body names its target directly, so the binding is checked at compile time. Renaming
        /// an entry here or a member in Patches without changing the other side stops the build
        /// instead of failing at run time.
        /// </summary>
        public static void BoostSpeed(RecompContext ctx) => Patches.BoostSpeed(ctx);
        public static void LowerSpeed(RecompContext ctx) => Patches.LowerSpeed(ctx);
        /// <summary>
        /// Each wrapper takes ctx as its only argument. Any target, amount or choice these status
        /// entries act on cannot come from a parameter here. It has to be carried in ctx or in
        /// state that Patches reads.
        /// </summary>
        public static void ConfuseStatusTarget(RecompContext ctx) => Patches.ConfuseStatusTarget(ctx);
        public static void CowerStatusTarget(RecompContext ctx) => Patches.CowerStatusTarget(ctx);
        public static void HealTargetHP(RecompContext ctx) => Patches.HealTargetHP(ctx);
        public static void HandleScannerOrb(RecompContext ctx) => Patches.HandleScannerOrb(ctx);
        public static void HandleStairsOrb(RecompContext ctx) => Patches.HandleStairsOrb(ctx);
        public static void HandleRadarOrb(RecompContext ctx) => Patches.HandleRadarOrb(ctx);
        public static void HandleLeechSeed(RecompContext ctx) => Patches.HandleLeechSeed(ctx);
        /// <summary>
        /// sub_8078084 keeps the same name on both sides of the arrow. This file gives it no
        /// further meaning, so read Patches.sub_8078084 before relying on what it does. The same
        /// holds for every sub_ entry below.
        /// </summary>
        public static void sub_8078084(RecompContext ctx) => Patches.sub_8078084(ctx);
        public static void DestinyBondStatusTarget(RecompContext ctx) => Patches.DestinyBondStatusTarget(ctx);
        public static void SureShotStatusTarget(RecompContext ctx) => Patches.SureShotStatusTarget(ctx);
        public static void WhifferStatusTarget(RecompContext ctx) => Patches.WhifferStatusTarget(ctx);
        public static void FixedDamageStatusTarget(RecompContext ctx) => Patches.FixedDamageStatusTarget(ctx);
        public static void FocusEnergyStatusTarget(RecompContext ctx) => Patches.FocusEnergyStatusTarget(ctx);
        public static void sub_80783C4(RecompContext ctx) => Patches.sub_80783C4(ctx);
        public static void CurseStatusTarget(RecompContext ctx) => Patches.CurseStatusTarget(ctx);
        public static void SnatchStatusTarget(RecompContext ctx) => Patches.SnatchStatusTarget(ctx);
        public static void TauntStatusTarget(RecompContext ctx) => Patches.TauntStatusTarget(ctx);
        public static void HandleStockpile(RecompContext ctx) => Patches.HandleStockpile(ctx);
        public static void InvisibleStatusTarget(RecompContext ctx) => Patches.InvisibleStatusTarget(ctx);
        public static void PerishSongTarget(RecompContext ctx) => Patches.PerishSongTarget(ctx);
        public static void EncoreStatusTarget(RecompContext ctx) => Patches.EncoreStatusTarget(ctx);
        public static void sub_8078A58(RecompContext ctx) => Patches.sub_8078A58(ctx);
        public static void sub_8078B5C(RecompContext ctx) => Patches.sub_8078B5C(ctx);
        public static void MuzzleTarget(RecompContext ctx) => Patches.MuzzleTarget(ctx);
        public static void TransformStatusTarget(RecompContext ctx) => Patches.TransformStatusTarget(ctx);
        public static void MobileStatusTarget(RecompContext ctx) => Patches.MobileStatusTarget(ctx);
        public static void ExposeStatusTarget(RecompContext ctx) => Patches.ExposeStatusTarget(ctx);
        /// <summary>
        /// IdentityItemHolders is written identically on both sides. If it is renamed, both
        /// spellings must change together.
        /// </summary>
        public static void IdentityItemHolders(RecompContext ctx) => Patches.IdentityItemHolders(ctx);
        public static void BlindTarget(RecompContext ctx) => Patches.BlindTarget(ctx);
        public static void CrossEyeVisionTarget(RecompContext ctx) => Patches.CrossEyeVisionTarget(ctx);
        public static void RestoreVisionTarget(RecompContext ctx) => Patches.RestoreVisionTarget(ctx);
        public static void RestorePPTarget(RecompContext ctx) => Patches.RestorePPTarget(ctx);
        public static void RaiseAtkStatTarget(RecompContext ctx) => Patches.RaiseAtkStatTarget(ctx);
        public static void RaiseSpAtkStatTarget(RecompContext ctx) => Patches.RaiseSpAtkStatTarget(ctx);
        public static void RaiseDefStatTarget(RecompContext ctx) => Patches.RaiseDefStatTarget(ctx);
        public static void RaiseSpDefStatTarget(RecompContext ctx) => Patches.RaiseSpDefStatTarget(ctx);
        public static void LongTossStatusTarget(RecompContext ctx) => Patches.LongTossStatusTarget(ctx);
        public static void PierceStatusTarget(RecompContext ctx) => Patches.PierceStatusTarget(ctx);
        public static void SetChargeStatusTarget(RecompContext ctx) => Patches.SetChargeStatusTarget(ctx);
        public static void sub_8079764(RecompContext ctx) => Patches.sub_8079764(ctx);
        public static void CounterStatusTarget(RecompContext ctx) => Patches.CounterStatusTarget(ctx);
        public static void SafeguardStatusTarget(RecompContext ctx) => Patches.SafeguardStatusTarget(ctx);
        public static void MistStatusTarget(RecompContext ctx) => Patches.MistStatusTarget(ctx);
        public static void WishStatusTarget(RecompContext ctx) => Patches.WishStatusTarget(ctx);
        public static void MagicCoatStatusTarget(RecompContext ctx) => Patches.MagicCoatStatusTarget(ctx);
        public static void LightScreenStatusTarget(RecompContext ctx) => Patches.LightScreenStatusTarget(ctx);
        public static void ReflectStatusTarget(RecompContext ctx) => Patches.ReflectStatusTarget(ctx);
        public static void ProtectStatusTarget(RecompContext ctx) => Patches.ProtectStatusTarget(ctx);
        public static void MirrorCoatStatusTarget(RecompContext ctx) => Patches.MirrorCoatStatusTarget(ctx);
        public static void EndureStatusTarget(RecompContext ctx) => Patches.EndureStatusTarget(ctx);
        public static void MirrorMoveStatusTarget(RecompContext ctx) => Patches.MirrorMoveStatusTarget(ctx);
        public static void Conversion2StatusTarget(RecompContext ctx) => Patches.Conversion2StatusTarget(ctx);
        public static void VitalThrowStatusTarget(RecompContext ctx) => Patches.VitalThrowStatusTarget(ctx);
        public static void sub_8079E34(RecompContext ctx) => Patches.sub_8079E34(ctx);
        public static void sub_8079F20(RecompContext ctx) => Patches.sub_8079F20(ctx);
        public static void sub_807A0CC(RecompContext ctx) => Patches.sub_807A0CC(ctx);
        /// <summary>
        /// The End…ClassStatus entries are separate forwarders, and none calls another. Whether
        /// ending one status class triggers a message entry such as SendMoveEndMessage is up to the
        /// Patches side.
        /// </summary>
        public static void EndSleepClassStatus(RecompContext ctx) => Patches.EndSleepClassStatus(ctx);
        public static void EndBurnClassStatus(RecompContext ctx) => Patches.EndBurnClassStatus(ctx);
        public static void EndFrozenClassStatus(RecompContext ctx) => Patches.EndFrozenClassStatus(ctx);
        public static void EndCringeClassStatus(RecompContext ctx) => Patches.EndCringeClassStatus(ctx);
        public static void EndReflectClassStatus(RecompContext ctx) => Patches.EndReflectClassStatus(ctx);
        public static void EndCurseClassStatus(RecompContext ctx) => Patches.EndCurseClassStatus(ctx);
        public static void EndLeechSeedClassStatus(RecompContext ctx) => Patches.EndLeechSeedClassStatus(ctx);
        public static void SendMoveEndMessage(RecompContext ctx) => Patches.SendMoveEndMessage(ctx);
        public static void SendTransformEndMessage(RecompContext ctx) => Patches.SendTransformEndMessage(ctx);
        public static void SendEyesightEndMessage(RecompContext ctx) => Patches.SendEyesightEndMessage(ctx);
        public static void SendMuzzledEndMessage(RecompContext ctx) => Patches.SendMuzzledEndMessage(ctx);
        /// <summary>
        /// The Try… prefix adds no guard here. The wrapper always calls
        /// Patches.TrySendImmobilizeSleepEndMsg, and any condition that skips the work is checked
        /// inside that method.
        /// </summary>
        public static void TrySendImmobilizeSleepEndMsg(RecompContext ctx) => Patches.TrySendImmobilizeSleepEndMsg(ctx);
        public static void WakeUpPokemon(RecompContext ctx) => Patches.WakeUpPokemon(ctx);
        public static void SendThawedMessage(RecompContext ctx) => Patches.SendThawedMessage(ctx);
        public static void TryWakeSleepingWildPokemon(RecompContext ctx) => Patches.TryWakeSleepingWildPokemon(ctx);
        /// <summary>
        /// Despite the _Async suffix, this wrapper is a plain synchronous void method with no Task
        /// to await. It returns only when Patches.TriggerMonsterHouse_Async returns.
        /// </summary>
        public static void TriggerMonsterHouse_Async(RecompContext ctx) => Patches.TriggerMonsterHouse_Async(ctx);
        /// <summary>
        /// The AI entries that follow sit next to each other but share nothing in this file. Any
        /// order such as choosing a target position before deciding movement is not enforced here.
        /// </summary>
        public static void AIMovement(RecompContext ctx) => Patches.AIMovement(ctx);
        /// <summary>
        /// CanTakeItem returns void, so its answer cannot be read from a return value through
        /// Funcs. A caller has to find it in ctx or in other state that Patches updates.
        /// </summary>
        public static void CanTakeItem(RecompContext ctx) => Patches.CanTakeItem(ctx);
        public static void ChooseTargetPosition(RecompContext ctx) => Patches.ChooseTargetPosition(ctx);
        public static void DecideMovement(RecompContext ctx) => Patches.DecideMovement(ctx);
        public static void AvoidEnemies(RecompContext ctx) => Patches.AvoidEnemies(ctx);
        public static void Wander(RecompContext ctx) => Patches.Wander(ctx);
        public static void sub_807BB78(RecompContext ctx) => Patches.sub_807BB78(ctx);
        /// <summary>
        /// ChooseAIMove and AIConsiderMove are independent entries here. If one is meant to drive
        /// the other, that call happens in Patches rather than through this wrapper.
        /// </summary>
        public static void ChooseAIMove(RecompContext ctx) => Patches.ChooseAIMove(ctx);
        public static void AIConsiderMove(RecompContext ctx) => Patches.AIConsiderMove(ctx);
        /// <summary>
        /// The Is… entries, like every wrapper in this file, are void. A yes/no result cannot be
        /// returned through them and is only visible where Patches stores it.
        /// </summary>
        public static void IsTargetInLineRange(RecompContext ctx) => Patches.IsTargetInLineRange(ctx);
        public static void TryAddTargetToAITargetList(RecompContext ctx) => Patches.TryAddTargetToAITargetList(ctx);
        public static void IsAITargetEligible(RecompContext ctx) => Patches.IsAITargetEligible(ctx);
        public static void WeightMove(RecompContext ctx) => Patches.WeightMove(ctx);
        public static void TargetRegularAttack(RecompContext ctx) => Patches.TargetRegularAttack(ctx);
        public static void IsTargetInRange(RecompContext ctx) => Patches.IsTargetInRange(ctx);
        public static void HandleUseMoveAIAction(RecompContext ctx) => Patches.HandleUseMoveAIAction(ctx);
        /// <summary>
        /// This is the second _Async entry. Like TriggerMonsterHouse_Async, it blocks until its
        /// Patches target finishes.
        /// </summary>
        public static void HandleUseOrbAction_Async(RecompContext ctx) => Patches.HandleUseOrbAction_Async(ctx);
        public static void GetMoveTargetAndRangeForPokemon(RecompContext ctx) => Patches.GetMoveTargetAndRangeForPokemon(ctx);
        public static void BlowAwayTarget(RecompContext ctx) => Patches.BlowAwayTarget(ctx);
        public static void sub_807D068(RecompContext ctx) => Patches.sub_807D068(ctx);
        public static void WarpTarget(RecompContext ctx) => Patches.WarpTarget(ctx);
        public static void sub_807D3CC(RecompContext ctx) => Patches.sub_807D3CC(ctx);
        public static void ExposeTrap(RecompContext ctx) => Patches.ExposeTrap(ctx);
        public static void HandleTrawlOrb(RecompContext ctx) => Patches.HandleTrawlOrb(ctx);
        public static void HandlePounceOrb(RecompContext ctx) => Patches.HandlePounceOrb(ctx);
        public static void HandleDroughtOrb(RecompContext ctx) => Patches.HandleDroughtOrb(ctx);
        public static void HandleOneRoomOrb(RecompContext ctx) => Patches.HandleOneRoomOrb(ctx);
        public static void HandleExplosion(RecompContext ctx) => Patches.HandleExplosion(ctx);
        public static void sub_807E1A0(RecompContext ctx) => Patches.sub_807E1A0(ctx);
        public static void HandleSwitcherOrb(RecompContext ctx) => Patches.HandleSwitcherOrb(ctx);
        public static void UpdateWindTurns(RecompContext ctx) => Patches.UpdateWindTurns(ctx);
        /// <summary>
        /// The body is an expression on a void method, so if Patches.GetApparentWeather returns a
        /// value, C# discards it here. Callers of this entry never see such a value.
        /// </summary>
        public static void GetApparentWeather(RecompContext ctx) => Patches.GetApparentWeather(ctx);
        public static void sub_807E5AC(RecompContext ctx) => Patches.sub_807E5AC(ctx);
        public static void sub_807E5E4(RecompContext ctx) => Patches.sub_807E5E4(ctx);
        public static void sub_807E698(RecompContext ctx) => Patches.sub_807E698(ctx);
        public static void sub_807E7FC(RecompContext ctx) => Patches.sub_807E7FC(ctx);
        public static void sub_807E88C(RecompContext ctx) => Patches.sub_807E88C(ctx);
        public static void sub_807E8F0(RecompContext ctx) => Patches.sub_807E8F0(ctx);
        /// <summary>
        /// GetWeatherName follows the same rule: a value returned by its target is discarded, and
        /// only changes made through ctx or shared state remain.
        /// </summary>
        public static void GetWeatherName(RecompContext ctx) => Patches.GetWeatherName(ctx);
        public static void MudWaterSportEffect(RecompContext ctx) => Patches.MudWaterSportEffect(ctx);
        public static void sub_807EAA0(RecompContext ctx) => Patches.sub_807EAA0(ctx);
        public static void sub_807EC28(RecompContext ctx) => Patches.sub_807EC28(ctx);
        public static void sub_807EF48(RecompContext ctx) => Patches.sub_807EF48(ctx);
        public static void sub_807EF84(RecompContext ctx) => Patches.sub_807EF84(ctx);
        public static void sub_807EFFC(RecompContext ctx) => Patches.sub_807EFFC(ctx);
        public static void sub_807F19C(RecompContext ctx) => Patches.sub_807F19C(ctx);
        public static void sub_807F33C(RecompContext ctx) => Patches.sub_807F33C(ctx);
        public static void HandleHurlOrb(RecompContext ctx) => Patches.HandleHurlOrb(ctx);
        public static void sub_807F9BC(RecompContext ctx) => Patches.sub_807F9BC(ctx);
        public static void sub_807FA18(RecompContext ctx) => Patches.sub_807FA18(ctx);
        public static void sub_807FA9C(RecompContext ctx) => Patches.sub_807FA9C(ctx);
        public static void sub_807FC3C(RecompContext ctx) => Patches.sub_807FC3C(ctx);
        /// <summary>
        /// CanLayTrap and LayTrap are separate calls. Calling LayTrap does not run CanLayTrap
        /// first, so callers wanting that check must invoke both in order themselves.
        /// </summary>
        public static void CanLayTrap(RecompContext ctx) => Patches.CanLayTrap(ctx);
        public static void LayTrap(RecompContext ctx) => Patches.LayTrap(ctx);
        public static void sub_807FD84(RecompContext ctx) => Patches.sub_807FD84(ctx);
        public static void sub_807FE04(RecompContext ctx) => Patches.sub_807FE04(ctx);
        public static void sub_807FE44(RecompContext ctx) => Patches.sub_807FE44(ctx);
        /// <summary>
        /// GetTrapName returns void like the other Get entries, so any name it produces reaches the
        /// caller only through ctx or shared state.
        /// </summary>
        public static void GetTrapName(RecompContext ctx) => Patches.GetTrapName(ctx);
        /// <summary>
        /// TryTriggerTrap and the Handle…Trap entries below do not call each other here. A caller
        /// selects a handler by name, and no dispatch between trap kinds happens in this file.
        /// </summary>
        public static void TryTriggerTrap(RecompContext ctx) => Patches.TryTriggerTrap(ctx);
        public static void HandleMudTrap(RecompContext ctx) => Patches.HandleMudTrap(ctx);
        public static void HandleStickyTrap(RecompContext ctx) => Patches.HandleStickyTrap(ctx);
        public static void HandleSpinTrap(RecompContext ctx) => Patches.HandleSpinTrap(ctx);
        public static void HandleWarpTrap(RecompContext ctx) => Patches.HandleWarpTrap(ctx);
        public static void HandleSlumberTrap(RecompContext ctx) => Patches.HandleSlumberTrap(ctx);
        public static void HandleSlowTrap(RecompContext ctx) => Patches.HandleSlowTrap(ctx);
        public static void HandlePoisonTrap(RecompContext ctx) => Patches.HandlePoisonTrap(ctx);
        public static void HandleSelfdestructTrap(RecompContext ctx) => Patches.HandleSelfdestructTrap(ctx);
        public static void HandleExplosionTrap(RecompContext ctx) => Patches.HandleExplosionTrap(ctx);
        public static void HandleGrimyTrap(RecompContext ctx) => Patches.HandleGrimyTrap(ctx);
        public static void HandlePitfallTrap(RecompContext ctx) => Patches.HandlePitfallTrap(ctx);
        public static void HandleSummonTrap(RecompContext ctx) => Patches.HandleSummonTrap(ctx);
        public static void HandlePPZeroTrap(RecompContext ctx) => Patches.HandlePPZeroTrap(ctx);
        /// <summary>
        /// HandleWonderTile sits among the trap handlers but is forwarded the same way. Nothing
        /// here marks it as different from them.
        /// </summary>
        public static void HandleWonderTile(RecompContext ctx) => Patches.HandleWonderTile(ctx);
        public static void HandleSealTrap(RecompContext ctx) => Patches.HandleSealTrap(ctx);
        public static void HandleWhirlwindTrap(RecompContext ctx) => Patches.HandleWhirlwindTrap(ctx);
        public static void HandlePokemonTrap(RecompContext ctx) => Patches.HandlePokemonTrap(ctx);
        public static void HandleTripTrap(RecompContext ctx) => Patches.HandleTripTrap(ctx);
        /// <summary>
        /// SetTrap is a distinct entry from LayTrap. The two are not linked in this file, and
        /// neither calls the other.
        /// </summary>
        public static void SetTrap(RecompContext ctx) => Patches.SetTrap(ctx);
        /// <summary>
        /// SaveDungeonState and the Write… entries after it are all public and callable on their
        /// own. This file does not make SaveDungeonState call them in a particular order.
        /// </summary>
        public static void SaveDungeonState(RecompContext ctx) => Patches.SaveDungeonState(ctx);
        public static void WriteDungeonUnk644(RecompContext ctx) => Patches.WriteDungeonUnk644(ctx);
        public static void WriteDungeonItems(RecompContext ctx) => Patches.WriteDungeonItems(ctx);
        public static void WriteDungeonTraps(RecompContext ctx) => Patches.WriteDungeonTraps(ctx);
        public static void WriteDungeonMonsters(RecompContext ctx) => Patches.WriteDungeonMonsters(ctx);
        /// <summary>
        /// WriteMonster receives only ctx, like WriteDungeonMonsters above. Which monster it writes
        /// must be carried in ctx or in state Patches reads, not chosen by this wrapper.
        /// </summary>
        public static void WriteMonster(RecompContext ctx) => Patches.WriteMonster(ctx);
        public static void WriteDungeonFloor(RecompContext ctx) => Patches.WriteDungeonFloor(ctx);
        public static void WriteDungeonVisibility(RecompContext ctx) => Patches.WriteDungeonVisibility(ctx);
        public static void WriteDungeonMusic(RecompContext ctx) => Patches.WriteDungeonMusic(ctx);
        /// <summary>
        /// WriteItem and the Write… entries after it, down to WriteWeather, are single forwarders
        /// with no shared buffer or counter in this file. Any write position they share lives in
        /// ctx or in Patches.
        /// </summary>
        public static void WriteItem(RecompContext ctx) => Patches.WriteItem(ctx);
        public static void WriteMonsterUnk64(RecompContext ctx) => Patches.WriteMonsterUnk64(ctx);
        public static void WriteActionContainer(RecompContext ctx) => Patches.WriteActionContainer(ctx);
        public static void WriteMonsterID(RecompContext ctx) => Patches.WriteMonsterID(ctx);
        public static void WriteType(RecompContext ctx) => Patches.WriteType(ctx);
        public static void WriteAbility(RecompContext ctx) => Patches.WriteAbility(ctx);
        public static void WriteMonsterUnkFF(RecompContext ctx) => Patches.WriteMonsterUnkFF(ctx);
        public static void WriteDecoyAITracker(RecompContext ctx) => Patches.WriteDecoyAITracker(ctx);
        public static void WriteSpeedStage(RecompContext ctx) => Patches.WriteSpeedStage(ctx);
        public static void WriteTactic(RecompContext ctx) => Patches.WriteTactic(ctx);
        public static void WriteHiddenPower(RecompContext ctx) => Patches.WriteHiddenPower(ctx);
        public static void WriteMonsterBehavior(RecompContext ctx) => Patches.WriteMonsterBehavior(ctx);
        public static void WriteDungeonLocation(RecompContext ctx) => Patches.WriteDungeonLocation(ctx);
        public static void WriteAITarget(RecompContext ctx) => Patches.WriteAITarget(ctx);
        /// <summary>
        /// The Write…ClassStatus entries form one block of forwarders. Adding another status class
        /// means adding both a Patches member and a matching line here.
        /// </summary>
        public static void WriteSleepClassStatus(RecompContext ctx) => Patches.WriteSleepClassStatus(ctx);
        public static void WriteBurnClassStatus(RecompContext ctx) => Patches.WriteBurnClassStatus(ctx);
        public static void WriteFrozenClassStatus(RecompContext ctx) => Patches.WriteFrozenClassStatus(ctx);
        public static void WriteCringeClassStatus(RecompContext ctx) => Patches.WriteCringeClassStatus(ctx);
        public static void WriteBideClassStatus(RecompContext ctx) => Patches.WriteBideClassStatus(ctx);
        public static void WriteReflectClassStatus(RecompContext ctx) => Patches.WriteReflectClassStatus(ctx);
        public static void WriteCurseClassStatus(RecompContext ctx) => Patches.WriteCurseClassStatus(ctx);
        public static void WriteLeechSeedClassStatus(RecompContext ctx) => Patches.WriteLeechSeedClassStatus(ctx);
        public static void WriteSureShotClassStatus(RecompContext ctx) => Patches.WriteSureShotClassStatus(ctx);
        public static void WriteLongTossClassStatus(RecompContext ctx) => Patches.WriteLongTossClassStatus(ctx);
        public static void WriteInvisibleClassStatus(RecompContext ctx) => Patches.WriteInvisibleClassStatus(ctx);
        public static void WriteBlinkerClassStatus(RecompContext ctx) => Patches.WriteBlinkerClassStatus(ctx);
        public static void WriteMuzzled(RecompContext ctx) => Patches.WriteMuzzled(ctx);
        public static void WriteMove(RecompContext ctx) => Patches.WriteMove(ctx);
        public static void WriteMoves(RecompContext ctx) => Patches.WriteMoves(ctx);
        public static void WriteBelly(RecompContext ctx) => Patches.WriteBelly(ctx);
        public static void WriteIQSkills(RecompContext ctx) => Patches.WriteIQSkills(ctx);
        public static void WriteTile(RecompContext ctx) => Patches.WriteTile(ctx);
        public static void WriteWeather(RecompContext ctx) => Patches.WriteWeather(ctx);
        /// <summary>
        /// ReadDungeonState and the Read… entries forward the same way as the Write… entries. No
        /// pairing between a Read… and a Write… entry is enforced here.
        /// </summary>
        public static void ReadDungeonState(RecompContext ctx) => Patches.ReadDungeonState(ctx);
        public static void ReadDungeonUnk644(RecompContext ctx) => Patches.ReadDungeonUnk644(ctx);
        public static void ReadDungeonFloor(RecompContext ctx) => Patches.ReadDungeonFloor(ctx);
        /// <summary>
        /// ReadTile and ReadWeather are separate entries, like WriteTile and WriteWeather. Their
        /// relative order during a read is not fixed by this file.
        /// </summary>
        public static void ReadTile(RecompContext ctx) => Patches.ReadTile(ctx);
        public static void ReadWeather(RecompContext ctx) => Patches.ReadWeather(ctx);
        public static void ReadDungeonVisibility(RecompContext ctx) => Patches.ReadDungeonVisibility(ctx);
        public static void ReadDungeonMusic(RecompContext ctx) => Patches.ReadDungeonMusic(ctx);
        /// <summary>
        /// A new entry must keep the same form: a public static void method taking one
        /// RecompContext, forwarding to a Patches member of the same name that accepts that
        /// argument.
        /// </summary>
        public static void ReadDungeonItems(RecompContext ctx) => Patches.ReadDungeonItems(ctx);
    }
}
