/*
 * Exposes a flat set of public static entry points on the partial class Funcs, each taking a
 * RecompContext and returning nothing. Every one passes its ctx, unchanged, to the method of the
 * same name on Funcs.Patches and does nothing else, so all behaviour and all results come from
 * that target. Because the wrappers return void, any value a target produces reaches the caller
 * only through ctx or other state the target touches. The wrappers keep no state and impose no
 * call order among themselves. Paired names such as Init and Finish, or Read and Write, are not
 * linked at this layer.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
	/// <summary>
	/// The result of this call is whatever Funcs.Patches.MoveCannotHitFrozen leaves in ctx. The
	/// wrapper never dereferences ctx or checks it, so a null ctx is passed straight through to the
	/// target rather than rejected here.
	/// </summary>
	public static void MoveCannotHitFrozen(RecompContext ctx)
	{
		Funcs.Patches.MoveCannotHitFrozen(ctx);
	}

	public static void MoveIgnoresTaunted(RecompContext ctx)
	{
		Funcs.Patches.MoveIgnoresTaunted(ctx);
	}

	/// <summary>
	/// Despite the Get prefix this returns void. Whatever Funcs.Patches.GetMoveRangeID yields must
	/// be read back from ctx after the call.
	/// </summary>
	public static void GetMoveRangeID(RecompContext ctx)
	{
		Funcs.Patches.GetMoveRangeID(ctx);
	}

	/// <summary>
	/// The target is bound by name at compile time. Renaming this wrapper does not change which
	/// Patches method runs, but renaming the target without updating this call stops the build.
	/// </summary>
	public static void sub_8092C84(RecompContext ctx)
	{
		Funcs.Patches.sub_8092C84(ctx);
	}

	public static void GetMoveUseText(RecompContext ctx)
	{
		Funcs.Patches.GetMoveUseText(ctx);
	}

	/// <summary>
	/// The Is, Can and Fails names from here on still return void. Any yes or no answer has to
	/// travel back in ctx, not as a return value.
	/// </summary>
	public static void IsReflectedByMagicCoat(RecompContext ctx)
	{
		Funcs.Patches.IsReflectedByMagicCoat(ctx);
	}

	public static void CanBeSnatched(RecompContext ctx)
	{
		Funcs.Patches.CanBeSnatched(ctx);
	}

	public static void FailsWhileMuzzled(RecompContext ctx)
	{
		Funcs.Patches.FailsWhileMuzzled(ctx);
	}

	public static void IsSoundMove(RecompContext ctx)
	{
		Funcs.Patches.IsSoundMove(ctx);
	}

	public static void sub_8092D54(RecompContext ctx)
	{
		Funcs.Patches.sub_8092D54(ctx);
	}

	/// <summary>
	/// The 4, 8 and 8_v2 variants each forward to their own separate Patches method. None falls
	/// back on another, so retargeting one variant leaves the others as they are.
	/// </summary>
	public static void unk_FindMoveEnabledForAIAfter4(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMoveEnabledForAIAfter4(ctx);
	}

	public static void sub_8092DB8(RecompContext ctx)
	{
		Funcs.Patches.sub_8092DB8(ctx);
	}

	public static void unk_FindMoveEnabledForAIAfter8(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMoveEnabledForAIAfter8(ctx);
	}

	/// <summary>
	/// The _v2 wrapper calls the _v2 target, not the plain 8 version. The two stay independent even
	/// though their signatures match exactly.
	/// </summary>
	public static void unk_FindMoveEnabledForAIAfter8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMoveEnabledForAIAfter8_v2(ctx);
	}

	public static void unk_FindMoveEnabledForAIBefore8(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMoveEnabledForAIBefore8(ctx);
	}

	public static void unk_FindMoveEnabledForAIBefore8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMoveEnabledForAIBefore8_v2(ctx);
	}

	public static void sub_8092F4C(RecompContext ctx)
	{
		Funcs.Patches.sub_8092F4C(ctx);
	}

	/// <summary>
	/// The Last and First variants below follow the same scheme. Each suffix maps one to one onto a
	/// Patches method with an identical name and the ctx-only signature.
	/// </summary>
	public static void unk_SetMoveToLastInLinkedSequence4(RecompContext ctx)
	{
		Funcs.Patches.unk_SetMoveToLastInLinkedSequence4(ctx);
	}

	public static void unk_SetMoveToLastInLinkedSequence8(RecompContext ctx)
	{
		Funcs.Patches.unk_SetMoveToLastInLinkedSequence8(ctx);
	}

	public static void unk_SetMoveToLastInLinkedSequence8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_SetMoveToLastInLinkedSequence8_v2(ctx);
	}

	public static void unk_SetMoveToFirstInLinkedSequence4(RecompContext ctx)
	{
		Funcs.Patches.unk_SetMoveToFirstInLinkedSequence4(ctx);
	}

	public static void unk_SetMoveToFirstInLinkedSequence8(RecompContext ctx)
	{
		Funcs.Patches.unk_SetMoveToFirstInLinkedSequence8(ctx);
	}

	public static void unk_SetMoveToFirstInLinkedSequence8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_SetMoveToFirstInLinkedSequence8_v2(ctx);
	}

	/// <summary>
	/// IsMoveSet and IsMoveNotSet forward to two separate targets. This layer does not derive one
	/// answer from the other, so keeping them consistent is up to Funcs.Patches.
	/// </summary>
	public static void IsMoveSet(RecompContext ctx)
	{
		Funcs.Patches.IsMoveSet(ctx);
	}

	public static void IsMoveEnabled(RecompContext ctx)
	{
		Funcs.Patches.IsMoveEnabled(ctx);
	}

	public static void sub_8093318(RecompContext ctx)
	{
		Funcs.Patches.sub_8093318(ctx);
	}

	public static void sub_809333C(RecompContext ctx)
	{
		Funcs.Patches.sub_809333C(ctx);
	}

	public static void sub_8093360(RecompContext ctx)
	{
		Funcs.Patches.sub_8093360(ctx);
	}

	public static void IsMoveNotSet(RecompContext ctx)
	{
		Funcs.Patches.IsMoveNotSet(ctx);
	}

	public static void IsAnyMoveLinked(RecompContext ctx)
	{
		Funcs.Patches.IsAnyMoveLinked(ctx);
	}

	public static void sub_80933D8(RecompContext ctx)
	{
		Funcs.Patches.sub_80933D8(ctx);
	}

	/// <summary>
	/// Linking and unlinking are separate forwards. The wrappers do not pair them and do not check
	/// any link state before passing ctx on.
	/// </summary>
	public static void TryLinkMovesAfter(RecompContext ctx)
	{
		Funcs.Patches.TryLinkMovesAfter(ctx);
	}

	public static void UnlinkMovesAfter(RecompContext ctx)
	{
		Funcs.Patches.UnlinkMovesAfter(ctx);
	}

	public static void IsNextMoveLinked(RecompContext ctx)
	{
		Funcs.Patches.IsNextMoveLinked(ctx);
	}

	/// <summary>
	/// Calling this twice runs Patches.ToggleSetMove twice with whatever ctx holds each time.
	/// Nothing here caches, guards or suppresses repeated calls.
	/// </summary>
	public static void ToggleSetMove(RecompContext ctx)
	{
		Funcs.Patches.ToggleSetMove(ctx);
	}

	public static void UnSetMove(RecompContext ctx)
	{
		Funcs.Patches.UnSetMove(ctx);
	}

	public static void ToggleMoveEnabled(RecompContext ctx)
	{
		Funcs.Patches.ToggleMoveEnabled(ctx);
	}

	/// <summary>
	/// Any sequence produced by the target comes back through ctx. The wrapper has no out parameter
	/// or return value to carry it.
	/// </summary>
	public static void GetLinkedSequence(RecompContext ctx)
	{
		Funcs.Patches.GetLinkedSequence(ctx);
	}

	public static void sub_80935B8(RecompContext ctx)
	{
		Funcs.Patches.sub_80935B8(ctx);
	}

	public static void unk_FixLinkedMovesSetEnabled4(RecompContext ctx)
	{
		Funcs.Patches.unk_FixLinkedMovesSetEnabled4(ctx);
	}

	public static void unk_FixLinkedMovesSetEnabled8(RecompContext ctx)
	{
		Funcs.Patches.unk_FixLinkedMovesSetEnabled8(ctx);
	}

	public static void unk_FixLinkedMovesSetEnabled8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_FixLinkedMovesSetEnabled8_v2(ctx);
	}

	/// <summary>
	/// The 44, 88 and 88_v2 names each bind to their own target, as do the GetLinkedSequences and
	/// LinkedSequencesToMoves families that follow.
	/// </summary>
	public static void unk_FindMarkedMoveInLinkedSequences44(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMarkedMoveInLinkedSequences44(ctx);
	}

	public static void unk_GetLinkedSequences4(RecompContext ctx)
	{
		Funcs.Patches.unk_GetLinkedSequences4(ctx);
	}

	public static void unk_LinkedSequencesToMoves4(RecompContext ctx)
	{
		Funcs.Patches.unk_LinkedSequencesToMoves4(ctx);
	}

	public static void unk_FindMarkedMoveInLinkedSequences88(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMarkedMoveInLinkedSequences88(ctx);
	}

	public static void unk_FindMarkedMoveInLinkedSequences88_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_FindMarkedMoveInLinkedSequences88_v2(ctx);
	}

	public static void unk_GetLinkedSequences8(RecompContext ctx)
	{
		Funcs.Patches.unk_GetLinkedSequences8(ctx);
	}

	public static void unk_GetLinkedSequences8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_GetLinkedSequences8_v2(ctx);
	}

	public static void unk_LinkedSequencesToMoves8(RecompContext ctx)
	{
		Funcs.Patches.unk_LinkedSequencesToMoves8(ctx);
	}

	public static void unk_LinkedSequencesToMoves8_v2(RecompContext ctx)
	{
		Funcs.Patches.unk_LinkedSequencesToMoves8_v2(ctx);
	}

	/// <summary>
	/// The _v2 form sits before the plain 8 form. Member order in a class has no effect on
	/// behaviour, and each still forwards to its own target.
	/// </summary>
	public static void RemoveLinkSequenceFromMoves8_v2(RecompContext ctx)
	{
		Funcs.Patches.RemoveLinkSequenceFromMoves8_v2(ctx);
	}

	public static void RemoveLinkSequenceFromMoves8(RecompContext ctx)
	{
		Funcs.Patches.RemoveLinkSequenceFromMoves8(ctx);
	}

	/// <summary>
	/// The three print wrappers are independent forwards. Any text output is produced by the
	/// targets, and none of these wrappers calls another.
	/// </summary>
	public static void unk_MoveIDPrintMoveDescription(RecompContext ctx)
	{
		Funcs.Patches.unk_MoveIDPrintMoveDescription(ctx);
	}

	public static void unk_MovePrintMoveDescription(RecompContext ctx)
	{
		Funcs.Patches.unk_MovePrintMoveDescription(ctx);
	}

	public static void unk_PrintMoveDescription(RecompContext ctx)
	{
		Funcs.Patches.unk_PrintMoveDescription(ctx);
	}

	public static void unk_MovePrintData(RecompContext ctx)
	{
		Funcs.Patches.unk_MovePrintData(ctx);
	}

	/// <summary>
	/// The singular and plural forms are separate forwards. The plural wrapper does not loop over
	/// the singular one at this layer.
	/// </summary>
	public static void CopyAndResetMove(RecompContext ctx)
	{
		Funcs.Patches.CopyAndResetMove(ctx);
	}

	public static void CopyAndResetMoves(RecompContext ctx)
	{
		Funcs.Patches.CopyAndResetMoves(ctx);
	}

	public static void CopyBareMoveData(RecompContext ctx)
	{
		Funcs.Patches.CopyBareMoveData(ctx);
	}

	public static void unk_CopyMoves4To8AndClearFlag2Unk4(RecompContext ctx)
	{
		Funcs.Patches.unk_CopyMoves4To8AndClearFlag2Unk4(ctx);
	}

	public static void unk_CopyMoves4To8(RecompContext ctx)
	{
		Funcs.Patches.unk_CopyMoves4To8(ctx);
	}

	public static void sub_8094060(RecompContext ctx)
	{
		Funcs.Patches.sub_8094060(ctx);
	}

	/// <summary>
	/// The Read and Write forwards for each kind below are not tied together here. Matching a read
	/// to its write is left entirely to the targets and their callers.
	/// </summary>
	public static void WritePoke1MoveBits(RecompContext ctx)
	{
		Funcs.Patches.WritePoke1MoveBits(ctx);
	}

	public static void ReadPoke1MoveBits(RecompContext ctx)
	{
		Funcs.Patches.ReadPoke1MoveBits(ctx);
	}

	public static void WritePoke1MovesBits(RecompContext ctx)
	{
		Funcs.Patches.WritePoke1MovesBits(ctx);
	}

	public static void ReadPoke1MovesBits(RecompContext ctx)
	{
		Funcs.Patches.ReadPoke1MovesBits(ctx);
	}

	public static void WritePoke2MoveBits(RecompContext ctx)
	{
		Funcs.Patches.WritePoke2MoveBits(ctx);
	}

	public static void WritePoke2MovesBits(RecompContext ctx)
	{
		Funcs.Patches.WritePoke2MovesBits(ctx);
	}

	public static void ReadPoke2MoveBits(RecompContext ctx)
	{
		Funcs.Patches.ReadPoke2MoveBits(ctx);
	}

	public static void ReadPoke2MovesBits(RecompContext ctx)
	{
		Funcs.Patches.ReadPoke2MovesBits(ctx);
	}

	public static void DoesMoveCharge(RecompContext ctx)
	{
		Funcs.Patches.DoesMoveCharge(ctx);
	}

	/// <summary>
	/// Arithmetic forwards take no operands of their own. Inputs and any result pass through ctx,
	/// and overflow handling belongs to the target.
	/// </summary>
	public static void FixedPoint_Add(RecompContext ctx)
	{
		Funcs.Patches.FixedPoint_Add(ctx);
	}

	public static void FixedPoint_Subtract(RecompContext ctx)
	{
		Funcs.Patches.FixedPoint_Subtract(ctx);
	}

	public static void FixedPoint_Min(RecompContext ctx)
	{
		Funcs.Patches.FixedPoint_Min(ctx);
	}

	public static void FixedPoint_Max(RecompContext ctx)
	{
		Funcs.Patches.FixedPoint_Max(ctx);
	}

	public static void sub_8094370(RecompContext ctx)
	{
		Funcs.Patches.sub_8094370(ctx);
	}

	public static void IntToFixedPoint(RecompContext ctx)
	{
		Funcs.Patches.IntToFixedPoint(ctx);
	}

	public static void FixedPoint_SetFromS48_16(RecompContext ctx)
	{
		Funcs.Patches.FixedPoint_SetFromS48_16(ctx);
	}

	/// <summary>
	/// No zero-divisor check happens here. Whatever the target does with a zero divisor is exactly
	/// what the caller gets.
	/// </summary>
	public static void FixedPoint_Div(RecompContext ctx)
	{
		Funcs.Patches.FixedPoint_Div(ctx);
	}

	public static void FixedPointToInt(RecompContext ctx)
	{
		Funcs.Patches.FixedPointToInt(ctx);
	}

	/// <summary>
	/// Read and Write forwards are separate. Calling one does not trigger the other, so a round
	/// trip needs both calls.
	/// </summary>
	public static void ReadBellyBits(RecompContext ctx)
	{
		Funcs.Patches.ReadBellyBits(ctx);
	}

	public static void WriteBellyBits(RecompContext ctx)
	{
		Funcs.Patches.WriteBellyBits(ctx);
	}

	public static void WriteDeathText(RecompContext ctx)
	{
		Funcs.Patches.WriteDeathText(ctx);
	}

	public static void HasDefeatedByPrefix(RecompContext ctx)
	{
		Funcs.Patches.HasDefeatedByPrefix(ctx);
	}

	public static void PrintOnDungeonFinishedWindow(RecompContext ctx)
	{
		Funcs.Patches.PrintOnDungeonFinishedWindow(ctx);
	}

	public static void GetDungeonExitReasonFromMoveOrItemID(RecompContext ctx)
	{
		Funcs.Patches.GetDungeonExitReasonFromMoveOrItemID(ctx);
	}

	/// <summary>
	/// No order is enforced among InitBitReader, InitBitWriter, WriteBits, ReadBits and
	/// FinishBitSerializer. Each call goes straight through, so any required sequence must be kept
	/// by the caller.
	/// </summary>
	public static void InitBitReader(RecompContext ctx)
	{
		Funcs.Patches.InitBitReader(ctx);
	}

	public static void InitBitWriter(RecompContext ctx)
	{
		Funcs.Patches.InitBitWriter(ctx);
	}

	public static void FinishBitSerializer(RecompContext ctx)
	{
		Funcs.Patches.FinishBitSerializer(ctx);
	}

	public static void WriteBits(RecompContext ctx)
	{
		Funcs.Patches.WriteBits(ctx);
	}

	public static void sub_80948E4(RecompContext ctx)
	{
		Funcs.Patches.sub_80948E4(ctx);
	}

	public static void ReadBits(RecompContext ctx)
	{
		Funcs.Patches.ReadBits(ctx);
	}

	/// <summary>
	/// Load, Get and Initialize for options are three distinct targets. None of these wrappers
	/// calls another first, so a Get before a Load is not prevented here.
	/// </summary>
	public static void LoadGameOptions(RecompContext ctx)
	{
		Funcs.Patches.LoadGameOptions(ctx);
	}

	public static void GetGameOptions(RecompContext ctx)
	{
		Funcs.Patches.GetGameOptions(ctx);
	}

	public static void InitializeGameOptions(RecompContext ctx)
	{
		Funcs.Patches.InitializeGameOptions(ctx);
	}

	public static void GameOptionsNotChange(RecompContext ctx)
	{
		Funcs.Patches.GameOptionsNotChange(ctx);
	}

	public static void WriteGameOptionsBits(RecompContext ctx)
	{
		Funcs.Patches.WriteGameOptionsBits(ctx);
	}

	public static void ReadGameOptionsBits(RecompContext ctx)
	{
		Funcs.Patches.ReadGameOptionsBits(ctx);
	}

	/// <summary>
	/// Forwarded like the rest. Any colour value involved arrives and leaves through ctx alone,
	/// since the wrapper adds no parameters.
	/// </summary>
	public static void SetWindowBGColor(RecompContext ctx)
	{
		Funcs.Patches.SetWindowBGColor(ctx);
	}

	public static void GameOptions_ShowMiniMap(RecompContext ctx)
	{
		Funcs.Patches.GameOptions_ShowMiniMap(ctx);
	}

	public static void GameOptions_IsTransparentMiniMap(RecompContext ctx)
	{
		Funcs.Patches.GameOptions_IsTransparentMiniMap(ctx);
	}

	public static void GameOptions_SetTransparentMiniMap(RecompContext ctx)
	{
		Funcs.Patches.GameOptions_SetTransparentMiniMap(ctx);
	}

	/// <summary>
	/// Each of the twelve wrappers from here to sub_8094D24 is a single forward under the same
	/// name. None of them depends on another in this class.
	/// </summary>
	public static void sub_8094CB0(RecompContext ctx)
	{
		Funcs.Patches.sub_8094CB0(ctx);
	}

	public static void sub_8094CC0(RecompContext ctx)
	{
		Funcs.Patches.sub_8094CC0(ctx);
	}

	public static void sub_8094CD0(RecompContext ctx)
	{
		Funcs.Patches.sub_8094CD0(ctx);
	}

	public static void sub_8094CE0(RecompContext ctx)
	{
		Funcs.Patches.sub_8094CE0(ctx);
	}

	public static void sub_8094CF0(RecompContext ctx)
	{
		Funcs.Patches.sub_8094CF0(ctx);
	}

	public static void sub_8094D00(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D00(ctx);
	}

	public static void sub_8094D10(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D10(ctx);
	}

	public static void sub_8094D14(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D14(ctx);
	}

	public static void sub_8094D18(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D18(ctx);
	}

	public static void sub_8094D1C(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D1C(ctx);
	}

	public static void sub_8094D20(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D20(ctx);
	}

	public static void sub_8094D24(RecompContext ctx)
	{
		Funcs.Patches.sub_8094D24(ctx);
	}

	/// <summary>
	/// No generator state is held in these wrappers. A call to Random32MersenneTwister before
	/// MersenneTwister_InitializeState is not blocked here, so initialization order is the caller's
	/// responsibility.
	/// </summary>
	public static void MersenneTwister_InitializeState(RecompContext ctx)
	{
		Funcs.Patches.MersenneTwister_InitializeState(ctx);
	}

	public static void MersenneTwister_MixSeeds(RecompContext ctx)
	{
		Funcs.Patches.MersenneTwister_MixSeeds(ctx);
	}

	public static void Random32MersenneTwister(RecompContext ctx)
	{
		Funcs.Patches.Random32MersenneTwister(ctx);
	}

	public static void InitializePlayTime(RecompContext ctx)
	{
		Funcs.Patches.InitializePlayTime(ctx);
	}

	public static void GetPlayTime(RecompContext ctx)
	{
		Funcs.Patches.GetPlayTime(ctx);
	}

	public static void ResetPlayTime(RecompContext ctx)
	{
		Funcs.Patches.ResetPlayTime(ctx);
	}

	/// <summary>
	/// Each wrapper call is exactly one target call. The target alone decides the step size and any
	/// wraparound, since nothing is counted here.
	/// </summary>
	public static void IncrementPlayTime(RecompContext ctx)
	{
		Funcs.Patches.IncrementPlayTime(ctx);
	}

	public static void DeconstructPlayTime(RecompContext ctx)
	{
		Funcs.Patches.DeconstructPlayTime(ctx);
	}

	public static void WritePlayTimeBits(RecompContext ctx)
	{
		Funcs.Patches.WritePlayTimeBits(ctx);
	}

	public static void ReadPlayTimeBits(RecompContext ctx)
	{
		Funcs.Patches.ReadPlayTimeBits(ctx);
	}

	public static void sub_80950BC(RecompContext ctx)
	{
		Funcs.Patches.sub_80950BC(ctx);
	}

	public static void sub_80950F8(RecompContext ctx)
	{
		Funcs.Patches.sub_80950F8(ctx);
	}

	public static void sub_8095100(RecompContext ctx)
	{
		Funcs.Patches.sub_8095100(ctx);
	}

	public static void sub_8095108(RecompContext ctx)
	{
		Funcs.Patches.sub_8095108(ctx);
	}

	public static void sub_8095110(RecompContext ctx)
	{
		Funcs.Patches.sub_8095110(ctx);
	}

	public static void sub_8095118(RecompContext ctx)
	{
		Funcs.Patches.sub_8095118(ctx);
	}

	/// <summary>
	/// nullsub_206 and nullsub_207 are forwarded like all the others. Beyond the call itself, the
	/// wrappers have no effect of their own.
	/// </summary>
	public static void nullsub_206(RecompContext ctx)
	{
		Funcs.Patches.nullsub_206(ctx);
	}

	public static void nullsub_207(RecompContext ctx)
	{
		Funcs.Patches.nullsub_207(ctx);
	}

	/// <summary>
	/// Whatever the target reports, including its answer when no slot is free, can only come back
	/// through ctx.
	/// </summary>
	public static void FindOpenMailSlot(RecompContext ctx)
	{
		Funcs.Patches.FindOpenMailSlot(ctx);
	}

	public static void sub_80951BC(RecompContext ctx)
	{
		Funcs.Patches.sub_80951BC(ctx);
	}

	public static void sub_80951FC(RecompContext ctx)
	{
		Funcs.Patches.sub_80951FC(ctx);
	}

	/// <summary>
	/// No index range check is made at this layer. An out-of-range value in ctx reaches the target
	/// as is, for both the get and the delete forward.
	/// </summary>
	public static void GetMailatIndex(RecompContext ctx)
	{
		Funcs.Patches.GetMailatIndex(ctx);
	}

	public static void DeleteMailAtIndex(RecompContext ctx)
	{
		Funcs.Patches.DeleteMailAtIndex(ctx);
	}

	public static void sub_8095274(RecompContext ctx)
	{
		Funcs.Patches.sub_8095274(ctx);
	}

	public static void sub_8095298(RecompContext ctx)
	{
		Funcs.Patches.sub_8095298(ctx);
	}

	public static void sub_80952C4(RecompContext ctx)
	{
		Funcs.Patches.sub_80952C4(ctx);
	}

	public static void HasMail(RecompContext ctx)
	{
		Funcs.Patches.HasMail(ctx);
	}

	/// <summary>
	/// The counting forwards return void. Any count must be read from ctx, and a count of zero is
	/// not special-cased here.
	/// </summary>
	public static void CountMailType(RecompContext ctx)
	{
		Funcs.Patches.CountMailType(ctx);
	}

	public static void CountAllMail(RecompContext ctx)
	{
		Funcs.Patches.CountAllMail(ctx);
	}

	public static void sub_8095374(RecompContext ctx)
	{
		Funcs.Patches.sub_8095374(ctx);
	}

	public static void GetMailIndex(RecompContext ctx)
	{
		Funcs.Patches.GetMailIndex(ctx);
	}

	public static void GetFirstIndexofMailType(RecompContext ctx)
	{
		Funcs.Patches.GetFirstIndexofMailType(ctx);
	}

	public static void sub_8095400(RecompContext ctx)
	{
		Funcs.Patches.sub_8095400(ctx);
	}

	public static void sub_809542C(RecompContext ctx)
	{
		Funcs.Patches.sub_809542C(ctx);
	}

	public static void sub_8095494(RecompContext ctx)
	{
		Funcs.Patches.sub_8095494(ctx);
	}

	public static void sub_80954B4(RecompContext ctx)
	{
		Funcs.Patches.sub_80954B4(ctx);
	}

	public static void sub_80954CC(RecompContext ctx)
	{
		Funcs.Patches.sub_80954CC(ctx);
	}

	public static void sub_8095624(RecompContext ctx)
	{
		Funcs.Patches.sub_8095624(ctx);
	}

	public static void sub_8095774(RecompContext ctx)
	{
		Funcs.Patches.sub_8095774(ctx);
	}

	public static void sub_8095824(RecompContext ctx)
	{
		Funcs.Patches.sub_8095824(ctx);
	}

	public static void sub_80958E4(RecompContext ctx)
	{
		Funcs.Patches.sub_80958E4(ctx);
	}

	public static void LoadMailInfo(RecompContext ctx)
	{
		Funcs.Patches.LoadMailInfo(ctx);
	}

	public static void GetMailInfo(RecompContext ctx)
	{
		Funcs.Patches.GetMailInfo(ctx);
	}

	public static void InitializeMailJobsNews(RecompContext ctx)
	{
		Funcs.Patches.InitializeMailJobsNews(ctx);
	}

	/// <summary>
	/// IsValidWonderMail and ValidateWonderMail are separate targets. Neither wrapper calls the
	/// other, so validating through one does not run the other.
	/// </summary>
	public static void IsValidWonderMail(RecompContext ctx)
	{
		Funcs.Patches.IsValidWonderMail(ctx);
	}

	public static void ValidateWonderMail(RecompContext ctx)
	{
		Funcs.Patches.ValidateWonderMail(ctx);
	}

	public static void GenerateMailJobInfo(RecompContext ctx)
	{
		Funcs.Patches.GenerateMailJobInfo(ctx);
	}

	public static void GenerateMailJobDungeonInfo(RecompContext ctx)
	{
		Funcs.Patches.GenerateMailJobDungeonInfo(ctx);
	}

	public static void sub_8095E38(RecompContext ctx)
	{
		Funcs.Patches.sub_8095E38(ctx);
	}

	public static void sub_8095E78(RecompContext ctx)
	{
		Funcs.Patches.sub_8095E78(ctx);
	}

	public static void sub_8095F28(RecompContext ctx)
	{
		Funcs.Patches.sub_8095F28(ctx);
	}

	public static void CountFilledMailboxSlots(RecompContext ctx)
	{
		Funcs.Patches.CountFilledMailboxSlots(ctx);
	}

	public static void sub_8095FB0(RecompContext ctx)
	{
		Funcs.Patches.sub_8095FB0(ctx);
	}

	public static void GetMailboxSlotInfo(RecompContext ctx)
	{
		Funcs.Patches.GetMailboxSlotInfo(ctx);
	}

	public static void IsMailSlotEmpty(RecompContext ctx)
	{
		Funcs.Patches.IsMailSlotEmpty(ctx);
	}

	/// <summary>
	/// ResetMailbox does not call ResetMailboxSlot for each slot at this layer. Each forwards once
	/// to its own target.
	/// </summary>
	public static void ResetMailbox(RecompContext ctx)
	{
		Funcs.Patches.ResetMailbox(ctx);
	}

	public static void ResetMailboxSlot(RecompContext ctx)
	{
		Funcs.Patches.ResetMailboxSlot(ctx);
	}

	/// <summary>
	/// Shift and Sort are separate forwards. Running one does not trigger the other here, so
	/// callers needing both must call both.
	/// </summary>
	public static void ShiftMailboxSlotsDown(RecompContext ctx)
	{
		Funcs.Patches.ShiftMailboxSlotsDown(ctx);
	}

	public static void SortMailboxSlots(RecompContext ctx)
	{
		Funcs.Patches.SortMailboxSlots(ctx);
	}

	public static void sub_80961B4(RecompContext ctx)
	{
		Funcs.Patches.sub_80961B4(ctx);
	}

	public static void sub_80961D8(RecompContext ctx)
	{
		Funcs.Patches.sub_80961D8(ctx);
	}

	public static void sub_80963B4(RecompContext ctx)
	{
		Funcs.Patches.sub_80963B4(ctx);
	}

	public static void sub_80963FC(RecompContext ctx)
	{
		Funcs.Patches.sub_80963FC(ctx);
	}

	public static void sub_8096488(RecompContext ctx)
	{
		Funcs.Patches.sub_8096488(ctx);
	}

	public static void sub_80964B4(RecompContext ctx)
	{
		Funcs.Patches.sub_80964B4(ctx);
	}

	public static void sub_80964E4(RecompContext ctx)
	{
		Funcs.Patches.sub_80964E4(ctx);
	}

	/// <summary>
	/// The Pelipper board forwards mirror the mailbox ones by name but share no code with them
	/// here. Each targets its own Patches method.
	/// </summary>
	public static void CountFilledPelipperBoardSlots(RecompContext ctx)
	{
		Funcs.Patches.CountFilledPelipperBoardSlots(ctx);
	}

	public static void sub_8096538(RecompContext ctx)
	{
		Funcs.Patches.sub_8096538(ctx);
	}

	public static void GetPelipperBoardSlotInfo(RecompContext ctx)
	{
		Funcs.Patches.GetPelipperBoardSlotInfo(ctx);
	}

	public static void IsPelipperBoardSlotEmpty(RecompContext ctx)
	{
		Funcs.Patches.IsPelipperBoardSlotEmpty(ctx);
	}

	public static void ResetPelipperBoardSlot(RecompContext ctx)
	{
		Funcs.Patches.ResetPelipperBoardSlot(ctx);
	}

	public static void ShiftPelipperJobsDown(RecompContext ctx)
	{
		Funcs.Patches.ShiftPelipperJobsDown(ctx);
	}

	public static void SortPelipperJobs(RecompContext ctx)
	{
		Funcs.Patches.SortPelipperJobs(ctx);
	}

	public static void GeneratePelipperJobs(RecompContext ctx)
	{
		Funcs.Patches.GeneratePelipperJobs(ctx);
	}

	public static void IsMailinJobSlot(RecompContext ctx)
	{
		Funcs.Patches.IsMailinJobSlot(ctx);
	}

	public static void sub_809693C(RecompContext ctx)
	{
		Funcs.Patches.sub_809693C(ctx);
	}

	/// <summary>
	/// Count forwards that take a dungeon or job filter receive it only via ctx. The wrapper cannot
	/// add or check one.
	/// </summary>
	public static void GetNumAcceptedJobs(RecompContext ctx)
	{
		Funcs.Patches.GetNumAcceptedJobs(ctx);
	}

	public static void CountJobsinDungeon(RecompContext ctx)
	{
		Funcs.Patches.CountJobsinDungeon(ctx);
	}

	public static void sub_8096A08(RecompContext ctx)
	{
		Funcs.Patches.sub_8096A08(ctx);
	}

	/// <summary>
	/// This is the last forward in the class. Like every one above, it passes ctx through
	/// unchanged, and any exception thrown by the target propagates, since no wrapper catches
	/// anything.
	/// </summary>
	public static void AcceptJob(RecompContext ctx)
	{
		Funcs.Patches.AcceptJob(ctx);
	}
}
