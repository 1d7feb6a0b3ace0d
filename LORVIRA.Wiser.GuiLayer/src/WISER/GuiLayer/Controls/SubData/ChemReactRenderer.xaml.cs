/*
 * Shows the reactivity tool for the current substance, starting the mix with that substance alone
 * and locking it in the tool. It saves and restores the substance together with the current mix as
 * history state.
 */
using System.Collections.Generic;
using System.Windows;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.Reactivity;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public partial class ChemReactRenderer : StandardDataRenderer
    {
        private Substance mLastSubstance;

        public ChemReactRenderer()
        {
            InitializeComponent();
        }

        public override object HistoricalState
        {
            get {
                return new State {
                    Substance = Substance,
                    mMix = mReactTool.MixableMix                
                };
            }
            set
            {
                // Accepts only a State built by the getter above; any other object throws
                // InvalidCastException on this cast.
                State state = (State)value;
                base.Substance = state.Substance;
                mReactTool.LockedSubstance = state.Substance;
                mReactTool.MixableMix = state.mMix;
            }
        }

        public override void UpdateData()
        {
            // Equals-based check: showing the same substance again keeps the tool's current mix
            // instead of resetting it to one item.
            if (mLastSubstance != null && mLastSubstance.Equals(Substance))
	        {
                // don't update if display substance is the same
                return;
	        }
            mLastSubstance = Substance;

            // A new substance always starts a fresh mix that holds just that substance.
            List<Mixable> mixables = new List<Mixable>();
            mixables.Add(Substance);
            mReactTool.LockedSubstance = Substance;
            mReactTool.MixableMix = mixables;
        }


        public override ISubstancePrintPreview CreatePrintPreview()
        {
            return mReactTool.CreatePrintPreview();
        }

        class State
        {
            public Substance Substance { get; set; }
            public List<Mixable> mMix { get; set; }
        }
    }
}
