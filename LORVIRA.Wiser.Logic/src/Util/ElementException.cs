/*
 * Exception type built on ChainingException; SubstanceElements wraps a DataAccessException in it
 * when its static setup or GetMenuItems fails.
 */
using System;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic.Util
{
    public class ElementException : ChainingException
    {
        public ElementException()
            : base()
        {
        }

        public ElementException(String message)
            : base(message)
        {
        }

        public ElementException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
