/*
 * Carries one bibliography entry: title, publication details, authors, disclaimer, resource type
 * and optional preformatted text. All values are set once through the constructor and exposed
 * through getters only. findById loads an entry through BiblioDAO and logs failures instead of
 * passing them on. The nested BiblioAuthor holds one author's name parts, and BiblioType
 * classifies the resource, with alias names sharing the numeric values of its base members.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;
using log4net;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Biblio
	{
		private static readonly ILog LOG = LogManager.GetLogger(typeof(Biblio));
		
		private string mTitle;
		private string mShortTitle;
		private string mUrl;
		private DateTime mDateLastAccessed;
		private string mPublisherName;
		private string mPublisherLoc;
		private string mPublishYear;
		private string mEdition;
		private List<BiblioAuthor> mAuthors;
		private string mPages;
		private string mDisclaimer;
		private BiblioType mResourceType;
		private string mPreFormattedText;
	
		/// <summary>
		/// Read-only name parts of one author, stored exactly as passed, null included.
		/// </summary>
		public class BiblioAuthor
		{
			private string mFirst;
			private string mMiddle;
			private string mLast;
		
			public BiblioAuthor(string first, string middle, string last)
			{
				mFirst = first;
				mMiddle = middle;
				mLast = last;
			}
		
			public string First
			{
				get
				{
					return mFirst;
				}
			}
		
			public string Middle
			{
				get
				{
					return mMiddle;
				}
			}
				
			public string Last
			{
				get
				{
					return mLast;
				}
			}
		}
	
		/// <summary>
		/// Because aliases share values, Book equals Misc and Preformatted equals Compentium equals
		/// Hsdb; a switch cannot list an alias and its base as separate cases, and the name
		/// ToString prints for such a value is not fixed.
		/// </summary>
		public enum BiblioType
		{
			Misc = 1,
			Html = 2,
			DisclaimerOnly = 3,
			Hsdb = 4,
			// The same types under the names the formatter uses: a general resource is
			// formatted as a book, an HSDB citation is a compendium with preformatted text,
			// and a disclaimer-only resource adds no citation.
			Book = Misc,
			Preformatted = Hsdb,
			Compentium = Hsdb,
			None = DisclaimerOnly
		}
	
		/// <summary>
		/// Any exception from the lookup is logged with the id and swallowed, leaving the result
		/// null, so callers must handle a null return.
		/// </summary>
		public static Biblio findById(int id)
		{
			Biblio biblio = null;
			try
			{
				biblio = BiblioDAO.FindBiblio(id);
			}
			catch(Exception e)
			{
				LOG.Error("Cannot access biblio with ID = " + id, e);
			}
			return biblio;
		}
	
		public Biblio(string title, string shortTitle, string url, DateTime dateLastAccessed, string publisherName, 
		string publisherLoc, string publishYear, string edition, List<BiblioAuthor> authors, string pages, 
		string disclaimer, BiblioType resourceType, string preFormattedText)
		{
			mTitle = title;
			mShortTitle = shortTitle;
			mUrl = url;
			mDateLastAccessed = dateLastAccessed;
			mPublisherName = publisherName;
			mPublisherLoc = publisherLoc;
			mPublishYear = publishYear;
			mEdition = edition;
			// The authors list is stored by reference, not copied, so later changes to the
			// caller's list show through Authors.
			mAuthors = authors;
			mPages = pages;
			mDisclaimer = disclaimer;
			mResourceType = resourceType;
			mPreFormattedText = preFormattedText;
		}
	
		public string Title
		{
			get
			{
				return mTitle;
			}
		}
	
		public string ShortTitle
		{
			get
			{
				return mShortTitle;
			}
		}
	
		public string Url
		{
			get
			{
				// Expects the constructor to have been given a non-null url; an empty string is
				// reported as null so callers test only one "no URL" case.
				if(mUrl.Length > 0)
				{
					return mUrl;
				}
				else
				{
					return null;
				}
			}
		}
	
		public DateTime DateLastAccessed
		{
			get
			{
				return mDateLastAccessed;
			}
		}
	
		public string PublisherName
		{
			get
			{
				return mPublisherName;
			}
		}
	
		public string PublisherLoc
		{
			get
			{
				return mPublisherLoc;
			}
		}
	
		public string PublishYear
		{
			get
			{
				return mPublishYear;
			}
		}
	
		public string Edition
		{
			get
			{
				return mEdition;
			}
		}
	
		public List<BiblioAuthor> Authors
		{
			get
			{
				return mAuthors;
			}
		}
	
		public string Pages
		{
			get
			{
				return mPages;
			}
		}
	
		public string Disclaimer
		{
			get
			{
				return mDisclaimer;
			}
		}
	
		public BiblioType ResourceType
		{
			get
			{
				return mResourceType;
			}
		}
	
		public string PreformattedText
		{
			get
			{
				return mPreFormattedText;
			}
		}
	
		public override string ToString()
		{
			return null;
		}
	}
}
