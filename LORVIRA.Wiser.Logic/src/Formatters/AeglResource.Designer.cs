using System.Text;

namespace LORVIRA.Wiser.Logic.Formatters
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AeglResource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AeglResource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORVIRA.Wiser.Logic.Formatters.AeglResource", typeof(AeglResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Date
        {
            get
            {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        internal static string DatePattern
        {
            get
            {
                return ResourceManager.GetString("DatePattern", resourceCulture);
            }
        }

        internal static string Notes
        {
            get
            {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }

        internal static string NR_indicator
        {
            get
            {
                return ResourceManager.GetString("NR_indicator", resourceCulture);
            }
        }

        internal static string NR_note
        {
            get
            {
                return ResourceManager.GetString("NR_note", resourceCulture);
            }
        }

        internal static string Stage
        {
            get
            {
                return ResourceManager.GetString("Stage", resourceCulture);
            }
        }

        internal static string Stage_Notes
        {
            get
            {
                return ResourceManager.GetString("Stage_Notes", resourceCulture);
            }
        }

        internal static string TableFooter
        {
            get
            {
                return ResourceManager.GetString("TableFooter", resourceCulture);
            }
        }

        internal static string TableHeader
        {
            get
            {
                return ResourceManager.GetString("TableHeader", resourceCulture);
            }
        }

        internal static string TableRow
        {
            get
            {
                return ResourceManager.GetString("TableRow", resourceCulture);
            }
        }
    }
}
