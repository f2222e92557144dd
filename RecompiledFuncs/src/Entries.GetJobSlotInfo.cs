/*
 * Gives the static partial class Funcs a flat set of entry points that all share one signature.
 * Each entry point takes a RecompContext and passes it unchanged to the static method of the same
 * name on Patches. None of these wrappers reads or changes ctx, and none keeps state of its own.
 * Every effect and any result therefore comes from the Patches method and reaches the caller
 * through ctx or through state outside these wrappers. Control passes straight through: when the
 * Patches call returns or throws, the wrapper does the same.
 */
using AGBModern;
using System.Security.Cryptography;
using LibRecomp;
using static RecompiledFuncs.Funcs;
using System.Runtime.CompilerServices;
using static System.Runtime.CompilerServices.Unsafe;
using System.Net.NetworkInformation;
using System.Runtime.Intrinsics.Arm;
using System.Threading.Channels;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {

        /// <summary>
        /// Every member here uses this shape: an expression-bodied forward with a void result, so
        /// nothing comes back to the caller directly. A caller that needs an outcome must read it
        /// from ctx after the call. Each wrapper names its Patches target explicitly, so renaming
        /// or removing a method on either side breaks the build here rather than failing at run
        /// time.
        /// </summary>
        public static void GetJobSlotInfo(RecompContext ctx) => Patches.GetJobSlotInfo(ctx);
        

        public static void IsJobSlotEmpty(RecompContext ctx) => Patches.IsJobSlotEmpty(ctx);
        

        public static void sub_8096AF8(RecompContext ctx) => Patches.sub_8096AF8(ctx);
        

        public static void sub_8096B98(RecompContext ctx) => Patches.sub_8096B98(ctx);
        

        public static void sub_8096BD0(RecompContext ctx) => Patches.sub_8096BD0(ctx);
        

        public static void sub_8096C08(RecompContext ctx) => Patches.sub_8096C08(ctx);
        

        public static void ResetJobSlot(RecompContext ctx) => Patches.ResetJobSlot(ctx);
        

        public static void ShiftJobSlotsDown(RecompContext ctx) => Patches.ShiftJobSlotsDown(ctx);
        

        public static void SortJobSlots(RecompContext ctx) => Patches.SortJobSlots(ctx);
        

        public static void sub_8096DD8(RecompContext ctx) => Patches.sub_8096DD8(ctx);
        

        public static void sub_8096DE8(RecompContext ctx) => Patches.sub_8096DE8(ctx);
        

        public static void ReceivePKMNNews(RecompContext ctx) => Patches.ReceivePKMNNews(ctx);
        

        public static void CheckPKMNNewsSlot(RecompContext ctx) => Patches.CheckPKMNNewsSlot(ctx);
        

        public static void sub_8096E2C(RecompContext ctx) => Patches.sub_8096E2C(ctx);
        

        public static void sub_8096E80(RecompContext ctx) => Patches.sub_8096E80(ctx);
        

        public static void CalculateMailChecksum(RecompContext ctx) => Patches.CalculateMailChecksum(ctx);
        

        public static void sub_8096EEC(RecompContext ctx) => Patches.sub_8096EEC(ctx);
        

        public static void sub_8096F50(RecompContext ctx) => Patches.sub_8096F50(ctx);
        

        public static void RestoreMailInfo(RecompContext ctx) => Patches.RestoreMailInfo(ctx);
        

        public static void SaveMailInfo(RecompContext ctx) => Patches.SaveMailInfo(ctx);
        

        public static void ReadWonderMailBits(RecompContext ctx) => Patches.ReadWonderMailBits(ctx);
        

        public static void WriteWonderMailBits(RecompContext ctx) => Patches.WriteWonderMailBits(ctx);
        

        public static void sub_80972F4(RecompContext ctx) => Patches.sub_80972F4(ctx);
        

        /// <summary>
        /// This wrapper forwards like the others and does not skip the call, so whatever
        /// Patches.nullsub_128 does with ctx still happens when this is called.
        /// </summary>
        public static void nullsub_128(RecompContext ctx) => Patches.nullsub_128(ctx);
        

        public static void sub_8097318(RecompContext ctx) => Patches.sub_8097318(ctx);
        

        public static void sub_809733C(RecompContext ctx) => Patches.sub_809733C(ctx);
        

        public static void sub_8097384(RecompContext ctx) => Patches.sub_8097384(ctx);
        

        public static void sub_80973A8(RecompContext ctx) => Patches.sub_80973A8(ctx);
        

        public static void RescueScenarioConquered(RecompContext ctx) => Patches.RescueScenarioConquered(ctx);
        

        public static void SetRescueScenarioConquered(RecompContext ctx) => Patches.SetRescueScenarioConquered(ctx);
        

        public static void UnusedGetRescueDungeonName(RecompContext ctx) => Patches.UnusedGetRescueDungeonName(ctx);
        

        public static void GetRescueDungeonName(RecompContext ctx) => Patches.GetRescueDungeonName(ctx);
        

        public static void GetCurrentMissionText(RecompContext ctx) => Patches.GetCurrentMissionText(ctx);
        

        public static void sub_80974E8(RecompContext ctx) => Patches.sub_80974E8(ctx);
        

        public static void nullsub_208(RecompContext ctx) => Patches.nullsub_208(ctx);
        

        public static void sub_8097504(RecompContext ctx) => Patches.sub_8097504(ctx);
        

        public static void IsMazeCompleted(RecompContext ctx) => Patches.IsMazeCompleted(ctx);
        

        public static void sub_80975A8(RecompContext ctx) => Patches.sub_80975A8(ctx);
        

        public static void sub_80975C4(RecompContext ctx) => Patches.sub_80975C4(ctx);
        

        public static void sub_80975DC(RecompContext ctx) => Patches.sub_80975DC(ctx);
        

        public static void HasCompletedAllMazes(RecompContext ctx) => Patches.HasCompletedAllMazes(ctx);
        

        public static void sub_8097640(RecompContext ctx) => Patches.sub_8097640(ctx);
        

        public static void sub_8097670(RecompContext ctx) => Patches.sub_8097670(ctx);
        

        public static void sub_8097680(RecompContext ctx) => Patches.sub_8097680(ctx);
        

        public static void SetDungeonLocationInfo(RecompContext ctx) => Patches.SetDungeonLocationInfo(ctx);
        

        public static void GetDungeonLocationInfo(RecompContext ctx) => Patches.GetDungeonLocationInfo(ctx);
        

        public static void ResetAdventureInfo(RecompContext ctx) => Patches.ResetAdventureInfo(ctx);
        

        public static void SetAdventureAchievement(RecompContext ctx) => Patches.SetAdventureAchievement(ctx);
        

        public static void GetAdventureAchievement(RecompContext ctx) => Patches.GetAdventureAchievement(ctx);
        

        public static void GetAdventureLogLine(RecompContext ctx) => Patches.GetAdventureLogLine(ctx);
        

        public static void ResetNumAdventures(RecompContext ctx) => Patches.ResetNumAdventures(ctx);
        

        public static void IncrementNumAdventures(RecompContext ctx) => Patches.IncrementNumAdventures(ctx);
        

        public static void GetNumAdventures(RecompContext ctx) => Patches.GetNumAdventures(ctx);
        

        public static void SetNumAdventures(RecompContext ctx) => Patches.SetNumAdventures(ctx);
        

        public static void IncrementFriendRescueSuccesses(RecompContext ctx) => Patches.IncrementFriendRescueSuccesses(ctx);
        

        public static void GetFriendRescueSuccesses(RecompContext ctx) => Patches.GetFriendRescueSuccesses(ctx);
        

        public static void SetFriendRescueSuccess(RecompContext ctx) => Patches.SetFriendRescueSuccess(ctx);
        

        public static void IncrementNumEvolved(RecompContext ctx) => Patches.IncrementNumEvolved(ctx);
        

        public static void GetAdventureNumEvolved(RecompContext ctx) => Patches.GetAdventureNumEvolved(ctx);
        

        public static void SetAdventureNumEvolved(RecompContext ctx) => Patches.SetAdventureNumEvolved(ctx);
        

        public static void IncrementThievingSuccesses(RecompContext ctx) => Patches.IncrementThievingSuccesses(ctx);
        

        public static void GetThievingSuccesses(RecompContext ctx) => Patches.GetThievingSuccesses(ctx);
        

        public static void IncrementAdventureNumJoined(RecompContext ctx) => Patches.IncrementAdventureNumJoined(ctx);
        

        public static void GetAdventureNumJoined(RecompContext ctx) => Patches.GetAdventureNumJoined(ctx);
        

        public static void GetAdventureMovesLearned(RecompContext ctx) => Patches.GetAdventureMovesLearned(ctx);
        

        public static void IncrementAdventureFloorsExplored(RecompContext ctx) => Patches.IncrementAdventureFloorsExplored(ctx);
        

        public static void GetAdventureFloorsExplored(RecompContext ctx) => Patches.GetAdventureFloorsExplored(ctx);
        

        public static void sub_80978C8(RecompContext ctx) => Patches.sub_80978C8(ctx);
        

        public static void sub_8097900(RecompContext ctx) => Patches.sub_8097900(ctx);
        

        public static void UpdateAdventureAchievements(RecompContext ctx) => Patches.UpdateAdventureAchievements(ctx);
        

        public static void WriteAdventureBits(RecompContext ctx) => Patches.WriteAdventureBits(ctx);
        

        public static void ReadAdventureBits(RecompContext ctx) => Patches.ReadAdventureBits(ctx);
        

        public static void SaveAdventureData(RecompContext ctx) => Patches.SaveAdventureData(ctx);
        

        public static void RestoreAdventureData(RecompContext ctx) => Patches.RestoreAdventureData(ctx);
        

        /// <summary>
        /// No wrapper in this class catches exceptions, so anything thrown by the Patches method
        /// goes straight to whoever called the Funcs entry point, with no cleanup or logging in
        /// between.
        /// </summary>
        public static void AreStatusesTheSame(RecompContext ctx) => Patches.AreStatusesTheSame(ctx);
        

        public static void PrepareStatusStringArrays(RecompContext ctx) => Patches.PrepareStatusStringArrays(ctx);
        

        public static void IsWaterDungeon(RecompContext ctx) => Patches.IsWaterDungeon(ctx);
        

        public static void LoadExclusivePokemon(RecompContext ctx) => Patches.LoadExclusivePokemon(ctx);
        

        public static void GetExclusivePokemon(RecompContext ctx) => Patches.GetExclusivePokemon(ctx);
        

        public static void InitializeExclusivePokemon(RecompContext ctx) => Patches.InitializeExclusivePokemon(ctx);
        

        public static void SetTempCutsceneFlag(RecompContext ctx) => Patches.SetTempCutsceneFlag(ctx);
        

        public static void SetCutsceneFlag(RecompContext ctx) => Patches.SetCutsceneFlag(ctx);
        

        public static void FlushTempCutsceneFlags(RecompContext ctx) => Patches.FlushTempCutsceneFlags(ctx);
        

        public static void UnsetCutsceneFlag(RecompContext ctx) => Patches.UnsetCutsceneFlag(ctx);
        

        public static void ClearTempCutsceneFlags(RecompContext ctx) => Patches.ClearTempCutsceneFlags(ctx);
        

        public static void sub_80980A4(RecompContext ctx) => Patches.sub_80980A4(ctx);
        

        public static void SetMonSeenFlag(RecompContext ctx) => Patches.SetMonSeenFlag(ctx);
        

        public static void GetCutsceneFlag(RecompContext ctx) => Patches.GetCutsceneFlag(ctx);
        

        public static void GetMonSeenFlag(RecompContext ctx) => Patches.GetMonSeenFlag(ctx);
        

        public static void SetTutorialFlag(RecompContext ctx) => Patches.SetTutorialFlag(ctx);
        

        public static void GetTutorialFlag(RecompContext ctx) => Patches.GetTutorialFlag(ctx);
        

        public static void IsExclusivePokemonUnlocked(RecompContext ctx) => Patches.IsExclusivePokemonUnlocked(ctx);
        

        public static void UnlockExclusivePokemon(RecompContext ctx) => Patches.UnlockExclusivePokemon(ctx);
        

        public static void WriteExclusivePokemon(RecompContext ctx) => Patches.WriteExclusivePokemon(ctx);
        

        public static void ReadExclusivePokemon(RecompContext ctx) => Patches.ReadExclusivePokemon(ctx);
        

        public static void GetDirectionTowardsPosition(RecompContext ctx) => Patches.GetDirectionTowardsPosition(ctx);
        

        public static void GetDistance(RecompContext ctx) => Patches.GetDistance(ctx);
        

        /// <summary>
        /// The result is void like every other wrapper, so no task or handle comes back through
        /// this signature. From the caller's side the call is finished once
        /// Patches.xxx_script_related_8098468_Async returns.
        /// </summary>
        public static void xxx_script_related_8098468_Async(RecompContext ctx) => Patches.xxx_script_related_8098468_Async(ctx);
        

        public static void sub_8098BDC(RecompContext ctx) => Patches.sub_8098BDC(ctx);
        

        public static void sub_8098C58(RecompContext ctx) => Patches.sub_8098C58(ctx);
        

        public static void sub_8098CC8(RecompContext ctx) => Patches.sub_8098CC8(ctx);
        

        public static void GroundMainGroundRequest(RecompContext ctx) => Patches.GroundMainGroundRequest(ctx);
        

        public static void sub_8098D80(RecompContext ctx) => Patches.sub_8098D80(ctx);
        

        public static void sub_8098DCC(RecompContext ctx) => Patches.sub_8098DCC(ctx);
        

        public static void GroundMainRescueRequest(RecompContext ctx) => Patches.GroundMainRescueRequest(ctx);
        

        public static void GroundMainUserRescueRequest(RecompContext ctx) => Patches.GroundMainUserRescueRequest(ctx);
        

        public static void GroundMainGameEndRequest(RecompContext ctx) => Patches.GroundMainGameEndRequest(ctx);
        

        public static void GroundMainGameCancelRequest(RecompContext ctx) => Patches.GroundMainGameCancelRequest(ctx);
        

        public static void sub_8098F88(RecompContext ctx) => Patches.sub_8098F88(ctx);
        

        public static void GetScriptMode(RecompContext ctx) => Patches.GetScriptMode(ctx);
        

        public static void sub_8098FA0(RecompContext ctx) => Patches.sub_8098FA0(ctx);
        

        public static void IsFanfareSEPlaying(RecompContext ctx) => Patches.IsFanfareSEPlaying(ctx);
        

        public static void SoundVSync(RecompContext ctx) => Patches.SoundVSync(ctx);
        

        public static void nullsub_18(RecompContext ctx) => Patches.nullsub_18(ctx);
        

        public static void UpdateSound(RecompContext ctx) => Patches.UpdateSound(ctx);
        

        public static void StopBGMusicVSync(RecompContext ctx) => Patches.StopBGMusicVSync(ctx);
        

        public static void StartBGMusicVSync(RecompContext ctx) => Patches.StartBGMusicVSync(ctx);
        

        public static void nullsub_179(RecompContext ctx) => Patches.nullsub_179(ctx);
        

        public static void IsValidSong(RecompContext ctx) => Patches.IsValidSong(ctx);
        

        public static void nullsub_19(RecompContext ctx) => Patches.nullsub_19(ctx);
        

        public static void IsBGSong(RecompContext ctx) => Patches.IsBGSong(ctx);
        

        public static void IsSoundEffect(RecompContext ctx) => Patches.IsSoundEffect(ctx);
        

        public static void IsFanfare(RecompContext ctx) => Patches.IsFanfare(ctx);
        

        public static void GetMusicPlayerIndex(RecompContext ctx) => Patches.GetMusicPlayerIndex(ctx);
        

        public static void IsMusicPlayerPlaying(RecompContext ctx) => Patches.IsMusicPlayerPlaying(ctx);
        

        public static void nullsub_20(RecompContext ctx) => Patches.nullsub_20(ctx);
        

        public static void nullsub_21(RecompContext ctx) => Patches.nullsub_21(ctx);
        

        public static void WaitForNextFrameAndAdvanceRNG(RecompContext ctx) => Patches.WaitForNextFrameAndAdvanceRNG(ctx);
        

        public static void sub_800CB50(RecompContext ctx) => Patches.sub_800CB50(ctx);
        

        public static void nullsub_180(RecompContext ctx) => Patches.nullsub_180(ctx);
        

        public static void xxx_call_update_bg_sound_input(RecompContext ctx) => Patches.xxx_call_update_bg_sound_input(ctx);
        

        public static void nullsub_181(RecompContext ctx) => Patches.nullsub_181(ctx);
        

        public static void sub_800CB70(RecompContext ctx) => Patches.sub_800CB70(ctx);
        

        public static void ReadKeyInput(RecompContext ctx) => Patches.ReadKeyInput(ctx);
        

        public static void SetBldAlphaReg(RecompContext ctx) => Patches.SetBldAlphaReg(ctx);
        

        public static void SetBG0RegOffsets(RecompContext ctx) => Patches.SetBG0RegOffsets(ctx);
        

        public static void SetBG1RegOffsets(RecompContext ctx) => Patches.SetBG1RegOffsets(ctx);
        

        public static void SetBG2RegOffsets(RecompContext ctx) => Patches.SetBG2RegOffsets(ctx);
        

        public static void SetBG3RegOffsets(RecompContext ctx) => Patches.SetBG3RegOffsets(ctx);
        

        public static void SetBGRegOffsets(RecompContext ctx) => Patches.SetBGRegOffsets(ctx);
        

        public static void SetBGRegXOffset(RecompContext ctx) => Patches.SetBGRegXOffset(ctx);
        

        public static void SetBGRegYOffset(RecompContext ctx) => Patches.SetBGRegYOffset(ctx);
        

        public static void sub_800CD64(RecompContext ctx) => Patches.sub_800CD64(ctx);
        

        public static void SetBGOBJEnableFlags(RecompContext ctx) => Patches.SetBGOBJEnableFlags(ctx);
        

        public static void sub_800CDA8(RecompContext ctx) => Patches.sub_800CDA8(ctx);
        

        public static void sub_800CDC8(RecompContext ctx) => Patches.sub_800CDC8(ctx);
        

        public static void SetWindowTitle(RecompContext ctx) => Patches.SetWindowTitle(ctx);
        

        public static void nullsub_23(RecompContext ctx) => Patches.nullsub_23(ctx);
        

        public static void nullsub_182(RecompContext ctx) => Patches.nullsub_182(ctx);
        

        public static void sub_800CDE0(RecompContext ctx) => Patches.sub_800CDE0(ctx);
        

        public static void CpuCopy(RecompContext ctx) => Patches.CpuCopy(ctx);
        

        public static void CpuClear(RecompContext ctx) => Patches.CpuClear(ctx);
        

        public static void CpuFill(RecompContext ctx) => Patches.CpuFill(ctx);
        

        public static void VBlank_CB(RecompContext ctx) => Patches.VBlank_CB(ctx);
        

        public static void InitFlash(RecompContext ctx) => Patches.InitFlash(ctx);
        

        public static void ClearFlashData(RecompContext ctx) => Patches.ClearFlashData(ctx);
        

        public static void ReadFlashData(RecompContext ctx) => Patches.ReadFlashData(ctx);
        

        public static void WriteFlashData(RecompContext ctx) => Patches.WriteFlashData(ctx);
        

        public static void TryProgramSector(RecompContext ctx) => Patches.TryProgramSector(ctx);
        

        /// <summary>
        /// Nothing runs after the forwarded call, so if Patches.Hang does not return, this wrapper
        /// does not return either, and neither does its caller.
        /// </summary>
        public static void Hang(RecompContext ctx) => Patches.Hang(ctx);
        

        public static void sub_800D098(RecompContext ctx) => Patches.sub_800D098(ctx);
        

        public static void GetCurrentGroundPlaceName(RecompContext ctx) => Patches.GetCurrentGroundPlaceName(ctx);
        

        public static void GetReturnMap(RecompContext ctx) => Patches.GetReturnMap(ctx);
        

        public static void sub_80990B8(RecompContext ctx) => Patches.sub_80990B8(ctx);
        

        public static void sub_80990EC(RecompContext ctx) => Patches.sub_80990EC(ctx);
        

        public static void sub_80991E0(RecompContext ctx) => Patches.sub_80991E0(ctx);
        

        public static void sub_8099220(RecompContext ctx) => Patches.sub_8099220(ctx);
        

        public static void sub_809927C(RecompContext ctx) => Patches.sub_809927C(ctx);
        

        public static void sub_80992E0(RecompContext ctx) => Patches.sub_80992E0(ctx);
        

        public static void sub_8099328(RecompContext ctx) => Patches.sub_8099328(ctx);
        

        public static void sub_8099360(RecompContext ctx) => Patches.sub_8099360(ctx);
        

        public static void sub_8099394(RecompContext ctx) => Patches.sub_8099394(ctx);
        

        public static void sub_80993C0(RecompContext ctx) => Patches.sub_80993C0(ctx);
        

        public static void sub_80993D8(RecompContext ctx) => Patches.sub_80993D8(ctx);
        

        public static void sub_80993E4(RecompContext ctx) => Patches.sub_80993E4(ctx);
        

        public static void DebugMapViewer(RecompContext ctx) => Patches.DebugMapViewer(ctx);
        

        public static void sub_8099648(RecompContext ctx) => Patches.sub_8099648(ctx);
        

        public static void nullsub_103(RecompContext ctx) => Patches.nullsub_103(ctx);
        

        public static void sub_809965C(RecompContext ctx) => Patches.sub_809965C(ctx);
        

        public static void sub_8099690(RecompContext ctx) => Patches.sub_8099690(ctx);
        

        public static void sub_8099708(RecompContext ctx) => Patches.sub_8099708(ctx);
        

        public static void sub_809971C(RecompContext ctx) => Patches.sub_809971C(ctx);
        

        public static void sub_8099744(RecompContext ctx) => Patches.sub_8099744(ctx);
        

        public static void sub_8099750(RecompContext ctx) => Patches.sub_8099750(ctx);
        

        public static void sub_809975C(RecompContext ctx) => Patches.sub_809975C(ctx);
        

        public static void sub_8099768(RecompContext ctx) => Patches.sub_8099768(ctx);
        

        public static void sub_809977C(RecompContext ctx) => Patches.sub_809977C(ctx);
        

        public static void sub_80997F4(RecompContext ctx) => Patches.sub_80997F4(ctx);
        

        public static void sub_8099828(RecompContext ctx) => Patches.sub_8099828(ctx);
        

        public static void sub_8099838(RecompContext ctx) => Patches.sub_8099838(ctx);
        

        public static void sub_8099848(RecompContext ctx) => Patches.sub_8099848(ctx);
        

        public static void sub_809985C(RecompContext ctx) => Patches.sub_809985C(ctx);
        

        public static void sub_8099880(RecompContext ctx) => Patches.sub_8099880(ctx);
        

        public static void sub_80998A0(RecompContext ctx) => Patches.sub_80998A0(ctx);
        

        public static void sub_80998E0(RecompContext ctx) => Patches.sub_80998E0(ctx);
        

        public static void sub_80999D4(RecompContext ctx) => Patches.sub_80999D4(ctx);
        

        public static void sub_80999E8(RecompContext ctx) => Patches.sub_80999E8(ctx);
        

        public static void sub_80999FC(RecompContext ctx) => Patches.sub_80999FC(ctx);
        

        public static void sub_8099A10(RecompContext ctx) => Patches.sub_8099A10(ctx);
        

        public static void sub_8099A34(RecompContext ctx) => Patches.sub_8099A34(ctx);
        

        public static void sub_8099A48(RecompContext ctx) => Patches.sub_8099A48(ctx);
        

        public static void sub_8099A5C(RecompContext ctx) => Patches.sub_8099A5C(ctx);
        

        public static void sub_8099AFC(RecompContext ctx) => Patches.sub_8099AFC(ctx);
        

        public static void sub_8099B94(RecompContext ctx) => Patches.sub_8099B94(ctx);
        

        public static void sub_8099BE4(RecompContext ctx) => Patches.sub_8099BE4(ctx);
        

        /// <summary>
        /// The last forward keeps the same one-line pattern; a new entry point added to this class
        /// only needs a matching static method taking a RecompContext on Patches.
        /// </summary>
        public static void sub_8099DD0(RecompContext ctx) => Patches.sub_8099DD0(ctx);
        
    }
}
