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
        [Fact]
        public void AnAccountLoginConnectsToTheServerAndItsReplyEntersTheGame()
        {
            using (var server = new StandInServer(0))
            {
                GameLogin.ServerPort = server.Port;
                StartTests.Boot(false).m_startState = EGameStateType.Root;
                EngineLoop.FrameSleepMilliseconds = 1;
                EngineLoop.Step();

                // The SDK's answers to an account login and to the choice of its server.
                Singleton<GameLogin>.Instance.EnterGameFlag = false;
                LoginBase login = Singleton<LoginBase>.Instance;
                login.LoginSuccess(new LoginParams { UserName = "ann", Token = "t", U8ID = "ann", SDKUserID = "ann", SDKUserName = "ann" });
                login.ServerConfigSuccess(Singleton<GameLogin>.Instance.GetZones()[0], Singleton<GameLogin>.Instance.GetServerWithId(1));
                Assert.True(EngineLoop.RunUntil(() => Singleton<GameLogin>.Instance.EnterGameFlag, 3000));

                CSReqAccountLogin request = server.Requests.OfType<CSReqAccountLogin>().Single();
                Assert.Equal("ann", request.U8Name);
                Assert.Equal((int)ConnectionStatus.ConnSuccess, request.ReConnection);
                Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.MainHome && GameSystem.MainHomeSys.SysEnabled, 100));
            }
        }

        /// <summary>A frame of the game's format: the 12-byte head, then the ciphered body.</summary>
        static byte[] Frame(int cmdId, CSMsgResBody body)
        {
            var ms = new MemoryStream();
            Serializer.Serialize(ms, body);
            byte[] bytes = ms.ToArray();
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
        public void AFrameSplitAcrossReadsIsRaisedWholeAndAnUnknownCommandIsPassedOver()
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
                client.Write(unknown, 0, unknown.Length);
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
