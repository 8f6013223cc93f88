/*
 * Gives the RemObjects SDK server a new ComUseSentenceService object each time an instance is
 * requested.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
  [RemObjects.SDK.Activator]
  public class ComUseSentenceService_Activator : ServiceActivator
  {
    public override IROService CreateInstance()
    {
      return new ComUseSentenceService();
    }
  }
}
