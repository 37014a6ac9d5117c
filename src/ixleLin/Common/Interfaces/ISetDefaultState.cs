/*
 * Contract for objects that can be returned to their default state.
 */
namespace ixleLin.Common.Interfaces
{
    public interface ISetDefaultState
    {
        void SetDefaultState();
    }
}
