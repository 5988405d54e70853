// Stand-in for the DeepCopyExtensions library (deep copy by expression trees), which no package
// registry serves. It makes the same deep copy by reflection: a new object of the runtime type with
// every field copied in depth, arrays element by element; lists and dictionaries come along through
// their fields. A reference that the original shares stays shared in the copy.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace DeepCopyExtensions
{
    public static class DeepCopyByExpressionTrees
    {
        public static T DeepCopyByExpressionTree<T>(this T original)
        {
            return (T)copy(original, new Dictionary<object, object>(new ReferenceComparer()));
        }

        private static object copy(object original, Dictionary<object, object> copies)
        {
            if (original == null) return null;
            Type type = original.GetType();
            if (type.IsPrimitive || type.IsEnum || original is string || original is decimal || original is Delegate || original is MemberInfo || type.IsPointer) return original;
            if (copies.TryGetValue(original, out object done)) return done;

            if (original is Array array)
            {
                var newArray = (Array)array.Clone();
                copies[original] = newArray;
                Type element = type.GetElementType();
                if (!element.IsPrimitive && !element.IsEnum)
                {
                    var index = new int[array.Rank];
                    for (int i = 0; i < array.Length; i++)
                    {
                        for (int d = array.Rank - 1, rest = i; d >= 0; rest /= array.GetLength(d), d--)
                            index[d] = array.GetLowerBound(d) + rest % array.GetLength(d);
                        newArray.SetValue(copy(array.GetValue(index), copies), index);
                    }
                }
                return newArray;
            }

            object result = FormatterServices.GetUninitializedObject(type);
            if (!type.IsValueType) copies[original] = result;
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(result, copy(field.GetValue(original), copies));
            }
            return result;
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
