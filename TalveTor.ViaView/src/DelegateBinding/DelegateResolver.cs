/*
 * Fills the static delegate fields of a type at run time. The type is found by metadata token in
 * this assembly's manifest module, and each of its public fields gets a delegate of that type,
 * bound to a method that is also resolved by token.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DelegateBinding
{
	internal class DelegateResolver
	{
		internal delegate void ObjectCallback(object o);

		internal static Module manifestModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResolveDelegates(int typemdt)
		{
			// The type token is typemdt plus a fixed offset. The static constructor has already
			// set manifestModule by the time this runs.
			Type typeFromHandle = manifestModule.ResolveType(33554432 + typemdt);
			FieldInfo[] fields = typeFromHandle.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo obj = fields[i];
				// Each field's own metadata token plus a fixed offset gives the token of the
				// static method that its delegate calls.
				MethodInfo methodInfo = (MethodInfo)manifestModule.ResolveMethod(obj.MetadataToken + 100663296);
				obj.SetValue(null, Delegate.CreateDelegate(typeFromHandle, methodInfo));
			}
		}

		static DelegateResolver()
		{
			manifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
		}
	}
}
