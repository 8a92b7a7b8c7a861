// Stand-in for NGUI's EventDelegate (NGUI is not available here): a callback, or a method of a behaviour named as in the inspector, that a tween or button calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;

	public EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; }
	}

	// Calls the callback, or the target's method of that name (public or not, no parameters); tells whether something ran.
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName))
			return false;
		MethodInfo method = null;
		for (Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType)
			method = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
		if (method == null)
		{
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return false;
		}
		try
		{
			method.Invoke(mTarget, null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	public override string ToString()
	{
		if (mCallback != null)
			return mCallback.Method.Name;
		return mTarget == null ? "[delegate]" : mTarget.GetType().Name + "/" + mMethodName;
	}

	// Runs every delegate of the list in order.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate del in list.ToArray())
			if (del != null)
				del.Execute();
	}

	// Makes the callback the list's only delegate.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
			return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	// Adds the callback unless the list has it already.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
			return null;
		foreach (EventDelegate existing in list)
			if (existing != null && existing.mCallback == callback)
				return existing;
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	// Adds a delegate unless the list has one for the same callback or target and method.
	public static void Add(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null || del == null)
			return;
		foreach (EventDelegate existing in list)
			if (existing != null && existing.Same(del))
				return;
		list.Add(del);
	}

	bool Same(EventDelegate other)
	{
		if (mCallback != null || other.mCallback != null)
			return mCallback == other.mCallback;
		return mTarget == other.mTarget && mMethodName == other.mMethodName;
	}
}
