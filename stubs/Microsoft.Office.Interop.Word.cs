// Stand-in for Microsoft.Office.Interop.Word, Word's object model: no registry serves it and Word, which is
// Outlook's mail editor, does not run here. A Document holds the body's plain text, paragraphs ended by
// '\r' as in Word, with the members that AddinModule.ReplaceSig calls: the Content range, ranges that
// collapse and whose Text replaces theirs, and bookmarks that move with the text after them.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
	public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }

	public class Document
	{
		internal String sText;
		public Document(String Text) { sText = Text; }
		public Bookmarks Bookmarks { get; } = new Bookmarks();
		public Range Content { get { return new Range(this, 0, sText.Length); } }
	}

	public class Range
	{
		private readonly Document oDocument;
		internal Int32 iStart, iEnd;
		internal Range(Document oDocument, Int32 iStart, Int32 iEnd)
		{
			this.oDocument = oDocument;
			this.iStart = iStart;
			this.iEnd = iEnd;
		}
		internal Range Duplicate() { return new Range(oDocument, iStart, iEnd); }
		public String Text
		{
			get { return oDocument.sText.Substring(iStart, iEnd - iStart); }
			set
			{
				oDocument.sText = oDocument.sText.Substring(0, iStart) + value + oDocument.sText.Substring(iEnd);
				oDocument.Bookmarks.Move(iEnd, value.Length - (iEnd - iStart));
				iEnd = iStart + value.Length;
			}
		}
		public void Collapse(ref Object Direction)
		{
			if ((WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseStart) iEnd = iStart; else iStart = iEnd;
		}
	}

	public class Bookmark
	{
		internal Range oRange;
		public Range Range { get { return oRange.Duplicate(); } }
	}

	public class Bookmarks
	{
		private readonly Dictionary<String, Bookmark> dBookmarks = new Dictionary<String, Bookmark>(StringComparer.OrdinalIgnoreCase);
		public Boolean Exists(String Name) { return dBookmarks.ContainsKey(Name); }
		public Bookmark Item(ref Object Index) { return dBookmarks[(String)Index]; }
		public Bookmark Add(String Name, ref Object Range)
		{
			return dBookmarks[Name] = new Bookmark { oRange = ((Range)Range).Duplicate() };
		}
		// Text from iFrom on has moved by iBy characters.
		internal void Move(Int32 iFrom, Int32 iBy)
		{
			foreach (Bookmark oBookmark in dBookmarks.Values)
			{
				if (oBookmark.oRange.iStart >= iFrom) oBookmark.oRange.iStart += iBy;
				if (oBookmark.oRange.iEnd >= iFrom) oBookmark.oRange.iEnd += iBy;
			}
		}
	}
}
