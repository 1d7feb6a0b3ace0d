namespace LORVIRA.Wiser.DataAccess.Data {
	/// <summary>
	/// A simple interface that objects can implement if an html image is
	/// contained within that object
	/// </summary>
	public interface HtmlImage {
		
		/// <summary>Return the base image file</summary>
		string ImageFileName { get; }
		/// <summary>Return the image binary</summary>
		byte[] Image { get; }

	}
}
