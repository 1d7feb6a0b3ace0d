/*
 * Shows the answers given so far in a Chemmist session and passes user actions on to a mediator.
 * Assigning Chemmist rebinds the grid, moves the property-changed subscription to the new object
 * and loads its history. The list box holds a copy of that history, so it is rebuilt when the
 * Chemmist reports a Progress change and whenever the control becomes visible. Reset and clicks on
 * a question's text go to the Mediator, if one is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Chemmist
{
    using Chemmist = LORVIRA.Wiser.GuiLayer.Chemmist.Chemmist;

    /// <summary>
    /// Interaction logic for QuestionHistory.xaml
    /// </summary>
    public partial class QuestionHistory : UserControl
    {
        public ChemmistMediator Mediator { get; set; }

        private Chemmist mChemmist;
        public Chemmist Chemmist
        {
            get { return mChemmist; }
            set
            {
                // Unsubscribe from the previous instance first, so it stops triggering refreshes
                // of this control.
                VisiblePropertyChangedEventManager.RemovePropertyChangedSubscription(mChemmist, Chemmist_PropertyChanged);

                mChemmist = value;
                this.mMainGrid.DataContext = value;

                VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this, mChemmist, Chemmist_PropertyChanged, null);

                AnswerHistory = this.mChemmist.History;
            }
        }

        private List<ChemmistAnswer> mAnswerHistory;
        private List<ChemmistAnswer> AnswerHistory
        {
            get { return mAnswerHistory; }
            set
            {
                mAnswerHistory = value;
                // The ObservableCollection constructor copies the list, so later changes to the
                // history show only after this setter runs again.
                this.mHistoryListBox.ItemsSource = new ObservableCollection<ChemmistAnswer>(this.mAnswerHistory);
            }
        }

        private void Chemmist_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Progress")
            {
                RefreshAnswerHistory();
            }
        }

        private void RefreshAnswerHistory()
        {
            AnswerHistory = this.mChemmist.History; 
        }

        public QuestionHistory()
        {
            InitializeComponent();
            IsVisibleChanged += (a, c) =>
                {
                    if (this.IsVisible)
                    {
                        RefreshAnswerHistory();
                    }
                };
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            if (Mediator != null)
            {
                Mediator.Restart();
            }
        }

        private void TextBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is TextBlock && Mediator != null)
            {
                // The TextBlock's Tag must hold a ChemmistQuestion; any other value makes this
                // cast throw.
                var question = (ChemmistQuestion)((TextBlock)sender).Tag;
                Mediator.SelectQuestion(question);
            }
        }
    }
}
