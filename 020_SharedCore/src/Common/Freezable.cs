using System;

namespace Shared.Core.Common
{
    /// <summary>
    /// An object whose properties can no longer be changed once it is frozen.
    /// </summary>
    public abstract class Freezable
    {
        public bool IsFrozen { get; private set; }

        /// <summary>
        /// Freezes the object; later changes throw an InvalidOperationException.
        /// </summary>
        public virtual void Freeze()
        {
            IsFrozen = true;
        }

        /// <summary>
        /// Sets the field, or throws an InvalidOperationException if the owner is frozen.
        /// </summary>
        protected static void Freeze<T>(Freezable owner, ref T field, T value)
        {
            if (owner.IsFrozen)
                throw new InvalidOperationException(owner.GetType().Name + " is frozen and can no longer be changed.");
            field = value;
        }
    }
}
