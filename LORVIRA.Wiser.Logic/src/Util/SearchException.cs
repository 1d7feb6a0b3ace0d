/*
 * Exception type built on ChainingException, whose constructors forward nothing, a message, or a
 * message with an inner exception unchanged.
 */
using System;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic.Util
{
    public class SearchException : ChainingException
    {
        public SearchException()
            : base()
        {
        }

        public SearchException(String message)
            : base(message)
        {
        }

        public SearchException(String message,
           Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
