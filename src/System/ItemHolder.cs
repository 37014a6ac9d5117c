/*
 * A single process-wide map from GUIDs to GameObjects: Register stores an object under a fresh id
 * and returns it, and RemoveItem drops an entry by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.System
{
    /// <summary>
    /// Live objects by id
    /// </summary>
    public class ItemHolder : Dictionary<Guid, GameObject>
    {
        public static ItemHolder Instance { get; } = new ItemHolder();

        public Guid Register(GameObject item)
        {
            var id = Guid.NewGuid();
            // Registering the same object twice gives it two separate ids.
            Add(id, item);
            return id;
        }

        public void RemoveItem(Guid id)
        {
            // An unknown id is ignored, because Dictionary.Remove just returns false.
            Remove(id);
        }
    }
}
