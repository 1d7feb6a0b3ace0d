namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    
    
    internal class SearchIdentifierImageConverter : System.Windows.Data.IMultiValueConverter
    {
        
        private const string DEF_RESOURCE_PATH = "/Wiser.GuiLayer;component/Resources/";
        
        private const string id = "searchId32.png";
        
        private const string id_greenpage = "searchIdProtDis32.png";
        
        private const string name = "searchName32.png";
        
        private const string name_greenpage = "searchNameProtDis32.png";
        
        private const int ID_ID_TYPE = 2;
        
        private const int NAME_ID_TYPE = 1;

        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string imagePath = "";
            System.Windows.Media.Imaging.BitmapImage bitmap = null;
            int inputID = ((int)(value[0]));
            bool greenPageActive = ((bool)(value[1]));
            if ((inputID == 2))
            {
                if (greenPageActive)
                {
                    imagePath = id_greenpage;
                }
                else
                {
                    imagePath = id;
                }
            }
            else
            {
                if ((inputID == 1))
                {
                    if (greenPageActive)
                    {
                        imagePath = name_greenpage;
                    }
                    else
                    {
                        imagePath = name;
                    }
                }
            }
            if (!string.IsNullOrEmpty(imagePath))
            {
                bitmap = bitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri((SearchIdentifierImageConverter.DEF_RESOURCE_PATH + imagePath), System.UriKind.Relative));
            }
            return bitmap;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
