/*
 * Stores user preferences as PREFERENCE elements with Name and Value attributes, under a
 * PREFERENCES element in the XML document held by the XmlDAO base. When that element is absent,
 * the constructor creates it, seeds defaults and saves. Reads go through GetValue, which builds a
 * Preference from the matching element. The typed GetPreference overloads fall back to a
 * caller-supplied default. SetPreference edits an existing element in place or appends a new one.
 */
using System;
using System.Xml;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class XMLPreferenceDAO: XmlDAO
	{
		private static string PREFERENCES_TAG = "PREFERENCES";
		private static string PREFERENCE_TAG = "PREFERENCE";
		private static string PREFERENCE_NAME = "Name";
		private static string PREFERENCE_VALUE = "Value";

		/// <summary>
		/// Keys stored in the Name attribute, each beside its _DEFAULT value where one is given.
		/// </summary>
		public static string PROFILE_MANUALLY_SET = "ProfileManuallySet";
		public static bool PROFILE_MANUALLY_SET_DEFAULT = false;

		public static string ALL_SEARCH_VAL_SELECT = "AllSearchValSelect";
		public static bool ALL_SEARCH_VAL_SELECT_DEFAULT = false;

		public static string CONFIRM_SUBS_REMOVAL = "ConfirmSubstanceRemoval";
		public static bool CONFIRM_SUBS_REMOVAL_DEFAULT = true;

		public static string AUTO_UPDATE_ON_STARTUP = "AutoUpdateOnStartup";

		public static string MAP_INITIAL_ADDRESS = "InitialMapAddress";
		public static string MAP_INITIAL_ADDRESS_DEFAULT = "U.S.A.";

		public static string MAP_OVERLAY_FILL_COLOR = "MapFillColor";
		public static string MAP_OVERLAY_FILL_COLOR_DEFAULT = "gold";

		public static string MAP_OVERLAY_LINE_COLOR = "MapLineColor";
		public static string MAP_OVERLAY_LINE_COLOR_DEFAULT = "red";

		public static string MAP_OVERLAY_FILL_TRANSPARENCY =  "FillTransparency";
		public static string MAP_OVERLAY_FILL_TRANSPARENCY_DEFAULT = "0.3";

		public static string MAP_OVERLAY_LINE_TRANSPARENCY =  "LineTransparency";
		public static string MAP_OVERLAY_LINE_TRANSPARENCY_DEFAULT =  "0.5";

		public static string MAP_OVERLAY_DISPLAY_UNITS = "MapDisplayUnits";
		public static string MAP_OVERLAY_DISPLAY_UNITS_METRICS = "Metric";
		public static string MAP_OVERLAY_DISPLAY_UNITS_US = "US";
		/// <summary>
		/// Evaluated once when the type initialises. Culture name "en-US" picks "US", and any other
		/// name, such as "en-GB", picks "Metric".
		/// </summary>
		public static string MAP_OVERLAY_DISPLAY_UNITS_DEFAULT = (System.Globalization.CultureInfo.CurrentCulture.Name.Equals("en-US") ?
			MAP_OVERLAY_DISPLAY_UNITS_US : MAP_OVERLAY_DISPLAY_UNITS_METRICS);

		public static string MAP_HIDE_UNITS_LABEL = "MapHideUnitsLabel";
		public static bool MAP_HIDE_UNITS_LABEL_DEFAULT = false;

		public XMLPreferenceDAO(string fileName, string rootNode):base(fileName, rootNode)
		{	
			if (xmlDoc.GetElementsByTagName(PREFERENCES_TAG).Count == 0)
			{
				XmlNodeList rootNodeList = xmlDoc.GetElementsByTagName(rootNode);
				XmlNode newElem = xmlDoc.CreateElement(PREFERENCES_TAG);
				rootNodeList[0].AppendChild(newElem);

				// One Preference object is reused for every default. This works because AddValue
				// copies its name and value into new attributes on each call.
				Preference pref = new Preference();
				pref.PreferenceName = PROFILE_MANUALLY_SET;
				pref.PreferenceValue = (PROFILE_MANUALLY_SET_DEFAULT ? Boolean.TrueString : Boolean.FalseString);

				pref.PreferenceName = CONFIRM_SUBS_REMOVAL;
				pref.PreferenceValue = (CONFIRM_SUBS_REMOVAL_DEFAULT ? Boolean.TrueString : Boolean.FalseString);
				AddPreference(pref);

				pref.PreferenceName = ALL_SEARCH_VAL_SELECT;
				pref.PreferenceValue = (ALL_SEARCH_VAL_SELECT_DEFAULT ? Boolean.TrueString : Boolean.FalseString);
				AddPreference(pref);

				pref.PreferenceName = MAP_INITIAL_ADDRESS;
				pref.PreferenceValue = MAP_INITIAL_ADDRESS_DEFAULT;
				AddPreference(pref);

				pref.PreferenceName = MAP_OVERLAY_FILL_COLOR;
				pref.PreferenceValue = MAP_OVERLAY_FILL_COLOR_DEFAULT;
				AddPreference(pref);

				pref.PreferenceName = MAP_OVERLAY_LINE_COLOR;
				pref.PreferenceValue = MAP_OVERLAY_LINE_COLOR_DEFAULT;
				AddPreference(pref);

				pref.PreferenceName = MAP_OVERLAY_FILL_TRANSPARENCY;
				pref.PreferenceValue = MAP_OVERLAY_FILL_TRANSPARENCY_DEFAULT;
				AddPreference(pref);

				pref.PreferenceName = MAP_OVERLAY_LINE_TRANSPARENCY;
				pref.PreferenceValue = MAP_OVERLAY_LINE_TRANSPARENCY_DEFAULT;
				AddPreference(pref);

				pref.PreferenceName = MAP_OVERLAY_DISPLAY_UNITS;
				pref.PreferenceValue = MAP_OVERLAY_DISPLAY_UNITS_DEFAULT;
				AddPreference(pref);

				pref.PreferenceName = MAP_HIDE_UNITS_LABEL;
				pref.PreferenceValue = (MAP_HIDE_UNITS_LABEL_DEFAULT ? Boolean.TrueString : Boolean.FalseString);
				AddPreference(pref);

				Save();
			}
		}

		#region Accessors

		public string GetPreference(string name)
		{
			// Returns null when no element has that name.
			Preference pref = (Preference) GetValue(name);
			if (pref == null)
				return null;
			else
				return pref.PreferenceValue;
		}

		public string GetPreference(string name, string defaultVal)
		{
			string prefValue = GetPreference(name);

			if (prefValue == null)
				return defaultVal;
			else
				return prefValue;
		}

		public bool GetPreference(string name, bool defaultVal)
		{
			string prefValue = GetPreference(name);

			try
			{
				// Boolean.Parse accepts "True" or "false" in any case. A missing preference (null)
				// or text such as "yes" throws, so the default is returned instead.
				return Boolean.Parse(prefValue);
			}
			catch (Exception)
			{
				return defaultVal;
			}
		}

		public ArrayList GetAllPreferences()
		{
			return GetValues();
		}

		public void AddPreference(Preference preference)
		{
			AddValue(preference);
		}

		public void SetPreference(Preference preference)
		{
			bool foundPreference = false;

			foreach (XmlNode aXmlNode in xmlDoc.GetElementsByTagName(PREFERENCE_TAG))
			{
				// Attribute 0 is Name and attribute 1 is Value. Only the first element with a
				// matching name is updated.
				if (preference.PreferenceName.Equals(aXmlNode.Attributes.Item(0).Value))
				{
					aXmlNode.Attributes.Item(1).Value = preference.PreferenceValue;
					foundPreference = true;
					break;
				}
			}

			if (!foundPreference)
				AddPreference(preference);
		}

		#endregion

		#region Overriden methods

		protected override void AddValue(object node)
		{
			XmlNodeList prefParent = xmlDoc.GetElementsByTagName(PREFERENCES_TAG);

			XmlElement pref = xmlDoc.CreateElement(PREFERENCE_TAG);
			// Setting Name before Value fixes the attribute order that the Item(0) and Item(1)
			// reads elsewhere depend on.
			pref.SetAttribute(PREFERENCE_NAME, ((Preference)node).PreferenceName);
			pref.SetAttribute(PREFERENCE_VALUE, ((Preference)node).PreferenceValue);

			prefParent[0].AppendChild(pref); //insert preference as the last node
		}

		protected override object GetValue(string key)
		{
			Preference pref = null;

			foreach (XmlNode aXmlNode in xmlDoc.GetElementsByTagName(PREFERENCE_TAG))
			{
				// The loop does not stop at a match, so when names repeat, the last matching
				// element's value is returned.
				if (key.Equals(aXmlNode.Attributes.Item(0).Value))
				{
					pref = new Preference();
					pref.PreferenceName = aXmlNode.Attributes.Item(0).Value;
					pref.PreferenceValue = aXmlNode.Attributes.Item(1).Value;
				}
			}

			return pref;
		}

		protected override ArrayList GetValues()
		{
			ArrayList prefList = new ArrayList();

			foreach (XmlNode aXmlNode in xmlDoc.GetElementsByTagName(PREFERENCE_TAG))
			{
				// Each entry is looked up again by name, so with duplicate names every copy
				// carries the last one's value.
				prefList.Add(GetValue(aXmlNode.Attributes.Item(0).Value));
			}

			return prefList;
		}
		
		protected override void DeleteValue(string key)
		{
		}

		#endregion
	}
}
