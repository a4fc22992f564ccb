// Stand-in for Unity's bridge to Android (AndroidJavaClass, AndroidJavaObject), not Android itself:
// it knows the Intent and the UnityPlayer activity that sharing uses, and the activity prints the
// intent it is started with. Any other class or member throws, as a missing Java one would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal string className;
		string action, type;
		readonly List<string> extras = new List<string>();

		public AndroidJavaObject(string className, params object[] args)
		{
			// The constructor arguments are ignored here, whereas Unity passes them to the Java
			// constructor.
			this.className = Known(className, "android.content.Intent");
		}

		internal AndroidJavaObject() { }

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		internal static string Known(string className, params string[] names)
		{
			if (Array.IndexOf(names, className) < 0)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
			return className;
		}

		object Invoke(string methodName, object[] args)
		{
			if (className == "android.content.Intent" && methodName == "setAction")
				action = (string)args[0];
			else if (className == "android.content.Intent" && methodName == "setType")
				type = (string)args[0];
			else if (className == "android.content.Intent" && methodName == "putExtra")
				extras.Add(args[0] + "=" + args[1]);
			else if (className == "android.app.Activity" && methodName == "startActivity")
			{
				AndroidJavaObject intent = (AndroidJavaObject)args[0];
				Debug.Log("startActivity: " + intent.action + " " + intent.type + " " + string.Join(" ", intent.extras));
				return null;
			}
			else
				throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
			return this;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			this.className = Known(className, "android.content.Intent", "com.unity3d.player.UnityPlayer");
		}

		public T GetStatic<T>(string fieldName)
		{
			object value = null;
			if (className == "android.content.Intent" && fieldName == "ACTION_SEND")
				value = "android.intent.action.SEND";
			else if (className == "android.content.Intent" && fieldName == "EXTRA_SUBJECT")
				value = "android.intent.extra.SUBJECT";
			else if (className == "android.content.Intent" && fieldName == "EXTRA_TEXT")
				value = "android.intent.extra.TEXT";
			else if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				value = new AndroidJavaObject { className = "android.app.Activity" };
			else
				throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
			return (T)value;
		}
	}
}
