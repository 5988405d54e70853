/*
 * Returns the declared type of a field or property from its MemberInfo, and null for any other
 * kind of member, such as a method.
 */
using System;
using System.Reflection;

namespace App {
	public static class MemberInfoExtensions {
		//使用示例：memberInfo.toVariableType()
		public static Type toVariableType(this MemberInfo self) {
			var fieldInfo = self as FieldInfo;
			if(fieldInfo!=null) {
				return fieldInfo.FieldType;
			}
			var propertyInfo = self as PropertyInfo;
			if(propertyInfo!=null) {
				return propertyInfo.PropertyType;
			}
			return null;
		}
	}
}
