using System;

namespace Cleaner.Handler
{
    /// <summary>
    /// An exception that carries the <see cref="ExceptionType" /> the error handlers classify it by.
    /// </summary>
    [Serializable]
    internal sealed class CleanException : Exception
    {
        private readonly ExceptionType _exceptionTypePassed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CleanException" /> class.
        /// </summary>
        /// <param name="exceptionType">The type of error that was thrown.</param>
        internal CleanException(ExceptionType exceptionType)
        {
            _exceptionTypePassed = exceptionType;
        }

        /// <summary>
        /// The type of error that was thrown.
        /// </summary>
        internal ExceptionType ExceptionTypePassed
        {
            get { return _exceptionTypePassed; }
        }
    }
}
