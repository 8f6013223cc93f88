/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace MinoLix.EntityClass.EntityTordeDexWorkFlow
{
    public class EntityTordeDexWorkFlow
    {
        public EntityTordeDexWorkFlow()
        {
        }
    }
}
