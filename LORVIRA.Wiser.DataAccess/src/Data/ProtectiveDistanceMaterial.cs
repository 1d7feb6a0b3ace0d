using System;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A material choice for protective distances. A null name stands for the worst-case option.
	/// </summary>
	public class ProtectiveDistanceMaterial
	{
		private string mName;
		private int mUnNumber;

		public ProtectiveDistanceMaterial()
		{}

		public ProtectiveDistanceMaterial(int unNumber, string name)
		{
			mName = name;
			mUnNumber = unNumber;
		}

		public string Name
		{
			get {return mName;}
			set {mName = value;}
		}

		public int UnNumber
		{
			get {return mUnNumber;}
			set {mUnNumber = value;}
		}

		/// <summary>
		/// True for the worst-case option, the one without a name.
		/// </summary>
		public bool IsWorstCase
		{
			get {return mName == null;}
		}

		/// <summary>
		/// The choice as an ERG material with its UN number and name.
		/// </summary>
		public ErgMaterial Material
		{
			get {return new ErgMaterial {UnNumber = mUnNumber, Name = mName};}
		}

		public override string ToString()
		{
			if (mName == null)
			{
				return "Use Worst Case distances";
			}
			else
			{
				// Line breaks in multi-line names are joined with " / ", so UN1005 "A\nB" shows as
				// "UN1005 - A / B".
				string formattedName = mName.Replace("\n", " / ");
				return "UN" + mUnNumber + " - " + formattedName;
			}
		}

		public ProtectiveDistanceMaterial Clone()
		{
			return new ProtectiveDistanceMaterial(mUnNumber, mName);
		}
	}
}
