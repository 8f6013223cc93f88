using RemObjects.SDK.Server;

/// <summary>
/// Base of the server's services that take no class factory of their own.
/// </summary>
public class ROServiceBase : Service
{
}
