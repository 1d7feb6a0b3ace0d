using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace LORVIRA.Wiser.Logic.History
{
  /************************************
   **
   ** Class Name: Historian 
   **
   ** Abstract:
   ** 
   ** The Historian class is used to keep track of the history of the time travelers (classes
   ** that implement ITimeTraveler).  Stores history entries that implement IHistoricalState.
   ** The class also has controls to walk forward and backward through the list of states.
   ** 
   **  Example:
   **  
   **    A historian can be created:
   **    
   **      Historian historian = new Historian();
   **      
   **    A TimeTraveler can use the historian by simply forking a new history:
   **    
   **      historian.AddSlice(this);
   **      
   **    And interating through the history is done through
   **    
   **      historian.Previous();
   **      historian.Next();
   **      
   ************************************************************
   *************************************************************
   *** */

  public class Historian : INotifyPropertyChanged
  {
    public const string IS_GENESIS_PROP = "IsGenesis";
    public const string IS_PRESENT_PROP = "IsPresent";

    #region constructor methods
    public Historian()
    {

    }
    #endregion

    #region History container management methods (AddSlice, Pop, Purge)
    /// <summary>
    /// The state is read from the traveler itself.
    /// </summary>
    public void AddSlice(TimeTraveler traveler)
    {
      AddSlice(traveler, null);
    }

    /// <summary>
    /// Creates a new slice of history
    /// </summary>
    public void AddSlice(TimeTraveler traveler, string description)
    {
      AddSlice(traveler, traveler.HistoricalState, description);
    }

    /// <summary>
    /// When adding after stepping back, the later slices are dropped first. Example: 5 slices at
    /// position 2 leaves 3 slices, and the new slice becomes position 3.
    /// </summary>
    public void AddSlice(TimeTraveler traveler, Object historicalState, string description)
    {
      // if we are not at the end of the list we need to purge any history that comes later
      PurgeFuture();

      mHistoryList.Add(new SliceOfHistory(description, historicalState, traveler));
      // The position always moves to the newly added last slice.
      mHistoryPos = mHistoryList.Count - 1;

      OnPropertyChanged(new PropertyChangedEventArgs(IS_GENESIS_PROP));
      OnPropertyChanged(new PropertyChangedEventArgs(IS_PRESENT_PROP));
    }

    /// <summary>
    /// Pops the current slice and sets the history to the previous slice
    /// </summary>
    public void Pop()
    {
      // Removes the last slice, not necessarily the current one. The position then moves to the
      // new last slice, or to -1 when the history is empty.
      if (mHistoryPos >= 0)
      {
        mHistoryList.RemoveAt(mHistoryList.Count - 1);
        mHistoryPos = mHistoryList.Count - 1;
      }

      // set the state of the traveler to the historical state at the current position
      GoToPos();
    }

    /// <summary>
    /// Returns the time traveler of the most recent slice and removes that slice.
    /// </summary>
    public TimeTraveler GetTimeTravelerAndPop()
    {
      TimeTraveler traveler = null;

      if (mHistoryPos >= 0)
      {
        // Restores the traveler to the state at the current position before the last slice is
        // removed.
        GoToPos();

        int lastPos = mHistoryList.Count - 1;
        traveler = mHistoryList[lastPos].Traveler;

        // remove the last item in the history
        mHistoryList.RemoveAt(lastPos);
        mHistoryPos = mHistoryList.Count - 1;

      }

      return traveler;
    }

    /// <summary>
    /// Removes all history.
    /// </summary>
    public void Purge()
    {
      mHistoryList.Clear();
      // -1 means empty. In that state both IsGenesis and IsPresent are true.
      mHistoryPos = -1;

      OnPropertyChanged(new PropertyChangedEventArgs(IS_GENESIS_PROP));
      OnPropertyChanged(new PropertyChangedEventArgs(IS_PRESENT_PROP));
    }
    #endregion

    #region Property accessors (Count, Position, IsGenesis, IsPresent, History)
    /// <summary>
    /// Returns the number of slices in the history
    /// </summary>
    public int Count
    {
      get { return mHistoryList.Count; }
    }

    /// <summary>
    /// Returns the current slice location
    /// </summary>
    public int Position
    {
      get { return mHistoryPos; }
    }

    /// <summary>
    /// Returns true if the current time travler is at the beginning of memory lane
    /// </summary>
    public Boolean IsGenesis
    {
      // Also true when the history is empty (position -1).
      get { return (mHistoryPos <= 0); }
    }

    /// <summary>
    /// Returns true if the current time travler is at the present
    /// </summary>
    public Boolean IsPresent
    {
      get { return (mHistoryPos == mHistoryList.Count - 1); }
    }

    /// <summary>
    /// Returns the history list as an array.
    /// </summary>
    public HistoryDescriber[] History
    {
      get
      {
        // The array is a copy, so changing it leaves the history intact. The slices themselves are
        // shared.
        SliceOfHistory[] history = new SliceOfHistory[mHistoryList.Count];

        mHistoryList.CopyTo(history);

        return history;
      }
    }
    #endregion

    #region Traveler methods (SelectPos, Previous, Next, PurgeFuture)
    /// <summary>
    /// Decrements the slice position by one (towards the past)
    /// </summary>
    public void Previous()
    {
      // At either end, Previous and Next do nothing and raise no events.
      if (mHistoryPos > 0)
      {
        mHistoryPos--;
        GoToPos();
      }
    }

    /// <summary>
    /// Increments the slice position by one (towards the future)
    /// </summary>
    public void Next()
    {
      if (mHistoryPos < mHistoryList.Count - 1)
      {
        mHistoryPos++;
        GoToPos();
      }
    }

    /// <summary>
    /// Sets the current position in the history and calls the traveler to go
    /// to the specified position
    /// </summary>
    /// <param name="pos">Position to move the traveler to.</param>
    public void SelectPos(int pos)
    {
      // An out-of-range position is ignored without an error.
      if (pos >= 0 && pos < mHistoryList.Count)
      {
        mHistoryPos = pos;
        GoToPos();
      }
    }

    /// <summary>
    /// Purges any slices of history that exist after the current history position.
    /// </summary>
    public void PurgeFuture()
    {
      // Example: 5 slices at position 2 removes the slices at indexes 3 and 4.
      int index = mHistoryPos + 1;
      if (index < mHistoryList.Count)
        mHistoryList.RemoveRange(index, mHistoryList.Count - index);
    }
    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, e);
    }

    #endregion

    #region Internal methods
    /// <summary>
    /// This is the only place where a traveler's state is written. Out of range, it neither writes
    /// the state nor raises events.
    /// </summary>
    protected void GoToPos()
    {
      if (mHistoryPos >= 0 && mHistoryPos < mHistoryList.Count)
      {
        // Each slice carries its own traveler, so different travelers can share one history.
        mHistoryList[mHistoryPos].Traveler.HistoricalState = mHistoryList[mHistoryPos].HistoricalState;

        OnPropertyChanged(new PropertyChangedEventArgs(IS_GENESIS_PROP));
        OnPropertyChanged(new PropertyChangedEventArgs(IS_PRESENT_PROP));
      }
    }
    #endregion

    #region private attributes (mHistoryPos, mHistoryList)
    List<SliceOfHistory> mHistoryList = new List<SliceOfHistory>();
    /// <summary>
    /// -1 while the list is empty; otherwise the index of the current slice.
    /// </summary>
    int mHistoryPos = -1;
    #endregion
  }
}
