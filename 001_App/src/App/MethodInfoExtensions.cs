using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace App {
    public static class MethodInfoExtensions {
        /// <summary>
		/// Gets an open delegate for a given <see cref="MethodInfo" />. Such a
		/// delegate can be executed repeatedly by providing an instance.
		/// </summary>
		/// <param name="methodInfo">Method the delegate is created for.</param>
		/// <param name="target">The target object.</param>
		/// <returns>
		/// A delegate to the method described by the provided
		/// <see cref="MethodInfo" /> object.
		/// </returns>
		public static Delegate createDelegate(this MethodInfo methodInfo, object target) {
			// Delegate types differ for void and value-returning methods: Action<...> for void,
			// Func<..., TResult> otherwise, with the return type added as the last type argument.
			var isVoid = methodInfo.ReturnType.Equals(typeof(void));

			Func<Type[], Type> getType = isVoid ? Expression.GetActionType : (Func<Type[], Type>)Expression.GetFuncType;

			var types = methodInfo.GetParameters().Select(p => p.ParameterType);

			if (!isVoid) types = types.Concat(new[] { methodInfo.ReturnType });

			if (methodInfo.IsStatic) return Delegate.CreateDelegate(getType(types.ToArray()), methodInfo);

			// Binding by name to target chooses among overloads by the built delegate signature.
			return Delegate.CreateDelegate(getType(types.ToArray()), target, methodInfo.Name);
		}

        public static object invoke(this System.Reflection.MethodInfo self, object target, params object[] parameters)
		{
			try
			{
				// A failure to call is replaced by a message naming the method and argument
				// types; an exception thrown by the invoked method itself passes on, inside the
				// TargetInvocationException that reflection wraps it in.
				return Invoker.Invoke(target, self, parameters);
			}
			catch (Exception e) when (!(e is TargetInvocationException))
			{
				var sb = new StringBuilder();
				sb.Append( "Can't found Method : ");
                sb.Append(self.Name);
				sb.Append( "( ");
				for( var i = 0; i < parameters.Length; i++ ) {
					if( i > 0 )
						sb.Append(",");
					// A null argument adds nothing between the commas.
					sb.Append(parameters[i]?.GetType().Name);
				}
				sb.Append( " )");
				throw new Exception( sb.ToString() );
			}
		}

    }
}
