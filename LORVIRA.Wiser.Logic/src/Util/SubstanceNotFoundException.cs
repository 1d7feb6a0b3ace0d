/*
 * Exception type built on ChainingException; its three constructors pass nothing, a message, or a
 * message plus inner exception to the base.
 */
using System;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic.Util
{
    public class SubstanceNotFoundException : ChainingException
    {
       public SubstanceNotFoundException()
            : base()
        { }

        public SubstanceNotFoundException(String message)
            : base(message)
        { }

        public SubstanceNotFoundException(String message,
           Exception innerException)
            : base(message, innerException)
        { }
    }
}
