// The RightFrom example: it does Outlook's part, on the Outlook stand-in, and no more. It writes the profile
// data that Outlook would hold (into the registry and the signatures folder of $HOME, which the README's
// command makes fresh), registers the add-in, starts Outlook with RightFrom's module connected and acts as
// a user in Outlook, printing what the add-in did to each message. With "options" it shows RightFrom's page
// of Outlook's Options dialog until its window is closed. Then Outlook quits and the add-in is unregistered.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace RightFrom.Example
{
	public class OutlookHost
	{
		public const String sAddinKey = @"Software\Microsoft\Office\Outlook\Addins\RightFrom.AddinModule";
		/// <summary>
		/// The trailing "Outlook" is the profile name that the constructor sets as
		/// CurrentProfileName, and WriteProfile writes all its data under this key, so the two
		/// names must stay equal.
		/// </summary>
		public const String sProfileKey = @"Software\Microsoft\Office\16.0\Outlook\Profiles\Outlook";
		public const String sOwnerKey = sProfileKey + @"\3517ad1c1b6a4d4cb3c8f2a7e0d9b415";
		public const String sDanaSig = "Dana Delegate\r\nFinance";
		// The Budget conversation's index: Outlook's 22-byte header, to which each reply adds a 5-byte block.
		private const String sBudgetIndex = "01DA5B2C3D4E5F60718293A4B5C6D7E8F90A1B2C3D4E";
		public const String sQuoted = "-----Original Message-----\rFrom: Carl Customer\rTo: Owen Owner\rSubject: Budget\r\rCould you send the figures?";
		/// <summary>
		/// The same bytes go under the owner's entry and into the account's Service UID in
		/// WriteProfile.
		/// </summary>
		private static readonly Byte[] abServiceUID = Guid.Parse("5d2e8f3a-9b41-4c6e-a0d7-1f3b5c7e9a24").ToByteArray();
		private static readonly Byte[] abOwnerRecordKey = Guid.Parse("c4a1e7b2-3d58-4f90-8e6a-b2d4f6a8c0e1").ToByteArray();

		public readonly Outlook._Application oOutlook = new Outlook._Application { Version = "16.0.0.0" };
		public readonly Outlook.Account oAccount = new Outlook.Account { DisplayName = "dana@example.com" };
		public readonly Outlook.MAPIFolder oInbox = new Outlook.MAPIFolder { Name = "Inbox", Store = new Outlook.Store { DisplayName = "dana@example.com", StoreID = "0000000001A2B3C4D5E6F708", ExchangeStoreType = Outlook.OlExchangeStoreType.olPrimaryExchangeMailbox } };
		/// <summary>
		/// StoreID is the lowercase hex of the bytes that WriteProfile stores for this mailbox.
		/// ToByteArray puts the first three GUID groups little-endian, so
		/// c4a1e7b2-3d58-4f90-8e6a-b2d4f6a8c0e1 gives b2e7a1c4583d904f8e6ab2d4f6a8c0e1.
		/// </summary>
		public readonly Outlook.MAPIFolder oOwnerInbox = new Outlook.MAPIFolder { Name = "Inbox - Owen Owner", Store = new Outlook.Store { DisplayName = "Owen Owner", StoreID = BitConverter.ToString(abOwnerRecordKey).Replace("-", "").ToLower(), ExchangeStoreType = Outlook.OlExchangeStoreType.olAdditionalExchangeMailbox } };
		public readonly AddinModule oModule = new AddinModule();

		// Dana's profile: one account, with her own signature for new messages, and delegate access to
		// Owen Owner's mailbox, for which she chose two others.
		public static void WriteProfile()
		{
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(sOwnerKey))
			{
				oKey.SetValue("01020fff", abOwnerRecordKey);
				oKey.SetValue("01023d0c", abServiceUID);
				// These strings go in as UTF-16 bytes with a closing NUL rather than as registry
				// strings, and the tests read them back with the NUL.
				oKey.SetValue("001f65d0", Encoding.Unicode.GetBytes("Delegate\0"));
				oKey.SetValue("001f3001", Encoding.Unicode.GetBytes("Owen Owner\0"));
				// Signature values name files in the Signatures folder without their extension:
				// "Owen New" is Owen New.txt, written below.
				oKey.SetValue("New Signature", Encoding.Unicode.GetBytes("Owen New\0"));
				oKey.SetValue("Reply-Forward Signature", Encoding.Unicode.GetBytes("Owen Reply\0"));
			}
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(sProfileKey + @"\9375CFF0413111d3B88A00104B2A6676\00000002"))
			{
				oKey.SetValue("Service UID", abServiceUID);
				oKey.SetValue("Account Name", "dana@example.com");
				oKey.SetValue("Delivery Store EntryID", Encoding.ASCII.GetBytes("dana@example.com"));
				oKey.SetValue("New Signature", Encoding.Unicode.GetBytes("Dana\0"));
			}
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Common\General"))
			{
				// This is the folder name under ApplicationData\Microsoft that sFolder below
				// builds, so the two must agree.
				oKey.SetValue("Signatures", "Signatures");
			}
			String sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Signatures");
			Directory.CreateDirectory(sFolder);
			File.WriteAllText(Path.Combine(sFolder, "Dana.txt"), sDanaSig, Encoding.Unicode);
			File.WriteAllText(Path.Combine(sFolder, "Owen New.txt"), "Dana Delegate\r\non behalf of Owen Owner", Encoding.Unicode);
			File.WriteAllText(Path.Combine(sFolder, "Owen Reply.txt"), "Dana, for Owen Owner", Encoding.Unicode);
		}

		// Outlook starts on Dana's inbox, with the add-in connected.
		public OutlookHost()
		{
			Outlook.NameSpace oNS = oOutlook.GetNamespace("MAPI");
			oNS.CurrentProfileName = "Outlook";
			oNS.Accounts.Add(oAccount);
			oOutlook.ActiveExplorer().CurrentFolder = oInbox;
			// Start raises Startup only once, so whatever OnConnection attaches to it has to be
			// attached before Start.
			oModule.OnConnection(oOutlook);
			oOutlook.Start();
		}

		// In oFolder, Dana writes a new message from oSendUsing; Outlook puts in her signature, marked as its own.
		public (Outlook.MailItem oItem, Word.Document oBody) NewMessage(Outlook.MAPIFolder oFolder, Outlook.Account oSendUsing)
		{
			oOutlook.ActiveExplorer().CurrentFolder = oFolder;
			// At 44 hex digits this is the 22-byte header alone, with no reply block, as a message
			// that starts a conversation has.
			Outlook.MailItem oItem = new Outlook.MailItem { ConversationIndex = "01DA5B2D0E1F2A3B4C5D6E7F8091A2B3C4D5E6F70819", SendUsingAccount = oSendUsing };
			Word.Document oBody = new Word.Document(sDanaSig);
			// Bookmarks.Add takes its range by ref as Object, hence the local.
			Object oSig = oBody.Content;
			// The bookmark spans the whole body, which holds only the signature. As a test shows,
			// a body without this bookmark gets the signature appended instead.
			oBody.Bookmarks.Add("_MailAutoSig", ref oSig);
			oOutlook.Inspectors.Add(new Outlook.Inspector { CurrentItem = oItem, WordEditor = oBody });
			return (oItem, oBody);
		}

		// In oFolder, Dana opens a message in a window and replies to asRecipients in another one.
		public (Outlook.MailItem oItem, Word.Document oBody) Reply(Outlook.MAPIFolder oFolder, params String[] asRecipients)
		{
			oOutlook.ActiveExplorer().CurrentFolder = oFolder;
			Outlook.MailItem oReceived = new Outlook.MailItem { EntryID = "00000000A1B2C3D4E5F6", Sent = true, Subject = "Budget", ConversationTopic = "Budget", ConversationIndex = sBudgetIndex, Parent = oFolder };
			// This window opens before the reply's, so the reply's window, added last, is the
			// active inspector when its NewInspector fires.
			oOutlook.Inspectors.Add(new Outlook.Inspector { CurrentItem = oReceived, WordEditor = new Word.Document(sQuoted) });
			var oReply = ReplyTo(asRecipients);
			oOutlook.Inspectors.Add(new Outlook.Inspector { CurrentItem = oReply.oItem, WordEditor = oReply.oBody });
			return oReply;
		}

		// In oFolder, Dana replies to asRecipients in the reading pane.
		public (Outlook.MailItem oItem, Word.Document oBody) InlineReply(Outlook.MAPIFolder oFolder, params String[] asRecipients)
		{
			oOutlook.ActiveExplorer().CurrentFolder = oFolder;
			var oReply = ReplyTo(asRecipients);
			// No inspector is added here: ReplyInline hands the body over through
			// ActiveInlineResponseWordEditor and then raises InlineResponse.
			oOutlook.ActiveExplorer().ReplyInline(oReply.oItem, oReply.oBody);
			return oReply;
		}

		// A reply to all of asRecipients, its body the quoted message under an empty line.
		private (Outlook.MailItem oItem, Word.Document oBody) ReplyTo(String[] asRecipients)
		{
			// This is one 5-byte block after the header: 44 + 10 hex digits, 27 bytes.
			Outlook.MailItem oItem = new Outlook.MailItem { Subject = "RE: Budget", ConversationTopic = "Budget", ConversationIndex = sBudgetIndex + "0000012345", SendUsingAccount = oAccount };
			foreach (String sName in asRecipients)
			{
				oItem.Recipients.Add(sName);
			}
			// The leading \r is the empty first line. The reply signature fills it, giving "Dana,
			// for Owen Owner\r" followed by sQuoted in the tests.
			return (oItem, new Word.Document("\r" + sQuoted));
		}

		// Outlook's Options dialog, with the add-in's page as it has it: PageType made into a page, PageTitle as its title.
		public Form OptionsDialog()
		{
			Form oDialog = new Form { Text = oModule.PageTitle, AutoSize = true };
			// PageType is a type name looked up in the add-in's assembly. An unknown name gives
			// null there, and CreateInstance then throws. The type needs a public parameterless
			// constructor and must derive from Control.
			oDialog.Controls.Add((Control)Activator.CreateInstance(oModule.GetType().Assembly.GetType(oModule.PageType)));
			return oDialog;
		}

		public static String[] RecipientNames(Outlook.MailItem oItem)
		{
			// Recipients count from 1, so this takes 1..Count; with no recipients it gives an
			// empty array.
			return Enumerable.Range(1, oItem.Recipients.Count).Select(i => oItem.Recipients[i].Name).ToArray();
		}

		private static void Print(String sTitle, (Outlook.MailItem oItem, Word.Document oBody) oMessage)
		{
			Console.WriteLine(sTitle);
			Console.WriteLine("  From (SentOnBehalfOfName): " + oMessage.oItem.SentOnBehalfOfName);
			Console.WriteLine("  Account: " + oMessage.oItem.SendUsingAccount.DisplayName);
			Console.WriteLine("  Subject: " + oMessage.oItem.Subject);
			Console.WriteLine("  Recipients: " + String.Join("; ", RecipientNames(oMessage.oItem)));
			// Word ends paragraphs with \r and the signature files use \r\n, so both fold to \r
			// first and each break indents once: "A\r\nB\rC" prints A, B and C on three indented
			// lines.
			Console.WriteLine("  Body:\n    " + oMessage.oBody.Content.Text.Replace("\r\n", "\r").Replace("\r", "\n    ") + "\n");
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the thread that runs its forms.
		/// </summary>
		[STAThread]
		public static void Main(String[] args)
		{
			WriteProfile();
			AddinModule.AddinRegister(typeof(AddinModule));
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(sAddinKey))
			{
				Console.WriteLine("Registered: HKCU\\" + sAddinKey + String.Concat(oKey.GetValueNames().Select(sName => "\n  " + sName + " = " + oKey.GetValue(sName))) + "\n");
			}
			OutlookHost oHost = new OutlookHost();
			Print("A new message, written in Owen Owner's inbox:", oHost.NewMessage(oHost.oOwnerInbox, oHost.oAccount));
			Print("A reply to all, in its own window, to a message in Owen Owner's inbox:", oHost.Reply(oHost.oOwnerInbox, "Carl Customer", "Owen Owner"));
			Print("An inline reply to all, in the reading pane of Owen Owner's inbox:", oHost.InlineReply(oHost.oOwnerInbox, "Carl Customer", "Owen Owner"));
			if (args.Contains("options"))
			{
				Console.WriteLine("The options page is open: close its window to quit Outlook.");
				Application.Run(oHost.OptionsDialog());
			}
			// Exit raises the explorer's Close, then Quit, and the add-in is unregistered only
			// after Outlook has quit.
			oHost.oOutlook.Exit();
			AddinModule.AddinUnregister(typeof(AddinModule));
			// OpenSubKey gives null once AddinUnregister has removed the key.
			Console.WriteLine("Outlook has quit. Unregistered: HKCU\\" + sAddinKey + (Registry.CurrentUser.OpenSubKey(sAddinKey) == null ? " is gone." : " is still there."));
		}
	}
}
