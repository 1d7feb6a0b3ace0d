using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Formatters;


namespace LORVIRA.Wiser.GuiLayer.Controls.Chemmist
{
	using Chemmist = LORVIRA.Wiser.GuiLayer.Chemmist.Chemmist;

	/// <summary>
	///  A class to support the feedback to the Syndrome Prediction Instrument.
	/// </summary>
	public class SyndromeViewer : INotifyPropertyChanged
	{
		/// <summary>
		/// These strings must match the property names below, or bound views will not refresh.
		/// </summary>
		private const string TITLE_PROP_NAME = "Title";
		private const string PREDICTION_PROP_NAME = "Prediction";
		private const string PROGRESS_PROP_NAME = "ProgressPredictionStyle";

		private Chemmist mChemmist;
		private ChemmistSyndrome mSyndrome;
		private FrameworkElement mFrameworkEl;

		public string Title { get { return mSyndrome.Title; } }
		public string HelpTip { get { return mSyndrome.HelpTip; } }
		/// <summary>
		/// Returns RefDocName unchanged, which is null when the syndrome has none.
		/// </summary>
		public string RefDocName { get { return mSyndrome.RefDocName != null ? mSyndrome.RefDocName : null; } }
		/// <summary>
		/// The syndrome's DbId must match a Chemmist.SyndromeId value.
		/// </summary>
		public double Prediction { get { return mChemmist.getSyndromeValue((Chemmist.SyndromeId)mSyndrome.DbId); } }
		/// <summary>
		/// The key comes from the engine and is looked up through the host element's resources.
		/// FindResource throws if the key is absent.
		/// </summary>
		public Style ProgressPredictionStyle { get { return (Style) mFrameworkEl.FindResource(mChemmist.ProgressStyleKey); } }

		/// <summary>
		///  Our constructor.
		/// </summary>
		/// <param name="chemmist">The Chemmist to track.</param>
		/// <param name="syndrome">The specific Syndrome this object represents.</param>
		public SyndromeViewer(Chemmist chemmist, ChemmistSyndrome syndrome, FrameworkElement frameworkEl)
		{
			mChemmist = chemmist;
			// The class never detaches this handler, so the Chemmist keeps every viewer it was
			// given reachable.
			mChemmist.PropertyChanged += Chemmist_PropertyChanged;
			mSyndrome = syndrome;
			mFrameworkEl = frameworkEl;

			// Get everything updated for the first time.
			OnPropertyChanged(new PropertyChangedEventArgs(TITLE_PROP_NAME));
			OnPropertyChanged(new PropertyChangedEventArgs(PREDICTION_PROP_NAME));
			OnPropertyChanged(new PropertyChangedEventArgs(PROGRESS_PROP_NAME));
		}

		/// <summary>
		///  Track the Chemmist so we can update accordingly.
		/// </summary>
		/// <param name="sender">Unused</param>
		/// <param name="e">Unused</param>
		private void Chemmist_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any Chemmist property change refreshes all three values, whichever property changed.
			OnPropertyChanged(new PropertyChangedEventArgs(TITLE_PROP_NAME));
			OnPropertyChanged(new PropertyChangedEventArgs(PREDICTION_PROP_NAME));
			OnPropertyChanged(new PropertyChangedEventArgs(PROGRESS_PROP_NAME));
		}

		/// <summary>
		///  Implements the OnPropertyChanged method of the INotifyPropertyChanged interface.
		/// </summary>
		/// <param name="e">Contains the name of the property that is changing.</param>
		private void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		///  Implements the INotifyPropertyChanged interface.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
