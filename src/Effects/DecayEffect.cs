/*
 * Shows a staged decay visual for a damaged object that recovers over time. Clip lowers the decay
 * value by the hit divided by DecayObjectModifier and reports when it drops below zero. Each
 * Update raises the value by 0.005 and swaps the active child effect; once it is back at 1, the
 * effect unregisters from ItemHolder and destroys itself.
 */
using ixleLin.BlockSystem.Scripts.Objects;
using ixleLin.BlockSystem.Scripts.System;
using System.Collections.Generic;
using UnityEngine;

namespace ixleLin.BlockSystem.Scripts.Effects
{
    public class DecayEffect : ReferenceIDBlocks
    {
        private int _currentStage;
        public List<GameObject> Effects = new List<GameObject>();

        private float _decayEffect = 1;

        public float DecayObjectModifier { get; set; }

        public bool Clip(float value)
        {
            _decayEffect -= value / DecayObjectModifier;
            return _decayEffect < 0;
        }

        public void RemoveEffect()
        {
            ItemHolder.Instance.RemoveItem(_id);
            DestroyImmediate(gameObject);
        }

        public void Start()
        {
            _id = ItemHolder.Instance.Register(gameObject);
            SetEffect();
        }

        public void Update()
        {
            // The value starts at 1, so Clip must lower it before the first Update, or the effect
            // is removed at once.
            if (_decayEffect >= 1)
            {
                RemoveEffect();
                return;
            }

            _decayEffect += 0.005f;
            SetEffect();
        }

        private void SetEffect()
        {
            // Gives five stages from the value, e.g. 0.45 gives stage 2; stage 5 at full value
            // shows nothing when the list has five or fewer entries.
            var stage = (int)(_decayEffect * 5);
            if (_currentStage == stage)
            {
                return;
            }

            _currentStage = stage;

            //Deactivate effects
            for (var index = 0; index < Effects.Count; index++)
            {
                Effects[index].SetActive(false);
            }

            if (stage < Effects.Count)
            {
                Effects[stage].SetActive(true);
            }
        }
    }
}
