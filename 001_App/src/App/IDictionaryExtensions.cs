/*
 * Copies each entry of a non-generic dictionary onto the target member named by the key's text,
 * through setValue with public members only; entries with null values or no matching member are
 * skipped.
 */
using System.Collections;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// 자주 사용하는 IDictionary 확장용 static method 모음
    /// </summary>
    public static class IDictionaryExtensions
    {
        public static void mapping(this IDictionary self, object target)
        {
            IDictionaryEnumerator enumerator = self.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ObjectExtensions.setValue(target, enumerator.Key.ToString(), enumerator.Value, false);
            }
        }
    }
}
