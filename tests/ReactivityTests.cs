using System.Collections.Generic;
using System.Linq;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// Chemical reactivity: the mix is built from the search the reactivity screen runs
	/// (substances, reactive groups, "Add Water") and mixed pair by pair on the sample reactivity rows.
	/// </summary>
	public class ReactivityTests
	{
		[Fact]
		public void MixOfTwoSubstancesAndWaterPredictsHazardsAndGases()
		{
			Substance chlorine = SubstanceDAO.FindChemReactSubstances("chlor", -1).Single();
			// Ammonia is listed under its name and a synonym; either row adds the same substance.
			Substance ammonia = SubstanceDAO.FindChemReactSubstances("ammonia", -1).First();
			Assert.Contains(ReactGroup.WaterGroup, ReactGroupDAO.FindGroups("water"));

			ComplexReaction reaction = new ComplexReaction();
			reaction.MixableMix = new List<Mixable> { chlorine, ammonia, ReactGroup.WaterGroup };

			// Oxidizers + bases and oxidizers + water react; bases + water do not.
			Assert.Equal(new[] { "Exothermic reaction at ambient temperatures", "Generation of toxic gas" },
				reaction.HazardLookup.Keys.Select(h => h.Name).OrderBy(n => n));
			Assert.All(reaction.HazardLookup.Values, mixes => Assert.Equal(2, mixes.Count));
			Assert.Equal(new[] { "Chloramine", "Hydrogen chloride", "Nitrogen trichloride" },
				reaction.GasProducedLookup.Keys.Select(g => g.DisplayName).OrderBy(n => n));
			ReactionMix hcl = reaction.GasProducedLookup.Single(g => g.Key.Formula == "HCl").Value.Single();
			Assert.Equal(new MixCombo(ReactGroup.WaterGroup, chlorine), hcl.Mixes.Single());
			// The print preview shows each hazard type's icon.
			Assert.All(reaction.HazardLookup.Keys, h => Assert.Equal(0x89, h.Type.Icon[0]));
		}

		[Fact]
		public void MixWithoutReactingGroupsHasNoHazardsOrGases()
		{
			Substance sarin = SubstanceDAO.FindByID(3);
			Substance anthrax = SubstanceDAO.FindByID(5);
			Assert.Null(Reaction.React(sarin.ReactGroups.Single(), ReactGroup.WaterGroup));
			Assert.Empty(anthrax.ReactGroups);

			ComplexReaction reaction = new ComplexReaction();
			reaction.MixableMix = new List<Mixable> { SubstanceDAO.FindByID(1), sarin };
			Assert.NotEmpty(reaction.HazardLookup);

			// A new mix replaces the results of the last one.
			reaction.MixableMix = new List<Mixable> { sarin, anthrax, ReactGroup.WaterGroup };
			Assert.Empty(reaction.HazardLookup);
			Assert.Empty(reaction.GasProducedLookup);
		}
	}
}
