/*
 * Declares an empty class in the workflow entity namespace.
 */
namespace MinoLix.EntityClass.EntityWorkFlow
{
    public class EntityWorkFlow
    {

    }

}
