/*
 * Builds a printable reactivity report in a flow document and shows it in a modal preview window
 * with print and cancel buttons. SetContent fills the document's named lists from the caller's
 * data in four passes. These are the mixed materials with their special-hazard groups, the hazards
 * grouped by hazard type, the gas products, and one entry per non-empty reaction between two
 * reactive groups; the footer is written last. Headings of empty hazard or gas sections are
 * removed from the document. Styles, separators and section titles come from window resources
 * looked up by the keys declared at the top. SetContent must run before ShowPrintPreview, which
 * blocks in ShowDialog until the window closes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.GuiLayer.Util;


namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity {
    /// <summary>
    /// Interaction logic for PrintChemReact.xaml
    /// </summary>
    public partial class PrintChemReact : Window, ISubstancePrintPreview {
        /// <summary>
        /// Keys of resources looked up with FindResource in SetContent; a key absent from the
        /// resources makes FindResource throw.
        /// </summary>
        const string REACT_MATERIAL_TITLE_KEY     = "ReactMaterialTitle";
        const string REACT_HAZARD_TITLE_KEY       = "ReactHazardTitle";
        const string REACT_HAZARD_NOTE_TITLE_KEY  = "ReactHazardNoteTitle";
        const string REACT_GAS_TITLE_KEY          = "ReactGasTitle";
        const string REACT_GAS_REF_TITLE_KEY      = "ReactGasRefTitle";
        const string INTRINSIC_SEP_KEY            = "IntrinsicSeperator";
        const string REACT_GROUP_SEP_KEY          = "ReactGroupSeperator";
        const string REACT_MATERIAL_SEP_KEY       = "ReactMaterialSeperator";
        const string DEFAULT_STYLE                = "DefaultStyle";
        const string INTRINSIC_STYLE              = "IntrinsicStyle";
        const string HAZARD_TYPE_STYLE_KEY        = "HazardTypeStyle";
        const string HAZARD_LIST_STYLE_KEY        = "HazardListStyle";
        const string REACT_GROUP_STYLE_KEY        = "ReactionGroupTitle";
        const string REACT_SUBTITLE_STYLE_KEY     = "ReactionSubtitle";
        const string REACT_DOC_STYLE_KEY          = "ReactionDoc";
        const string DETAILS_HAZARD_LIST_STYLE_KEY = "ReactionHazardListStyle";
        const string DETAILS_LIST_STYLE_KEY       = "ReactionDetailListStyle";
        const string FOOTER_KEY                   = "Footer";
        /// <summary>
        /// Pixel size of the hazard-type icon in each hazard section header, versus 16 for the
        /// smaller icons beside each hazard in a reaction entry.
        /// </summary>
        const int    HAZARD_TYPE_IMG_SIZE         = 32;
        const int    HAZARD_IMG_SIZE              = 16;

        public PrintChemReact() {
            InitializeComponent();
        }

        #region ISubstancePrintPreview Members

        public Substance PrintSubstance { get; set; }
        public String PrintedAlias { get; set; }
        public String PrintedCas { get; set; }
        public String PrintedUnna { get; set; }
        public String PrintedStcc { get; set; }
        
        public void ShowPrintPreview() {
            ShowDialog();
        }

        #endregion

        /// <summary>
        /// Appends to the document's lists instead of replacing their contents, so a second call
        /// adds another copy of every entry. Hazards and gases arrive as the key sets of
        /// dictionaries that map each item to its reaction mixes; only the keys are used here.
        /// </summary>
        public void SetContent(List<Mixable> mix, List<ReactionMix> reactionMixes, Dictionary<ReactHazard, List<ReactionMix>>.KeyCollection hazards, Dictionary<ReactGasProduct, List<ReactionMix>>.KeyCollection gases) {
            Style defaultStyle = (Style)FindResource(DEFAULT_STYLE);
            Style intrinsicStyle = (Style)FindResource(INTRINSIC_STYLE);
            Style hazardTypeStyle = (Style)FindResource(HAZARD_TYPE_STYLE_KEY);
            Style hazardListStyle = (Style)FindResource(HAZARD_LIST_STYLE_KEY);
            Style reactGroupStyle = (Style)FindResource(REACT_GROUP_STYLE_KEY);
            Style reactSubtitleStyle = (Style)FindResource(REACT_SUBTITLE_STYLE_KEY);
            Style reactDocStyle = (Style)FindResource(REACT_DOC_STYLE_KEY);
            Style detailHazardListStyle = (Style)FindResource(DETAILS_HAZARD_LIST_STYLE_KEY);
            Style detailListStyle = (Style)FindResource(DETAILS_LIST_STYLE_KEY);
            String intrinsicSep = (String)FindResource(INTRINSIC_SEP_KEY);

            Paragraph para;
            InlineUIContainer container;
            ListItem item;
            Paragraph intrinsicPara;
            // add each mixable to the mixables list
            foreach (Mixable mixable in mix) {
                // Each mixable becomes one list item: its name, plus a second paragraph naming its
                // special-hazard reactive groups when it has any.
                item = new ListItem();
                para = new Paragraph(new Run(mixable.Name));
                para.Style = defaultStyle;
                item.Blocks.Add(para);
                StringBuilder sbIntrinsic = new StringBuilder();
                // Joins only groups whose IsSpecialHazard is true, with the separator before every
                // name but the first; for groups A (special), B (not) and C (special) the text is
                // A, separator, C. A null ReactGroups or no special groups leaves the builder
                // empty, and no second paragraph is added.
                if (mixable.ReactGroups != null) {
                    Boolean isFirst = true;
                    foreach (ReactGroup group in mixable.ReactGroups) {
                        if (group.IsSpecialHazard) {
                            if (isFirst == false) {
                                sbIntrinsic.Append(intrinsicSep);
                            }
                            else {
                                isFirst = false;
                            }
                            sbIntrinsic.Append(group.Name);

                        }
                    }
                }
                if (sbIntrinsic.ToString().Length > 0) {
                    intrinsicPara = new Paragraph(new Run(sbIntrinsic.ToString()));
                    intrinsicPara.Style = intrinsicStyle;
                    item.Blocks.Add(intrinsicPara);
                }

                mMixList.ListItems.Add(item);
            }

            // add hazards
            ReactHazardType type = null;
            // Hazards are sorted by type name so each type's hazards sit together. A new item with
            // the type name and icon starts whenever the type changes, and the previous item is
            // added to mHazardList only then. Example: h1 (type T1), h2 (T2), h3 (T1), with T1
            // sorting first, become T1 [h1, h3] then T2 [h2].
            ListItem hazardItem = null;
            {
                List hazardList = null;
                foreach (ReactHazard hazard in hazards.OrderBy(hazard => hazard.Type.Name)) {
                    if (!hazard.Type.Equals(type)) {
                        type = hazard.Type;
                        if (hazardItem != null) {
                            hazardItem.Blocks.Add(hazardList);
                            mHazardList.ListItems.Add(hazardItem);
                        }
                        hazardItem = new ListItem();
                        para = new Paragraph();
                        para.Style = hazardTypeStyle;
                        para.Inlines.Add(new Run(hazard.Type.Name));
                        para.Inlines.Add(new Run("  "));
                        container = new InlineUIContainer(ImageUtil.CreateImageFromBitmap(hazard.Type.Icon, HAZARD_TYPE_IMG_SIZE, HAZARD_TYPE_IMG_SIZE));
                        container.BaselineAlignment = System.Windows.BaselineAlignment.Center;
                        para.Inlines.Add(container);
                        hazardItem.Blocks.Add(para);
                        hazardList = new List();
                        hazardList.Style = hazardListStyle;
                    }
                    para = new Paragraph(new Run(hazard.Name));
                    para.Style = defaultStyle;
                    hazardList.ListItems.Add(new ListItem(para));
                }
                // The last type's item is never added inside the loop, so it is added here;
                // hazardItem is still null when there were no hazards.
                if (hazardItem != null) {
                    hazardItem.Blocks.Add(hazardList);
                    mHazardList.ListItems.Add(hazardItem);
                }
            }
            // Without hazards the section heading is removed, so no empty titled section is
            // printed; gases below work the same way.
            if (mHazardList.ListItems.Count == 0) {
                mDoc.Blocks.Remove(mHazardSubtitle);
            }
            

            // add gases
            {
                ListItem gasItem;
                // Gases are listed in the key collection's order, one display name per item,
                // without sorting.
                foreach (ReactGasProduct gas in gases) {
                    gasItem= new ListItem();
                    para = new Paragraph(new Run(gas.DisplayName));
                    para.Style = defaultStyle;
                    gasItem.Blocks.Add(para);
                    mGasesList.ListItems.Add(gasItem);
                }
            }
            if (mGasesList.ListItems.Count == 0) {
                mDoc.Blocks.Remove(mGasSubtitle);
            }

            // add reaction mixes
            String groupSep = (String)FindResource(REACT_GROUP_SEP_KEY);
            // Separators between the two group names of a reaction title and between the two
            // materials of a combo.
            String mixSep = (String)FindResource(REACT_MATERIAL_SEP_KEY);

            foreach (ReactionMix reactMix in reactionMixes) {
                // List MixableReaction
                if (!reactMix.Reaction.isEmpty) {
                    // Reactions flagged isEmpty get no entry. Each remaining entry has the title
                    // Group1, separator, Group2, then a materials subtitle and the list of
                    // material pairs, followed by optional sections.
                    ListItem reactGroupPair = new ListItem();
                    para = new Paragraph(new Run(reactMix.Reaction.Group1.Name + groupSep + reactMix.Reaction.Group2.Name));
                    para.Style = reactGroupStyle;
                    reactGroupPair.Blocks.Add(para);

                    para = new Paragraph(new Run(FindResource(REACT_MATERIAL_TITLE_KEY) as string));
                    para.Style = reactSubtitleStyle;
                    reactGroupPair.Blocks.Add(para);

                    List mixableReactList = new List();
                    mixableReactList.Style = detailListStyle;
                    foreach (MixCombo combo in reactMix.Mixes) {
                        para = new Paragraph(new Run(combo.Mixable1.Name + mixSep + combo.Mixable2.Name));
                        para.Style = defaultStyle;
                        mixableReactList.ListItems.Add(new ListItem(para));
                    }
                    reactGroupPair.Blocks.Add(mixableReactList);

                    //List hazards
                    if (reactMix.Reaction.HazardList.Count > 0) {
                        // The hazards, hazard note, gas products and gas reference sections each
                        // appear only when they have content; the note and the reference are
                        // skipped when null or only whitespace.
                        para = new Paragraph(new Run(FindResource(REACT_HAZARD_TITLE_KEY) as string));
                        para.Style = reactSubtitleStyle;
                        reactGroupPair.Blocks.Add(para);

                        List hazardListObj = new List();
                        hazardListObj.Style = detailHazardListStyle;
                        foreach (ReactHazard hazard in reactMix.Reaction.HazardList) {
                            para = new Paragraph();
                            para.Style = defaultStyle;
                            // Each hazard row shows its type's icon at 16 pixels, two spaces, then
                            // the hazard name; the icon is centred on the text baseline.
                            container = new InlineUIContainer(ImageUtil.CreateImageFromBitmap(hazard.Type.Icon, HAZARD_IMG_SIZE, HAZARD_IMG_SIZE));
                            container.BaselineAlignment = System.Windows.BaselineAlignment.Center;
                            para.Inlines.Add(container);
                            para.Inlines.Add(new Run("  "));
                            para.Inlines.Add(new Run(hazard.Name));
                            hazardListObj.ListItems.Add(new ListItem(para));
                        }
                        reactGroupPair.Blocks.Add(hazardListObj);
                    }

                    // HazardDoc
                    if (reactMix.Reaction.HazardsDoc != null && reactMix.Reaction.HazardsDoc.Trim().Length > 0) {
                        para = new Paragraph(new Run(FindResource(REACT_HAZARD_NOTE_TITLE_KEY) as string));
                        para.Style = reactSubtitleStyle;
                        reactGroupPair.Blocks.Add(para);

                        para = new Paragraph(new Run(reactMix.Reaction.HazardsDoc));
                        para.Style = reactDocStyle;
                        reactGroupPair.Blocks.Add(para);
                    }

                    //List GasProducts
                    if (reactMix.Reaction.GasProductList.Count > 0) {
                        para = new Paragraph(new Run(FindResource(REACT_GAS_TITLE_KEY) as string));
                        para.Style = reactSubtitleStyle;
                        reactGroupPair.Blocks.Add(para);

                        List gasProdListObj = new List();
                        gasProdListObj.Style = detailListStyle;
                        foreach (ReactGasProduct gasProd in reactMix.Reaction.GasProductList) {
                            para = new Paragraph(new Run(gasProd.DisplayName));
                            para.Style = defaultStyle;
                            gasProdListObj.ListItems.Add(new ListItem(para));
                        }
                        reactGroupPair.Blocks.Add(gasProdListObj);
                    }

                    // GasReference
                    if (reactMix.Reaction.GasReference != null && reactMix.Reaction.GasReference.Trim().Length > 0) {
                        para = new Paragraph(new Run(FindResource(REACT_GAS_REF_TITLE_KEY) as string));
                        para.Style = reactSubtitleStyle;
                        reactGroupPair.Blocks.Add(para);

                        para = new Paragraph(new Run(reactMix.Reaction.GasReference));
                        para.Style = reactDocStyle;
                        reactGroupPair.Blocks.Add(para);
                    }
                    mReactionList.ListItems.Add(reactGroupPair);
                }
            }//end foreach reactMix

            string footerText = (string)FindResource(FOOTER_KEY);
            // The footer resource is a format string: {0} receives the product name and {1} the
            // version string.
            footerText = string.Format(footerText, VersionInfo.ProductName, VersionInfo.VersionString());
            mAppFooterPara.Inlines.Add(new Run(footerText));
            mCompanyFooterPara.Inlines.Add(new Run(VersionInfo.CompanyName));

        }

        private void mPrintButton_Click(object sender, RoutedEventArgs e) {
            // Sends the standard Print command to the document reader, then closes the preview
            // whatever the outcome.
            ApplicationCommands.Print.Execute(null, mDocReader);
            Close();
        }

        private void mCancelButton_Click(object sender, RoutedEventArgs e) {
            Close();
        }

    }
}
