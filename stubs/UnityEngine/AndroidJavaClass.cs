// Stand-in for UnityEngine.AndroidJavaClass, part of the Java bridge stand-in (Unity and Java are not available here): a Java class is a .NET Type put in the registry under the Java class name, where the stand-ins of the game's Java plug-in classes register themselves; its static members are reached by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		static Dictionary<string, Type> registry = new Dictionary<string, Type>();

		// Throws AndroidJavaException if nothing is registered under the class name, as Unity does for a class Java has not got.
		public AndroidJavaClass(string className) : base(null, Lookup(className), className)
		{
		}

		// Not Unity API: makes the type's static members those of the Java class of that name.
		internal static void Register(string className, Type implementation)
		{
			registry[className] = implementation;
		}

		static Type Lookup(string className)
		{
			Type implementation;
			if (className == null || !registry.TryGetValue(className, out implementation))
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
			return implementation;
		}
	}
}
