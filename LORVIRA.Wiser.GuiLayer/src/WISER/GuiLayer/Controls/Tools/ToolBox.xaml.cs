/*
 * Tree of tools. On construction it loads only the top-level tool items and wraps each in a
 * ToolItemView, whose constructor builds the child views, then binds them to the tree. A button
 * click either expands a branch or asks the Mediator to open a leaf tool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    /// <summary>
    /// Interaction logic for ToolBox
    /// </summary>
    public partial class ToolBox : UserControl
    {
        public ToolBox()
        {
            InitializeComponent();

            // Do not run design mode for graphical designer
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            //only retrieve the top levels
            ArrayList toolItems = ToolItem.RetrieveTopLevelItems();

            List<ToolItemView> data = new List<ToolItemView>();

            foreach (ToolItem toolItem in toolItems)
            {
                data.Add(new ToolItemView(toolItem));
            }

            mToolTree.ItemsSource = data;
        }

        public WiserMediator Mediator
        {
            get;
            set;
        }

        private void Button_Click(Object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                // Each button's Tag carries the ToolItemView it belongs to.
                ToolItemView toolView = button.Tag as ToolItemView;
                if (toolView != null)
                {
                    if (toolView.Children != null && toolView.Children.Count > 0)
                    {
                        toolView.IsExpanded = !toolView.IsExpanded;
                    }
                    else
                    {
                        // Leaves with a ToolId of zero or less do nothing when clicked. Mediator
                        // must be set before a leaf with a positive id is clicked.
                        if (toolView.ToolItem.ToolId > 0)
                        {
                            //directly show control
                            Mediator.ShowTool(ToolControlFactory.Instance.CreateToolInfo(toolView.ToolItem));                            
                        }
                    }
                }
            }
            // Marked handled in every case, so the routed click does not bubble further.
            e.Handled = true;
        }
    }
}
