/*
 * Orders SearchSubject objects by SearchSubjectValue using string.CompareTo; any other object type
 * throws InvalidCastException, and a null value on x throws NullReferenceException.
 */
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    class SubjectComparer : IComparer
    {
        public SubjectComparer()
        {
        }

        public int Compare(object x, object y)
        {
            string stringX = ((SearchSubject)x).SearchSubjectValue;
            string stringY = ((SearchSubject)y).SearchSubjectValue;


            return stringX.CompareTo(stringY);
        }
    }
}
