/*
 * Runs a step-by-step decontamination form: a minutes box, a choice between a searchable known
 * chemical and an unknown one, and for an unknown chemical a volatility choice with a slider. Each
 * input handler shows or collapses sections and then calls UpdateRecommendations, which passes
 * CurrentHtv and mMinutes to AspireAlgorithm for the decontamination text and to AspireChart for
 * the timeline that RedrawCharts lays out. The handlers share state through fields: mMinutes,
 * sliderHtv and the selected substance feed CurrentHtv, and the suppression flags stop search and
 * selection handlers from reacting to the control's own text and selection changes. The control is
 * its own DataContext and raises PropertyChanged for its bound properties.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using LORVIRA.Wiser.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Text.RegularExpressions;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    /// <summary>
    /// Interaction logic for AspireFormView.xaml
    /// </summary>
    public partial class AspireFormView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Whole minutes parsed from mMinutesInput, from 0 up to 9999 because of the four-digit
        /// cap; both the algorithm and the chart marker positions read it.
        /// </summary>
        private int mMinutes;
        public string ShouldDecon { get { return mShouldDecon; } set { mShouldDecon = value; OnPropertyChanged("ShouldDecon"); } }

        private bool sliderChanged;
        /// <summary>
        /// Starts at 50 until the slider first raises ValueChanged, after which it holds the
        /// negated slider value.
        /// </summary>
        private double sliderHtv = 50;
        /// <summary>
        /// Uses the slider value unless a substance is selected and the known-chemical section is
        /// visible. A substance picked earlier is therefore ignored while the unknown path is
        /// shown, and the null checks keep the substance branch from dereferencing null.
        /// </summary>
        private double CurrentHtv
        {
            get
            {
                if (CurrentSubstance == null || CurrentSubstance.Substance == null || mChemicalSection.Visibility != Visibility.Visible)
                {
                    return sliderHtv;
                }
                else
                {
                    return mLastSelected.Substance.HtvValue;
                }
            }
        }
        /// <summary>
        /// True while the box shows the gray placeholder 0 rather than user-entered minutes;
        /// mMinutesInput_TextChanged both reads and resets it.
        /// </summary>
        private bool mMinutesIsDefault = true;
        /// <summary>
        /// Trimmed text of the last search, or empty while the prompt is shown; an unchanged value
        /// lets TextChanged return early.
        /// </summary>
        private string mCurrentSearchText;
        private KnownSubstanceSearchView mLastSelected;
        public KnownSubstanceSearchView CurrentSubstance { get { return mLastSelected; } set { mLastSelected = value; OnPropertyChanged("CurrentSubstance"); } }
        public AspireChart ChartGenerator { get { return mChartGenerator; } set { mChartGenerator = value; } }
        public delegate void GuidelinesJump(AspirePrimaryAction primaryAction);
        public GuidelinesJump OnGuidelinesJump { get; set; }

        /// <summary>
        /// Set while focus handlers swap the prompt in or out, so the resulting TextChanged does
        /// not start a search.
        /// </summary>
        private bool mSuppressUpdate;
        /// <summary>
        /// Set while DoubleClickSubstance restores the previous selection, so any re-entry during
        /// that reset does nothing.
        /// </summary>
        private bool mSuppressSelection;
        private const double DISTANCE_TO_FADE = 50;
        private string mShouldDecon;
        private const string SEARCH_TEXT_PROMPT = "Enter Search Text";
        private const string SHOULD_DECON = "Decontamination required";
        private const string SHOULD_NOT_DECON = "Decontamination has negligible benefit";
        private AspireChart mChartGenerator;

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        
        
        /// <summary>
        /// All sections start collapsed, so only the minutes box is shown until later input reveals
        /// the other sections.
        /// </summary>
        public AspireFormView()
        {
            InitializeComponent();
            mMinutes = 0;
            mIdentitySection.Visibility = Visibility.Collapsed;
            mVolatilityQuestionSection.Visibility = Visibility.Collapsed;
            mVolatilitySliderSection.Visibility = Visibility.Collapsed;
            mIdentitySection.Visibility = Visibility.Collapsed;
            mChemicalSection.Visibility = Visibility.Collapsed;
            mRecommendationsSection.Visibility = Visibility.Collapsed;
            // Focus is given on Loaded because the box cannot take keyboard focus before it is in
            // the visual tree.
            this.Loaded += AspireForm_Loaded;
            DataContext = this;
        }

        private void AspireForm_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(mMinutesInput);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's URI with the shell's default handler; marking the event handled
            // keeps the Hyperlink from also navigating.
            Process.Start(e.Uri.ToString());
            e.Handled = true;
        }

        // minutes input
        private static readonly Regex _regex = new Regex("^[0-9]+$");

        /// <summary>
        /// An empty string fails because the pattern requires at least one digit, so an empty paste
        /// is cancelled too.
        /// </summary>
        private static bool IsOnlyNumbers(string text)
        {
            return _regex.IsMatch(text);
        }

        private void mMinutesInput_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any typed text that is not all digits, so letters, signs and decimal points
            // never reach the box.
            e.Handled = !IsOnlyNumbers(e.Text);
        }

        private void mMinutesInput_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is blocked at key-down because a TextBox does not report it through
            // PreviewTextInput.
            e.Handled = e.Key == Key.Space;
        }

        private void mMinutesInput_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pastes are allowed only for string data made entirely of digits; anything else
            // cancels the paste command.
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));

                if (!IsOnlyNumbers(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Setting Text inside this handler raises TextChanged again, so each rewrite re-enters
        /// this method with mMinutesIsDefault already updated.
        /// </summary>
        private void mMinutesInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            
            try {
                mMinutesInput.Foreground = Brushes.Black;
                if (mMinutesInput.Text.Length > 1 && mMinutesIsDefault) // represents the second number less than 10 user has input
                {
                    mMinutesIsDefault = false;
                    // Trim removes zeros at both ends. With the caret at 0 from the default state,
                    // typing 7 gives "70", which becomes "7"; typing 0 gives "00", which becomes
                    // empty, and the parse below then throws into the catch.
                    mMinutesInput.Text = mMinutesInput.Text.Trim('0');
                }
                else if (mMinutesInput.Text.Length == 0 || mMinutesIsDefault)
                {
                    // Empty or still-default text restores the gray placeholder 0 with the caret
                    // before it and returns without parsing; the nested call made by this rewrite
                    // lands here again and stops.
                    mMinutesInput.Text = "0";
                    mMinutesInput.Foreground = Brushes.Gray;
                    mMinutesInput.SelectionStart = 0;
                    mMinutesIsDefault = true;
                    return;
                }
                else
                {
                    // Leading zeros are stripped, so "0012" becomes "12", while an all-zero entry
                    // such as "000" is kept so parsing still yields 0.
                    if (mMinutesInput.Text.TrimStart('0').Length != 0)
                    {
                        mMinutesInput.Text = mMinutesInput.Text.TrimStart('0');
                    }
                }

                // At most four digits are kept, so the value is at most 9999 and the conversion
                // cannot overflow an int.
                if (mMinutesInput.Text.Length > 4) mMinutesInput.Text = mMinutesInput.Text.Substring(0, 4);

                mMinutes = Convert.ToInt32(mMinutesInput.Text);
                UpdateRecommendations(mVolatilityUnknown.IsChecked == true);

                // The identity section is revealed once minutes are positive and is not collapsed
                // here when they drop back to zero.
                if (mMinutes > 0)
                {
                    mIdentitySection.Visibility = Visibility.Visible;
                }
                // The caret is moved to the end because rewriting Text above can move it away from
                // where the user was typing.
                mMinutesInput.SelectionStart = mMinutesInput.Text.Length;
                mMinutesInput.SelectionLength = 0;
            }
            catch (System.FormatException fe) {
                // A FormatException from parsing is only written to the console; mMinutes keeps
                // its previous value.
                Console.WriteLine("Problem parsing input");
                Console.WriteLine(fe.Source);
            }
        }

        private void mSelectChemical_Click(object sender, RoutedEventArgs e)
        {
            mSearchPopup.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The known and unknown checkboxes act as an exclusive pair. Choosing known clears both
        /// volatility answers, and recommendations are shown only if a substance was picked
        /// earlier.
        /// </summary>
        private void mChemicalKnown_Checked(object sender, RoutedEventArgs e)
        {
            mChemicalUnknown.IsChecked = false;
            mChemicalSection.Visibility = Visibility.Visible;
            mVolatilityQuestionSection.Visibility = Visibility.Collapsed;
            mVolatilitySliderSection.Visibility = Visibility.Collapsed;
            mRecommendationsSection.Visibility = CurrentSubstance != null ? Visibility.Visible : Visibility.Collapsed;

            mVolatilityKnown.IsChecked = false;
            mVolatilityUnknown.IsChecked = false;
            

            UpdateRecommendations(false);
        }

        /// <summary>
        /// Forcing IsChecked on click means a second click cannot clear the choice; only checking
        /// the other option does.
        /// </summary>
        private void mChemicalKnown_Click(object sender, RoutedEventArgs e)
        {
            mChemicalKnown.IsChecked = true;
        }

        /// <summary>
        /// Clearing the substance makes CurrentHtv fall back to the slider value for every later
        /// recommendation.
        /// </summary>
        private void mChemicalUnknown_Checked(object sender, RoutedEventArgs e)
        {
            mChemicalKnown.IsChecked = false;
            CurrentSubstance = null;
            mVolatilityQuestionSection.Visibility = Visibility.Visible;
            mChemicalSection.Visibility = Visibility.Collapsed;
            mRecommendationsSection.Visibility = Visibility.Collapsed;
            UpdateRecommendations(false);
        }

        private void mChemicalUnknown_Click(object sender, RoutedEventArgs e)
        {
            mChemicalUnknown.IsChecked = true;
        }

        private void mVolatilityKnown_Checked(object sender, RoutedEventArgs e)
        {
            mVolatilityUnknown.IsChecked = false;
            mVolatilitySliderSection.Visibility = Visibility.Visible;
            // sliderChanged is read here but not assigned in this class, so this branch runs on
            // each check.
            if (!sliderChanged)
            {
                UpdateRecommendations(false);
                mRecommendationsSection.Visibility = Visibility.Visible;
            }
        }

        private void mVolatilityKnown_Click(object sender, RoutedEventArgs e)
        {
            mVolatilityKnown.IsChecked = true;
        }

        private void mVolatilityUnknown_Checked(object sender, RoutedEventArgs e)
        {
            mVolatilityKnown.IsChecked = false;
            mRecommendationsSection.Visibility = Visibility.Visible;
            mVolatilitySliderSection.Visibility = Visibility.Collapsed;
            // Unknown volatility always yields the decontamination text and hides the chart, as
            // UpdateRecommendations(true) does not consult the algorithm.
            UpdateRecommendations(true);
        }

        private void mVolatilityUnknown_Click(object sender, RoutedEventArgs e)
        {
            mVolatilityUnknown.IsChecked = true;
        }

        private void mSearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Rewrites made by the focus handlers produce the same cached text, so they stop here.
            if (mSearchTextBox.Text.Equals(mCurrentSearchText))
            {
                return;
            }

            if (mSearchTextBox.Text.Equals(SEARCH_TEXT_PROMPT))
            {
                mCurrentSearchText = "";
                mSearchTextBox.Foreground = Brushes.Gray;
            }
            else
            {
                mCurrentSearchText = mSearchTextBox.Text.Trim();
                mSearchTextBox.Foreground = Brushes.Black;
            }

            mCurrentSearchText = mSearchTextBox.Text.Equals(SEARCH_TEXT_PROMPT) ? "" : mSearchTextBox.Text.Trim();
            // UpdateSearch leaves the previous results in place when the text is empty or updates
            // are suppressed.
            UpdateSearch();
        }

        private void UpdateSearch()
        {
            if (!mSuppressUpdate && mCurrentSearchText != "")
            {
                // Each match is wrapped in a view object, and ItemsSource is replaced with a new
                // list rather than updated in place.
                List<Substance> searched = SubstanceDAO.FindAspireSubstances(mCurrentSearchText);
                List<KnownSubstanceSearchView> matches = new List<KnownSubstanceSearchView>();

                foreach (Substance substance in searched)
                {
                    matches.Add(new KnownSubstanceSearchView(substance));
                }

                mResultsView.ItemsSource = matches;

                // The list is scrolled back to the first result so a new search does not open
                // mid-list.
                if (mResultsView.Items.Count > 0) mResultsView.ScrollIntoView(mResultsView.Items[0]);
            }
        }

        private void DoubleClickSubstance(object sender, MouseButtonEventArgs e)
        {
            if (!mSuppressSelection)
            {
                // A non-substance selection, such as none, restores CurrentSubstance as the
                // selection rather than changing the choice.
                if (mResultsView.SelectedItem is KnownSubstanceSearchView)
                {
                    CurrentSubstance = (KnownSubstanceSearchView)mResultsView.SelectedItem;
                    UpdateRecommendations(false);
                    mSearchPopup.Visibility = Visibility.Collapsed;
                    mRecommendationsSection.Visibility = Visibility.Visible;
                }
                else
                {                    
                    mSuppressSelection = true;
                    mResultsView.SelectedItem = CurrentSubstance;
                    mSuppressSelection = false;
                }
            }
        }

        private void mSearchTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // The prompt is cleared on focus with updates suppressed, so entering the box does not
            // trigger a search.
            if (mSearchTextBox.Text.Trim().Equals(SEARCH_TEXT_PROMPT.Trim()))
            {
                mSuppressUpdate = true;
                mSearchTextBox.Text = "";
                mSuppressUpdate = false;
            }
        }

        private void mSearchTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Whitespace-only text also counts as empty and is replaced by the prompt, again
            // without searching.
            if (mSearchTextBox.Text.Trim().Equals(String.Empty))
            {
                mSuppressUpdate = true;
                mSearchTextBox.Text = SEARCH_TEXT_PROMPT;
                mSuppressUpdate = false;
            }
        }

        private void mSearchTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded applies the same rules as the focus events, so the prompt matches the initial
            // focus state.
            if (mSearchTextBox.IsFocused)
            {
                mSearchTextBox_GotFocus(sender, e);
            }
            else
            {
                mSearchTextBox_LostFocus(sender, e);
            }
        }

        private void CloseSearchButton_Click(object sender, RoutedEventArgs e)
        {
            mSearchPopup.Visibility = Visibility.Collapsed;
        }

        private void closeModal_MouseEnter(object sender, MouseEventArgs e)
        {
            ((TextBlock)sender).Foreground = Brushes.Black;
            // OverrideCursor applies to the whole application, so leaving the element must restore
            // the arrow.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void closeModal_MouseLeave(object sender, MouseEventArgs e)
        {
            ((TextBlock)sender).Foreground = Brushes.Gray;
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void mCloseSearch_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            mSearchPopup.Visibility = Visibility.Collapsed;
        }

        private void mVolatilitySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The HTV value used for recommendations is the negated slider value.
            sliderHtv = -mVolatilitySlider.Value;
                
            UpdateRecommendations(false);
            // The null check lets this run before the named elements exist, as when ValueChanged
            // fires while the XAML is being loaded.
            if (mRecommendationsSection != null) mRecommendationsSection.Visibility = Visibility.Visible;
        }

        private void mRecommendationsSection_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Recomputes whenever the section becomes visible so its text and chart match the
            // current inputs.
            if (mRecommendationsSection.Visibility == Visibility.Visible) UpdateRecommendations(mVolatilityUnknown.IsChecked == true); 
        }

        /// <summary>
        /// Unknown volatility gives a fixed answer without a chart; otherwise the algorithm decides
        /// and the chart is rebuilt for skin before redrawing. The decontamination link is enabled
        /// only when decontamination is recommended.
        /// </summary>
        private void UpdateRecommendations(bool volatilityUnknown = false)
        {
            if (volatilityUnknown)
            {
                ShouldDecon = SHOULD_DECON;
                setChartVisibility(false);
            }
            else
            {
                // A new algorithm and chart are built on each call from the current HTV value and
                // minutes; nothing is cached between calls.
                AspireAlgorithm AspireRecommendation = new AspireAlgorithm(CurrentHtv, mMinutes);
                ChartGenerator = new AspireChart(CurrentHtv, AspireLogisticRegression.Material.SKIN);
                RedrawCharts();
                setChartVisibility(true);
                ShouldDecon = (AspireRecommendation.ShouldDeconSkin == true ? SHOULD_DECON : SHOULD_NOT_DECON);
            }

            if (mHyperlink != null) mHyperlink.IsEnabled = ShouldDecon == SHOULD_DECON;
        }

        private void setChartVisibility(bool visible)
        {
            if (mChart != null) mChart.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void RedrawCharts()
        {
            if (mRecommendationsSection != null)
            {
                // Gradient stops are fractions of the decontamination end time, e.g. Evap50 of 15
                // with EndDecon of 30 gives an offset of 0.5.
                mChartStop1.Offset = ChartGenerator.Evap50 / ChartGenerator.EndDecon;
                mChartStop2.Offset = ChartGenerator.Evap90 / ChartGenerator.EndDecon;

                double deconLabelOffset = 0.5 * mChartDeconZoneMarker.ActualWidth;
                // The two star columns sum to 1 over the larger of ChartEnd and mMinutes: EndDecon
                // 30 and ChartEnd 40 with 10 minutes give 0.75 and 0.25, while 60 minutes give 0.5
                // and 0.5.
                mChartDeconZone.Width = new GridLength(ChartGenerator.EndDecon / Math.Max(ChartGenerator.ChartEnd, mMinutes), GridUnitType.Star);
                // The marker sits half its width left of the zone's end, or shifts fully inside
                // when it would pass the chart's right edge.
                mChartDeconZoneMarker.Margin = new Thickness(
                    mChartDeconZone.ActualWidth + mChartDeconZoneMarker.ActualWidth > mChartBounds.ActualWidth ?
                    mChartDeconZone.ActualWidth - mChartDeconZoneMarker.ActualWidth - deconLabelOffset :
                    mChartDeconZone.ActualWidth - deconLabelOffset,
                    0, 0, 0);

                mChartAfterDecon.Width = new GridLength(1 - ChartGenerator.EndDecon / Math.Max(ChartGenerator.ChartEnd, mMinutes), GridUnitType.Star);

                // The time marker is placed at mMinutes / ChartEnd of the chart width, clamped to
                // the right edge, otherwise shifted by half the decon marker's width, and finally
                // kept at least 0.
                double timeMarkerLabelOffset = mMinutes / ChartGenerator.ChartEnd * mChartBounds.ActualWidth - mChartTimeMarker.ActualWidth;
                if (timeMarkerLabelOffset + mChartTimeMarker.ActualWidth > mChartBounds.ActualWidth)
                {
                    timeMarkerLabelOffset = mChartBounds.ActualWidth - mChartTimeMarker.ActualWidth;
                }
                else
                {
                    timeMarkerLabelOffset = mMinutes / ChartGenerator.ChartEnd * mChartBounds.ActualWidth - deconLabelOffset;
                }
                
                if (timeMarkerLabelOffset < 0)
                {
                    timeMarkerLabelOffset = 0;
                }

                mChartTimeMarkerLeft.Width = new GridLength(timeMarkerLabelOffset, GridUnitType.Pixel);
                

                mChartCurrentTime.Text = mMinutes + " Minutes";
                // The current-time text starts at the same proportional position and is pulled
                // back so its container stays inside the chart.
                double currentTimeTextOffset = mMinutes / ChartGenerator.ChartEnd * mChartBounds.ActualWidth;
                if (currentTimeTextOffset + mChartCurrentTimeContainer.ActualWidth > mChartBounds.ActualWidth)
                {
                    currentTimeTextOffset = mChartBounds.ActualWidth - mChartCurrentTimeContainer.ActualWidth;
                    if (currentTimeTextOffset < 0) currentTimeTextOffset = 0;
                }
                mChartCurrentTimeLeft.Width = new GridLength(currentTimeTextOffset);

                mChartEndDeconMinutesLabel.Text = ChartGenerator.EndDecon + " Minutes";
                // The end label is centered on the decontamination rectangle's right edge and
                // clamped between 0 and the chart's right edge.
                double deconTextOffset = mChartDeconRectangle.ActualWidth - mChartEndDeconLabel.ActualWidth / 2;
                if (deconTextOffset < 0)
                {
                    deconTextOffset = 0;
                }

                else if (deconTextOffset + mChartEndDeconLabel.ActualWidth > mChartBounds.ActualWidth)
                {
                    deconTextOffset = mChartBounds.ActualWidth - mChartEndDeconLabel.ActualWidth;
                    if (deconTextOffset < 0) deconTextOffset = 0;
                }
                mChartEndDeconLabelLeft.Width = new GridLength(deconTextOffset);

                // The end label shows the larger of the rounded chart end and the entered minutes.
                mChartEndPlus10Label.Text = Math.Max(mMinutes, Math.Round(ChartGenerator.ChartEnd)) + " Minutes";

                double gradientOffset = (mChartDeconRectangle.ActualWidth - mGradientLabel.Width >= 0) ?
                    mChartDeconRectangle.ActualWidth - mGradientLabel.Width :
                    0;

                // Opacity grows with the space left beside the gradient label: 25 pixels give 0.5,
                // and no space gives 0.
                mGradientLabel.Opacity = gradientOffset / DISTANCE_TO_FADE;
            }
        }
        private void mHyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Both links hand a primary action looked up by id to the subscriber; nothing happens
            // if none is attached.
            OnGuidelinesJump?.Invoke(AspirePrimaryAction.FindById(3));
        }

        private void mChartHyperlink_Click(object sender, RoutedEventArgs e)
        {
            OnGuidelinesJump?.Invoke(AspirePrimaryAction.FindById(2));
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Recomputes whenever the control's visibility changes, using the current volatility
            // answer.
            UpdateRecommendations(mVolatilityUnknown.IsChecked == true);
        }

        private void mRecommendationsSection_LayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated runs after each layout pass, so the chart is repositioned using the
            // latest ActualWidth values.
            RedrawCharts();
        }

        private void mScroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // atBottom is recomputed only when the extent height is unchanged, and scrolling
            // happens only when it changed, so any change in content height scrolls to the bottom.
            bool atBottom = true;
            if (e.ExtentHeightChange == 0)
            {
                if (mScroller.VerticalOffset == mScroller.ScrollableHeight)
                {
                    atBottom = true;
                }
                else
                {
                    atBottom = false;
                }
            }

            if (atBottom && e.ExtentHeightChange != 0)
            {
                mScroller.ScrollToVerticalOffset(mScroller.ExtentHeight);
            }
        }
    }
}
