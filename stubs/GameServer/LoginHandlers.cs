// The stand-in server's answers to the login and the heartbeat.
using System;
using csproto;

public partial class Handlers
{
    static CSResAccountLogin Handle(CSReqAccountLogin req)
    {
        return new CSResAccountLogin
        {
            Result = (uint)Result.SUCCESS,
            Player = new CSGamePlayerInfo { name = req.U8Name },
        };
    }

    static CSResHello Handle(CSReqHello req)
    {
        return new CSResHello { SvrTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
    }
}
