// Stand-in for UnityEngine.AndroidJavaClass, part of the Java bridge stand-in (Unity and Java are not available here): a Java class is a .NET object (or a Type, for static members only) put in the registry under the Java class name, where the stand-ins of the game's Java plug-in classes register themselves; its static members are called on that object by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		static Dictionary<string, object> registry = new Dictionary<string, object>();

		// Throws AndroidJavaException if nothing is registered under the class name, as Unity does for a class Java has not got.
		public AndroidJavaClass(string className) : base(Lookup(className), className)
		{
		}

		// Not Unity API: makes implementation stand for the Java class of that name (a Type gives its static members and, for
		// new AndroidJavaObject(className, args), its constructors; any other object gives its members, and new
		// AndroidJavaObject(className) hands on to it too).
		public static void Register(string className, object implementation)
		{
			if (implementation == null)
				registry.Remove(className);
			else
				registry[className] = implementation;
		}

		internal static object Lookup(string className)
		{
			object implementation;
			if (className == null || !registry.TryGetValue(className, out implementation))
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
			return implementation;
		}
	}
}
