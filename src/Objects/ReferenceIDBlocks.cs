using System;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Objects
{
    /// <summary>
    /// An object known to the ItemHolder by its id
    /// </summary>
    public class ReferenceIDBlocks : MonoBehaviour
    {
        protected Guid _id;
    }
}
