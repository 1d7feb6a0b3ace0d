/*
 * Subscribes a handler to a source's event through a VisibleSubscription, which holds the
 * listener, the source and the handler's target only weakly and calls the handler by reflection.
 * Each subscription stays in a static list until End detaches it and removes it. End runs on the
 * next event once the listener or a non-static target has been collected, or when Remove finds a
 * match. While the listener is hidden, events are dropped; if whenShown was given, one
 * IsVisibleChanged hook runs it once on the next show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Passes a source's PropertyChanged events to a handler while the listening element is
    /// visible. Events that come while it is hidden are not passed; the optional whenShown runs
    /// once when it is shown again. The source holds the listener weakly, so a long-lived source
    /// (the settings) does not keep closed views alive.
    /// </summary>
    public static class VisiblePropertyChangedEventManager
    {
        public static void AddPropertyChangedSubscription(UIElement listener, INotifyPropertyChanged source,
            PropertyChangedEventHandler handler, Action whenShown = null)
        {
            VisibleSubscription sub = new VisibleSubscription(listener, source, handler, whenShown);
            // Set before subscribing; End calls it to remove this exact delegate from the source.
            sub.Detach = () => source.PropertyChanged -= sub.OnPropertyChanged;
            source.PropertyChanged += sub.OnPropertyChanged;
        }

        /// <summary>
        /// Matches on source, handler method and handler target together.
        /// </summary>
        public static void RemovePropertyChangedSubscription(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            VisibleSubscription.Remove(source, handler);
        }
    }

    /// <summary>
    /// The same for a history's HistorySetChanged event.
    /// </summary>
    public static class VisibleHistorySetChangedEventManager
    {
        /// <summary>
        /// Same wiring as for PropertyChanged, but the subscription is hooked through OnEvent.
        /// </summary>
        public static void AddPropertyChangedSubscription(UIElement listener, INotifyHistorySetChanged source,
            EventHandler handler, Action whenShown = null)
        {
            VisibleSubscription sub = new VisibleSubscription(listener, source, handler, whenShown);
            sub.Detach = () => source.HistorySetChanged -= sub.OnEvent;
            source.HistorySetChanged += sub.OnEvent;
        }
    }

    /// <summary>
    /// One subscription: the listener and the handler's target are held weakly.
    /// </summary>
    internal class VisibleSubscription
    {
        /// <summary>
        /// Keeps subscriptions reachable for Remove; it is locked on every access.
        /// </summary>
        private static readonly List<VisibleSubscription> sSubscriptions = new List<VisibleSubscription>();

        private readonly WeakReference mListener;
        private readonly WeakReference mSource;
        private readonly WeakReference mTarget;
        private readonly MethodInfo mMethod;
        private readonly Action mWhenShown;
        /// <summary>
        /// True while an IsVisibleChanged hook is pending, so a listener that stays hidden gets
        /// only one hook.
        /// </summary>
        private bool mMissed;

        /// <summary>
        /// Assigned by the manager after construction, because it needs the typed event of the
        /// source.
        /// </summary>
        public Action Detach;

        public VisibleSubscription(UIElement listener, object source, Delegate handler, Action whenShown)
        {
            mListener = new WeakReference(listener);
            mSource = new WeakReference(source);
            mTarget = new WeakReference(handler.Target);
            // Keeping the method and a weak target, rather than the delegate, stops the handler's
            // object from being held.
            mMethod = handler.Method;
            mWhenShown = whenShown;
            lock (sSubscriptions) sSubscriptions.Add(this);
        }

        public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Deliver(sender, e);
        }

        public void OnEvent(object sender, EventArgs e)
        {
            Deliver(sender, e);
        }

        private void Deliver(object sender, EventArgs e)
        {
            UIElement listener = mListener.Target as UIElement;
            object target = mTarget.Target;
            // A static handler has a null target, so only instance handlers end because of a
            // collected target.
            if (listener == null || (target == null && !mMethod.IsStatic))
            {
                End();
                return;
            }

            // IsVisible is false for an element that is collapsed, hidden or not in a displayed
            // tree, so events for such listeners are not delivered.
            if (listener.IsVisible)
            {
                // Reflection wraps any exception from the handler in a TargetInvocationException.
                mMethod.Invoke(target, new object[] { sender, e });
            }
            else if (mWhenShown != null && !mMissed)
            {
                mMissed = true;
                listener.IsVisibleChanged += Listener_IsVisibleChanged;
            }
        }

        private void Listener_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UIElement listener = (UIElement)sender;
            // IsVisibleChanged also fires on hiding; that case keeps waiting.
            if (!listener.IsVisible) return;

            // Unhooked and reset before whenShown runs, so it runs once per hidden spell and the
            // next hidden event can hook again.
            listener.IsVisibleChanged -= Listener_IsVisibleChanged;
            mMissed = false;
            mWhenShown();
        }

        private void End()
        {
            // Null only if End runs before the manager has assigned Detach.
            if (Detach != null) Detach();
            lock (sSubscriptions) sSubscriptions.Remove(this);
        }

        public static void Remove(object source, Delegate handler)
        {
            List<VisibleSubscription> found;
            lock (sSubscriptions)
                found = sSubscriptions.FindAll(s => s.mSource.Target == source &&
                    s.mMethod == handler.Method && s.mTarget.Target == handler.Target);
            // Ended outside the lock on the copied list; End locks and changes sSubscriptions
            // itself.
            foreach (VisibleSubscription sub in found) sub.End();
        }
    }
}
