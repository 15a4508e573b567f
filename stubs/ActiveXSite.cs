// Stand-in for COM activation and the control's site, which Mono's AxHost lacks.
namespace AMPRIVATELIBRARYLib
{
	using System;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;

	public static class ActiveXSite
	{
		public static void Attach(AxHost control)
		{
			AxHost.ClsidAttribute clsid = (AxHost.ClsidAttribute)Attribute.GetCustomAttribute(control.GetType(), typeof(AxHost.ClsidAttribute));
			// The CLSID picks a class in this assembly, not a registered COM server.
			Type type = typeof(ActiveXSite).Assembly.GetTypes().First(t => t.GUID == new Guid(clsid.Value));
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			typeof(AxHost).GetField("instance", flags).SetValue(control, Activator.CreateInstance(type));
			typeof(AxHost).GetMethod("AttachInterfaces", flags).Invoke(control, null);
		}
	}
}
