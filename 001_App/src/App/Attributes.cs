using System;
using System.Reflection;

namespace App
{
    /// <summary>
    /// Class를 참조할때 보여지는 이름(한글) 
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class FieldNameAttribute : System.Attribute
    {
        /// <summary>
        /// 변수이름
        /// </summary>
        public object name { get; private set; }
        public FieldNameAttribute(object name) { this.name = name; }
        /// <summary>
        /// 변수의 이름을 찾아 리턴
        /// </summary>
        public static string getName(Object field)
        {
            if (field == null) return "";
            // An enum value's attributes stand on the enum field it names; for other values the
            // runtime type is read. AllowMultiple permits several, but only the first one returned
            // is used, and reflection does not promise an order.
            FieldNameAttribute[] atts = (FieldNameAttribute[])memberOf(field).GetCustomAttributes(typeof(FieldNameAttribute), true);
            for (int i = 0; i < atts.Length; i++)
                return atts[i].name.ToString();
            // Falls back to the type name when no FieldNameAttribute is present; a null value
            // gives an empty string.
            return field.GetType().Name;
        }
        /// <summary>
        /// The member whose attributes describe a value: for an enum value, the enum field it names.
        /// </summary>
        internal static MemberInfo memberOf(object value)
        {
            return (value is Enum ? value.GetType().GetField(value.ToString()) : null) ?? (MemberInfo)value.GetType();
        }
        public static string getName(System.Reflection.FieldInfo FInfo)
        {
            if (FInfo == null) return "";
            // Same first-match rule as above, applied to the declared field.
            FieldNameAttribute[] atts = (FieldNameAttribute[])FInfo.GetCustomAttributes(typeof(FieldNameAttribute), true);
            for (int i = 0; i < atts.Length; i++)
                return atts[i].name.ToString();
            return FInfo.Name;
        }
        public static System.Reflection.FieldInfo getField(Type classType, string name)
        {
            if (classType == null) return null;
            // Only public instance fields are searched, including inherited ones.
            FieldInfo[] finfo = classType.GetFields(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            foreach (var fInfo in finfo)
            {
                // Matches the display name, or the field name when unnamed, ignoring case under
                // the current culture, so two fields showing the same name resolve to whichever
                // comes first.
                if (name.Equals(getName(fInfo), StringComparison.CurrentCultureIgnoreCase))
                    return fInfo;
            }
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class LocalizationAttribute : System.Attribute
    {
        public string code;
        public LocalizationAttribute() { }
        public LocalizationAttribute(string code) { this.code = code; }

        public static LocalizationAttribute getAttribute(object owner)
        {
            // Looks at the enum field an enum value names, else the owner's type, and returns the
            // first match or null.
            var atts = (LocalizationAttribute[])FieldNameAttribute.memberOf(owner).GetCustomAttributes(typeof(LocalizationAttribute), true);
            for (int i = 0; i < atts.Length; i++)
                return atts[i];
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class TableLinkAttribute : System.Attribute
    {
        public System.Type type;
        public string field;
        public TableLinkAttribute(System.Type type, string field)
        {
            this.type = type;
            this.field = field;
        }

        /// <summary>
        /// First match from the enum field an enum value names, else the owner's type, or null
        /// when none is found.
        /// </summary>
        public static TableLinkAttribute GetAttribute(object owenr)
        {
            var atts = (TableLinkAttribute[])FieldNameAttribute.memberOf(owenr).GetCustomAttributes(typeof(TableLinkAttribute), true);
            for (int i = 0; i < atts.Length; i++)
                return atts[i];
            return null;
        }
    }
}
