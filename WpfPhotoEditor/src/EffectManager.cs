/*
 * Finds each exported, non-abstract type in its own assembly that implements IEffect, creates one
 * instance of each with no constructor arguments, and keeps them in a list ordered by display
 * name. BuildEffectList fills that list, and EffectList hands out the same list object. Each call
 * appends new instances.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Telranix.PhotoEffectLibrary.Base ;

namespace WpfPhotoEditor 
{
    class EffectManager
    {
        private List<IEffect> _effectList;

        public List<IEffect> EffectList { get { return _effectList; } }

        public EffectManager()
        {
            _effectList = new List<IEffect>();
        }

        public void BuildEffectList()
        {
            Assembly effAssembly = Assembly.GetAssembly(typeof(EffectManager));
            foreach (Type effType in effAssembly.GetExportedTypes())
            {
                if (!effType.IsAbstract && typeof(IEffect).IsAssignableFrom(effType))
                {
                    IEffect effect = (IEffect)Activator.CreateInstance(effType, BindingFlags.Default,
                                                                        null, null, null);
                    if (effect != null)
                    {
                        _effectList.Add(effect);
                    }
                }
            }
              // this is used to sort effects by their name
            Comparison<IEffect> compare = delegate(IEffect item1, IEffect item2)
                                           {
                                               // string.CompareTo compares using the current
                                               // culture, so the ordering can vary with locale.
                                               return item1.DisplayName.CompareTo(item2.DisplayName);
                                           };

            _effectList.Sort(compare);
        }
    }
}
