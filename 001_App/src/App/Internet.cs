/*
 * Reports connectivity by downloading a favicon from one public site, then from a second site if
 * the first attempt throws. Any success returns true, and every failure is swallowed.
 */
using System;
using System.Net;

namespace App
{
    // 인터넷 Connection 상태 확인
    public class Internet
    {
        /// <summary>인터넷 접속 상태 확인</summary>
        ///<returns>인터넷 접속 가능 여부 true:접속 가능, false:접속 불가능</returns>
        public static Boolean IsConnection()
        {
            // The random query value makes each request URL differ, so a copy cached under an
            // earlier URL is not reused.
            int trash = new System.Random().Next();
            try
            {
                using (var client = new WebClient())
                using (client.OpenRead(string.Format("https://www.google.com/favicon.ico?req={0}", trash)))
                {
                    return true;
                }

            }
            catch
            {
                try
                {
                    using (var client = new WebClient())
                    using (client.OpenRead(string.Format("https://www.naver.com/favicon.ico?req={0}", trash)))
                    {
                        return true;
                    }
                }
                catch
                {

                }
            }
            return false;
        }
    }
}
