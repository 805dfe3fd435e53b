/*
 * Shows and edits, on an Outlook property page, which New and Reply-Forward signature each
 * additional (delegate) mailbox uses, next to the signatures of the account it belongs to. On
 * load, GetInfoFromRegistry scans the subkeys of rkey1 for delegate records and matches each one
 * to an account subkey of rkey937 by service UID. It keeps the results as divider-joined strings:
 * account rows fill the upper list and delegate records fill subkeyNamesListDelegates. Selecting
 * an account filters the lower list to that account's delegates and refills the combos from .txt
 * files in the signatures folder; selecting a delegate enables the combos, and a combo change
 * writes both names back to that delegate's registry subkey. The blnRealClick flag is cleared
 * around selection changes made by code, so the handlers those changes raise return at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Diagnostics;

namespace RightFrom
{
    /// <summary>
    /// Exposed to COM under a fixed GUID and ProgId so the host can create the page by either
    /// identifier; changing them breaks any registration made with the old values.
    /// </summary>
    [ComVisible(true)]
    [Guid("C7B358AE-E35F-447B-B5DD-7D7A99238EA4")]
    [ProgId("RightFrom.PropertyPage1")]
    public class PropertyPage1 : AddinExpress.MSO.ADXOlPropertyPage
    {
        /// <summary>
        /// Both keys are taken from the add-in module once, when the type is first used, and are
        /// shared by every instance. Load does nothing at all when either is null. rkey1's subkeys
        /// are the records scanned for delegates, and one of them is reopened writable by name when
        /// a signature is saved.
        /// </summary>
        private static readonly RegistryKey rkey1 = AddinModule.CurrentInstance.rkey1;
        /// <summary>
        /// rkey937's subkeys are searched for a matching 'Service UID' to find the account a
        /// delegate belongs to, along with that account's own signature values.
        /// </summary>
        private static readonly RegistryKey rkey937 = AddinModule.CurrentInstance.rkey937;

        /// <summary>
        /// Display name of item 1 of the session's Accounts collection, read once when the type is
        /// first used. The account record whose first field equals this name is placed at the top
        /// of the account list.
        /// </summary>
        private static string DefaultAccountDisplayName =
            AddinModule.CurrentInstance.oNS.Accounts[1].DisplayName;

        /// <summary>
        /// Folder searched for '&lt;name&gt;.txt' files, both to fill the combos and to show a
        /// signature's text.
        /// </summary>
        private static readonly string sSignaturesFolder =
            AddinModule.CurrentInstance.sSignaturesFolder;

        /// <summary>
        /// Separates the fields of the record strings built in GetInfoFromRegistry. They are split
        /// back on it, and rows are added only when the field count is exactly 4 (account) or 5
        /// (delegate), so a name containing this character would cause its record to be dropped.
        /// </summary>
        private const char divider = '\u0001';
        /// <summary>
        /// Shown wherever no signature is set. It is compared case-insensitively everywhere and
        /// saved to the registry as an empty name by WriteSig.
        /// </summary>
        private const string sNone = "(none)";

        /// <summary>
        /// Registry value names that are read from account and delegate keys and written back by
        /// WriteSig.
        /// </summary>
        private static readonly string sNS = "New Signature";
        private static readonly string sRFS = "Reply-Forward Signature";

        public PropertyPage1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the page loads: fills both lists from the registry, selects the first account
        /// row, and then shows its previews and combo values.
        /// </summary>
        private void PropertyPage1_Load(object sender, System.EventArgs e)
        {
            //**********************************************
            subkeyNamesListDelegates.Clear();
            // ListView.Clear removes the columns as well as the items, which is why both lists get
            // their four headers again just below; without the clear, a reload would stack
            // duplicate columns and rows.
            ListViewAccountMailboxes.Clear();
            ListViewAdditionalMailboxes.Clear();
            CreateHeadersAndFillListView(ListViewAccountMailboxes);
            CreateHeadersAndFillListView(ListViewAdditionalMailboxes);
            comboBox1.Items.Clear();
            comboBox2.Items.Clear();
            //**********************************************

            // If registry keys are available
            if ((rkey1 != null) && (rkey937 != null))
            {
                // if delegate info exists in registry
                GetInfoFromRegistry();

                // For accessibility correctly read list info
                if (ListViewAccountMailboxes.Items.Count < 2)
                    label3.Text = "▲ Account Mailbox  ▲";
                else
                {
                    // The heading depends on the row count: 0 or 1 row reads singular, 2 rows
                    // plural, and 3 or more add the count, e.g. 3 rows give 'Account Mailboxes
                    // (3)'.
                    if (ListViewAccountMailboxes.Items.Count < 3)
                        label3.Text = "▲ Account Mailboxes  ▲";
                    else
                        label3.Text = "▲ Account Mailboxes (" + ListViewAccountMailboxes.Items.Count + ")  ▲";
                }

                // display correctly - w/o sorting
                ListViewAccountMailboxes.Sorting = SortOrder.None;
                // Sorting with SortOrder.None keeps insertion order, so the default account added
                // first by GetInfoFromRegistry stays at the top.
                ListViewAccountMailboxes.Sort();
                ListViewAccountMailboxes.EndUpdate();

                // sort 'cause sorts might have been lost
                ListViewAdditionalMailboxes.Sorting = SortOrder.Ascending;
                // The delegate list is sorted ascending by its first column, the mailbox name.
                ListViewAdditionalMailboxes.Sort();
                ListViewAdditionalMailboxes.EndUpdate();

                // Is Additional Accounts list empty?
                ListViewAdditionalMailboxes.Enabled = ListViewAdditionalMailboxes.Items.Count >= 1;

                // *******************************************************
                // Get RightFrom version
                string version =
                   "RightFrom  version " + Assembly.GetExecutingAssembly().GetName().Version;

                // append
                version += " (DEMO)";

                label4.Text = version;
                if (ListViewAccountMailboxes.Items.Count > 0)
                {
                    // Selecting row 0 raises SelectedIndexChanged, which records
                    // LastSelectedIndex, replaces the lower list (so far holding every delegate of
                    // every account) with only this account's delegates, and refills the combos.
                    // The Enabled state above was decided on the unfiltered list.
                    ListViewAccountMailboxes.Items[0].Selected = true;
                    ListViewAccountMailboxes.Focus();
                }

                //**************************************
                RefreshPreview();
                // Runs after RefreshPreview; since no delegate is selected at this point, it shows
                // the account's values with both combos disabled.
                SelectItemInCombo();
            }
        }
        //*****************************************
        private void WriteSig(RegistryKey rk, string SigName, string SigValueName)
        {
            // '(none)' in any letter case is saved as an empty name.
            if (String.Compare(SigName, PropertyPage1.sNone, true) == 0)
            {
                // If user selects '(none)' from combo
                SigName = String.Empty;
            }

            // The name is stored as UTF-16LE bytes plus a terminating NUL character in a
            // REG_BINARY value, e.g. 'Sig' gives 8 bytes: 3 characters plus the terminator, at 2
            // bytes each.
            byte[] rkValue = Encoding.Unicode.GetBytes(SigName + '\0');
            rk.SetValue(SigValueName, rkValue, RegistryValueKind.Binary);
        }
        //*****************************************

        private void RefreshPreview()
        {
            // A selected delegate takes precedence over the account selection when choosing whose
            // signatures to preview.
            ListViewItem lvi = null;
            if (ListViewAdditionalMailboxes.SelectedItems.Count > 0)
            {
                lvi = ListViewAdditionalMailboxes.SelectedItems[0];
            }

            if (lvi != null)
            {
                groupBox3.Text = "Effective Signatures for '" + lvi.Text + "'";

                // A delegate set to '(none)' previews the signature of the account row at
                // LastSelectedIndex instead, e.g. a '(none)' delegate under an account with 'Main'
                // shows 'Main'.
                if (String.Compare(lvi.SubItems[1].Text, PropertyPage1.sNone, true) == 0)
                    label101.Text = ListViewAccountMailboxes.Items[this.LastSelectedIndex].SubItems[1].Text;
                else
                    label101.Text = lvi.SubItems[1].Text;

                // Same fallback for the Reply-Forward column.
                if (String.Compare(lvi.SubItems[2].Text, PropertyPage1.sNone, true) == 0)
                    label201.Text = ListViewAccountMailboxes.Items[this.LastSelectedIndex].SubItems[2].Text;
                else
                    label201.Text = lvi.SubItems[2].Text;
            }
            else
            {
                if (ListViewAccountMailboxes.SelectedItems.Count > 0)
                {
                    lvi = ListViewAccountMailboxes.SelectedItems[0];
                }
                else
                {
                    // With no account selected, this falls back to the last selected account row.
                    // An out-of-range index is swallowed, leaving lvi null so the labels keep
                    // their previous text.
                    try
                    {
                        lvi = ListViewAccountMailboxes.Items[this.LastSelectedIndex];
                    }
                    catch { }
                }

                if (lvi != null)
                {
                    groupBox3.Text = "Effective Signatures for '" + lvi.Text + "'";
                    label101.Text = lvi.SubItems[1].Text;
                    label201.Text = lvi.SubItems[2].Text;
                }
            }

            // Loads the preview text for whatever names the labels now hold; a name whose .txt
            // file is missing leaves its text box empty.
            PopulateSigTextBoxes(Text2, label101, label101.Text);
            PopulateSigTextBoxes(Text3, label201, label201.Text);

            // add tool tips
            toolTip1.SetToolTip(groupBox3, groupBox3.Text);
            // Tooltips are reset on every refresh; the group box tooltip mirrors its caption,
            // which includes the mailbox name.
            toolTip1.SetToolTip(comboBox1, "Select New Signature");
            toolTip1.SetToolTip(comboBox2, "Select Reply-Forward Signature");
            toolTip1.SetToolTip(labelRF, "Reply-Forward Signature");
        }
        //*****************************************
        private void PopulateSigTextBoxes(TextBox txtBox, Label lbl, string sName)
        {
            // Clears first, so a '(none)', empty or missing-file name leaves the box blank. The
            // label and its tooltip are updated only when the file exists; the file is read as
            // UTF-16 text and trimmed, e.g. the name 'Work' reads 'Work.txt' inside the signatures
            // folder.
            txtBox.Text = "";
            if (!String.IsNullOrEmpty(sName) && (String.Compare(PropertyPage1.sNone, sName, true) != 0))
            {
                string path = Path.Combine(PropertyPage1.sSignaturesFolder, sName + ".txt");
                if (File.Exists(path))
                {
                    lbl.Text = sName;
                    toolTip1.SetToolTip(lbl, lbl.Text);
                    txtBox.Text = File.ReadAllText(path, Encoding.Unicode).Trim();
                }
            }
        }
        //****************************************
        private void PopulateSigCombo()
        {
            // Does nothing unless an account row is selected. So while only a delegate is
            // selected, the combos keep the names listed for the account that was last selected.
            if (ListViewAccountMailboxes.SelectedItems.Count > 0)
            {
                comboBox1.Items.Clear();
                comboBox2.Items.Clear();

                // '(none)' is always item 0, so either combo can clear a delegate's signature even
                // when the folder has no files.
                comboBox1.Items.Add(PropertyPage1.sNone);
                comboBox2.Items.Add(PropertyPage1.sNone);

                string[] sigFiles = null;
                // A missing or unreadable folder is swallowed and leaves sigFiles null; the combos
                // then hold only '(none)'.
                try
                {
                    sigFiles = Directory.GetFiles(PropertyPage1.sSignaturesFolder);
                }
                catch { }

                // With fewer than two account rows, every .txt file is offered; otherwise only
                // files tagged with the selected account are offered.
                if (ListViewAccountMailboxes.Items.Count < 2)
                {
                    if (sigFiles != null)
                    {
                        foreach (string s in sigFiles)
                        {
                            FileInfo fi = new FileInfo(s);
                            string fileNameExtension = fi.Extension;
                            // The extension match ignores case, so 'A.TXT' is listed as 'A'; the
                            // match also guarantees the name ends in four characters that can be
                            // cut off.
                            if (String.Compare(fileNameExtension, ".txt", true) == 0)
                            {
                                string name = fi.Name;
                                name = name.Substring(0, name.Length - 4); // remove .txt
                                                                           // Populate combos
                                comboBox1.Items.Add(name);
                                comboBox2.Items.Add(name);
                            }
                        }
                    }
                }
                else
                {
                    // There are maultiple accounts,
                    // so check if account name is in the combo
                    string sAccountSuffix = "(" + ListViewAccountMailboxes.SelectedItems[0].Text + ")";
                    // With several accounts, only names ending in '(<account name>)' are listed,
                    // e.g. for account 'Sales' the file 'Promo (Sales).txt' appears as 'Promo
                    // (Sales)' while 'Promo.txt' does not. EndsWith here is culture-sensitive and
                    // case-sensitive.
                    if (sigFiles != null)
                    {
                        foreach (string s in sigFiles)
                        {
                            FileInfo fi = new FileInfo(s);
                            string fileNameExtension = fi.Extension;
                            if (String.Compare(fileNameExtension, ".txt", true) == 0)
                            {
                                // So check itis txt file
                                string name = fi.Name;
                                name = name.Substring(0, name.Length - 4); // remove .txt
                                // so check if file name contains user/acont name, or file belongs to account or not
                                if ((name.EndsWith(sAccountSuffix)))
                                {
                                    comboBox1.Items.Add(name);
                                    comboBox2.Items.Add(name);
                                }
                            }
                        }
                    }
                }
            }
        }
        //****************************************
        private void SelectItemInCombo()
        {
            // The combos are enabled only while a delegate row is selected; for an account row
            // they just display its values.
            ListViewItem lvi = null;

            if (ListViewAdditionalMailboxes.SelectedItems.Count > 0)
            {
                comboBox1.Enabled = true;
                comboBox2.Enabled = true;
                lvi = ListViewAdditionalMailboxes.SelectedItems[0];
            }
            else
            {
                if (ListViewAccountMailboxes.SelectedItems.Count > 0)
                {
                    lvi = ListViewAccountMailboxes.SelectedItems[0];
                }

                comboBox1.Enabled = false;
                comboBox2.Enabled = false;
            }

            if (lvi != null)
            {
                // Setting Text on a DropDownList combo selects the matching item when there is one
                // and can raise SelectedIndexChanged. ComboSelectedIndexChanged ignores that
                // whenever blnRealClick is false or no delegate is selected.
                comboBox1.Text = lvi.SubItems[1].Text;
                comboBox2.Text = lvi.SubItems[2].Text;
            }
        }
        //*****************************************
        private void GetInfoFromRegistry()
        {
            // Account records, deduplicated case-insensitively. Each has the form 'account, new
            // sig, reply-forward sig, account', which addAccRow turns into a row.
            List<string> subkeyNamesListAccounts = new List<string>();

            // get UIDs
            string[] UIDs = rkey937.GetSubKeyNames();
            // Each subkey of rkey1 is a candidate record; only those carrying the three values
            // checked below and a type of 'Delegate' become rows.
            string[] subkeyNames = rkey1.GetSubKeyNames();
            foreach (string subkeyName in subkeyNames)
            {
                // skip Contacts
                if (String.Compare(subkeyName, "9375CFF0413111d3B88A00104B2A6676", true) != 0)
                {
                    string sli1 = string.Empty;
                    string sli2 = string.Empty;

                    RegistryKey rsubkey = null;
                    try
                    {
                        // A failure to open the subkey is swallowed, and that subkey is skipped.
                        rsubkey = rkey1.OpenSubKey(subkeyName);
                    }
                    catch { }

                    if (rsubkey != null)
                    {
                        string recordKey = null;
                        string mailboxUIDHex = null;
                        string sType;
                        string sNewSignature = PropertyPage1.sNone;
                        string sReplyForwardSignature = PropertyPage1.sNone;

                        string[] names = rsubkey.GetValueNames();
                        if (names != null)
                        {
                            if (names.Length > 0)
                            {
                                // Check if ok value and check if import is possible
                                if (names.Contains("01020fff", StringComparer.OrdinalIgnoreCase) &&
                                    names.Contains("01023d0c", StringComparer.OrdinalIgnoreCase) &&
                                    names.Contains("001f65d0", StringComparer.OrdinalIgnoreCase))
                                {
                                    sType = AddinModule.CurrentInstance.GetUnicodeStringFromBinaryValue("001f65d0", rsubkey);

                                    // The type is compared case-insensitively; any value other
                                    // than 'Delegate' leaves the record out.
                                    if (string.Compare(sType, "Delegate", true) == 0)
                                    {
                                        recordKey = AddinModule.CurrentInstance.GetHexStringFromBinaryValue("01020fff", rsubkey);
                                        // mailboxUIDHex is matched below against each account's
                                        // 'Service UID'; both are hex strings and are compared
                                        // ignoring case.
                                        mailboxUIDHex = AddinModule.CurrentInstance.GetHexStringFromBinaryValue("01023d0c", rsubkey);
                                        if (!String.IsNullOrEmpty(recordKey) && !String.IsNullOrEmpty(mailboxUIDHex))
                                        {
                                            // Records without a mailbox name are skipped.
                                            string mailbox_name = AddinModule.CurrentInstance.GetUnicodeStringFromBinaryValue("001f3001", rsubkey);
                                            if (!String.IsNullOrEmpty(mailbox_name))
                                            {
                                                bool bFound = false;
                                                // Linear scan of the account subkeys: the first one
                                                // whose Service UID matches wins, and bFound stops
                                                // the loop.
                                                foreach (string UID in UIDs)
                                                {
                                                    RegistryKey rkey_UIDs2 = null;
                                                    try
                                                    {
                                                        rkey_UIDs2 = rkey937.OpenSubKey(UID);
                                                    }
                                                    catch { }

                                                    if (rkey_UIDs2 != null)
                                                    {
                                                        string[] names2 = rkey_UIDs2.GetValueNames();
                                                        if (names2 != null)
                                                        {
                                                            if (names2.Length > 0)
                                                            {
                                                                if (names2.Contains("Service UID", StringComparer.OrdinalIgnoreCase) &&
                                                                    names2.Contains("Account Name", StringComparer.OrdinalIgnoreCase))
                                                                {
                                                                    // matching UID?
                                                                    string serviceUIDHex = AddinModule.CurrentInstance.GetHexStringFromBinaryValue("Service UID", rkey_UIDs2);
                                                                    //'mailboxUIDHex' contains val of "01023d0c"
                                                                    if (String.Compare(serviceUIDHex, mailboxUIDHex, true) == 0)
                                                                    {
                                                                        // Empty when the value is missing.
                                                                        string account_name2 = (string)rkey_UIDs2.GetValue("Account Name", String.Empty);

                                                                        sNewSignature = PropertyPage1.sNone;
                                                                        sReplyForwardSignature = PropertyPage1.sNone;

                                                                        // Account-level signatures come from the account's
                                                                        // own key. Unlike the delegate values below, an
                                                                        // empty result here is not replaced by '(none)'.
                                                                        if (names2.Contains(PropertyPage1.sNS, StringComparer.OrdinalIgnoreCase))
                                                                            sNewSignature = AddinModule.CurrentInstance.GetUnicodeStringFromBinaryValue(PropertyPage1.sNS, rkey_UIDs2);

                                                                        if (names2.Contains(PropertyPage1.sRFS, StringComparer.OrdinalIgnoreCase))
                                                                            sReplyForwardSignature = AddinModule.CurrentInstance.GetUnicodeStringFromBinaryValue(PropertyPage1.sRFS, rkey_UIDs2);

                                                                        // E.g. account 'Sales' with 'Main' and 'Reply' gives
                                                                        // 'Sales', 'Main', 'Reply', 'Sales' joined by
                                                                        // divider. The name is repeated so field 3 fills the
                                                                        // Account column just as it does in delegate rows.
                                                                        sli1 = account_name2 + divider +
                                                                        sNewSignature + divider +
                                                                        sReplyForwardSignature + divider + account_name2;
                                                                        // defaults

                                                                        sNewSignature = PropertyPage1.sNone;
                                                                        sReplyForwardSignature = PropertyPage1.sNone;

                                                                        // Delegate-level values come from the record's own
                                                                        // subkey. They are reset to '(none)' first, so a
                                                                        // delegate without them does not inherit the
                                                                        // account's names.
                                                                        if (names.Contains(PropertyPage1.sNS, StringComparer.OrdinalIgnoreCase))
                                                                        {
                                                                            sNewSignature = AddinModule.CurrentInstance.GetUnicodeStringFromBinaryValue(PropertyPage1.sNS, rsubkey);
                                                                            if (string.IsNullOrEmpty(sNewSignature))
                                                                                sNewSignature = PropertyPage1.sNone;
                                                                        }

                                                                        if (names.Contains(PropertyPage1.sRFS, StringComparer.OrdinalIgnoreCase))
                                                                        {
                                                                            sReplyForwardSignature = AddinModule.CurrentInstance.GetUnicodeStringFromBinaryValue(PropertyPage1.sRFS, rsubkey);
                                                                            if (string.IsNullOrEmpty(sReplyForwardSignature))
                                                                                sReplyForwardSignature = PropertyPage1.sNone;
                                                                        }

                                                                        bFound = true;

                                                                        // Delegate record: mailbox name, rkey1 subkey name,
                                                                        // new sig, reply-forward sig, account name. The
                                                                        // subkey name later becomes the row's Tag, which is
                                                                        // how ComboSelectedIndexChanged finds the key to
                                                                        // write.
                                                                        sli2 = mailbox_name + divider +
                                                                            subkeyName + divider
                                                                            + sNewSignature + divider
                                                                            + sReplyForwardSignature + divider +
                                                                            account_name2;

                                                                        // now sli1 and sli2 are populated with account info
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Each account key is closed before the next one is
                                                        // tried or the loop ends.
                                                        rkey_UIDs2.Close();
                                                    }

                                                    if (bFound)
                                                        break;
                                                }

                                                // When no account matched, sli1 and sli2 are still
                                                // empty. The empty string can be added once, but
                                                // splitting it gives one field, so it never becomes
                                                // a row.
                                                if (!subkeyNamesListAccounts.Contains(sli1, StringComparer.OrdinalIgnoreCase))
                                                    subkeyNamesListAccounts.Add(sli1);

                                                // subkeyNamesListDelegates is the master delegate
                                                // list that
                                                // ListViewAccountMailboxes_SelectedIndexChanged
                                                // filters per account; Load clears it first, so a
                                                // reload starts empty.
                                                if (!subkeyNamesListDelegates.Contains(sli2, StringComparer.OrdinalIgnoreCase))
                                                {
                                                    subkeyNamesListDelegates.Add(sli2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        rsubkey.Close();
                    }
                }
            }

            // add default account row to listview first
            foreach (var slstr in subkeyNamesListAccounts)
            {
                // is string beginning with account name?
                // if yes.. add to top
                if (slstr.StartsWith(PropertyPage1.DefaultAccountDisplayName + PropertyPage1.divider, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only the first match is added in this pass. The match requires the default
                    // name followed by divider, so a default 'Sales' does not match a record for
                    // 'Sales2'.
                    addAccRow(slstr);
                    break;
                }
            }

            // Now add other accounts
            foreach (var slstr in subkeyNamesListAccounts)
            {
                // Every record not starting with the default name followed by divider is added
                // here, in list order.
                if (!slstr.StartsWith(PropertyPage1.DefaultAccountDisplayName + PropertyPage1.divider, StringComparison.CurrentCultureIgnoreCase))
                {
                    addAccRow(slstr);
                }
            }

            // Now additional accounts in dataview
            subkeyNamesListDelegates.Sort();
            // The master list was just sorted with the default string comparer, so rows follow the
            // whole joined record, mailbox name first. These rows are the delegates of all
            // accounts until an account row is selected.
            foreach (var slstr in subkeyNamesListDelegates)
            {
                string[] str = slstr.Split(divider);
                if (str.Length == 5)
                {
                    // Column order matches CreateHeadersAndFillListView (name, new, reply-forward,
                    // account); the rkey1 subkey name goes into Tag rather than into a column.
                    ListViewItem lvi = new ListViewItem(str[0]) { Tag = str[1] };
                    lvi.SubItems.Add(str[2]);
                    lvi.SubItems.Add(str[3]);
                    lvi.SubItems.Add(str[4]);
                    ListViewAdditionalMailboxes.Items.Add(lvi);
                }
            }
        }
        //*****************************************
        private void addAccRow(string s)
        {
            // Expects the 4-field account record; any other field count is ignored without notice.
            string[] str = s.Split(divider);

            if (str.Length == 4)
            {
                ListViewItem lvi = new ListViewItem(str[0]);
                lvi.SubItems.Add(str[1]);
                lvi.SubItems.Add(str[2]);
                lvi.SubItems.Add(str[3]);
                ListViewAccountMailboxes.Items.Add(lvi);
            }
        }
        //*****************************************
        private void CreateHeadersAndFillListView(ListView lv)
        {
            ColumnHeader colHeader;

            // Four columns, in the order both lists' SubItems indexes rely on: 1 is New, 2 is
            // Reply-Forward and 3 is Account.
            colHeader = new ColumnHeader { Text = "Mailbox Name", Width = 94 };
            lv.Columns.Add(colHeader);

            colHeader = new ColumnHeader { Text = "New Signature", Width = 90 };
            lv.Columns.Add(colHeader);

            colHeader = new ColumnHeader { Text = "Reply-Forward Signature", Width = 124 };
            lv.Columns.Add(colHeader);

            colHeader = new ColumnHeader { Text = "Account", Width = 74 };
            lv.Columns.Add(colHeader);
        }
        //**********************************
        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the address to the shell, which opens it with the default handler for web
            // addresses.
            System.Diagnostics.Process.Start("https://www.vendor-site.example");
        }
        //*****************************************
        bool blnRealClick = true;
        /// <summary>
        /// Selection count of the list that was pressed, captured on MouseDown before the click
        /// changes it; GetLVIMouse uses it when the release lands on no item.
        /// </summary>
        int intLastSelectedItemsCount = 0;
        /// <summary>
        /// Index of that list's first selected item at MouseDown, or -1 when nothing was selected.
        /// </summary>
        int intLastSelectedItemIndex = -1;
        /// <summary>
        /// Index of the account row most recently selected. It is kept when the account list is
        /// deselected and serves as the fallback account for previews and '(none)' delegates.
        /// </summary>
        int LastSelectedIndex = 0;
        /// <summary>
        /// Every delegate record read from the registry, as 5-field divider strings; the lower list
        /// shows either all of them or one account's subset.
        /// </summary>
        List<string> subkeyNamesListDelegates = new List<string>();

        private void ListViewAccountMailboxes_MouseDown(object sender, MouseEventArgs e)
        {
            LvMouseDown(ListViewAccountMailboxes);
        }
        private void ListViewAdditionalMailboxes_MouseDown(object sender, MouseEventArgs e)
        {
            LvMouseDown(ListViewAdditionalMailboxes);
        }
        /// <summary>
        /// blnRealClick is false while code is changing selections or combo values, so the events
        /// raised by those changes return at once. Each handler clears it for its own work and sets
        /// it back afterwards.
        /// </summary>
        private void LvMouseDown(ListView lv)
        {
            if (blnRealClick)
            {
                blnRealClick = false;
                intLastSelectedItemsCount = lv.SelectedItems.Count;
                if (intLastSelectedItemsCount > 0)
                {
                    intLastSelectedItemIndex = lv.SelectedItems[0].Index;
                }
                else
                {
                    intLastSelectedItemIndex = -1;
                }
                blnRealClick = true;
            }
        }
        //*****************************************
        private void ListViewAccountMailboxes_KeyUp(object sender, KeyEventArgs e)
        {
            if (blnRealClick)
            {
                blnRealClick = false;
                if (ListViewAccountMailboxes.Items.Count > 0)
                {
                    if (ListViewAccountMailboxes.SelectedItems.Count > 0)
                    {
                        SelListViewItem1(ListViewAdditionalMailboxes, ListViewAccountMailboxes.SelectedItems[0]);
                    }
                }
                blnRealClick = true;
            }
        }
        private void ListViewAdditionalMailboxes_KeyUp(object sender, KeyEventArgs e)
        {
            if (blnRealClick)
            {
                blnRealClick = false;
                if (ListViewAdditionalMailboxes.SelectedItems.Count > 0)
                {
                    SelListViewItem2(ListViewAccountMailboxes, ListViewAdditionalMailboxes.SelectedItems[0]);
                }
                blnRealClick = true;
            }
        }
        //*********************************
        private void ListViewAccountMailboxes_MouseUp(object sender, MouseEventArgs e)
        {
            LvMouseUp(ListViewAdditionalMailboxes, ListViewAccountMailboxes, e);
        }
        private void ListViewAdditionalMailboxes_MouseUp(object sender, MouseEventArgs e)
        {
            LvMouseUp(ListViewAccountMailboxes, ListViewAdditionalMailboxes, e);
        }
        private void LvMouseUp(ListView lv1, ListView lv2, MouseEventArgs e)
        {
            if (blnRealClick)
            {
                blnRealClick = false;
                // Branches on the control's Name, so renaming ListViewAccountMailboxes in the
                // designer would send its clicks down the delegate path.
                if (lv2.Name == "ListViewAccountMailboxes")
                {
                    // A click in the account list selects that account row (or GetLVIMouse's
                    // fallback) and clears the delegate selection.
                    SelListViewItem1(lv1, GetLVIMouse(lv2, e));
                }
                else
                {
                    // A click in the delegate list selects that row and clears the account
                    // selection.
                    SelListViewItem2(lv1, GetLVIMouse(lv2, e));
                }
                blnRealClick = true;
            }
        }
        //*********************************
        private void SelListViewItem1(ListView lv, ListViewItem lvi)
        {
            // lvi may be null when GetLVIMouse found nothing; the other list is still deselected
            // and the preview still refreshed.
            if (lvi != null)
            {
                // For an account row this raises ListViewAccountMailboxes_SelectedIndexChanged,
                // which refilters the delegate list and refills the combos.
                lvi.Selected = true;
            }
            // Once the delegate list is deselected, RefreshPreview and SelectItemInCombo work from
            // the account row, which leaves the combos disabled.
            foreach (ListViewItem itm in lv.SelectedItems)
            {
                itm.Selected = false;
            }
            RefreshPreview();
            SelectItemInCombo();
        }

        private void SelListViewItem2(ListView lv, ListViewItem lvi)
        {
            // Unlike SelListViewItem1, a null item does nothing here, not even a refresh.
            if (lvi != null)
            {
                lvi.Selected = true;
                // SubItems[3] is the Account column; the account list is deselected only when that
                // column is non-empty.
                string ss = lvi.SubItems[3].Text;
                if (!string.IsNullOrEmpty(ss))
                {
                    foreach (ListViewItem itm in lv.Items)
                    {
                        // Deselecting account rows raises
                        // ListViewAccountMailboxes_SelectedIndexChanged with nothing selected.
                        // That leaves the delegate list, LastSelectedIndex and the combo items as
                        // they are and only updates label5.
                        itm.Selected = false;
                    }
                }
                RefreshPreview();
                SelectItemInCombo();
            }
        }
        private ListViewItem GetLVIMouse(ListView lv, MouseEventArgs e)
        {
            ListViewItem lvi = lv.GetItemAt(e.X, e.Y);

            if (lvi == null)
            {
                if (lv.Items.Count > 0)
                {
                    // With nothing selected at MouseDown, a click on empty space picks the last
                    // row; otherwise it returns the row that was selected, e.g. rows 0 to 2 with
                    // row 1 selected give row 1 back.
                    if (intLastSelectedItemsCount < 1)
                    {
                        lvi = lv.Items[lv.Items.Count - 1];
                    }
                    else
                    {
                        if (intLastSelectedItemIndex >= 0)
                        {
                            lvi = lv.Items[intLastSelectedItemIndex];
                        }
                    }
                }
            }

            return lvi;
        }
        //*********************************
        private void ComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SubItem 1 is the New column; comboBox2 passes 2, the Reply-Forward column.
            ComboSelectedIndexChanged(1, comboBox1.Text, Text2, label101);
        }
        private void ComboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboSelectedIndexChanged(2, comboBox2.Text, Text3, label201);
        }
        private void ComboSelectedIndexChanged(int SubItemIndex, string ComboText, TextBox PreviewText, Label lbl)
        {
            // Ignores changes made by code (blnRealClick false) and changes while no delegate row
            // is selected, such as those made during Load.
            if (blnRealClick)
            {
                blnRealClick = false;
                if (ListViewAdditionalMailboxes.SelectedItems.Count > 0)
                {
                    // The chosen name goes into the delegate row first, because the registry write
                    // below reads both columns from that row.
                    ListViewAdditionalMailboxes.SelectedItems[0].SubItems[SubItemIndex].Text = ComboText;
                    lbl.Text = ComboText;
                    PreviewText.Text = "";
                    // '(none)' previews the account's signature at LastSelectedIndex instead. A
                    // bad index is swallowed, leaving the preview blank and the label reading
                    // '(none)'.
                    if (String.Compare(lbl.Text, PropertyPage1.sNone, true) == 0)
                    {
                        ListViewItem lvi = null;
                        try
                        {
                            lvi = ListViewAccountMailboxes.Items[this.LastSelectedIndex];
                        }
                        catch { }

                        if (lvi != null)
                        {
                            PopulateSigTextBoxes(PreviewText, lbl, lvi.SubItems[SubItemIndex].Text);
                        }

                    }
                    else
                    {
                        PopulateSigTextBoxes(PreviewText, lbl, lbl.Text);
                    }

                    //******************************
                    if (rkey1 != null)
                    {
                        ListViewItem lvi = null;
                        try
                        {
                            lvi = ListViewAdditionalMailboxes.SelectedItems[0];
                        }
                        catch { }

                        if (lvi != null)
                        {
                            RegistryKey rsubkeyedit = null;
                            try
                            {
                                // Tag holds the rkey1 subkey name taken from the delegate record.
                                // The key is opened writable, and a failure to open it is
                                // swallowed, so nothing is written.
                                rsubkeyedit = rkey1.OpenSubKey(lvi.Tag.ToString(), true);
                            }
                            catch { }

                            if (rsubkeyedit != null)
                            {

                                // Both values are rewritten each time, not only the one that
                                // changed.
                                WriteSig(rsubkeyedit, lvi.SubItems[1].Text, sNS);
                                WriteSig(rsubkeyedit, lvi.SubItems[2].Text, sRFS);

                                rsubkeyedit.Close();

                                // Tells the base property page that its state has changed.
                                base.OnStatusChange();
                            }
                        }
                    }
                    //******************************
                    ListViewAdditionalMailboxes.Focus();
                }
                blnRealClick = true;
            }
        }
        //*****************************************
        private void ListViewAccountMailboxes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Saves and restores blnRealClick instead of setting it to true afterwards, because
            // this handler also runs inside SelListViewItem1 and SelListViewItem2 while their
            // callers hold it false.
            bool blnRealClick2 = blnRealClick;
            blnRealClick = false;
            if (ListViewAccountMailboxes.SelectedItems.Count > 0)
            {
                // Remembered so previews and '(none)' fallbacks can still find this account after
                // its row is deselected.
                this.LastSelectedIndex = ListViewAccountMailboxes.SelectedIndices[0];
                // Account name
                string s1 = ListViewAccountMailboxes.SelectedItems[0].SubItems[3].Text;
                // The lower list is rebuilt from the master list, keeping only records whose
                // account field equals this row's Account column, ignoring case; any delegate
                // selection is lost.
                ListViewAdditionalMailboxes.Items.Clear();
                foreach (string slstr1 in subkeyNamesListDelegates)
                {
                    string[] str = slstr1.Split(divider);
                    if (str.Length == 5)
                    {
                        if (String.Compare(str[4], s1, true) == 0)
                        {
                            ListViewItem lvi = new ListViewItem(str[0]) { Tag = str[1] };
                            lvi.SubItems.Add(str[2]);
                            lvi.SubItems.Add(str[3]);
                            lvi.SubItems.Add(str[4]);
                            ListViewAdditionalMailboxes.Items.Add(lvi);
                        }
                    }
                }
            }

            // For accessibility correctly read list info
            if (ListViewAdditionalMailboxes.Items.Count < 2)
                label5.Text = "▼  Additional Mailbox  ▼";
            else
            {
                // Label wording: 0 or 1 row singular, 2 to 4 rows plural, and 5 or more show the
                // count, e.g. 'Additional Mailboxes (5)'.
                if (ListViewAdditionalMailboxes.Items.Count < 5)
                    label5.Text = "▼  Additional Mailboxes  ▼";
                else
                    label5.Text = "▼  Additional Mailboxes (" + ListViewAdditionalMailboxes.Items.Count + ")  ▼";
            }

            //*****************************************
            PopulateSigCombo();
            // Puts back whatever value the caller had, so an outer handler still sees the flag as
            // it left it.
            blnRealClick = blnRealClick2;

            //*****************************************
        }
        //*****************************************

        #region Windows Form Designer generated code
        private GroupBox groupBox3;
        private Label labelNew;
        private Label label201;
        private Label label101;
        private TextBox Text3;
        private TextBox Text2;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        /// <summary>
        /// Lower list of delegate rows; each row's Tag holds its rkey1 subkey name.
        /// </summary>
        private ListView ListViewAdditionalMailboxes;
        /// <summary>
        /// Upper list with one row per account, the default account first.
        /// </summary>
        private ListView ListViewAccountMailboxes;
        private LinkLabel linkLabel1;
        private Label label4;
        private Label labelRF;
        private ToolTip toolTip1;
        private Label label3;
        private Label label5;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelRF = new System.Windows.Forms.Label();
            this.labelNew = new System.Windows.Forms.Label();
            this.label201 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.Text3 = new System.Windows.Forms.TextBox();
            this.Text2 = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ListViewAdditionalMailboxes = new System.Windows.Forms.ListView();
            this.ListViewAccountMailboxes = new System.Windows.Forms.ListView();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.Info;
            this.groupBox3.Controls.Add(this.labelRF);
            this.groupBox3.Controls.Add(this.labelNew);
            this.groupBox3.Controls.Add(this.label201);
            this.groupBox3.Controls.Add(this.label101);
            this.groupBox3.Controls.Add(this.Text3);
            this.groupBox3.Controls.Add(this.Text2);
            this.groupBox3.Location = new System.Drawing.Point(4, 204);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(402, 136);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Effective Signatures";
            // 
            // labelRF
            // 
            this.labelRF.BackColor = System.Drawing.SystemColors.Info;
            this.labelRF.Location = new System.Drawing.Point(204, 36);
            this.labelRF.Margin = new System.Windows.Forms.Padding(0);
            this.labelRF.Name = "labelRF";
            this.labelRF.Size = new System.Drawing.Size(30, 13);
            this.labelRF.TabIndex = 8;
            this.labelRF.Text = "R-F:";
            this.labelRF.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNew
            // 
            this.labelNew.BackColor = System.Drawing.SystemColors.Info;
            this.labelNew.Location = new System.Drawing.Point(2, 36);
            this.labelNew.Margin = new System.Windows.Forms.Padding(0);
            this.labelNew.Name = "labelNew";
            this.labelNew.Size = new System.Drawing.Size(32, 13);
            this.labelNew.TabIndex = 7;
            this.labelNew.Text = "New:";
            // 
            // label201
            // 
            this.label201.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label201.Location = new System.Drawing.Point(236, 36);
            this.label201.Name = "label201";
            this.label201.Size = new System.Drawing.Size(165, 16);
            this.label201.TabIndex = 4;
            // 
            // label101
            // 
            this.label101.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label101.Location = new System.Drawing.Point(35, 36);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(165, 16);
            this.label101.TabIndex = 3;
            // 
            // Text3
            // 
            this.Text3.BackColor = System.Drawing.SystemColors.Info;
            this.Text3.Enabled = false;
            this.Text3.Location = new System.Drawing.Point(202, 56);
            this.Text3.Multiline = true;
            this.Text3.Name = "Text3";
            this.Text3.Size = new System.Drawing.Size(200, 80);
            this.Text3.TabIndex = 1;
            this.Text3.TabStop = false;
            // 
            // Text2
            // 
            this.Text2.BackColor = System.Drawing.SystemColors.Info;
            this.Text2.Enabled = false;
            this.Text2.Location = new System.Drawing.Point(0, 56);
            this.Text2.Multiline = true;
            this.Text2.Name = "Text2";
            this.Text2.Size = new System.Drawing.Size(200, 80);
            this.Text2.TabIndex = 0;
            this.Text2.TabStop = false;
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Enabled = false;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(205, 179);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(200, 21);
            this.comboBox2.TabIndex = 4;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.ComboBox2_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBox1.Location = new System.Drawing.Point(3, 179);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(200, 21);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.ComboBox1_SelectedIndexChanged);
            // 
            // ListViewAdditionalMailboxes
            // 
            this.ListViewAdditionalMailboxes.BackColor = System.Drawing.SystemColors.Window;
            this.ListViewAdditionalMailboxes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListViewAdditionalMailboxes.FullRowSelect = true;
            this.ListViewAdditionalMailboxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListViewAdditionalMailboxes.HideSelection = false;
            this.ListViewAdditionalMailboxes.LabelWrap = false;
            this.ListViewAdditionalMailboxes.Location = new System.Drawing.Point(4, 73);
            this.ListViewAdditionalMailboxes.MultiSelect = false;
            this.ListViewAdditionalMailboxes.Name = "ListViewAdditionalMailboxes";
            this.ListViewAdditionalMailboxes.ShowItemToolTips = true;
            this.ListViewAdditionalMailboxes.Size = new System.Drawing.Size(402, 98);
            this.ListViewAdditionalMailboxes.TabIndex = 2;
            this.ListViewAdditionalMailboxes.UseCompatibleStateImageBehavior = false;
            this.ListViewAdditionalMailboxes.View = System.Windows.Forms.View.Details;
            this.ListViewAdditionalMailboxes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListViewAdditionalMailboxes_KeyUp);
            this.ListViewAdditionalMailboxes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListViewAdditionalMailboxes_MouseDown);
            this.ListViewAdditionalMailboxes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListViewAdditionalMailboxes_MouseUp);
            // 
            // ListViewAccountMailboxes
            // 
            this.ListViewAccountMailboxes.BackColor = System.Drawing.SystemColors.Window;
            this.ListViewAccountMailboxes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListViewAccountMailboxes.FullRowSelect = true;
            this.ListViewAccountMailboxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ListViewAccountMailboxes.HideSelection = false;
            this.ListViewAccountMailboxes.LabelWrap = false;
            this.ListViewAccountMailboxes.Location = new System.Drawing.Point(4, 1);
            this.ListViewAccountMailboxes.MultiSelect = false;
            this.ListViewAccountMailboxes.Name = "ListViewAccountMailboxes";
            this.ListViewAccountMailboxes.ShowItemToolTips = true;
            this.ListViewAccountMailboxes.Size = new System.Drawing.Size(402, 41);
            this.ListViewAccountMailboxes.TabIndex = 1;
            this.ListViewAccountMailboxes.UseCompatibleStateImageBehavior = false;
            this.ListViewAccountMailboxes.View = System.Windows.Forms.View.Details;
            this.ListViewAccountMailboxes.SelectedIndexChanged += new System.EventHandler(this.ListViewAccountMailboxes_SelectedIndexChanged);
            this.ListViewAccountMailboxes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListViewAccountMailboxes_KeyUp);
            this.ListViewAccountMailboxes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListViewAccountMailboxes_MouseDown);
            this.ListViewAccountMailboxes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListViewAccountMailboxes_MouseUp);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(314, 367);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(101, 13);
            this.linkLabel1.TabIndex = 10;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.vendor-site.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 343);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "RightFrom ver";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(197, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "▲ Account Mailboxes ▲ ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(203, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(202, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "          ▼  Additional Mailboxes ▼";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PropertyPage1
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.ListViewAccountMailboxes);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.ListViewAdditionalMailboxes);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox3);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertyPage1";
            this.Size = new System.Drawing.Size(430, 400);
            this.Load += new System.EventHandler(this.PropertyPage1_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
