// Stand-in for Unity's bridge to Android's Java classes: there is no device here, so each call is
// logged as class.method(args), and a call typed AndroidJavaObject hands back a new object.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            // Classes and the objects that calls hand back are made with no argument list.
            if (args != null)
                Log("<init>", args);
        }

        public override string ToString()
        {
            return className;
        }

        void Log(string member, object[] args)
        {
            Debug.Log(className + "." + member + (args == null ? "" : "(" + string.Join(", ", args) + ")"));
        }

        T Result<T>(string member, object[] args)
        {
            Log(member, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member, null) : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Result<T>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>(fieldName, null);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null)
        {
        }
    }
}
