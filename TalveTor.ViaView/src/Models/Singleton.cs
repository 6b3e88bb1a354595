/*
 * Keeps one lazily created instance per type T in a static concurrent dictionary. Value types get
 * their default value, and reference types get a new T().
 */
namespace TalveTor.ViaView.Models
{
    using System;
    using System.Collections.Concurrent;

    public static class Singleton<T> where T : new()
    {
        #region "Class Variables"

        private static ConcurrentDictionary<Type, T> _instances = new ConcurrentDictionary<Type, T>();

        #endregion

        #region "Static Properties"

        public static T Instance
        {
            get
            {
                return _instances.GetOrAdd(typeof(T), t => default(T) != null ? default(T) : new T());
            }
        }

        #endregion
    }
}
