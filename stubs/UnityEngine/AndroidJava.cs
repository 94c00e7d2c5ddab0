// Stand-in for the Unity engine's bridge to Java (AndroidJavaClass, AndroidJavaObject). The
// activity that UnityPlayer.currentActivity gives is the Android side's stand-in, stubs/Android.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public virtual void Call(string methodName, params object[] args) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) { return (T)(object)UnityPlayerActivity.Current; }
	}
}
