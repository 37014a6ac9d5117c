/*
 * Door that flips an Animator bool named Open on each left click, starting closed.
 */
using ixleLin.BlockSystem.Scripts.Interfaces;
using System;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Objects
{
    /// <summary>
    /// Door that opens and closes when clicked
    /// </summary>
    public class Door : MonoBehaviour, IObjectActions
    {
        private Animator _animator;
        private bool _open;

        public float BlockStrength { get; set; }

        public Guid DecayObject { get; set; }

        public void LeftClick()
        {
            _open = !_open;
            _animator.SetBool("Open", _open);
        }

        public void Start()
        {
            // LeftClick uses this cached Animator, so it needs Start to have run.
            _animator = GetComponent<Animator>();
            BlockStrength = 1;
        }
    }
}
