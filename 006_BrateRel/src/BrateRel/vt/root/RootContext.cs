/*
 * Sets up the root of the strange IoC context. mapBindings registers the shared services, relays
 * game, scene and sound events across contexts through crossContextBridge, maps those events to
 * commands, and queues GameInitCommand and then StartAppCommand on ContextEvent.START. A key on
 * the bridge lets an event dispatched in one context reach the others; commandBinder picks the
 * command that runs when the event arrives here. Most registrations check GetBinding first, so an
 * existing binding is kept rather than added again. unbind, called from Root.OnDestroy, removes
 * these registrations.
 */
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.mediation.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

namespace BrateRel.vt.root
{	
	/// <summary>
	/// ルートコンテキスト
	/// </summary>
	public class RootContext : MVCSContext
	{
		public RootContext(MonoBehaviour view) : base(view)
		{
		}

		/// <summary>
		/// The flags let the caller choose which startup steps the base context runs on its own;
		/// Root uses the single-argument constructor.
		/// </summary>
		public RootContext(MonoBehaviour view,ContextStartupFlags flags) : base(view, flags)
		{
		}

		/// <summary>
		/// The base context calls this during startup, before it dispatches ContextEvent.START, so
		/// every command bound here already exists when GameInitCommand runs.
		/// </summary>
		protected override void mapBindings()
		{
			// Data and Bundle Service
			if(this.injectionBinder.GetBinding<ILocalSettingModel>() == null)
			{
				// This binding belongs to this context only. The three services below are marked
				// CrossContext, so other contexts are injected with the same singleton instances.
				injectionBinder.Bind<ILocalSettingModel>().To<LocalSettingModel>().ToSingleton();
			}

			if(injectionBinder.GetBinding<IBundleService>() == null)
			{
				injectionBinder.Bind<IBundleService>().To<BundleMainService>().ToSingleton().CrossContext();
			}

			if(injectionBinder.GetBinding<IDataMainService>() == null)
			{
				injectionBinder.Bind<IDataMainService>().To<DataMainService>().ToSingleton().CrossContext();
			}

			if(injectionBinder.GetBinding<IPlayService>() == null)
			{
				injectionBinder.Bind<IPlayService>().To<PlayService>().ToSingleton().CrossContext();
			}
			

			// CrossContextBattingイベントの登録.
			// Signalが内部でDictionaryで管理しているのでDictionaryに既に登録されているかどうかをチェックし未登録の場合のみ登録.
			//------------------------------------------------
			initBund();

			// Soundのインジェクションバインディング
			initsoundBindings();
		}

		/// <summary>
		/// バンドル関連
		/// </summary>
		public void initBund(){

			// Each key is bridged only when it has no bridge binding yet, so a key that is already
			// registered is left as it is.
			if(crossContextBridge.GetBinding(RootEvent.LoadLeveScene) == null) {
				crossContextBridge.Bind(RootEvent.LoadLeveScene);
			}

			// ムービーロードイベント
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadMovieScene) == null) {
				crossContextBridge.Bind(SceneLoadEvent.LoadMovieScene);
			}

			// チュートリアルロードイベント
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadTutorialScene) == null) {
				crossContextBridge.Bind(SceneLoadEvent.LoadTutorialScene);
			}

			// ホームロードイベント
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadHomeScene) == null) {
				crossContextBridge.Bind(SceneLoadEvent.LoadHomeScene);
			}

			// プレイロードイベント
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadPlayScene) == null) {
				crossContextBridge.Bind(SceneLoadEvent.LoadPlayScene);
			}
			
			// タイトルロードイベント
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadTitleScene) == null) {
				crossContextBridge.Bind(SceneLoadEvent.LoadTitleScene);
			}
			
			// コンティニューロードイベント
			if(crossContextBridge.GetBinding(GameEvent.GAME_REPLAY) == null) {
				// GAME_REPLAY, GAME_OVER and GAME_PAUSE are bridged, so a dispatch from another
				// context still runs GameReplayCommand, GameOverCommand or GamePauseCommand, which
				// are bound below.
				crossContextBridge.Bind(GameEvent.GAME_REPLAY);
			}
			
			// ゲームオーバーロードイベント
			if(crossContextBridge.GetBinding(GameEvent.GAME_OVER) == null) {
				crossContextBridge.Bind(GameEvent.GAME_OVER);
				
			}
			
			// ポーズイベント
			if(crossContextBridge.GetBinding(GameEvent.GAME_PAUSE) == null)
			{
				crossContextBridge.Bind(GameEvent.GAME_PAUSE);
			}

			// ホーム更新イベント
			if(crossContextBridge.GetBinding(GameEvent.GAME_HOME_UPDATE) == null) {
				// GameLoop dispatches the per-frame update events on its injected dispatcher;
				// bridging them passes each tick to listeners in other contexts as well.
				crossContextBridge.Bind(GameEvent.GAME_HOME_UPDATE);
			}

			// プレイ更新イベント
			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_FIXUPDATE) == null) {
				crossContextBridge.Bind(GameEvent.GAME_PLAY_FIXUPDATE);
			}

			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_UPDATE) == null) {
				crossContextBridge.Bind(GameEvent.GAME_PLAY_UPDATE);
			}

			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_OVER_UPDATE) == null) {
				crossContextBridge.Bind(GameEvent.GAME_PLAY_OVER_UPDATE);
			}

			// プレイループイベント
			if(crossContextBridge.GetBinding(GameEvent.PLAY_LOOP) == null) {
				// PLAY_LOOP and HOME_LOOP are bridged, so any context can switch GameLoop's mode
				// through PlayGameCommand or HomeGameCommand.
				crossContextBridge.Bind(GameEvent.PLAY_LOOP);
			}

			// ホームループイベント
			if(crossContextBridge.GetBinding(GameEvent.HOME_LOOP) == null) {
				crossContextBridge.Bind(GameEvent.HOME_LOOP);
			}

			// ゲームオーバーイベント
			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_OVER) == null) {
				crossContextBridge.Bind(GameEvent.GAME_PLAY_OVER);				
			}

			// ホームシーンアンローダー
			if(crossContextBridge.GetBinding(HomeSceneEvent.BackHomeScene) == null) {
				// The HomeSceneEvent keys, GarageView and the two "Title_" string keys are bridged
				// here. Of these, only "Title_AssetDownload" also gets a command in this context.
				crossContextBridge.Bind(HomeSceneEvent.BackHomeScene);
			}

			//ガチャシーンロード
			if(crossContextBridge.GetBinding(HomeSceneEvent.LoadGachaScene) == null) {
				crossContextBridge.Bind(HomeSceneEvent.LoadGachaScene);
			}

			//ショップシーンロード
			if(crossContextBridge.GetBinding(HomeSceneEvent.LoadShopScene) == null) {
				crossContextBridge.Bind(HomeSceneEvent.LoadShopScene);
			}

			if(crossContextBridge.GetBinding(GarageMediaCmdEvent.GarageView) == null) {
				crossContextBridge.Bind(GarageMediaCmdEvent.GarageView);
			}

			// お知らせウインドウ表示
			if(crossContextBridge.GetBinding("Title_NoticeOpen") == null) {
				crossContextBridge.Bind("Title_NoticeOpen");
			}

			// アセットダウンロード
			if(crossContextBridge.GetBinding("Title_AssetDownload") == null) {
				// "Title_AssetDownload" is bound below to MovieLoadCommand, the same command as
				// LoadMovieScene.
				crossContextBridge.Bind("Title_AssetDownload");
			}

			// ゲームオーバーバインディング.
			commandBinder.Bind (GameEvent.GAME_OVER).To<GameOverCommand>();

			//　ゲームポーズバインディング.
			commandBinder.Bind (GameEvent.GAME_PAUSE).To<GamePauseCommand>();

			//　ゲームリプレイバインディング.
			commandBinder.Bind (GameEvent.GAME_REPLAY).To<GameReplayCommand>();

			//　プレイループバインディング.
			commandBinder.Bind (GameEvent.PLAY_LOOP).To<PlayGameCommand>();

			//　ホームループバインディング.
			commandBinder.Bind (GameEvent.HOME_LOOP).To<HomeGameCommand>();

			// アセットロードコマンド
			commandBinder.Bind(RootEvent.LoadLeveScene).To<LoadLevelSceneCommand>();
			
			// ムービー再生コマンド
			commandBinder.Bind(SceneLoadEvent.LoadMovieScene).To<MovieLoadCommand>();
			
			// チュートリアル再生コマンド
			commandBinder.Bind(SceneLoadEvent.LoadTutorialScene).To<TutorialCommand>();
			
			// ホーム再生コマンド
			commandBinder.Bind(SceneLoadEvent.LoadHomeScene).To<GameHomeCommand>();

			// ゲームプレイ再生コマンド
			commandBinder.Bind(SceneLoadEvent.LoadPlayScene).To<GamePlayCommand>();

			// ゲームタイトル（ゲーム）再生コマンド
			commandBinder.Bind(SceneLoadEvent.LoadTitleScene).To<TitleLoadCommand>(); // ゲームタイトル（ゲーム）

			// アセットダウンロードコマンド.
			commandBinder.Bind("Title_AssetDownload").To<MovieLoadCommand>();
				
			// The two commands are bound to START in this order and run in that order. Once drops
			// the binding after the first START, so the start-up pair cannot run twice.
			// GameInitCommand runs before StartAppCommand has bound IGameTimer, while the timer
			// commands only run on later events.
			commandBinder.Bind(ContextEvent.START).To<GameInitCommand>().To<StartAppCommand>().Once();
		}

		/// <summary>
		/// アンロード
		/// </summary>
		public void unbind() {

			// Mirrors initBund: each bridge key is removed only if it is still registered.
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadMovieScene) != null) {
				crossContextBridge.Unbind(SceneLoadEvent.LoadMovieScene);
			}
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadTutorialScene) != null) {
				crossContextBridge.Unbind(SceneLoadEvent.LoadTutorialScene);
			}
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadHomeScene) != null) {
				crossContextBridge.Unbind(SceneLoadEvent.LoadHomeScene);
			}
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadPlayScene) != null) {
				crossContextBridge.Unbind(SceneLoadEvent.LoadPlayScene);
			}
			if(crossContextBridge.GetBinding(SceneLoadEvent.LoadTitleScene) != null) {
				crossContextBridge.Unbind(SceneLoadEvent.LoadTitleScene);
			}
			if(crossContextBridge.GetBinding(GameEvent.GAME_REPLAY) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_REPLAY);
			}
			if(crossContextBridge.GetBinding(GameEvent.GAME_OVER) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_OVER);
			}
			if(crossContextBridge.GetBinding(GameEvent.GAME_PAUSE) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_PAUSE);
			}

			if(crossContextBridge.GetBinding(GameEvent.PLAY_LOOP) != null) {
				crossContextBridge.Unbind(GameEvent.PLAY_LOOP);
			}

			if(crossContextBridge.GetBinding(GameEvent.HOME_LOOP) != null) {
				crossContextBridge.Unbind(GameEvent.HOME_LOOP);
			}

			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_OVER) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_PLAY_OVER);				
			}

			if(crossContextBridge.GetBinding(GameEvent.GAME_HOME_UPDATE) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_HOME_UPDATE);
			}
			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_FIXUPDATE) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_PLAY_FIXUPDATE);
			}
			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_UPDATE) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_PLAY_UPDATE);
			}
			if(crossContextBridge.GetBinding(GameEvent.GAME_PLAY_OVER_UPDATE) != null) {
				crossContextBridge.Unbind(GameEvent.GAME_PLAY_OVER_UPDATE);
			}

			if(crossContextBridge.GetBinding(HomeSceneEvent.BackHomeScene) != null) {
				crossContextBridge.Unbind(HomeSceneEvent.BackHomeScene);
			}
			if(crossContextBridge.GetBinding(HomeSceneEvent.LoadGachaScene) != null) {
				crossContextBridge.Unbind(HomeSceneEvent.LoadGachaScene);
			}
			if(crossContextBridge.GetBinding(HomeSceneEvent.LoadShopScene) != null) {
				crossContextBridge.Unbind(HomeSceneEvent.LoadShopScene);
			}
			if(crossContextBridge.GetBinding(GarageMediaCmdEvent.GarageView) != null) {
				crossContextBridge.Unbind(GarageMediaCmdEvent.GarageView);
			}

			if(crossContextBridge.GetBinding("Title_NoticeOpen") != null) {
				crossContextBridge.Unbind("Title_NoticeOpen");
			}
			if(crossContextBridge.GetBinding("Title_AssetDownload") != null) {
				crossContextBridge.Unbind("Title_AssetDownload");
			}

			// These command unbinds run without a check, unlike the bridge removals above.
			// ContextEvent.START needs no removal here because Once drops that binding after it
			// fires.
			commandBinder.Unbind(SceneLoadEvent.LoadMovieScene);
			commandBinder.Unbind(SceneLoadEvent.LoadTutorialScene);
			commandBinder.Unbind(SceneLoadEvent.LoadHomeScene);
			commandBinder.Unbind(SceneLoadEvent.LoadPlayScene);
			commandBinder.Unbind(SceneLoadEvent.LoadTitleScene);
			commandBinder.Unbind(RootEvent.LoadLeveScene);

			commandBinder.Unbind("Title_AssetDownload"); 		// アセットダウンロードコマンド.

			// ゲームオーバーアンバインディング.
			commandBinder.Unbind (GameEvent.GAME_OVER);

			//　ゲームポーズアンバインディング.
			commandBinder.Unbind (GameEvent.GAME_PAUSE);

			//　ゲームリプレイアンバインディング.
			commandBinder.Unbind (GameEvent.GAME_REPLAY);

			//　プレイループアンバインディング.
			commandBinder.Unbind (GameEvent.PLAY_LOOP);

			//　ホームループアンバインディング.
			commandBinder.Unbind (GameEvent.HOME_LOOP);

			// Soundモジュールのクロスコンテキストブリッジ
			unSoundCrossCotextBridge();
		}


		#region サウンド関連

		/// <summary>
		/// Soundのイベント登録
		/// </summary>
		private void initsoundBindings() {
			// モデルのインジェクションバインディング.
			injectionBinder.Unbind<ISoundModel>(); // 行いたくないが、以前のバージョンだと__SOUNDMODEL__NAME__がBindされているという問題があったので仕方なくやる.
			// The Unbind just before this removes any existing ISoundModel binding, so each call
			// installs a new SoundModel singleton binding for this context.
			injectionBinder.Bind<ISoundModel>().To<SoundModel>().ToSingleton();
			
			// ビューのメディエーションバインディング.
			mediationBinder.Bind<SoundView>().To<SoundMediator>();
			
			// コマンドバインディング.
			commandBinder.Bind("SetSound"	).To<SoundSetCommand>();
			// GameInitCommand dispatches "SetSound" during START with the index of the loaded
			// level.
			commandBinder.Bind("ChangeBGM"	).To<ChangeBGMCommand>();
			
			// クロスコンテキストブリッジバインディング.
			crossContextBridge.Bind("PlayBGM");
			// Unlike initBund, these sound keys are bridged without a GetBinding check.
			crossContextBridge.Bind("StopBGM");
			crossContextBridge.Bind("PlaySE");
			crossContextBridge.Bind("StopSE");

			crossContextBridge.Bind("LoopSE");
			crossContextBridge.Bind("PlayVoice");

			// "ChangeBGM" and "SetSound" are both bridged and bound to commands, so a dispatch
			// from another context also runs ChangeBGMCommand or SoundSetCommand here.
			crossContextBridge.Bind("ChangeBGM");
			crossContextBridge.Bind("SetSound");
			
			// GameInitCommand dispatches these mute keys when a saved switch is 0.
			crossContextBridge.Bind("MuteBGM");		
			crossContextBridge.Bind("MuteSE");
			crossContextBridge.Bind("MuteVoice");

			
			crossContextBridge.Bind("FadeIn");
			crossContextBridge.Bind("FadeOut");
			crossContextBridge.Bind("CrossFade");
			
		}
		
		/// <summary>
		/// Soundのクロスコンテキストブリッジ関連のアンバインディング
		/// </summary>
		private void unSoundCrossCotextBridge() {
			
			// メディエーションバインディング.
			mediationBinder.Unbind<SoundView>(mediationBinder.GetBinding<SoundView>()); // 行いたくないが、以前のバージョンだと__SOUNDMEDIATOR__NAME__がBindされているという問題があったので仕方なくやる.
			
			// コマンド.
			commandBinder.Unbind("SetSound");
			commandBinder.Unbind("ChangeBGM");
			
			// クロスコンテキストブリッジアンバインディング.
			crossContextBridge.Unbind("PlayBGM");
			crossContextBridge.Unbind("StopBGM");
			crossContextBridge.Unbind("PlaySE");
			crossContextBridge.Unbind("StopSE");
			crossContextBridge.Unbind("LoopSE");
			crossContextBridge.Unbind("PlayVoice");

			crossContextBridge.Unbind("ChangeBGM");
			crossContextBridge.Unbind("SetSound");
			
			crossContextBridge.Unbind("MuteBGM");			
			crossContextBridge.Unbind("MuteSE");
			crossContextBridge.Unbind("MuteVoice");
			
			crossContextBridge.Unbind("FadeIn");
			crossContextBridge.Unbind("FadeOut");
			crossContextBridge.Unbind("CrossFade");
		}
		
		#endregion

	}
}
