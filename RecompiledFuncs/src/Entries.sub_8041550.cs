/*
 * Each method here gives a named entry point on the Funcs class that takes a RecompContext and
 * hands it, unchanged, to the Patches method of the same name. No entry adds logic, checks or
 * state of its own. Each forwarder returns void, so whatever the Patches method reads or changes
 * reaches the caller only through the shared context or other state outside this class. Because
 * Funcs is a static partial class, further entries live in other files of the same class, and a
 * name declared here cannot be declared again in any of them. Each Funcs name is paired with an
 * identical Patches name, so the body behind an entry can change in Patches without touching the
 * signature seen here.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    /// <summary>
    /// Every line to the end of the class follows this shape: an expression-bodied static method
    /// whose single step is the call, passing the same ctx object through. A null ctx therefore
    /// reaches Patches as null, and any exception thrown inside Patches propagates straight to the
    /// caller, since nothing here catches it. The Patches method only has to accept a
    /// RecompContext. If it returned a value, the expression-bodied void form would simply discard
    /// it.
    /// </summary>
    public static void sub_8041550(RecompContext ctx) => Patches.sub_8041550(ctx);
    public static void sub_80416A4(RecompContext ctx) => Patches.sub_80416A4(ctx);
    public static void sub_80416E0(RecompContext ctx) => Patches.sub_80416E0(ctx);
    public static void sub_8041764(RecompContext ctx) => Patches.sub_8041764(ctx);
    /// <summary>
    /// The _Async suffix is only part of the name. No task is created or awaited here, and the
    /// forwarder returns as soon as Patches.sub_804178C_Async returns, just like the plain entries
    /// around it.
    /// </summary>
    public static void sub_804178C_Async(RecompContext ctx) => Patches.sub_804178C_Async(ctx);
    public static void EntityGetStatusSprites(RecompContext ctx) => Patches.EntityGetStatusSprites(ctx);
    public static void sub_8041888(RecompContext ctx) => Patches.sub_8041888(ctx);
    public static void UpdateStatusIconFlags(RecompContext ctx) => Patches.UpdateStatusIconFlags(ctx);
    public static void sub_8041AD0(RecompContext ctx) => Patches.sub_8041AD0(ctx);
    public static void sub_8041AE0(RecompContext ctx) => Patches.sub_8041AE0(ctx);
    public static void sub_8041AF4(RecompContext ctx) => Patches.sub_8041AF4(ctx);
    /// <summary>
    /// Entries named nullsub_ are forwarded exactly like the others rather than left empty.
    /// Whatever the matching Patches method does still runs when one of these is called.
    /// </summary>
    public static void nullsub_57(RecompContext ctx) => Patches.nullsub_57(ctx);
    public static void sub_8041B18(RecompContext ctx) => Patches.sub_8041B18(ctx);
    public static void nullsub_58(RecompContext ctx) => Patches.nullsub_58(ctx);
    public static void nullsub_59(RecompContext ctx) => Patches.nullsub_59(ctx);
    public static void sub_8041B34(RecompContext ctx) => Patches.sub_8041B34(ctx);
    public static void nullsub_60(RecompContext ctx) => Patches.nullsub_60(ctx);
    public static void sub_8041B48(RecompContext ctx) => Patches.sub_8041B48(ctx);
    public static void nullsub_61(RecompContext ctx) => Patches.nullsub_61(ctx);
    public static void sub_8041B5C(RecompContext ctx) => Patches.sub_8041B5C(ctx);
    public static void nullsub_62(RecompContext ctx) => Patches.nullsub_62(ctx);
    public static void sub_8041B74(RecompContext ctx) => Patches.sub_8041B74(ctx);
    public static void nullsub_63(RecompContext ctx) => Patches.nullsub_63(ctx);
    public static void nullsub_64(RecompContext ctx) => Patches.nullsub_64(ctx);
    public static void sub_8041B90(RecompContext ctx) => Patches.sub_8041B90(ctx);
    public static void nullsub_65(RecompContext ctx) => Patches.nullsub_65(ctx);
    public static void nullsub_66(RecompContext ctx) => Patches.nullsub_66(ctx);
    public static void sub_8041BA8(RecompContext ctx) => Patches.sub_8041BA8(ctx);
    public static void nullsub_67(RecompContext ctx) => Patches.nullsub_67(ctx);
    public static void sub_8041BBC(RecompContext ctx) => Patches.sub_8041BBC(ctx);
    public static void nullsub_68(RecompContext ctx) => Patches.nullsub_68(ctx);
    public static void sub_8041BD0(RecompContext ctx) => Patches.sub_8041BD0(ctx);
    public static void sub_8041BE8(RecompContext ctx) => Patches.sub_8041BE8(ctx);
    public static void sub_8041BF8(RecompContext ctx) => Patches.sub_8041BF8(ctx);
    public static void sub_8041C08(RecompContext ctx) => Patches.sub_8041C08(ctx);
    public static void PlayParalysisEffect(RecompContext ctx) => Patches.PlayParalysisEffect(ctx);
    public static void nullsub_69(RecompContext ctx) => Patches.nullsub_69(ctx);
    public static void sub_8041C34(RecompContext ctx) => Patches.sub_8041C34(ctx);
    public static void nullsub_70(RecompContext ctx) => Patches.nullsub_70(ctx);
    public static void nullsub_71(RecompContext ctx) => Patches.nullsub_71(ctx);
    public static void sub_8041C4C(RecompContext ctx) => Patches.sub_8041C4C(ctx);
    public static void sub_8041C58(RecompContext ctx) => Patches.sub_8041C58(ctx);
    public static void sub_8041C6C(RecompContext ctx) => Patches.sub_8041C6C(ctx);
    public static void sub_8041C7C(RecompContext ctx) => Patches.sub_8041C7C(ctx);
    public static void nullsub_72(RecompContext ctx) => Patches.nullsub_72(ctx);
    public static void nullsub_73(RecompContext ctx) => Patches.nullsub_73(ctx);
    public static void sub_8041C94(RecompContext ctx) => Patches.sub_8041C94(ctx);
    public static void sub_8041CA8(RecompContext ctx) => Patches.sub_8041CA8(ctx);
    public static void PlaySpeedUpEffect(RecompContext ctx) => Patches.PlaySpeedUpEffect(ctx);
    public static void PlaySpeedDownEffect(RecompContext ctx) => Patches.PlaySpeedDownEffect(ctx);
    public static void sub_8041CDC(RecompContext ctx) => Patches.sub_8041CDC(ctx);
    public static void sub_8041CEC(RecompContext ctx) => Patches.sub_8041CEC(ctx);
    public static void nullsub_74(RecompContext ctx) => Patches.nullsub_74(ctx);
    public static void sub_8041D00(RecompContext ctx) => Patches.sub_8041D00(ctx);
    public static void nullsub_75(RecompContext ctx) => Patches.nullsub_75(ctx);
    public static void nullsub_76(RecompContext ctx) => Patches.nullsub_76(ctx);
    public static void nullsub_77(RecompContext ctx) => Patches.nullsub_77(ctx);
    public static void nullsub_78(RecompContext ctx) => Patches.nullsub_78(ctx);
    public static void nullsub_79(RecompContext ctx) => Patches.nullsub_79(ctx);
    public static void nullsub_80(RecompContext ctx) => Patches.nullsub_80(ctx);
    public static void sub_8041D38(RecompContext ctx) => Patches.sub_8041D38(ctx);
    public static void sub_8041D48(RecompContext ctx) => Patches.sub_8041D48(ctx);
    public static void nullsub_81(RecompContext ctx) => Patches.nullsub_81(ctx);
    public static void sub_8041D5C(RecompContext ctx) => Patches.sub_8041D5C(ctx);
    public static void sub_8041D84(RecompContext ctx) => Patches.sub_8041D84(ctx);
    public static void nullsub_82(RecompContext ctx) => Patches.nullsub_82(ctx);
    public static void nullsub_83(RecompContext ctx) => Patches.nullsub_83(ctx);
    public static void sub_8041D9C(RecompContext ctx) => Patches.sub_8041D9C(ctx);
    public static void sub_8041DB0(RecompContext ctx) => Patches.sub_8041DB0(ctx);
    public static void nullsub_84(RecompContext ctx) => Patches.nullsub_84(ctx);
    public static void nullsub_85(RecompContext ctx) => Patches.nullsub_85(ctx);
    /// <summary>
    /// nullsub_204 sits between nullsub_85 and nullsub_86, out of numeric order. Declaration order
    /// inside a C# class has no effect on behaviour, so entries can be moved or regrouped without
    /// changing what any call does.
    /// </summary>
    public static void nullsub_204(RecompContext ctx) => Patches.nullsub_204(ctx);
    public static void nullsub_86(RecompContext ctx) => Patches.nullsub_86(ctx);
    public static void nullsub_87(RecompContext ctx) => Patches.nullsub_87(ctx);
    public static void nullsub_88(RecompContext ctx) => Patches.nullsub_88(ctx);
    public static void sub_8041DD8(RecompContext ctx) => Patches.sub_8041DD8(ctx);
    public static void nullsub_89(RecompContext ctx) => Patches.nullsub_89(ctx);
    public static void sub_8041E0C(RecompContext ctx) => Patches.sub_8041E0C(ctx);
    public static void sub_8041E1C(RecompContext ctx) => Patches.sub_8041E1C(ctx);
    public static void sub_8041E3C(RecompContext ctx) => Patches.sub_8041E3C(ctx);
    public static void sub_8041E4C(RecompContext ctx) => Patches.sub_8041E4C(ctx);
    public static void sub_8041E60(RecompContext ctx) => Patches.sub_8041E60(ctx);
    public static void sub_8041E74(RecompContext ctx) => Patches.sub_8041E74(ctx);
    public static void sub_8041E84(RecompContext ctx) => Patches.sub_8041E84(ctx);
    public static void sub_8041E94(RecompContext ctx) => Patches.sub_8041E94(ctx);
    public static void sub_8041EA4(RecompContext ctx) => Patches.sub_8041EA4(ctx);
    public static void sub_8041EB4(RecompContext ctx) => Patches.sub_8041EB4(ctx);
    public static void sub_8041EC8(RecompContext ctx) => Patches.sub_8041EC8(ctx);
    public static void sub_8041ED8(RecompContext ctx) => Patches.sub_8041ED8(ctx);
    public static void sub_8041EE8(RecompContext ctx) => Patches.sub_8041EE8(ctx);
    public static void sub_8041EF8(RecompContext ctx) => Patches.sub_8041EF8(ctx);
    public static void sub_8041F08(RecompContext ctx) => Patches.sub_8041F08(ctx);
    public static void nullsub_90(RecompContext ctx) => Patches.nullsub_90(ctx);
    /// <summary>
    /// These ten effect entries each forward to their own Patches method. None shares a body on
    /// this side, so changing how one of them behaves in Patches does not alter the others through
    /// this class.
    /// </summary>
    public static void PlayOffensiveStatDownEffect(RecompContext ctx) => Patches.PlayOffensiveStatDownEffect(ctx);
    public static void PlayDefensiveStatDownEffect(RecompContext ctx) => Patches.PlayDefensiveStatDownEffect(ctx);
    public static void PlayOffensiveStatUpEffect(RecompContext ctx) => Patches.PlayOffensiveStatUpEffect(ctx);
    public static void PlayDefensiveStatUpEffect(RecompContext ctx) => Patches.PlayDefensiveStatUpEffect(ctx);
    public static void PlayOffensiveStatMultiplierUpEffect(RecompContext ctx) => Patches.PlayOffensiveStatMultiplierUpEffect(ctx);
    public static void PlayOffensiveStatMultiplierDownEffect(RecompContext ctx) => Patches.PlayOffensiveStatMultiplierDownEffect(ctx);
    public static void PlayDefensiveStatMultiplierUpEffect(RecompContext ctx) => Patches.PlayDefensiveStatMultiplierUpEffect(ctx);
    public static void PlayDefensiveStatMultiplierDownEffect(RecompContext ctx) => Patches.PlayDefensiveStatMultiplierDownEffect(ctx);
    public static void PlayHitChanceUpEffect(RecompContext ctx) => Patches.PlayHitChanceUpEffect(ctx);
    public static void PlayHitChanceDownEffect(RecompContext ctx) => Patches.PlayHitChanceDownEffect(ctx);
    public static void sub_8042080(RecompContext ctx) => Patches.sub_8042080(ctx);
    public static void PlayCringeExclamationPointEffect(RecompContext ctx) => Patches.PlayCringeExclamationPointEffect(ctx);
    public static void nullsub_91(RecompContext ctx) => Patches.nullsub_91(ctx);
    public static void sub_80420B8(RecompContext ctx) => Patches.sub_80420B8(ctx);
    public static void sub_80420C8(RecompContext ctx) => Patches.sub_80420C8(ctx);
    public static void nullsub_92(RecompContext ctx) => Patches.nullsub_92(ctx);
    public static void sub_80420E8(RecompContext ctx) => Patches.sub_80420E8(ctx);
    public static void sub_8042148(RecompContext ctx) => Patches.sub_8042148(ctx);
    public static void nullsub_93(RecompContext ctx) => Patches.nullsub_93(ctx);
    public static void sub_804216C(RecompContext ctx) => Patches.sub_804216C(ctx);
    public static void sub_804218C(RecompContext ctx) => Patches.sub_804218C(ctx);
    public static void sub_804219C(RecompContext ctx) => Patches.sub_804219C(ctx);
    public static void sub_80421AC(RecompContext ctx) => Patches.sub_80421AC(ctx);
    public static void sub_80421C0(RecompContext ctx) => Patches.sub_80421C0(ctx);
    public static void sub_80421EC(RecompContext ctx) => Patches.sub_80421EC(ctx);
    public static void sub_8042208(RecompContext ctx) => Patches.sub_8042208(ctx);
    public static void sub_8042238(RecompContext ctx) => Patches.sub_8042238(ctx);
    public static void sub_804225C(RecompContext ctx) => Patches.sub_804225C(ctx);
    public static void sub_8042390(RecompContext ctx) => Patches.sub_8042390(ctx);
    public static void sub_804245C(RecompContext ctx) => Patches.sub_804245C(ctx);
    public static void sub_8042520(RecompContext ctx) => Patches.sub_8042520(ctx);
    public static void PlayStairsSound(RecompContext ctx) => Patches.PlayStairsSound(ctx);
    public static void sub_80426C8(RecompContext ctx) => Patches.sub_80426C8(ctx);
    public static void sub_8042730(RecompContext ctx) => Patches.sub_8042730(ctx);
    public static void sub_8042768(RecompContext ctx) => Patches.sub_8042768(ctx);
    public static void sub_80427AC(RecompContext ctx) => Patches.sub_80427AC(ctx);
    public static void sub_8042818(RecompContext ctx) => Patches.sub_8042818(ctx);
    public static void sub_80428A0(RecompContext ctx) => Patches.sub_80428A0(ctx);
    public static void sub_80428B0(RecompContext ctx) => Patches.sub_80428B0(ctx);
    public static void sub_80428C4(RecompContext ctx) => Patches.sub_80428C4(ctx);
    public static void sub_80428D8(RecompContext ctx) => Patches.sub_80428D8(ctx);
    public static void sub_80428EC(RecompContext ctx) => Patches.sub_80428EC(ctx);
    public static void sub_8042900(RecompContext ctx) => Patches.sub_8042900(ctx);
    public static void ShowVisualFlags(RecompContext ctx) => Patches.ShowVisualFlags(ctx);
    public static void sub_8042920(RecompContext ctx) => Patches.sub_8042920(ctx);
    public static void sub_8042930(RecompContext ctx) => Patches.sub_8042930(ctx);
    public static void sub_8042940(RecompContext ctx) => Patches.sub_8042940(ctx);
    public static void sub_8042950(RecompContext ctx) => Patches.sub_8042950(ctx);
    public static void sub_8042968(RecompContext ctx) => Patches.sub_8042968(ctx);
    public static void sub_8042978(RecompContext ctx) => Patches.sub_8042978(ctx);
    public static void sub_804298C(RecompContext ctx) => Patches.sub_804298C(ctx);
    public static void sub_80429A0(RecompContext ctx) => Patches.sub_80429A0(ctx);
    public static void sub_80429B4(RecompContext ctx) => Patches.sub_80429B4(ctx);
    public static void sub_80429C8(RecompContext ctx) => Patches.sub_80429C8(ctx);
    public static void sub_80429D8(RecompContext ctx) => Patches.sub_80429D8(ctx);
    public static void sub_80429E8(RecompContext ctx) => Patches.sub_80429E8(ctx);
    public static void sub_80429FC(RecompContext ctx) => Patches.sub_80429FC(ctx);
    public static void sub_8042A14(RecompContext ctx) => Patches.sub_8042A14(ctx);
    public static void sub_8042A24(RecompContext ctx) => Patches.sub_8042A24(ctx);
    public static void sub_8042A34(RecompContext ctx) => Patches.sub_8042A34(ctx);
    public static void sub_8042A44(RecompContext ctx) => Patches.sub_8042A44(ctx);
    public static void sub_8042A54(RecompContext ctx) => Patches.sub_8042A54(ctx);
    public static void sub_8042A64(RecompContext ctx) => Patches.sub_8042A64(ctx);
    public static void sub_8042A74(RecompContext ctx) => Patches.sub_8042A74(ctx);
    public static void sub_8042A84(RecompContext ctx) => Patches.sub_8042A84(ctx);
    public static void sub_8042B0C(RecompContext ctx) => Patches.sub_8042B0C(ctx);
    public static void sub_8042B20(RecompContext ctx) => Patches.sub_8042B20(ctx);
    public static void sub_8042B34(RecompContext ctx) => Patches.sub_8042B34(ctx);
    public static void sub_8042CC0(RecompContext ctx) => Patches.sub_8042CC0(ctx);
    public static void sub_8042D7C(RecompContext ctx) => Patches.sub_8042D7C(ctx);
    public static void sub_8042DD4(RecompContext ctx) => Patches.sub_8042DD4(ctx);
    public static void sub_8042E1C(RecompContext ctx) => Patches.sub_8042E1C(ctx);
    public static void sub_8042E5C(RecompContext ctx) => Patches.sub_8042E5C(ctx);
    public static void sub_8042E98(RecompContext ctx) => Patches.sub_8042E98(ctx);
    public static void sub_8042EC8(RecompContext ctx) => Patches.sub_8042EC8(ctx);
    /// <summary>
    /// RunDungeon_Async is a plain synchronous call like the rest. Any failure inside it unwinds
    /// through this forwarder to the caller with no wrapping or logging added here.
    /// </summary>
    public static void RunDungeon_Async(RecompContext ctx) => Patches.RunDungeon_Async(ctx);
    public static void sub_8043CD8(RecompContext ctx) => Patches.sub_8043CD8(ctx);
    public static void sub_8043CE4(RecompContext ctx) => Patches.sub_8043CE4(ctx);
    /// <summary>
    /// Query-style names such as GetFloorType, IsFloorwideFixedRoom, IsFloorOver and IsNotAttacking
    /// still return void. Any answer they produce must be read back from the context or other
    /// shared state after the call, not taken from a return value.
    /// </summary>
    public static void GetFloorType(RecompContext ctx) => Patches.GetFloorType(ctx);
    public static void sub_8043D50(RecompContext ctx) => Patches.sub_8043D50(ctx);
    public static void sub_8043D60(RecompContext ctx) => Patches.sub_8043D60(ctx);
    public static void TryForcedLoss_Async(RecompContext ctx) => Patches.TryForcedLoss_Async(ctx);
    public static void sub_8043FD0(RecompContext ctx) => Patches.sub_8043FD0(ctx);
    public static void EnforceMaxItemsAndMoney(RecompContext ctx) => Patches.EnforceMaxItemsAndMoney(ctx);
    public static void IsFloorwideFixedRoom(RecompContext ctx) => Patches.IsFloorwideFixedRoom(ctx);
    public static void IsCurrentFixedRoomBossFight(RecompContext ctx) => Patches.IsCurrentFixedRoomBossFight(ctx);
    public static void IsMakuhitaTrainingMaze(RecompContext ctx) => Patches.IsMakuhitaTrainingMaze(ctx);
    /// <summary>
    /// Turn-running entries receive nothing but ctx. Any inputs they need, such as which monster or
    /// step is current, must already be present in the context or other shared state when the call
    /// is made.
    /// </summary>
    public static void RunFractionalTurn_Async(RecompContext ctx) => Patches.RunFractionalTurn_Async(ctx);
    public static void RunLeaderTurn_Async(RecompContext ctx) => Patches.RunLeaderTurn_Async(ctx);
    public static void sub_8044454_Async(RecompContext ctx) => Patches.sub_8044454_Async(ctx);
    public static void sub_80444F4_Async(RecompContext ctx) => Patches.sub_80444F4_Async(ctx);
    public static void sub_8044574_Async(RecompContext ctx) => Patches.sub_8044574_Async(ctx);
    public static void sub_8044820_Async(RecompContext ctx) => Patches.sub_8044820_Async(ctx);
    public static void TrySpawnMonsterAndActivatePlusMinus_Async(RecompContext ctx) => Patches.TrySpawnMonsterAndActivatePlusMinus_Async(ctx);
    public static void sub_8044AB4(RecompContext ctx) => Patches.sub_8044AB4(ctx);
    public static void IsFloorOver(RecompContext ctx) => Patches.IsFloorOver(ctx);
    public static void sub_8044B84(RecompContext ctx) => Patches.sub_8044B84(ctx);
    public static void sub_8044BA8(RecompContext ctx) => Patches.sub_8044BA8(ctx);
    public static void SetLeaderActionToNothing(RecompContext ctx) => Patches.SetLeaderActionToNothing(ctx);
    /// <summary>
    /// The setter-style entries from SetLeaderActionToNothing through SetActionPassTurnOrWalk take
    /// no arguments beyond ctx. The values they write therefore have to be staged in the context by
    /// the caller before the call, and their results can be observed only afterwards through that
    /// same context or other shared state.
    /// </summary>
    public static void SetLeaderActionFields(RecompContext ctx) => Patches.SetLeaderActionFields(ctx);
    public static void ClearMonsterActionFields(RecompContext ctx) => Patches.ClearMonsterActionFields(ctx);
    public static void SetMonsterActionFields(RecompContext ctx) => Patches.SetMonsterActionFields(ctx);
    public static void SetActionPassTurnOrWalk(RecompContext ctx) => Patches.SetActionPassTurnOrWalk(ctx);
    public static void sub_8044CC8(RecompContext ctx) => Patches.sub_8044CC8(ctx);
    public static void sub_8044D40(RecompContext ctx) => Patches.sub_8044D40(ctx);
    public static void sub_8044D90(RecompContext ctx) => Patches.sub_8044D90(ctx);
    public static void sub_8044DA4(RecompContext ctx) => Patches.sub_8044DA4(ctx);
    public static void sub_8044DC8(RecompContext ctx) => Patches.sub_8044DC8(ctx);
    public static void sub_8044DF0(RecompContext ctx) => Patches.sub_8044DF0(ctx);
    public static void sub_8044E24(RecompContext ctx) => Patches.sub_8044E24(ctx);
    /// <summary>
    /// The submenu entries follow the same rule as the rest. A string or yes/no result implied by
    /// names like GetDungeonSubMenuItemString or CanSubMenuItemBeChosen can only come back through
    /// ctx or other shared state, because the forwarder itself returns nothing.
    /// </summary>
    public static void GetDungeonSubMenuItemString(RecompContext ctx) => Patches.GetDungeonSubMenuItemString(ctx);
    public static void CanSubMenuItemBeChosen(RecompContext ctx) => Patches.CanSubMenuItemBeChosen(ctx);
    public static void AddActionToDungeonSubMenu(RecompContext ctx) => Patches.AddActionToDungeonSubMenu(ctx);
    public static void ActionToDungeonSubMenuId(RecompContext ctx) => Patches.ActionToDungeonSubMenuId(ctx);
    public static void SetActionUnusableInDungeonSubMenu(RecompContext ctx) => Patches.SetActionUnusableInDungeonSubMenu(ctx);
    /// <summary>
    /// Renaming an entry here without renaming its Patches counterpart, or the reverse, breaks the
    /// build at this line-by-line pairing. Both names must be kept identical.
    /// </summary>
    public static void IsNotAttacking(RecompContext ctx) => Patches.IsNotAttacking(ctx);
}
