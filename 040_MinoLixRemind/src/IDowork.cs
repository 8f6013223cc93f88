/*
 * Contract for work objects RemindEngine obtains per rule and runs asynchronously.
 */
using System.Data;

namespace MinoLix.Remind
{
    public interface IDowork
    {
        void Work(int funcId, DataRow row);
    }
}
