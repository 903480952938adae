/*
 * Runs a caller's action when a form's component container is disposed. Connect creates the
 * container if the caller's reference is null and stores the action in a MyDisposable. It then
 * adds a Component to the container, and that Component's Dispose override calls back into
 * OnDispose.
 */
using System;
using System.ComponentModel;

namespace NorvoFen.ImageEditing.UIFull.Helper;

#nullable disable
internal sealed class FormDisposeHandlerController
{
    public delegate void ActionDelegate();

    public class MyDisposable : IDisposable
    {
        private FormDisposeHandlerController.ActionDelegate h;

        public MyDisposable(FormDisposeHandlerController.ActionDelegate owner)
        {
            this.h = owner;
        }

        public void Dispose()
        {
            // With a null action, disposing does nothing.
            if (this.h == null)
                return;
            this.h();
        }
    }

    private FormDisposeHandlerController.MyDisposable _myDisposable;

    /// <summary>
    /// The container is passed by ref so that a newly created container is written back to the
    /// caller's field.
    /// </summary>
    public void Connect(ref IContainer components, ActionDelegate action)
    {
        if (components == null)
            components = new Container();
        this._myDisposable = new FormDisposeHandlerController.MyDisposable(action);
        components.Add(new FormDisposeHandlerController.Disposer(new Action<bool>(this.OnDispose)));
    }

    private void OnDispose(bool disposing)
    {
        this._myDisposable?.Dispose();
    }

    private sealed class Disposer : System.ComponentModel.Component
    {
        private readonly System.Action<bool> _dispose;

        internal Disposer(System.Action<bool> disposeCallback)
        {
            _dispose = disposeCallback;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The base component is disposed first, then the callback runs; OnDispose ignores the
            // disposing flag.
            _dispose(disposing);
        }
    }
}
