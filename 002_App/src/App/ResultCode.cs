/*
 * Integer status codes: zero for success, negative values for general and area-specific failures.
 */
namespace App
{
    public struct ResultCode
    {
        public const int Success = 0;
        public const int Fail = -1;
        public const int FailNetwork = -100;
        public const int FailDatabase = -200;
        public const int FailRoom = -300;
    }
}
