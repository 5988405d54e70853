/*
 * Picks an integer membership check for an enum type. create examines the enum's values and
 * returns a range checker when they form an unbroken run, or otherwise a checker over the exact
 * value list; isValid then says whether an int names a member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace App
{
    /// <summary>
    /// Enum을 검증하는 클래스 모음
    /// </summary>
    public abstract class EnumValidator
    {
        static Dictionary<Type, EnumValidator> storege = new Dictionary<Type, EnumValidator>();

        protected EnumValidator() { }

        public abstract bool isValid(int value);

        // isContiguous의 값에 따라 JumbledEnumValidator 혹은 ContiguousEnumValidator의 객체로 생성
        protected static bool isContiguous(Type T)
        {
            var values = Enum.GetValues(T).Cast<int>().ToArray();
            var minVal = values.OrderBy(i => i).First();
            var maxVal = values.OrderByDescending(i => i).First();

            // For values {1, 2, 4}, the range 1..4 minus the values leaves {3}, so the enum is not
            // contiguous. Duplicate values do not change the result.
            return Enumerable.Range(minVal, maxVal - minVal + 1).Except(values).Any() == false;
        }
        public static EnumValidator create(Type T)
        {
            EnumValidator result;
            if (storege.TryGetValue(T, out result) == false)
            {
                if (T.IsEnum == false) { throw new ArgumentException("enum 타입이 아니다."); }
                // A gap in the values selects the list scan, and an unbroken run selects the
                // two-comparison range check.
                result = isContiguous(T) == false ? new JumbledEnumValidator(T) : (EnumValidator)new ContiguousEnumValidator(T);
            }
            return result;
        }
    }

    /// <summary>
    /// 불연속성 Enum 타입을 검사하는 클래스
    /// </summary>
    public class JumbledEnumValidator : EnumValidator
    {
        readonly int[] values;
        public JumbledEnumValidator(Type T) { values = Enum.GetValues(T).Cast<int>().ToArray(); }
        /// <summary>
        /// Scans the declared values linearly, so a value passes only if some member has exactly
        /// that value.
        /// </summary>
        public override bool isValid(int value) { return values.Contains(value); }
    }

    /// <summary>
    /// 연속성 Enum 타입을 검증하는 클래스
    /// </summary>
    public class ContiguousEnumValidator : EnumValidator
    {
        readonly int highest, lowest;
        public ContiguousEnumValidator(Type T)
        {
            var values = Enum.GetValues(T).Cast<int>().ToList();
            lowest = values.OrderBy(i => i).First();
            highest = values.OrderByDescending(i => i).First();
        }
        /// <summary>
        /// Both bounds are inclusive: with members -1..1, both -1 and 1 pass and 2 fails.
        /// </summary>
        public override bool isValid(int value) { return value >= lowest && value <= highest; }
    }
}
