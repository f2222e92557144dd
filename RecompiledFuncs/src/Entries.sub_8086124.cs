/*
 * Exposes public static entry points on the Funcs class, each taking a RecompContext (a type from
 * LibRecomp) and handing it to the Patches method of the same name. Control enters from whatever
 * calls Funcs by name, passes straight to Patches, and comes back when that method returns;
 * nothing is computed, checked or stored in between. The context object is the only thing that
 * travels along this path. Any effect must therefore reach the caller through ctx or through state
 * that Patches itself changes. The entries do not call one another, and this part imposes no call
 * order of its own.
 */
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        /// <summary>
        /// Every entry below follows this pattern: a void, expression-bodied static method whose
        /// whole body is one call to the Patches method of the same name, with the same ctx
        /// argument. Nothing here checks ctx for null and no try/catch surrounds the call, so any
        /// exception thrown inside Patches passes unchanged to the caller of Funcs. To change what
        /// an entry does, edit Patches; editing this line only changes which Patches member is
        /// reached. The target is bound at compile time, so renaming or removing the Patches
        /// method, or changing its parameter so that RecompContext no longer fits, stops this file
        /// from building.
        /// </summary>
        public static void sub_8086124(RecompContext ctx) => Patches.sub_8086124(ctx);
        /// <summary>
        /// Despite the _Async suffix, this is an ordinary synchronous call. It returns void rather
        /// than a Task, and it returns to its caller only after
        /// Patches.FrostyForestIntrusionCutscene_Async has returned. Nothing in this wrapper
        /// awaits, queues or schedules work.
        /// </summary>
        public static void FrostyForestIntrusionCutscene_Async(RecompContext ctx) => Patches.FrostyForestIntrusionCutscene_Async(ctx);
        public static void sub_80861A8(RecompContext ctx) => Patches.sub_80861A8(ctx);
        public static void sub_80861B8(RecompContext ctx) => Patches.sub_80861B8(ctx);
        public static void sub_80861D4(RecompContext ctx) => Patches.sub_80861D4(ctx);
        public static void sub_80861EC(RecompContext ctx) => Patches.sub_80861EC(ctx);
        public static void sub_80861F8(RecompContext ctx) => Patches.sub_80861F8(ctx);
        /// <summary>
        /// SpriteShockEffect has a descriptive name among the sub_ entries, but its forwarding is
        /// the same as theirs. The name adds no behaviour in this file.
        /// </summary>
        public static void SpriteShockEffect(RecompContext ctx) => Patches.SpriteShockEffect(ctx);
        public static void sub_80862DC(RecompContext ctx) => Patches.sub_80862DC(ctx);
        public static void sub_8086310(RecompContext ctx) => Patches.sub_8086310(ctx);
        public static void sub_8086348(RecompContext ctx) => Patches.sub_8086348(ctx);
        public static void sub_8086384(RecompContext ctx) => Patches.sub_8086384(ctx);
        public static void sub_80863B8(RecompContext ctx) => Patches.sub_80863B8(ctx);
        public static void sub_80863C8(RecompContext ctx) => Patches.sub_80863C8(ctx);
        public static void sub_80863D8(RecompContext ctx) => Patches.sub_80863D8(ctx);
        public static void sub_80863E8(RecompContext ctx) => Patches.sub_80863E8(ctx);
        public static void sub_80863F8(RecompContext ctx) => Patches.sub_80863F8(ctx);
        /// <summary>
        /// Each sub_ entry is reached only by its exact name. Two entries with similar names share
        /// no code here, and calling one never reaches the other from this class.
        /// </summary>
        public static void sub_8086404(RecompContext ctx) => Patches.sub_8086404(ctx);
        public static void sub_8086410(RecompContext ctx) => Patches.sub_8086410(ctx);
        public static void sub_8086424(RecompContext ctx) => Patches.sub_8086424(ctx);
        public static void sub_8086434(RecompContext ctx) => Patches.sub_8086434(ctx);
        public static void sub_8086448(RecompContext ctx) => Patches.sub_8086448(ctx);
        public static void sub_8086494(RecompContext ctx) => Patches.sub_8086494(ctx);
        public static void sub_8086500(RecompContext ctx) => Patches.sub_8086500(ctx);
        public static void sub_808654C(RecompContext ctx) => Patches.sub_808654C(ctx);
        public static void sub_8086598(RecompContext ctx) => Patches.sub_8086598(ctx);
        public static void sub_80865E8(RecompContext ctx) => Patches.sub_80865E8(ctx);
        public static void sub_808663C(RecompContext ctx) => Patches.sub_808663C(ctx);
        public static void sub_8086690(RecompContext ctx) => Patches.sub_8086690(ctx);
        public static void sub_80866C4(RecompContext ctx) => Patches.sub_80866C4(ctx);
        public static void sub_80866FC(RecompContext ctx) => Patches.sub_80866FC(ctx);
        /// <summary>
        /// sub_808627C sits after sub_80866FC, out of sorted position. Member order inside a C#
        /// class has no effect on lookup or calls, so moving this line would change nothing at run
        /// time.
        /// </summary>
        public static void sub_808627C(RecompContext ctx) => Patches.sub_808627C(ctx);
        public static void sub_8086738(RecompContext ctx) => Patches.sub_8086738(ctx);
        public static void sub_8086764(RecompContext ctx) => Patches.sub_8086764(ctx);
        public static void sub_8086794(RecompContext ctx) => Patches.sub_8086794(ctx);
        public static void sub_80867F4(RecompContext ctx) => Patches.sub_80867F4(ctx);
        public static void sub_808680C(RecompContext ctx) => Patches.sub_808680C(ctx);
        public static void sub_808682C(RecompContext ctx) => Patches.sub_808682C(ctx);
        public static void sub_8086838(RecompContext ctx) => Patches.sub_8086838(ctx);
        public static void sub_8086848(RecompContext ctx) => Patches.sub_8086848(ctx);
        public static void sub_8086854(RecompContext ctx) => Patches.sub_8086854(ctx);
        public static void sub_80868F4(RecompContext ctx) => Patches.sub_80868F4(ctx);
        public static void sub_8086910(RecompContext ctx) => Patches.sub_8086910(ctx);
        public static void sub_808692C(RecompContext ctx) => Patches.sub_808692C(ctx);
        /// <summary>
        /// CutsceneLookAroundEffect_Async and the next entry, CutsceneLookDir_Async, forward
        /// synchronously like every other method here. The suffix does not make either call return
        /// early.
        /// </summary>
        public static void CutsceneLookAroundEffect_Async(RecompContext ctx) => Patches.CutsceneLookAroundEffect_Async(ctx);
        public static void CutsceneLookDir_Async(RecompContext ctx) => Patches.CutsceneLookDir_Async(ctx);
        public static void sub_8086A3C(RecompContext ctx) => Patches.sub_8086A3C(ctx);
        public static void sub_8086A54(RecompContext ctx) => Patches.sub_8086A54(ctx);
        /// <summary>
        /// SetupBossFightHP supplies no inputs of its own. Whatever the Patches method needs must
        /// come from ctx or from state it reads directly, and any HP values it sets can reach the
        /// caller only the same way.
        /// </summary>
        public static void SetupBossFightHP(RecompContext ctx) => Patches.SetupBossFightHP(ctx);
        public static void sub_8086AC0(RecompContext ctx) => Patches.sub_8086AC0(ctx);
        public static void sub_8086AE4(RecompContext ctx) => Patches.sub_8086AE4(ctx);
        public static void sub_8086B14(RecompContext ctx) => Patches.sub_8086B14(ctx);
        public static void sub_8086B94(RecompContext ctx) => Patches.sub_8086B94(ctx);
        /// <summary>
        /// The Skarmory faint handler and the two Skarmory dialogue entries that follow are three
        /// separate methods, each bound to its own Patches counterpart. Calling one does not
        /// trigger the others from here. The same holds for every named group further down.
        /// </summary>
        public static void HandleSkarmoryBossFaint(RecompContext ctx) => Patches.HandleSkarmoryBossFaint(ctx);
        public static void SkarmoryPreFightDialogue(RecompContext ctx) => Patches.SkarmoryPreFightDialogue(ctx);
        public static void SkarmoryReFightDialogue(RecompContext ctx) => Patches.SkarmoryReFightDialogue(ctx);
        public static void sub_8086E40(RecompContext ctx) => Patches.sub_8086E40(ctx);
        public static void SkarmoryEntry(RecompContext ctx) => Patches.SkarmoryEntry(ctx);
        public static void sub_8086E9C(RecompContext ctx) => Patches.sub_8086E9C(ctx);
        public static void sub_8086F00(RecompContext ctx) => Patches.sub_8086F00(ctx);
        public static void HandleMeaniesBossFaint(RecompContext ctx) => Patches.HandleMeaniesBossFaint(ctx);
        public static void TeamMeaniesPreFightDialogue(RecompContext ctx) => Patches.TeamMeaniesPreFightDialogue(ctx);
        public static void TeamMeaniesReFightDialogue(RecompContext ctx) => Patches.TeamMeaniesReFightDialogue(ctx);
        public static void sub_8087130(RecompContext ctx) => Patches.sub_8087130(ctx);
        public static void sub_8087144(RecompContext ctx) => Patches.sub_8087144(ctx);
        public static void sub_8087230(RecompContext ctx) => Patches.sub_8087230(ctx);
        public static void sub_808729C(RecompContext ctx) => Patches.sub_808729C(ctx);
        public static void HandleZapdosBossFaint(RecompContext ctx) => Patches.HandleZapdosBossFaint(ctx);
        public static void ZapdosPreFightDialogue(RecompContext ctx) => Patches.ZapdosPreFightDialogue(ctx);
        public static void ZapdosReFightDialogue(RecompContext ctx) => Patches.ZapdosReFightDialogue(ctx);
        /// <summary>
        /// ZapdosPostStoryPreFightDialogue is an entry distinct from the pre-fight and re-fight
        /// dialogue entries above it. These wrappers contain no branching, so choosing among the
        /// three is left entirely to the caller.
        /// </summary>
        public static void ZapdosPostStoryPreFightDialogue(RecompContext ctx) => Patches.ZapdosPostStoryPreFightDialogue(ctx);
        public static void ZapdosDropInEffect(RecompContext ctx) => Patches.ZapdosDropInEffect(ctx);
        public static void ZapdosScreenFlash(RecompContext ctx) => Patches.ZapdosScreenFlash(ctx);
        public static void sub_80877E8(RecompContext ctx) => Patches.sub_80877E8(ctx);
        public static void sub_8087848(RecompContext ctx) => Patches.sub_8087848(ctx);
        public static void HandleMoltresBossFaint(RecompContext ctx) => Patches.HandleMoltresBossFaint(ctx);
        public static void MoltresPreFightDialogue(RecompContext ctx) => Patches.MoltresPreFightDialogue(ctx);
        public static void MoltresReFightDialogue(RecompContext ctx) => Patches.MoltresReFightDialogue(ctx);
        public static void MoltresPostStoryPreFightDialogue(RecompContext ctx) => Patches.MoltresPostStoryPreFightDialogue(ctx);
        public static void MoltresDropInEffect(RecompContext ctx) => Patches.MoltresDropInEffect(ctx);
        /// <summary>
        /// MoltresScreenFlash1, 2 and 3 are three members, each bound by name to its own Patches
        /// method. The digit selects a method; it is not a parameter or index carried in ctx.
        /// </summary>
        public static void MoltresScreenFlash1(RecompContext ctx) => Patches.MoltresScreenFlash1(ctx);
        public static void MoltresScreenFlash2(RecompContext ctx) => Patches.MoltresScreenFlash2(ctx);
        public static void MoltresScreenFlash3(RecompContext ctx) => Patches.MoltresScreenFlash3(ctx);
        public static void MoltresScreenDarken(RecompContext ctx) => Patches.MoltresScreenDarken(ctx);
        public static void sub_8087F54(RecompContext ctx) => Patches.sub_8087F54(ctx);
        public static void sub_8087FB4(RecompContext ctx) => Patches.sub_8087FB4(ctx);
        public static void sub_8087FF8(RecompContext ctx) => Patches.sub_8087FF8(ctx);
        public static void HandleArticunoBossFaint(RecompContext ctx) => Patches.HandleArticunoBossFaint(ctx);
        public static void ArticunoPreFightDialogue(RecompContext ctx) => Patches.ArticunoPreFightDialogue(ctx);
        public static void ArticunoReFightDialogue(RecompContext ctx) => Patches.ArticunoReFightDialogue(ctx);
        public static void ArticunoPostStoryPreFightDialogue(RecompContext ctx) => Patches.ArticunoPostStoryPreFightDialogue(ctx);
        public static void sub_8088484(RecompContext ctx) => Patches.sub_8088484(ctx);
        public static void ArticunoScreenFlash(RecompContext ctx) => Patches.ArticunoScreenFlash(ctx);
        /// <summary>
        /// To add an entry, copy this one-line shape and give it the Patches method name exactly. A
        /// misspelt or missing target is a compile-time error, not a silent no-op.
        /// </summary>
        public static void sub_8088574(RecompContext ctx) => Patches.sub_8088574(ctx);
        public static void sub_80885A0(RecompContext ctx) => Patches.sub_80885A0(ctx);
        public static void sub_80885C4(RecompContext ctx) => Patches.sub_80885C4(ctx);
        public static void sub_8088608(RecompContext ctx) => Patches.sub_8088608(ctx);
        public static void sub_8088618(RecompContext ctx) => Patches.sub_8088618(ctx);
        public static void sub_808862C(RecompContext ctx) => Patches.sub_808862C(ctx);
        public static void sub_80886C4(RecompContext ctx) => Patches.sub_80886C4(ctx);
        public static void sub_808875C(RecompContext ctx) => Patches.sub_808875C(ctx);
        public static void HandleGroudonBossFaint(RecompContext ctx) => Patches.HandleGroudonBossFaint(ctx);
        public static void sub_8088848(RecompContext ctx) => Patches.sub_8088848(ctx);
        public static void GroudonPreFightDialogue(RecompContext ctx) => Patches.GroudonPreFightDialogue(ctx);
        public static void GroudonReFightDialogue(RecompContext ctx) => Patches.GroudonReFightDialogue(ctx);
        public static void GroudonPostStoryPreFightDialogue(RecompContext ctx) => Patches.GroudonPostStoryPreFightDialogue(ctx);
        /// <summary>
        /// SceneGroudonMovement forwards like the rest. With a void return, any result of the
        /// movement is visible to the caller only through ctx or through state that Patches
        /// changes.
        /// </summary>
        public static void SceneGroudonMovement(RecompContext ctx) => Patches.SceneGroudonMovement(ctx);
        public static void GroudonScreenFlash(RecompContext ctx) => Patches.GroudonScreenFlash(ctx);
        public static void GroudonScreenFlash2(RecompContext ctx) => Patches.GroudonScreenFlash2(ctx);
        public static void sub_8088DC0(RecompContext ctx) => Patches.sub_8088DC0(ctx);
        public static void sub_8088E5C(RecompContext ctx) => Patches.sub_8088E5C(ctx);
        public static void sub_8088EE8(RecompContext ctx) => Patches.sub_8088EE8(ctx);
        public static void MagmaCavernMidDialogue(RecompContext ctx) => Patches.MagmaCavernMidDialogue(ctx);
        public static void sub_8089168(RecompContext ctx) => Patches.sub_8089168(ctx);
        public static void sub_808919C(RecompContext ctx) => Patches.sub_808919C(ctx);
        public static void sub_80891B0(RecompContext ctx) => Patches.sub_80891B0(ctx);
        public static void sub_80891D0(RecompContext ctx) => Patches.sub_80891D0(ctx);
        public static void sub_80891F0(RecompContext ctx) => Patches.sub_80891F0(ctx);
        public static void sub_8089224(RecompContext ctx) => Patches.sub_8089224(ctx);
        public static void sub_8089294(RecompContext ctx) => Patches.sub_8089294(ctx);
        public static void sub_80892C8(RecompContext ctx) => Patches.sub_80892C8(ctx);
        public static void sub_8089328(RecompContext ctx) => Patches.sub_8089328(ctx);
        /// <summary>
        /// Because the call is bound by name and argument type, adding an overload of a Patches
        /// method can change which overload this line binds to at the next build. Each wrapper's
        /// target should therefore be checked after Patches gains overloads.
        /// </summary>
        public static void HandleRayquazaBossFaint(RecompContext ctx) => Patches.HandleRayquazaBossFaint(ctx);
        public static void RayquazaPreFightDialogue(RecompContext ctx) => Patches.RayquazaPreFightDialogue(ctx);
        public static void RayquazaReFightDialogue(RecompContext ctx) => Patches.RayquazaReFightDialogue(ctx);
        public static void RayquazaPostStoryPreFightDialogue(RecompContext ctx) => Patches.RayquazaPostStoryPreFightDialogue(ctx);
        public static void RayquazaDropInEffect(RecompContext ctx) => Patches.RayquazaDropInEffect(ctx);
        public static void RayquazaScreenFlash(RecompContext ctx) => Patches.RayquazaScreenFlash(ctx);
        public static void sub_808970C(RecompContext ctx) => Patches.sub_808970C(ctx);
        public static void sub_808974C(RecompContext ctx) => Patches.sub_808974C(ctx);
        public static void HandleMankeyBossFaint(RecompContext ctx) => Patches.HandleMankeyBossFaint(ctx);
        public static void sub_80897F0(RecompContext ctx) => Patches.sub_80897F0(ctx);
        public static void sub_8089878(RecompContext ctx) => Patches.sub_8089878(ctx);
        public static void sub_80898E4(RecompContext ctx) => Patches.sub_80898E4(ctx);
        public static void sub_80898F8(RecompContext ctx) => Patches.sub_80898F8(ctx);
        public static void sub_8089908(RecompContext ctx) => Patches.sub_8089908(ctx);
        public static void sub_8089914(RecompContext ctx) => Patches.sub_8089914(ctx);
        public static void sub_8089978(RecompContext ctx) => Patches.sub_8089978(ctx);
        /// <summary>
        /// HandleMewtwoBossFaint and the Mewtwo entries after it hold no state between calls.
        /// Repeated or back-to-back calls behave however Patches behaves for that ctx, since Funcs
        /// adds nothing.
        /// </summary>
        public static void HandleMewtwoBossFaint(RecompContext ctx) => Patches.HandleMewtwoBossFaint(ctx);
        public static void MewtwoPreFightDialogue(RecompContext ctx) => Patches.MewtwoPreFightDialogue(ctx);
        public static void MewtwoReFightDialogue(RecompContext ctx) => Patches.MewtwoReFightDialogue(ctx);
        public static void MewtwoDropInEffect(RecompContext ctx) => Patches.MewtwoDropInEffect(ctx);
        public static void MewtwoScreenFlash(RecompContext ctx) => Patches.MewtwoScreenFlash(ctx);
        /// <summary>
        /// Funcs is a static class and declares no fields in this part. Concurrent callers
        /// therefore share nothing through Funcs itself, and any shared state lives in ctx or in
        /// Patches.
        /// </summary>
        public static void sub_8089C44(RecompContext ctx) => Patches.sub_8089C44(ctx);
        public static void sub_8089C90(RecompContext ctx) => Patches.sub_8089C90(ctx);
        public static void HandleEnteiBossFaint(RecompContext ctx) => Patches.HandleEnteiBossFaint(ctx);
        public static void EnteiPreFightDialogue(RecompContext ctx) => Patches.EnteiPreFightDialogue(ctx);
        public static void EnteiReFightDialogue(RecompContext ctx) => Patches.EnteiReFightDialogue(ctx);
        public static void EnteiPostStoryPreFightDialogue(RecompContext ctx) => Patches.EnteiPostStoryPreFightDialogue(ctx);
        public static void EnteiScreenFlash(RecompContext ctx) => Patches.EnteiScreenFlash(ctx);
        public static void sub_8089EFC(RecompContext ctx) => Patches.sub_8089EFC(ctx);
        public static void sub_8089F44(RecompContext ctx) => Patches.sub_8089F44(ctx);
        public static void sub_8089F8C(RecompContext ctx) => Patches.sub_8089F8C(ctx);
        public static void HandleRaikouBossFaint(RecompContext ctx) => Patches.HandleRaikouBossFaint(ctx);
        public static void RaikouPreFightDialogue(RecompContext ctx) => Patches.RaikouPreFightDialogue(ctx);
        public static void RaikouReFightDialogue(RecompContext ctx) => Patches.RaikouReFightDialogue(ctx);
        public static void RaikouPostStoryPreFightDialogue(RecompContext ctx) => Patches.RaikouPostStoryPreFightDialogue(ctx);
        public static void RaikouScreenFlash(RecompContext ctx) => Patches.RaikouScreenFlash(ctx);
        public static void sub_808A264(RecompContext ctx) => Patches.sub_808A264(ctx);
        public static void sub_808A2C0(RecompContext ctx) => Patches.sub_808A2C0(ctx);
        public static void sub_808A308(RecompContext ctx) => Patches.sub_808A308(ctx);
        /// <summary>
        /// HandleSuicuneBossFaint passes ctx through without reading or changing it, so whatever
        /// state ctx holds before this call is exactly what Patches receives.
        /// </summary>
        public static void HandleSuicuneBossFaint(RecompContext ctx) => Patches.HandleSuicuneBossFaint(ctx);
        public static void SuicunePreFightDialogue(RecompContext ctx) => Patches.SuicunePreFightDialogue(ctx);
        public static void SuicuneReFightDialogue(RecompContext ctx) => Patches.SuicuneReFightDialogue(ctx);
        public static void SuicunePostStoryPreFightDialogue(RecompContext ctx) => Patches.SuicunePostStoryPreFightDialogue(ctx);
        public static void sub_808A528(RecompContext ctx) => Patches.sub_808A528(ctx);
        public static void SuicuneScreenFlash(RecompContext ctx) => Patches.SuicuneScreenFlash(ctx);
        public static void sub_808A608(RecompContext ctx) => Patches.sub_808A608(ctx);
        public static void sub_808A668(RecompContext ctx) => Patches.sub_808A668(ctx);
        public static void HandleHoOhBossFaint(RecompContext ctx) => Patches.HandleHoOhBossFaint(ctx);
        public static void sub_808A718(RecompContext ctx) => Patches.sub_808A718(ctx);
        public static void HoOhPreFightDialogue(RecompContext ctx) => Patches.HoOhPreFightDialogue(ctx);
        public static void HoOhReFightDialogue(RecompContext ctx) => Patches.HoOhReFightDialogue(ctx);
        public static void HoOhDropInEffect(RecompContext ctx) => Patches.HoOhDropInEffect(ctx);
        public static void HoOhScreenFlash(RecompContext ctx) => Patches.HoOhScreenFlash(ctx);
        /// <summary>
        /// sub_808A9E4 and its neighbours return void and do not catch exceptions. A failure inside
        /// Patches ends the call here with that exception, and no state is rolled back by this
        /// wrapper.
        /// </summary>
        public static void sub_808A9E4(RecompContext ctx) => Patches.sub_808A9E4(ctx);
        public static void sub_808AA3C(RecompContext ctx) => Patches.sub_808AA3C(ctx);
        public static void sub_808AA94(RecompContext ctx) => Patches.sub_808AA94(ctx);
        public static void HandleLatiosBossFaint(RecompContext ctx) => Patches.HandleLatiosBossFaint(ctx);
        public static void LatiosPreFightDialogue(RecompContext ctx) => Patches.LatiosPreFightDialogue(ctx);
        public static void LatiosReFightDialogue(RecompContext ctx) => Patches.LatiosReFightDialogue(ctx);
        public static void sub_808AC3C(RecompContext ctx) => Patches.sub_808AC3C(ctx);
        public static void LatiosScreenFlash(RecompContext ctx) => Patches.LatiosScreenFlash(ctx);
        public static void sub_808ACC0(RecompContext ctx) => Patches.sub_808ACC0(ctx);
        public static void sub_808AD48(RecompContext ctx) => Patches.sub_808AD48(ctx);
        public static void sub_808ADCC(RecompContext ctx) => Patches.sub_808ADCC(ctx);
        /// <summary>
        /// All three Regi faint handlers carry the _Async suffix, yet each is a direct synchronous
        /// call that returns when Patches returns. The three sub_..._Async entries just below work
        /// the same way.
        /// </summary>
        public static void HandleRegirockBossFaint_Async(RecompContext ctx) => Patches.HandleRegirockBossFaint_Async(ctx);
        public static void HandleRegiceBossFaint_Async(RecompContext ctx) => Patches.HandleRegiceBossFaint_Async(ctx);
        public static void HandleRegisteelBossFaint_Async(RecompContext ctx) => Patches.HandleRegisteelBossFaint_Async(ctx);
        public static void sub_808AFB0_Async(RecompContext ctx) => Patches.sub_808AFB0_Async(ctx);
        public static void sub_808B030_Async(RecompContext ctx) => Patches.sub_808B030_Async(ctx);
        public static void sub_808B0B0_Async(RecompContext ctx) => Patches.sub_808B0B0_Async(ctx);
        public static void RegirockPreFightDialogue(RecompContext ctx) => Patches.RegirockPreFightDialogue(ctx);
        public static void RegicePreFightDialogue(RecompContext ctx) => Patches.RegicePreFightDialogue(ctx);
        public static void RegisteelPreFightDialogue(RecompContext ctx) => Patches.RegisteelPreFightDialogue(ctx);
        public static void sub_808B1CC(RecompContext ctx) => Patches.sub_808B1CC(ctx);
        /// <summary>
        /// Facing setup is a single entry for all Regi, while HP setup is split into three entries,
        /// one for each. Nothing here inspects ctx to pick among them, so the caller must call the
        /// one it means.
        /// </summary>
        public static void SetupRegiFacingDirection(RecompContext ctx) => Patches.SetupRegiFacingDirection(ctx);
        public static void SetupRegirockFightHP(RecompContext ctx) => Patches.SetupRegirockFightHP(ctx);
        public static void SetupRegiceFightHP(RecompContext ctx) => Patches.SetupRegiceFightHP(ctx);
        public static void SetupRegisteelFightHP(RecompContext ctx) => Patches.SetupRegisteelFightHP(ctx);
        public static void sub_808B2F4(RecompContext ctx) => Patches.sub_808B2F4(ctx);
        /// <summary>
        /// This is the last entry in this part of Funcs. Because the class is partial, other parts
        /// may declare more members. A second sub_808B35C taking a RecompContext anywhere in Funcs
        /// would not compile, so any new entry needs a name not already used in any part.
        /// </summary>
        public static void sub_808B35C(RecompContext ctx) => Patches.sub_808B35C(ctx);
    }
}
