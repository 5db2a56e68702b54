/*
 * Pairs a header, created up front, with a request body.
 */
using csproto;
using ProtoBuf;

public class CSMsgRequest
{
    public CSMsgHead Head           = new CSMsgHead();
    public CSMsgReqBody Body;
}
