/*
 * Gives the RemObjects server EmpRemService objects, building a new one on every CreateInstance
 * call.
 */
using System;
using RemObjects.SDK.Server;
using MinoLix.Rem.Employee;
using RemObjects.SDK;

namespace MinoLix.Rem.Employee
{
    [Activator()]
    public class EmpRemService_Activator : ServiceActivator
    {

        public override IROService CreateInstance()
        {
            return new EmpRemService() as IROService; // NOT USING SINGLETON
        }


    }

}
