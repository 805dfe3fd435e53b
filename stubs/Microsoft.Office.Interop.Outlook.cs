// Stand-in for Microsoft.Office.Interop.Outlook, Outlook's object model: no registry serves it and Outlook,
// its host program, does not run here. It has the members that RightFrom's files call, holding what the
// host side sets, and the few the host side needs to act as Outlook: it raises Outlook's events
// (Application Startup and Quit, Inspectors NewInspector, Explorer InlineResponse and Close).
// Strings that Outlook never returns as null are empty strings; collections count from 1.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlExchangeStoreType { olPrimaryExchangeMailbox = 0, olExchangeMailbox = 1, olExchangePublicFolder = 2, olNotExchange = 3, olAdditionalExchangeMailbox = 4 }
	public enum OlBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }

	public class _Application
	{
		private readonly NameSpace oNameSpace = new NameSpace();
		private readonly Explorer oExplorer = new Explorer();
		public String Version { get; set; } = String.Empty;
		public Inspectors Inspectors { get; } = new Inspectors();
		public event Action Startup;
		public event Action Quit;

		public NameSpace GetNamespace(String Type) { return oNameSpace; }
		public Explorer ActiveExplorer() { return oExplorer; }
		/// <summary>
		/// Here the last inspector added is always the active one, as none is ever removed.
		/// Outlook's ActiveInspector gives its topmost inspector window, which changes as windows
		/// close or take focus.
		/// </summary>
		public Inspector ActiveInspector() { return Inspectors.Count > 0 ? Inspectors[Inspectors.Count] : null; }

		// The host side: Outlook has started; Outlook closes its window and quits.
		public void Start() { Startup?.Invoke(); }
		public void Exit()
		{
			oExplorer.Closed();
			Quit?.Invoke();
		}
	}

	public class NameSpace
	{
		public String CurrentProfileName { get; set; } = String.Empty;
		public Accounts Accounts { get; } = new Accounts();
	}

	public class OutlookCollection<T>
	{
		internal readonly List<T> lItems = new List<T>();
		public Int32 Count { get { return lItems.Count; } }
		public T this[Int32 Index] { get { return lItems[Index - 1]; } }
		public virtual T Add(T Item)
		{
			lItems.Add(Item);
			return Item;
		}
	}

	public class Account
	{
		public String DisplayName { get; set; } = String.Empty;
	}
	public class Accounts : OutlookCollection<Account> { }

	public class Store
	{
		public String DisplayName { get; set; } = String.Empty;
		public String StoreID { get; set; } = String.Empty;
		public OlExchangeStoreType ExchangeStoreType { get; set; } = OlExchangeStoreType.olNotExchange;
	}

	public class MAPIFolder
	{
		public String Name { get; set; } = String.Empty;
		public Store Store { get; set; }
	}

	public class Recipient
	{
		internal Recipients oRecipients;
		public String Name { get; set; } = String.Empty;
		public void Delete() { oRecipients.lItems.Remove(this); }
	}
	public class Recipients : OutlookCollection<Recipient>
	{
		public Recipient Add(String Name) { return Add(new Recipient { Name = Name, oRecipients = this }); }
	}

	public class MailItem
	{
		public String EntryID { get; set; } = String.Empty;
		public Boolean Sent { get; set; }
		public String Subject { get; set; } = String.Empty;
		public String ConversationIndex { get; set; } = String.Empty;
		public String ConversationTopic { get; set; } = String.Empty;
		public String SentOnBehalfOfName { get; set; } = String.Empty;
		public Account SendUsingAccount { get; set; }
		public Recipients Recipients { get; } = new Recipients();
		public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatHTML;
		public Object Parent { get; set; }
	}

	public class Inspector
	{
		public Object CurrentItem { get; set; }
		public Object WordEditor { get; set; }
	}
	public class Inspectors : OutlookCollection<Inspector>
	{
		public event Action<Inspector> NewInspector;
		// The host side: Outlook opens an item in a window of its own, which becomes the active one.
		public override Inspector Add(Inspector Item)
		{
			base.Add(Item);
			NewInspector?.Invoke(Item);
			return Item;
		}
	}

	public class Explorer
	{
		public MAPIFolder CurrentFolder { get; set; }
		public Object ActiveInlineResponseWordEditor { get; private set; }
		public event Action<Object> InlineResponse;
		public event Action Close;

		// The host side: the user answers in the reading pane with Item, written in WordEditor.
		public void ReplyInline(Object Item, Object WordEditor)
		{
			ActiveInlineResponseWordEditor = WordEditor;
			InlineResponse?.Invoke(Item);
		}
		internal void Closed() { Close?.Invoke(); }
	}
}
