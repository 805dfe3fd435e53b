// Stand-in for Add-in Express (AddinExpress.MSO), which no registry serves: the members that RightFrom's
// files call, and the host's way in. Registering writes the key that Office reads to load the add-in;
// Office hands the module its application through OnConnection, and from then on the module's
// ADXOutlookAppEvents raise what that Outlook application raises. SendMessage, which Add-in Express posts
// to the module's own window, reaches OnSendMessage at once.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
	public enum ADXOfficeHostApp { ohaOutlook }
	public enum ADXRibbons { msrOutlookMailCompose }

	public delegate void ADXOlInspector_EventHandler(Object sender, Object inspector, String folderName);
	public delegate void ADXOlExplorer_EventHandler(Object sender, Object explorer);
	public delegate void ADXOlExplorerInlineResponse_EventHandler(Object sender, Object itemObject);
	public delegate void ADXSendMessage_EventHandler(Object sender, ADXSendMessageEventArgs e);

	public class ADXSendMessageEventArgs : EventArgs
	{
		public ADXSendMessageEventArgs(Int32 Message) { this.Message = Message; }
		public Int32 Message { get; private set; }
	}

	public class ADXAddinModule : Component
	{
		// The module that the host connected; Office loads one module of an add-in per process.
		public static ADXAddinModule CurrentInstance { get; private set; }
		public Object HostApplication { get; private set; }
		public String AddinName { get; set; }
		public String Description { get; set; }
		public String PageTitle { get; set; }
		public String PageType { get; set; }
		public ADXOfficeHostApp SupportedApps { get; set; }
		public event ADXSendMessage_EventHandler OnSendMessage;

		public virtual IContainer GetContainer() { return null; }
		public virtual void UninstallControls() { }

		private static String AddinKey(Type t) { return @"Software\Microsoft\Office\Outlook\Addins\" + Marshal.GenerateProgIdForType(t); }
		public static void ADXRegister(Type t)
		{
			using (ADXAddinModule oModule = (ADXAddinModule)Activator.CreateInstance(t))
			using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(AddinKey(t)))
			{
				oKey.SetValue("FriendlyName", oModule.AddinName);
				oKey.SetValue("Description", oModule.Description);
				oKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
			}
		}
		public static void ADXUnregister(Type t) { Registry.CurrentUser.DeleteSubKeyTree(AddinKey(t), false); }

		// The host's way in, as Office's OnConnection.
		public void OnConnection(Object Application)
		{
			HostApplication = Application;
			if (CurrentInstance == null) CurrentInstance = this;
			foreach (Component oComponent in GetContainer().Components)
			{
				(oComponent as ADXOutlookAppEvents)?.Connect((Outlook._Application)Application);
			}
		}
		public void SendMessage(Int32 Message) { OnSendMessage?.Invoke(this, new ADXSendMessageEventArgs(Message)); }
	}

	public class ADXOutlookAppEvents : Component
	{
		public ADXOutlookAppEvents(IContainer container) { container.Add(this); }
		public event EventHandler Startup;
		public event EventHandler Quit;
		public event ADXOlInspector_EventHandler NewInspector;
		public event ADXOlExplorer_EventHandler ExplorerClose;
		public event ADXOlExplorerInlineResponse_EventHandler ExplorerInlineResponse;

		internal void Connect(Outlook._Application oApplication)
		{
			Outlook.Explorer oExplorer = oApplication.ActiveExplorer();
			oApplication.Startup += () => Startup?.Invoke(this, EventArgs.Empty);
			oApplication.Quit += () => Quit?.Invoke(this, EventArgs.Empty);
			oApplication.Inspectors.NewInspector += oInspector => NewInspector?.Invoke(this, oInspector, oExplorer.CurrentFolder?.Name ?? String.Empty);
			oExplorer.Close += () => ExplorerClose?.Invoke(this, oExplorer);
			oExplorer.InlineResponse += oItem => ExplorerInlineResponse?.Invoke(this, oItem);
		}
	}

	// A built-in ribbon control (IdMso) that the add-in takes over; the Outlook stand-in shows no ribbon.
	public class ADXRibbonCommand : Component
	{
		public ADXRibbonCommand(IContainer container) { container.Add(this); }
		public String Id { get; set; }
		public String IdMso { get; set; }
		public ADXRibbons Ribbons { get; set; }
	}

	// A page of Outlook's Options dialog; OnStatusChange tells the host that the page has changed.
	public class ADXOlPropertyPage : UserControl
	{
		public Boolean Dirty { get; private set; }
		protected void OnStatusChange() { Dirty = true; }
	}
}
