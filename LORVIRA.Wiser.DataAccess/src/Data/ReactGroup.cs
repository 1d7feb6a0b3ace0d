/*
 * Represents a reactive group with text for flammability, reactivity, toxicity and other
 * characteristics, plus a special-hazard flag, and implements Mixable. The static WaterGroup
 * property loads group 100 through ReactGroupDAO and caches it for every caller. ReactGroups wraps
 * the group itself in a one-element list, which matches the type of Substance.ReactGroups.
 * Equality and hashing use only Id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	[Serializable]
	public class ReactGroup : Mixable
	{
		private static int WATER_GROUP_ID = 100;
		/// <summary>
		/// This field is shared across all instances. If FindGroup returns null, the lookup runs
		/// again on the next access.
		/// </summary>
		private static ReactGroup sWaterGroup = null;

		private int mId;
		private string mName;
		private string mFlammability;
		private string mReactivity;
		private string mToxicity;
		private string mOtherCharacteristics;
		private bool mIsSpecialHazard;

		/// <summary>
		/// The list is built on first read rather than in the constructors, so instances made
		/// either way get it.
		/// </summary>
		private List<ReactGroup> mReactGroups; //derived

		public static ReactGroup WaterGroup
		{
			get
			{
				if (sWaterGroup == null)
				{
					sWaterGroup = ReactGroupDAO.FindGroup(WATER_GROUP_ID);
				}
				return sWaterGroup;
			}
		}

		public ReactGroup(
			int id,
			string name,
			string flammability,
			string reactivity,
			string toxicity,
			string otherCharacteristics,
			bool isSpecialHazard)
		{
			mId = id;
			mName = name;
			mFlammability = flammability;
			mReactivity = reactivity;
			mToxicity = toxicity;
			mOtherCharacteristics = otherCharacteristics;
			mIsSpecialHazard = isSpecialHazard;
		}

		public ReactGroup() { }

		public int Id
		{
			get { return mId; }
			set { mId = value; }
		}

		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		public string Flammability
		{
			get { return mFlammability; }
			set { mFlammability = value; }
		}

		public string Reactivity
		{
			get { return mReactivity; }
			set { mReactivity = value; }
		}

		public string Toxicity
		{
			get { return mToxicity; }
			set { mToxicity = value; }
		}

		public string OtherCharacteristics
		{
			get { return mOtherCharacteristics; }
			set { mOtherCharacteristics = value; }
		}

		public bool IsSpecialHazard
		{
			get { return mIsSpecialHazard; }
			set { mIsSpecialHazard = value; }
		}

		[XmlIgnore]
		public List<ReactGroup> ReactGroups
		{
			get
			{
				if (mReactGroups == null)
				{
					mReactGroups = new List<ReactGroup>();
					// The group adds itself as the only member, so the list never holds more than
					// this instance unless a caller adds to the returned list.
					mReactGroups.Add(this);
				}
				return mReactGroups;
			}
		}

		public override bool Equals(object obj)
		{
			bool ret = false;
			if (obj != null && obj is ReactGroup)
			{
				ret = ((ReactGroup)obj).Id == this.Id;
			}
			return ret;
		}

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
