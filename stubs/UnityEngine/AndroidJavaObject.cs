// Stand-in for UnityEngine.AndroidJavaObject, part of the Java bridge stand-in (Unity and Java are not available here): the game only gets a Java object from a class's static field and passes it back to a static call, so it is a .NET object (or, for a class, its Type) whose public static methods and fields are reached by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly object target;
		readonly Type type;
		readonly string javaClassName;

		internal AndroidJavaObject(object target, Type type, string javaClassName)
		{
			this.target = target;
			this.type = type;
			this.javaClassName = javaClassName;
		}

		// The static method of that name whose parameters take the arguments (Java objects passed unwrapped).
		public T CallStatic<T>(string methodName, params object[] args)
		{
			args = args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).target : a).ToArray();
			MethodInfo m = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, args.Select(a => a.GetType()).ToArray(), null);
			if (m == null)
				throw new AndroidJavaException("java.lang.NoSuchMethodError: no method " + methodName + " with " + args.Length + " arguments of those types in " + javaClassName);
			return (T)m.Invoke(null, args);
		}

		// A static field; a Java object comes wrapped.
		public T GetStatic<T>(string fieldName)
		{
			FieldInfo f = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (f == null)
				throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + fieldName + " in " + javaClassName);
			object value = f.GetValue(null);
			return (T)(typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(value, value.GetType(), f.FieldType.FullName) : value);
		}
	}
}
