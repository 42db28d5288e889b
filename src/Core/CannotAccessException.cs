/*
 * Exception type that carries no message or data of its own.
 */
using System;

namespace MagicScreenshotWPF.Core
{
    public class CannotAccessException : Exception
    {
        public CannotAccessException()
        {}
    }
}
