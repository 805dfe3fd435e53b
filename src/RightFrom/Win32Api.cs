/*
 * Imports user32 RegisterWindowMessage, which returns a session-wide message number for a string.
 */
using System.Runtime.InteropServices;

public class Win32Api
{
	[DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
	public static extern uint RegisterWindowMessage(string lpString);
}
