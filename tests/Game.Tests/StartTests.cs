using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start: GameRoot on the stand-in engine, through its states.</summary>
    public class StartTests
    {
        /// <summary>A clean game (Fresh.Game), and the objects the start's scenes hold (scenes are engine assets, so the
        /// test plays their part): the loading screen, and the login screens whose presence starts the SDK's login.</summary>
        public static GameRoot Boot(bool scenes = true)
        {
            Fresh.Game();
            if (scenes) SceneManager.sceneLoaded += (scene, mode) =>
            {
                switch (scene.name)
                {
                    case "LoadingScene":
                        var loading = new GameObject("Loading").AddComponent<ChangeSceneLoaing>();
                        loading.m_loadSlider = loading.gameObject.AddComponent<Slider>();
                        break;
                    case "Login": new GameObject(scene.name).AddComponent<UILogin>(); break;
                    case "ServerSelect": new GameObject(scene.name).AddComponent<UIServerList>(); break;
                    case "LoginDaldanex": new GameObject(scene.name).AddComponent<UILoginDaldanex>(); break;
                    case "LoginSDKNoUI": new GameObject(scene.name).AddComponent<UILoginSDKNoUI>(); break;
                    case "LoginBind": new GameObject(scene.name).AddComponent<UILoginBind>(); break;
                }
            };
            return new GameObject("GameRoot").AddComponent<GameRoot>();
        }

        [Fact]
        public void BootLogsInAsAGuestAndEntersMainHomeWithANewSave()
        {
            Boot();
            Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.MainHome && GameSystem.MainHomeSys.SysEnabled, 2000));
            Assert.Equal(EGameStateType.Login, GameRoot.PreState);
            Assert.NotNull(Singleton<GameSaver>.Instance.Recoder);
        }

        [Fact]
        public void ASwitchAskedForDuringASystemsEnterIsCarriedOutAfterIt()
        {
            Boot();
            // StandAloneInitSys asks for Login while PreInitial is being entered.
            Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.Login, 10));
            Assert.Equal(EGameStateType.PreInitial, GameRoot.PreState);
            var init = GameRoot.GetGameSystem<StandAloneInitSys>();
            Assert.False(init.SysEnabled);
            Assert.Equal(EGameStateType.None, init.EnableInState);
            Assert.True(EngineLoop.RunUntil(() => GameSystem.LoginSys.SysEnabled, 10));
            Assert.True(GameSystem.EventMgr.SysEnabled);
        }
    }
}
