// Stand-in for UnityEngine.AndroidJavaException (Unity is not available here): what the Java bridge stand-in throws for a class nobody registered or a member the class has not got.
using System;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message)
		{
		}
	}
}
