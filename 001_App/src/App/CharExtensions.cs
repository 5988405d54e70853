/*
 * Adds char.isNumber, which is true for any Unicode numeric character, such as '5' or '½'.
 */
namespace App
{
    public static class CharExtensions
    {
        public static bool isNumber(this char self)
        {
            return char.IsNumber(self);
        }
    }
}
