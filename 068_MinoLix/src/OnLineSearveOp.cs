/*
 * Both methods return false with empty output strings and do no other work.
 */
using NLog;
using MinoLix.Util.Xml;

public class OnLineSearveOp
{
    public OnLineSearveOp()
    {

    }

    public bool GetOnLineEmployee(out string DataXml, out string ErrMsg)
    {
        ErrMsg = "";
        DataXml = "";
        return false;

    }

    public bool DeleteOnLineEmployee(string userId, out string ErrMsg)
    {
        ErrMsg = "";
        return false;

    }
}
