/*
 * Packs a version into one 64-bit long: major in the top byte, minor in the next, patch in the 16
 * bits below and build in the low 32. It parses and prints that value as
 * "major.minor.patch-build". Every comparison and equality operator works on that long, so
 * versions order by major, then minor, then patch, then build, while each part fits its field and
 * major stays below 128. Implicit conversions to and from string and long let versions mix with
 * those types. GetVersion builds one instance from a built-in default plus a suffix from the
 * assembly's informational version, and keeps it in a static field.
 */
using System;
using System.Reflection;

namespace App {
    public class Version {
        private static Version _Version;

        public static string DefaultVersion { get { return "2.0.1"; } }


        public long value;
        public static Version GetVersion() {
            // The instance is built on the first call and reused afterwards. Only the text between
            // the first and second '-' of the informational version is kept, and it becomes the
            // build number; a non-numeric suffix parses as build 0.
            if (_Version == null) {
                var version = DefaultVersion;
                var assemblyVersion = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>();
                var split = assemblyVersion.InformationalVersion.Split('-');
                if (split.Length > 1)
                    version = DefaultVersion + '-' + split[1];
                _Version = new Version(version);
            }

            return _Version;
        }
        public Version(string stringVersion) { 
            this.setVersion(stringVersion);
        }
        public Version(long version) { 
            this.setVersion(version);
        }
        public Version(int major,int minor,int patch,int build){ 
            this.setVersion(major,minor,patch,build);
        }

        public void setVersion(string stringVersion) {
            var headTail = stringVersion.Split('-');
            var version = headTail[0].Split('.');
            // Parts that are missing or fail to parse stay 0, since TryParse writes 0 on failure.
            // Parts after the third dot are ignored.
            long major = 0, minor = 0, patch = 0, build = 0;
            if (version.Length > 0)
                long.TryParse(version[0], out major);
            if (version.Length > 1)
                long.TryParse(version[1], out minor);
            if (version.Length > 2)
                long.TryParse(version[2], out patch);
            if (headTail.Length > 1)
                long.TryParse(headTail[1], out build);
            
            // Example: "1.2.3-4" gives 0x0102000300000004, which the getters read back as 1, 2, 3
            // and 4.
            this.value =   major << 56
                         | minor << 48
                         | patch << 32
                         | build;
        }

        /// <summary>
        /// Major and minor are read back as 8 bits, patch as 16. The build is the low 32 bits
        /// taken as a signed int.
        /// </summary>
        public int major { get { return (int)(this.value >> 56) & 0xFF; } }
        public int minor { get { return (int)(this.value >> 48) & 0xFF; } }
        public int patch { get { return (int)(this.value >> 32) & 0xFFFF; } }
        public int build { get { return (int)this.value; } }

        
        public void setVersion(long version ) {
            this.value = version;
        }

        public void setVersion(int major, int minor, int patch, int build){
            // The same layout as the string form; build is cast to uint so a negative int does not
            // spill over the upper fields.
            this.value = (long)major << 56 | (long)minor << 48 | (long)patch << 32 | (uint)build;
        }

        public int[] getVersion() {
            return new int[] { this.major, this.minor, this.patch, this.build };
        }

        public override String ToString() {
            // ToString reverses setVersion(string) while each part fits its field, so such a value
            // survives a round trip through a string.
            return String.Format("{0}.{1}.{2}-{3}", major, minor, patch, build);
        }

        public override bool Equals(object a) {
            // Another Version compares by value; anything else is compared with the long, so a
            // boxed long with the same value is equal too.
            return a is Version other ? this.value == other.value : this.value.Equals( a );
        }
        public override int GetHashCode() {
            // Only the packed value is hashed, so Versions that are equal get equal hash codes.
            return -1584136870 + this.value.GetHashCode();
        }
        
        public static long toVersion(int major, int minor, int patch, int build){
            // The temporary Version is returned as its packed long through the implicit conversion
            // below.
            return new Version(major, minor, patch, build);
        }
        public static long toVersion(String stringVersion) {
            return new Version(stringVersion);
        }

        /// <summary>
        /// These conversions let a string or a long stand wherever a Version is expected, for
        /// example on one side of a comparison.
        /// </summary>
        public static implicit operator Version(string stringValue) {
            return new Version(stringValue);
        }
        public static implicit operator Version(long value) {
            return new Version(value);
        }
        
        public static implicit operator String(Version version) {
            return version.ToString();
        }

        public static implicit operator long(Version varsion){
            return varsion.value;
        }

        public static bool operator <(Version a, Version b) {
            // The lifted comparisons make <, >, <= and >= false when either side is null. == is
            // true when both sides are null, and != is true when only one is.
            return a?.value < b?.value;
        }
        public static bool operator <(Version a, long b) {
            // The forms that mix Version and long follow the same rule: a null Version compares
            // false, except with !=, which returns true.
            if( a == null) 
                return false;
            return a.value < b;
        }
        public static bool operator <(long a, Version b) {
            return a < b?.value;
        }
        public static bool operator >(Version a, Version b) {
            return a?.value > b?.value;
        }
        public static bool operator >(Version a, long b) {
            if( a == null) 
                return false;
            return a.value > b;
        }
        public static bool operator >(long a, Version b) {
            return a > b?.value;
        }
        public static bool operator <=(Version a, Version b) {
            return a?.value <= b?.value;
        }
        public static bool operator <=(Version a, long b) {
            if( a == null) 
                return false;
            return a.value <= b;
        }
        public static bool operator <=(long a, Version b) {
            return a <= b?.value;
        }
        public static bool operator >=(Version a, Version b) {
            return a?.value >= b?.value;
        }
        public static bool operator >=(Version a, long b) {
            if( a == null) 
                return false;
            return a.value >= b;
        }
        public static bool operator >=(long a, Version b) {
            return a >= b?.value;
        }
        public static bool operator ==(Version a, Version b) {
            return a?.value == b?.value;
        }
        public static bool operator ==(Version a, long b) {
            if( a == null) 
                return false;
            return a.value == b;
        }
        public static bool operator ==(long a, Version b) {
            return a == b?.value;
        }
        public static bool operator !=(Version a, Version b) {
            return a?.value != b?.value;
        }
        public static bool operator !=(Version a, long b) {
            if( a == null) 
                return true;
            return a.value != b;
        }
        public static bool operator !=(long a, Version b) {
            return a != b?.value;
        }
        

        public static long operator +(Version a, long b){
            // Adding returns a raw long, not a Version, and a null Version throws.
            return a.value+b;
        }

        public static long operator +(long a, Version b) {
            return a + b.value;
        }

        public static Version operator ++(Version a){
            // A new Version one build on; the original object keeps its value.
            return a.value + 1;
        }

        /// <summary>
        /// Subtraction borrows across fields: 1.2.3-0 minus one is 0x01020002FFFFFFFF, read back as
        /// 1.2.2 with build -1. ++ from build -1 carries into patch the same way.
        /// </summary>
        public static Version operator --(Version a){
            return a.value - 1;
        }
    }
}
