/*
 * Reflection-based helpers that serialize, inspect, copy and clone arbitrary objects. Reads and
 * writes by member name mostly go through getValue and setValue, which build a FastMember
 * TypeAccessor for a given type and turn every failure into null or false. mapping, the dictionary
 * mapping helper, IndexDictionary.finds and _clone all depend on that silent skipping.
 * getConvertValue and setConvertValue instead use System.Reflection directly, with
 * case-insensitive lookup and type conversion. serializeJson and cloneJson share
 * defaultJsonSerializerSettings.
 */
using FastMember;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace App
{
    /// <summary>
    /// 자주 사용하는 Object 확장용 static method 모음
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Auto writes type names only where a runtime type differs from the declared type. Replace
        /// builds fresh collections and objects instead of adding to those a constructor made. Null
        /// members are omitted, and JSON members with no matching .NET member are ignored.
        /// </summary>
        internal readonly static JsonSerializerSettings defaultJsonSerializerSettings = new JsonSerializerSettings()
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        };
        /// <summary>
        /// 객체를 자신의 json 문자로 변환한다.
        /// </summary>
        /// <param name="self">대상 객체</param>
        /// <param name="pretty">formatted 적용 여부</param>
        /// <returns></returns>
        public static string serializeJson(this object self, bool pretty = false)
        {
            // A null object yields an empty string rather than the JSON text null.
            if (self == null) return "";

            return JsonConvert.SerializeObject(self, pretty ? Formatting.Indented : Formatting.None, defaultJsonSerializerSettings);
        }

        /// <summary>
        /// 객체를 자신의 json 문자로 변환한다.
        /// </summary>
        /// <param name="self">대상 객체</param>
        /// <param name="pretty">formatted 적용 여부</param>
        /// <returns></returns>
        public static string serializeJson(this object self, JsonSerializerSettings settings, bool pretty = false)
        {
            if (self == null) return "";

            // Uses the caller's settings in place of defaultJsonSerializerSettings; the null rule
            // matches the other overload.
            return JsonConvert.SerializeObject(self, pretty ? Formatting.Indented : Formatting.None, settings);
        }
        /// <summary>
        /// Returns the specified object's members as a string.
        /// <ul>Simple example:</ul>
        /// <li>{"Latitude":35.428021, "Longitude":129.175138}</li>
        /// </summary>
        /// <param name="self">The object to convert to a string
        /// object.</param>
        /// <returns>A string representation of the object.</returns>
        public static string membersToString(this object self, bool pretty = false, BindingFlags bindingFlags = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)
        {
            // Every failure path returns this empty string, including a type with no matching
            // members and an exception while reading or encoding.
            var r = "";
            if (self == null) return r;
            var type = self.GetType();
            var props = type.GetProperties(bindingFlags);
            var flds = type.GetFields(bindingFlags);
            if (props.Length == 0 && flds.Length == 0) return r;

            try
            {
                var data = new Dictionary<string, JsonData>();
                foreach (var prop in props)
                {
                    var val = prop.GetValue(self);
                    // Values are stored as their ToString text, so numbers and nested objects
                    // appear as strings, and null members are left out.
                    if (val != null) data[prop.Name] = val.ToString();
                }
                foreach (var fld in flds)
                {
                    var val = fld.GetValue(self);
                    if (val != null) data[fld.Name] = val.ToString();
                }
                r = Json.encode(data);
                // Pretty output is made by text replacement on the encoded string: for an encoding
                // {"a":"1","b":"2"}, the four replacements give {\n "a" : "1",\n "b" : "2"\n}.
                return pretty ? r.Replace("{", "{\n ").Replace("}", "\n}").Replace("\",\"", "\",\n \"").Replace("\":\"", "\" : \"") : r;
            }
            catch { }
            return r;
        }
        /// <summary>
        /// Writes a header row and then one row per item, each ending in a newline; an empty list
        /// writes an empty file, and exceptions reach the caller.
        /// </summary>
        public static void writeToCsv<T>(this List<T> self, string csvFileName) where T : class
        {
            try
            {
                var sb = new StringBuilder();
                for (int i = 0; i < self.Count; i++)
                {
                    // The header comes from the first item only, so every item is expected to
                    // expose the same members, in the same order, as that item.
                    if (i == 0)
                        sb.Append(membersToCsvColumns(self[i], BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)).Append("\n");
                    sb.Append(membersToCsvValues(self[i], BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)).Append("\n");
                }
                // FileEx.WriteText receives the whole text in one call, after all rows are built.
                FileEx.WriteText(csvFileName, sb.ToString());
            }
            catch (Exception ex) { throw; }
        }
        /// <summary>
        /// Returns the specified object's members as a csv string of columns.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="bindingFlags"></param>
        /// <returns></returns>
        public static string membersToCsvColumns(this object self, BindingFlags bindingFlags = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)
        {
            // Returns an empty string for a null object or for a type without members matching the
            // flags.
            var r = "";
            if (self == null) return r;
            var type = self.GetType();

            var props = type.GetProperties(bindingFlags);
            var flds = type.GetFields(bindingFlags);
            if (props.Length == 0 && flds.Length == 0) return r;

            try
            {
                var sb = new StringBuilder();
                foreach (var prop in props)
                {
                    // Names follow the same property-then-field sequence that membersToCsvValues
                    // uses for values, which keeps the header and the rows aligned.
                    sb.Append(prop.Name).Append(",");
                }
                foreach (var fld in flds)
                {
                    sb.Append(fld.Name).Append(",");
                }
                // Drops the trailing comma left by the last member; the early return above
                // guarantees that at least one was appended.
                sb.Remove(sb.Length - 1, 1);
                r = sb.ToString();
            }
            catch (Exception ex) { }
            return r;
        }
        /// <summary>
        /// Returns the specified object's members as a csv string of values.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="bindingFlags"></param>
        /// <returns></returns>
        public static string membersToCsvValues(this object self, BindingFlags bindingFlags = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)
        {
            var r = "";
            if (self == null) return r;
            var type = self.GetType();
            var props = type.GetProperties(bindingFlags);
            var flds = type.GetFields(bindingFlags);
            if (props.Length == 0 && flds.Length == 0) return r;

            try
            {
                var sb = new StringBuilder();
                foreach (var prop in props)
                {
                    var val = prop.GetValue(self);
                    // A null member leaves an empty cell by writing only its separator.
                    if (val == null) sb.Append(",");
                    else
                    {
                        // Types for which isNumericType is true are written bare; other values are
                        // quoted with inner quotes doubled, so He said "hi" becomes "He said
                        // ""hi""". With values 3, null and x, the row is 3,,"x" once the trailing
                        // comma is removed.
                        if (val.GetType().isNumericType()) sb.Append(val).Append(",");
                        else sb.Append("\"").Append(val.ToString().Replace("\"", "\"\"")).Append("\",");
                    }
                }
                foreach (var fld in flds)
                {
                    var val = fld.GetValue(self);
                    if (val == null) sb.Append(",");
                    else
                    {
                        if (val.GetType().isNumericType()) sb.Append(val).Append(",");
                        else sb.Append("\"").Append(val.ToString().Replace("\"", "\"\"")).Append("\",");
                    }
                }
                sb.Remove(sb.Length - 1, 1);
                r = sb.ToString();
            }
            catch (Exception ex) { }
            return r;
        }
        /// <summary>
        /// Returns the specified object's fields as a string.
        /// <ul>Used to make the object with a Field name.</ul>
        /// <ul>Simple example:</ul>
        /// <li><code>{"Latitude":35.428021, "Longitude":129.175138}</code></li>
        /// </summary>
        /// <param name="self">The object to convert to a string
        /// object.</param>
        /// <returns>A string representation of the object.</returns>
        public static string toString(this object self)
        {
            var r = new Dictionary<string, JsonData>();
            // Unlike membersToString, this covers static and non-public fields but no properties;
            // self must not be null, because GetType is called on it directly.
            var flds = self.GetType().GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (flds.Length == 0) return "";
            foreach (var fld in flds)
            {
                var val = fld.GetValue(self);
                // Keys come from FieldNameAttribute.getName, and null fields are left out of the
                // result.
                if (val != null) r[FieldNameAttribute.getName(fld)] = val.ToString();
            }
            return Json.encode(r);
        }

        /// <summary>
        /// Call Method by Method name
        /// </summary>
        /// <param name="self"></param>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static object invoke(this object self, string methodName, params object[] parameters)
        {
            try
            {
                // An exception thrown inside the called method arrives as
                // TargetInvocationException and passes through unchanged; any other failure from
                // Invoker.Invoke is replaced by the message built below.
                return Invoker.Invoke(self, methodName, parameters);
            }
            catch (Exception e) when (!(e is TargetInvocationException))
            {
                // For invoke("Run", 1, "a"), the message reads Can't found Method : Run(
                // Int32,String ); a null argument contributes an empty name between the commas.
                var sb = new StringBuilder();
                sb.Append("Can't found Method : ");
                sb.Append(methodName);
                sb.Append("( ");
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (i > 0) sb.Append(",");
                    sb.Append(parameters[i]?.GetType().Name);
                }
                sb.Append(" )");
                throw new Exception(sb.ToString());
            }
        }
        /// <summary>
        /// Call Method by Method name
        /// </summary>
        /// <param name="self"></param>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static object invoke(this object self, string methodName, string overrideTag, params object[] parameters)
        {
            try
            {
                // Same handling as the other overload; overrideTag is passed to Invoker.Invoke but
                // does not appear in the failure message.
                return Invoker.Invoke(self, methodName, overrideTag, parameters);
            }
            catch (Exception e) when (!(e is TargetInvocationException))
            {
                var sb = new StringBuilder();
                sb.Append("Can't found Method : ");
                sb.Append(methodName);
                sb.Append("( ");
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (i > 0) sb.Append(",");
                    sb.Append(parameters[i]?.GetType().Name);
                }
                sb.Append(" )");
                throw new Exception(sb.ToString());
            }
        }
        /// <summary>
        /// Check that the object has a Field. If the Field exists, True is returned.
        /// <p>Example : object.isValue("LineNumber");</p>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool isValue(this object self, string name)
        {
            try
            {
                // Only fields count, not properties, matched case-insensitively across static,
                // instance, public and non-public members; a null object or an ambiguous name ends
                // in the catch and yields false.
                return self.GetType().GetField(name, BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Return the value of Object as a string
        /// <ul>Extends the information available when checking binding flags in func getValue().</ul>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string getValueString(this object self, string name) { return ConvertEx.toString(self.getValue(name)); }

        /// <summary>
        /// Return the value of Object
        /// <ul>Extends the information available when checking binding flags in func getField().</ul>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <param name="allowNonPublic"></param>
        /// <returns></returns>
        public static object getValue(this object self, string name, bool allowNonPublic = false) { return self.getValue(name, self.GetType(), allowNonPublic); }
        /// <summary>
        /// Return the value of Object
        /// <ul>Extends the information available when checking binding flags in func getField().</ul>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <param name="allowNonPublic"></param>
        /// <returns></returns>
        public static object getValue(this object self, string name, Type type, bool allowNonPublic = false)
        {
            // Reads through an accessor for the given type, which may be a declared type rather
            // than the runtime type. An unknown name, a null object, or a non-public member
            // without allowNonPublic all return null, the same result as a member that holds null.
            try { return TypeAccessor.Create(type, allowNonPublic)[self, name]; } catch { }
            return null;
        }
        /// <summary>
        /// Get the Field or Property value as the Object value.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <returns>Object</returns>
        public static object getConvertValue(this object self, string name)
        {
            try
            {
                if (self != null)
                {
                    var type = self.GetType();
                    MethodInfo m = null;
                    // Lookup order: first an instance field of any visibility, matched
                    // case-insensitively; then the property getter, found by its get_ method name;
                    // then a field found through FieldNameAttribute.getField.
                    var fld = type.GetField(name, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    if (fld == null)
                    {
                        m = type.GetMethod("get_" + name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (m == null) fld = FieldNameAttribute.getField(type, name);
                    }
                    if (fld != null) return fld.GetValue(self);
                    else if (m != null) return m.Invoke(self, null);
                    else
                    {
                        fld = FieldNameAttribute.getField(type, name);
                        if (fld != null) return fld.GetValue(self);
                    }
                }
            }
            catch { }
            // Reached when self is null, when no member matches, or when reading the member
            // throws, including an exception from the getter.
            return null;
        }

        /// <summary>
        ///  Check that the object has a Property.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool isPublicProperty(this Type self, string name) { return self.GetProperty(name) != null; }

        /// <summary>
        /// Set Object
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="allowNonPublic"></param>
        /// <returns></returns>
        public static bool setValue(this object self, string name, object value, bool allowNonPublic = false) { return self.setValue(name, value, self.GetType(), allowNonPublic); }
        /// <summary>
        /// Set Object
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="allowNonPublic"></param>
        /// <returns></returns>
        public static bool setValue(this object self, string name, object value, Type type, bool allowNonPublic = false)
        {
            try
            {
                // Null values are refused, so this method never clears a member; callers such as
                // mapping ignore the result, so null source values leave target members untouched.
                if (value == null || self == null || name.isNullOrEmpty()) return false;
                // A missing member, a non-public member without allowNonPublic, or a value the
                // member type cannot hold throws here, and the catch reports it as false.
                TypeAccessor.Create(type, allowNonPublic)[self, name] = value;
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Set the value to the object based on the member name.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool setConvertValue(this object self, string name, object value)
        {
            try
            {
                // Unlike setValue, this path converts the value to the member's type and finds
                // fields case-insensitively; the lookup order matches getConvertValue, using a
                // property's set_ method instead of its getter.
                if (value == null || self == null || string.IsNullOrEmpty(name)) return false;
                var type = self.GetType();
                MethodInfo m = null;
                var fld = type.GetField(name, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (fld == null)
                {
                    m = type.GetMethod("set_" + name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (m == null) fld = FieldNameAttribute.getField(type, name);
                }
                if (fld != null)
                {
                    // A JsonData value is first mapped onto the field's current value, and that
                    // result is what gets assigned.
                    if (value is JsonData) value = (value as JsonData).mapping(fld.GetValue(self));
                    // When the field carries LocalizationAttribute, the value becomes the
                    // Localization.get result for the attribute's code, or for the value's text
                    // when code is null.
                    var attribute1 = fld.GetCustomAttributes(typeof(LocalizationAttribute), true) as LocalizationAttribute[];
                    if (attribute1 != null && attribute1.Length > 0)
                    {
                        value = Localization.get(attribute1[0].code == null ? value.ToString() : attribute1[0].code);
                    }
                    // changeType converts the value to the field's declared type before SetValue,
                    // which would otherwise reject a value of another type.
                    fld.SetValue(self, value.changeType(fld.FieldType));
                    return true;
                }
                else if (m != null)
                {
                    var paramInfo = m.GetParameters();
                    object[] paramValue = new object[paramInfo.Length];
                    // Every setter parameter receives the same value, converted to that
                    // parameter's type; a property setter takes a single parameter.
                    for (int i = 0; i < paramValue.Length; i++) paramValue[i] = value.changeType(paramInfo[i].ParameterType);
                    m.Invoke(self, paramValue);
                    return true;
                }
            }
            catch { }
            // False covers a null argument, no matching member, and any exception during
            // conversion or assignment.
            return false;
        }
        /// <summary>
        /// The value of this object maps to the value of the target object.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static object mapping(this object self, object target, bool allowNonPublic = false)
        {
            // Members come from the source type, and each one is written to the target under the
            // same name through setValue. Missing target members, null values and type mismatches
            // are skipped silently, so the target keeps its earlier value for them.
            var type = self.GetType();
            var targetType = target.GetType();
            var members = TypeAccessor.Create(type, allowNonPublic).GetMembers();
            foreach (var member in members)
            {
                // Writability is tested on the source type, not the target, so read-only source
                // properties are never copied, even when the target has a settable member with
                // that name.
                if (canWrite(type, member)) target.setValue(member.Name, self.getValue(member.Name, type, allowNonPublic), targetType, allowNonPublic);
            }
            return target;
        }
        /// <summary>
        /// FastMember's CanWrite throws for fields; fields are writable members here.
        /// </summary>
        private static bool canWrite(Type type, Member member)
        {
            // Instance fields of any visibility are accepted before member.CanWrite is consulted,
            // so a field never reaches that property.
            return type.GetField(member.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null || member.CanWrite;
        }
        /// <summary>
        /// The value of this object maps to the value of the target object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static T mapping<T>(this object self, T target, bool allowNonPublic = false) where T : class { return self.mapping((object)target, allowNonPublic) as T; }


        /// <summary>
        /// The value of this object maps to the value of the target object.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static void mapping(this object self, Dictionary<string, string> target)
        {
            // Only public members are read; each writable one is stored under its name as text,
            // overwriting any existing entry.
            var accessor = TypeAccessor.Create(self.GetType(), false);
            var propertys = accessor.GetMembers();
            foreach (var property in propertys)
            {
                if (!canWrite(self.GetType(), property)) continue;
                // A null member value throws on ToString and is skipped here, leaving any earlier
                // entry for that key as it was.
                try { target[property.Name] = accessor[self, property.Name].ToString(); } catch { }
            }
        }

        /// <summary>
        /// The value of this object maps to the value of the target object.
        /// </summary>
        /// <param name="self"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static void mapping(this object self, Dictionary<string, EncryptString> target)
        {
            // Works like the string overload; the text is assigned to an EncryptString entry,
            // which compiles only because EncryptString accepts a conversion from string.
            var accessor = TypeAccessor.Create(self.GetType(), false);
            var propertys = accessor.GetMembers();
            foreach (var property in propertys)
            {
                if (!canWrite(self.GetType(), property)) continue;
                try { target[property.Name] = accessor[self, property.Name].ToString(); } catch { }
            }
        }

        /// <summary>
        /// Executing mapping() with only values ​​of Public Property.
        /// <ul>mapping the value of this object to the value of the target object</ul>
        /// <ul>Check the Name.Toupper and promote the value.</ul>
        /// </summary>
        /// <param name="self"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static void mappingPropPublic(this object self, object target)
        {
            // A null target returns at once; a null self is not checked and fails on GetType.
            if (target == null) return;

            PropertyInfo[] pis = self.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            foreach (PropertyInfo pi in pis)
            {
                if (!pi.CanWrite) continue; self.getValue(pi.Name, false);
                // Only writable public instance properties of the source are copied. Each value is
                // read with PropertyInfo.GetValue and written through setValue, so non-public or
                // missing target members and null values are skipped.
                var value = pi.GetValue(self);
                target.setValue(pi.Name, value, false);
            }
        }
        /// <summary>
        /// The value of this object maps to the new value of the target object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <returns></returns>
        public static T cloneJson<T>(this object self) where T : class
        {
            // The copy holds only what serializeJson writes, so members it omits, such as null
            // ones, take T's defaults, and JSON members without a match in T are ignored.
            return self.serializeJson().deserializeJson<T>();
        }

        /// <summary>
        /// The value of this object maps to the new value of the target object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <returns></returns>
        public static T cloneJson<T>(this T self) where T : class
        {
            // Same JSON round trip, with the result typed as the source's static type.
            return self.serializeJson().deserializeJson<T>();
        }
        /// <summary>
        /// this object의 복사본을 생성한다.
        /// <para>depth 제한 없이 최초 생성된 객체 타입 그대로 생성한다.</para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <param name="allowNonPublic">비공개 필드/속성에 대한 처리 여부</param>
        /// <returns></returns>
        public static T clone<T>(this object self, bool allowNonPublic = false) where T : class
        {
            // Deep-copies the whole graph first, then copies its members by name onto a new T made
            // by Activator.CreateInstance, which needs a parameterless constructor; only members
            // writable on the source reach the result.
            return DeepCopyExtensions.DeepCopyByExpressionTrees.DeepCopyByExpressionTree(self).mapping<T>(Activator.CreateInstance<T>(), allowNonPublic);
        }

        /// <summary>
        /// Creates a clone of this object
        /// <para>clone without depth limits with the last created object type.</para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <returns></returns>
        public static T clone<T>(this T self) where T : class { return DeepCopyExtensions.DeepCopyByExpressionTrees.DeepCopyByExpressionTree(self); }

        /// <summary>
        /// Creates a clone of this object.
        /// <para>You can limit the processing depth to copy this object.</para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="self"></param>
        /// <param name="allowNonPublic">비공개 필드/속성에 대한 처리 여부</param>
        /// <param name="ignoreAttributes">복수개의 속성 타입</param>
        /// <returns></returns>
        public static T clone<T>(this object self, int depth, bool allowNonPublic = false, params Type[] ignoreAttributes) where T : class { return _clone(self, typeof(T), depth, allowNonPublic, ignoreAttributes) as T; }
        /// <summary>
        /// Recursive worker for the depth-limited clone. Each nested call passes the current
        /// value's runtime type as targetType, so only the top-level result is created as the
        /// requested type.
        /// </summary>
        private static object _clone(this object self, Type targetType, int depth, bool allowNonPublic, params Type[] ignoreAttributes)
        {
            if (self == null) return null;
            // Built-in types are returned as the same instance and are not limited by depth.
            if (TypeExtensions.isBuiltInType(self.GetType())) return self;
            // Depth counts nesting levels. With depth 1, the top object decrements to 0 and is
            // copied; each nested object then decrements to -1 and becomes a new default instance
            // of its own type instead of a copy.
            if (--depth < 0)
            {
                return Activator.CreateInstance(targetType);
            }

            object result;
            if (self is Array array)
            {
                // Arrays keep their element type and length; each element is cloned at the same
                // remaining depth, and null elements stay null.
                var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    newArray.SetValue(array.GetValue(i)?._clone(array.GetValue(i).GetType(), depth, allowNonPublic, ignoreAttributes), i);
                return newArray;
            }
            else
            if (self is System.Collections.IList list)
            {
                // The new list is created as targetType, which at the top level is the requested
                // type and must accept the cloned items.
                var newList = Activator.CreateInstance(targetType) as System.Collections.IList;
                foreach (var item in list)
                    newList.Add(item?._clone(item.GetType(), depth, allowNonPublic, ignoreAttributes));
                return newList;
            }
            else
            if (self is System.Collections.IDictionary dic)
            {
                // Keys are reused as they are; only the values are cloned.
                var newDic = Activator.CreateInstance(targetType) as System.Collections.IDictionary;
                foreach (var key in dic.Keys)
                {
                    var value = dic[key];
                    newDic[key] = value?._clone(value.GetType(), depth, allowNonPublic, ignoreAttributes);
                }
                return newDic;
            }
            else
            {

                // Members are read from the source type and written by name to a new targetType
                // instance through setValue, so members the target lacks are skipped.
                result = Activator.CreateInstance(targetType);
                var type = self.GetType();
                var flags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | (allowNonPublic ? BindingFlags.NonPublic : BindingFlags.Default);
                var vis = type.GetFields(flags);
                foreach (var item in vis)
                {
                    // An attribute matches only when its exact type is listed; attributes derived
                    // from a listed type are not excluded.
                    if (ignoreAttributes.Length > 0)
                        if (item.GetCustomAttributes().Any(p => ignoreAttributes.Any(t => t == p.GetType()))) continue;
                    var value = self.getValue(item.Name, type, allowNonPublic);
                    // A null value is skipped unless the member type is nullable, so the new
                    // instance keeps its own default for that member.
                    if (value == null && !TypeExtensions.isNullable(item.FieldType)) continue;
                    // Built-in member values are copied directly; other values are cloned through
                    // a nested call, using their runtime type and the remaining depth.
                    if (TypeExtensions.isBuiltInType(item.FieldType)) result.setValue(item.Name, value, targetType, allowNonPublic);
                    else result.setValue(item.Name, value?._clone(value.GetType(), depth, allowNonPublic, ignoreAttributes), targetType, allowNonPublic);
                }

                var pes = type.GetProperties(flags);
                foreach (var item in pes)
                {
                    // Read-only properties are skipped, since the result could not receive them.
                    if (!item.CanWrite) continue;
                    if (ignoreAttributes.Length > 0)
                        if (item.GetCustomAttributes().Any(p => ignoreAttributes.Any(t => t == p.GetType()))) continue;
                    // Indexers are skipped because getValue reads by name alone and cannot supply
                    // index arguments.
                    if (item.GetIndexParameters().Length != 0) continue;
                    var value = self.getValue(item.Name, type, allowNonPublic);
                    if (value == null && !TypeExtensions.isNullable(item.PropertyType)) continue;
                    if (TypeExtensions.isBuiltInType(item.PropertyType)) result.setValue(item.Name, value, targetType, allowNonPublic);
                    else result.setValue(item.Name, value?._clone(value.GetType(), depth, allowNonPublic, ignoreAttributes), targetType, allowNonPublic);
                }
            }

            return result;
        }

        /// <summary>
        /// return constant string
        /// </summary>
        /// <param name="self"></param>
        /// <param name="constValue"></param>
        /// <returns></returns>
        public static string constString(this object self, object constValue) { return self.GetType().constName(constValue); }
        /// <summary>
        /// return constant value
        /// </summary>
        /// <param name="self"></param>
        /// <param name="constName"></param>
        /// <returns></returns>
        public static object constValue(this object self, string constName) { return self.GetType().constValue(constName); }
    }
}
