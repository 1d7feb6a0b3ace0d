/*
 * Declares an exception type derived from ChainingException, whose three constructors pass
 * nothing, a message, or a message and inner exception to the base.
 */
#region

using System;
using LORVIRA.Wiser.Common.Util;

#endregion

namespace LORVIRA.Wiser.Logic.Util
{
    public class LogicDataException : ChainingException
    {
        public LogicDataException()
        {
        }

        public LogicDataException(string message) : base(message)
        {
        }

        public LogicDataException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
