/*
 * Describes one tool by id, with its class names, web action, argument and reuse hash code, and
 * loads a stored entry by id through ToolDAO.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ToolInfo
	{
		public ToolInfo()
		{
		}
		
		public ToolInfo(int id, string winClass, string ppcClass, string webAction, string arg, int reuseHashCode)
		{
			mId = id;
			mWinClass = winClass;
			mPpcClass = ppcClass;
			mWebAction = webAction;
			mArg = arg;
			mReuseHashCode = reuseHashCode;
		}
		
		public int Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}
		
		/// <summary>
		/// WinClass, PpcClass and ReuseHashCode have no setters, so they keep the values given to
		/// the full constructor, or null and 0 after the parameterless one.
		/// </summary>
		public string WinClass
		{
			get
			{
				return mWinClass;
			}
		}
		
		public string PpcClass
		{
			get
			{
				return mPpcClass;
			}
		}
		
		public string WebAction
		{
			get
			{
				return mWebAction;
			}
			set
			{
				mWebAction = value;
			}
		}
		
		public string Arg
		{
			get
			{
				return mArg;
			}
			set
			{
				mArg = value;
			}
		}
		
		public int ReuseHashCode
		{
			get
			{
				return mReuseHashCode;
			}
		}
		
		public static ToolInfo RetrieveToolInfo(int id)
		{
			return ToolDAO.FindToolInfo(id);
		}
		
		private int mId;
		private string mWinClass;
		private string mPpcClass;
		private string mWebAction;
		private string mArg;
		private int mReuseHashCode;
	}
}
