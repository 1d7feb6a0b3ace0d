/*
 * Windows Forms base control that records user-action events and raises them to listeners unless
 * the tracker inhibits them. It suppresses both while reloading from user data. A type description
 * provider swaps in a concrete subclass whenever the base type itself is described or created
 * through TypeDescriptor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.GuiLayer.Util;
namespace LORVIRA.Wiser.GuiLayer.Controls
{
    [TypeDescriptionProvider(typeof(ConcreteClassProvider))]
    public class WISERControlBase : UserControl
    {
        public delegate void WISERUserActionEventHandler(Object sender, WISERUserActionEventArgs e);
        public event WISERUserActionEventHandler WISERUserAction;

        protected virtual void OnWISERUserAction(WISERUserActionEventArgs e)
        {
            if (WISERUserAction != null)
            {
                WISERUserAction(this, e);
            }
        }

        public void TrackEvent(Logic.EventTrackerID eventId)
        {
            TrackEvent(eventId, null);
        }
        /// <summary>
        /// While ResetFromUserData runs, nothing is recorded or raised, so reloading saved settings
        /// does not count as user actions. Otherwise the event is always logged, and listeners hear
        /// of it only when InhibitNotification returns false for that id.
        /// </summary>
        public void TrackEvent(Logic.EventTrackerID eventId, String details)
        {
            if (!resettingFromUserData)
            {
                CommonGuiData.EventTracker.AddEvent(eventId, details);
                if (!Logic.EventTracker.InhibitNotification(eventId))
                {
                    OnWISERUserAction(new WISERUserActionEventArgs(eventId, details));
                }
            }
        }

        private bool f1HelpEnabled;
        public bool F1HelpEnabled
        {
            get { return f1HelpEnabled; }
            set { f1HelpEnabled = value; }
        }

        private LORVIRA.Wiser.GuiLayer.Util.WISERHelp.WISERHelpTopics helpTopic;
        public LORVIRA.Wiser.GuiLayer.Util.WISERHelp.WISERHelpTopics HelpTopic
        {
            get { return helpTopic; }
            set { helpTopic = value; }
        }

        /// <summary>
        /// Hides the inherited DesignMode with a public property answered by GuiUtil.IsDesignMode.
        /// </summary>
        public bool DesignMode
        {
            get { return GuiUtil.IsDesignMode(this); }
        }

        /// <summary>
        /// The flag is set before the load hook runs and cleared after it, which is what keeps
        /// TrackEvent silent during the hook.
        /// </summary>
        public void ResetFromUserData()
        {
            this.resettingFromUserData = true;
            this.ResetFromUserData_LoadData();
            this.resettingFromUserData = false;
        }

        protected virtual void ResetFromUserData_LoadData()
        {
        }

        private bool resettingFromUserData = false;
        protected bool ResettingFromUserData
        {
            get { return resettingFromUserData; }
        }
    }
}

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// Concrete subclass whose hooks do nothing, so an instance made through the provider loads no
    /// data and raises no user-action event.
    /// </summary>
    internal class ConcreteWISERControlBase : WISERControlBase
    {
        protected override void ResetFromUserData_LoadData()
        {
        }

        protected override void OnWISERUserAction(WISERUserActionEventArgs e)
        {
        }
    }

    class ConcreteClassProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Chains to the provider already registered for WISERControlBase, so every query not
        /// overridden below falls back to it.
        /// </summary>
        public ConcreteClassProvider()
            : base(TypeDescriptor.GetProvider(typeof(WISERControlBase)))
        {
        }

        public override Type GetReflectionType(Type objectType, Object instance)
        {
            // Only the exact base type is redirected; subclasses keep their own reflection type.
            if (objectType == typeof(WISERControlBase))
            {
                return typeof(ConcreteWISERControlBase);
            }

            return base.GetReflectionType(objectType, instance);
        }

        public override Object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, Object[] args)
        {
            if (objectType == typeof(WISERControlBase))
            {
                objectType = typeof(ConcreteWISERControlBase);
            }

            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
