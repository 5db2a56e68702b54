using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using csproto;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The network login and the connection's framing, against a server on 127.0.0.1.</summary>
    public class NetworkTests
    {
        /// <summary>A new player registers, the account form is filled with the new account, the player logs in with it and
        /// clicks the listed server: the game connects to the server, logs in there and enters the game.</summary>
        [Fact]
        public void AnAccountLoginConnectsToTheServerAndItsReplyEntersTheGame()
        {
            using (var server = new StandInServer(0))
            {
                GameLogin.ServerPort = server.Port;
                StartTests.Boot(false).m_startState = EGameStateType.Root;
                EngineLoop.FrameSleepMilliseconds = 1;
                UIRegister register = PuzzleGame.Ui<UIRegister>();
                UIAccount account = PuzzleGame.Ui<UIAccount>();
                UIServerList list = PuzzleGame.Ui<UIServerList>(l =>
                {
                    l.m_zoneTab.m_tabPrefab = PuzzleGame.Template<UIServerListTab>();
                    l.m_serverListContent.m_serverItems.m_prefab = PuzzleGame.Template<UIServerListItem>();
                });
                EngineLoop.Step();

                // The login system's part (Root holds no login system): it starts the SDK, which answers on each update;
                // the game answers its initialisation with a guest login.
                GameLogin sdk = Singleton<GameLogin>.Instance;
                sdk.Start(Singleton<LoginBase>.Instance, Singleton<PayBase>.Instance);
                sdk.OnUpdate(0);
                sdk.OnUpdate(0);
                sdk.EnterGameFlag = false;

                register.m_accountInput.m_input.text = "ann";
                register.m_passwordInput.m_input.text = "pw";
                PuzzleGame.Click(register.m_registerBtn.m_button);
                sdk.OnUpdate(0);
                Assert.True(account.m_uiObj.activeSelf);
                Assert.Equal("ann", account.m_accountInput.m_input.text);
                Assert.Equal("pw", account.m_passwordInput.m_input.text);

                PuzzleGame.Click(account.m_loginBtn.m_button);
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EvtLogin.OpenServerList));
                UIServerListItem item = list.m_serverListContent.m_serverItems.m_grid.GetComponentInChildren<UIServerListItem>();
                PuzzleGame.Click(item.m_button.m_button);
                sdk.OnUpdate(0);
                Assert.True(EngineLoop.RunUntil(() => sdk.EnterGameFlag, 3000));

                CSReqAccountLogin request = server.Requests.OfType<CSReqAccountLogin>().Single();
                Assert.Equal("ann", request.U8Name);
                Assert.Equal((int)ConnectionStatus.ConnSuccess, request.ReConnection);
                Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.MainHome && GameSystem.MainHomeSys.SysEnabled, 100));
            }
        }

        /// <summary>The game changes server while its connect to the first still waits (each server's queue, of one, is
        /// full): the dropped connect, refused when the first server goes, is closed and leaves the state alone, and the
        /// callback hears only the second server's connect.</summary>
        [Fact]
        public void AConnectDroppedForAnotherServerLeavesTheOtherOnesResultAlone()
        {
            var first = new TcpListener(IPAddress.Loopback, 0);
            var second = new TcpListener(IPAddress.Loopback, 0);
            first.Start(0);
            second.Start(0);
            using (var filler1 = new TcpClient())
            using (var filler2 = new TcpClient())
            try
            {
                filler1.Connect((IPEndPoint)first.LocalEndpoint);
                filler2.Connect((IPEndPoint)second.LocalEndpoint);
                StartTests.Boot();
                EngineLoop.FrameSleepMilliseconds = 1;
                Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.Login, 100));
                var heard = new List<int>();
                GameSystem.NetSys.ConnectServer("127.0.0.1", ((IPEndPoint)first.LocalEndpoint).Port, status => heard.Add(status));
                GameSystem.NetSys.ConnectServer("127.0.0.1", ((IPEndPoint)second.LocalEndpoint).Port, status => heard.Add(status));

                // the first connect's next try, a second on, is refused; then the second server takes the game's connect
                first.Stop();
                var watch = System.Diagnostics.Stopwatch.StartNew();
                EngineLoop.RunUntil(() => heard.Count > 0 || watch.ElapsedMilliseconds > 1500, 100000);
                second.AcceptTcpClient();
                Assert.True(EngineLoop.RunUntil(() => heard.Count > 0, 10000));
                Assert.Equal(new[] { (int)ConnectionStatus.ConnSuccess }, heard);
                Assert.True(GameSystem.NetSys.Connection.IsConnected());
            }
            finally
            {
                first.Stop();
                second.Stop();
            }
        }

        /// <summary>A frame of the game's format: the 12-byte head, then the ciphered body.</summary>
        static byte[] Frame(int cmdId, CSMsgResBody body)
        {
            var ms = new MemoryStream();
            Serializer.Serialize(ms, body);
            return Frame(cmdId, ms.ToArray());
        }

        static byte[] Frame(int cmdId, byte[] bytes)
        {
            NetThread.Cipher(ref bytes, "This is a key");
            var frame = new MemoryStream();
            var writer = new BinaryWriter(frame);
            writer.Write((uint)bytes.Length);
            writer.Write(cmdId);
            writer.Write(0u);
            writer.Write(bytes);
            return frame.ToArray();
        }

        [Fact]
        public void AFrameSplitAcrossReadsIsRaisedWholeAndAnUnknownCommandOrABadBodyIsPassedOver()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                StartTests.Boot();
                EngineLoop.FrameSleepMilliseconds = 1;
                Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.Login, 100));
                var heard = new List<uint>();
                GameSystem.EventMgr.AddListener(typeof(CSResHello).GetProtocolID(), evt =>
                {
                    heard.Add(((CSMsgResponse)evt.GetParam1()).Body.Hello.SvrTime);
                    return true;
                });
                GameSystem.NetSys.ConnectServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, status => { });
                NetworkStream client = listener.AcceptTcpClient().GetStream();
                Assert.True(EngineLoop.RunUntil(() => GameSystem.NetSys.Connection.IsConnected(), 300));

                int hello = typeof(CSResHello).GetProtocolID();
                byte[] first = Frame(hello, new CSMsgResBody { Hello = new CSResHello { SvrTime = 1 } });
                client.Write(first, 0, 7);
                EngineLoop.Run(20);
                Assert.Empty(heard);
                client.Write(first, 7, first.Length - 7);
                Assert.True(EngineLoop.RunUntil(() => heard.Count == 1, 300));

                byte[] unknown = Frame(999999, new CSMsgResBody { Hello = new CSResHello { SvrTime = 2 } });
                byte[] second = Frame(hello, new CSMsgResBody { Hello = new CSResHello { SvrTime = 3 } });
                // a body that fails to decode (field number 0) is dropped, and the replies after it are raised
                byte[] bad = Frame(hello, new byte[] { 0, 0 });
                client.Write(unknown, 0, unknown.Length);
                client.Write(bad, 0, bad.Length);
                client.Write(second, 0, second.Length);
                Assert.True(EngineLoop.RunUntil(() => heard.Count == 2, 300));
                Assert.Equal(new uint[] { 1, 3 }, heard);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
