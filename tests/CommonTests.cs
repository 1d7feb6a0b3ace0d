/*
 * Checks three common helpers: an integer search tree, conversion between comma-separated text and
 * an ArrayList, and lookup of settings and of files beside the running program. The assembly
 * attribute runs all tests one at a time, because the program keeps static state.
 */
using System.Collections;
using System.IO;
using System.Text;
using LORVIRA.Wiser.Common.Util;
using Xunit;

// The program's classes keep static state (connection factory, paths, WinForms), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORVIRA.Wiser.Tests
{
	public class CommonTests
	{
		[Fact]
		public void IntBinaryTreeFindsOnlyInsertedValues()
		{
			IntBinaryTree tree = new IntBinaryTree();
			Assert.True(tree.IsTreeEmpty());
			// The value 2 is inserted twice; the test only requires Find to report it, not how
			// duplicates are stored.
			foreach (int i in new[] { 5, 2, 8, 2, 9 })
			{
				tree.Insert(i);
			}
			Assert.True(tree.Find(2) && tree.Find(8) && tree.Find(9));
			Assert.False(tree.Find(3));
		}

		[Fact]
		public void ListStringConverterRoundTripsAndSkipsEmptyPieces()
		{
			Assert.Equal("3, 17", ListStringConverter.ListToString(new ArrayList { 3, 17 }).ToString());
			// The two empty pieces after the trailing commas add no entries, so the list holds
			// just 3 and 17.
			Assert.Equal(new ArrayList { 3, 17 }, ListStringConverter.StringToList(new StringBuilder("3, 17,,")));
			Assert.Null(ListStringConverter.StringToList(null));
		}

		[Fact]
		public void SettingsAndApplicationPathComeFromTheRunningProgram()
		{
			Assert.Equal("sqlite", ConfigurationSettings.GetSetting("Database Type"));
			Assert.Null(ConfigurationSettings.GetSetting("No Such Setting"));
			Assert.True(File.Exists(ApplicationPath.AppendFileName("Wiser.Common.dll")));
		}
	}
}
