/*
 * Contract for objects randomized fully or visually that report whether they are locked.
 */
namespace ixleLin.Common.Interfaces
{
    public interface IRandomizer
    {
        bool IsLocked { get; }
        void Randomize();
        void RandomizeVisual();
    }
}
