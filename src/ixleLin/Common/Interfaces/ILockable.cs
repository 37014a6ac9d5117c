/*
 * Contract for objects that can be locked through SetLock.
 */
namespace ixleLin.Common.Interfaces
{
    public interface ILockable
    {
        void SetLock();
    }
}
