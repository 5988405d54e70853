/*
 * Reflection helpers that find members by case-insensitive name, list members across a class
 * hierarchy, build objects from a single argument, read constant fields and classify types. The
 * member lookups either let the runtime search with one of the shared flag sets or climb BaseType
 * level by level until a stop type, so private members declared on base classes can still be
 * found. The constant helpers build on getConstants, while the instance and classification helpers
 * stand alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;


namespace App
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Every set includes Public, Instance and IgnoreCase; FlattenHierarchy only adds public
        /// and protected static members of base types, so it has an effect only in the sets that
        /// also carry Static.
        /// </summary>
        public const BindingFlags PBindingFlags = BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance;  // public
        public const BindingFlags NPBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance;
        public const BindingFlags SNPBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static; // static 
        public const BindingFlags HSPBindingFlags = BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy; // base type
        public const BindingFlags HPBindingFlags = BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.FlattenHierarchy; // base type
        public const BindingFlags HNPBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.FlattenHierarchy; // base type
        public const BindingFlags HSNPBindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy; // base type

        public static bool isNullable(this Type self)
        {
            return self.GetTypeInfo().IsGenericType && self.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        /// <summary>
        /// Returns the element type of an array or of the six listed generic collection types, else
        /// null. int[] gives int and List&lt;string&gt; gives string, but a class deriving from
        /// List&lt;int&gt;, a Dictionary or a HashSet gives null, since only the type's own generic
        /// definition is compared, not its base types or interfaces.
        /// </summary>
        public static Type toCollectionType(this Type self)/*IEnumerable*/
        {
            if (self.IsArray) return self.GetElementType();

            //IEnumerable<T>, ICollection<T>, IList<T>, List<T>, IReadOnlyCollection<T> 및 IReadOnlyList<T>는 참조로 캐스팅. // https://msdn.microsoft.com/ko-kr/library/bb348946.aspx
            if (self.GetTypeInfo().IsGenericType)
            {
                var genericTypeDef = self.GetGenericTypeDefinition();
                var isCollection =
                    genericTypeDef == typeof(IEnumerable<>) ||
                    genericTypeDef == typeof(ICollection<>) ||
                    genericTypeDef == typeof(IList<>) ||
                    genericTypeDef == typeof(List<>) ||
                    genericTypeDef == typeof(IReadOnlyCollection<>) ||
                    genericTypeDef == typeof(IReadOnlyList<>);
                if (isCollection)
                {
                    return self.GetGenericArguments()[0];

                }
            }

            return null;
        }

        /// <summary>
        /// A runtime search with non-public flags does not return private members declared on base
        /// classes, so on a miss the method retries on the base type, stopping before object. More
        /// than one match on a level, such as two names differing only in case, makes GetProperty
        /// throw AmbiguousMatchException.
        /// </summary>
        public static PropertyInfo getProperty(this Type self, string name)
        {
            var property = self.GetProperty(name, NPBindingFlags);
            // BaseType is null for object itself and for interfaces: the walk ends there.
            if (property == null && self.BaseType != typeof(object) && self.BaseType != null)
            {
                return getProperty(self.BaseType, name);
            }

            return property;
        }

        /// <summary>
        /// Same base-type retry as getProperty, applied to fields.
        /// </summary>
        public static FieldInfo getFieldInfo(this Type self, string name)
        {
            var fieldInfo = self.GetField(name, NPBindingFlags);
            if (fieldInfo == null && self.BaseType != typeof(object) && self.BaseType != null)
            {
                return getFieldInfo(self.BaseType, name);
            }

            return fieldInfo;
        }

        /// <summary>
        /// Scans each level from self upward and returns the first property whose name matches
        /// under the current culture ignoring case, so the most derived match wins. lastBaseType
        /// itself is not searched, and a null lastBaseType means stop at object. A null self or no
        /// match gives null.
        /// </summary>
        public static PropertyInfo getProperty(this Type self, string name, Type lastBaseType, BindingFlags flags)
        {
            if (self != null)
            {
                if (lastBaseType == null) lastBaseType = typeof(object);


                while (self != null && self != lastBaseType)
                {
                    PropertyInfo[] propertys = self.GetProperties(flags);
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        PropertyInfo p = propertys[i];
                        if (p.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return p;
                        }
                    }


                    self = self.BaseType;
                }

            }

            return null;
        }

        /// <summary>
        /// Field counterpart of the overload above, with the same stop rule and search order.
        /// </summary>
        public static FieldInfo getFieldInfo(this Type self, string name, Type lastBaseType, BindingFlags flags)
        {
            if (self != null)
            {
                if (lastBaseType == null) lastBaseType = typeof(object);

                while (self != null && self != lastBaseType)
                {
                    FieldInfo[] fieldInfos = self.GetFields(flags);
                    for (int i = 0; i < fieldInfos.Length; i++)
                    {
                        FieldInfo fieldInfo = fieldInfos[i];
                        if (fieldInfo.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return fieldInfo;
                        }
                    }


                    self = self.BaseType;
                }

            }

            return null;
        }


        /// <summary>
        /// Collects the members declared on every level until lastBaseType is reached, each once.
        /// </summary>
        public static List<PropertyInfo> getProperties(this Type self, Type lastBaseType, BindingFlags flags)
        {
            List<PropertyInfo> list = new List<PropertyInfo>();

            if (self != null)
            {
                if (lastBaseType == null) lastBaseType = typeof(object);

                while (self != null && self != lastBaseType)
                {
                    // DeclaredOnly makes each level report only its own members, so inherited ones
                    // are not added again at every level. For C deriving from B deriving from A
                    // with lastBaseType A, the list holds C's members, then B's.
                    PropertyInfo[] propertys = self.GetProperties(flags | BindingFlags.DeclaredOnly);
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        list.Add(propertys[i]);
                    }

                    self = self.BaseType;
                }
            }

            return list;
        }

        //특정 type 까지의 type 필드 리턴.
        public static List<FieldInfo> getFieldInfos(Type type, Type lastBaseType, BindingFlags flags)
        {
            List<FieldInfo> list = new List<FieldInfo>();

            if (type != null)
            {
                if (lastBaseType == null) lastBaseType = typeof(object);

                while (type != null && type != lastBaseType)
                {
                    FieldInfo[] fieldInfos = type.GetFields(flags | BindingFlags.DeclaredOnly);
                    for (int i = 0; i < fieldInfos.Length; i++)
                    {
                        list.Add(fieldInfos[i]);
                    }

                    type = type.BaseType;
                }
            }

            return list;
        }


        # region inst class


        /// <summary>
        /// Looks only at constructors with exactly one parameter and tries four passes in order:
        /// parameter type equal to param's runtime type (a subclass does not count), then string
        /// with param.ToString(), then int with that string passed through toInt32, then the first
        /// one-parameter constructor with param run through changeType. The Static flag can return
        /// the type initializer, which takes no parameters and so is never picked. For param 5 with
        /// constructors taking string and int, the first pass picks the int one. A null self or
        /// param, a struct, or any exception gives null.
        /// </summary>
        public static object createInstance1(this Type self, object param)//param type obj
        {
            if ((self != null && param != null) && self.IsClass)
            {
                try
                {
                    ConstructorInfo[] constructs = self.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (constructs != null)
                    {
                        for (int i = 0; i < constructs.Length; i++)
                        {
                            ConstructorInfo ctr = constructs[i];
                            ParameterInfo[] paramInfo = ctr.GetParameters();
                            if (paramInfo.Length == 1)
                            {
                                if (paramInfo[0].ParameterType == param.GetType())
                                {
                                    return ctr.Invoke(new object[] { param });
                                }
                            }
                        }

                        for (int i = 0; i < constructs.Length; i++)
                        {
                            ConstructorInfo ctr = constructs[i];
                            ParameterInfo[] paramInfo = ctr.GetParameters();
                            if (paramInfo.Length == 1)
                            {
                                if (paramInfo[0].ParameterType == typeof(string))
                                {
                                    return ctr.Invoke(new object[] { param.ToString() });
                                }
                            }
                        }

                        for (int i = 0; i < constructs.Length; i++)
                        {
                            ConstructorInfo ctr = constructs[i];
                            ParameterInfo[] paramInfo = ctr.GetParameters();
                            if (paramInfo.Length == 1)
                            {
                                if (paramInfo[0].ParameterType == typeof(int))
                                {
                                    return ctr.Invoke(new object[] { param.ToString().toInt32() });
                                }
                            }
                        }

                        for (int i = 0; i < constructs.Length; i++)
                        {
                            ConstructorInfo ctr = constructs[i];
                            ParameterInfo[] paramInfo = ctr.GetParameters();
                            if (paramInfo.Length == 1)
                            {
                                return ctr.Invoke(new object[] { param.changeType(paramInfo[0].ParameterType) });
                            }
                        }
                    }
                }
                catch { }
            }

            return null;
        }


        /// <summary>
        /// A null value gives an empty string. Matching uses Equals on the boxed values, so a long
        /// 1 does not match an int constant 1. When nothing matches, FirstOrDefault yields a
        /// default pair whose Key is null, so null is returned; the ToString fallback is reached
        /// only through an exception, such as getConstants returning null for a null self and Where
        /// then throwing.
        /// </summary>
        public static string constName(this Type self, object constValue)
        {
            try
            {
                if (constValue == null)
                {
                    return "";
                }

                Dictionary<string, object> constants = getConstants(self);

                return constants.Where((i) => (i.Value.Equals(constValue))).FirstOrDefault().Key;

            }
            catch { }

            return constValue.ToString();
        }

        /// <summary>
        /// Finds a public instance or static field by name, including public static fields of base
        /// types; a field that is not a constant makes GetRawConstantValue throw, and no field
        /// gives null.
        /// </summary>
        public static object constValue(this Type self, string constName)
        {
            var filedinfo = self.GetField(constName, BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            return filedinfo?.GetRawConstantValue();
        }

        /// <summary>
        /// IsLiteral keeps const fields, enum members included, and drops readonly and ordinary
        /// fields. When isOrderByName is set, sorting happens before the dictionary is filled. Any
        /// exception, or a null self, gives null.
        /// </summary>
        public static Dictionary<string, object> getConstants(this Type self, bool isOrderByName = false)
        {
            try
            {
                if (self != null)
                {
                    FieldInfo[] fieldInfos = self.GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                    if (fieldInfos != null)
                    {
                        if (isOrderByName)
                        {
                            return fieldInfos.Where(fInfo => fInfo.IsLiteral).OrderBy(fInfo => fInfo.Name).ToDictionary(v => v.Name, v => v.GetRawConstantValue());
                        }
                        else
                        {
                            return fieldInfos.Where(fInfo => fInfo.IsLiteral).ToDictionary(v => v.Name, v => v.GetRawConstantValue());
                        }
                    }
                }
            }
            catch { }

            return null;
        }

        public static bool isBuiltInType(this Type self)
        {
            // Any type code other than Object counts: enums (reported by their underlying type),
            // string, DateTime, bool and char all give true, while int? and any other class or
            // struct give false. Type.GetTypeCode(null) returns Empty, so null also gives true.
            TypeCode code = Type.GetTypeCode(self);
            if (code != TypeCode.Object)
            {
                return true;
            }

            return false;
        }

        public static bool isNumericType(this Type self)
        {
            // Bool and char are excluded; an enum counts as numeric because its type code is that
            // of its underlying integer type.
            TypeCode code = Type.GetTypeCode(self);
            switch (code)
            {
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Single:
                    return true;
            }

            return false;
        }

        public static bool isValueType(this Type self)
        {
            // Not the CLR notion of a value type: string passes through isBuiltInType, a
            // user-defined struct gives false, and the three listed types are added by identity.
            if (self.isBuiltInType()) return true;

            if (self == typeof(EncryptInt)) return true;
            if (self == typeof(EncryptFloat)) return true;
            if (self == typeof(EncryptString)) return true;

            return false;
        }

        #endregion
    }
}
