using System;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	public class ToolControlFactory
	{
		//One instance per running application
		private static ToolControlFactory sInstance = new ToolControlFactory();

		private ToolDAO mToolDao = new ToolDAO();

		#region Constructor(s)
		/// <summary>
		/// a private constructor to prevent more than one instance
		/// </summary>
		private ToolControlFactory()
		{
		}
		#endregion

		#region Properties
		public static ToolControlFactory Instance
		{
			get { return sInstance; }
		}
		#endregion

		#region Public Methods
		public ToolInfo CreateToolInfo(ToolItem toolItem)
		{
			// Only the ToolId of the item is used; the item must not be null.
			return CreateToolInfo(toolItem.ToolId);
		}

		public ToolInfo CreateToolInfo(int toolId)
		{
			// Returns whatever the DAO finds for the id; callers of CreateToolControl get null
			// back when this is null.
			return ToolDAO.FindToolInfo(toolId);
		}

		public Tool CreateToolControl(int toolId)
		{
			return CreateToolControl(ToolDAO.FindToolInfo(toolId));
		}

		public Tool CreateToolControl(ToolInfo toolInfo)
		{
			Tool toolControl = null;

			// if the toolInfo is not null create the control
			//
			if (null != toolInfo)
			{
				// get the tool object from the tool info.  This will be the
				// implementation of ITool.  This will allow flexibilty in the
				// implementation without changing the initialization process
				//
				Type type = Type.GetType(toolInfo.WinClass, true, false);
				// WinClass must name a type loadable by Type.GetType; the call throws if it cannot
				// be found, and the "as" cast leaves null for a type that is not a Tool, which the
				// next line would then dereference.
				toolControl = Activator.CreateInstance(type) as Tool;

				// Initialize the tool with the tool arg
				//
				toolControl.Initialize(toolInfo.Arg);
			}

			return toolControl;
		}
		#endregion
	}
}
