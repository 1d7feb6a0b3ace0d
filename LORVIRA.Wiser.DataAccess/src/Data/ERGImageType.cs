/*
 * Plain data holder for an ERG image type, carrying its numeric id, a name and a title, with no
 * logic of its own.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ErgImageType
	{
		private int ergImageTypeId;
		private string name;
		private string title;

		public int ErgImageTypeId
		{
			get { return this.ergImageTypeId; }
			set { this.ergImageTypeId = value; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		public ErgImageType()
		{
		}
	}
}
