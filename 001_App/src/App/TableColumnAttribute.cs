/*
 * Declares two metadata attributes: one gives a property a single boolean flag, the other gives a
 * property or field a column order, tag, description, width and format. Neither attribute reads or
 * acts on these values itself.
 */
using System;

namespace App
{
    [AttributeUsage(System.AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ERPColumnAttribute : System.Attribute
    {
        public bool isAttributeWirte { get; set; }
        public ERPColumnAttribute() { }
        public ERPColumnAttribute(bool isAttributeWirte) 
        {
            this.isAttributeWirte = isAttributeWirte;
        }
    }


    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class TableColumnAttribute : System.Attribute
    {
        public int order { get; set; }
        public string tag { get; set; }

        public string desc { get; set; }
        public int width { get; set; }

        public string format { get; set; }


        public TableColumnAttribute() { }

        /// <summary>
        /// Unset optional arguments leave tag and desc empty, width -1 and format null, whereas the
        /// parameterless constructor leaves width 0 and tag, desc and format null.
        /// </summary>
        public TableColumnAttribute(int order, string tag = "", string desc = "", int width = -1, string format = null)
        {
            this.order = order;
            this.tag = tag;
            this.desc = desc;
            this.width = width;
            this.format = format;
        }
    }
}
