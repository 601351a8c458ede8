/*
 * Wraps a caught exception with a message, keeping it as the inner cause.
 */
using System;
using SOLDEVIA;

namespace MelbeNor.exceptions
{
    public class AppException : Exception
    {
        /// <summary>
        /// Both arguments go straight to the base Exception constructor.
        /// </summary>
        public AppException(string msg, Exception ex) : base(msg, ex) { }
    }
}
