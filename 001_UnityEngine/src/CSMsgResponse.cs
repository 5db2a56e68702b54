/*
 * Pairs a header with a response body; both start null.
 */
using csproto;

public class CSMsgResponse
{
    public CSMsgHead Head;
    public CSMsgResBody Body;
}
