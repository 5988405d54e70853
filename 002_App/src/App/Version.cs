/*
 * Packs a major.minor.patch-build version into one long, with major in the top 8 bits, minor in
 * the next 8, patch in 16 and build in the low 32, so ordering and equality reduce to comparing
 * value. Strings, longs and four ints all convert in and out, and the operators accept a Version
 * on either side of a long. GetVersion builds the running version once and caches it in a static
 * field.
 */
using System.Reflection;
using static System.String;

namespace App {

    public class Version {

        public static string DefaultVersion {
            get => "2.0.1";
        }

        static Version _Version;

        public static Version GetVersion() {
            if (_Version == null) {
                string version = DefaultVersion;
                // Only the part after the first '-' is taken from the assembly's informational
                // version; the numbers before it come from DefaultVersion, so "9.9.9-15" yields
                // "2.0.1-15".
                string informationalVersion = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                string[] arr_iver = informationalVersion.Split('-');

                if (arr_iver.Length > 1)
                    version = DefaultVersion + "-" + arr_iver[1];

                _Version = new Version(version);
            }
            return _Version;
        }

        public long value = 0;

        public Version (string stringVersion) => setVersion(stringVersion);

        public Version (long version) => setVersion(version);

        public Version (int major, int minor, int patch, int build)
            => setVersion(major, minor, patch, build);

        public void setVersion (string stringVersion) {
            string[] arr = stringVersion.Split('-');
            string[] tmp = arr[0].Split('.');

            long major = 0, minor = 0, patch = 0, build = 0;
            if (tmp.Length > 0) long.TryParse(tmp[0], out major);
            if (tmp.Length > 1) long.TryParse(tmp[1], out minor);
            if (tmp.Length > 2) long.TryParse(tmp[2], out patch);
            // Parts that fail to parse stay 0: "1.x.3-beta" gives 1.0.3-0.
            if (arr.Length > 1) long.TryParse(arr[1], out build);

            // "2.0.1-7" gives (2 << 56) | (1 << 32) | 7. Fields are not masked, so each must fit
            // its width or its bits run into the next field up.
            value = ((major << 56) | (minor << 48) | (patch << 32) | build);
        }

        /// <summary>
        /// Masking keeps 8 bits even when value is negative; a major of 128 or more sets the sign
        /// bit, so such versions compare below major 0.
        /// </summary>
        public int major => (int)((value >> 56) & 0xFF);

        public int minor => (int)((value >> 48) & 0xFF);

        public int patch => (int)((value >> 32) & 0xFFFF);

        public int build => (int)(value & 0xFFFFFFFF);

        public void setVersion (long version) => value = version;

        /// <summary>
        /// Casting build to uint keeps a negative build inside the low 32 bits instead of filling
        /// the upper bits with sign bits.
        /// </summary>
        public void setVersion (int major, int minor, int patch, int build) => value = ((long)major << 56 | (long)minor << 48 | (long)patch << 32 | (uint)build);

        public int[] getVersion () => new int[] { major, minor, patch, build };

        public override string ToString () => string.Format("{0}.{1}.{2}-{3}", major, minor, patch, build);

        /// <summary>
        /// A non-Version matches only a boxed long of the same value; a boxed int gives false.
        /// </summary>
        public override bool Equals (object a) => a is Version other ? value == other.value : value.Equals(a);

        public override int GetHashCode () => -1584136870 + value.GetHashCode();

        /// <summary>
        /// The new Version becomes a long through the implicit operator below.
        /// </summary>
        public static long toVersion (int major, int minor, int patch, int build) => new Version(major, minor, patch, build);

        public static long toVersion (string stringVersion) => new Version(stringVersion);

        public static implicit operator Version (string stringValue) => new Version(stringValue);

        public static implicit operator Version (long value) => new Version(value);

        public static implicit operator string (Version version) => version.ToString();

        public static implicit operator long (Version varsion) => varsion.value;

        #region operator

        /// <summary>
        /// These lifted comparisons make any ordering with a null operand false; == treats two
        /// nulls as equal, and != treats a single null as unequal.
        /// </summary>
        public static bool operator < (Version a, Version b) => a?.value < b?.value;
        public static bool operator < (Version a, long b) => a?.value < b;
        public static bool operator < (long a, Version b) => a < b?.value;

        public static bool operator > (Version a, Version b) => a?.value > b?.value;
        public static bool operator > (Version a, long b) => a?.value > b;
        public static bool operator > (long a, Version b) => a > b?.value;

        public static bool operator <= (Version a, Version b) => a?.value <= b?.value;
        public static bool operator <= (Version a, long b) => a?.value <= b;
        public static bool operator <= (long a, Version b) => a <= b?.value;

        public static bool operator >= (Version a, Version b) => a?.value >= b?.value;
        public static bool operator >= (Version a, long b) => a?.value >= b;
        public static bool operator >= (long a, Version b) => a >= b?.value;

        public static bool operator == (Version a, Version b) => a?.value == b?.value;
        public static bool operator == (Version a, long b) => a?.value == b;
        public static bool operator == (long a, Version b) => a == b?.value;

        public static bool operator != (Version a, Version b) => a?.value != b?.value;
        public static bool operator != (Version a, long b) => a?.value != b;
        public static bool operator != (long a, Version b) => a != b?.value;

        public static long operator + (Version a, long b) => a.value + b;

        public static long operator + (long a, Version b) => a + b.value;

        /// <summary>
        /// Adds 1 to the packed value, which bumps build; a build of 4294967295 carries into patch.
        /// </summary>
        public static Version operator ++ (Version a) => a.value + 1;

        public static Version operator -- (Version a) => a.value - 1;

        #endregion operator
    }
}
