/*
 * Keeps the platform the program runs on in one static field shared by all code.
 */
using System.Collections.Concurrent;

namespace App
{
    public enum Platform
    {
        Windows,
        Android,
        iOS
    }

    public static class Global
    {
        public static Platform platform;
    }
}
