/*
 * Declares a Remotable enum with two values, CONTINUE as 0 and AFRESH as 1.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK;

namespace MinoLix.BussinessCooperation.Server
{
    [Remotable]
    public enum ContinueOrAfresh
    {
        CONTINUE,  //继续投标
        AFRESH,    //重新投标
    }
    
}
