/*
 * Contract for clickable objects that hold a strength and a decay Guid.
 */
using System;

namespace ixleLin.BlockSystem.Scripts.Interfaces
{
    public interface IObjectActions
    {
        float BlockStrength { get; set; }
        Guid DecayObject { get; set; }

        void LeftClick();
    }
}
