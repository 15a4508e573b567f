/*
 * Hosts a COM ActiveX control on a Windows Forms surface through AxHost and exposes its
 * library-access methods as ordinary .NET calls. When AxHost creates the control, it calls
 * AttachInterfaces to store the control's interface in ocx. It then calls CreateSink to connect an
 * event receiver through a connection-point cookie, which DetachSink later disconnects. Each
 * public method checks that ocx is set, throwing InvalidActiveXStateException otherwise, then
 * forwards its arguments and returns the control's boolean result, with ref parameters carrying
 * values back to the caller.
 */
namespace AxAMPRIVATELIBRARYLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	[System.ComponentModel.DesignTimeVisible(true)]
	[System.Windows.Forms.AxHost.ClsidAttribute("{8b4af71b-65d2-47dc-98ad-59c37f5712d5}")]
	public class AxAmPrivateLibrary : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds; the null check at the top of each public
		/// method relies on this.
		/// </summary>
		private AMPRIVATELIBRARYLib._DAmPrivateLibrary ocx;
		private AxAmPrivateLibraryEventMulticaster eventMulticaster;
		/// <summary>
		/// Kept so DetachSink disconnects the same connection that CreateSink made.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// The id passed to the base constructor matches the Clsid attribute, and AxHost uses it to
		/// create the control.
		/// </summary>
		public AxAmPrivateLibrary() : base("8b4af71b-65d2-47dc-98ad-59c37f5712d5")
		{
		}

		/// <summary>
		/// Because the name is passed by ref, the control can hand a changed value back to the
		/// caller.
		/// </summary>
		public virtual bool Open(ref string pbstrLibraryBaseName)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Open", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.Open(ref pbstrLibraryBaseName);
			return retVal;
		}
		public virtual bool Close()
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.Close();
			return retVal;
		}
		public virtual bool GetMolecularWeight(int lIndex, ref int plMolecularWeight)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMolecularWeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetMolecularWeight(lIndex, ref plMolecularWeight);
			return retVal;
		}
		public virtual bool GetEntriesNumber(ref int plEntriesNumber)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEntriesNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetEntriesNumber(ref plEntriesNumber);
			return retVal;
		}
		/// <summary>
		/// Both the error number and the message come back through ref parameters, separate from
		/// the boolean result.
		/// </summary>
		public virtual bool GetLastError(ref int pErrorNumber, ref string pbstrErrorMessage)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetLastError", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetLastError(ref pErrorNumber, ref pbstrErrorMessage);
			return retVal;
		}
		public virtual bool GetName(int lEntryIndex, ref string pbstrName)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetName(lEntryIndex, ref pbstrName);
			return retVal;
		}
		public virtual bool GetFormula(int lEntryIndex, ref string pbstrFormula)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFormula", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetFormula(lEntryIndex, ref pbstrFormula);
			return retVal;
		}
		public virtual bool GetCASNumber(int lEntryIndex, ref int plCASNumber)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCASNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetCASNumber(lEntryIndex, ref plCASNumber);
			return retVal;
		}
		/// <summary>
		/// The mass list is returned as an untyped object, so its runtime shape is whatever the
		/// control puts there.
		/// </summary>
		public virtual bool GetMassList(int lEntryIndex, ref object pvMassList)
		{
			if (ocx == null)
			{
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetMassList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool retVal = ocx.GetMassList(lEntryIndex, ref pvMassList);
			return retVal;
		}
		/// <summary>
		/// Any exception is swallowed, so a failed connection can leave cookie unset and no events
		/// arrive, while method calls through ocx are unaffected.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxAmPrivateLibraryEventMulticaster(this);
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(AMPRIVATELIBRARYLib._DAmPrivateLibraryEvents));
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// If cookie was never set, the resulting NullReferenceException is caught and ignored.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// If the cast fails, the exception is swallowed and ocx stays null, so every later public
		/// method call throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (AMPRIVATELIBRARYLib._DAmPrivateLibrary)GetOcx();
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// With ClassInterfaceType.None, COM sees this object only through the events interface it
	/// implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxAmPrivateLibraryEventMulticaster : AMPRIVATELIBRARYLib._DAmPrivateLibraryEvents
	{
		/// <summary>
		/// The hosting wrapper, passed in by CreateSink.
		/// </summary>
		private AxAmPrivateLibrary parent;

		public AxAmPrivateLibraryEventMulticaster(AxAmPrivateLibrary parent)
		{
			this.parent = parent;
		}
	}
}
