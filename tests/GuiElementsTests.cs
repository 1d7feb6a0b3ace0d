/*
 * Builds the WinForms category tree and group-by menu from database rows and checks their contents
 * and behaviour. The tree is filled by its constructor, so the tests read its nodes at once.
 * Setting Filter checks the listed categories and checks a parent only when all its children are
 * listed. The group-by maker fills the menu it is given and raises SubjectSelected with the
 * clicked item's subject.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Controls;
using LORVIRA.Wiser.GuiElements.Util;
using Xunit;
using MenuItem = System.Windows.Forms.MenuItem;

namespace LORVIRA.Wiser.Tests
{
	public class GuiElementsTests
	{
		/// <summary>
		/// Returns the item texts of one menu level in order, for comparison with the expected
		/// arrays.
		/// </summary>
		private static string[] Texts(Menu.MenuItemCollection items)
		{
			return items.Cast<MenuItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void CategoryTreeFillsFromTheSampleCategories()
		{
			using (CategoryTreeViewCf tree = new CategoryTreeViewCf())
			{
				Assert.Equal(new[] { "Chemical", "Radiological", "Biological" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal(new[] { "Toxic Industrial Chemicals", "Chemical Warfare Agents" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		[Fact]
		public void CategoryFilterChecksAParentOnlyWhenAllItsChildrenAre()
		{
			using (CategoryTreeViewCf tree = new CategoryTreeViewCf())
			{
				TreeNode chemical = tree.Nodes[0];
				SubstanceCategory tic = (SubstanceCategory)chemical.Nodes[0].Tag;
				SubstanceCategory cwa = (SubstanceCategory)chemical.Nodes[1].Tag;

				tree.Filter = new CategoryFilter(new List<SubstanceCategory> { tic });
				Assert.False(chemical.Checked);
				tree.Filter = new CategoryFilter(new List<SubstanceCategory> { tic, cwa });
				Assert.True(chemical.Checked);
				Assert.Equal(new[] { tic, cwa }, tree.Filter.Categories);
			}
		}

		[Fact]
		public void GroupByMenuListsTheSearchSubjectsOfEachType()
		{
			using (ContextMenu menu = new ContextMenu())
			{
				GroupByMenuMaker maker = new GroupByMenuMaker(menu);
				Assert.Equal(new[] { "None", "Properties", "Symptoms", "Categories", "NFPA 704", "Transport" }, Texts(menu.MenuItems));
				Assert.Equal(new[] { "Substance Category" }, Texts(menu.MenuItems[3].MenuItems));
				Assert.Equal(new[] { "Health", "Flammability" }, Texts(menu.MenuItems[4].MenuItems));
				Assert.Equal(new[] { "Placard", "Rail Car", "Road Trailer" }, Texts(menu.MenuItems[5].MenuItems));

				SearchSubject chosen = null;
				maker.SubjectSelected += (s, e) => chosen = e.Subject;
				// Flammability is the second item under NFPA 704, so clicking it must report that
				// subject through the event.
				menu.MenuItems[4].MenuItems[1].PerformClick();
				Assert.Equal("Flammability", chosen.SearchSubjectValue);
			}
		}
	}
}
