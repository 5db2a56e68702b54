using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using csproto;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The minesweeper's level mode and the 7-day sign-in as the program joins them: GameRoot with the stand-in
    /// server on 127.0.0.1, the battle systems of the main home state, and the objects their scenes would hold
    /// (scenes are empty here) built by the test with every inspector reference pointing at an object of its type.
    /// </summary>
    public class MinesTests
    {
        static StandInServer Boot()
        {
            var server = new StandInServer(0);
            MinesWorld.Reset();
            StartTests.Boot(false).m_startState = EGameStateType.Root;
            EngineLoop.FrameSleepMilliseconds = 1;
            EngineLoop.Step();
            GameSystem.NetSys.ConnectServer("127.0.0.1", server.Port, status => { });
            Assert.True(EngineLoop.RunUntil(() => GameSystem.NetSys.Connection.IsConnected(), 300));
            return server;
        }

        static void Click(Component c)
        {
            c.gameObject.SendMessage("OnClick");
        }

        /// <summary>Another player on the server, with a best endless run of that score and a time on level 1.</summary>
        static MinesWorld.Player Other(string id, string name, uint score, float level1Time)
        {
            var player = new MinesWorld.Player { ID = id, Name = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(name)), Best = new CSBestRecord { score = score } };
            player.LevelTimes[1] = level1Time;
            return player;
        }

        /// <summary>Enters the main home, whose level battle system makes its state machine on finding the battle scene.</summary>
        static void EnterLevelBattleSys()
        {
            LevelBattleStateSys stale = LevelBattleStateSys.Instance;
            GameRoot.SwitchToState(EGameStateType.MainHome);
            Assert.True(EngineLoop.RunUntil(() => LevelBattleStateSys.Instance != stale, 300));
        }

        /// <summary>Taps every safe cell of the level board still covered, and waits for the round's end.</summary>
        static void Win(UILevelBorad board)
        {
            foreach (UIElement2 e in board.m_elementGrid.GetComponentsInChildren<UIElement2>().Where(e => !e.isMine && !e.IsEmpty()))
            {
                if (e.State == ElementState.Cover) Click(e);
                EngineLoop.Run(2);
            }
            Assert.True(EngineLoop.RunUntil(() => LevelBattleStateSys.Instance.CurStateID == BattleStateID.End, 600));
        }

        [Fact]
        public void ALevelBoardIsBuiltFromItsRowsASafeCellOpensItsNeighboursAndAMineEndsTheGameKeepingTheScore()
        {
            using (StandInServer server = Boot())
            {
                var scene = new Scene("BattleLevel");
                LevelBattleController ctrl = scene.Add<LevelBattleController>();
                UILevelBorad board = scene.Add<UILevelBorad>();
                UIWatchAdTips adTips = scene.Add<UIWatchAdTips>();
                UILevelFailedResult failed = scene.Add<UILevelFailedResult>();
                scene.Add<UILevelBattle>();
                scene.Add<UIGameInfo>();
                scene.Build();
                EnterLevelBattleSys();

                GameSystem.EventMgr.TriggerEvent(new GameEvent(E_GameEvent.EvtEnterLevelBattle));
                Assert.True(EngineLoop.RunUntil(() => LevelBattleStateSys.Instance.CurStateID == BattleStateID.Playing, 300));

                // level 1's rows: a 5x5 board whose four corners are '0', blanks, with its table's 3 mines
                UIElement2[] cells = board.m_elementGrid.GetComponentsInChildren<UIElement2>();
                Assert.Equal(25, cells.Length);
                Func<int, int, UIElement2> cell = (r, c) => cells.Single(e => e.Row == r && e.Column == c);
                foreach (var corner in new[] { cell(0, 0), cell(0, 4), cell(4, 0), cell(4, 4) })
                    Assert.True(corner.IsEmpty());
                Assert.Equal(3, cells.Count(e => e.isMine));
                Assert.All(cells.Where(e => e.isMine), e => Assert.False(e.IsEmpty()));

                // a safe cell with no mine around, beside a switched-off corner, opens every neighbour on the board;
                // the score counts the opened cells only (each worth the base score, the combo being 1)
                Func<UIElement2, IEnumerable<UIElement2>> around = e =>
                    cells.Where(n => n != e && Math.Abs(n.Row - e.Row) <= 1 && Math.Abs(n.Column - e.Column) <= 1);
                UIElement2 zero = cells.First(e => !e.isMine && !e.IsEmpty() && e.NearMineCount == 0 && around(e).Any(n => n.IsEmpty()));
                Click(zero);
                Assert.True(EngineLoop.RunUntil(() => around(zero).Where(n => !n.IsEmpty()).All(n => n.IsVisited()), 30));
                EngineLoop.Run(30);
                int score = ctrl.TotalScore;
                Assert.Equal(cells.Count(e => e.IsVisited()) * DICT_CLINET_CONST.Para[5].VALUE0, score);
                Assert.Equal(score.ToString(), scene.Get<UIGameInfo>().m_uiScore.m_scoreLabel.Text);

                // a mine takes the only life and the deduction for the level's one mine stepped on of its three:
                // the revive offer is declined and the round ends
                Click(cells.First(e => e.isMine));
                Assert.Equal(score - DICT_CLINET_CONST.Para[6].VALUE0, ctrl.TotalScore);
                Assert.Equal(BattleStateID.Failed, LevelBattleStateSys.Instance.CurStateID);
                Assert.True(adTips.m_uiObj.activeSelf);
                Click(adTips.m_cancelBtn);
                Assert.True(EngineLoop.RunUntil(() => failed.m_uiObj.activeSelf, 600));
                Assert.Equal(BattleStateID.End, LevelBattleStateSys.Instance.CurStateID);

                // the score left after the mine is what the result shows and what the server is sent
                int kept = ctrl.TotalScore;
                Assert.True(kept > 0 && kept < score);
                Assert.True(EngineLoop.RunUntil(() => failed.m_uiResult.m_scoreLabel.text == kept.ToString(), 600));
                Assert.True(EngineLoop.RunUntil(() => server.Requests.OfType<CSReqUpdateLevelRecord>().Any(), 300));
                CSReqUpdateLevelRecord sent = server.Requests.OfType<CSReqUpdateLevelRecord>().Single();
                Assert.Equal(1u, sent.isLose);
                Assert.Equal(GameType.GAME_NORMAL, sent.gameType);
                Assert.Equal(kept, (int)(sent.gameRecord.baseScore + sent.gameRecord.levelRecords.Sum(l => l.score) - sent.gameRecord.loseScore));
            }
        }

        [Fact]
        public void AWonLevelAddsItsCoinsToTheBagAndOpensItsDifficultyLevel()
        {
            using (StandInServer server = Boot())
            {
                var scene = new Scene("BattleLevel");
                scene.Add<LevelBattleController>();
                UILevelBorad board = scene.Add<UILevelBorad>();
                UILevelSuccessResult success = scene.Add<UILevelSuccessResult>();
                scene.Add<UILevelBattle>();
                scene.Add<UIGameInfo>();
                scene.Build();
                EnterLevelBattleSys();
                ObjPlayer player = Singleton<GamePlayer>.Instance.PlayerObj;
                ParticleSystem.MainModule firework = success.m_fireworks[0].main;
                firework.duration = 0.1f;

                // level 1 won: the server hands its coins back into the bag
                GameSystem.EventMgr.TriggerEvent(new GameEvent(E_GameEvent.EvtEnterLevelBattle));
                Assert.True(EngineLoop.RunUntil(() => LevelBattleStateSys.Instance.CurStateID == BattleStateID.Playing, 300));
                Win(board);
                // the screen's only firework (made short) plays and is picked again: the frames (run aside, so that a frozen
                // frame fails the test) go on with the screen shown
                Task<bool> shown = Task.Run(() => EngineLoop.RunUntil(() => success.m_uiObj.activeSelf && player.FindItemInBag(1000001) != null, 600)
                    && !EngineLoop.RunUntil(() => !success.m_uiObj.activeSelf, 30));
                Assert.True(shown.Wait(TimeSpan.FromSeconds(30)), "the game froze");
                Assert.True(shown.Result);
                CSReqUpdateLevelRecord won = server.Requests.OfType<CSReqUpdateLevelRecord>().Single();
                Assert.Equal(0u, won.isLose);
                uint coins = won.Rewards.Single(r => r.ID == 1000001).Count;
                Assert.True(coins > 0);
                Assert.Equal((int)coins, player.FindItemInBag(1000001).Count);
                Assert.Equal(1, player.BattleObj.LevelBattleMilestone.BaseLevel);

                // the difficulty mode then plays its table's first level: level 1's board with 5 mines
                GameSystem.EventMgr.TriggerEvent(new GameEvent(E_GameEvent.EvtEnterDifficultyLevelBattle));
                Assert.True(EngineLoop.RunUntil(() => LevelBattleStateSys.Instance.CurStateID == BattleStateID.Playing, 300));
                UIElement2[] cells = board.m_elementGrid.GetComponentsInChildren<UIElement2>();
                Assert.Equal(4, cells.Count(e => e.IsEmpty()));
                Assert.Equal(5, cells.Count(e => e.isMine));
                Win(board);
                Assert.True(EngineLoop.RunUntil(() => server.Requests.OfType<CSReqUpdateLevelRecord>().Count() == 2, 600));
                CSReqUpdateLevelRecord hard = server.Requests.OfType<CSReqUpdateLevelRecord>().Last();
                Assert.Equal(GameType.GAME_DIFFICULTY, hard.gameType);
                Assert.Equal(0u, hard.isLose);
                Assert.True(EngineLoop.RunUntil(() => player.FindItemInBag(1000001).Count == coins + hard.Rewards.Single().Count, 300));
                Assert.Equal(1, player.BattleObj.DifficultyMilestone.BaseLevel);
            }
        }

        [Fact]
        public void EachDaysSignInAddsItsCoinsToTheBagOnceAndASecondOneThatDayIsRefused()
        {
            using (Boot())
            {
                // a day is the server's: its time comes with the reply to the connection's hello
                Assert.True(EngineLoop.RunUntil(() => Math.Abs((GameTime.Now - DateTime.Now).TotalMinutes) < 1, 300));
                Singleton<GameSaver>.Instance.Load();
                var tips = new List<string>();
                GameSystem.EventMgr.AddListener(GameEventDef.EVT_TipsMessage, evt => { tips.Add((string)evt.GetParam1()); return false; });
                var scene = new Scene("Sign");
                UISignActivity panel = scene.Add<UISignActivity>();
                SignCtrl sign = scene.Add<SignCtrl>();
                scene.Add<UICoins>().gameObject.tag = "Coins";
                scene.Build();
                EngineLoop.Step();
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SystemEventKind.SignUIShow));
                Assert.True(panel.m_uiObj.activeSelf);
                Assert.True(panel.m_receiveBtn.gameObject.activeSelf);

                // day 1 through the video ad: its 50 coins doubled
                Click(panel.m_AdBtn);
                Assert.True(EngineLoop.RunUntil(() => tips.Count == 1, 300));
                Assert.Equal("签到成功", tips[0]);
                ObjPlayer player = Singleton<GamePlayer>.Instance.PlayerObj;
                ObjSign record = player.Sign;
                Assert.Equal(1, record.SignedDay);
                Assert.False(record.CanSignToday);
                Assert.False(panel.m_btnGrid.gameObject.activeSelf);
                Assert.True(panel.GetSignItem(1).m_recived.gameObject.activeSelf);
                Assert.Equal(100, player.FindItemInBag(1000001).Count);

                sign.Sign(false);
                Assert.True(EngineLoop.RunUntil(() => tips.Count == 2, 300));
                Assert.Equal("今天已经签到过了", tips[1]);
                Assert.Equal(1, player.Sign.SignedDay);

                // a day later (the last sign-in moved back a day, on the server and in the save) day 2's 60 coins are added
                MinesWorld.LastSignTime -= 86400;
                record.LastSignTime -= 86400;
                Click(panel.m_return);
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SystemEventKind.SignUIShow));
                Assert.True(panel.m_btnGrid.gameObject.activeSelf);
                Click(panel.m_receiveBtn);
                Assert.True(EngineLoop.RunUntil(() => tips.Count == 3, 300));
                Assert.Equal(2, player.Sign.SignedDay);
                Assert.Equal(160, player.FindItemInBag(1000001).Count);
            }
        }


        [Fact]
        public void AnEndlessRunGrowsItsBoardAfterAWonLevelAndSavesItsRecordWhenLost_RankedAmongThePlayersRecords()
        {
            using (StandInServer server = Boot())
            {
                // two other players' records on the server: Ann above any score and quicker on level 1, Bo below both
                MinesWorld.Players.Add(Other("7", "Ann", 1000000, 0.5f));
                MinesWorld.Players.Add(Other("8", "Bo", 0, 1000f));
                var replies = new List<CSMsgResBody>();
                foreach (Type reply in new[] { typeof(CSResStartLevelGame), typeof(CSResSaveGameRecord) })
                    GameSystem.EventMgr.AddListener(CSProtoExtension.GetProtocolID(reply), evt => { replies.Add(((CSMsgResponse)evt.GetParam1()).Body); return false; });
                var scene = new Scene("Battle");
                MineBattleController ctrl = scene.Add<MineBattleController>();
                UIBorad board = scene.Add<UIBorad>();
                UIWatchAdTips adTips = scene.Add<UIWatchAdTips>();
                UIDoubleTime nextLevel = scene.Add<UIDoubleTime>();
                UIBattleDoubleCoins coins = scene.Add<UIBattleDoubleCoins>();
                UIFailedResult failed = scene.Add<UIFailedResult>();
                UILevelUsedTimeList times = scene.Add<UILevelUsedTimeList>();
                scene.Add<UIGameInfo>();
                scene.Build();
                GameRoot.SwitchToState(EGameStateType.MainHome);
                Assert.True(EngineLoop.RunUntil(() => BattleStateSys.Instance != null, 300));

                // the first level is the base board of the client constants: 8x8 with 10 mines
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SysGameEvent.EVENT_BATTLE_START_NORMAL));
                Assert.True(EngineLoop.RunUntil(() => BattleStateSys.Instance.CurStateID == BattleStateID.Playing, 300));
                UIElement[] cells = board.m_elementGrid.GetComponentsInChildren<UIElement>();
                Assert.Equal(64, cells.Length);
                Assert.Equal(10, cells.Count(e => e.isMine));
                // the level's start brings the players' times on it, quickest first
                Assert.True(EngineLoop.RunUntil(() => replies.Count == 1, 300));
                Assert.Equal(2u, replies[0].StartLevelGame.useTimeRankInfo.allPlayerCount);
                Assert.Equal(new[] { "7", "8" }, replies[0].StartLevelGame.useTimeRankInfo.levelUseTimeDatas.Select(t => t.playerID));
                foreach (UIElement e in cells.Where(e => !e.isMine))
                {
                    if (e.State == ElementState.Cover) Click(e);
                    EngineLoop.Run(2);
                }
                Assert.True(EngineLoop.RunUntil(() => nextLevel.m_uiObj.activeSelf, 600));
                Assert.True(EngineLoop.RunUntil(() => server.Requests.OfType<CSReqUpdateMilestone>().Any(), 300));
                Assert.Equal(1u, server.Requests.OfType<CSReqUpdateMilestone>().Single().level);

                // the next level is a column wider with two mines more; its mines take the three lives
                Click(nextLevel.m_nextLevel);
                Assert.True(EngineLoop.RunUntil(() => board.m_elementGrid.GetComponentsInChildren<UIElement>().Length == 72, 600));
                Assert.True(EngineLoop.RunUntil(() => BattleStateSys.Instance.CurStateID == BattleStateID.Playing, 300));
                cells = board.m_elementGrid.GetComponentsInChildren<UIElement>();
                Assert.Equal(12, cells.Count(e => e.isMine));
                Click(cells.First(e => !e.isMine));
                foreach (UIElement mine in cells.Where(e => e.isMine && e.State == ElementState.Cover).Take(3).ToArray())
                    Click(mine);
                Assert.Equal(BattleStateID.Failed, BattleStateSys.Instance.CurStateID);
                Click(adTips.m_cancelBtn);
                Assert.True(EngineLoop.RunUntil(() => coins.m_uiObj.activeSelf, 600));
                Click(coins.m_cancel);
                Assert.True(EngineLoop.RunUntil(() => failed.m_uiObj.activeSelf, 600));
                Assert.True(EngineLoop.RunUntil(() => server.Requests.OfType<CSReqSaveGameRecord>().Any(), 300));
                CSGameRecord saved = server.Requests.OfType<CSReqSaveGameRecord>().Single().gameRecord;
                Assert.Equal(1u, saved.baseLevel);
                Assert.Equal(2u, saved.levelRecords.Single().levelID);
                Assert.True(EngineLoop.RunUntil(() => replies.Any(r => r.SaveGameRecord != null), 300));
                Assert.Equal(2u, replies.Last(r => r.SaveGameRecord != null).SaveGameRecord.bestRecord.rank);

                // the used-time list: level 1, passed in the run's time until then, second of three behind Ann
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventDef.EVT_ON_LEVEL_USED_TIME_LIST_SHOWED));
                Assert.True(EngineLoop.RunUntil(() => times.m_grid.GetComponentsInChildren<UILevelUsedTimeItem>().Length == 1, 300));
                UILevelUsedTimeItem level1 = times.m_grid.GetComponentsInChildren<UILevelUsedTimeItem>().Single();
                Assert.Equal("第1关", level1.m_level.Text);
                Assert.Equal("Ann", level1.m_topPlayerName.Text);
                Assert.Equal("第2名", level1.m_myRank.Text);
                Assert.Equal(server.Requests.OfType<CSReqUpdateMilestone>().Single().levelUsedTime.ToString("F2") + "秒", level1.m_myUsedTime.Text);
            }
        }

        /// <summary>
        /// The objects of a scene: its components under one root, each inspector reference pointing at one of them
        /// when it is of their type, else at a new child object of its type (its own references set the same way; those
        /// hidden from the inspector are the code's to set);
        /// prefabs are inactive, as the code activates its copies.
        /// </summary>
        class Scene
        {
            readonly GameObject m_root;
            readonly Dictionary<Type, Component> m_objects = new Dictionary<Type, Component>();

            public Scene(string name)
            {
                m_root = new GameObject(name);
                m_root.SetActive(false);
            }

            public T Add<T>() where T : Component
            {
                var go = new GameObject(typeof(T).Name);
                go.transform.SetParent(m_root.transform, false);
                T c = go.AddComponent<T>();
                m_objects[typeof(T)] = c;
                return c;
            }

            public T Get<T>() where T : Component
            {
                return (T)m_objects[typeof(T)];
            }

            public void Build()
            {
                foreach (Component c in m_objects.Values.ToArray()) Wire(c, 4);
                m_root.SetActive(true);
            }

            const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            void Wire(Component c, int depth)
            {
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Fields))
                    {
                        if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false)) continue;
                        object value = f.GetValue(c);
                        Type ft = f.FieldType;
                        if (value != null && !(value is UnityEngine.Object o && !o)) continue;
                        Component shared;
                        if (ft == typeof(string)) f.SetValue(c, "");
                        else if (m_objects.TryGetValue(ft, out shared)) f.SetValue(c, shared);
                        else if (ft.IsArray && Referable(ft.GetElementType()) && depth > 0)
                        {
                            // a cell shows one of eight digits
                            Array a = Array.CreateInstance(ft.GetElementType(), f.Name == "m_mineCounts" ? 8 : 1);
                            for (int i = 0; i < a.Length; i++) a.SetValue(Child(c, f.Name + "[" + i + "]", ft.GetElementType(), depth - 1), i);
                            f.SetValue(c, a);
                        }
                        else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (Referable(ft) && depth > 0)
                        {
                            object child = Child(c, f.Name, ft, depth - 1);
                            f.SetValue(c, child);
                            if (f.Name.EndsWith("Prefab") && child is Component p && !(p is UIElement2 || p is UIElement)) p.gameObject.SetActive(false);
                        }
                    }
                }
                // what the objects' own components give them in the editor
                if (c is UIElement2 cellPrefab)
                {
                    cellPrefab.gameObject.AddComponent<UISprite>().width = 100;
                    cellPrefab.gameObject.AddComponent<BoxCollider>().enabled = false;
                }
                if (c is UIElement endlessCell)
                {
                    endlessCell.gameObject.AddComponent<UISprite>().width = 100;
                    endlessCell.gameObject.AddComponent<BoxCollider>().enabled = false;
                    endlessCell.m_createEffect.AddComponent<TweenScale>();
                }
                if (c is UIBorad endlessBoard) endlessBoard.m_mineScanLine.gameObject.AddComponent<TweenPosition>();
                if (c is UILevelBorad board) board.m_mineScanLine.gameObject.AddComponent<TweenPosition>();
                if (c is UICombo combo) combo.m_combo_shake.gameObject.AddComponent<TweenScale>();
                if (c is UILevelSuccessResult won) won.m_coinsTween = won.m_coinIcon.AddComponent<TweenScale>();
                if (c is FlyScore fly)
                {
                    fly.m_tween.eventReceiver = fly.gameObject;
                    fly.m_tween.callWhenFinished = "OnFinished";
                }
                if (c is UIWatchAdTips tips)
                {
                    tips.m_tweensObj.AddComponent<TweenPosition>().tweenGroup = (int)UITweenerGroup.Show;
                    tips.m_tweensObj.AddComponent<TweenPosition>().tweenGroup = (int)UITweenerGroup.Hide;
                }
            }

            static bool Referable(Type t)
            {
                return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
            }

            object Child(Component parent, string name, Type type, int depth)
            {
                var go = new GameObject(name);
                go.transform.SetParent(parent.transform, false);
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform)) return go.transform;
                Component c = go.GetComponent(type) ?? go.AddComponent(type);
                if (c != null && type.Assembly == typeof(LevelBattleController).Assembly) Wire(c, depth);
                return c;
            }
        }
    }
}
