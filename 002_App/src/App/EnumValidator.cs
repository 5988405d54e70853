/*
 * Decides whether an int is a declared value of a given enum type. create rejects non-enum types,
 * then picks one of two subclasses: when the declared values form an unbroken run,
 * ContiguousEnumValidator keeps only the bounds; otherwise JumbledEnumValidator keeps the full
 * value list.
 */
using App;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
    public abstract class EnumValidator
    {
        static Dictionary<Type, EnumValidator> storege = new Dictionary<Type, EnumValidator>();

        public abstract bool isValid(int value);


        /// <summary>
        /// Builds the full range from the smallest to the largest value and removes the declared
        /// ones; anything left is a gap. For values {0, 1, 2} nothing is left, so the result is
        /// true; for {1, 5} the numbers 2, 3 and 4 remain, so it is false. Cast&lt;int&gt; unboxes
        /// each member, which needs the enum's underlying type to be int, and an enum with no
        /// members makes First throw.
        /// </summary>
        protected static bool isContiguous(Type T)
        {
            var values = Enum.GetValues(T)
                             .Cast<int>()
                             .ToArray();
            var min = values.OrderBy(i => i).First();
            var max = values.OrderByDescending(i => i).First();

            return !Enumerable.Range(min, max - min + 1)
                              .Except(values)
                              .Any();
        }


        public static EnumValidator create(Type T)
        {

            EnumValidator ev;

            if (!storege.TryGetValue(T, out ev))
            {
                if (!T.IsEnum)
                    throw new System.ArgumentException("enum 타입이 아니다.");

                ev = isContiguous(T) ? (EnumValidator)new ContiguousEnumValidator(T) : new JumbledEnumValidator(T);
            }


            return ev;
        }

        protected EnumValidator() { }
    }

    public class JumbledEnumValidator : EnumValidator
    {
        private readonly int[] values;

        public JumbledEnumValidator(Type T)
        {
            this.values = Enum.GetValues(T)
                .Cast<int>()
                .ToArray();
        }

        public override bool isValid(int value)
        {
            // Linear search over every declared value, which is what allows gaps between them.
            return this.values.Contains(value);
        }
    }

    public class ContiguousEnumValidator : EnumValidator
    {
        private readonly int lowest;

        private readonly int highest;

        public ContiguousEnumValidator(Type T)
        {
            var values = Enum.GetValues(T)
                .Cast<int>()
                .ToList();

            this.lowest = values.OrderBy(i => i).First();
            this.highest = values.OrderByDescending(i => i).First();
        }

        public override bool isValid(int value)
        {
            // Both bounds are inclusive: for values {0, 1, 2}, 2 passes and 3 fails.
            return value >= this.lowest && value <= this.highest;
        }
    }
}
