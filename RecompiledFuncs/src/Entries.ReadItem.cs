/*
 * Exposes a flat set of public static entry points on Funcs, each taking a RecompContext and
 * handing it unchanged to the Patches method of the same name. None of the wrappers reads or
 * alters the context, returns a value or adds logic of its own. Any input, output or side effect
 * therefore belongs to the Patches method and must travel through the context object. Nothing here
 * keeps state or makes one wrapper depend on another, so any call-order rules are those of the
 * Patches methods they reach. Funcs is declared static partial, so these members merge with other
 * declarations of Funcs in the same namespace, and none of these names may be declared again there
 * with the same RecompContext parameter.
 */
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs
{
    /// <summary>
    /// Every entry in this class follows this pattern: the body is one call that passes ctx
    /// straight through with no null check or guard. A null or unprepared context reaches
    /// Patches.ReadItem exactly as the caller supplied it. Because the method is void, any result
    /// has to be read back from ctx after the call returns.
    /// </summary>
    public static void ReadItem(RecompContext ctx) { Patches.ReadItem(ctx); }
    public static void ReadDungeonTraps(RecompContext ctx) { Patches.ReadDungeonTraps(ctx); }
    public static void ReadDungeonMonsters(RecompContext ctx) { Patches.ReadDungeonMonsters(ctx); }
    public static void ReadMonster(RecompContext ctx) { Patches.ReadMonster(ctx); }
    /// <summary>
    /// Entries with names like this one are forwarded the same way as the descriptive ones. The
    /// Funcs name and the Patches name are spelled identically. Renaming only the Patches side
    /// breaks this call at compile time. Renaming only the Funcs side compiles but leaves callers
    /// of the old name unresolved.
    /// </summary>
    public static void sub_80828E0(RecompContext ctx) { Patches.sub_80828E0(ctx); }
    public static void sub_8082A08(RecompContext ctx) { Patches.sub_8082A08(ctx); }
    public static void sub_8082B40(RecompContext ctx) { Patches.sub_8082B40(ctx); }
    public static void ReadMonsterID(RecompContext ctx) { Patches.ReadMonsterID(ctx); }
    public static void ReadMonsterUnk64(RecompContext ctx) { Patches.ReadMonsterUnk64(ctx); }
    public static void ReadType(RecompContext ctx) { Patches.ReadType(ctx); }
    public static void InitFontPalette(RecompContext ctx) { Patches.InitFontPalette(ctx); }
    public static void ResetVramPalOAM(RecompContext ctx) { Patches.ResetVramPalOAM(ctx); }
    public static void ResetScheduledMemCopies(RecompContext ctx) { Patches.ResetScheduledMemCopies(ctx); }
    public static void ScheduleMemCopy(RecompContext ctx) { Patches.ScheduleMemCopy(ctx); }
    public static void ScheduleBgTilemapCopy(RecompContext ctx) { Patches.ScheduleBgTilemapCopy(ctx); }
    public static void DoScheduledMemCopies(RecompContext ctx) { Patches.DoScheduledMemCopies(ctx); }
    public static void CopyBgTilemaps0And1(RecompContext ctx) { Patches.CopyBgTilemaps0And1(ctx); }
    public static void SetFontsBaseColor(RecompContext ctx) { Patches.SetFontsBaseColor(ctx); }
    public static void sub_8009A10(RecompContext ctx) { Patches.sub_8009A10(ctx); }
    public static void sub_8009A1C(RecompContext ctx) { Patches.sub_8009A1C(ctx); }
    public static void sub_8009A7C(RecompContext ctx) { Patches.sub_8009A7C(ctx); }
    public static void sub_8009BE4(RecompContext ctx) { Patches.sub_8009BE4(ctx); }
    /// <summary>
    /// Lower-case names are kept exactly as they stand on both sides, because C# identifiers are
    /// case-sensitive. The wrapper performs none of the arithmetic itself, so whatever fast_mod_3
    /// computes comes back only through ctx.
    /// </summary>
    public static void fast_mod_3(RecompContext ctx) { Patches.fast_mod_3(ctx); }
    public static void sin_4096(RecompContext ctx) { Patches.sin_4096(ctx); }
    public static void cos_4096(RecompContext ctx) { Patches.cos_4096(ctx); }
    public static void u32_pair_less_than(RecompContext ctx) { Patches.u32_pair_less_than(ctx); }
    public static void s24_8_mul(RecompContext ctx) { Patches.s24_8_mul(ctx); }
    public static void s24_8_div(RecompContext ctx) { Patches.s24_8_div(ctx); }
    public static void u24_8_mul(RecompContext ctx) { Patches.u24_8_mul(ctx); }
    public static void u24_8_div(RecompContext ctx) { Patches.u24_8_div(ctx); }
    public static void FP24_8_Pow(RecompContext ctx) { Patches.FP24_8_Pow(ctx); }
    public static void FP24_8_Hypot(RecompContext ctx) { Patches.FP24_8_Hypot(ctx); }
    /// <summary>
    /// The FP48_16 and F48_16 prefixes are distinct identifiers, and both appear in this block.
    /// Each wrapper calls the Patches method with exactly its own prefix. Swapping one for the
    /// other in an edit would either fail to compile or silently reach a different Patches method.
    /// </summary>
    public static void FP48_16_FromS32(RecompContext ctx) { Patches.FP48_16_FromS32(ctx); }
    public static void FP48_16_ToS32(RecompContext ctx) { Patches.FP48_16_ToS32(ctx); }
    public static void FP48_16_ToF248(RecompContext ctx) { Patches.FP48_16_ToF248(ctx); }
    public static void FP48_16_FromF248(RecompContext ctx) { Patches.FP48_16_FromF248(ctx); }
    public static void Atan2_4096(RecompContext ctx) { Patches.Atan2_4096(ctx); }
    public static void F48_16_Negate(RecompContext ctx) { Patches.F48_16_Negate(ctx); }
    public static void F48_16_Abs(RecompContext ctx) { Patches.F48_16_Abs(ctx); }
    public static void F48_16_IsZero(RecompContext ctx) { Patches.F48_16_IsZero(ctx); }
    public static void F48_16_IsEqual(RecompContext ctx) { Patches.F48_16_IsEqual(ctx); }
    public static void F48_16_IsNegative(RecompContext ctx) { Patches.F48_16_IsNegative(ctx); }
    public static void FP48_16_SLessThan(RecompContext ctx) { Patches.FP48_16_SLessThan(ctx); }
    public static void F48_16_SMul(RecompContext ctx) { Patches.F48_16_SMul(ctx); }
    public static void F48_16_SDiv(RecompContext ctx) { Patches.F48_16_SDiv(ctx); }
    public static void F48_16_Square(RecompContext ctx) { Patches.F48_16_Square(ctx); }
    public static void F48_16_UMul(RecompContext ctx) { Patches.F48_16_UMul(ctx); }
    public static void F48_16_UDiv(RecompContext ctx) { Patches.F48_16_UDiv(ctx); }
    public static void FP48_16_Add(RecompContext ctx) { Patches.FP48_16_Add(ctx); }
    public static void FP48_16_Subtract(RecompContext ctx) { Patches.FP48_16_Subtract(ctx); }
    public static void F48_16_Pow(RecompContext ctx) { Patches.F48_16_Pow(ctx); }
    public static void FP48_16_Hypot(RecompContext ctx) { Patches.FP48_16_Hypot(ctx); }
    public static void FP48_16_Log(RecompContext ctx) { Patches.FP48_16_Log(ctx); }
    /// <summary>
    /// The file-system group is forwarded independently. Nothing in these wrappers makes OpenFile
    /// or the data-pointer entries wait for InitFileSystem, so any required setup order must be
    /// kept by the callers or by Patches.
    /// </summary>
    public static void InitFileSystem(RecompContext ctx) { Patches.InitFileSystem(ctx); }
    public static void SetFileSystemUnk(RecompContext ctx) { Patches.SetFileSystemUnk(ctx); }
    public static void OpenFile(RecompContext ctx) { Patches.OpenFile(ctx); }
    /// <summary>
    /// _GetFileDataPtr and the next entry, GetFileDataPtr, differ only by the leading underscore.
    /// They are separate methods here, each bound to its own Patches counterpart, not aliases of
    /// one another.
    /// </summary>
    public static void _GetFileDataPtr(RecompContext ctx) { Patches._GetFileDataPtr(ctx); }
    public static void GetFileDataPtr(RecompContext ctx) { Patches.GetFileDataPtr(ctx); }
    public static void OpenFileAndGetFileDataPtr(RecompContext ctx) { Patches.OpenFileAndGetFileDataPtr(ctx); }
    public static void Call_OpenFileAndGetFileDataPtr(RecompContext ctx) { Patches.Call_OpenFileAndGetFileDataPtr(ctx); }
    public static void ReadAbility(RecompContext ctx) { Patches.ReadAbility(ctx); }
    public static void ReadMonsterUnkFF(RecompContext ctx) { Patches.ReadMonsterUnkFF(ctx); }
    public static void ReadDecoyAITracker(RecompContext ctx) { Patches.ReadDecoyAITracker(ctx); }
    public static void ReadSpeedStage(RecompContext ctx) { Patches.ReadSpeedStage(ctx); }
    public static void ReadTactic(RecompContext ctx) { Patches.ReadTactic(ctx); }
    public static void ReadMonsterBehavior(RecompContext ctx) { Patches.ReadMonsterBehavior(ctx); }
    public static void ReadActionContainer(RecompContext ctx) { Patches.ReadActionContainer(ctx); }
    public static void ReadAITarget(RecompContext ctx) { Patches.ReadAITarget(ctx); }
    public static void ReadIQSkills(RecompContext ctx) { Patches.ReadIQSkills(ctx); }
    public static void ReadSleepClassStatus(RecompContext ctx) { Patches.ReadSleepClassStatus(ctx); }
    public static void ReadBurnClassStatus(RecompContext ctx) { Patches.ReadBurnClassStatus(ctx); }
    public static void ReadFrozenClassStatus(RecompContext ctx) { Patches.ReadFrozenClassStatus(ctx); }
    public static void ReadCringeClassStatus(RecompContext ctx) { Patches.ReadCringeClassStatus(ctx); }
    public static void ReadBideClassStatus(RecompContext ctx) { Patches.ReadBideClassStatus(ctx); }
    public static void ReadReflectClassStatus(RecompContext ctx) { Patches.ReadReflectClassStatus(ctx); }
    public static void ReadCurseClassStatus(RecompContext ctx) { Patches.ReadCurseClassStatus(ctx); }
    public static void ReadLeechSeedClassStatus(RecompContext ctx) { Patches.ReadLeechSeedClassStatus(ctx); }
    public static void ReadSureShotClassStatus(RecompContext ctx) { Patches.ReadSureShotClassStatus(ctx); }
    public static void ReadLongTossClassStatus(RecompContext ctx) { Patches.ReadLongTossClassStatus(ctx); }
    public static void ReadInvisibleClassStatus(RecompContext ctx) { Patches.ReadInvisibleClassStatus(ctx); }
    public static void ReadBlinkerClassStatus(RecompContext ctx) { Patches.ReadBlinkerClassStatus(ctx); }
    public static void ReadMuzzled(RecompContext ctx) { Patches.ReadMuzzled(ctx); }
    public static void ReadMove(RecompContext ctx) { Patches.ReadMove(ctx); }
    public static void ReadMoves(RecompContext ctx) { Patches.ReadMoves(ctx); }
    public static void ReadBelly(RecompContext ctx) { Patches.ReadBelly(ctx); }
    public static void ReadDungeonLocation(RecompContext ctx) { Patches.ReadDungeonLocation(ctx); }
    public static void ReadHiddenPower(RecompContext ctx) { Patches.ReadHiddenPower(ctx); }
    /// <summary>
    /// InitWriter and WriteBytes here have counterparts InitReader and ReadBytes two lines below,
    /// and FinishSerializer sits after them. The wrappers only route calls, so any pairing or
    /// sequencing among them is enforced, if at all, inside Patches.
    /// </summary>
    public static void InitWriter(RecompContext ctx) { Patches.InitWriter(ctx); }
    public static void WriteBytes(RecompContext ctx) { Patches.WriteBytes(ctx); }
    public static void InitReader(RecompContext ctx) { Patches.InitReader(ctx); }
    public static void ReadBytes(RecompContext ctx) { Patches.ReadBytes(ctx); }
    public static void FinishSerializer(RecompContext ctx) { Patches.FinishSerializer(ctx); }
    public static void WriteBlame(RecompContext ctx) { Patches.WriteBlame(ctx); }
    public static void ReadBlame(RecompContext ctx) { Patches.ReadBlame(ctx); }
    /// <summary>
    /// The Write entries from here to WriteSpeedCounters line up one for one with the Read entries
    /// that follow, in the same order: U16, S16, U8, U32, S32, F24_8, Bool8, TilePos,
    /// DungeonkecleonShopPos, DungeonUnkE260, SpeedCounters. Adding a new Write entry without its
    /// Read partner breaks that symmetry in this list.
    /// </summary>
    public static void WriteU16(RecompContext ctx) { Patches.WriteU16(ctx); }
    public static void WriteS16(RecompContext ctx) { Patches.WriteS16(ctx); }
    public static void WriteU8(RecompContext ctx) { Patches.WriteU8(ctx); }
    public static void WriteU32(RecompContext ctx) { Patches.WriteU32(ctx); }
    public static void WriteS32(RecompContext ctx) { Patches.WriteS32(ctx); }
    public static void WriteF24_8(RecompContext ctx) { Patches.WriteF24_8(ctx); }
    public static void WriteBool8(RecompContext ctx) { Patches.WriteBool8(ctx); }
    public static void WriteTilePos(RecompContext ctx) { Patches.WriteTilePos(ctx); }
    /// <summary>
    /// The lowercase k in this name must match Patches exactly. ReadDungeonkecleonShopPos uses the
    /// same spelling, and correcting it on one side only would stop this call from compiling.
    /// </summary>
    public static void WriteDungeonkecleonShopPos(RecompContext ctx) { Patches.WriteDungeonkecleonShopPos(ctx); }
    public static void WriteDungeonUnkE260(RecompContext ctx) { Patches.WriteDungeonUnkE260(ctx); }
    public static void WriteSpeedCounters(RecompContext ctx) { Patches.WriteSpeedCounters(ctx); }
    public static void ReadU16(RecompContext ctx) { Patches.ReadU16(ctx); }
    public static void ReadS16(RecompContext ctx) { Patches.ReadS16(ctx); }
    public static void ReadU8(RecompContext ctx) { Patches.ReadU8(ctx); }
    public static void ReadU32(RecompContext ctx) { Patches.ReadU32(ctx); }
    public static void ReadS32(RecompContext ctx) { Patches.ReadS32(ctx); }
    public static void ReadF24_8(RecompContext ctx) { Patches.ReadF24_8(ctx); }
    public static void ReadBool8(RecompContext ctx) { Patches.ReadBool8(ctx); }
    public static void ReadTilePos(RecompContext ctx) { Patches.ReadTilePos(ctx); }
    public static void ReadDungeonkecleonShopPos(RecompContext ctx) { Patches.ReadDungeonkecleonShopPos(ctx); }
    public static void ReadDungeonUnkE260(RecompContext ctx) { Patches.ReadDungeonUnkE260(ctx); }
    public static void ReadSpeedCounters(RecompContext ctx) { Patches.ReadSpeedCounters(ctx); }
    public static void IsPositionActuallyInSight(RecompContext ctx) { Patches.IsPositionActuallyInSight(ctx); }
    public static void IsPositionInSight(RecompContext ctx) { Patches.IsPositionInSight(ctx); }
    public static void sub_80833E8(RecompContext ctx) { Patches.sub_80833E8(ctx); }
    public static void IsPositionWithinTwoTiles(RecompContext ctx) { Patches.IsPositionWithinTwoTiles(ctx); }
    public static void sub_8083568(RecompContext ctx) { Patches.sub_8083568(ctx); }
    public static void GetLeader(RecompContext ctx) { Patches.GetLeader(ctx); }
    public static void GetLeaderInfo(RecompContext ctx) { Patches.GetLeaderInfo(ctx); }
    public static void sub_8083660(RecompContext ctx) { Patches.sub_8083660(ctx); }
    public static void sub_808384C(RecompContext ctx) { Patches.sub_808384C(ctx); }
    public static void sub_80838EC(RecompContext ctx) { Patches.sub_80838EC(ctx); }
    public static void sub_8083904(RecompContext ctx) { Patches.sub_8083904(ctx); }
    public static void SetUpDungeonExitData(RecompContext ctx) { Patches.SetUpDungeonExitData(ctx); }
    public static void IsUnsuccessfulDungeonExit(RecompContext ctx) { Patches.IsUnsuccessfulDungeonExit(ctx); }
    public static void sub_8083C50(RecompContext ctx) { Patches.sub_8083C50(ctx); }
    public static void sub_8083C88(RecompContext ctx) { Patches.sub_8083C88(ctx); }
    public static void PlayDungeonCursorSE(RecompContext ctx) { Patches.PlayDungeonCursorSE(ctx); }
    public static void PlayDungeonConfirmationSE(RecompContext ctx) { Patches.PlayDungeonConfirmationSE(ctx); }
    public static void sub_8083D1C(RecompContext ctx) { Patches.sub_8083D1C(ctx); }
    public static void PlayDungeonCancelSE(RecompContext ctx) { Patches.PlayDungeonCancelSE(ctx); }
    public static void PlayDungeonStartButtonSE(RecompContext ctx) { Patches.PlayDungeonStartButtonSE(ctx); }
    public static void sub_8083D58(RecompContext ctx) { Patches.sub_8083D58(ctx); }
    public static void sub_8083D68(RecompContext ctx) { Patches.sub_8083D68(ctx); }
    public static void sub_8083D78(RecompContext ctx) { Patches.sub_8083D78(ctx); }
    public static void sub_8083D88(RecompContext ctx) { Patches.sub_8083D88(ctx); }
    public static void PlayDungeonFailBGM(RecompContext ctx) { Patches.PlayDungeonFailBGM(ctx); }
    public static void PlayDungeonCompleteBGM(RecompContext ctx) { Patches.PlayDungeonCompleteBGM(ctx); }
    public static void sub_8083E28(RecompContext ctx) { Patches.sub_8083E28(ctx); }
    public static void PlaySoundEffect(RecompContext ctx) { Patches.PlaySoundEffect(ctx); }
    public static void StopSoundEffect(RecompContext ctx) { Patches.StopSoundEffect(ctx); }
    /// <summary>
    /// The _2 suffix is part of the identifier and is forwarded as-is to
    /// Patches.IsFanfareSEPlaying_2.
    /// </summary>
    public static void IsFanfareSEPlaying_2(RecompContext ctx) { Patches.IsFanfareSEPlaying_2(ctx); }
    public static void DungeonStartNewBGM(RecompContext ctx) { Patches.DungeonStartNewBGM(ctx); }
    public static void DungeonFadeInNewBGM(RecompContext ctx) { Patches.DungeonFadeInNewBGM(ctx); }
    /// <summary>
    /// DungeonFadeOutBGM, DungeonStopBGM and the later StopDungeonBGM are three separate entries
    /// with separate Patches targets. DungeonStopBGM and StopDungeonBGM only share words; neither
    /// wrapper calls the other.
    /// </summary>
    public static void DungeonFadeOutBGM(RecompContext ctx) { Patches.DungeonFadeOutBGM(ctx); }
    public static void DungeonStopBGM(RecompContext ctx) { Patches.DungeonStopBGM(ctx); }
    public static void DungeonGetCurrentBGSong(RecompContext ctx) { Patches.DungeonGetCurrentBGSong(ctx); }
    public static void StopDungeonBGM(RecompContext ctx) { Patches.StopDungeonBGM(ctx); }
    public static void UpdateDungeonMusic(RecompContext ctx) { Patches.UpdateDungeonMusic(ctx); }
    /// <summary>
    /// The dungeon RNG group is forwarded without touching ctx. Whatever seed or generator state
    /// these routines use lives outside this file, and calling InitDungeonRNG before the random
    /// entries is not enforced here.
    /// </summary>
    public static void SetDungeonRNGPreseed23Bit(RecompContext ctx) { Patches.SetDungeonRNGPreseed23Bit(ctx); }
    public static void GenerateDungeonRNGSeed(RecompContext ctx) { Patches.GenerateDungeonRNGSeed(ctx); }
    public static void InitDungeonRNG(RecompContext ctx) { Patches.InitDungeonRNG(ctx); }
    public static void DungeonRand16Bit(RecompContext ctx) { Patches.DungeonRand16Bit(ctx); }
    public static void DungeonRandInt(RecompContext ctx) { Patches.DungeonRandInt(ctx); }
    public static void DungeonRandRange(RecompContext ctx) { Patches.DungeonRandRange(ctx); }
    public static void DungeonRandOutcome(RecompContext ctx) { Patches.DungeonRandOutcome(ctx); }
    /// <summary>
    /// DungeonRandOutcome_2 is its own entry beside DungeonRandOutcome, each routed to the Patches
    /// method with exactly its name.
    /// </summary>
    public static void DungeonRandOutcome_2(RecompContext ctx) { Patches.DungeonRandOutcome_2(ctx); }
    public static void CalculateStatusTurns(RecompContext ctx) { Patches.CalculateStatusTurns(ctx); }
    /// <summary>
    /// Despite the _Async suffix, this wrapper is an ordinary void call that returns as soon as
    /// Patches.ShowDungeonClearedWindow_Async returns. It neither awaits nor schedules anything
    /// itself. The same holds for HandleBossFaint_Async and sub_8085140_Async below.
    /// </summary>
    public static void ShowDungeonClearedWindow_Async(RecompContext ctx) { Patches.ShowDungeonClearedWindow_Async(ctx); }
    public static void sub_80842F0(RecompContext ctx) { Patches.sub_80842F0(ctx); }
    public static void sub_80843BC(RecompContext ctx) { Patches.sub_80843BC(ctx); }
    public static void sub_8084424(RecompContext ctx) { Patches.sub_8084424(ctx); }
    public static void sub_8084448(RecompContext ctx) { Patches.sub_8084448(ctx); }
    public static void sub_80845E0(RecompContext ctx) { Patches.sub_80845E0(ctx); }
    public static void sub_8084778(RecompContext ctx) { Patches.sub_8084778(ctx); }
    public static void sub_80847D4(RecompContext ctx) { Patches.sub_80847D4(ctx); }
    public static void sub_8084854(RecompContext ctx) { Patches.sub_8084854(ctx); }
    public static void ShouldShowDungeonBanner(RecompContext ctx) { Patches.ShouldShowDungeonBanner(ctx); }
    public static void sub_80848F0(RecompContext ctx) { Patches.sub_80848F0(ctx); }
    public static void DisplayPreFightDialogue(RecompContext ctx) { Patches.DisplayPreFightDialogue(ctx); }
    public static void HandleBossFaint_Async(RecompContext ctx) { Patches.HandleBossFaint_Async(ctx); }
    public static void sub_8085140_Async(RecompContext ctx) { Patches.sub_8085140_Async(ctx); }
    public static void MonCutsceneCompleted(RecompContext ctx) { Patches.MonCutsceneCompleted(ctx); }
    public static void sub_8085374(RecompContext ctx) { Patches.sub_8085374(ctx); }
    /// <summary>
    /// CutsceneGetLeader and CutsceneGetPartner are distinct from GetLeader and GetLeaderInfo
    /// above. Each reaches its own Patches method, and being void, any returned entity must be read
    /// back through ctx.
    /// </summary>
    public static void CutsceneGetLeader(RecompContext ctx) { Patches.CutsceneGetLeader(ctx); }
    public static void CutsceneGetPartner(RecompContext ctx) { Patches.CutsceneGetPartner(ctx); }
    public static void sub_80854D4(RecompContext ctx) { Patches.sub_80854D4(ctx); }
    public static void sub_80855E4(RecompContext ctx) { Patches.sub_80855E4(ctx); }
    public static void sub_808563C(RecompContext ctx) { Patches.sub_808563C(ctx); }
    public static void GetEntityFromMonsterBehavior(RecompContext ctx) { Patches.GetEntityFromMonsterBehavior(ctx); }
    public static void sub_80856C8(RecompContext ctx) { Patches.sub_80856C8(ctx); }
    public static void sub_80856E0(RecompContext ctx) { Patches.sub_80856E0(ctx); }
    public static void sub_8085764(RecompContext ctx) { Patches.sub_8085764(ctx); }
    public static void sub_80857B8(RecompContext ctx) { Patches.sub_80857B8(ctx); }
    public static void sub_8085860(RecompContext ctx) { Patches.sub_8085860(ctx); }
    public static void sub_8085890(RecompContext ctx) { Patches.sub_8085890(ctx); }
    public static void ShiftCameraToPosition(RecompContext ctx) { Patches.ShiftCameraToPosition(ctx); }
    public static void SetFacingDirection(RecompContext ctx) { Patches.SetFacingDirection(ctx); }
    public static void sub_8085930(RecompContext ctx) { Patches.sub_8085930(ctx); }
    public static void sub_80859F0(RecompContext ctx) { Patches.sub_80859F0(ctx); }
    /// <summary>
    /// This predicate-named entry also returns void. Any true or false outcome computed by
    /// Patches.ShouldRunMonsterAI is visible to the caller only through ctx.
    /// </summary>
    public static void ShouldRunMonsterAI(RecompContext ctx) { Patches.ShouldRunMonsterAI(ctx); }
    public static void sub_8085B0C(RecompContext ctx) { Patches.sub_8085B0C(ctx); }
    public static void sub_8085B4C(RecompContext ctx) { Patches.sub_8085B4C(ctx); }
    public static void sub_8085B80(RecompContext ctx) { Patches.sub_8085B80(ctx); }
    public static void SetDungeonBGColorRGB(RecompContext ctx) { Patches.SetDungeonBGColorRGB(ctx); }
    public static void sub_8085E98(RecompContext ctx) { Patches.sub_8085E98(ctx); }
    public static void sub_8085EB0(RecompContext ctx) { Patches.sub_8085EB0(ctx); }
    public static void sub_8085EC8(RecompContext ctx) { Patches.sub_8085EC8(ctx); }
    public static void sub_8085F44(RecompContext ctx) { Patches.sub_8085F44(ctx); }
    public static void sub_8085F78(RecompContext ctx) { Patches.sub_8085F78(ctx); }
    /// <summary>
    /// Last entry in the list. Adding another entry means adding a Patches method of the same name
    /// that accepts a RecompContext, because the body calls it directly with that single argument.
    /// </summary>
    public static void ItemInInventoryOrHeld(RecompContext ctx) { Patches.ItemInInventoryOrHeld(ctx); }
}
