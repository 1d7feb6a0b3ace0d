/*
 * Specializes the protective distance map for this application. Initialize loads the shared map
 * view, forces creation of the address remover singleton, and subscribes the location search box
 * to settings changes. The translation note is hidden when it is not allowed or when the user has
 * dismissed it for the protective distance category, and dismissing it stores that choice in the
 * settings. Share builds a link only once the protective zone has a location. The nested remover
 * clears the zone's last location when the substance history becomes empty.
 */
using System;
using LORVIRA.Wiser.GuiLayer.Mapping;
using WPF = System.Windows;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic.Share;

namespace LORVIRA.Wiser.GuiLayer.Controls.ERG
{
    public class WiserProtectiveDistanceMap : ProtectiveDistanceMap
    {
        public MenuItem MenuItem { get; set; }

        protected override void Initialize()
        {
            UtilExtensions.LoadViewFromUri(this, "ErgGuiLayer", "ProtectiveDistanceMap.xaml", "Mapping");

            // Reading Instance runs the static initializer, whose private constructor attaches the
            // remover to settings changes before the map is used.
            var dummy = WiserSessionAddressRemover.Instance;

            LORVIRA.Wiser.GuiLayer.Util.VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this,
                Properties.Settings.Default.WiserSettings, locationSearchBox.Settings_PropertyChanged);
        }

        protected override void ConfigureTranslationNote()
        {
            if (!AllowsTranslationNote ||
                Properties.Settings.Default.WiserSettings.TranslationNoteTracker.ShouldHideNoteForElementCategory(
                    TranslationNoteTracker.PROTECTIVE_DISTANCE_ELEMENT_CATEGORY.Value))
            {
                translationNote.Visibility = WPF.Visibility.Collapsed;
            }
        }

        protected override void translationNote_HideButtonClicked(object sender, EventArgs e)
        {
            base.translationNote_HideButtonClicked(sender, e); 
            Properties.Settings.Default.WiserSettings.TranslationNoteTracker.SetShouldHideNoteForElementCategory(
                TranslationNoteTracker.PROTECTIVE_DISTANCE_ELEMENT_CATEGORY.Value, true);
        }

        public override System.Uri Share()
        {
            System.Uri uri = null;
            // With no location there is nothing to link to, so the method returns null.
            if (mProtectiveZone.Location != null)
            {
                var linkHandler = new SubLinkHandler();
                uri = linkHandler.buildUri(mProtectiveZone, mapType, this.getFormattedArgbOverlayColor(true), MenuItem);
            }

            return uri;
        }

        protected class WiserSessionAddressRemover : ProtectiveDistanceMap.SessionAddressRemover
        {
            private WiserSessionAddressRemover()
            {
                Properties.Settings.Default.WiserSettings.PropertyChanged += Settings_PropertyChanged;
            }

            protected override void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("SubstanceHistory"))
                {
                    // The last location is cleared only when the history count reaches zero; the
                    // cast expects the sender to be WiserGuiSettings.
                    if ((sender as WiserGuiSettings).SubstanceHistory.getHistory().Count == 0)
                    {
                        LORVIRA.Wiser.Logic.ErgProtectiveZone.clearLastLocation();
                    }
                }
                else
                {
                    base.Settings_PropertyChanged(sender, e);
                }
            }

            public static readonly ProtectiveDistanceMap.SessionAddressRemover Instance = new WiserSessionAddressRemover();
        }
    }
}
