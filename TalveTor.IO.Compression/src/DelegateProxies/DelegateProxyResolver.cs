using System.Reflection;
using System;
namespace DelegateProxies
{
	internal class DelegateProxyResolver
	{
		internal delegate void ObjectHandler(object o);
		internal static Module manifestModule;

		static DelegateProxyResolver()
		{
			manifestModule = typeof(DelegateProxyResolver).Assembly.ManifestModule;
		}

		internal static void ResolveDelegates(int typemdt)
		{
			Type type = manifestModule.ResolveType(0x2000000 + typemdt);
			FieldInfo[] fields = type.GetFields();
			foreach (FieldInfo fieldInfo in fields)
			{
				MethodInfo methodInfo = (MethodInfo)manifestModule.ResolveMethod(fieldInfo.MetadataToken + 0x6000000);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}
	}
}
