/*
 * Wraps System.Net.HttpListener so that a Unity coroutine can wait for incoming requests.
 * Configuration properties and StartServer/StopServer pass through to the listener after
 * CheckDisposed, which throws once Dispose has set it to null. GetContextAsync begins an
 * asynchronous accept. The coroutine from GetContextAwaitable then polls receivedContext each
 * frame until the OnEndContext callback sets it, after which the caller reads Context or Error.
 * StartServer has to be called before GetContextAsync, since HttpListener rejects BeginGetContext
 * while not started.
 */
using System;
using System.Collections;
using System.Net;
using Telravel.Unity.Core;
using UnityEngine;

namespace Telravel.Unity.Http
{
    public class HttpServer : RelayMonoBehavior, IDisposable
    {
        /// <summary>
        /// Native error code (ERROR_OPERATION_ABORTED) carried by HttpListenerException when a
        /// pending BeginGetContext is cancelled by Abort or Close; such failures are not reported
        /// through Error.
        /// </summary>
        private const int OperationAbortedErrorCode = 995;

        /// <summary>
        /// locked is true from BeginGetContext until OnEndContext finishes; receivedContext is the
        /// flag the waiting coroutine polls, and it is set from the listener's callback, which runs
        /// on a different thread from the coroutine.
        /// </summary>
        private bool locked;
        private bool receivedContext;

        private HttpListener listener = new HttpListener();

        public HttpServer(MonoBehaviour monoBehavior)
            : base(monoBehavior)
        {
        }

        /// <summary>
        /// Abort makes a pending BeginGetContext complete with the aborted error that OnEndContext
        /// ignores; setting listener to null makes later members throw through CheckDisposed, and a
        /// second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (listener != null)
            {
                listener.Abort();
                listener.Close();
                listener = null;
            }
        }

        private void CheckDisposed()
        {
            if (listener == null) throw new ObjectDisposedException("HttpListenerEx");
        }

        public AuthenticationSchemes AuthenticationSchemes
        {
            get
            {
                CheckDisposed();
                return listener.AuthenticationSchemes;
            }
            set
            {
                CheckDisposed();
                listener.AuthenticationSchemes = value;
            }
        }

        public AuthenticationSchemeSelector AuthenticationSchemeSelectorDelegate
        {
            get
            {
                CheckDisposed();
                return listener.AuthenticationSchemeSelectorDelegate;
            }
            set
            {
                CheckDisposed();
                listener.AuthenticationSchemeSelectorDelegate = value;
            }
        }

        public bool IgnoreWriteExceptions
        {
            get
            {
                CheckDisposed();
                return listener.IgnoreWriteExceptions;
            }
            set
            {
                CheckDisposed();
                listener.IgnoreWriteExceptions = value;
            }
        }

        public bool IsListening
        {
            get
            {
                CheckDisposed();
                return listener.IsListening;
            }
        }

        /// <summary>
        /// Static and independent of any instance, so it works even after Dispose.
        /// </summary>
        public static bool IsSupported { get { return HttpListener.IsSupported; } }

        public HttpListenerPrefixCollection Prefixes
        {
            get
            {
                CheckDisposed();
                return listener.Prefixes;
            }
        }

        public string Realm
        {
            get
            {
                CheckDisposed();
                return listener.Realm;
            }
            set
            {
                CheckDisposed();
                listener.Realm = value;
            }
        }

        public bool UnsafeConnectionNtlmAuthentication
        {
            get
            {
                CheckDisposed();
                return listener.UnsafeConnectionNtlmAuthentication;
            }
            set
            {
                CheckDisposed();
                listener.UnsafeConnectionNtlmAuthentication = value;
            }
        }

        public void StartServer()
        {
            CheckDisposed();
            listener.Start();
        }

        public void StopServer()
        {
            CheckDisposed();
            listener.Stop();
        }

        public HttpListenerContext Context { get; private set; }
        public Exception Error { get; private set; }

        public Coroutine GetContextAsync()
        {
            // While an accept is pending, a second call returns null instead of a Coroutine;
            // yielding on that null only waits one frame, not for the request.
            if (locked) return null;
            locked = true;

            // Results are reset before BeginGetContext because the callback may run on another
            // thread before this method returns.
            receivedContext = false;
            Context = null;
            Error = null;

            listener.BeginGetContext(OnEndContext, null);

            return Run(GetContextAwaitable());
        }

        private IEnumerator GetContextAwaitable()
        {
            while (receivedContext == false)
            {
                // Yielding a plain YieldInstruction resumes on the next frame, so the flag is
                // checked once per frame.
                yield return new YieldInstruction();
            }
        }

        private void OnEndContext(IAsyncResult ar)
        {
            try
            {
                // After Dispose this throws ObjectDisposedException, which is not an
                // HttpListenerException and therefore ends up in Error.
                CheckDisposed();

                Context = listener.EndGetContext(ar);
            }
            catch (Exception ex)
            {
                var ex2 = ex as HttpListenerException;
                // An HttpListenerException with the aborted code leaves both Context and Error
                // null; any other exception becomes Error.
                if (ex2 == null || ex2.NativeErrorCode != OperationAbortedErrorCode)
                {
                    Error = ex;
                }
            }
            finally
            {
                // Runs on every path: the lock is released before receivedContext wakes the
                // coroutine, so a caller resuming can immediately start another accept.
                locked = false;
                receivedContext = true;
            }
        }
    }
}
