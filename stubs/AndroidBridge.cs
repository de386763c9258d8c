// Stand-in of Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy). A Java
// class is served by the C# class of the same full name in this assembly (AdServices.cs), as the
// Java class would be by the device.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject { }

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className) ?? throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
		}
		public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);
		public void CallStatic(string methodName, params object[] args)
		{
			var method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
			method.Invoke(null, args);
		}
	}

	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	// Java calls the proxy's method of that name, private too.
	public class AndroidJavaProxy
	{
		public readonly string javaInterface;

		public AndroidJavaProxy(string javaInterface) => this.javaInterface = javaInterface;
		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
			return null;
		}
	}
}
