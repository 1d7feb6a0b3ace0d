/*
 * Describes a flowchart by tag, title, description, starting decision and preview image bytes,
 * either filled field by field or loaded by tag.
 */
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class FlowChart
	{
		private string mTag;
		private string mTitle;
		private string mDescription;
		private FlowDecision mStartingPoint;
		/// <summary>
		/// Raw image bytes, kept by reference from the constructor or setter.
		/// </summary>
		private byte[] mPreviewImage;
	
		public FlowChart()
		{
		}
	
		public FlowChart(string tag)
		{
			// Loads a chart through FlowChartDAO and copies its fields into this instance; a null
			// lookup result makes the next line throw.
			FlowChart fc = FlowChartDAO.FindFlowChart(tag);
			mTag = fc.Tag;
			mTitle = fc.Title;
			mDescription = fc.Description;
			mStartingPoint = fc.StartingPoint;
			mPreviewImage = fc.PreviewImage;
		}
	
		public FlowChart(string tag, string title, string description, FlowDecision startingPoint, byte[] previewImage)
		{
			mTag = tag;
			mTitle = title;
			mDescription = description;
			mStartingPoint = startingPoint;
			mPreviewImage = previewImage;
		}
	
		public string Tag
		{
			get
			{
				return mTag;
			}
			set
			{
				mTag = value;
			}
		}
	
		public string Title
		{
			get
			{
				return mTitle;
			}
			set
			{
				mTitle = value;
			}
		}
	
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
			}
		}
	
		public FlowDecision StartingPoint
		{
			get
			{
				return mStartingPoint;
			}
			set
			{
				mStartingPoint = value;
			}
		}
	
		public byte[] PreviewImage
		{
			get
			{
				return mPreviewImage;
			}
			set
			{
				mPreviewImage = value;
			}
		}
	}
}
