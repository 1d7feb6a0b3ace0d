/*
 * Holds one record of text values arranged as small and large variants of Iso, ProtdDay and
 * ProtdNight, each in a plain form and a Meter form. It also holds a note, an ERG material id, a
 * display id, a water-reactive flag stored as an int and a list of TihGases. Every member is a
 * plain settable property with no validation or conversion between the forms.
 */
using System.Collections;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Iso
	{
		private int displayID;
		private int erg_material_id;
		private string note;
		private string small_iso_m;
		private string small_protd_day_m;
		private string small_protd_night_m;
		private string large_iso_m;
		private string large_protd_day_m;
		private string large_protd_night_m;
		private string small_iso;
		private string small_protd_day;
		private string small_protd_night;
		private string large_iso;
		private string large_protd_day;
		private string large_protd_night;
		/// <summary>
		/// Kept as an int rather than a bool; nothing here limits it to 0 or 1.
		/// </summary>
		private int is_water_reactive;
		/// <summary>
		/// Starts as an empty untyped ArrayList rather than null, so items must be cast when read;
		/// the setter may still replace it with null.
		/// </summary>
		private ArrayList tihGases = new ArrayList();
	
		public Iso()
		{
		}

		/// <summary>
		/// Each Meter property uses its own *_m field, separate from the same-named property
		/// without Meter; setting one never updates the other.
		/// </summary>
		public string SmallIsoMeter
		{
			get
			{
				return small_iso_m;
			}
			set
			{
				small_iso_m = value;
			}
		}

		public string SmallProtdDayMeter
		{
			get
			{
				return small_protd_day_m;
			}
			set
			{
				small_protd_day_m = value;
			}
		}

		public string SmallProtdNightMeter
		{
			get
			{
				return small_protd_night_m;
			}
			set
			{
				small_protd_night_m = value;
			}
		}

		public string LargeIsoMeter
		{
			get
			{
				return large_iso_m;
			}
			set
			{
				large_iso_m = value;
			}
		}

		public string LargeProtdDayMeter
		{
			get
			{
				return large_protd_day_m;
			}
			set
			{
				large_protd_day_m = value;
			}
		}

		public string LargeProtdNightMeter
		{
			get
			{
				return large_protd_night_m;
			}
			set
			{
				large_protd_night_m = value;
			}
		}

		public string SmallIso
		{
			get
			{
				return small_iso;
			}
			set
			{
				small_iso = value;
			}
		}

		public string SmallProtdDay
		{
			get
			{
				return small_protd_day;
			}
			set
			{
				small_protd_day = value;
			}
		}

		public string SmallProtdNight
		{
			get
			{
				return small_protd_night;
			}
			set
			{
				small_protd_night = value;
			}
		}

		public string LargeIso
		{
			get
			{
				return large_iso;
			}
			set
			{
				large_iso = value;
			}
		}

		public string LargeProtdDay
		{
			get
			{
				return large_protd_day;
			}
			set
			{
				large_protd_day = value;
			}
		}

		public string LargeProtdNight
		{
			get
			{
				return large_protd_night;
			}
			set
			{
				large_protd_night = value;
			}
		}

		public ArrayList TihGases
		{
			get
			{
				return tihGases;
			}
			set
			{
				tihGases = value;
			}
		}

		public int IsWaterReactive
		{
			get
			{
				return is_water_reactive;
			}
			set
			{
				is_water_reactive = value;
			}
		}

		public string Note
		{
			get
			{
				return note;
			}
			set
			{
				note = value;
			}
		}

		public int ErgMaterialId
		{
			get
			{
				return erg_material_id;
			}
			set
			{
				erg_material_id = value;
			}
		}

		public int DisplayId
		{
			get
			{
				return displayID;
			}
			set
			{
				displayID = value;
			}
		}
	}
}
