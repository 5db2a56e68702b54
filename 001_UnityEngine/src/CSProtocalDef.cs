/// <summary>
/// A command id of the protocol: the envelope tag of a request (CSMsgReqBody.Construct).
/// </summary>
public enum CSProtocalDef
{
}
