/*
 * Calls methods by name or MethodInfo through reflection. A name lookup takes the first method,
 * public or not, instance or static, whose parameters accept the given arguments. The overrideTag
 * overload walks up the base classes to the class with that simple name and calls the method that
 * class declares. It does so with an emitted DynamicMethod using a non-virtual call, so an
 * override in the runtime type is skipped. All overloads return the result as object, with null
 * for void.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace App
{
    /// <summary>
    /// 이름이나 MethodInfo로 메서드를 호출한다.
    /// </summary>
    public static class Invoker
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// 인자를 받을 수 있는 메서드를 찾아 호출하고 결과를 돌려준다 (void는 null). 없으면 예외.
        /// </summary>
        public static object Invoke(object target, string methodName, params object[] args)
        {
            // Default adds no flag, so the search covers every method GetMethods returns for the
            // runtime type, not only the ones it declares.
            return Invoke(target, find(target.GetType(), methodName, args, BindingFlags.Default), args);
        }

        /// <summary>
        /// overrideTag로 이름 붙은 상위 클래스에 선언된 메서드를 (가상 호출 없이) 호출한다.
        /// </summary>
        public static object Invoke(object target, string methodName, string overrideTag, params object[] args)
        {
            Type type = target.GetType();
            while (type != null && type.Name != overrideTag) type = type.BaseType;
            // No class in the chain has that name.
            if (type == null) throw new MissingMethodException(overrideTag, methodName);
            MethodInfo method = find(type, methodName, args, BindingFlags.DeclaredOnly);
            // A static method has no instance to bind, so plain reflection gives the same call.
            if (method.IsStatic) return Invoke(target, method, args);

            ParameterInfo[] parameters = method.GetParameters();
            // The signature is (object target, object[] args) returning object, and skipVisibility
            // lets the body call non-public methods.
            var dynamicMethod = new DynamicMethod(methodName, typeof(object), new[] { typeof(object), typeof(object[]) }, type.Module, true);
            ILGenerator il = dynamicMethod.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            // A value type is unboxed to a pointer that serves as the call's this, and a reference
            // type is cast to the declaring class.
            il.Emit(type.IsValueType ? OpCodes.Unbox : OpCodes.Castclass, type);
            for (int i = 0; i < parameters.Length; i++)
            {
                il.Emit(OpCodes.Ldarg_1);
                il.Emit(OpCodes.Ldc_I4, i);
                il.Emit(OpCodes.Ldelem_Ref);
                // Each argument is taken from the array by index and unboxed, or cast for
                // reference types, to its parameter type.
                il.Emit(OpCodes.Unbox_Any, parameters[i].ParameterType);
            }
            // Call instead of Callvirt binds to this exact declaration, which is what skips
            // overrides further down.
            il.Emit(OpCodes.Call, method);
            if (method.ReturnType == typeof(void)) il.Emit(OpCodes.Ldnull);
            else if (method.ReturnType.IsValueType) il.Emit(OpCodes.Box, method.ReturnType);
            il.Emit(OpCodes.Ret);
            return dynamicMethod.Invoke(null, new object[] { target, args });
        }

        public static object Invoke(object target, MethodInfo methodInfo, params object[] args)
        {
            // A static method ignores the target.
            return methodInfo.Invoke(methodInfo.IsStatic ? null : target, args);
        }

        private static MethodInfo find(Type type, string methodName, object[] args, BindingFlags declaredOnly)
        {
            // Among several fitting overloads, the first in GetMethods order wins, and the runtime
            // does not define that order.
            MethodInfo method = type.GetMethods(flags | declaredOnly).FirstOrDefault(m => m.Name == methodName && accepts(m.GetParameters(), args));
            if (method == null) throw new MissingMethodException(type.FullName, methodName);
            return method;
        }

        private static bool accepts(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length) return false;
            for (int i = 0; i < args.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                // Null fits reference types and Nullable<T> only, and a non-null argument must
                // already be an instance of the parameter type, so a boxed int does not match a
                // long parameter.
                if (args[i] == null ? type.IsValueType && Nullable.GetUnderlyingType(type) == null : !type.IsInstanceOfType(args[i])) return false;
            }
            return true;
        }
    }
}
