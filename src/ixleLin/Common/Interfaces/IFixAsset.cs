/*
 * Contract for objects that expose one parameterless Fix action.
 */
namespace ixleLin.Common.Interfaces
{
    public interface IFixAsset
    {
        void Fix();
    }
}
