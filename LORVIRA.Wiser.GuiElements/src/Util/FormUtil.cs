using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiElements.Util
{
    /// <summary>
    /// Summary description for FormUtil.
    /// </summary>
    public class FormUtil
    {
        /// <summary>
        /// Centers a form on top of a given parent.
        /// </summary>
        /// <param name="formToCenter">The dialog to open.</param>
        /// <param name="targetForm">The form who will be the focus.</param>
        public static void CenterForm(Form formToCenter, Form targetForm)
        {
            //
            // Divide by two is for centering, then add target location
            // to position the child form correctly.
            //
            int x = targetForm.Location.X + ((targetForm.Width - formToCenter.Width) / 2);
            // Integer division rounds toward zero; e.g. target at Y 100 with height 601 and dialog
            // height 200 gives 100 + 401/2 = 300. A dialog larger than the target gets a negative
            // offset and starts above or left of it.
            int y = targetForm.Location.Y + ((targetForm.Height - formToCenter.Height) / 2);
            formToCenter.SetDesktopLocation(x, y);
        }
    }
}
