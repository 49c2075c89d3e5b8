/*
 * Wraps an IDisposable or a dispose callback in a Component, so that either one runs when the
 * component is disposed, for example from a container's Dispose.
 */
using System;
using System.ComponentModel;

namespace Shared.UI.Forms
{
    public class Disposer : Component
    {
        #region Fields (2) 

        private readonly Action<bool> _dispose;
        private IDisposable _disposable;

        #endregion Fields 

        #region Constructors (2) 

        public Disposer(IDisposable disposable)
        {
            _disposable = disposable;
        }

        public Disposer(Action<bool> disposeCallback)
        {
            _dispose = disposeCallback;
        }

        #endregion Constructors 

        #region Methods (1) 

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Base disposal runs first, then the callback receives the same disposing flag, and
            // the wrapped object is disposed at most once because its field is cleared.
            if (_dispose != null)
                _dispose(disposing);
            if (_disposable != null)
            {
                _disposable.Dispose();
                _disposable = null;
            }
        }

        #endregion Methods
    }
}
