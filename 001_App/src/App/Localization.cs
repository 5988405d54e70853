namespace App
{
    /// <summary>
    /// 지역화 문자열
    /// </summary>
    public static class Localization
    {
        /// <summary>
        /// 코드에 해당하는 문자열. 이 프로그램은 지역화 문자열을 갖고 있지 않으므로 코드 자체를 돌려준다.
        /// </summary>
        public static string get(string code)
        {
            return code;
        }
    }
}
