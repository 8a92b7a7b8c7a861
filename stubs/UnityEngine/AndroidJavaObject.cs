// Stand-in for UnityEngine.AndroidJavaObject, part of the Java bridge stand-in (Unity and Java are not available here): a Java object is a .NET object found through the registry of AndroidJavaClass, where the stand-ins of the game's Java plug-in classes register themselves; calls and field reads and writes go by reflection to its public methods, fields and properties of that name, static or not, and Java objects handed back come wrapped in an AndroidJavaObject and are unwrapped when passed in.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		// The object that stands for the Java object (null when only static members can be reached) and its type.
		readonly object target;
		readonly Type type;
		readonly string javaClassName;

		// Makes an object of the registered class: a registered Type is constructed with args; a registered object is handed on
		// to as it is when there are no args, and otherwise its type is constructed with them.
		public AndroidJavaObject(string className, params object[] args)
		{
			object implementation = AndroidJavaClass.Lookup(className);
			javaClassName = className;
			args = args ?? new object[0];
			Type registeredType = implementation as Type;
			if (registeredType == null && args.Length == 0)
			{
				target = implementation;
				type = implementation.GetType();
				return;
			}
			type = registeredType ?? implementation.GetType();
			target = Construct(type, args, className);
		}

		// The registered implementation itself, for AndroidJavaClass.
		internal AndroidJavaObject(object implementation, string className)
		{
			javaClassName = className;
			type = implementation as Type;
			if (type == null)
			{
				target = implementation;
				type = implementation.GetType();
			}
		}

		// A Java object handed back by a call.
		AndroidJavaObject(object instance)
		{
			target = instance;
			type = instance.GetType();
			javaClassName = type.FullName;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Result<T>(Invoke(methodName, args), methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Result<T>(Invoke(methodName, args), methodName);
		}

		public T Get<T>(string fieldName)
		{
			return Result<T>(Read(fieldName), fieldName);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Result<T>(Read(fieldName), fieldName);
		}

		public void Set<T>(string fieldName, T val)
		{
			Write(fieldName, val);
		}

		public void SetStatic<T>(string fieldName, T val)
		{
			Write(fieldName, val);
		}

		// There is no Java reference to let go of.
		public void Dispose()
		{
		}

		static object Construct(Type type, object[] args, string className)
		{
			foreach (ConstructorInfo c in type.GetConstructors())
			{
				object[] converted;
				if (Fit(c.GetParameters(), args, out converted))
					return Run(() => c.Invoke(converted));
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: no constructor of " + className + " takes " + args.Length + " arguments of those types");
		}

		object Invoke(string methodName, object[] args)
		{
			args = args ?? new object[0];
			foreach (MethodInfo m in type.GetMethods(Members))
			{
				if (m.Name != methodName || m.IsGenericMethodDefinition || (!m.IsStatic && target == null))
					continue;
				object[] converted;
				if (Fit(m.GetParameters(), args, out converted))
					return Run(() => m.Invoke(m.IsStatic ? null : target, converted));
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: no method " + methodName + " with " + args.Length + " arguments of those types in " + javaClassName);
		}

		object Read(string fieldName)
		{
			FieldInfo f = type.GetField(fieldName, Members);
			if (f != null && (f.IsStatic || target != null))
				return f.GetValue(f.IsStatic ? null : target);
			PropertyInfo p = type.GetProperty(fieldName, Members);
			if (p != null && p.CanRead && p.GetIndexParameters().Length == 0 && (p.GetGetMethod().IsStatic || target != null))
				return Run(() => p.GetValue(p.GetGetMethod().IsStatic ? null : target));
			throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + fieldName + " in " + javaClassName);
		}

		void Write(string fieldName, object value)
		{
			value = Unwrap(value);
			FieldInfo f = type.GetField(fieldName, Members);
			if (f != null && (f.IsStatic || target != null) && !f.IsInitOnly && !f.IsLiteral)
			{
				f.SetValue(f.IsStatic ? null : target, ConvertTo(value, f.FieldType));
				return;
			}
			PropertyInfo p = type.GetProperty(fieldName, Members);
			if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0 && (p.GetSetMethod().IsStatic || target != null))
			{
				Run(() =>
				{
					p.SetValue(p.GetSetMethod().IsStatic ? null : target, ConvertTo(value, p.PropertyType));
					return null;
				});
				return;
			}
			throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + fieldName + " in " + javaClassName);
		}

		// What the called code throws comes out as a Java exception, as in Unity.
		static object Run(Func<object> call)
		{
			try
			{
				return call();
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				if (e.InnerException is AndroidJavaException)
					throw e.InnerException;
				throw new AndroidJavaException(e.InnerException.GetType().FullName + ": " + e.InnerException.Message, e.InnerException);
			}
		}

		// Whether the arguments can be passed to the parameters, and the arguments as passed.
		static bool Fit(ParameterInfo[] parameters, object[] args, out object[] converted)
		{
			converted = null;
			if (parameters.Length != args.Length)
				return false;
			object[] list = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				Type wanted = parameters[i].ParameterType;
				object arg = args[i];
				if (arg is AndroidJavaObject && !wanted.IsInstanceOfType(arg))
					arg = Unwrap(arg);
				if (arg == null)
				{
					if (wanted.IsValueType && Nullable.GetUnderlyingType(wanted) == null)
						return false;
					list[i] = null;
				}
				else if (wanted.IsInstanceOfType(arg))
					list[i] = arg;
				else if (arg is IConvertible && !(arg is string) && (wanted.IsPrimitive || wanted == typeof(decimal)))
				{
					try
					{
						list[i] = Convert.ChangeType(arg, wanted);
					}
					catch (Exception)
					{
						return false;
					}
				}
				else
					return false;
			}
			converted = list;
			return true;
		}

		static object Unwrap(object value)
		{
			AndroidJavaObject wrapped = value as AndroidJavaObject;
			return wrapped == null ? value : wrapped.target;
		}

		static object ConvertTo(object value, Type wanted)
		{
			if (value == null || wanted.IsInstanceOfType(value))
				return value;
			if (typeof(AndroidJavaObject).IsAssignableFrom(wanted) && wanted.IsAssignableFrom(typeof(AndroidJavaObject)))
				return new AndroidJavaObject(value);
			if (value is IConvertible)
				return Convert.ChangeType(value, wanted);
			throw new AndroidJavaException("java.lang.ClassCastException: " + value.GetType().FullName + " cannot be cast to " + wanted.FullName);
		}

		// A result as the caller asked for it: Java objects wrapped, numbers converted.
		T Result<T>(object value, string member)
		{
			if (value == null)
				return default(T);
			if (value is T)
				return (T)value;
			try
			{
				return (T)ConvertTo(value, typeof(T));
			}
			catch (InvalidCastException)
			{
				throw new AndroidJavaException("java.lang.ClassCastException: " + member + " of " + javaClassName + " gives " + value.GetType().FullName + ", not " + typeof(T).FullName);
			}
			catch (FormatException)
			{
				throw new AndroidJavaException("java.lang.ClassCastException: " + member + " of " + javaClassName + " gives " + value.GetType().FullName + ", not " + typeof(T).FullName);
			}
		}
	}
}
