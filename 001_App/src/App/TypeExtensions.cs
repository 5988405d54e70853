using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace App
{
    /// <summary>
    /// Type 에 대한 확장 함수 제공
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// 퍼블릭 멤버를 처리하는 플래그
        /// </summary>
        public const BindingFlags PBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public;

        /// <summary>
        /// NON 퍼블릭 멤버까지 처리하는 플래그
        /// </summary>
        public const BindingFlags NPBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// 대소문자를 가리지 않으며 static 혹은 instance 이고, public, private를 처리하는 상수 값
        /// </summary>
        public const BindingFlags SNPBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// static, instance 퍼블릭 멤버를 처리하며 부모 타입의 멤버도 검색함.
        /// </summary>
        public const BindingFlags HSPBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// instance 퍼블릭 멤버를 처리하며 부모 타입의 멤버도 검색함.
        /// </summary>
        public const BindingFlags HPBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// instance 퍼블릭, NON 퍼블릭 멤버를 처리하며 부모 타입의 멤버도 검색함.
        /// </summary>
        public const BindingFlags HNPBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// static, instance 퍼블릭, NON 퍼블릭 멤버를 처리하며 부모 타입의 멤버도 검색함.
        /// </summary>
        public const BindingFlags HSNPBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// isNullable	<br/>
        /// Nullable 타입 인지 여부를 알려 준다	<br/>
        /// typeof(int?).isNullable() => true<br/>
        /// typeof(int).isNullable() => false<br/>
        /// </summary>
        public static bool isNullable(this Type self)
        {
            // Only a closed Nullable<T> matches, so typeof(int?) gives true, while a reference
            // type such as string gives false even though it can hold null.
            return (self.GetTypeInfo().IsGenericType && self.GetGenericTypeDefinition() == typeof(Nullable<>));
        }
        /// <summary>
        /// <br></br>
        /// toCollectionType	<br></br>
        /// 인자로 전달된 dataType이 배열이면 배열의 element type<br></br>
        /// List&lt;&gt;, IList&lt;&gt;, IEnumerable&lt;&gt;, ICollection&lt;&gt;, IReadOnlyCollection&lt;&gt;, IReadOnlyList&lt;&gt;인지 판단 해서 맞으면 제너릭 인자 타입을 알려 줌<br></br>
        /// <code>
        /// typeof(int[]).toCollectionType() // typeof(int)<br></br>
        /// typeof(List&lt;int&gt;).toCollectionType() // typeof(int)<br></br>
        /// typeof(List&lt;CustomClass&gt;).toCollectionType() // typeof(CustomClass)<br></br>
        /// </code>
        /// <br></br>
        /// </summary>
        public static Type toCollectionType(this Type self)
        {
            // Arrays are checked first because an array type is not generic; typeof(int[][]) gives
            // typeof(int[]), one level only.
            if (self.IsArray) { return self.GetElementType(); }
            if (self.GetTypeInfo().IsGenericType)
            {
                var gen = self.GetGenericTypeDefinition();
                // Only the type's own generic definition is compared, so a class derived from
                // List<T> or a type that merely implements IEnumerable<T> gives null.
                if (gen == typeof(IEnumerable<>)
                    || gen == typeof(ICollection<>)
                    || gen == typeof(IList<>)
                    || gen == typeof(List<>)
                    || gen == typeof(IReadOnlyCollection<>)
                    || gen == typeof(IReadOnlyList<>))
                {
                    return self.GetGenericArguments()[0];
                }
            }
            return null;
        }

        /// <summary>
        /// <br></br>
        /// getProperty<br></br>
        /// 대소문자 구분없이 속성을 찾는다<br></br>
        /// </summary>
        public static PropertyInfo getProperty(this Type self, string name)
        {
            PropertyInfo result = self.GetProperty(name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // The walk stops before object and searches each base by itself, because private
            // members of a base type are not returned when searching a derived type.
            if (result == null && self.BaseType != typeof(object) && self.BaseType != null) { return self.BaseType.getProperty(name); }
            return result;
        }
        /// <summary>
        /// <br></br>
        /// getFieldInfo<br></br>
        /// 대소문자 구분없이 필드를 찾는다<br></br>
        /// </summary>
        public static FieldInfo getFieldInfo(this Type self, string name)
        {
            FieldInfo result = self.GetField(name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (result == null && self.BaseType != typeof(object) && self.BaseType != null) { return self.BaseType.getFieldInfo(name); }
            return result;
        }

        /// <summary>
        /// <br></br>
        /// getProperty<br></br>
        /// lastBaseType에 이르기 전까지 대소문자 구분없이 속성을 찾는다<br></br>
        /// </summary>
        public static PropertyInfo getProperty(this Type self, string name, Type lastBaseType, BindingFlags flags)
        {
            // A null limit means the walk runs up to object and never searches object itself.
            if (lastBaseType == null) { lastBaseType = typeof(object); }
            // If lastBaseType is not an ancestor of self, the loop runs until BaseType becomes
            // null and searches the whole chain.
            while (self != null && self != lastBaseType)
            {
                foreach (var prop in self.GetProperties(flags))
                {
                    // The name is matched here instead of through GetProperty, so overloaded
                    // indexers do not raise AmbiguousMatchException and the first match in the
                    // most derived type wins.
                    if (prop.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase)) { return prop; }
                }
                self = self.BaseType;
            }
            return null;
        }

        /// <summary>
        /// <br></br>
        /// getFieldInfo<br></br>
        /// lastBaseType에 이르기 전까지 대소문자 구분없이 필드를 찾는다<br></br>
        /// </summary>
        public static FieldInfo getFieldInfo(this Type self, string name, Type lastBaseType, BindingFlags flags)
        {
            if (lastBaseType == null) { lastBaseType = typeof(object); }
            while (self != null && self != lastBaseType)
            {
                foreach (var prop in self.GetFields(flags))
                {
                    if (prop.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase)) { return prop; }
                }
                self = self.BaseType;
            }
            return null;
        }

        /// <summary>
        /// <br></br>
        /// getProperties<br></br>
        /// lastBaseType에 이르기 전까지의 모든 속성을 읽는다.
        /// </summary>
        public static List<PropertyInfo> getProperties(this Type self, Type lastBaseType, BindingFlags flags)
        {
            List<PropertyInfo> result = new List<PropertyInfo>();
            while (self != null)
            {
                // Applied on every pass but has effect only once; null means the walk stops at
                // object.
                if (lastBaseType == null) { lastBaseType = typeof(object); }
                if (self != lastBaseType)
                {
                    // Each level adds only what it declares, so an inherited member is listed once.
                    var tmp = self.GetProperties(flags | BindingFlags.DeclaredOnly);
                    for (var i = 0; i < tmp.Length; i++) { result.Add(tmp[i]); }
                    self = self.BaseType;
                }
                else { break; }
            }
            return result;
        }
        /// <summary>
        /// <br></br>
        /// getFieldInfos<br></br>
        /// lastBaseType에 이르기 전까지의 모든 필드를 읽는다.
        /// </summary>
        public static List<FieldInfo> getFieldInfos(Type type, Type lastBaseType, BindingFlags flags)
        {
            List<FieldInfo> result = new List<FieldInfo>();
            while (type != null)
            {
                if (lastBaseType == null) { lastBaseType = typeof(object); }
                if (type != lastBaseType)
                {
                    var tmp = type.GetFields(flags | BindingFlags.DeclaredOnly);
                    for (var i = 0; i < tmp.Length; i++) { result.Add(tmp[i]); }
                    type = type.BaseType;
                }
                else { break; }
            }
            return result;
        }
        /// <summary>
        /// <br></br>
        /// createInstance1<br></br>
        /// 해당 타입에 매개변수 타입 인스턴스나 문자열 변환 인자 하나를 가지는 생성자를 찾아서 인스턴스 생성<br></br>
        /// 생성에 실패하면 null 생성에 성공하면 클래스 타입 객체 인스턴스를 얻는다
        /// </summary>
        public static Object createInstance1(this Type self, Object param)
        {
            // Value types never pass this check, so structs always give null even when they have a
            // matching constructor.
            if (self == null || param == null || self.IsClass == false) return null;
            try
            {
                // Static is included in the flags, but GetConstructors returns the static
                // constructor only with BindingFlags.Static and no Instance, so only instance
                // constructors are tried here.
                var constructors = self.GetConstructors(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                if (constructors != null)
                {
                    // The passes run in order of preference: exact argument type first, then
                    // string, then int, then any single-parameter constructor with a converted
                    // argument.
                    for (var i = 0; i < constructors.Length; i++)
                    {
                        var constructor = constructors[i];
                        var ps = constructor.GetParameters();
                        if (ps.Length == 1 && ps[0].ParameterType == param.GetType()) { return constructor.Invoke(new Object[] { param }); }
                    }
                    for (var i = 0; i < constructors.Length; i++)
                    {
                        var constructor = constructors[i];
                        var ps = constructor.GetParameters();
                        if (ps.Length == 1 && ps[0].ParameterType == typeof(string)) { return constructor.Invoke(new Object[] { param.ToString() }); }
                    }
                    for (var i = 0; i < constructors.Length; i++)
                    {
                        var constructor = constructors[i];
                        var ps = constructor.GetParameters();
                        // A text that cannot be converted becomes 0, so e.g. "abc" builds the
                        // object with 0 and does not fail.
                        if (ps.Length == 1 && ps[0].ParameterType == typeof(int)) { return constructor.Invoke(new Object[] { ConvertEx.toInt32(param.ToString(), 0) }); }
                    }
                    for (var i = 0; i < constructors.Length; i++)
                    {
                        var constructor = constructors[i];
                        var ps = constructor.GetParameters();
                        if (ps.Length == 1) { return constructor.Invoke(new Object[] { ConvertEx.changeType(param, ps[0].ParameterType) }); }
                    }
                }
            }
            catch { }
            return null;
        }
        /// <summary>
        /// <br></br>
        /// constName<br></br>
        /// 상수 멤버 이름 찾기
        /// </summary>
        public static String constName(this Type self, Object constValue)
        {
            try
            {
                // A null value gives an empty name.
                if (constValue == null) { return ""; }
                var items = from i in self.getConstants(false)
                            where i.Value.Equals(constValue) == true
                            select i;
                // When nothing matches, FirstOrDefault gives a default pair whose Key is null, so
                // null is returned and not the value's text.
                return items.FirstOrDefault().Key;
            }
            catch { }
            // Reached only when getConstants throws or returns null; then the value's own text is
            // used as the name.
            return constValue.ToString();
        }
        /// <summary>
        /// <br></br>
        /// constValue<br></br>
        /// 상수 멤버 이름 이용해서 값 찾기
        /// </summary>
        public static Object constValue(this Type self, string constName)
        {
            // GetRawConstantValue throws for a field that is not a constant, so a name that
            // matches only an ordinary static field fails here.
            return self.GetField(constName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)?.GetRawConstantValue();
        }
        /// <summary>
        /// <br></br>
        /// getConstants<br></br>
        /// 해당 타입의 상수 멤버를 정렬 순서에 따라 가져 온다<br></br>
        /// </summary>
        public static Dictionary<String, Object> getConstants(this Type self, bool isOrderByName)
        {
            try
            {
                if (self != null)
                {
                    // FlattenHierarchy adds public constants of base types; when a derived type
                    // hides one with the same name, ToDictionary throws and the method returns
                    // null.
                    var fieldInfos = self.GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                    if (fieldInfos != null)
                    {
                        if (isOrderByName == true)
                            return fieldInfos.Where(fInfo => fInfo.IsLiteral).OrderBy(fInfo => fInfo.Name).ToDictionary(v => v.Name, v => v.GetRawConstantValue());
                        else
                            return fieldInfos.Where(fInfo => fInfo.IsLiteral).ToDictionary(v => v.Name, v => v.GetRawConstantValue());
                    }

                }
            }
            catch { }
            // Null is also returned for a null type, so callers must check before use.
            return null;
        }
        #region isValueType

        /// <summary>
        /// <br></br>
        /// isBuiltInType<br></br>
        /// int, double, string 같은 기본 자료형인지 판단한다<br></br>
        /// 내부적으로 Type.GetTypeCode 를 호출 후 <br></br>
        /// TypeCode.Object가 아니면 기본 자료형이라고 판단한다 <br></br>
        /// </summary>
        public static bool isBuiltInType(this Type self)
        {
            // Enums return the code of their underlying type, so an enum counts as built-in;
            // String, DateTime, DBNull and Boolean do as well.
            return Type.GetTypeCode(self) != TypeCode.Object;
        }

        /// <summary>
        /// <br></br>
        /// isNumericType<br></br>
        /// int, uint, double, float들의 숫자 타입인지를 판단한다<br></br>
        /// 내부적으로 Type.GetTypeCode 를 호출 후 TypeCode가 Byte,<br></br>
        /// SByte, Int16, UInt16, Int32, UInt32, Int64, UInt64, 
        /// Single, Double, Decimal 인지 여부를 판단<br></br>
        /// </summary>
        public static bool isNumericType(this Type self)
        {
            // Enums count as numeric here because GetTypeCode reports their underlying type; Char
            // and Boolean are excluded.
            switch (Type.GetTypeCode(self))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Built-in types plus the three Encrypt types are treated as single values.
        /// </summary>
        public static bool isValueType(this Type self)
        {
            if (self.isBuiltInType() == true) { return true; }
            if (self == typeof(EncryptInt)) { return true; }
            if (self == typeof(EncryptString)) { return true; }
            if (self == typeof(EncryptFloat)) { return true; }

            return false;
        }
        #endregion
    }

    #region UnionXXX

    /// <summary>
    /// All fields share the same storage, so writing one member and reading another reinterprets
    /// the bytes without conversion.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public class UnionShort
    {
        [FieldOffset(0)]
        internal short shortValue;

        [FieldOffset(0)]
        internal ushort ushortValue;

        [FieldOffset(0)]
        internal sbyte sbyte1Value;

        /// <summary>
        /// Which of the two bytes is the high one depends on the machine's byte order; on
        /// little-endian x86 byte1Value is the low byte.
        /// </summary>
        [FieldOffset(1)]
        internal sbyte sbyte2Value;

        [FieldOffset(0)]
        internal byte byte1Value;

        [FieldOffset(1)]
        internal byte byte2Value;
    }

    [StructLayout(LayoutKind.Explicit)]
    public class UnionInt
    {
        [FieldOffset(0)]
        internal int intValue;

        [FieldOffset(0)]
        internal uint uintValue;

        [FieldOffset(0)]
        internal short short1Value;

        [FieldOffset(2)]
        internal short short2Value;

        [FieldOffset(0)]
        internal ushort ushort1Value;

        [FieldOffset(2)]
        internal ushort ushort2Value;
    }

    [StructLayout(LayoutKind.Explicit)]
    public class UnionLong
    {
        [FieldOffset(0)]
        internal long longValue;

        [FieldOffset(0)]
        internal ulong ulongValue;

        [FieldOffset(0)]
        internal int int1Value;

        /// <summary>
        /// On little-endian hardware int1Value holds the low 32 bits and int2Value the high 32 bits
        /// of longValue.
        /// </summary>
        [FieldOffset(4)]
        internal int int2Value;

        [FieldOffset(0)]
        internal uint uint1Value;

        [FieldOffset(4)]
        internal uint uint2Value;
    }

    /// <summary>
    /// The float shares offset 0 with its own intValue, so the raw IEEE bits of a float can be
    /// read as an int. (A base class's fields do not overlap a derived class's on .NET Framework.)
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public class UnionFloat
    {
        [FieldOffset(0)]
        internal float floatValue;

        [FieldOffset(0)]
        internal int intValue;

        [FieldOffset(0)]
        internal uint uintValue;
    }

    [StructLayout(LayoutKind.Explicit)]
    public class UnionDouble
    {
        [FieldOffset(0)]
        internal double doubleValue;

        [FieldOffset(0)]
        internal long longValue;

        [FieldOffset(0)]
        internal ulong ulongValue;

        /// <summary>
        /// float1Value and float2Value view the two halves of the double's bits and are not the
        /// double's value in single precision.
        /// </summary>
        [FieldOffset(0)]
        internal float float1Value;

        [FieldOffset(4)]
        internal float float2Value;
    }
    #endregion
}
