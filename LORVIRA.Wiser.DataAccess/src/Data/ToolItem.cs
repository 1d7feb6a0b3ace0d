/*
 * Represents one entry of a tool menu tree, with a display name, a shorter name for the PPC view,
 * an icon, the tool it opens and its parent entry. Parent and child entries are looked up through
 * ToolItemDAO: the parent once and then cached, the children again on each read. Static helpers
 * load the top-level entries, or a single entry by id or by Tool value.
 */
using LORVIRA.Wiser.DataAccess.DAO;
using System.Collections;
using System.Xml.Serialization;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ToolItem
	{
        public const int FIRST_RESPONSE_ITEM_ID = 55;
        public const int CASUALTY_RESP_EMS_ITEM_ID = 56;
        public const int PREPARING_RECEIVE_ITEM_ID = 57;
        public const int CASUALTY_RESP_HOS_ITEM_ID = 58;
        public const int TRAINING_ITEM_ID = 59;
        public const int PLANNING_DOC_ITEM_ID = 60;
        public const int PREPARE_TEAM_ITEM_ID = 61;

		/// <summary>
		/// The parameterless constructor leaves Id at -1 and ToolId at NO_TOOL, which is also -1.
		/// </summary>
		private int mId = - 1;
		
		private string mName;
		
		private string mPpcName;
		
		private string mIconResourceName;
		
		private int mToolId = NO_TOOL;
		
		private int mParentId;
		
		private ToolItem mParent = null;
		
		public static int NO_TOOL = - 1;
		
        public enum Tool
        {
            Erg = 1,
            DoseEstimator = 3,
            StartAlgorithm = 4,
            JumpStartAlgorithm = 5,
            RefRadEmergencyContacts = 7,	
            RefRadInitialOnsite = 8,
            RefRadManualFirstResponders = 9,
            RefRadPocketGuide = 10,
            Wmd = 11,
            RadUnitConverter = 14
        }
		
		public ToolItem()
		{
		}

		public ToolItem(int id, string name, string ppcName, string iconResourceName, int toolId, int parentId)
		{
			mId = id;
			mName = name;
			mPpcName = ppcName;
			mIconResourceName = iconResourceName;
			mToolId = toolId;
			mParentId = parentId;
		}
		
		public int Id
		{
			get
			{
				return mId;
			}
			set
			{
				this.mId = value;
			}
		}
		
		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}
		
		/// <summary>
		/// The tool's name, as the Tools menu and the tool box show it.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		public string PpcName
		{
			get
			{
				// Falls back to Name when no PPC name was given.
				if (mPpcName == null)
				{
					return Name;
				}
				else
				{
					return mPpcName;
				}
			}
		}
		
		public string IconResourceName
		{
			get
			{
				return mIconResourceName;
			}
			set
			{
				this.mIconResourceName = value;
			}
		}
		
		public int ToolId
		{
			get
			{
				return mToolId;
			}
			set
			{
				this.mToolId = value;
			}
		}
		
		public int ParentId
		{
			get
			{
				return mParentId;
			}
			set
			{
				this.mParentId = value;
			}
		}
		
		[XmlIgnore]
		public ToolItem Parent
		{
			get
			{
				// A ParentId of 0 means no parent and never triggers a lookup. Otherwise the first
				// read loads and caches the parent, and setting Parent to null makes the next read
				// load it again.
				if (mParent == null && mParentId != 0)
				{
					mParent = ToolItemDAO.FindToolItem(mParentId);
				}
				return mParent;
			}
			set
			{
				mParent = value;
			}
		}

        public ArrayList Children
		{
			get
			{
				return ToolItemDAO.FindChildren(this);
			}
		}
		
		/// <summary>
		/// Reads Children twice, so each call runs the child lookup two times.
		/// </summary>
		public bool IsGrouping()
		{
			return Children != null && Children.Count > 0;
		}
		
		public static ArrayList RetrieveTopLevelItems()
		{
			return ToolItemDAO.RetrieveTopLevelItems();
		}
		
		public static ToolItem RetrieveToolItem(ToolItem.Tool tool)
		{
            // The enum's integer is used as the item id, so Tool.Erg loads item 1 and Tool.Wmd
            // loads item 11.
            return ToolItemDAO.FindToolItem((int)tool);
		}
		
		public static ToolItem RetrieveToolItem(int id)
		{
			return ToolItemDAO.FindToolItem(id);
		}
	}
}
