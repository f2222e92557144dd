/*
 * Gives each move-action routine, plus a few other handlers among them, a public entry with the
 * same shape: it takes a RecompContext, returns nothing, and forwards to the Funcs.Patches member
 * of identical name. Because Funcs is partial, these entries join the members declared in the
 * sibling files into one static class, so every name must stay unique across all of them. The
 * wrappers add no checks, keep no state and do nothing to ctx themselves. All behavior, including
 * any effect on the context, comes from the Patches side.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    /// <summary>
    /// Each entry name is paired one to one with its Patches member name, so renaming one side
    /// without the other fails to compile here instead of failing at run time.
    /// </summary>
    public static void PsychUpMoveAction(RecompContext ctx) => Funcs.Patches.PsychUpMoveAction.Invoke(ctx);
    /// <summary>
    /// The hex-suffixed entries are forwarded exactly like the named ones, and the suffix is
    /// spelled identically on both sides of the call.
    /// </summary>
    public static void sub_8058E5C(RecompContext ctx) => Funcs.Patches.sub_8058E5C.Invoke(ctx);
    public static void sub_8058EE0(RecompContext ctx) => Funcs.Patches.sub_8058EE0.Invoke(ctx);
    /// <summary>
    /// Only the member name differs from one line to the next; the argument list and the void
    /// return are the same for every entry.
    /// </summary>
    public static void EarthquakeMoveAction(RecompContext ctx) => Funcs.Patches.EarthquakeMoveAction.Invoke(ctx);
    public static void NaturePowerMoveAction(RecompContext ctx) => Funcs.Patches.NaturePowerMoveAction.Invoke(ctx);
    public static void LickMoveAction(RecompContext ctx) => Funcs.Patches.LickMoveAction.Invoke(ctx);
    public static void SelfDestructMoveAction(RecompContext ctx) => Funcs.Patches.SelfDestructMoveAction.Invoke(ctx);
    public static void StunSporeMoveAction(RecompContext ctx) => Funcs.Patches.StunSporeMoveAction.Invoke(ctx);
    /// <summary>
    /// No argument is checked or adjusted before the call, so whatever state ctx is in on arrival
    /// is the state the Patches member sees.
    /// </summary>
    public static void ChargeMoveAction(RecompContext ctx) => Funcs.Patches.ChargeMoveAction.Invoke(ctx);
    public static void ThunderboltMoveAction(RecompContext ctx) => Funcs.Patches.ThunderboltMoveAction.Invoke(ctx);
    public static void MistMoveAction(RecompContext ctx) => Funcs.Patches.MistMoveAction.Invoke(ctx);
    public static void FissureMoveAction(RecompContext ctx) => Funcs.Patches.FissureMoveAction.Invoke(ctx);
    public static void ExtrasensoryMoveAction(RecompContext ctx) => Funcs.Patches.ExtrasensoryMoveAction.Invoke(ctx);
    public static void SafeguardMoveAction(RecompContext ctx) => Funcs.Patches.SafeguardMoveAction.Invoke(ctx);
    public static void AbsorbMoveAction(RecompContext ctx) => Funcs.Patches.AbsorbMoveAction.Invoke(ctx);
    /// <summary>
    /// Because the call is the whole body, an exception thrown inside Invoke passes straight
    /// through to the caller of this entry.
    /// </summary>
    public static void SkillSwapMoveAction(RecompContext ctx) => Funcs.Patches.SkillSwapMoveAction.Invoke(ctx);
    public static void SketchMoveAction(RecompContext ctx) => Funcs.Patches.SketchMoveAction.Invoke(ctx);
    public static void HeadbuttMoveAction(RecompContext ctx) => Funcs.Patches.HeadbuttMoveAction.Invoke(ctx);
    public static void DoubleEdgeMoveAction(RecompContext ctx) => Funcs.Patches.DoubleEdgeMoveAction.Invoke(ctx);
    public static void SandstormMoveAction(RecompContext ctx) => Funcs.Patches.SandstormMoveAction.Invoke(ctx);
    /// <summary>
    /// Like every other entry, this wrapper holds no local state, so it can be called again or
    /// nested without interference from earlier calls.
    /// </summary>
    public static void sub_8059528(RecompContext ctx) => Funcs.Patches.sub_8059528.Invoke(ctx);
    public static void SmogMoveAction(RecompContext ctx) => Funcs.Patches.SmogMoveAction.Invoke(ctx);
    public static void GrowthMoveAction(RecompContext ctx) => Funcs.Patches.GrowthMoveAction.Invoke(ctx);
    public static void SacredFireMoveAction(RecompContext ctx) => Funcs.Patches.SacredFireMoveAction.Invoke(ctx);
    public static void sub_80595EC(RecompContext ctx) => Funcs.Patches.sub_80595EC.Invoke(ctx);
    public static void SolarBeamMoveAction(RecompContext ctx) => Funcs.Patches.SolarBeamMoveAction.Invoke(ctx);
    public static void SonicboomMoveAction(RecompContext ctx) => Funcs.Patches.SonicboomMoveAction.Invoke(ctx);
    public static void FlyMoveAction(RecompContext ctx) => Funcs.Patches.FlyMoveAction.Invoke(ctx);
    public static void ExplosionMoveAction(RecompContext ctx) => Funcs.Patches.ExplosionMoveAction.Invoke(ctx);
    public static void DiveMoveAction(RecompContext ctx) => Funcs.Patches.DiveMoveAction.Invoke(ctx);
    public static void MuddyWaterMoveAction(RecompContext ctx) => Funcs.Patches.MuddyWaterMoveAction.Invoke(ctx);
    /// <summary>
    /// The expression body gives a single call and no return value, so the wrapper cannot choose a
    /// branch or alter the outcome.
    /// </summary>
    public static void StockpileMoveAction(RecompContext ctx) => Funcs.Patches.StockpileMoveAction.Invoke(ctx);
    public static void TwisterMoveAction(RecompContext ctx) => Funcs.Patches.TwisterMoveAction.Invoke(ctx);
    public static void TwineedleMoveAction(RecompContext ctx) => Funcs.Patches.TwineedleMoveAction.Invoke(ctx);
    public static void sub_80599EC(RecompContext ctx) => Funcs.Patches.sub_80599EC.Invoke(ctx);
    public static void MinimizeMoveAction(RecompContext ctx) => Funcs.Patches.MinimizeMoveAction.Invoke(ctx);
    public static void sub_8059A2C(RecompContext ctx) => Funcs.Patches.sub_8059A2C.Invoke(ctx);
    public static void SupersonicMoveAction(RecompContext ctx) => Funcs.Patches.SupersonicMoveAction.Invoke(ctx);
    public static void TauntMoveAction(RecompContext ctx) => Funcs.Patches.TauntMoveAction.Invoke(ctx);
    public static void MoonlightMoveAction(RecompContext ctx) => Funcs.Patches.MoonlightMoveAction.Invoke(ctx);
    public static void HornDrillMoveAction(RecompContext ctx) => Funcs.Patches.HornDrillMoveAction.Invoke(ctx);
    public static void SwordsDanceMoveAction(RecompContext ctx) => Funcs.Patches.SwordsDanceMoveAction.Invoke(ctx);
    /// <summary>
    /// ConversionMoveAction and Conversion2MoveAction are separate entries that forward to separate
    /// Patches members; a call to one never reaches the other.
    /// </summary>
    public static void ConversionMoveAction(RecompContext ctx) => Funcs.Patches.ConversionMoveAction.Invoke(ctx);
    public static void Conversion2MoveAction(RecompContext ctx) => Funcs.Patches.Conversion2MoveAction.Invoke(ctx);
    public static void HelpingHandMoveAction(RecompContext ctx) => Funcs.Patches.HelpingHandMoveAction.Invoke(ctx);
    public static void sub_8059CD8(RecompContext ctx) => Funcs.Patches.sub_8059CD8.Invoke(ctx);
    public static void WarpMoveAction(RecompContext ctx) => Funcs.Patches.WarpMoveAction.Invoke(ctx);
    public static void ThundershockMoveAction(RecompContext ctx) => Funcs.Patches.ThundershockMoveAction.Invoke(ctx);
    public static void ThunderWaveMoveAction(RecompContext ctx) => Funcs.Patches.ThunderWaveMoveAction.Invoke(ctx);
    public static void ZapCannonMoveAction(RecompContext ctx) => Funcs.Patches.ZapCannonMoveAction.Invoke(ctx);
    public static void BlockMoveAction(RecompContext ctx) => Funcs.Patches.BlockMoveAction.Invoke(ctx);
    public static void PoisonGasMoveAction(RecompContext ctx) => Funcs.Patches.PoisonGasMoveAction.Invoke(ctx);
    public static void ToxicMoveAction(RecompContext ctx) => Funcs.Patches.ToxicMoveAction.Invoke(ctx);
    public static void PoisonFangMoveAction(RecompContext ctx) => Funcs.Patches.PoisonFangMoveAction.Invoke(ctx);
    public static void PoisonStingMoveAction(RecompContext ctx) => Funcs.Patches.PoisonStingMoveAction.Invoke(ctx);
    public static void JumpKickMoveAction(RecompContext ctx) => Funcs.Patches.JumpKickMoveAction.Invoke(ctx);
    public static void BounceMoveAction(RecompContext ctx) => Funcs.Patches.BounceMoveAction.Invoke(ctx);
    public static void HiJumpKickMoveAction(RecompContext ctx) => Funcs.Patches.HiJumpKickMoveAction.Invoke(ctx);
    public static void TriAttackMoveAction(RecompContext ctx) => Funcs.Patches.TriAttackMoveAction.Invoke(ctx);
    public static void TrickMoveAction(RecompContext ctx) => Funcs.Patches.TrickMoveAction.Invoke(ctx);
    public static void TripleKickMoveAction(RecompContext ctx) => Funcs.Patches.TripleKickMoveAction.Invoke(ctx);
    /// <summary>
    /// A single entry carries the combined name, and it forwards to the one Patches member spelled
    /// the same way.
    /// </summary>
    public static void MudWaterSportMoveAction(RecompContext ctx) => Funcs.Patches.MudWaterSportMoveAction.Invoke(ctx);
    public static void MudSlapMoveAction(RecompContext ctx) => Funcs.Patches.MudSlapMoveAction.Invoke(ctx);
    public static void ThiefMoveAction(RecompContext ctx) => Funcs.Patches.ThiefMoveAction.Invoke(ctx);
    public static void AmnesiaMoveAction(RecompContext ctx) => Funcs.Patches.AmnesiaMoveAction.Invoke(ctx);
    public static void GrowlMoveAction(RecompContext ctx) => Funcs.Patches.GrowlMoveAction.Invoke(ctx);
    public static void SurfMoveAction(RecompContext ctx) => Funcs.Patches.SurfMoveAction.Invoke(ctx);
    public static void RolePlayMoveAction(RecompContext ctx) => Funcs.Patches.RolePlayMoveAction.Invoke(ctx);
    public static void SunnyDayMoveAction(RecompContext ctx) => Funcs.Patches.SunnyDayMoveAction.Invoke(ctx);
    public static void LeerMoveAction(RecompContext ctx) => Funcs.Patches.LeerMoveAction.Invoke(ctx);
    public static void WishMoveAction(RecompContext ctx) => Funcs.Patches.WishMoveAction.Invoke(ctx);
    public static void FakeOutMoveAction(RecompContext ctx) => Funcs.Patches.FakeOutMoveAction.Invoke(ctx);
    /// <summary>
    /// An unnamed entry placed between named ones is still an independent forwarder and does not
    /// depend on its neighbors being called first.
    /// </summary>
    public static void sub_805A450(RecompContext ctx) => Funcs.Patches.sub_805A450.Invoke(ctx);
    public static void PayDayMoveAction(RecompContext ctx) => Funcs.Patches.PayDayMoveAction.Invoke(ctx);
    public static void AssistMoveAction(RecompContext ctx) => Funcs.Patches.AssistMoveAction.Invoke(ctx);
    public static void RestMoveAction(RecompContext ctx) => Funcs.Patches.RestMoveAction.Invoke(ctx);
    public static void IngrainMoveAction(RecompContext ctx) => Funcs.Patches.IngrainMoveAction.Invoke(ctx);
    public static void SwallowMoveAction(RecompContext ctx) => Funcs.Patches.SwallowMoveAction.Invoke(ctx);
    public static void CurseMoveAction(RecompContext ctx) => Funcs.Patches.CurseMoveAction.Invoke(ctx);
    public static void sub_805A568(RecompContext ctx) => Funcs.Patches.sub_805A568.Invoke(ctx);
    public static void SuperpowerMoveAction(RecompContext ctx) => Funcs.Patches.SuperpowerMoveAction.Invoke(ctx);
    public static void SteelWingMoveAction(RecompContext ctx) => Funcs.Patches.SteelWingMoveAction.Invoke(ctx);
    public static void SpitUpMoveAction(RecompContext ctx) => Funcs.Patches.SpitUpMoveAction.Invoke(ctx);
    public static void DynamicPunchMoveAction(RecompContext ctx) => Funcs.Patches.DynamicPunchMoveAction.Invoke(ctx);
    public static void KnockOffMoveAction(RecompContext ctx) => Funcs.Patches.KnockOffMoveAction.Invoke(ctx);
    public static void sub_805A7D4(RecompContext ctx) => Funcs.Patches.sub_805A7D4.Invoke(ctx);
    public static void SplashMoveAction(RecompContext ctx) => Funcs.Patches.SplashMoveAction.Invoke(ctx);
    public static void sub_805AAD0(RecompContext ctx) => Funcs.Patches.sub_805AAD0.Invoke(ctx);
    public static void BellyDrumMoveAction(RecompContext ctx) => Funcs.Patches.BellyDrumMoveAction.Invoke(ctx);
    public static void LightScreenMoveAction(RecompContext ctx) => Funcs.Patches.LightScreenMoveAction.Invoke(ctx);
    public static void SecretPowerMoveAction(RecompContext ctx) => Funcs.Patches.SecretPowerMoveAction.Invoke(ctx);
    public static void sub_805AC90(RecompContext ctx) => Funcs.Patches.sub_805AC90.Invoke(ctx);
    public static void BulkUpMoveAction(RecompContext ctx) => Funcs.Patches.BulkUpMoveAction.Invoke(ctx);
    /// <summary>
    /// ObserverOrbAction sits among the move actions but has the same signature and forwarding as
    /// they do, so callers need not treat it differently.
    /// </summary>
    public static void ObserverOrbAction(RecompContext ctx) => Funcs.Patches.ObserverOrbAction.Invoke(ctx);
    public static void FeatherDanceMoveAction(RecompContext ctx) => Funcs.Patches.FeatherDanceMoveAction.Invoke(ctx);
    public static void BeatUpMoveAction(RecompContext ctx) => Funcs.Patches.BeatUpMoveAction.Invoke(ctx);
    public static void BlastBurnMoveAction(RecompContext ctx) => Funcs.Patches.BlastBurnMoveAction.Invoke(ctx);
    public static void CrushClawMoveAction(RecompContext ctx) => Funcs.Patches.CrushClawMoveAction.Invoke(ctx);
    public static void BlazeKickMoveAction(RecompContext ctx) => Funcs.Patches.BlazeKickMoveAction.Invoke(ctx);
    public static void PresentMoveAction(RecompContext ctx) => Funcs.Patches.PresentMoveAction.Invoke(ctx);
    public static void EruptionMoveAction(RecompContext ctx) => Funcs.Patches.EruptionMoveAction.Invoke(ctx);
    public static void GlareMoveAction(RecompContext ctx) => Funcs.Patches.GlareMoveAction.Invoke(ctx);
    public static void TransformMoveAction(RecompContext ctx) => Funcs.Patches.TransformMoveAction.Invoke(ctx);
    public static void PoisonTailMoveAction(RecompContext ctx) => Funcs.Patches.PoisonTailMoveAction.Invoke(ctx);
    public static void RoarMoveAction(RecompContext ctx) => Funcs.Patches.RoarMoveAction.Invoke(ctx);
    /// <summary>
    /// HandleColorChange is not named as a move action, yet it is reached through the same
    /// single-call path with the same argument.
    /// </summary>
    public static void HandleColorChange(RecompContext ctx) => Funcs.Patches.HandleColorChange.Invoke(ctx);
    public static void TailGlowMoveAction(RecompContext ctx) => Funcs.Patches.TailGlowMoveAction.Invoke(ctx);
    public static void sub_805B17C(RecompContext ctx) => Funcs.Patches.sub_805B17C.Invoke(ctx);
    public static void PerishSongMoveAction(RecompContext ctx) => Funcs.Patches.PerishSongMoveAction.Invoke(ctx);
    public static void WrapMoveAction(RecompContext ctx) => Funcs.Patches.WrapMoveAction.Invoke(ctx);
    public static void SpikesMoveAction(RecompContext ctx) => Funcs.Patches.SpikesMoveAction.Invoke(ctx);
    public static void MagnitudeMoveAction(RecompContext ctx) => Funcs.Patches.MagnitudeMoveAction.Invoke(ctx);
    public static void MagicCoatMoveAction(RecompContext ctx) => Funcs.Patches.MagicCoatMoveAction.Invoke(ctx);
    public static void ProtectMoveAction(RecompContext ctx) => Funcs.Patches.ProtectMoveAction.Invoke(ctx);
    public static void DefenseCurlMoveAction(RecompContext ctx) => Funcs.Patches.DefenseCurlMoveAction.Invoke(ctx);
    public static void sub_805B314(RecompContext ctx) => Funcs.Patches.sub_805B314.Invoke(ctx);
    public static void MistBallMoveAction(RecompContext ctx) => Funcs.Patches.MistBallMoveAction.Invoke(ctx);
    public static void DestinyBondMoveAction(RecompContext ctx) => Funcs.Patches.DestinyBondMoveAction.Invoke(ctx);
    public static void FalseSwipeMoveAction(RecompContext ctx) => Funcs.Patches.FalseSwipeMoveAction.Invoke(ctx);
    public static void MirrorCoatMoveAction(RecompContext ctx) => Funcs.Patches.MirrorCoatMoveAction.Invoke(ctx);
    public static void CalmMindMoveAction(RecompContext ctx) => Funcs.Patches.CalmMindMoveAction.Invoke(ctx);
    /// <summary>
    /// Any state this handler reads or writes is reached through ctx inside the Patches member, not
    /// through this class.
    /// </summary>
    public static void HiddenPowerMoveAction(RecompContext ctx) => Funcs.Patches.HiddenPowerMoveAction.Invoke(ctx);
    public static void MetalClawMoveAction(RecompContext ctx) => Funcs.Patches.MetalClawMoveAction.Invoke(ctx);
    public static void AttractMoveAction(RecompContext ctx) => Funcs.Patches.AttractMoveAction.Invoke(ctx);
    public static void MimicMoveAction(RecompContext ctx) => Funcs.Patches.MimicMoveAction.Invoke(ctx);
    public static void FrustrationMoveAction(RecompContext ctx) => Funcs.Patches.FrustrationMoveAction.Invoke(ctx);
    public static void LeechSeedMoveAction(RecompContext ctx) => Funcs.Patches.LeechSeedMoveAction.Invoke(ctx);
    public static void MetronomeMoveAction(RecompContext ctx) => Funcs.Patches.MetronomeMoveAction.Invoke(ctx);
    public static void DreamEaterMoveAction(RecompContext ctx) => Funcs.Patches.DreamEaterMoveAction.Invoke(ctx);
    public static void SnatchMoveAction(RecompContext ctx) => Funcs.Patches.SnatchMoveAction.Invoke(ctx);
    public static void RecycleMoveAction(RecompContext ctx) => Funcs.Patches.RecycleMoveAction.Invoke(ctx);
    public static void ReflectMoveAction(RecompContext ctx) => Funcs.Patches.ReflectMoveAction.Invoke(ctx);
    public static void DragonRageMoveAction(RecompContext ctx) => Funcs.Patches.DragonRageMoveAction.Invoke(ctx);
    public static void DragonDanceMoveAction(RecompContext ctx) => Funcs.Patches.DragonDanceMoveAction.Invoke(ctx);
    public static void SkullBashMoveAction(RecompContext ctx) => Funcs.Patches.SkullBashMoveAction.Invoke(ctx);
    public static void LusterPurgeMoveAction(RecompContext ctx) => Funcs.Patches.LusterPurgeMoveAction.Invoke(ctx);
    /// <summary>
    /// Like the rest, this entry does nothing of its own before or after the call, so order effects
    /// between entries come only from what the Patches members do to shared state.
    /// </summary>
    public static void StruggleMoveAction(RecompContext ctx) => Funcs.Patches.StruggleMoveAction.Invoke(ctx);
    public static void RockSmashMoveAction(RecompContext ctx) => Funcs.Patches.RockSmashMoveAction.Invoke(ctx);
    public static void sub_805BA44(RecompContext ctx) => Funcs.Patches.sub_805BA44.Invoke(ctx);
    /// <summary>
    /// ThiefAction is distinct from ThiefMoveAction further up; each forwards to its own Patches
    /// member, so swapping one call for the other changes which code runs.
    /// </summary>
    public static void ThiefAction(RecompContext ctx) => Funcs.Patches.ThiefAction.Invoke(ctx);
}
