using System;

namespace UnityEngine.Scripting
{
    /// <summary>
    /// 지정된 함수를 제거 대상에서 제외합니다.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate, Inherited = false)]
    public class PreserveAttribute : System.Attribute
    {
    }
}
