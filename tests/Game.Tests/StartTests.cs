using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start: GameRoot on the stand-in engine, through its states.</summary>
    public class StartTests
    {
        /// <summary>A clean game (Fresh.Game), with the host's stand-in for the start's scenes unless scenes is false.</summary>
        public static GameRoot Boot(bool scenes = true)
        {
            Fresh.Game();
            if (scenes) SceneStandIn.Install();
            return new GameObject("GameRoot").AddComponent<GameRoot>();
        }

        [Fact]
        public void BootLogsInAsAGuestAndStartsTheTownOnANewSave()
        {
            Boot();
            Assert.True(EngineLoop.RunUntil(() => Town.Center != null, 2000));
            Assert.Equal(EGameStateType.MainHome, GameRoot.CurState);
            Assert.Equal(EGameStateType.Login, GameRoot.PreState);
            Assert.Equal(25, Town.Map.m_buildingDatas.Count);
            Assert.Equal(1, Town.Center.m_teacherMgr.m_TEACHER.ID);
            Assert.NotNull(Town.Shown<Popout_Teacher>());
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
