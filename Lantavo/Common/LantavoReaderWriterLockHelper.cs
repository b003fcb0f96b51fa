/*
 * Wraps a ReaderWriterLockSlim so that a lock mode is entered once and left through Dispose, which
 * suits using blocks. CreateEnteredLockWrapper builds a wrapper and enters its mode. Downgrade and
 * Upgrade move an upgradeable hold to read or write, and Dispose exits whatever Mode is current at
 * that moment. The holder either creates and owns the lock or borrows one, and hands out entered
 * wrappers until it is disposed. Enter and Exit map a mode value to the matching lock call and
 * rethrow the lock's exceptions with the mode in the message.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Mode records the mode that Dispose will exit, so it has to match what the calling thread
    /// actually holds.
    /// </summary>
    public class LantavoReaderWriterLockSlimBasicWrapper : IDisposable
    {
        public LantavoReaderWriterLockSlimMode Mode
        {
            get;
            private set;
        }

        /// <summary>
        /// Protected, so outside code gets an entered base wrapper only through
        /// CreateEnteredLockWrapper; the constructor itself enters nothing.
        /// </summary>
        protected LantavoReaderWriterLockSlimBasicWrapper(ReaderWriterLockSlim slimReaderWriterLock, LantavoReaderWriterLockSlimMode mode)
        {
            _slimReaderWriterLock = slimReaderWriterLock ?? throw new ArgumentNullException("slimReaderWriterLock");
            Mode = mode;
        }

        /// <summary>
        /// If EnterMode throws, the half made wrapper holds no lock and is dropped; a wrapper that
        /// did get in is handed to the caller, who then owns it.
        /// </summary>
        public static LantavoReaderWriterLockSlimBasicWrapper CreateEnteredLockWrapper(ReaderWriterLockSlim slimReaderWriterLock, LantavoReaderWriterLockSlimMode mode)
        {
            LantavoReaderWriterLockSlimBasicWrapper result = null;
            LantavoReaderWriterLockSlimBasicWrapper wrapper = null;
            try
            {
                wrapper = new LantavoReaderWriterLockSlimBasicWrapper(slimReaderWriterLock, mode);
                wrapper.EnterMode();
                // Clearing the local hands ownership to result, so the finally block below leaves
                // a wrapper that did enter untouched.
                result = wrapper;
                wrapper = null;
            }
            finally
            {
                // The wrapper holds no lock here, so it is only marked disposed: exiting would
                // throw SynchronizationLockException and hide the exception of EnterMode.
                if (wrapper != null)
                {
                    wrapper._disposed = true;
                }
            }
            return result;
        }

        public void Downgrade()
        {
            if (Mode != LantavoReaderWriterLockSlimMode.Upgradeable)
            {
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat("The old mode is '{0}' but must be '{1}'.", Mode, LantavoReaderWriterLockSlimMode.Upgradeable));
            }

            // The read lock is taken while the upgradeable hold is still in place, so at no moment
            // does the thread hold nothing and let a writer slip in.
            Enter(LantavoReaderWriterLockSlimMode.Read);
            Exit(Mode);

            // Mode changes only after both calls succeed; if Enter throws, Mode stays Upgradeable
            // and Dispose still exits the upgradeable hold.
            Mode = LantavoReaderWriterLockSlimMode.Read;
        }
        public void Upgrade()
        {
            if (Mode != LantavoReaderWriterLockSlimMode.Upgradeable)
            {
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat("The old mode is '{0}' but must be '{1}'.", Mode, LantavoReaderWriterLockSlimMode.Upgradeable));
            }

            // Same order as Downgrade: enter write while still upgradeable, then exit the
            // upgradeable hold and record Write, so that Dispose exits the write lock.
            Enter(LantavoReaderWriterLockSlimMode.Write);
            Exit(Mode);

            Mode = LantavoReaderWriterLockSlimMode.Write;
        }


        /// <summary>
        /// Exits the lock only on the first call and only when disposing is true; later calls do
        /// nothing, so a double Dispose never exits twice.
        /// </summary>
        protected virtual void Dispose(bool disposing) //NOTE Assuming that there is no finalizer, because what would you do if the wrapper is not disposed properly. (Violation could be an AbandonedMutexException.)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    ExitMode();
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); //NOTE silent code analysis
        }

        protected void EnterMode()
        {
            Enter(Mode);
        }

        protected void ExitMode()
        {
            Exit(Mode);
        }

        private void Enter(LantavoReaderWriterLockSlimMode mode)
        {
            try
            {
#pragma warning disable CA1510 // Use ArgumentNullException throw helper
                switch (mode)
                {
                    case LantavoReaderWriterLockSlimMode.Read:
                        _slimReaderWriterLock.EnterReadLock();
                        break;
                    case LantavoReaderWriterLockSlimMode.Upgradeable:
                        _slimReaderWriterLock.EnterUpgradeableReadLock();
                        break;
                    case LantavoReaderWriterLockSlimMode.Write:
                        _slimReaderWriterLock.EnterWriteLock();
                        break;

                    default:
                        // An unknown mode is traced rather than thrown, so Enter returns without
                        // the thread holding anything.
                        LantavoTracer.TraceThisCannotHappen("Cannot enter {1} in illegal mode '{0}'.", mode, _slimReaderWriterLock.GetType().Name);
                        break;
                }
#pragma warning restore CA1510 // Use ArgumentNullException throw helper
            }
            catch(LockRecursionException ex)
            {
                // Rethrown with the same type, so handlers catching LockRecursionException still
                // match, with the mode added to the message; a NoRecursion lock raises this when
                // the same thread enters again.
                throw new LockRecursionException(LantavoNewToolsPortable.ExceptionFormat("{1} for mode '{0}'. (See inner exception.)", mode, ex.GetType().Name), ex);
            }
            catch (ObjectDisposedException ex)
            {
                // Turned into InvalidOperationException, so ObjectDisposedException from the lock
                // never reaches callers of Enter.
                throw new InvalidOperationException("The wrapped ReaderWriterLockSlim has already been disposed when entering the lock.", ex);
            }
        }

        private void Exit(LantavoReaderWriterLockSlimMode mode)
        {
            try
            {
#pragma warning disable CA1510 // Use ArgumentNullException throw helper
                switch (mode)
                {
                    case LantavoReaderWriterLockSlimMode.Read:
                        _slimReaderWriterLock.ExitReadLock();
                        break;
                    case LantavoReaderWriterLockSlimMode.Upgradeable:
                        _slimReaderWriterLock.ExitUpgradeableReadLock();
                        break;
                    case LantavoReaderWriterLockSlimMode.Write:
                        _slimReaderWriterLock.ExitWriteLock();
                        break;

                    default:
                        LantavoTracer.TraceThisCannotHappen("Cannot exit {1} from illegal mode '{0}'.", mode, _slimReaderWriterLock.GetType().Name);
                        break;
                }
#pragma warning restore CA1510 // Use ArgumentNullException throw helper
            }
            catch (SynchronizationLockException ex)
            {
                // The lock raises this when the thread does not hold the mode being exited; the
                // type is kept and the mode is added to the message.
                throw new SynchronizationLockException(LantavoNewToolsPortable.ExceptionFormat("{1} for mode '{0}'. (See inner exception.)", mode, ex.GetType().Name), ex);
            }
        }

        readonly ReaderWriterLockSlim _slimReaderWriterLock;
        bool _disposed;
    }

    /// <summary>
    /// Only a lock created by one of its own constructors is disposed with the holder; a lock
    /// passed in remains the caller's to dispose.
    /// </summary>
    public class LantavoReaderWriterLockSlimHolder : IDisposable
    {
        public LantavoReaderWriterLockSlimHolder()
            : this(LockRecursionPolicy.NoRecursion)
        { }
        public LantavoReaderWriterLockSlimHolder(LockRecursionPolicy recursionPolicy)
        {
            _slimReaderWriterLock = new ReaderWriterLockSlim(recursionPolicy);
            _slimReaderWriterLockCreatedByConstructor = true;
        }
        public LantavoReaderWriterLockSlimHolder(ReaderWriterLockSlim slimReaderWriterLock)
        {
            _slimReaderWriterLock = slimReaderWriterLock ?? throw new ArgumentNullException("slimReaderWriterLock");
            _slimReaderWriterLockCreatedByConstructor = false;
        }

        public LantavoReaderWriterLockSlimBasicWrapper EnteredLockWrapper(LantavoReaderWriterLockSlimMode mode)
        {
            // Checked first because after Dispose an owned lock field is null, which the wrapper
            // constructor would reject with ArgumentNullException.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            return LantavoReaderWriterLockSlimBasicWrapper.CreateEnteredLockWrapper(_slimReaderWriterLock, mode);
        }


        protected virtual void Dispose(bool disposing) //NOTE Assuming that there is no finalizer, because what would you do if the wrapper is not disposed properly. (Violation could be an AbandonedMutexException.)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if ((_slimReaderWriterLock != null) && _slimReaderWriterLockCreatedByConstructor)
                    {
                        _slimReaderWriterLock.Dispose();
                        _slimReaderWriterLock = null;
                    }
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); //NOTE silent code analysis
        }

        ReaderWriterLockSlim _slimReaderWriterLock;
        readonly bool _slimReaderWriterLockCreatedByConstructor;
        bool _disposed;
    }

    /// <summary>
    /// Public constructor that does not enter. The caller calls Enter and later Exit, which is
    /// Dispose and therefore exits Mode only once.
    /// </summary>
    public class LantavoReaderWriterLockSlimWrapper : LantavoReaderWriterLockSlimBasicWrapper
    {
        public LantavoReaderWriterLockSlimWrapper(ReaderWriterLockSlim slimReaderWriterLock, LantavoReaderWriterLockSlimMode mode)
            : base(slimReaderWriterLock, mode)
        { }

        public void Enter()
        {
            EnterMode();
        }
        public void Exit()
        {
            Dispose();
        }
    }
}
