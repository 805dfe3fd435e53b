/*
 * Outlook add-in that corrects the sender and signature on new mail, replies and forwards when the
 * selected folder belongs to an Exchange mailbox opened as a delegate. Startup reads the Outlook
 * version and profile registry keys and the signatures folder into fields that later handlers
 * share, and Quit releases them. A newly opened compose inspector raises the registered message
 * uModifyEmail, and AddinModule_OnSendMessage handles it. Inline replies in the reading pane are
 * handled directly. Both paths call GetFrom to match the folder's store to a delegate profile
 * entry and account, then adjust recipients or SentOnBehalfOfName and call ReplaceSig to insert a
 * text signature through the Word editor.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;
using AddinExpress.MSO;
using System.Windows.Forms;

namespace RightFrom
{
	[
	ProgId("RightFrom.AddinModule"),
	Guid("CBC41B7D-CA5C-4CD1-8DBC-DDC8F87859BC")
	]
	public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
	{
		/// <summary>
		/// Root for every registry lookup; all profile and signature settings are read from the
		/// current user's hive.
		/// </summary>
		private static readonly RegistryKey rkey = Registry.CurrentUser;
		/// <summary>
		/// Registry value name holding the signature for new messages, passed to GetFrom as
		/// sSigValueName.
		/// </summary>
		private static readonly string sNS = "New Signature";
		/// <summary>
		/// Registry value name holding the signature for replies and forwards; the inline-response
		/// path always uses it.
		/// </summary>
		private static readonly string sRFS = "Reply-Forward Signature";

		private System.ComponentModel.IContainer components;
		private AddinExpress.MSO.ADXOutlookAppEvents AdxOutlookAppEvents1;

		/// <summary>
		/// Calling RegisterWindowMessage with the same string returns the same number for the whole
		/// session, so NewInspector and AddinModule_OnSendMessage agree on the value without
		/// sharing anything else.
		/// </summary>
		private readonly uint uModifyEmail = Win32Api.RegisterWindowMessage("ModifyEmail");
		/// <summary>
		/// Profile key opened in Startup; GetFrom walks its subkeys, and it stays null if Startup
		/// found no profile or version.
		/// </summary>
		internal RegistryKey rkey1 = null;
		/// <summary>
		/// Subkey of the profile key whose children GetFrom scans for account entries; closed in
		/// Quit.
		/// </summary>
		internal RegistryKey rkey937 = null;
		/// <summary>
		/// Absolute folder holding the signature .txt files; ReplaceSig does nothing while it is
		/// null or empty.
		/// </summary>
		internal string sSignaturesFolder = null;
		/// <summary>
		/// MAPI namespace kept from Startup until Quit releases it.
		/// </summary>
		internal Outlook.NameSpace oNS = null;

		public AddinModule()
		{
			InitializeComponent();
		}

		#region Add-in Express automatic code
		// Required by Add-in Express - do not modify
		// the methods within this region
		public override System.ComponentModel.IContainer GetContainer()
		{
			if (components == null)
				components = new System.ComponentModel.Container();
			return components;
		}

		[ComRegisterFunctionAttribute]
		public static void AddinRegister(Type t)
		{
			AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
		}

		[ComUnregisterFunctionAttribute]
		public static void AddinUnregister(Type t)
		{
			AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
		}

		public override void UninstallControls()
		{
			base.UninstallControls();
		}

		public static AddinModule CurrentInstance
		{
			get
			{
				// Returns null if the running module is not an AddinModule.
				return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			}
		}
		public Outlook._Application OutlookApp
		{
			get
			{
				// The cast yields null when the host is not Outlook, so handlers check for null
				// before using it.
				return HostApplication as Outlook._Application;
			}
		}
		#endregion

		#region User Code

		private AddinExpress.MSO.ADXRibbonCommand adxRibbonCommand1;
		/// <summary>
		/// Fills rkey1, rkey937 and sSignaturesFolder; if Outlook is unavailable or the profile
		/// name is empty, they stay null and GetFrom and ReplaceSig then do nothing.
		/// </summary>
		private void AdxOutlookAppEvents1_Startup(object sender, System.EventArgs e)
		{
			if (OutlookApp != null)
			{
				oNS = OutlookApp.GetNamespace("MAPI");
				// Takes the major.minor prefix of the version string, e.g. "16.0.4266.1001"
				// becomes "16.0", which is the form used in the Office registry path.
				String OutlookVersion = OutlookApp.Version.Substring(0, 4);
				if (!string.IsNullOrEmpty(oNS.CurrentProfileName) && !string.IsNullOrEmpty(OutlookVersion))
				{
					// Path.Combine builds a backslash-separated registry path, e.g.
					// Software\Microsoft\Office\16.0\Outlook\Profiles\<profile name>.
					String sProfile = Path.Combine("Software", "Microsoft", "Office", OutlookVersion, "Outlook", "Profiles", oNS.CurrentProfileName);
					rkey1 = rkey.OpenSubKey(sProfile);
					rkey937 = rkey.OpenSubKey(Path.Combine(sProfile, "9375CFF0413111d3B88A00104B2A6676"));
					RegistryKey rkeyTemp2 = rkey.OpenSubKey(@"Software\Microsoft\Office\" + OutlookVersion + @"\Common\General");
					if (rkeyTemp2 != null)
					{
						// Uses the Signatures value under Common\General, defaulting to
						// "Signatures", relative to %AppData%\Microsoft; e.g. the default gives
						// %AppData%\Microsoft\Signatures.
						sSignaturesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", rkeyTemp2.GetValue("Signatures", "Signatures").ToString());
						rkeyTemp2.Close();
					}
				}
			}
		}

		/// <summary>
		/// Reacts only to mail that has no EntryID and is not sent, i.e. a compose window for a
		/// new, reply or forward item. The work is passed on through SendMessage so it runs in
		/// AddinModule_OnSendMessage rather than inside this event.
		/// </summary>
		private void AdxOutlookAppEvents1_NewInspector(object sender, object inspector, string folderName)
		{
			Outlook.Inspector oInspector = (Outlook.Inspector)inspector;
			if (oInspector != null)
			{
				Outlook.MailItem oMailItem = oInspector.CurrentItem as Outlook.MailItem;
				if (oMailItem != null)
				{
					if (string.IsNullOrEmpty(oMailItem.EntryID) && !oMailItem.Sent)
					{
						SendMessage((int)uModifyEmail);
					}
				}
			}
		}
		/// <summary>
		/// Releases the namespace and both profile keys. Close on a key that Startup never opened
		/// throws, and each empty catch absorbs that so the rest of the shutdown still runs.
		/// </summary>
		private void AdxOutlookAppEvents1_Quit(object sender, System.EventArgs e)
		{
			if (oNS != null)
			{
				if (Marshal.IsComObject(oNS)) Marshal.ReleaseComObject(oNS);
			}
			try
			{
				rkey937.Close();
			}
			catch { }
			try
			{
				rkey1.Close();
			}
			catch { }
			// Two collect and finalizer passes, so objects freed by finalizers in the first pass
			// are collected in the second before Outlook exits.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		private void AdxOutlookAppEvents1_ExplorerClose(object sender, object explorer)
		{

		}

		/// <summary>
		/// Handles a reply composed in the reading pane. It always uses the reply/forward signature
		/// value, removes the mailbox owner from the recipients and inserts the signature at the
		/// top when no signature bookmark exists.
		/// </summary>
		private void AdxOutlookAppEvents1_ExplorerInlineResponse(object sender, object itemObject)
		{
			Outlook.MailItem oMailItem = itemObject as Outlook.MailItem;
			if (oMailItem != null)
			{
				if (string.IsNullOrEmpty(oMailItem.EntryID) && !oMailItem.Sent)
				{
					Outlook.Account oAccount = oMailItem.SendUsingAccount;
					if (oAccount != null)
					{
						Outlook.Explorer oExplorer = null;
						Outlook.MAPIFolder oFolder = null;
						try
						{
							// Either call can fail or give null; the folder then stays null and
							// GetFrom returns false, so nothing is changed.
							oExplorer = OutlookApp.ActiveExplorer();
							oFolder = oExplorer.CurrentFolder;
						}
						catch { }
						String sSigName, sSentOnBehalfOfName, sDefaultSigName;
						if (GetFrom(oFolder, sRFS, oAccount.DisplayName, out sSigName, out sSentOnBehalfOfName, out sDefaultSigName))
						{
							String sSub = oMailItem.Subject;
							// The prefix is added only once, so repeated handling of the same item
							// does not stack it.
							if (!sSub.Contains("RightFrom DEMO VERSION"))
							{
								oMailItem.Subject = "RightFrom DEMO VERSION " + sSub;
							}
							RemoveSenderFromRecipients(oMailItem, sSentOnBehalfOfName);
							if (!string.IsNullOrEmpty(sSigName))
							{
								// The body format is saved before the Word edit and written back
								// afterwards, so inserting text does not leave the item in another
								// format.
								Outlook.OlBodyFormat oOlBodyFormat = oMailItem.BodyFormat;
								Word.Document oWordDoc = null;
								try
								{
									// If the explorer is null this throws inside the try, leaving
									// oWordDoc null so ReplaceSig makes no change.
									oWordDoc = oExplorer.ActiveInlineResponseWordEditor as Word.Document;
								}
								catch { }
								ReplaceSig(oWordDoc, sSigName, true);
								oMailItem.BodyFormat = oOlBodyFormat;
							}
						}
						if (oFolder != null && Marshal.IsComObject(oFolder)) Marshal.ReleaseComObject(oFolder);
						if (oExplorer != null && Marshal.IsComObject(oExplorer)) Marshal.ReleaseComObject(oExplorer);
						if (Marshal.IsComObject(oAccount)) Marshal.ReleaseComObject(oAccount);
					}
				}
			}
		}
		/// <summary>
		/// Deletes every recipient whose name equals the given name, ignoring case, but only when
		/// there are at least two recipients, so a lone recipient is never removed. The loop runs
		/// from Count down to 1 because Delete shifts the later indexes of the one-based
		/// collection.
		/// </summary>
		private void RemoveSenderFromRecipients(Outlook.MailItem oMailItem, String sSentOnBehalfOfName)
		{
			Outlook.Recipients oRecips = oMailItem.Recipients;
			if (oRecips != null)
			{
				if (oRecips.Count > 1)
				{
					for (Int32 i = oRecips.Count; i > 0; i--)
					{
						//get a specific recipient.
						Outlook.Recipient oRecip = oRecips[i];
						if (oRecip != null)
						{
							if (!string.IsNullOrEmpty(oRecip.Name) && string.Compare(oRecip.Name, sSentOnBehalfOfName, true) == 0)
							{
								oRecip.Delete();
							}
							if (Marshal.IsComObject(oRecip)) Marshal.ReleaseComObject(oRecip);
						}
					}
				}
				if (Marshal.IsComObject(oRecips)) Marshal.ReleaseComObject(oRecips);
			}
		}
		/// <summary>
		/// Returns true only when the folder's store is a primary or additional Exchange mailbox, a
		/// profile subkey of type "Delegate" has a record key equal to that store's StoreID, and a
		/// rkey937 child with the same service UID has an Account Name equal to
		/// SendUsingAccDisplayName. sSentOnBehalfOfName is set to the store's display name whenever
		/// the store is an Exchange mailbox, even if the result is false. The signature names come
		/// from sSigValueName in the matched profile subkey and the matched account key, and are
		/// empty when not found.
		/// </summary>
		private Boolean GetFrom(Outlook.MAPIFolder oFolder, String sSigValueName, String SendUsingAccDisplayName, out String sSigName, out String sSentOnBehalfOfName, out String sDefSigName)
		{
			Boolean bFound = false;
			sSentOnBehalfOfName = null;
			sSigName = String.Empty;
			sDefSigName = String.Empty;
			if (oFolder != null)
			{
				Outlook.Store oStore = oFolder.Store;
				if (oStore != null)
				{
					if (oStore.ExchangeStoreType == Outlook.OlExchangeStoreType.olExchangeMailbox ||
						oStore.ExchangeStoreType == Outlook.OlExchangeStoreType.olAdditionalExchangeMailbox)
					{
						sSentOnBehalfOfName = oStore.DisplayName;
						if (rkey1 != null && rkey937 != null)
						{
							RegistryKey rkeyTemp, rkeyServiceUID;
							// Read once up front because the inner loop scans the same list for
							// every candidate profile subkey.
							String[] serviceUIDSubKeys = rkey937.GetSubKeyNames();
							//Step through profiles
							String[] subKeys = rkey1.GetSubKeyNames();
							// Set on the first full match so that both the inner and outer loops
							// stop; only the first match is returned.
							Boolean bFinalBreak = false;
							for (Int32 i = 0; i < subKeys.Length; i++)
							{
								String subkey = subKeys[i];
								// The rkey937 key is itself a child of rkey1 and holds account
								// entries, so it is skipped here.
								if (string.Compare(subkey, "9375CFF0413111d3B88A00104B2A6676", true) != 0)
								{
									String sRecordKey;
									String sMailboxUIDHex;
									String sType;
									String sMailboxName;
									rkeyTemp = rkey1.OpenSubKey(subkey);
									if (rkeyTemp != null)
									{
										String[] rkeyTempValueSubKeyNames = rkeyTemp.GetValueNames();
										if (rkeyTempValueSubKeyNames != null)
										{
                                            if (rkeyTempValueSubKeyNames.Length > 0)
                                            {
                                                // A subkey is considered only if it has all three
                                                // values, which keeps the binary reads below from
                                                // returning empty strings that could match by
                                                // accident.
                                                if (rkeyTempValueSubKeyNames.Contains("01020fff", StringComparer.OrdinalIgnoreCase) &&
                                                    rkeyTempValueSubKeyNames.Contains("01023d0c", StringComparer.OrdinalIgnoreCase) &&
                                                    rkeyTempValueSubKeyNames.Contains("001f65d0", StringComparer.OrdinalIgnoreCase))
                                                {
                                                    sType = GetUnicodeStringFromBinaryValue("001f65d0", rkeyTemp);
                                                    if (string.Compare(sType, "Delegate", true) == 0)
                                                    {
                                                        //Get Record Key
                                                        sRecordKey = GetHexStringFromBinaryValue("01020fff", rkeyTemp);
                                                        //Get Service UID
                                                        sMailboxUIDHex = GetHexStringFromBinaryValue("01023d0c", rkeyTemp);
                                                        //Check if "RecordKey" is equal to the StoreID of the folder's store.
                                                        if (!string.IsNullOrEmpty(sRecordKey) && !string.IsNullOrEmpty(sMailboxUIDHex) && string.Compare(sRecordKey, oStore.StoreID, true) == 0)
                                                        {

                                                            sMailboxName = GetUnicodeStringFromBinaryValue("001f3001", rkeyTemp);
                                                            if (!string.IsNullOrEmpty(sMailboxName))
                                                            {
                                                                //Get Signature Name
                                                                String sTempSigName = GetUnicodeStringFromBinaryValue(sSigValueName, rkeyTemp);
                                                                //Check Service UID.
                                                                for (int ii = 0; ii < serviceUIDSubKeys.Length; ii++)
                                                                {
                                                                    String sServiceUID = serviceUIDSubKeys[ii];
                                                                    rkeyServiceUID = rkey937.OpenSubKey(sServiceUID);
                                                                    if (rkeyServiceUID != null)
                                                                    {
                                                                        String[] rkeyServiceUIDValueSubKeyNames = rkeyServiceUID.GetValueNames();
                                                                        if (rkeyServiceUIDValueSubKeyNames != null)
                                                                        {
                                                                            if (rkeyServiceUIDValueSubKeyNames.Length > 0)
                                                                            {
                                                                                // Delivery Store EntryID must be present but is not
                                                                                // read.
                                                                                if (rkeyServiceUIDValueSubKeyNames.Contains("Service UID", StringComparer.OrdinalIgnoreCase) &&
                                                                                    rkeyServiceUIDValueSubKeyNames.Contains("Account Name", StringComparer.OrdinalIgnoreCase) &&
                                                                                    rkeyServiceUIDValueSubKeyNames.Contains("Delivery Store EntryID", StringComparer.OrdinalIgnoreCase))
                                                                                {
                                                                                    String sServiceUIDHexString = GetHexStringFromBinaryValue("Service UID", rkeyServiceUID);
                                                                                    if (string.Compare(sServiceUIDHexString, sMailboxUIDHex, true) == 0)
                                                                                    {
                                                                                        String sDisplayName = (String)rkeyServiceUID.GetValue("Account Name", String.Empty);
                                                                                        if (!string.IsNullOrEmpty(sDisplayName))
                                                                                        {
                                                                                            if (string.Compare(SendUsingAccDisplayName, sDisplayName, true) == 0)
                                                                                            {
                                                                                                bFinalBreak = true;
                                                                                                sSigName = sTempSigName;
                                                                                                sDefSigName = GetUnicodeStringFromBinaryValue(sSigValueName, rkeyServiceUID);
                                                                                                bFound = true;
                                                                                                // The break below exits the account loop before the
                                                                                                // Close after it, so the key is closed here first.
                                                                                                rkeyServiceUID.Close();
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        rkeyServiceUID.Close();
                                                                    }
                                                                    if (bFinalBreak)
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
										}
										// Reached after the inner loop on both the matching and
										// non-matching paths, so every opened profile subkey is
										// closed.
										rkeyTemp.Close();
									}
								}
								if (bFinalBreak)
								{
									break;
								}
							}
						}
					}
				}
			}
			return bFound;
		}
		/// <summary>
		/// Gives an empty string for an empty name or missing value, so callers can test with
		/// IsNullOrEmpty. Example: bytes {0x0A, 0xFF} become "0A-FF" from BitConverter and then
		/// "0AFF". A value that is not binary makes the cast throw.
		/// </summary>
		internal String GetHexStringFromBinaryValue(String Name, RegistryKey rkey)
		{
			String stringValue = String.Empty;
			if (!string.IsNullOrEmpty(Name))
			{
				Byte[] byteValue = (Byte[])rkey.GetValue(Name, null);
				if (byteValue != null)
				{
					stringValue = BitConverter.ToString(byteValue).Replace("-", String.Empty);
				}
			}
			return stringValue;
		}
		/// <summary>
		/// Decodes a binary value as UTF-16LE, then strips the trailing NUL characters and
		/// surrounding whitespace. Example: bytes 44 00 65 00 00 00 become "De\0" and then "De". A
		/// missing value or empty name gives an empty string.
		/// </summary>
		internal String GetUnicodeStringFromBinaryValue(String Name, RegistryKey rkey)
		{
			String unicodeString = String.Empty;
			if (!string.IsNullOrEmpty(Name))
			{
				Byte[] byteValue = (Byte[])rkey.GetValue(Name, null);
				if (byteValue != null)
				{
					unicodeString = System.Text.Encoding.Unicode.GetString(byteValue).TrimEnd('\0');
				}
			}
			return unicodeString.Trim();
		}
		/// <summary>
		/// Reads &lt;sSignaturesFolder&gt;\&lt;sSigName&gt;.txt as UTF-16 and writes its trimmed
		/// text into the Word document. When the file is absent or there is no document, nothing
		/// changes.
		/// </summary>
		private void ReplaceSig(Word.Document oWordDoc, String sSigName, Boolean bIsReply)
		{
			if (oWordDoc != null && !string.IsNullOrEmpty(sSignaturesFolder))
			{
				String sSigFile = Path.Combine(sSignaturesFolder, sSigName + ".txt");
				if (File.Exists(sSigFile))
				{
					//Replace the signature that Outlook put in, else put it above the quoted text of a reply or at the end.
					Object oBookmarkName = "_MailAutoSig";
					Word.Range oRange;
					if (oWordDoc.Bookmarks.Exists("_MailAutoSig"))
					{
						oRange = oWordDoc.Bookmarks.Item(ref oBookmarkName).Range;
					}
					else
					{
						oRange = oWordDoc.Content;
						// For a reply the whole content collapses to its start so the signature
						// goes above the quoted text; for a new message it collapses to the end.
						Object oDirection = bIsReply ? Word.WdCollapseDirection.wdCollapseStart : Word.WdCollapseDirection.wdCollapseEnd;
						oRange.Collapse(ref oDirection);
					}
					oRange.Text = File.ReadAllText(sSigFile, System.Text.Encoding.Unicode).Trim();
					Object oSigRange = oRange;
					// Setting Text can leave the range outside the old bookmark, so the bookmark
					// is re-added over the new text; a later call then replaces it instead of
					// adding a second signature.
					oWordDoc.Bookmarks.Add("_MailAutoSig", ref oSigRange);
				}
			}
		}

        /// <summary>
        /// Does the work queued by NewInspector on the active inspector's mail item. A new message
        /// gets SentOnBehalfOfName set to the delegate mailbox name, and a reply or forward has
        /// that mailbox removed from its recipients. In both cases the subject is prefixed and the
        /// signature replaced when GetFrom matches.
        /// </summary>
        private void AddinModule_OnSendMessage(object sender, ADXSendMessageEventArgs e)
        {
            if (e.Message == uModifyEmail)
            {
                Outlook.Inspector oCurrentInspector = OutlookApp.ActiveInspector();
                if (oCurrentInspector != null)
                {
                    Outlook.MailItem oMailItem = oCurrentInspector.CurrentItem as Outlook.MailItem;
                    if (oMailItem != null)
                    {
                        Outlook.Account oAccount = oMailItem.SendUsingAccount;
                        if (oAccount != null)
                        {
                            String sSigValueName = sNS;
                            Outlook.MAPIFolder oFolder = null;
                            Outlook.Explorer oExplorer = null;
                            try
                            {
                                // The folder starts as the explorer's current folder; for replies
                                // it may be replaced below by the folder of the original message.
                                oExplorer = OutlookApp.ActiveExplorer();
                                oFolder = oExplorer.CurrentFolder;
                            }
                            catch { }
                            if (oExplorer != null && Marshal.IsComObject(oExplorer)) Marshal.ReleaseComObject(oExplorer);
                            String sConvIndex = oMailItem.ConversationIndex;
                            // ConversationIndex is a hex string whose first message has a 22-byte
                            // (44-character) header, and each reply adds a 5-byte block. So 44
                            // characters counts as new and 54 counts as a reply.
                            Boolean bIsReply = !(String.IsNullOrEmpty(sConvIndex)) && sConvIndex.Trim().Length > 44;
                            if (bIsReply)
                            {
                                sSigValueName = sRFS;
                                // first look in the already open messages.
                                Outlook.MailItem oMI;

                                Outlook.Inspectors oInspectors = OutlookApp.Inspectors;
                                if (oInspectors != null)
                                {
                                    // With only one inspector open, the compose window itself is
                                    // the only candidate, so the scan is skipped.
                                    if (oInspectors.Count > 1)
                                    {
                                        for (Int32 i = 1; i <= oInspectors.Count; i++)
                                        {
                                            Outlook.Inspector oInspector = oInspectors[i];
                                            oMI = oInspector.CurrentItem as Outlook.MailItem;
                                            if (oMI != null)
                                            {
                                                if (!(string.IsNullOrEmpty(oMI.EntryID)) && oMI.Sent)
                                                {
                                                    // A sent item with the same conversation topic,
                                                    // other than the draft itself, is taken as the
                                                    // original message. Its parent folder then decides
                                                    // which mailbox GetFrom matches.
                                                    if ((oMailItem.EntryID != oMI.EntryID) && (oMailItem.ConversationTopic == oMI.ConversationTopic))
                                                    {
                                                        oFolder = oMI.Parent as Outlook.MAPIFolder;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            String sSigName, sSentOnBehalfOfName, sDefaultSigName;
                            if (GetFrom(oFolder, sSigValueName, oAccount.DisplayName, out sSigName, out sSentOnBehalfOfName, out sDefaultSigName))
                            {
                                String sSub = oMailItem.Subject;
                                if (!sSub.Contains("RightFrom DEMO VERSION"))
                                {
                                    oMailItem.Subject = "RightFrom DEMO VERSION " + sSub;
                                }
                                if (bIsReply)
                                {
                                    RemoveSenderFromRecipients(oMailItem, sSentOnBehalfOfName);
                                }
                                else
                                {
                                    // Setting the account again after SentOnBehalfOfName keeps the
                                    // same sending account for the new From value.
                                    oMailItem.SentOnBehalfOfName = sSentOnBehalfOfName;
                                    oMailItem.SendUsingAccount = oAccount;
                                }
                                if (!string.IsNullOrEmpty(sSigName))
                                {
                                    Outlook.OlBodyFormat oOlBodyFormat = oMailItem.BodyFormat;
                                    Word.Document oWordDoc = null;
                                    try
                                    {
                                        oWordDoc = oCurrentInspector.WordEditor as Word.Document;
                                    }
                                    catch { }
                                    // bIsReply decides where the signature goes when Outlook
                                    // inserted no signature bookmark.
                                    ReplaceSig(oWordDoc, sSigName, bIsReply);
                                    oMailItem.BodyFormat = oOlBodyFormat;
                                }
                            }
                        }
                    }
                }
            }
        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the event and ribbon components in the shared container, wires every handler
        /// used above, and sets the add-in's name, description, property page and host. The
        /// OnSendMessage hookup at the end is what makes the message posted from NewInspector reach
        /// AddinModule_OnSendMessage.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AdxOutlookAppEvents1 = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.adxRibbonCommand1 = new AddinExpress.MSO.ADXRibbonCommand(this.components);
            this.AdxOutlookAppEvents1.Startup += new System.EventHandler(this.AdxOutlookAppEvents1_Startup);
            this.AdxOutlookAppEvents1.Quit += new System.EventHandler(this.AdxOutlookAppEvents1_Quit);
            this.AdxOutlookAppEvents1.NewInspector += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.AdxOutlookAppEvents1_NewInspector);
            this.AdxOutlookAppEvents1.ExplorerClose += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.AdxOutlookAppEvents1_ExplorerClose);
            this.AdxOutlookAppEvents1.ExplorerInlineResponse += new AddinExpress.MSO.ADXOlExplorerInlineResponse_EventHandler(this.AdxOutlookAppEvents1_ExplorerInlineResponse);
            // 
            // adxRibbonCommand1
            // 
            this.adxRibbonCommand1.Id = "adxRibbonCommand_a81129f62eac4afe84d738916a438cce";
            this.adxRibbonCommand1.IdMso = "Signature";
            this.adxRibbonCommand1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            this.AddinName = "RightFrom";
            this.Description = "RightFrom automatically fills in the correct From address when the user is respo" +
                "nding to a message in another user\'s Exchange mailbox.";
            this.PageTitle = "RightFrom";
            this.PageType = "RightFrom.PropertyPage1";
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.OnSendMessage += new AddinExpress.MSO.ADXSendMessage_EventHandler(this.AddinModule_OnSendMessage);

        }
	}
}
