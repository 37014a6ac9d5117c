/*
 * Serializable integer range that yields random values within its bounds.
 */
using System;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.DataObjects
{
    [Serializable]
    public class MinMax
    {
        public int Maximum;
        public int Minimum;

        public MinMax(int min, int max)
        {
            Minimum = min;
            Maximum = max;
        }

        /// <summary>
        /// Unity's integer Range excludes the upper bound, so (1, 4) yields 1, 2 or 3.
        /// </summary>
        public int RandomValue => UnityEngine.Random.Range(Minimum, Maximum);
    }
}
