using LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    /// <summary>
    /// Wrapper for the WiserMediator used within the SubCompare module
    /// </summary>
    public class SubCompareMediator : WiserMediator, ReferenceMediator
    {
        WiserMediator mForwardMediator;
        SubCompareKsMediator mCompareKsMediator;

        /// <summary>
        /// Creates a new instance of the SubCompareMediator class.
        /// It forwards the methods of the WiserMediator to the object from which it is created.
        /// It also delegates the SubstanceMediator interface methods to internal methods that
        /// are tailored to the SubCompare module.
        /// </summary>
        /// <param name="forwardMediator">Mediator this SubCompareMediator will forward to</param>
        public SubCompareMediator(WiserMediator forwardMediator, SubCompare subCompare)
        {
            this.mForwardMediator = forwardMediator;
            // This passes itself, not the forward mediator. Renderers inside the comparison then
            // get this object's SubstanceMediator instead of the main window's.
            this.mCompareKsMediator = new SubCompareKsMediator(this, subCompare);
        }

        #region WiserMediator Implementation

        /// <summary>
        /// Help lookups are forwarded unchanged.
        /// </summary>
        public HelpIdMediator HelpId
        {
            get
            {
                return mForwardMediator.HelpId;
            }
        }

        /// <summary>
        /// This is the only mediator member not forwarded, so substance requests stay inside the
        /// comparison module.
        /// </summary>
        public SubstanceMediator SubstanceMediator
        {
            get
            {
                return mCompareKsMediator;
            }
        }

        /// <summary>
        /// Material requests are forwarded unchanged.
        /// </summary>
        public MaterialMediator MaterialMediator
        {
            get
            {
                return mForwardMediator.MaterialMediator;
            }
        }

        /// <summary>
        /// Navigation requests leave the comparison and are handled by the forward mediator.
        /// </summary>
        public void ShowKnownSubstances()
        {
            this.mForwardMediator.ShowKnownSubstances();
        }

        public void ShowHelpId()
        {
            this.mForwardMediator.ShowHelpId();
        }

        public void ShowTools()
        {
            this.mForwardMediator.ShowTools();
        }

        public void ShowTools(int parentToolId)
        {
            this.mForwardMediator.ShowTools(parentToolId);
        }
        public void ShowTool(ToolInfo toolInfo)
        {
            this.mForwardMediator.ShowTool(toolInfo);
        }

        public void ShowReferenceDocument(ReferenceDocument document)
        {
            this.mForwardMediator.ShowReferenceDocument(document);
        }

        public void ShowReferenceTopic(ReferenceTopic topic)
        {
            this.mForwardMediator.ShowReferenceTopic(topic);
        }

        public void ShowReferenceDoc(ReferenceDocument doc)
        {
            this.mForwardMediator.ShowReferenceDoc(doc);
        }

        #endregion
    }
}
