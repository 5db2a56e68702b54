/*
 * Checks the protocol envelopes by round-tripping them through protobuf-net: a login request and a
 * reply body that carries both a hello and a login part come back with their values, and the
 * request envelope and the login reply type give the command ids the test expects.
 */
using System.IO;
using csproto;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        static T WireTrip<T>(T body)
        {
            var ms = new MemoryStream();
            Serializer.Serialize(ms, body);
            // Serialize leaves the stream at its end, so it is rewound before Deserialize reads it
            // back into a new T.
            ms.Position = 0;
            return Serializer.Deserialize<T>(ms);
        }

        [Fact]
        public void LoginRequestAndHelloAndLoginRepliesCrossTheWireInTheirEnvelopes()
        {
            var req = new CSMsgReqBody();
            // Construct is handed the request type and is expected to fill AccLogin, which the
            // next lines set; its return value is checked in the other test.
            req.Construct(typeof(CSReqAccountLogin));
            req.AccLogin.ProtocolVersion = 10000;
            req.AccLogin.U8Name = "guest";
            req.AccLogin.ReConnection = 1;
            var login = WireTrip(req).AccLogin;
            Assert.Equal(10000u, login.ProtocolVersion);
            Assert.Equal("guest", login.U8Name);
            Assert.Equal(1, login.ReConnection);

            // Both parts are set on one body, and each is expected to come back in its own field.
            var res = WireTrip(new CSMsgResBody
            {
                Hello = new CSResHello { SvrTime = 1700000000 },
                AccLogin = new CSResAccountLogin { Result = 0, Player = new CSGamePlayerInfo { id = 42, name = "guest" } },
            });
            Assert.Equal(1700000000u, res.Hello.SvrTime);
            Assert.Equal(42u, res.AccLogin.Player.id);
        }

        [Fact]
        public void RequestGetsItsEnvelopeTagAndReplyTypeItsCommandId()
        {
            Assert.Equal(10003, new CSMsgReqBody().Construct(typeof(CSReqAccountLogin)));
            Assert.Equal(10004, typeof(CSResAccountLogin).GetProtocolID());
        }
    }
}
