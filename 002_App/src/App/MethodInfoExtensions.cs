using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace App
{
    public static class MethodInfoExtensions {

        /// <summary>
        /// Builds a matching Action&lt;&gt; or Func&lt;&gt; type from the signature; for a Func the
        /// return type goes last. Instance methods are bound to target by name, so overloads with
        /// the same name could resolve differently.
        /// </summary>
        public static Delegate createDelegate (this MethodInfo methodInfo, Object target) {
            Func<Type[], Type> delegateType;
            var isAction = methodInfo.ReturnType.Equals(typeof(void));
            var types = methodInfo.GetParameters().Select(p => p.ParameterType);
            if (isAction) {
                delegateType = Expression.GetActionType;
            } else {
                delegateType = Expression.GetFuncType;
                types = types.Concat(new[] { methodInfo.ReturnType });
            }
            if (methodInfo.IsStatic) {
                return Delegate.CreateDelegate(delegateType(types.ToArray()), methodInfo);
            }
            return Delegate.CreateDelegate(delegateType(types.ToArray()), target, methodInfo.Name);
        }

        /// <summary>
        /// A failure to call is replaced by a new exception naming the method and the runtime
        /// argument types; a null argument shows as an empty name. An exception thrown by the
        /// invoked method itself passes on, inside reflection's TargetInvocationException.
        /// </summary>
        public static object invoke (this MethodInfo self, object target, params object[] parameters) {
            try {
                return Invoker.Invoke(target, self, parameters);
            }
            catch (Exception e) when (!(e is TargetInvocationException)) {
                StringBuilder sb = new StringBuilder();

                sb.Append("Can't found Method : ");
                sb.Append(self.Name);
                sb.Append("( ");

                for (int i = 0; i < parameters.Length; i++) {
                    if (i > 0)
                        sb.Append(",");

                    sb.Append(parameters[i]?.GetType().Name);
                }
                sb.Append(" )");
                throw new Exception(sb.ToString());
            }
        }
    }
}
