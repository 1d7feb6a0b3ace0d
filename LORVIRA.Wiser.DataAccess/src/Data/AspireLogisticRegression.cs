/*
 * Stores four curve parameters named bottom, top, log EC50 and Hill slope, fitted for one
 * material: metal, skin or clothing. The static members pass straight through to
 * AspireLogisticRegressionDAO. They return either every material's set, keyed by Material, or the
 * set for one material. The class only holds the numbers and does not evaluate the curve.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class AspireLogisticRegression
	{
		/// <summary>
		/// The explicit values 1 to 3 also serve as hash codes in GetHashCode, so renumbering them
		/// changes hashing.
		/// </summary>
		public enum Material
		{
			METAL = 1,
			SKIN = 2,
			CLOTHING = 3
		}

		#region Static members

		public static Dictionary<Material, AspireLogisticRegression> GetAll()
		{
			return AspireLogisticRegressionDAO.getAll();
		}

		public static AspireLogisticRegression FindByMaterial(Material material)
		{
			return AspireLogisticRegressionDAO.findByMaterial(material);
		}

		#endregion

		#region Private members

		private double mBottom;
		private double mTop;
		private double mLogEc50;
		private double mHillslope;
		private Material mMaterialType;

		#endregion

		#region Constructors

		public AspireLogisticRegression(double bottom, double top, double logEc50, double hillslope, Material materialType)
		{
			this.mBottom = bottom;
			this.mTop = top;
			this.mLogEc50 = logEc50;
			this.mHillslope = hillslope;
			this.mMaterialType = materialType;
		}
		#endregion

		#region Public getter methods

		public double Bottom
		{
			get
			{
				return mBottom;
			}
		}

		public double Top
		{
			get
			{
				return mTop;
			}
		}

		public double LogEc50
		{
			get
			{
				return mLogEc50;
			}
		}

		public double Hillslope
		{
			get
			{
				return mHillslope;
			}
		}

		public Material MaterialType
		{
			get
			{
				return mMaterialType;
			}
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Compares all five fields with exact double equality, so values that differ only by
		/// rounding count as different.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is AspireLogisticRegression)
			{
				AspireLogisticRegression other = (AspireLogisticRegression)obj;
				return (other.Bottom == this.Bottom && other.Top == this.Top && other.LogEc50 == this.LogEc50 && other.Hillslope == this.Hillslope && other.MaterialType == this.MaterialType);
			}

			return result;
		}

		/// <summary>
		/// Uses only the material. Equal objects always share a material, so this agrees with
		/// Equals, and different fits for one material fall back to Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)this.MaterialType;
		}

		#endregion
	}
}
