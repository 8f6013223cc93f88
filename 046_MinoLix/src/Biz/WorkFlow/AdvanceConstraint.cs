/*
 * Declares an internal workflow class that has no members at all.
 */
namespace MinoLix.Biz.WorkFlow 
{
    class AdvanceConstraint
    {
    }
}
