/*
 * Tests drive the add-in through one shared OutlookHost. The fixture writes Dana's profile and
 * starts Outlook once. Each test then acts as the user, through the host's methods or the options
 * page, and asserts on the message, its Word body or registry values. Because profile and registry
 * are shared, a test that changes a signature choice restores it before it ends, so the message
 * tests still see "Owen New" and "Owen Reply". The quit test builds its own Outlook, module and
 * profile.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using RightFrom.Example;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace RightFrom.Tests
{
	// One Outlook, with the add-in connected, for every test: the module that Outlook connected first is
	// AddinModule.CurrentInstance, whose keys PropertyPage1 keeps. The tests run one at a time.
	public class OutlookFixture : IDisposable
	{
		public readonly OutlookHost oHost;
		public OutlookFixture()
		{
			// The profile comes first so that its registry values and signature files exist when
			// the constructor connects the module and raises Startup.
			OutlookHost.WriteProfile();
			oHost = new OutlookHost();
		}
		/// <summary>
		/// Exit raises the explorer's Close and then Quit, ending the shared Outlook after the
		/// collection's last test.
		/// </summary>
		public void Dispose() { oHost.oOutlook.Exit(); }
	}

	/// <summary>
	/// Test classes in one xUnit collection share this fixture instance and never run in parallel
	/// with each other.
	/// </summary>
	[CollectionDefinition("Outlook")]
	public class OutlookCollection : ICollectionFixture<OutlookFixture> { }

	[Collection("Outlook")]
	public class JobTests
	{
		private readonly OutlookHost oHost;
		public JobTests(OutlookFixture oFixture) { oHost = oFixture.oHost; }

		[Fact]
		public void RegisterWritesTheKeyThatOfficeLoadsAndUnregisterRemovesIt()
		{
			AddinModule.AddinRegister(typeof(AddinModule));
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(OutlookHost.sAddinKey))
			{
				Assert.Equal("RightFrom", oKey.GetValue("FriendlyName"));
				// LoadBehavior is written as a DWord, so GetValue returns a boxed Int32 that
				// equals 3.
				Assert.Equal(3, oKey.GetValue("LoadBehavior"));
			}
			AddinModule.AddinUnregister(typeof(AddinModule));
			// DeleteSubKeyTree removed the key, so OpenSubKey returns null.
			Assert.Null(Registry.CurrentUser.OpenSubKey(OutlookHost.sAddinKey));
		}

		[Fact]
		public void NewMessageInTheDelegateMailboxIsSentOnBehalfOfItsOwnerWithItsNewSignatureInPlaceOfOutlooks()
		{
			// The whole body was Dana's signature under _MailAutoSig, so after replacement it is
			// exactly the Owen New.txt text, and the empty subject gains the prefix.
			var (oItem, oBody) = oHost.NewMessage(oHost.oOwnerInbox, oHost.oAccount);
			Assert.Equal("Owen Owner", oItem.SentOnBehalfOfName);
			Assert.Same(oHost.oAccount, oItem.SendUsingAccount);
			Assert.Equal("RightFrom DEMO VERSION ", oItem.Subject);
			Assert.Equal("Dana Delegate\r\non behalf of Owen Owner", oBody.Content.Text);
		}

		[Fact]
		public void NewMessageWithoutASignatureGetsItAtTheEnd()
		{
			oHost.oOutlook.ActiveExplorer().CurrentFolder = oHost.oOwnerInbox;
			// Without a _MailAutoSig bookmark, the signature is expected after the existing
			// "Hello,\r".
			Word.Document oBody = new Word.Document("Hello,\r");
			oHost.oOutlook.Inspectors.Add(new Outlook.Inspector { CurrentItem = new Outlook.MailItem { SendUsingAccount = oHost.oAccount }, WordEditor = oBody });
			Assert.Equal("Hello,\rDana Delegate\r\non behalf of Owen Owner", oBody.Content.Text);
		}

		[Fact]
		public void MessageOutsideADelegateMailboxOrFromAnotherAccountIsLeftAlone()
		{
			// Two cases: Dana's own inbox with her account, and Owen's inbox with a foreign
			// account; neither may gain a sender or subject, nor lose Dana's signature.
			foreach (var (oItem, oBody) in new[] { oHost.NewMessage(oHost.oInbox, oHost.oAccount), oHost.NewMessage(oHost.oOwnerInbox, new Outlook.Account { DisplayName = "other@example.com" }) })
			{
				Assert.Equal("", oItem.SentOnBehalfOfName);
				Assert.Equal("", oItem.Subject);
				Assert.Equal(OutlookHost.sDanaSig, oBody.Content.Text);
			}
		}

		[Fact]
		public void ReplyLeavesOutTheOwnerAndPutsTheReplySignatureAboveTheQuotedText()
		{
			var (oItem, oBody) = oHost.Reply(oHost.oOwnerInbox, "Carl Customer", "Owen Owner");
			Assert.Equal(new[] { "Carl Customer" }, OutlookHost.RecipientNames(oItem));
			Assert.Equal("RightFrom DEMO VERSION RE: Budget", oItem.Subject);
			// The reply body begins with an empty paragraph ("\r"), and the signature fills it,
			// leaving the quoted text on the line below.
			Assert.Equal("Dana, for Owen Owner\r" + OutlookHost.sQuoted, oBody.Content.Text);
		}

		[Fact]
		public void ReplyWithoutTheOwnerAmongItsRecipientsKeepsThemAll()
		{
			var (oItem, _) = oHost.Reply(oHost.oOwnerInbox, "Carl Customer", "Erin Extra");
			Assert.Equal(new[] { "Carl Customer", "Erin Extra" }, OutlookHost.RecipientNames(oItem));
		}

		[Fact]
		public void InlineReplyLeavesOutTheOwnerAndPutsTheReplySignatureAboveTheQuotedText()
		{
			// The owner is listed first here, so the owner is removed wherever it stands in the
			// list.
			var (oItem, oBody) = oHost.InlineReply(oHost.oOwnerInbox, "Owen Owner", "Carl Customer");
			Assert.Equal(new[] { "Carl Customer" }, OutlookHost.RecipientNames(oItem));
			Assert.Equal("RightFrom DEMO VERSION RE: Budget", oItem.Subject);
			Assert.Equal("Dana, for Owen Owner\r" + OutlookHost.sQuoted, oBody.Content.Text);
		}

		[Fact]
		public void QuitClosesTheModulesRegistryKeys()
		{
			// On Mono, closing a key breaks every other open key of its path: this Outlook has a profile of its own.
			Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Outlook\Profiles\Quit\9375CFF0413111d3B88A00104B2A6676").Close();
			Outlook._Application oOutlook = new Outlook._Application { Version = "16.0.0.0" };
			oOutlook.GetNamespace("MAPI").CurrentProfileName = "Quit";
			AddinModule oModule = new AddinModule();
			// A second module connects to a second Outlook. CurrentInstance stays the fixture's
			// module, because OnConnection sets it only when it is null.
			oModule.OnConnection(oOutlook);
			oOutlook.Start();
			// The Quit profile's key was created empty just above, so it has no value names.
			Assert.Empty(oModule.rkey937.GetValueNames());
			oOutlook.Exit();
			// After Exit, reading either key throws ObjectDisposedException, since Quit closed
			// both keys.
			Assert.Throws<ObjectDisposedException>(() => oModule.rkey1.GetValueNames());
			Assert.Throws<ObjectDisposedException>(() => oModule.rkey937.GetValueNames());
		}

		private static T Find<T>(Form oDialog, String sName) where T : Control
		{
			// Searches nested controls too and takes the first match; a missing name makes [0]
			// throw.
			return (T)oDialog.Controls.Find(sName, true)[0];
		}
		// On the open options page, Dana moves onto Owen's mailbox with the keyboard and picks sSigName in sCombo.
		private static void Choose(Form oDialog, String sCombo, String sSigName)
		{
			ListView oList = Find<ListView>(oDialog, "ListViewAdditionalMailboxes");
			oList.Items[0].Selected = true;
			// OnKeyUp is protected on Control, so it is invoked by reflection, as a real Down key
			// release would trigger it.
			typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oList, new Object[] { new KeyEventArgs(Keys.Down) });
			Find<ComboBox>(oDialog, sCombo).SelectedItem = sSigName;
		}
		private static String OwnersSignature(String sValueName)
		{
			using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(OutlookHost.sOwnerKey))
			{
				// WriteProfile stored these values as UTF-16 with a terminating null, so the
				// decoded string keeps its "\0".
				return Encoding.Unicode.GetString((Byte[])oKey.GetValue(sValueName));
			}
		}

		[Fact]
		public void OptionsPageWritesTheChosenSignaturesAndPreviewsThem()
		{
			using (Form oDialog = oHost.OptionsDialog())
			{
				oDialog.Show();
				Assert.Equal("dana@example.com", Find<ListView>(oDialog, "ListViewAccountMailboxes").Items[0].Text);
				Choose(oDialog, "comboBox1", "Dana");
				Assert.Equal("Dana\0", OwnersSignature("New Signature"));
				Assert.Equal("Owen Reply\0", OwnersSignature("Reply-Forward Signature"));
				Assert.Equal(OutlookHost.sDanaSig, Find<TextBox>(oDialog, "Text2").Text);
				// Restores Owen's New Signature to Owen New, which the shared message tests
				// expect.
				Choose(oDialog, "comboBox1", "Owen New");
				Assert.Equal("Owen New\0", OwnersSignature("New Signature"));
			}
		}

		[Fact]
		public void ChoosingNoneOnTheOptionsPageWritesAnEmptySignature()
		{
			using (Form oDialog = oHost.OptionsDialog())
			{
				oDialog.Show();
				Choose(oDialog, "comboBox2", "(none)");
				// "(none)" is stored as an empty string with its terminator, a lone "\0".
				Assert.Equal("\0", OwnersSignature("Reply-Forward Signature"));
				// Restores the reply choice that the reply tests expect.
				Choose(oDialog, "comboBox2", "Owen Reply");
				// The preview then shows the account's own signature, which Outlook keeps as binary.
				Choose(oDialog, "comboBox1", "(none)");
				Assert.Equal(OutlookHost.sDanaSig, Find<TextBox>(oDialog, "Text2").Text);
				Choose(oDialog, "comboBox1", "Owen New");
			}
		}
	}
}
