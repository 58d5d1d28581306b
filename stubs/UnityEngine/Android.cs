// Stands in for the Unity engine: its bridge to the Android (Java) side. The activity is an object that the host hands in.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal object target;

        /// <summary>Calls the same-named method of the Java object with the arguments as they were given.</summary>
        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => (ReturnType)Invoke(methodName, args);

        object Invoke(string methodName, object[] args) =>
            target.GetType().GetMethod(methodName).Invoke(target, System.Reflection.BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        /// <summary>UnityPlayer.currentActivity is the activity the host handed in; null where it has none, as off Android.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity" || Engine.activity == null) return default;
            return (FieldType)(object)new AndroidJavaObject { target = Engine.activity };
        }
    }
}
